/*
 * Stand-in for the Windows HTML Help viewer (hh.exe), which the setup dialogs start to show a topic
 * of SonicFileFinder.chm. There is no help viewer here, so it prints what the viewer would show:
 *   hh.exe "file.chm::/htm/x.htm"   (also "mk:@MSITStore:file.chm::/htm/x.htm") prints the topic's
 *                                   text, its HTML tags stripped;
 *   hh.exe "file.chm"               lists the topics the file holds.
 * The .chm is unpacked with Debian's extract_chmLib (package libchm-bin) into a temporary folder.
 * It is built into stubs/Windows/bin/hh/; stubs/Windows/bin/hh.exe is the launcher script (hh.csproj).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Branovex.Stubs.Windows
{
    internal static class HH
    {
        private static int Main(string[] args)
        {
            // hh.exe reads its whole command line as one argument, so a path with spaces is joined again.
            string strArgument = string.Join(" ", args).Trim().Trim('"');
            if (strArgument.StartsWith("mk:@MSITStore:", StringComparison.OrdinalIgnoreCase))
                strArgument = strArgument.Substring("mk:@MSITStore:".Length);

            int nSeparator = strArgument.IndexOf("::", StringComparison.Ordinal);
            string strChmFile = (nSeparator < 0) ? strArgument : strArgument.Substring(0, nSeparator);
            string strTopic = (nSeparator < 0) ? null : strArgument.Substring(nSeparator + 2).Replace('\\', '/').TrimStart('/');
            if (!File.Exists(strChmFile))
            {
                Console.Error.WriteLine("hh.exe stand-in: cannot find the help file " + strChmFile);
                return 1;
            }

            string strFolder = Path.Combine(Path.GetTempPath(), "hh-" + Guid.NewGuid().ToString("N"));
            try
            {
                ProcessStartInfo objStartInfo = new ProcessStartInfo("extract_chmLib", "\"" + strChmFile + "\" \"" + strFolder + "\"");
                objStartInfo.UseShellExecute = false;
                objStartInfo.RedirectStandardOutput = true;
                Process objExtract = Process.Start(objStartInfo);
                objExtract.StandardOutput.ReadToEnd();
                objExtract.WaitForExit();

                string[] strTopics = Directory.Exists(strFolder)
                    ? Directory.GetFiles(strFolder, "*.htm*", SearchOption.AllDirectories)
                        .Select(f => f.Substring(strFolder.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToArray()
                    : new string[0];
                if (strTopic == null)
                {
                    Console.WriteLine("hh.exe stand-in: topics in " + strChmFile);
                    foreach (string strEntry in strTopics)
                        Console.WriteLine("  /" + strEntry);
                    return 0;
                }

                // The viewer finds topics regardless of case, as Windows paths are.
                string strTopicFile = strTopics.FirstOrDefault(t => string.Equals(t, strTopic, StringComparison.OrdinalIgnoreCase));
                if (strTopicFile == null)
                {
                    Console.Error.WriteLine("hh.exe stand-in: " + strChmFile + " holds no topic /" + strTopic);
                    return 1;
                }

                Console.WriteLine("hh.exe stand-in: " + strChmFile + "::/" + strTopicFile);
                Console.WriteLine(HtmlToText(File.ReadAllText(Path.Combine(strFolder, strTopicFile))));
                return 0;
            }
            finally
            {
                if (Directory.Exists(strFolder))
                    Directory.Delete(strFolder, true);
            }
        }

        /// <summary>
        /// The page's body as plain text: blocks and list items on lines of their own, table cells side by side.
        /// </summary>
        private static string HtmlToText(string html)
        {
            string strText = Regex.Replace(html, @"<head\b.*?</head>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            strText = Regex.Replace(strText, @"\s+", " ");
            strText = Regex.Replace(strText, @"<li\b[^>]*>", "\n- ", RegexOptions.IgnoreCase);
            strText = Regex.Replace(strText, @"</td>", "   ", RegexOptions.IgnoreCase);
            strText = Regex.Replace(strText, @"</?(p|h\d|tr|br|ul|ol|table)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            strText = WebUtility.HtmlDecode(Regex.Replace(strText, @"<[^>]+>", string.Empty));
            return string.Join(Environment.NewLine, strText.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0)
                .Select(l => l.StartsWith("- ") ? "  " + l : l));
        }
    }
}
