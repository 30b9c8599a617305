/*
 * Stand-in for Visual Studio (devenv.exe), the host program that loads the SonicFileFinder add-in.
 * Visual Studio is not rebuilt; this program does its part and no more:
 *   devenv.exe <solution.sln>  opens the solution, patches Mono where it cannot host the add-in
 *                              (and stands in for Windows' user32, see User32.cs),
 *                              loads every add-in whose .AddIn file is in the per-user or all-users
 *                              Microsoft\MSEnvShared\Addins folders and connects it at startup,
 *                              then raises the solution's Opened event.
 * Commands typed on standard input, one a line, run on the UI thread:
 *   <command name>   e.g. Branovex.SonicFileFinder.AddIn.Start: QueryStatus, then Exec, as a menu click
 *   select <text>    selects that text in the active editor window
 *   quit             OnBeginShutdown, the solution's AfterClosing, OnDisconnection, and exit
 * Each host action is printed with the prefix "devenv:".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

using HarmonyLib;

namespace Branovex.Stubs.VisualStudio
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: devenv.exe <solution.sln>");
                return 1;
            }
            Patches.Apply();

            string strAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Dte objDte = new Dte(args[0], Path.Combine(strAppData, "Microsoft", "VisualStudio", "devenv.commands"));
            Form frmMain = new Form { Text = Path.GetFileName(args[0]) + " - Visual Studio stand-in", Size = new Size(640, 120) };
            frmMain.Shown += (sender, e) =>
            {
                foreach (KeyValuePair<string, string> objAddIn in FindAddIns())
                {
                    try
                    {
                        // As a host does for its plug-ins, what the add-in loads by name is looked for beside it.
                        string strAddInFolder = Path.GetDirectoryName(objAddIn.Key);
                        AppDomain.CurrentDomain.AssemblyResolve += (s, a) =>
                        {
                            string strFile = Path.Combine(strAddInFolder, new AssemblyName(a.Name).Name + ".dll");
                            return File.Exists(strFile) ? Assembly.LoadFrom(strFile) : null;
                        };
                        objDte.Connect(Assembly.LoadFrom(objAddIn.Key).CreateInstance(objAddIn.Value, false), objAddIn.Value);
                    }
                    catch (Exception ex)
                    {
                        Dte.Print("add-in " + objAddIn.Value + " not loaded: " + ex.Message);
                    }
                }
                objDte.CompleteStartup();
                new System.Threading.Thread(() => ReadCommands(frmMain, objDte)) { IsBackground = true }.Start();
            };
            Application.Run(frmMain);
            return 0;
        }

        /// <summary>The add-ins (assembly, class) named by the .AddIn files, each once.</summary>
        private static Dictionary<string, string> FindAddIns()
        {
            XNamespace ns = "http://schemas.microsoft.com/AutomationExtensibility";
            Dictionary<string, string> dicAddIns = new Dictionary<string, string>();
            foreach (string strFolder in GetAddInFolders().Where(Directory.Exists))
            {
                foreach (string strFile in Directory.GetFiles(strFolder, "*.AddIn"))
                {
                    Dte.Print("add-in file: " + strFile);
                    foreach (XElement objAddIn in XDocument.Load(strFile).Descendants(ns + "Addin"))
                        dicAddIns[(string)objAddIn.Element(ns + "Assembly")] = (string)objAddIn.Element(ns + "FullClassName");
                }
            }
            return dicAddIns;
        }

        /// <summary>The folders the installer writes .AddIn files to, per user and for all users.</summary>
        private static IEnumerable<string> GetAddInFolders()
        {
            foreach (Environment.SpecialFolder eFolder in new[] { Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.CommonApplicationData })
            {
                string strDir = Environment.GetFolderPath(eFolder);
                yield return Path.Combine(strDir, @"Microsoft\MSEnvShared\Addins");
                int iIndex = strDir.LastIndexOf('\\');
                if (iIndex != -1)
                    yield return Path.Combine(strDir.Substring(0, iIndex), @"Application Data\Microsoft\MSEnvShared\Addins");
            }
        }

        /// <summary>Reads the typed commands and runs each on the UI thread; the end of input quits.</summary>
        private static void ReadCommands(Form mainForm, Dte dte)
        {
            bool bRunning = true;
            while (bRunning)
            {
                string strLine = (Console.ReadLine() ?? "quit").Trim();
                mainForm.Invoke((Action)(() =>
                {
                    if (strLine == "quit")
                    {
                        dte.Quit();
                        bRunning = false;
                        Application.Exit();
                    }
                    else if (strLine.StartsWith("select "))
                        dte.Select(strLine.Substring(7));
                    else if (strLine.Length > 0)
                        dte.RunCommand(strLine);
                }));
            }
        }
    }

    /// <summary>
    /// Patches Mono where it cannot host the add-in: Environment.UserInteractive always answers false
    /// there, AxHost.GetIPictureDispFromPicture needs COM, user32 is missing (User32 stands in for
    /// it in each assembly as it loads), a bound DataGridView loses its Shift selection, a grown DataGridView
    /// keeps blank rows from a scroll made while it had no height and a text box's Ctrl+C with nothing selected
    /// empties the clipboard. Applied before any add-in code runs.
    /// </summary>
    public static class Patches
    {
        private static bool s_bApplied;

        public static void Apply()
        {
            if (s_bApplied)
                return;
            s_bApplied = true;
            Harmony objHarmony = new Harmony("Branovex.Stubs.VisualStudio.devenv");
            objHarmony.Patch(AccessTools.PropertyGetter(typeof(Environment), "UserInteractive"), new HarmonyMethod(typeof(Patches), "UserInteractive"));
            objHarmony.Patch(AccessTools.Method(typeof(AxHost), "GetIPictureDispFromPicture"), new HarmonyMethod(typeof(Patches), "GetIPictureDispFromPicture"));
            AppDomain.CurrentDomain.AssemblyLoad += (sender, e) => User32.PatchCallers(objHarmony, e.LoadedAssembly);
            objHarmony.Patch(AccessTools.Method(typeof(DataGridView), "UpdateBindingPosition"), new HarmonyMethod(typeof(Patches), "EnterGridMove"), new HarmonyMethod(typeof(Patches), "LeaveGridMove"));
            objHarmony.Patch(AccessTools.Method(typeof(DataGridView), "OnListPositionChanged"), new HarmonyMethod(typeof(Patches), "ListPositionChanged"));
            objHarmony.Patch(AccessTools.Method(typeof(TextBoxBase), "Copy"), new HarmonyMethod(typeof(Patches), "Copy"));
            objHarmony.Patch(AccessTools.Method(typeof(DataGridView), "OnResize"), new HarmonyMethod(typeof(Patches), "GridResize"));
        }

        private static bool UserInteractive(ref bool __result)
        {
            __result = true;
            return false;
        }

        /// <summary>
        /// Mono's bound DataGridView hears the list position that it moves itself and selects the current row
        /// anew, which drops a Shift selection; Windows' grid ignores its own move, and so does this.
        /// </summary>
        [ThreadStatic]
        private static bool s_bGridMove;

        private static void EnterGridMove()
        {
            s_bGridMove = true;
        }

        private static void LeaveGridMove()
        {
            s_bGridMove = false;
        }

        private static bool ListPositionChanged()
        {
            return !s_bGridMove;
        }

        /// <summary>Windows' edit control copies nothing while no text is selected; Mono's empties the clipboard.</summary>
        private static bool Copy(TextBoxBase __instance)
        {
            return __instance.SelectionLength > 0;
        }

        /// <summary>
        /// On a resize Mono's grid takes its first row from the scroll offset, but no lower than the row count
        /// less the rows shown from the current first row down, so a grid scrolled while it had no height keeps
        /// its last rows at the top and blank space below when it grows. Counted from the top row, as here, the
        /// rows all show once they fit, as on Windows.
        /// </summary>
        private static void GridResize(ref int ___first_row_index)
        {
            ___first_row_index = 0;
        }

        private static bool GetIPictureDispFromPicture(Image __0, ref object __result)
        {
            __result = StandInProxy.Wrap(new Picture(__0));
            return false;
        }
    }

    /// <summary>A tab picture, shown through IPictureDisp.</summary>
    [StandsFor(typeof(stdole.IPictureDisp))]
    public class Picture
    {
        public Picture(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }
    }
}
