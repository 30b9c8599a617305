/*
 * When the package loads, it registers the menu commands, loads the configuration and runs
 * first-time setup if it is needed. It then builds the list of project files, creates the popup or
 * docked window host and attaches the solution and project item events. m_dlgSonicFileFinderWindow
 * holds whichever host is active, and every file list, configuration and focus change goes through
 * it. Every change event only restarts a one-second timer, so a burst of changes leads to a single
 * rebuild. That rebuild pushes ProjectHelper's items into the current host. The commands call
 * StartSearch and ConfigureSonicFileFinder, which read and replace
 * m_objConfigurationManager.CurrentConfiguration.
 */
using EnvDTE;
using EnvDTE80;
using Branovex.SonicFileFinder.GUI;
using Branovex.SonicFileFinder.GUI.Dialogs;
using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Branovex.SonicFileFinder
{
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    ///
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF)
    /// to do it: it derives from the Package class that provides the implementation of the
    /// IVsPackage interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell. These attributes tell the pkgdef creation
    /// utility what data to put into .pkgdef file.
    ///
    /// To get loaded into VS, the package must be referred by &lt;Asset Type="Microsoft.VisualStudio.VsPackage" ...&gt; in .vsixmanifest file.
    /// </summary>
    [Guid(SonicFileFinderCommandPackage.PackageGuidString)]
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("#1110", "#1112", "3.0", IconResourceID = 1400)]
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [ProvideAutoLoad("{F1536EF8-92EC-443C-9ED7-FDADF150DA82}")]
    [ProvideToolWindow(typeof(SffToolWindow))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "False positive")]
    public sealed partial class SonicFileFinderCommandPackage : Package
    {
        /// <summary>
        /// SonicFileFinderCommandPackage GUID string.
        /// </summary>
        public const string PackageGuidString = "5cd6b92b-4285-4060-b7d4-03f15b22a54d";

        /// <summary>
        /// Automation root from GetService in ConfigurePackage. It is handed to ProjectHelper, the
        /// hosts and the setup dialog, and it supplies the active window whose selection presets
        /// the search box.
        /// </summary>
        private DTE2                 m_objApplicationObject;
        /// <summary>
        /// The active host: a FormContainer in popup mode, or the ToolWindowContainer taken from
        /// the pane in tool window mode. It stays null until a host is created and becomes null
        /// again after DestroyToolWindow, which RefreshProjectItems checks for.
        /// </summary>
        private ISonicFileFinderWindow     m_dlgSonicFileFinderWindow;
        /// <summary>
        /// Set only by CreateAndInitializeToolWindow; ShowToolWindow and DestroyToolWindow both
        /// dereference its Frame.
        /// </summary>
        private ToolWindowPane       m_dlgToolWindow;
        private ProjectHelper        m_objProjectHelper;
        private ConfigurationManager m_objConfigurationManager;
        /// <summary>
        /// PrepareDelayTimer replaces this instance, and only the replacement has the Tick handler.
        /// A Windows Forms timer raises Tick on the UI thread, so the refresh runs on the same
        /// thread as the windows.
        /// </summary>
        private System.Windows.Forms.Timer     m_objTimer = new System.Windows.Forms.Timer();

        private SolutionEvents    m_objSolutionEvents;
        private ProjectItemsEvents   m_objProjectItemsEvents;
        private ProjectItemsEvents   m_objWebProjectItemsEvents;
        private Microsoft.VisualStudio.VCProjectEngine.VCProjectEngineEvents m_objVcProjectEngineEvents;

        /// <summary>
        /// Initializes a new instance of the <see cref="SonicFileFinderCommandPackage"/> class.
        /// </summary>
        public SonicFileFinderCommandPackage()
        {
        }

        #region Initial setup

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            // Runs first so the shell services the command registrations ask for are available.
            base.Initialize();
            // Add our command handlers for menu (commands must exist in the command table file)
            ConfigureCommand.Initialize(this);
            StartCommand.Initialize(this);

            // On a first run this shows modal setup dialogs before any window or event exists.
            ConfigurePackage();
        }

        /// <summary>
        /// Persists the current configuration each time the shell asks whether the package may
        /// close, then leaves the decision to the base class.
        /// </summary>
        protected override int QueryClose(out bool canClose)
        {
            m_objConfigurationManager.SaveConfiguration();
            return base.QueryClose(out canClose);
        }
        /// <summary>
        /// The order matters: the configuration must be loaded before setup writes DisplayMode into
        /// it, ProjectHelper must exist before either host copies its items, and the timer must
        /// exist before events can call DelayRefreshProjectItems.
        /// </summary>
        private void ConfigurePackage()
        {
            m_objApplicationObject = (DTE2) GetService(typeof (DTE));
            m_objConfigurationManager = new ConfigurationManager();
            m_objConfigurationManager.LoadConfiguration();

            // The user-scoped setting defaults to False, so setup runs once per user until
            // PerformInitialConfiguration stores true.
            if (!Properties.Settings.Default.UserSetupComplete)
            {
                PerformInitialConfiguration();
            }

            m_objProjectHelper = new ProjectHelper(m_objApplicationObject);

            PrepareDelayTimer();

            // Only the two known modes create a host; for any other value
            // m_dlgSonicFileFinderWindow stays null.
            switch (m_objConfigurationManager.CurrentConfiguration.DisplayMode)
            {
                case SonicFileFinderConfigurationTypes.DisplayMode.Popup:
                    CreateAndInitializePopupWindow();
                    break;
                case SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow:
                    CreateAndInitializeToolWindow();
                    break;
            }

            AttachEvents();
        }
        #endregion

        #region Initial configuration

        /// <summary>
        /// Shows three modal dialogs in a fixed order. Only the chosen display mode is written
        /// back, whatever button closed each dialog. The configuration is saved first, then the
        /// setup flag, so the flag is only stored after the mode has been persisted.
        /// </summary>
        private void PerformInitialConfiguration()
        {
            AssignHotkeyDialog objAssignHotkeyDialog = new AssignHotkeyDialog()
                                                        {
                                                            ApplicationObject = m_objApplicationObject
                                                        };
            objAssignHotkeyDialog.ShowDialog();

            ChooseDisplayModeDialog objChooseDisplayModeDialog = new ChooseDisplayModeDialog();
            objChooseDisplayModeDialog.ShowDialog();
            SonicFileFinderConfigurationTypes.DisplayMode enumDisplayMode = objChooseDisplayModeDialog.DisplayMode;

            InstallationSummaryDialog objInstallationSummaryDialog = new InstallationSummaryDialog();
            objInstallationSummaryDialog.ShowDialog();

            m_objConfigurationManager.CurrentConfiguration.DisplayMode = enumDisplayMode;
            m_objConfigurationManager.SaveConfiguration();
            Properties.Settings.Default.UserSetupComplete = true;
            Properties.Settings.Default.Save();
        }
        #endregion

        #region SonicFileFinder management
        /// <summary>
        /// Builds the popup form and hands it the current items, the automation object and the
        /// configuration. Any exception is swallowed, so the field may then hold a partly
        /// initialized form.
        /// </summary>
        private void CreateAndInitializePopupWindow()
        {
            try
            {
                m_dlgSonicFileFinderWindow = new FormContainer();
                m_dlgSonicFileFinderWindow.ProjectItems = m_objProjectHelper.ProjectItems;
                m_dlgSonicFileFinderWindow.ApplicationObject = m_objApplicationObject;
                m_dlgSonicFileFinderWindow.Configuration = m_objConfigurationManager.CurrentConfiguration;
                m_dlgSonicFileFinderWindow.InitializeTitle();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// FindToolWindow with id 0 and create set to true returns the existing pane of that type
        /// or creates it. Its Window is the ToolWindowContainer built by SffToolWindow, and
        /// SetParentToolWindow links that container back to its pane. A missing pane or frame
        /// throws, which stops ConfigurePackage before AttachEvents runs.
        /// </summary>
        private void CreateAndInitializeToolWindow()
        {
            m_dlgToolWindow = FindToolWindow(typeof (SffToolWindow), 0, true);
            if (m_dlgToolWindow == null || m_dlgToolWindow.Frame == null)
            {
                throw new NotSupportedException("Cannot create tool window");
            }

            m_dlgSonicFileFinderWindow = (ToolWindowContainer) m_dlgToolWindow.Window;
            ((ToolWindowContainer) m_dlgSonicFileFinderWindow).SetParentToolWindow(m_dlgToolWindow);
            m_dlgSonicFileFinderWindow.ProjectItems = m_objProjectHelper.ProjectItems;
            m_dlgSonicFileFinderWindow.ApplicationObject = m_objApplicationObject;
            m_dlgSonicFileFinderWindow.Configuration = m_objConfigurationManager.CurrentConfiguration;
            m_dlgSonicFileFinderWindow.InitializeTitle();
        }

        /// <summary>
        /// Presets the search box with the active single-line selection, or null, unless presetting
        /// is disabled. It then shows the host for the current mode and finally activates the
        /// active window. In popup mode ShowDialog blocks, so activation happens only after the
        /// popup closes.
        /// </summary>
        public void StartSearch()
        {
            if (!m_objConfigurationManager.CurrentConfiguration.DisableSearchBoxPresetting)
            {
                string selectedString = GetSelectionOfActiveWindow();
                m_dlgSonicFileFinderWindow.PresetSearchBox(selectedString);
            }

            switch (m_objConfigurationManager.CurrentConfiguration.DisplayMode)
            {
                case SonicFileFinderConfigurationTypes.DisplayMode.Popup:
                    ShowPopupWindow();
                    break;
                case SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow:
                    ShowToolWindow();
                    break;
            }
            m_objApplicationObject.ActiveWindow.Activate();
        }

        /// <summary>
        /// First it takes the host's configuration, so changes made inside the window are kept. It
        /// compares a clone made before the dialog, then rebuilds the host if the display mode
        /// changed. Example: ToolWindow switched to Popup hides the pane, if there is a host, and
        /// builds a popup. Popup switched to ToolWindow disposes the popup, then builds and shows
        /// the tool window. The last line always hands the new configuration to whichever host is
        /// now active.
        /// </summary>
        public void ConfigureSonicFileFinder()
        {
            if (m_dlgSonicFileFinderWindow != null)
            {
                m_objConfigurationManager.CurrentConfiguration = m_dlgSonicFileFinderWindow.Configuration;
            }

            // The clone keeps the old DisplayMode even if the dialog changes the instance given to
            // SetConfiguration. Clone shares reference-typed members, but only DisplayMode is
            // compared.
            SonicFileFinderConfiguration objOldConfiguration = m_objConfigurationManager.CurrentConfiguration.Clone();
            AddInConfigurationDialog objAddInConfigurationDialog = new AddInConfigurationDialog();
            objAddInConfigurationDialog.SetConfiguration(m_objConfigurationManager.CurrentConfiguration);
            objAddInConfigurationDialog.ShowDialog();

            m_objConfigurationManager.CurrentConfiguration = objAddInConfigurationDialog.CurrentConfiguration;
            objAddInConfigurationDialog.Dispose();
            m_objConfigurationManager.SaveConfiguration();

            if (objOldConfiguration.DisplayMode != m_objConfigurationManager.CurrentConfiguration.DisplayMode)
            {
                if (m_objConfigurationManager.CurrentConfiguration.DisplayMode ==
                        SonicFileFinderConfigurationTypes.DisplayMode.Popup)
                {
                    if (m_dlgSonicFileFinderWindow != null)
                        DestroyToolWindow();
                    CreateAndInitializePopupWindow();
                }
                else
                {
                    if (m_dlgSonicFileFinderWindow is FormContainer)
                        ((FormContainer) m_dlgSonicFileFinderWindow).Dispose();
                    CreateAndInitializeToolWindow();
                    ShowToolWindow();
                }
            }
            m_dlgSonicFileFinderWindow.Configuration = m_objConfigurationManager.CurrentConfiguration;
        }

        /// <summary>
        /// Hides the frame rather than closing it and drops both references. Any exception is
        /// swallowed. A later CreateAndInitializeToolWindow gets the pane back through
        /// FindToolWindow.
        /// </summary>
        private void DestroyToolWindow()
        {
            try
            {
                ((IVsWindowFrame) m_dlgToolWindow.Frame).Hide();
                m_dlgToolWindow = null;
                m_dlgSonicFileFinderWindow = null;
            }
            catch (Exception)
            {
            }
        }

        private string GetSelectionOfActiveWindow()
        {
            string strReturn = null;
            try
            {
                if (m_objApplicationObject.ActiveWindow != null)
                {
                    TextSelection objSelection = m_objApplicationObject.ActiveWindow.Selection as TextSelection;
                    if (objSelection != null && objSelection.TopLine == objSelection.BottomLine)
                    {
                        strReturn = objSelection.Text;
                    }
                }
            }
            catch (Exception)
            {
            }
            return strReturn;
        }

        /// <summary>
        /// Modal: StartSearch does not continue until the user closes the popup.
        /// </summary>
        private void ShowPopupWindow()
        {
            ((FormContainer) m_dlgSonicFileFinderWindow).ShowDialog();
        }

        /// <summary>
        /// ThrowOnFailure turns a failing HRESULT from Show into an exception, so the search box
        /// only gets focus once the frame is visible.
        /// </summary>
        private void ShowToolWindow()
        {
            ErrorHandler.ThrowOnFailure(((IVsWindowFrame)m_dlgToolWindow.Frame).Show());
            m_dlgSonicFileFinderWindow.ActivateSearchBox();
        }
        #endregion

        /// <summary>
        /// Sets a one-second interval and attaches the handler once; nothing starts the timer here.
        /// </summary>
        private void PrepareDelayTimer()
        {
            m_objTimer = new System.Windows.Forms.Timer();
            m_objTimer.Interval = 1000;
            m_objTimer.Tick += HandleTimerTick;
        }

        /// <summary>
        /// Stopping first makes each countdown fire only one refresh.
        /// </summary>
        private void HandleTimerTick(object sender, EventArgs e)
        {
            m_objTimer.Stop();
            RefreshProjectItems();
        }

        /// <summary>
        /// Stopping and restarting resets the countdown. For example, events at 0, 0.4 and 0.9 s
        /// give a single refresh at about 1.9 s.
        /// </summary>
        private void DelayRefreshProjectItems()
        {
            m_objTimer.Stop();
            m_objTimer.Start();
        }

        /// <summary>
        /// Does nothing while there is no host. Otherwise it asks ProjectHelper to rebuild and
        /// assigns the new list to the host.
        /// </summary>
        private void RefreshProjectItems()
        {
            if (m_dlgSonicFileFinderWindow != null)
            {
                m_objProjectHelper.RefreshProjectItems();
                m_dlgSonicFileFinderWindow.ProjectItems = m_objProjectHelper.ProjectItems;
            }
        }
        #region Event handlers
        /// <summary>
        /// This and every handler below ignore their arguments and only restart the delay timer, so
        /// each kind of change takes the same debounced path.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ItemParent", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Item", Justification = "Part of delegate")]
        private void HandleVcProjectItemRemoved(object Item, object ItemParent)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "OldParent", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "NewParent", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Item", Justification = "Part of delegate")]
        private void HandleVcProjectItemMoved(object Item, object NewParent, object OldParent)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "OldName", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ItemParent", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Item", Justification = "Part of delegate")]
        private void HandleVcProjectItemRenamed(object Item, object ItemParent, string OldName)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ItemParent", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Item", Justification = "Part of delegate")]
        private void HandleVcProjectItemAdded(object Item, object ItemParent)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "OldName", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ProjectItem", Justification = "Part of delegate")]
        private void HandleProjectItemRenamed(ProjectItem ProjectItem, string OldName)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ProjectItem", Justification = "Part of delegate")]
        private void HandleProjectItemAdded(ProjectItem ProjectItem)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ProjectItem", Justification = "Part of delegate")]
        private void HandleProjectItemRemoved(ProjectItem ProjectItem)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "OldName", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ProjectItem", Justification = "Part of delegate")]
        private void HandleWebProjectItemRenamed(ProjectItem ProjectItem, string OldName)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ProjectItem", Justification = "Part of delegate")]
        private void HandleWebProjectItemAdded(ProjectItem ProjectItem)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ProjectItem", Justification = "Part of delegate")]
        private void HandleWebProjectItemRemoved(ProjectItem ProjectItem)
        {
            DelayRefreshProjectItems();
        }

        private void HandleSolutionAfterClosing()
        {
            DelayRefreshProjectItems();
        }

        private void HandleSolutionOpened()
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "OldName", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Project", Justification = "Part of delegate")]
        private void HandleSolutionProjectRenamed(Project Project, string OldName)
        {
            DelayRefreshProjectItems();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Project", Justification = "Part of delegate")]
        private void HandleSolutionProjectRemoved(Project Project)
        {
            DelayRefreshProjectItems();
        }

        /// <summary>
        /// Schedules a refresh only for projects that already contain items. Some projects throw
        /// NotImplementedException when ProjectItems is read; that exception is swallowed and no
        /// refresh is scheduled.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "project", Justification = "Part of delegate")]
        [SuppressMessage("Microsoft.Usage", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Deliberate")]
        private void HandleSolutionProjectAdded(Project project)
        {
            try
            {
                if (project.ProjectItems != null && project.ProjectItems.Count > 0)
                {
                    DelayRefreshProjectItems();
                }
            }
            catch (NotImplementedException)
            {
            }
        }
        #endregion
    }
}
