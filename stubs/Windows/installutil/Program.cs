/*
 * Stand-in for the .NET Framework's InstallUtil.exe, which runs the add-in installer. Mono's own
 * installutil rejects /Name=value options and hands the installers no InstallContext, so it cannot
 * pass TargetVersion and ALLUSERS. Used as InstallUtil is:
 *   installutil.exe [/u] [/Name=value ...] assembly.dll
 * It creates each public Installer marked [RunInstaller(true)] in the assembly, gives it an
 * InstallContext holding the /Name=value options, and runs Install then Commit (Rollback when Install
 * fails), or Uninstall with /u.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace Branovex.Stubs.Windows
{
    internal static class InstallUtil
    {
        private static int Main(string[] args)
        {
            bool blnUninstall = false;
            string strAssemblyPath = null;
            InstallContext objContext = new InstallContext();
            foreach (string strArgument in args)
            {
                if (!strArgument.StartsWith("/") && !strArgument.StartsWith("-"))
                {
                    strAssemblyPath = Path.GetFullPath(strArgument);
                    continue;
                }
                string strOption = strArgument.Substring(1);
                int iIndex = strOption.IndexOf('=');
                objContext.Parameters[iIndex < 0 ? strOption : strOption.Substring(0, iIndex)] = iIndex < 0 ? "" : strOption.Substring(iIndex + 1);
                blnUninstall |= strOption.Equals("u", StringComparison.OrdinalIgnoreCase) || strOption.Equals("uninstall", StringComparison.OrdinalIgnoreCase);
            }
            if (strAssemblyPath == null)
            {
                Console.Error.WriteLine("installutil.exe stand-in: usage: installutil.exe [/u] [/Name=value ...] assembly.dll");
                return 1;
            }

            string strPhase = blnUninstall ? "Uninstall" : "Install";
            foreach (Type objType in Assembly.LoadFrom(strAssemblyPath).GetExportedTypes())
            {
                RunInstallerAttribute objAttribute = (RunInstallerAttribute)Attribute.GetCustomAttribute(objType, typeof(RunInstallerAttribute));
                if (!typeof(Installer).IsAssignableFrom(objType) || objAttribute == null || !objAttribute.RunInstaller)
                    continue;

                Installer objInstaller = (Installer)Activator.CreateInstance(objType);
                objInstaller.Context = objContext;
                Hashtable objState = new Hashtable();
                try
                {
                    if (blnUninstall)
                        objInstaller.Uninstall(objState);
                    else
                    {
                        try
                        {
                            objInstaller.Install(objState);
                        }
                        catch
                        {
                            objInstaller.Rollback(objState);
                            throw;
                        }
                        objInstaller.Commit(objState);
                    }
                    Console.WriteLine("installutil.exe stand-in: the " + strPhase + " phase of " + objType.FullName + " completed successfully.");
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("installutil.exe stand-in: an exception occurred during the " + strPhase + " phase of " + objType.FullName + ".");
                    Console.Error.WriteLine(ex.GetType().FullName + ": " + ex.Message);
                    return 1;
                }
            }
            return 0;
        }
    }
}
