/*
 * Extracts the compiled help file found beside the add-in assembly into a temporary folder with
 * the extract_chmLib tool. It then checks that every public static field of HelpFile.Keywords
 * names a file in that folder. Backslashes in topic paths become slashes for the extracted layout,
 * and the folder is removed even when the check fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Branovex.SonicFileFinder.Tests
{
    /// <summary>
    /// The help file that Help, F1 and the setup dialogs open.
    /// </summary>
    public class HelpFileTests
    {
        [Fact]
        public void HelpFileBesideTheAddInHoldsEveryTopicTheCodeNames()
        {
            // ConnectToHelp looks for the file beside the add-in assembly.
            string strChmFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HelpFile).Assembly.CodeBase).LocalPath), HelpFile.Name);
            string strFolder = Path.Combine(Path.GetTempPath(), "HelpTests" + Guid.NewGuid().ToString("N"));
            // The tool is started by name, so it must be found on the PATH.
            ProcessStartInfo objStartInfo = new ProcessStartInfo("extract_chmLib", "\"" + strChmFile + "\" \"" + strFolder + "\"");
            objStartInfo.UseShellExecute = false;
            objStartInfo.RedirectStandardOutput = true;
            using (Process objExtract = Process.Start(objStartInfo))
            {
                // Output is read to the end before waiting, so a full output pipe cannot stop the
                // tool from exiting.
                objExtract.StandardOutput.ReadToEnd();
                objExtract.WaitForExit();
            }
            try
            {
                string[] strTopics = typeof(HelpFile.Keywords).GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Select(f => (string)f.GetValue(null)).ToArray();
                // Guards against passing with no topics to check.
                Assert.NotEmpty(strTopics);
                Assert.Empty(strTopics.Where(t => !File.Exists(Path.Combine(strFolder, t.Replace('\\', '/')))));
            }
            finally
            {
                if (Directory.Exists(strFolder))
                    Directory.Delete(strFolder, true);
            }
        }
    }
}
