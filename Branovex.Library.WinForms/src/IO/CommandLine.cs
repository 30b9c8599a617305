/*
 * Opens a command line in the folder of a given file: cmd.exe, or Windows PowerShell where it was
 * asked for and is installed. The program is started without the shell, so it is looked up as
 * CreateProcess does (the system folders and the PATH), and started from a windowed program it
 * gets a console window of its own.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Branovex.Library.IO
{
    /// <summary>
    /// Opens a command line window.
    /// </summary>
    public static class CommandLine
    {
        private const string c_strCmd = "cmd.exe";
        private const string c_strPowerShell = "powershell.exe";

        /// <summary>
        /// Answers whether Windows PowerShell is installed: powershell.exe lies in a folder of the
        /// PATH or in its own folder below the system folder.
        /// </summary>
        public static bool IsPowerShellInstalled()
        {
            return GetPowerShellPath() != null;
        }

        /// <summary>
        /// Opens a command line whose working directory is the folder of the given file. None, and
        /// PowerShell where it is not installed, open cmd.exe.
        /// </summary>
        public static void NavigateToDirectory(string filePath, CommandLineType type)
        {
            string strProgram = type == CommandLineType.PowerShell ? GetPowerShellPath() : null;

            ProcessStartInfo objStartInfo = new ProcessStartInfo(strProgram ?? c_strCmd);
            objStartInfo.WorkingDirectory = Path.GetDirectoryName(filePath);
            objStartInfo.UseShellExecute = false;
            Process.Start(objStartInfo);
        }

        /// <summary>
        /// The full path of powershell.exe, or null where it is not found.
        /// </summary>
        private static string GetPowerShellPath()
        {
            string strFolders = Environment.GetEnvironmentVariable("PATH") + Path.PathSeparator
                + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"WindowsPowerShell\v1.0");
            foreach (string strFolder in strFolders.Split(Path.PathSeparator))
            {
                if (strFolder.Trim('"').Length == 0)
                    continue;
                string strPath = Path.Combine(strFolder.Trim('"'), c_strPowerShell);
                if (File.Exists(strPath))
                    return strPath;
            }
            return null;
        }
    }
}
