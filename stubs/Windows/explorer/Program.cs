/*
 * Stand-in for the Windows Explorer (explorer.exe), which the library's WindowsExplorer starts.
 * There is no Windows shell here, so it prints what the Explorer would show:
 *   explorer.exe /select,"file"      lists the file's folder, marking the selected file with ">";
 *   explorer.exe /properties,"file"  prints the file's properties (size, dates, attributes), which
 *                                    WindowsExplorer.ShowFileProperties asks for where shell32 is
 *                                    missing;
 *   explorer.exe [folder]            lists the folder (the working directory when none is given).
 */
using System;
using System.IO;

namespace Branovex.Stubs.Windows
{
    internal static class Explorer
    {
        private static void Main(string[] args)
        {
            string strArgument = string.Join(" ", args).Trim();
            if (strArgument.StartsWith("/properties,", StringComparison.OrdinalIgnoreCase))
                ShowProperties(GetPath(strArgument));
            else if (strArgument.StartsWith("/select,", StringComparison.OrdinalIgnoreCase))
                ShowFolder(Path.GetDirectoryName(GetPath(strArgument)), GetPath(strArgument));
            else
                ShowFolder(strArgument.Length > 0 ? strArgument.Trim('"') : Environment.CurrentDirectory, null);
        }

        private static string GetPath(string argument)
        {
            return Path.GetFullPath(argument.Substring(argument.IndexOf(',') + 1).Trim('"'));
        }

        private static void ShowFolder(string folder, string selectedPath)
        {
            Console.WriteLine("explorer.exe stand-in: " + folder);
            string[] strEntries = Directory.GetFileSystemEntries(folder);
            Array.Sort(strEntries);
            foreach (string strEntry in strEntries)
                Console.WriteLine((strEntry == selectedPath ? "> " : "  ") + Path.GetFileName(strEntry) + (Directory.Exists(strEntry) ? Path.DirectorySeparatorChar.ToString() : ""));
        }

        private static void ShowProperties(string filePath)
        {
            FileInfo objFile = new FileInfo(filePath);
            Console.WriteLine("explorer.exe stand-in: Properties of " + objFile.Name);
            Console.WriteLine("  Location:   " + objFile.DirectoryName);
            Console.WriteLine("  Size:       " + objFile.Length + " bytes");
            Console.WriteLine("  Created:    " + objFile.CreationTime);
            Console.WriteLine("  Modified:   " + objFile.LastWriteTime);
            Console.WriteLine("  Accessed:   " + objFile.LastAccessTime);
            Console.WriteLine("  Attributes: " + objFile.Attributes);
        }
    }
}
