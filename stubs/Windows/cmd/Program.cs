/*
 * Stand-in for the Windows command processor cmd.exe, which the library's CommandLine opens in a
 * file's folder. There is no Windows console here: it says where the command line was opened,
 * lists that folder as "dir" would, and ends.
 */
using System;
using System.IO;

namespace Branovex.Stubs.Windows
{
    internal static class Cmd
    {
        private static void Main()
        {
            string strDirectory = Environment.CurrentDirectory;
            Console.WriteLine("cmd.exe stand-in: command line opened in " + strDirectory);
            string[] strEntries = Directory.GetFileSystemEntries(strDirectory);
            Array.Sort(strEntries);
            foreach (string strEntry in strEntries)
                Console.WriteLine((Directory.Exists(strEntry) ? "  <DIR>  " : "         ") + Path.GetFileName(strEntry));
        }
    }
}
