/*
 * Stand-in for Windows PowerShell (powershell.exe), which the library's CommandLine opens in a
 * file's folder. There is no Windows console here: it says where PowerShell was opened, lists that
 * folder as Get-ChildItem would, and ends. Found on the PATH, it also makes
 * CommandLine.IsPowerShellInstalled answer true.
 */
using System;
using System.IO;

namespace Branovex.Stubs.Windows
{
    internal static class PowerShell
    {
        private static void Main()
        {
            string strDirectory = Environment.CurrentDirectory;
            Console.WriteLine("powershell.exe stand-in: PowerShell opened in " + strDirectory);
            string[] strEntries = Directory.GetFileSystemEntries(strDirectory);
            Array.Sort(strEntries);
            foreach (string strEntry in strEntries)
                Console.WriteLine((Directory.Exists(strEntry) ? "d----  " : "-a---  ") + Path.GetFileName(strEntry));
        }
    }
}
