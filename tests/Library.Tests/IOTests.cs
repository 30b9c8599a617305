/*
 * Tests the Branovex.Library.IO helpers with stubs/Windows/bin placed first on PATH, so the
 * programs they start are found there. Each test gets a new temporary folder holding Program.cs
 * and App.config, and Dispose restores PATH and deletes the folder. Capture redirects the
 * process's file descriptor 1 to a temporary file through libc, so a started program inherits that
 * file as its output, and then polls the file until the expected text appears.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Branovex.Library.IO;
using Xunit;

namespace Branovex.Library.Tests
{
    /// <summary>
    /// The Branovex.Library.IO helpers, run with the Windows stand-ins of stubs/Windows/bin on the PATH.
    /// </summary>
    public class IOTests : IDisposable
    {
        /// <summary>
        /// Five levels up from the test output folder to the folder containing stubs.
        /// </summary>
        private static readonly string s_strStandIns = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Windows/bin"));
        /// <summary>
        /// Field initializers run before the constructor body, so this is PATH before the
        /// constructor changes it.
        /// </summary>
        private readonly string m_strOldPath = Environment.GetEnvironmentVariable("PATH");
        /// <summary>
        /// A GUID per instance keeps tests from sharing a folder.
        /// </summary>
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "LibraryTests" + Guid.NewGuid().ToString("N"));
        private readonly string m_strFile;

        public IOTests()
        {
            Directory.CreateDirectory(m_strFolder);
            m_strFile = Path.Combine(m_strFolder, "Program.cs");
            // This text is 17 characters; File.WriteAllText writes UTF-8 with no byte order mark,
            // so the file is 17 bytes, the size checked in the properties output.
            File.WriteAllText(m_strFile, "class Program { }");
            File.WriteAllText(Path.Combine(m_strFolder, "App.config"), "<configuration />");
            Environment.SetEnvironmentVariable("PATH", s_strStandIns + Path.PathSeparator + m_strOldPath);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", m_strOldPath);
            Directory.Delete(m_strFolder, true);
        }

        #region Capturing what a stand-in prints
        /// <summary>
        /// These work on the process's file descriptors, below Console, which is what a started
        /// program inherits.
        /// </summary>
        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int oldFd, int newFd);
        [DllImport("libc")] private static extern int creat(string path, int mode);
        [DllImport("libc")] private static extern int close(int fd);

        /// <summary>
        /// Runs the action with standard output pointed at a file, so that a program it starts
        /// inherits that file as its output, and waits until the file holds the expected text.
        /// </summary>
        private string Capture(Action action, string expected)
        {
            string strOutputFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".out");
            // creat returns a new descriptor open for writing, creating or truncating the file.
            int nFile = creat(strOutputFile, 420);
            // A copy of the real standard output, used to put it back afterwards.
            int nStdOut = dup(1);
            // From here descriptor 1 is the file, for this process and any program started during
            // the action.
            dup2(nFile, 1);
            // The finally restores descriptor 1 even when the action throws, then closes both
            // copies; a started program keeps its own inherited copy open.
            try { action(); }
            finally { dup2(nStdOut, 1); close(nStdOut); close(nFile); }

            string strOutput = string.Empty;
            // The started program writes on its own schedule, so the file is reread up to 200
            // times, 100 ms apart, about 20 seconds; if the text never appears, whatever was read
            // is returned.
            for (int i = 0; i < 200 && !strOutput.Contains(expected); i++)
            {
                Thread.Sleep(100);
                // FileShare.ReadWrite allows opening while the started program may still hold the
                // file for writing.
                using (StreamReader objReader = new StreamReader(new FileStream(strOutputFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    strOutput = objReader.ReadToEnd();
            }
            File.Delete(strOutputFile);
            return strOutput;
        }
        #endregion

        [Fact]
        public void CommandLineOpensInTheFilesFolderAndFallsBackToCmd()
        {
            // powershell.exe is found on the PATH set up by the constructor.
            Assert.True(CommandLine.IsPowerShellInstalled());
            Assert.Contains("powershell.exe stand-in: PowerShell opened in " + m_strFolder,
                Capture(() => CommandLine.NavigateToDirectory(m_strFile, CommandLineType.PowerShell), "Program.cs"));
            string strOutput = Capture(() => CommandLine.NavigateToDirectory(m_strFile, CommandLineType.None), "Program.cs");
            Assert.Contains("cmd.exe stand-in: command line opened in " + m_strFolder, strOutput);
            // The output also lists the folder's other file, App.config.
            Assert.Contains("App.config", strOutput);

            // Where no powershell.exe is found, PowerShell opens cmd.exe.
            string strCmdOnly = Path.Combine(m_strFolder, "bin");
            Directory.CreateDirectory(strCmdOnly);
            File.Copy(Path.Combine(s_strStandIns, "cmd.exe"), Path.Combine(strCmdOnly, "cmd.exe"));
            // PATH now holds only the folder with the cmd.exe copy, so powershell.exe cannot be
            // found; Dispose restores the saved PATH.
            Environment.SetEnvironmentVariable("PATH", strCmdOnly);
            Assert.False(CommandLine.IsPowerShellInstalled());
            Assert.Contains("cmd.exe stand-in: command line opened in " + m_strFolder,
                Capture(() => CommandLine.NavigateToDirectory(m_strFile, CommandLineType.PowerShell), "Program.cs"));
        }

        [Fact]
        public void WindowsExplorerSelectsTheFileAndShowsItsProperties()
        {
            string strOutput = Capture(() => WindowsExplorer.NavigateToDirectory(m_strFile), "Program.cs");
            Assert.Contains("explorer.exe stand-in: " + m_strFolder, strOutput);
            // The selected file is marked with "> ", other files are indented by two spaces.
            Assert.Contains("> Program.cs", strOutput);
            Assert.Contains("  App.config", strOutput);

            // Waits for "Attributes", which the properties output contains.
            strOutput = Capture(() => WindowsExplorer.ShowFileProperties(m_strFile), "Attributes");
            Assert.Contains("Properties of Program.cs", strOutput);
            Assert.Contains("Size:       17 bytes", strOutput);
        }

        [Fact]
        public void AssemblyCacheFindsOnlyGacAssembliesAndRefusesWhatItCannotInstall()
        {
            // Accessibility is found in the GAC; the library assembly and a made-up name are not.
            Assert.True(AssemblyCache.IsInstalled("Accessibility"));
            Assert.False(AssemblyCache.IsInstalled("Branovex.Library.WinForms"));
            Assert.False(AssemblyCache.IsInstalled("NoSuchAssembly"));

            // Not strong-named, so the GAC refuses it.
            string strPath = typeof(AssemblyCache).Assembly.Location;
            Assert.Throws<InvalidOperationException>(() => AssemblyCache.InstallAssembly(strPath));
        }
    }
}
