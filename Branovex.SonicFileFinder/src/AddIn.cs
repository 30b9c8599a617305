using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

using Extensibility;
using EnvDTE;
using EnvDTE80;

using Branovex.SonicFileFinder.Install;
using Branovex.SonicFileFinder.GUI.Dialogs;

namespace Branovex.SonicFileFinder
{
    /// <summary>The object for implementing an Add-in.</summary>
    public partial class AddIn : IDTExtensibility2, IDTCommandTarget
    {
        #region FIELDS

        private DTE2 m_objApplicationObject;
        private EnvDTE.AddIn m_objAddInInstance;
        private string m_strToolsMenuName;
        private GUI.ISonicFileFinderWindow m_dlgSonicFileFinderWindow;
        private Window m_dlgToolWindow;
        private ProjectHelper m_objProjectHelper;
        private ConfigurationManager m_objConfigurationManager;
        private SolutionEvents m_objSolutionEvents;
        private ProjectItemsEvents m_objProjectItemsEvents;
        private ProjectItemsEvents m_objWebProjectItemsEvents;
        private Microsoft.VisualStudio.VCProjectEngine.VCProjectEngineEvents m_objVcProjectEngineEvents;
        private System.Windows.Forms.Timer m_objTimer = new System.Windows.Forms.Timer();

        #endregion


        #region INITIALIZATION

        /// <summary>Creates the Commands, which inclues the commands to configure the AddIn and to start it.</summary>
        private void CreateAddInCommands()
        {
            object[] arrContextGUIDS = new object[] { };

            Commands2 objCommands = (Commands2)m_objApplicationObject.Commands;

            try
            {
                //
                // Add the commands to configure and to start the AddIn
                //
                objCommands.AddNamedCommand2(m_objAddInInstance, AddInConstants.CmdConfigureNameShort, AddInConstants.CmdConfigureText, AddInConstants.CmdConfigureDescription, true, 162, ref arrContextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
                objCommands.AddNamedCommand2(m_objAddInInstance, AddInConstants.CmdStartNameShort, AddInConstants.CmdStartText, AddInConstants.CmdStartDescription, true, 172, ref arrContextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "SonicFileFinder: Error creating commands", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // The Commands collection is a COM object obtained from the DTE. It is released
                // explicitly so the reference is not held until garbage collection.
                if (objCommands != null && Marshal.IsComObject(objCommands))
                {
                    Marshal.ReleaseComObject(objCommands);
                }
            }
        }

        /// <summary>Removes all Addin commands, thus typically in the case the AddIn is uninstalled.</summary>
        private void RemoveAddInCommands()
        {
            Commands2 objCommands = (Commands2)m_objApplicationObject.Commands;

            try
            {
                //
                // Remove command to start the AddIn
                //
                try
                {
                    List<Command> lstAddInCommands = new List<Command>();

                    foreach (EnvDTE.Command objCommand in objCommands)
                    {
                        // Every command whose name starts with the root name is removed, not only
                        // the two created in CreateAddInCommands.
                        if (objCommand.Name.StartsWith(AddInConstants.CmdRootName))
                            lstAddInCommands.Add(objCommand);
                    }

                    // Matching commands are gathered first and deleted in a second pass, so the
                    // collection being enumerated is not modified during enumeration.
                    foreach (EnvDTE.Command objCommand in lstAddInCommands)
                        objCommand.Delete();
                }
                catch (COMException)
                {
                    // A COM failure while enumerating or deleting stops the removal silently. The
                    // finally block still releases the collection.
                    return;
                }
            }
            finally
            {
                if (objCommands != null && Marshal.IsComObject(objCommands))
                {
                    Marshal.ReleaseComObject(objCommands);
                }
            }
        }

        /// <summary>Retrieves the menu name to use for finding the Tools menus, depending on the language set in Visual Studio.</summary>
        /// <returns>Localized name of the Tools menu</returns>
        private string GetToolsMenuName()
        {
            string strReturnValue;

            try
            {
                CultureInfo objCultureInfo = new CultureInfo(m_objApplicationObject.LocaleID);
                string strToolsKey = objCultureInfo.TwoLetterISOLanguageName + "Tools";
                // The resource key is the two-letter language code followed by "Tools". For
                // example, LocaleID 1031 gives culture de-DE and the key "deTools".
                strReturnValue = CommandBar.ResourceManager.GetString(strToolsKey) ?? "Tools";
            }
            catch (Exception)
            {
                //We tried to find a localized version of the word Tools, but one was not found.
                //Default to the en-US word, which may work for the current culture.
                strReturnValue = "Tools";
            }

            return strReturnValue;
        }

        /// <summary>Retrieves the selected CodeElements in the current documentm 
        /// from the CodeElements collection passed as parameter
        /// </summary>
        /// <param name="codeElement">CodeElement whose members will be returned. Traverses only one level deep. 
        /// If there are non more levels available, null is returned</param>
        /// <returns>CodeElements child object of CodeElement</returns>
        private CodeElements GetCodeElementMembers(CodeElement codeElement)
        {
            // Returns null for any element kind not handled below. For a function, its parameters
            // are treated as its members.
            CodeElements codeElements = null;

            // Add additional types to this if block, that have not implemented the Members property in the common interfaces.

            if (codeElement is CodeNamespace)
            {
                codeElements = ((CodeNamespace)codeElement).Members;
            }
            else if (codeElement is CodeType)
            {
                codeElements = ((CodeType)codeElement).Members;
            }
            else if (codeElement is CodeFunction)
            {
                codeElements = ((CodeFunction)codeElement).Parameters;
            }

            return codeElements;
        }

        /// <summary>Gets the code element at text point<param name="codeElements"/></summary>
        /// <param name="codeElements">Collection of code elements</param>
        /// <param name="textPoint">Point within the document</param>
        /// <returns>Code element at the specified text point</returns>
        private CodeElement GetCodeElementAtTextPoint(CodeElements codeElements, TextPoint textPoint)
        {
            CodeElement objReturnValue = null;

            if (codeElements != null)
            {
                foreach (CodeElement codeElement in codeElements)
                {
                    // Check if the text point is located within the code element
                    if (!(codeElement.StartPoint.GreaterThan(textPoint)) && !(codeElement.EndPoint.LessThan(textPoint)))
                    {
                        objReturnValue = codeElement;

                        // Recurse
                        CodeElements subCodeElements = codeElement.Children;
                        // A match among the children takes precedence, so the deepest enclosing
                        // element is returned. Because the loop does not break, a later sibling
                        // that also contains the point overrides an earlier one.
                        CodeElement subCodeElement = GetCodeElementAtTextPoint(subCodeElements, textPoint);

                        if (subCodeElement != null)
                        {
                            objReturnValue = subCodeElement;
                        }
                    }
                }
            }

            return objReturnValue;
        }

        /// <summary>Gets the selection of active window.</summary>
        /// <returns></returns>
        private string GetSelectionOfActiveWindow()
        {
            string strSelection = null;

            try
            {
                if (m_objApplicationObject.ActiveWindow != null)
                {
                    EnvDTE.TextSelection objSelection = m_objApplicationObject.ActiveWindow.Selection as EnvDTE.TextSelection;

                    if (objSelection != null)
                    {
                        // Only a selection on a single line is returned. Multi-line selections
                        // give null, so the search box is not prefilled with a block of text.
                        if (objSelection.TopLine == objSelection.BottomLine)
                        {
                            strSelection = objSelection.Text;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Ignore any errors
            }

            return strSelection;
        }

        /// <summary>When the AddIn is first connected, this method performs the initial configuration.</summary>
        /// <param name="objInstallInfo">The system info.</param>
        private void PerformInitialConfiguration(AddInInstallInfo objInstallInfo)
        {
            try
            {
                string strKeyCombination = null;
                SonicFileFinderConfigurationTypes.DisplayMode eDisplayMode;

                // The three setup dialogs run in a fixed order. The hotkey is read but not saved
                // here, and only the chosen display mode is stored.
                AssignHotkeyDialog objHotkeyDialog = new AssignHotkeyDialog();
                objHotkeyDialog.ApplicationObject = m_objApplicationObject;
                objHotkeyDialog.ShowDialog();
                strKeyCombination = objHotkeyDialog.Hotkey;

                ChooseDisplayModeDialog objChooseDisplayModeDialog = new ChooseDisplayModeDialog();
                objChooseDisplayModeDialog.ShowDialog();
                eDisplayMode = objChooseDisplayModeDialog.DisplayMode;

                InstallationSummaryDialog objInstallationSummaryDialog = new InstallationSummaryDialog();
                objInstallationSummaryDialog.ShowDialog();

                m_objConfigurationManager.CurrentConfiguration.DisplayMode = eDisplayMode;
                m_objConfigurationManager.SaveConfiguration();
                // Setup is marked complete only after the configuration has been saved. If
                // anything above throws, the flag stays false and the wizard runs again on the
                // next connection.
                objInstallInfo.UserSetupComplete = true;
                objInstallInfo.Save();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Creates and initializes the popup dialog.</summary>
        private void CreateAndInitializePopupWindow()
        {
            try
            {
                m_dlgSonicFileFinderWindow = new SonicFileFinder.GUI.Dialogs.FormContainer();
                // The window receives the helper's current list. RefreshProjectItems later
                // reassigns it after changes.
                m_dlgSonicFileFinderWindow.ProjectItems = m_objProjectHelper.ProjectItems;
                m_dlgSonicFileFinderWindow.ApplicationObject = m_objApplicationObject;
                m_dlgSonicFileFinderWindow.Configuration = m_objConfigurationManager.CurrentConfiguration;

                m_dlgSonicFileFinderWindow.InitializeTitle();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Creates and initializes the tool window.</summary>
        private void CreateAndInitializeToolWindow()
        {
            Windows2 objToolWindows = null;
            object oUserControl = null;

            try
            {
                objToolWindows = (Windows2)m_objApplicationObject.Windows;
                Assembly objExecutingAssemly = System.Reflection.Assembly.GetExecutingAssembly();
                // The user control is created from this assembly by its full type name, so
                // renaming or moving ToolWindowContainer requires changing this string.
                m_dlgToolWindow = objToolWindows.CreateToolWindow2(m_objAddInInstance, objExecutingAssemly.Location, "Branovex.SonicFileFinder.GUI.Dialogs.ToolWindowContainer", AddInConstants.GetProductName(), AddInConstants.ToolWindowGuid, ref oUserControl);

                // The out control must be a ToolWindowContainer. Any other type throws here, and
                // the catch below leaves the window partly initialised.
                m_dlgSonicFileFinderWindow = (SonicFileFinder.GUI.Dialogs.ToolWindowContainer)oUserControl;
                ((SonicFileFinder.GUI.Dialogs.ToolWindowContainer)(m_dlgSonicFileFinderWindow)).SetParentToolWindow(m_dlgToolWindow);

                m_dlgToolWindow.SetTabPicture(Library.WinForms.IconConverter.GetIPictureDispFromImage(Properties.Resources.SonicFileFinderToolTab));
                
                m_dlgSonicFileFinderWindow.ProjectItems = m_objProjectHelper.ProjectItems;
                m_dlgSonicFileFinderWindow.ApplicationObject = m_objApplicationObject;
                m_dlgSonicFileFinderWindow.Configuration = m_objConfigurationManager.CurrentConfiguration;

                m_dlgSonicFileFinderWindow.InitializeTitle();
                // The tool window is shown as soon as it is created, including at startup in
                // ToolWindow mode.
                m_dlgToolWindow.Visible = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                //
                // CreateToolWindow2 seems to circumvent the COM Marshalling and causes a memory leak.
                // This is why I put explicit calls to release those COM objects below.
                //
                if (objToolWindows != null && Marshal.IsComObject(objToolWindows))
                {
                    Marshal.ReleaseComObject(objToolWindows);
                }

                if (oUserControl != null && Marshal.IsComObject(oUserControl))
                {
                    Marshal.ReleaseComObject(oUserControl);
                }
            }
        }

        /// <summary>Destroys the tool window.</summary>
        private void DestroyToolWindow()
        {
            try
            {
                // Hidden before closing. Both references are cleared afterwards so
                // RefreshProjectItems and Exec do not use the closed window.
                m_dlgToolWindow.Visible = false;
                m_dlgToolWindow.Close(vsSaveChanges.vsSaveChangesNo);
                m_dlgToolWindow = null;
                m_dlgSonicFileFinderWindow = null;
            }
            catch (Exception)
            {
            }
        }

        #endregion


        #region UI MANIPULATION

        private void ShowPopupWindow()
        {
            ((GUI.Dialogs.FormContainer)m_dlgSonicFileFinderWindow).ShowDialog();
        }

        private void ShowToolWindow()
        {
            m_dlgToolWindow.Visible = true;
            // Focus goes to the search box each time the window is shown.
            m_dlgSonicFileFinderWindow.ActivateSearchBox();
        }
        
        #endregion


        #region EVENT HANDLERS

        /// <summary>Prepares the delay timer.</summary>
        private void PrepareDelayTimer()
        {
            // Replaces the timer made by the field initializer. Only this instance gets the Tick
            // handler, so DelayRefreshProjectItems must not run before PrepareDelayTimer has been
            // called.
            m_objTimer = new Timer();
            m_objTimer.Interval = 1000;
            m_objTimer.Tick += new EventHandler(HandleTimerTick);
        }

        /// <summary>Handles the timer tick.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped before refreshing so that it fires once per burst of events
            // rather than repeating every second.
            m_objTimer.Stop();
            RefreshProjectItems();
        }

        /// <summary>Delays the refresh project items.</summary>
        private void DelayRefreshProjectItems()
        {
            // Stop then Start restarts the one second interval. A burst of item or solution events
            // therefore causes a single refresh, one second after the last event.
            m_objTimer.Stop();
            m_objTimer.Start();
        }

        /// <summary>Refreshes the project items.</summary>
        private void RefreshProjectItems()
        {
            // With no search window there is nothing to hand the list to, so the refresh is
            // skipped. This is also the case in a display mode that created no window.
            if (m_dlgSonicFileFinderWindow != null)
            {
                m_objProjectHelper.RefreshProjectItems();
                m_dlgSonicFileFinderWindow.ProjectItems = m_objProjectHelper.ProjectItems;
            }
        }

        private void HandleVcProjectItemRemoved(object Item, object ItemParent)
        {
            DelayRefreshProjectItems();
        }

        private void HandleVcProjectItemMoved(object Item, object NewParent, object OldParent)
        {
            DelayRefreshProjectItems();
        }

        private void HandleVcProjectItemRenamed(object Item, object ItemParent, string OldName)
        {
            DelayRefreshProjectItems();
        }

        private void HandleVcProjectItemAdded(object Item, object ItemParent)
        {
            DelayRefreshProjectItems();
        }

        private void HandleProjectItemRenamed(ProjectItem ProjectItem, string OldName)
        {
            DelayRefreshProjectItems();
        }

        private void HandleProjectItemAdded(ProjectItem ProjectItem)
        {
            DelayRefreshProjectItems();
        }

        private void HandleProjectItemRemoved(ProjectItem ProjectItem)
        {
            DelayRefreshProjectItems();
        }

        private void HandleWebProjectItemRenamed(ProjectItem ProjectItem, string OldName)
        {
            DelayRefreshProjectItems();
        }

        private void HandleWebProjectItemAdded(ProjectItem ProjectItem)
        {
            DelayRefreshProjectItems();
        }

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

        private void HandleSolutionProjectRenamed(Project Project, string OldName)
        {
            DelayRefreshProjectItems();
        }

        private void HandleSolutionProjectRemoved(Project Project)
        {
            DelayRefreshProjectItems();
        }

        private void HandleSolutionProjectAdded(Project project)
        {
            try
            {
                // Projects added empty do not trigger a refresh. Some project types throw
                // NotImplementedException when asked for their items, and those are ignored.
                if (project.ProjectItems != null && project.ProjectItems.Count > 0)
                    DelayRefreshProjectItems();
            }
            catch (NotImplementedException)
            {
            }
        }
        #endregion


        #region PUBLIC METHODS

        /// <summary>Implements the OnConnection method of the IDTExtensibility2 interface.
        /// Receives notification that the Add-in is being loaded.</summary>
        /// <param name="application">Root object of the host application.</param>
        /// <param name="connectMode">Describes how the Add-in is being connected to the environment.</param>
        /// <param name="addInInst">Object representing this Add-in.</param>
        /// <param name="custom">Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
        {
            AddInInstallInfo objInstallInfo = AddInInstallInfo.Load();

            try
            {
                // In a non-interactive host, for example a command-line build, nothing is
                // initialised. Every other entry point checks the same flag.
                if (Environment.UserInteractive)
                {
                    m_objApplicationObject = (DTE2)application;
                    m_objAddInInstance = (EnvDTE.AddIn)addInInst;

                    m_strToolsMenuName = GetToolsMenuName();
                    // The configuration file lives in the settings folder reported by the install
                    // info.
                    string strConfiguratonFileName = Path.Combine(objInstallInfo.AddInSettingsLocation, "SonicFileFinder.config");
                    m_objConfigurationManager = new ConfigurationManager(strConfiguratonFileName);
                    m_objConfigurationManager.LoadConfiguration();

                    if (!objInstallInfo.UserSetupComplete)
                    {
                        RemoveAddInCommands();          // Just to make sure that the command does not exist
                        CreateAddInCommands();
                        PerformInitialConfiguration(objInstallInfo);
                    }

                    // Menus, windows and event hooks are set up only for startup connections.
                    // Other connect modes leave the project helper null.
                    if (connectMode == ext_ConnectMode.ext_cm_AfterStartup || connectMode == ext_ConnectMode.ext_cm_Startup)
                    {
                        m_objProjectHelper = new ProjectHelper(m_objApplicationObject);

                        // The timer must exist before AttachEvents, because every handler restarts
                        // it.
                        PrepareDelayTimer();
                        CreateAddInMenu();

                        // In any other display mode no search window is created, and the Exec
                        // paths that use the window will fail into the catch.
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
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface.
        /// Receives notification that the Add-in is being unloaded.</summary>
        /// <param name="disconnectMode">Describes how the Add-in is being disconnected from the environment.</param>
        /// <param name="custom">Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref System.Array custom)
        {
            try
            {
                if (Environment.UserInteractive)
                {
                    // Settings changed inside the search window are copied back before saving, so
                    // they survive the session.
                    if (m_dlgSonicFileFinderWindow != null)
                        m_objConfigurationManager.CurrentConfiguration = m_dlgSonicFileFinderWindow.Configuration;
                    m_objConfigurationManager.SaveConfiguration();

                    // The menu is removed only on host shutdown or when the user unloads the
                    // add-in.
                    if (disconnectMode == ext_DisconnectMode.ext_dm_HostShutdown ||
                        disconnectMode == ext_DisconnectMode.ext_dm_UserClosed)
                    {
                        RemoveAddInMenu();
                    }

                    // The DTE and add-in references are released explicitly at disconnect, so no
                    // COM reference outlives the add-in.
                    if (m_objApplicationObject != null && Marshal.IsComObject(m_objApplicationObject))
                    {
                        Marshal.ReleaseComObject(m_objApplicationObject);
                    }

                    if (m_objAddInInstance != null && Marshal.IsComObject(m_objAddInInstance))
                    {
                        Marshal.ReleaseComObject(m_objAddInInstance);
                    }

                    if (m_dlgSonicFileFinderWindow != null && Marshal.IsComObject(m_dlgSonicFileFinderWindow))
                    {
                        Marshal.ReleaseComObject(m_dlgSonicFileFinderWindow);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
        /// Receives notification when the collection of Add-ins has changed.</summary>
        /// <param name="custom">Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnAddInsUpdate(ref System.Array custom)
        {
        }

        /// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface.
        /// Receives notification that the host application has completed loading.</summary>
        /// <param name="custom">Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref System.Array custom)
        {
        }

        /// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface.
        /// Receives notification that the host application is being unloaded.</summary>
        /// <param name="custom">Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnBeginShutdown(ref System.Array custom)
        {
        }

        /// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. 
        /// This is called when the command's availability is updated.</summary>
        /// <param name="commandName">The name of the command to determine state for.</param>
        /// <param name="neededText">Text that is needed for the command.</param>
        /// <param name="status">The state of the command in the user interface.</param>
        /// <param name="commandText">Text requested by the neededText parameter.</param>
        /// <seealso class='Exec' />
        public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
        {
            if (Environment.UserInteractive)
            {
                try
                {
                    // State is reported only when no text is requested. Requests for a name or
                    // status text leave status untouched.
                    if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
                    {
                        if (commandName == AddInConstants.CmdConfigureNameLong)
                        {
                            status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
                        }

                        if (commandName == AddInConstants.CmdStartNameLong)
                        {
                            // Start is visible but disabled until the solution has at least one
                            // project item. A null project helper throws and is swallowed, leaving
                            // status unchanged.
                            if (m_objProjectHelper.ProjectItems != null && m_objProjectHelper.ProjectItems.Count > 0)
                                status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
                            else
                                status = vsCommandStatus.vsCommandStatusSupported;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>Implements the Exec method of the IDTCommandTarget interface. 
        /// This is called when the command is invoked.</summary>
        /// <param name="commandName">The name of the command to execute.</param>
        /// <param name="executeOption">Describes how the command should be run.</param>
        /// <param name="varIn">Parameters passed from the caller to the command handler.</param>
        /// <param name="varOut">Parameters passed from the command handler to the caller.</param>
        /// <param name="handled">Informs the caller if the command was handled or not.</param>
        /// <seealso class='Exec' />
        public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            try
            {
                // A command is never reported as handled, even when it ran.
                handled = false;

                if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
                {
                    if (commandName == AddInConstants.CmdStartNameLong)
                    {
                        // The search box is prefilled unless that is disabled. A null selection is
                        // passed through unchanged.
                        if (!m_objConfigurationManager.CurrentConfiguration.DisableSearchBoxPresetting)
                        {
                            string strActiveWindowSelection = GetSelectionOfActiveWindow();
                            m_dlgSonicFileFinderWindow.PresetSearchBox(strActiveWindowSelection);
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

                        // Reactivates whatever window is active after the search UI is shown or
                        // closed.
                        m_objApplicationObject.ActiveWindow.Activate();

                        return;
                    }

                    if (commandName == AddInConstants.CmdConfigureNameLong)
                    {
                        // The window's copy of the configuration is taken first, so the dialog
                        // edits the settings currently in use.
                        if (m_dlgSonicFileFinderWindow != null)
                            m_objConfigurationManager.CurrentConfiguration = m_dlgSonicFileFinderWindow.Configuration;

                        // A clone is kept because the dialog may return a new configuration, and
                        // only the display mode is compared.
                        SonicFileFinderConfiguration objOldConfiguration = m_objConfigurationManager.CurrentConfiguration.Clone();
                        AddInConfigurationDialog objConfigurationDialog = new AddInConfigurationDialog();
                        objConfigurationDialog.SetConfiguration(m_objConfigurationManager.CurrentConfiguration);
                        objConfigurationDialog.ShowDialog();
                        m_objConfigurationManager.CurrentConfiguration = objConfigurationDialog.CurrentConfiguration;
                        objConfigurationDialog.Dispose();

                        if (objOldConfiguration.DisplayMode != m_objConfigurationManager.CurrentConfiguration.DisplayMode)
                        {
                            // Switching to Popup tears down the tool window first, if there is
                            // one. Any other change disposes the popup, then creates and shows a
                            // tool window.
                            if(m_objConfigurationManager.CurrentConfiguration.DisplayMode == SonicFileFinderConfigurationTypes.DisplayMode.Popup)
                            {
                                if (m_dlgSonicFileFinderWindow != null)
                                    DestroyToolWindow();
                                CreateAndInitializePopupWindow();
                            }
                            else
                            {
                                if (m_dlgSonicFileFinderWindow is FormContainer)
                                    ((FormContainer)m_dlgSonicFileFinderWindow).Dispose();
                                CreateAndInitializeToolWindow();
                                ShowToolWindow();
                            }
                        }

                        // Whichever window now exists receives the edited configuration.
                        m_dlgSonicFileFinderWindow.Configuration = m_objConfigurationManager.CurrentConfiguration;
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
