/*
 * Shows a file in the Windows shell: Explorer opened on the file's folder with the file selected,
 * or the shell's Properties dialog for the file (ShellExecuteEx with the "properties" verb). Where
 * there is no shell32 (Mono off Windows), the properties go to explorer.exe with a /properties,
 * switch instead, which the explorer.exe stand-in answers.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Branovex.Library.IO
{
    /// <summary>
    /// Shows files in the Windows Explorer.
    /// </summary>
    public static class WindowsExplorer
    {
        #region Shell32
        private const uint SEE_MASK_INVOKEIDLIST = 0x0000000C;
        private const int SW_SHOW = 5;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);
        #endregion

        /// <summary>
        /// Opens the Explorer on the folder of the given file, with the file selected.
        /// </summary>
        public static void NavigateToDirectory(string filePath)
        {
            StartExplorer("/select,\"" + filePath + "\"");
        }

        /// <summary>
        /// Shows the shell's Properties dialog for the given file.
        /// </summary>
        public static void ShowFileProperties(string filePath)
        {
            SHELLEXECUTEINFO objExecuteInfo = new SHELLEXECUTEINFO();
            objExecuteInfo.cbSize = Marshal.SizeOf(objExecuteInfo);
            objExecuteInfo.fMask = SEE_MASK_INVOKEIDLIST;
            objExecuteInfo.lpVerb = "properties";
            objExecuteInfo.lpFile = filePath;
            objExecuteInfo.nShow = SW_SHOW;
            try
            {
                ShellExecuteEx(ref objExecuteInfo);
            }
            catch (Exception objException) when (objException is DllNotFoundException || objException is EntryPointNotFoundException)
            {
                StartExplorer("/properties,\"" + filePath + "\"");
            }
        }

        private static void StartExplorer(string arguments)
        {
            ProcessStartInfo objStartInfo = new ProcessStartInfo("explorer.exe", arguments);
            objStartInfo.UseShellExecute = false;
            Process.Start(objStartInfo);
        }
    }
}
