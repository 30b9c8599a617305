/*
 * The add-in as Visual Studio starts it, with the Visual Studio stand-in (stubs/VisualStudio/devenv) as host.
 * Setup is done already: the install info says so, and the commands exist from that first start. The
 * solution is a small one in a temporary folder. Modal dialogs are driven by a timer while they are shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Branovex.SonicFileFinder.GUI.Dialogs;
using Branovex.SonicFileFinder.Install;
using Branovex.Stubs.VisualStudio;
using Xunit;

using DisplayMode = Branovex.SonicFileFinder.SonicFileFinderConfigurationTypes.DisplayMode;

namespace Branovex.SonicFileFinder.AddInHost.Tests
{
    /// <summary>A host whose every automation call fails with a COM error other than the general failure.</summary>
    public class BusyHost : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            throw new COMException("The host is busy.", unchecked((int)0x8001010A));
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own temporary solution
    /// from the constructor and its own cleanup in Dispose. Dispose reads m_objDte, so every test
    /// must call Connect before it ends.
    /// </summary>
    public class AddInHostTests : IDisposable
    {
        /// <summary>
        /// The full names under which the add-in registers its two commands; tests run and query
        /// the commands by these names.
        /// </summary>
        static readonly string Start = AddInConstants.CmdStartNameLong, Configure = AddInConstants.CmdConfigureNameLong;

        /// <summary>
        /// A GUID in the folder name keeps repeated or parallel runs from sharing files.
        /// </summary>
        readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "sff-host-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set from the saved install info's settings location; Connect writes the display mode
        /// here before the add-in starts, and Dispose deletes it.
        /// </summary>
        readonly string m_strConfigurationFile;
        Dte m_objDte;
        AddIn m_objAddIn;

        static AddInHostTests()
        {
            // Runs once, before the first test of this class creates an instance.
            Patches.Apply();
        }

        public AddInHostTests()
        {
            // Creates P and P/bin in one call; the tests expect "2 files found" from the three
            // files written, so bin/P.dll does not count as a listed file.
            Directory.CreateDirectory(Path.Combine(m_strFolder, "P", "bin"));
            File.WriteAllText(Path.Combine(m_strFolder, "S.sln"), "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"P\", \"P\\P.csproj\", \"{B1}\"\nEndProject\n");
            // The project marks MainForm.cs as a Form subtype; Code.cs has no entry.
            File.WriteAllText(Path.Combine(m_strFolder, "P", "P.csproj"), "<Project><ItemGroup><Compile Update=\"MainForm.cs\" SubType=\"Form\" /></ItemGroup></Project>");
            foreach (string strFile in new[] { "MainForm.cs", "Code.cs", "bin/P.dll" })
                File.WriteAllText(Path.Combine(m_strFolder, "P", strFile), "");
            // Each line holds a command name, its root name and its caption, separated by tabs;
            // the captions are the ones the menu test reads back.
            File.WriteAllLines(Path.Combine(m_strFolder, "commands"), new[] { Start + "\t" + AddInConstants.CmdRootName + "\tStart search", Configure + "\t" + AddInConstants.CmdRootName + "\tConfigure SonicFileFinder" });

            // Saved before the Load on the next line, so AddInSettingsLocation comes from this
            // info; Dispose removes the file again.
            new AddInInstallInfo { ForAllUsers = true, UserSetupComplete = true }.Save();
            m_strConfigurationFile = Path.Combine(AddInInstallInfo.Load().AddInSettingsLocation, "SonicFileFinder.config");
        }

        public void Dispose()
        {
            // Tool windows are closed without saving before the files they may use are deleted.
            foreach (Stubs.VisualStudio.Window objWindow in m_objDte.Windows.ToolWindows)
                objWindow.Close(EnvDTE.vsSaveChanges.vsSaveChangesNo);
            File.Delete(m_strConfigurationFile);
            File.Delete(AddInInstallInfo.CommonInstallInfoLocation);
            Directory.Delete(m_strFolder, true);
        }

        /// <summary>
        /// The display mode must be written to the configuration file before the add-in is created
        /// and connected, because the add-in reads the file while connecting.
        /// </summary>
        void Connect(DisplayMode displayMode)
        {
            ConfigurationManager objConfigurationManager = new ConfigurationManager(m_strConfigurationFile);
            objConfigurationManager.LoadConfiguration().DisplayMode = displayMode;
            objConfigurationManager.SaveConfiguration();
            m_objDte = new Dte(Path.Combine(m_strFolder, "S.sln"), Path.Combine(m_strFolder, "commands"));
            m_objAddIn = new AddIn();
            m_objDte.Connect(m_objAddIn, AddInConstants.CmdRootName);
        }

        /// <summary>Runs a command that shows a modal form of type T, and acts on the form once it is shown.</summary>
        static T WhileShown<T>(Action command, Action<T> act) where T : Form
        {
            T frmShown = null;
            // A Windows Forms timer ticks on the UI thread only while a message loop runs; the
            // modal form's own loop provides one while command() blocks.
            using (Timer objTimer = new Timer { Interval = 100 })
            {
                objTimer.Tick += (sender, e) =>
                {
                    // Only a visible form of type T counts, so a form that is created but not yet
                    // shown is passed over until a later tick.
                    frmShown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (frmShown != null)
                    {
                        // The timer is stopped before act runs, so act runs once even if it pumps
                        // messages or takes longer than one interval.
                        objTimer.Stop();
                        act(frmShown);
                    }
                };
                objTimer.Start();
                // Blocks until the modal form closes, so act must close it or the test never
                // returns.
                command();
            }
            // Null when no form of type T was ever seen; callers assert against that.
            return frmShown;
        }

        /// <summary>
        /// Depth-first search matching a control's Name or its Text; returns the first match or
        /// null.
        /// </summary>
        static T Find<T>(Control parent, string nameOrText) where T : Control
        {
            foreach (Control objControl in parent.Controls)
            {
                // A control of type T that does not match still has its children searched.
                T objFound = objControl is T && (objControl.Name == nameOrText || objControl.Text == nameOrText) ? (T)objControl : Find<T>(objControl, nameOrText);
                if (objFound != null)
                    return objFound;
            }
            return null;
        }

        string SearchTextOfStartedPopup()
        {
            string strText = null;
            // The popup is closed inside the callback so that RunCommand can return.
            Assert.NotNull(WhileShown<FormContainer>(() => m_objDte.RunCommand(Start), f => { strText = Find<TextBox>(f, "c_txtSearchInput").Text; f.Close(); }));
            return strText;
        }

        /// <summary>
        /// Popup mode creates no tool window, while ToolWindow mode creates one whose caption
        /// counts the solution's two listed files.
        /// </summary>
        [Theory]
        [InlineData(DisplayMode.Popup, 0)]
        [InlineData(DisplayMode.ToolWindow, 1)]
        public void OnConnection_AddsTheToolsMenuAndTheWindowOfTheDisplayMode(DisplayMode displayMode, int toolWindows)
        {
            Connect(displayMode);

            CommandBarControl objMenu = m_objDte.CommandBars["MenuBar"].Controls["Tools"].Controls[AddInConstants.MenuAddInName];
            // The two commands sit at positions 1 and 2 of the add-in's submenu.
            Assert.Equal(new[] { "Start search", "Configure SonicFileFinder" }, new[] { objMenu.Controls[1].Caption, objMenu.Controls[2].Caption });
            Assert.Equal(toolWindows, m_objDte.Windows.ToolWindows.Count);
            if (toolWindows == 1)
                Assert.Equal("SonicFileFinder (2 files found)", m_objDte.Windows.ToolWindows[0].Caption);
        }

        [Fact]
        public void QueryStatus_DisablesStartWithoutFiles()
        {
            // With both source files gone, only bin/P.dll remains, and it is not a listed file.
            File.Delete(Path.Combine(m_strFolder, "P", "MainForm.cs"));
            File.Delete(Path.Combine(m_strFolder, "P", "Code.cs"));
            Connect(DisplayMode.Popup);

            // Zeroed so that only what QueryStatus writes through ref is asserted.
            EnvDTE.vsCommandStatus eStart = 0, eConfigure = 0;
            object objText = null;
            m_objAddIn.QueryStatus(Start, EnvDTE.vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref eStart, ref objText);
            m_objAddIn.QueryStatus(Configure, EnvDTE.vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref eConfigure, ref objText);
            // With no files to search, Start is supported but not enabled, while Configure stays
            // enabled.
            Assert.Equal(EnvDTE.vsCommandStatus.vsCommandStatusSupported, eStart);
            Assert.Equal(EnvDTE.vsCommandStatus.vsCommandStatusSupported | EnvDTE.vsCommandStatus.vsCommandStatusEnabled, eConfigure);
        }

        [Fact]
        public void ExecStart_PresetsTheSearchBoxFromAOneLineSelectionOnly()
        {
            Connect(DisplayMode.Popup);

            // A selection that spans two lines leaves the search box empty; a one-line selection
            // is copied into it.
            m_objDte.Select("Code\nmore");
            Assert.Equal("", SearchTextOfStartedPopup());
            m_objDte.Select("Code");
            Assert.Equal("Code", SearchTextOfStartedPopup());
        }

        [Fact]
        public void ExecConfigure_SwitchesFromToolWindowToPopup()
        {
            Connect(DisplayMode.ToolWindow);

            Assert.NotNull(WhileShown<AddInConfigurationDialog>(() => m_objDte.RunCommand(Configure), d =>
            {
                // The radio button is found by its Text, not by its Name.
                Find<RadioButton>(d, "as popup window").Checked = true;
                Find<Button>(d, "c_btnOK").PerformClick();
            }));
            // After switching to popup, the tool window is hidden, and Start then opens a modal
            // FormContainer instead.
            Assert.False(m_objDte.Windows.ToolWindows[0].Visible);
            Assert.NotNull(WhileShown<FormContainer>(() => m_objDte.RunCommand(Start), f => f.Close()));
        }

        [Fact]
        public void AssignHotkey_OffersOnlySkipWhenTheHostFails()
        {
            Connect(DisplayMode.Popup);
            // Every call the dialog makes on this proxy fails with the BusyHost error.
            using (AssignHotkeyDialog dlgAssign = new AssignHotkeyDialog { ApplicationObject = DispatchProxy.Create<EnvDTE80.DTE2, BusyHost>() })
            {
                // The private click handler is invoked by reflection with a null sender, which
                // shows a modal form that the callback closes.
                Form frmMessage = WhileShown<Form>(() => typeof(AssignHotkeyDialog).GetMethod("c_btnAssign_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dlgAssign, new object[] { null, EventArgs.Empty }), f => f.Close());
                // The form shown must be a separate message form, not the dialog itself.
                Assert.NotSame(dlgAssign, frmMessage);
                // After the failure the Assign button is disabled and no hotkey is set.
                Assert.False(Find<Button>(dlgAssign, "Assign").Enabled);
                Assert.Null(dlgAssign.Hotkey);
            }
        }

        [Fact]
        public void ItemRemoved_RefreshesTheListAboutASecondLater()
        {
            Connect(DisplayMode.ToolWindow);
            Stubs.VisualStudio.Window objToolWindow = m_objDte.Windows.ToolWindows[0];

            // Deleting through the solution makes the add-in handle the removal of an item.
            m_objDte.Solution.FindProjectItem(Path.Combine(m_strFolder, "P", "Code.cs")).Delete();
            DateTime dtRemoved = DateTime.Now;
            // Right after the delete, the caption still shows the old count.
            Assert.Equal("SonicFileFinder (2 files found)", objToolWindow.Caption);
            // Pumps messages for up to 5 seconds so the delayed refresh can run on this thread.
            while (objToolWindow.Caption.Contains("(2 ") && DateTime.Now - dtRemoved < TimeSpan.FromSeconds(5))
                Application.DoEvents();
            Assert.Equal("SonicFileFinder (1 files found)", objToolWindow.Caption);
            // The refresh must come no sooner than 0.9 seconds and no later than 3 seconds after
            // the delete.
            Assert.InRange((DateTime.Now - dtRemoved).TotalSeconds, 0.9, 3);
        }

        [Fact]
        public void OnDisconnection_SavesTheConfigurationToItsFileAndRemovesTheMenu()
        {
            Connect(DisplayMode.ToolWindow);
            // Deleted so that the file found after Quit must have been written on disconnection.
            File.Delete(m_strConfigurationFile);

            // Quit disconnects the add-in, which removes the menu; indexing the missing control
            // then throws ArgumentException.
            m_objDte.Quit();
            Assert.Equal(DisplayMode.ToolWindow, new ConfigurationManager(m_strConfigurationFile).LoadConfiguration().DisplayMode);
            Assert.Throws<ArgumentException>(() => m_objDte.CommandBars["MenuBar"].Controls["Tools"].Controls[AddInConstants.MenuAddInName]);

            // connected after a command-line start: no search window, the configuration is saved all the same
            m_objAddIn = new AddIn();
            // An empty custom array, passed by reference as OnConnection and OnDisconnection
            // require.
            Array arrCustom = new object[0];
            m_objAddIn.OnConnection(StandInProxy.Wrap(m_objDte), Extensibility.ext_ConnectMode.ext_cm_CommandLine, StandInProxy.Wrap(new Stubs.VisualStudio.AddIn()), ref arrCustom);
            // Deleted after connecting, so the file checked next can only come from
            // OnDisconnection.
            File.Delete(m_strConfigurationFile);
            m_objAddIn.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_UserClosed, ref arrCustom);
            Assert.True(File.Exists(m_strConfigurationFile));
        }
    }
}
