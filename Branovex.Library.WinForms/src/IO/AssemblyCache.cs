/*
 * Looks up and installs assemblies in the global assembly cache. IsInstalled asks the runtime to
 * load the assembly by its simple name, which searches the GAC for it, and answers whether the
 * assembly found came from there. InstallAssembly uses gacutil.exe where the runtime ships it
 * beside itself (Mono), and the Fusion API of the .NET Framework elsewhere.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Branovex.Library.IO
{
    /// <summary>
    /// Access to the global assembly cache.
    /// </summary>
    public static class AssemblyCache
    {
        #region Fusion
        /// <summary>
        /// Only InstallAssembly is called; the methods before it keep their places in the interface.
        /// </summary>
        [ComImport, Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IAssemblyCache
        {
            void UninstallAssembly();
            void QueryAssemblyInfo();
            void CreateAssemblyCacheItem();
            void CreateAssemblyScavenger();
            void InstallAssembly(int dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string pszManifestFilePath, IntPtr pRefData);
        }

        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyCache(out IAssemblyCache ppAsmCache, int dwReserved);
        #endregion

        /// <summary>
        /// Answers whether an assembly with the given simple name is in the global assembly cache.
        /// </summary>
        public static bool IsInstalled(string assemblyName)
        {
            Assembly objAssembly = Assembly.LoadWithPartialName(assemblyName);
            return objAssembly != null && objAssembly.GlobalAssemblyCache;
        }

        /// <summary>
        /// Installs the given strong-named assembly into the global assembly cache; throws if it
        /// cannot.
        /// </summary>
        public static void InstallAssembly(string assemblyPath)
        {
            string strGacUtil = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "gacutil.exe");
            if (File.Exists(strGacUtil))
            {
                ProcessStartInfo objStartInfo = new ProcessStartInfo(strGacUtil, "-i \"" + assemblyPath + "\"");
                objStartInfo.UseShellExecute = false;
                objStartInfo.RedirectStandardOutput = true;
                using (Process objProcess = Process.Start(objStartInfo))
                {
                    string strOutput = objProcess.StandardOutput.ReadToEnd();
                    objProcess.WaitForExit();
                    if (objProcess.ExitCode != 0)
                        throw new InvalidOperationException(strOutput.Trim());
                }
            }
            else
            {
                IAssemblyCache objAssemblyCache;
                Marshal.ThrowExceptionForHR(CreateAssemblyCache(out objAssemblyCache, 0));
                objAssemblyCache.InstallAssembly(0, assemblyPath, IntPtr.Zero);
            }
        }
    }
}
