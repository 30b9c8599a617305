/*
 * Shows a searchable grid of solution files inside the IDE and turns what the user does there into
 * automation calls: opening files in a chosen view, deleting them from the solution, navigating to
 * their folder through the WindowsExplorer and CommandLine helpers, and finding them in the
 * Solution Explorer tree. The grid raises selection, filter, sorting, history, deletion and
 * key-driven events. The handlers here map those events onto a small GUI state that enables or
 * disables the grid and the three action buttons. The host sets ApplicationObject and
 * Configuration. The configuration is read to set up the grid and written back with sorting,
 * search history and font size. Opening and exploring are reported to the host through the
 * ProjectItemsLaunched and ProjectItemsExplored events, and filter changes are passed on as
 * FilterChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using Branovex.Library.WinForms.Controls;
using Branovex.Library.IO;
using Branovex.SonicFileFinder;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
    #region SonicFileFinderControl
    /// <summary>
    /// The user control owns the grid, a separator and the command bar, and keeps the current
    /// GuiStates value that SetGuiState assigns and GuiState exposes.
    /// </summary>
    public class SonicFileFinderControl : UserControl
    {
        #region Private Members

        /// <summary>
        /// Window message codes compared against msg.Msg in ProcessCmdKey, so that only key-down
        /// traffic triggers shortcuts.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// Automation root for the IDE. Opening, deleting and locating files all dereference it, so
        /// the host must assign it before any of those actions can run.
        /// </summary>
        private EnvDTE80.DTE2 m_applicationObject;
        /// <summary>
        /// Shared settings object. ConfigureSonicFileFinder reads it, and the sorting, history and
        /// font-size handlers write back into it. It is dereferenced without a null check by the
        /// font keys and by CommandLineForFile.
        /// </summary>
        private SonicFileFinderConfiguration m_configuration;
        private GuiStates m_objGuiState;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel c_tblLayout;
        private SearchableDataGridView c_dgvProjectItems;
        private Separator c_Separator;
        private UseLivePreviewControl c_UseLivePreview;
        private Button c_btnExplore;
        private FlowLayoutPanel c_pnlActions;
        private Panel c_pnlCommands;
        private HelpAboutControl c_HelpAbout;
        private HelpProvider c_hlpProvider;
        private Button c_btnCommandLine;
        private Button c_btnOpen;

        #endregion

        #region Constructor

        public SonicFileFinderControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // The grid raises its own events and the handlers below translate each one into an IDE
            // action, a GUI state change or an event for the host.
            c_dgvProjectItems.SelectionChanged += new EventHandler<SelectedProjectItemsEventArgs>(HandleSelectionChanged);
            c_dgvProjectItems.SelectionProcessed += new EventHandler<SelectedProjectItemsEventArgs>(HandleSelectionProcessed);
            c_dgvProjectItems.FilterChanged += new EventHandler<FilterChangedEventArgs>(HandleFilterChanged);
            c_dgvProjectItems.SortingChanged += new EventHandler<EventArgs>(HandleSortingChanged);
            c_dgvProjectItems.SearchHistoryEntryAdded += new EventHandler<EventArgs>(HandleSearchHistoryEntryAdded);
            c_dgvProjectItems.FileDeletion += new EventHandler<SelectedProjectItemsEventArgs>(HandleFileDeletion);
            c_dgvProjectItems.Explore += new EventHandler<SelectedProjectItemsEventArgs>(HandleExplore);
            c_dgvProjectItems.OpenCommandLine += new EventHandler<SelectedProjectItemsEventArgs>(HandleOpenCommandLine);

            // Help is connected in non-persistent mode, so F1 goes through the HelpProvider topic
            // set up in ConnectToHelp.
            ConnectToHelp("SonicFileFinder.chm", "htm\\Dialogs\\mainDialog.htm", false);
        }

        #endregion

        #region help

        /// <summary>
        /// Set by ConnectToHelp. ShowPersistentHelp refuses to run unless it is true.
        /// </summary>
        private bool m_bHelpPersistent = false;
        /// <summary>
        /// Argument string for hh.exe, in the form "&lt;chm path&gt;::&lt;topic path&gt;", built at
        /// the end of ConnectToHelp.
        /// </summary>
        private string m_strPersistentHelpViewerArguments;
        private string m_strChmFileFullPath;

        /// <summary>
        /// Starts a separate help viewer process on the stored topic, so the help stays open on its
        /// own rather than through the HelpProvider.
        /// </summary>
        private void ShowPersistentHelp()
        {
            if (m_bHelpPersistent == false)
            {
                throw new ApplicationException("Internal error: ShowPersistentHelp() called even though HelpPersistent = false");
            }

            // UseShellExecute lets the shell resolve hh.exe by name instead of requiring a full
            // path.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("hh.exe", m_strPersistentHelpViewerArguments) { UseShellExecute = true });
        }

        /// <summary>
        /// Resolves the CHM path, registers it with the HelpProvider as this control's keyword
        /// topic, and builds the argument string for ShowPersistentHelp. Example: the constructor
        /// passes "SonicFileFinder.chm", whose directory part is empty, so the path is taken from
        /// the executing assembly's folder.
        /// </summary>
        public void ConnectToHelp(string chmFile, string keywordTopicPath, bool helpPersistent)
        {
            m_bHelpPersistent = helpPersistent;

            // Determine the full path to the CHM file, if neccessary by adding the path
            // of the executing module.
            // A bare file name, or one in ".", is resolved next to the executing assembly rather
            // than the working directory, which inside a host IDE is usually somewhere else.
            if ((Path.GetDirectoryName(chmFile).Length == 0) || (Path.GetDirectoryName(chmFile) == "."))
            {
                // CodeBase is a file URI, so it goes through Uri.LocalPath to become a plain local
                // path before the directory name is taken.
                String codeBase = Assembly.GetExecutingAssembly().CodeBase;
                Uri uri = new Uri(codeBase);
                string fileDir = Path.GetDirectoryName(uri.LocalPath);
                m_strChmFileFullPath = Path.Combine(fileDir, Path.GetFileName(chmFile));
            }
            else
            {
                m_strChmFileFullPath = Path.GetFullPath(chmFile);
            }

            c_hlpProvider.HelpNamespace = m_strChmFileFullPath;
            c_hlpProvider.SetHelpKeyword(this, keywordTopicPath);
            c_hlpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            // The topic path inside the CHM uses forward slashes, so
            // "htm\\Dialogs\\mainDialog.htm" becomes "htm/Dialogs/mainDialog.htm" after the "::"
            // separator.
            m_strPersistentHelpViewerArguments = m_strChmFileFullPath + "::" + (keywordTopicPath.Replace('\\', '/'));   // 1 backslash
        }

        #endregion

        #region Private Member functions

        /// <summary>
        /// Copies the grid's current history list into the configuration so that it is stored with
        /// the other settings.
        /// </summary>
        private void UpdateSearchHistory()
        {
            m_configuration.SearchHistory = c_dgvProjectItems.SearchHistory;
        }

        /// <summary>
        /// Nothing happens when the file is no longer on disk or the solution has no project item
        /// for that path. Otherwise the item's own Delete call does the removal.
        /// </summary>
        private void DeleteProjectFile(ProjectItemData projectItemData)
        {
            if (System.IO.File.Exists(projectItemData.FilePath) != false)
            {
                ProjectItem projectItem;
                projectItem = m_applicationObject.Solution.FindProjectItem(projectItemData.FilePath);
                if (projectItem != null)
                {
                    projectItem.Delete();
                }
            }
        }

        /// <summary>
        /// Picks the view for one file. The designer is used when code view is not requested and
        /// the item has a designer, the code view when it is requested, and the primary view
        /// otherwise. For example, HasDesigner false with viewCode false opens the primary view.
        /// Files missing on disk are skipped silently.
        /// </summary>
        private void OpenFileInIde(ProjectItemData projectItemData, bool viewCode)
        {
            if (System.IO.File.Exists(projectItemData.FilePath))
            {
                if (!viewCode && projectItemData.HasDesigner)
                {
                    m_applicationObject.ItemOperations.OpenFile(projectItemData.FilePath, EnvDTE.Constants.vsext_vk_Designer);
                }
                else if (viewCode)
                {
                    m_applicationObject.ItemOperations.OpenFile(projectItemData.FilePath, EnvDTE.Constants.vsext_vk_Code);
                }
                else
                {
                    m_applicationObject.ItemOperations.OpenFile(projectItemData.FilePath, EnvDTE.Constants.vsext_vk_Primary);
                }
            }
        }

        /// <summary>
        /// Finds the project item for the file, walks the Solution Explorer tree down to it and
        /// selects it there. It expects exactly one top-level node, the solution, and returns
        /// quietly when there are zero or several.
        /// </summary>
        private void LocateFileInSolutionExplorer(ProjectItemData projectItemData)
        {
            if (System.IO.File.Exists(projectItemData.FilePath) != false)
            {
                ProjectItem projectItem;
                projectItem = m_applicationObject.Solution.FindProjectItem(projectItemData.FilePath);
                if (projectItem != null)
                {
                    UIHierarchyItems colItems;
                    colItems = m_applicationObject.ToolWindows.SolutionExplorer.UIHierarchyItems;
                    if (colItems.Count != 1)
                    {
                        return;
                    }
                    // The search starts below the solution node, because CreateItemsStack never
                    // pushes the solution itself.
                    UIHierarchyItem item = FindHierarchyItemOrParentItem(colItems.Item(1).UIHierarchyItems, projectItem);
                    if (item != null)
                    {
                        // Switch Solution Explorer into Track Activity mode, which makes it connected with the active document in the VS main window
                        // Tracking is turned on for a moment so that selecting the item scrolls it
                        // into view, and then turned off again.
                        m_applicationObject.ExecuteCommand("View.TrackActivityinSolutionExplorer", "True");
                        // An item that is already selected is first toggled off, so the following
                        // Select is a real change from unselected to selected.
                        if (item.IsSelected)
                        {
                            item.Select(vsUISelectionType.vsUISelectionTypeToggle);
                        }
                        item.Select(vsUISelectionType.vsUISelectionTypeSelect);
                        // Switch Solution Explorer out of Track Activity mode, so that we don't get connected with the main window any more.
                        m_applicationObject.ExecuteCommand("View.TrackActivityinSolutionExplorer", "False");
                    }
                    else
                    {
                        MessageBox.Show("could not find item in solution explorer");
                    }
                }
            }
        }

        /// <summary>
        /// Walks the whole tree recursively. Solution-items nodes that are collapsed are expanded
        /// so their children are present for the recursive call. Every node expanded here is
        /// collapsed again after the loop, so the tree looks the same afterwards.
        /// </summary>
        private void _loadSolutionItems(EnvDTE.UIHierarchyItems items)
        {
            List<UIHierarchyItem> toBeCollapsed = new List<UIHierarchyItem>();

            foreach (UIHierarchyItem i in items)
            {
                bool doExpand = false;

                ProjectItem ip = i.Object as ProjectItem;
                if (ip != null && ip.Kind == EnvDTE.Constants.vsProjectItemKindSolutionItems)
                {
                    doExpand = true;
                }

                ProjectItems ips = i.Object as ProjectItems;
                if (ips != null && ips.Kind == EnvDTE.Constants.vsProjectItemsKindSolutionItems)
                {
                    doExpand = true;
                }

                Project pp = i.Object as Project;
                if (pp != null && pp.Kind == EnvDTE.Constants.vsProjectKindSolutionItems)
                {
                    doExpand = true;
                }

                if (doExpand == true && i.UIHierarchyItems != null && i.UIHierarchyItems.Expanded == false)
                {
                    i.UIHierarchyItems.Expanded = true;
                    // Only nodes this method expanded are recorded, so nodes the user had already
                    // opened stay open.
                    toBeCollapsed.Add(i);
                }

                // Recursive call
                _loadSolutionItems(i.UIHierarchyItems);
            } // foreach

            foreach (UIHierarchyItem j in toBeCollapsed)
            {
                j.UIHierarchyItems.Expanded = false;
            }
        }

        /// <summary>
        /// Depth-first search that compares each node's Object with the project item and returns
        /// the first match, either at this level or anywhere in its subtree.
        /// </summary>
        private EnvDTE.UIHierarchyItem _findUIHierarchyItem(EnvDTE.UIHierarchyItems items, EnvDTE.ProjectItem item)
        {
            foreach (UIHierarchyItem i in items)
            {
                // Is this the item searched for?
                if (i.Object == item)
                {
                    return i;
                }

                // Recursive call to check children
                UIHierarchyItem j = _findUIHierarchyItem(i.UIHierarchyItems, item);

                // If in children then return with this item
                if (j != null)
                {
                    return j;
                }
            }

            // Not found
            return null;
        }

        /// <summary>
        /// A project nested under a parent project item may not be found as itself, so a second
        /// search is made for that parent item. Other item kinds get no fallback.
        /// </summary>
        private EnvDTE.UIHierarchyItem FindHierarchyItemOrParentItem(EnvDTE.UIHierarchyItems items, object item)
        {
            UIHierarchyItem foundItem = FindHierarchyItem(items, item);
            if ((foundItem == null) && (item is Project) && (((Project)item).ParentProjectItem != null))
            {
                foundItem = FindHierarchyItem(items, ((Project)item).ParentProjectItem);
            }

            return foundItem;
        }

        /// <summary>
        /// Follows the item's ancestor path from the top of the tree downward, one level per popped
        /// stack entry, and narrows items to the matching node's children each time.
        /// </summary>
        private EnvDTE.UIHierarchyItem FindHierarchyItem(EnvDTE.UIHierarchyItems items, object item)
        {
            Stack itemsStack = new Stack();
            // The item is pushed first and its ancestors after it, so the outermost ancestor is
            // popped first. Example: Foo.cs in folder Bar of project P is pushed as Foo.cs, Bar, P
            // and popped as P, Bar, Foo.cs.
            CreateItemsStack(itemsStack, item);

            UIHierarchyItem foundItem = null;
            while (itemsStack.Count != 0)
            {
                // Children of a collapsed node may not be listed, so each level is expanded before
                // it is searched.
                if (items.Expanded == false)
                {
                    items.Expanded = true;
                }

                // When setting Expanded had no effect, the parent node is selected and the
                // Solution Explorer default action is run on it to open the level.
                if (items.Expanded == false)
                {
                    ((UIHierarchyItem)items.Parent).Select(vsUISelectionType.vsUISelectionTypeSelect);
                    m_applicationObject.ToolWindows.SolutionExplorer.DoDefaultAction();
                }

                object objItem = itemsStack.Pop();
                // foundItem is cleared on every level, so the result is null if any step of the path
                // is missing from the tree.
                foundItem = null;
                foreach (UIHierarchyItem uitem in items)
                {
                    if (uitem.Object == objItem)
                    {
                        foundItem = uitem;
                        items = uitem.UIHierarchyItems;
                        break;

                    } // if
                }  // foreach
            }

            return foundItem;
        }

        /// <summary>
        /// Builds the ancestor path by recursion. A project item continues with its collection's
        /// parent, which is a folder item or a project. A project continues with its parent project
        /// item when it has one. The solution ends the path without being pushed, and any other
        /// object type throws.
        /// </summary>
        private void CreateItemsStack(Stack s, object item)
        {
            if (item is ProjectItem)
            {
                ProjectItem pItem = (ProjectItem)item;
                s.Push(pItem);
                CreateItemsStack(s, pItem.Collection.Parent);
            }
            else if (item is Project)
            {
                Project project = (Project)item;
                s.Push(project);
                if (project.ParentProjectItem != null)
                {
                    CreateItemsStack(s, project.ParentProjectItem);
                }
            }
            else if (item is Solution)
            {
            }
            else
            {
                throw new Exception("unknown item");
            }
        }

        /// <summary>
        /// handles the Explore key
        /// </summary>
        private void ExploreFile()
        {
            // Uses only the first selected item, so a selection is required. SetGuiState enables
            // the Explore button only for a single selection.
            WindowsExplorer.NavigateToDirectory( c_dgvProjectItems.SelectedProjectItems[0].FilePath);
            // The host is told about the navigation through ProjectItemsExplored, not
            // ProjectItemsLaunched, with no keys attached.
            OnProjectItemsExplored( new SelectedProjectItemsEventArgs( c_dgvProjectItems.SelectedProjectItems[0], Keys.None, false));
        }

        private void CommandLineForFile()
        {
            // The shell kind comes from the configuration, so Configuration must be set before
            // this runs. Like ExploreFile, it reports through ProjectItemsExplored.
            CommandLine.NavigateToDirectory(c_dgvProjectItems.SelectedProjectItems[0].FilePath, m_configuration.CommandLineType);
            OnProjectItemsExplored(new SelectedProjectItemsEventArgs(c_dgvProjectItems.SelectedProjectItems[0], Keys.None, false));
        }

        /// <summary>
        /// Pushes every display setting from the configuration into the grid and the command bar.
        /// It runs whenever a non-null configuration is assigned.
        /// </summary>
        private void ConfigureSonicFileFinder()
        {
            // Since && binds tighter than ||, this reads as (popup and hide in popup) or (tool
            // window and hide in tool window), so each display mode has its own toolbar switch.
            if ((m_configuration.DisplayMode == SonicFileFinderConfigurationTypes.DisplayMode.Popup) && (m_configuration.HideToolBarInPopupWindow == true) ||
                (m_configuration.DisplayMode == SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow) && (m_configuration.HideToolBarInToolWindow == true))
            {
                c_Separator.Visible = false;
                c_pnlCommands.Visible = false;
            }
            else
            {
                c_Separator.Visible = true;
                c_pnlCommands.Visible = true;
            }

            c_dgvProjectItems.MatchColumnVisible = !m_configuration.HideMatchColumn;
            c_dgvProjectItems.PathColumnVisible = !m_configuration.HidePathColumn;
            c_dgvProjectItems.ProjectColumnVisible = !m_configuration.HideProjectColumn;
            c_dgvProjectItems.DefaultFileOpenMode = m_configuration.FileOpenMode;
            c_btnCommandLine.Visible = !m_configuration.HideCommandLineButton;
            c_dgvProjectItems.DisableSearchHistory = m_configuration.DisableSearchHistory;
            c_dgvProjectItems.SearchHistory = m_configuration.SearchHistory;
            c_dgvProjectItems.MaxNumberOfDisplayedHistoryEntries = m_configuration.MaxNumberOfDisplayedHistoryEntries;
            c_dgvProjectItems.SortPriorityVisible = !m_configuration.HideSortPriority;
            c_dgvProjectItems.CurrentSorting = m_configuration.CurrentSorting;
            // Make the FontSize possible to show in the vs main window
            // A new Font object is made because Font is immutable; the family stays the same and
            // only the size comes from the configuration.
            this.Font = new Font(this.Font.FontFamily, m_configuration.FontSize);
        }

        /// <summary>
        /// Opens every selected item with the same code-view flag and then raises
        /// ProjectItemsLaunched once for the whole batch, even if some files were skipped because
        /// they were missing.
        /// </summary>
        private void OpenFilesInIde( SelectedProjectItemsEventArgs e)
        {
            foreach (ProjectItemData i in e.SelectedProjectItems)
            {
                OpenFileInIde(i, e.OpenInCodeView);
            }
            this.OnProjectItemsLaunched(e);
        }

        #endregion // Private Member functions

        #region Events

        /// <summary>
        /// Chooses the first GUI state from the list and selection present at load time. The false
        /// argument makes SetGuiState put focus in the search box.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (ProjectItems.Count == 0)
            {
                SetGuiState(GuiStates.Empty, false);
            }
            else if (c_dgvProjectItems.SelectedProjectItems.Count == 1)
            {
                SetGuiState(GuiStates.SingleSelection, false);
            }
            else if (c_dgvProjectItems.SelectedProjectItems.Count > 1)
            {
                SetGuiState(GuiStates.MultiSelection, false);
            }
            else
            {
                SetGuiState(GuiStates.NoSelection, false);
            }
        }

        private void c_btnOpen_Click(object sender, EventArgs e)
        {
            // The button goes through the same open path as processing a selection in the grid,
            // using the current selection.
            OpenFilesInIde(new SelectedProjectItemsEventArgs(c_dgvProjectItems.SelectedProjectItems, false));
        }

        private void HandleFileDeletion(object sender, SelectedProjectItemsEventArgs e)
        {
            // Button2 makes No the default, so pressing Enter on the prompt does not delete
            // anything. Each selected file is then deleted one by one.
            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Really delete the selected file(s)?", "Delete files",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                foreach (ProjectItemData i in e.SelectedProjectItems)
                {
                    DeleteProjectFile(i);
                }
            }
        }

        private void HandleSearchHistoryEntryAdded(object sender, EventArgs e)
        {
            UpdateSearchHistory();  // update m_configuration to store it to persistent storage
        }

        private void HandleSortingChanged(object sender, EventArgs e)
        {
            // Reads the sorting back from the grid so that the configuration keeps whatever the
            // grid now uses.
            this.Configuration.CurrentSorting = c_dgvProjectItems.CurrentSorting;   // update m_configuration to store it to persistent storage
        }

        /// <summary>
        /// The state here depends only on whether the filter left any rows: one or more gives
        /// SingleSelection and none gives NoSelection. afterSearch is true so focus is not pulled
        /// back into the search box while typing.
        /// </summary>
        private void HandleFilterChanged(object sender, FilterChangedEventArgs e)
        {
            if (c_dgvProjectItems.FilteredProjectItems.Count > 0)
            {
                SetGuiState(GuiStates.SingleSelection, true);
            }
            else
            {
                SetGuiState(GuiStates.NoSelection, true);
            }
            OnFilterChanged(e);
        }

        /// <summary>
        /// An empty filtered list gives Empty whatever is selected. Otherwise the selection count
        /// decides. For example, 3 filtered rows with 2 selected give MultiSelection, and with 0
        /// selected give NoSelection.
        /// </summary>
        private void HandleSelectionChanged(object sender, SelectedProjectItemsEventArgs e)
        {
            if (c_dgvProjectItems.FilteredProjectItems.Count > 0)
            {
                if (e.SelectedProjectItems.Count == 1)
                {
                    SetGuiState(GuiStates.SingleSelection, false);
                }
                else if (e.SelectedProjectItems.Count > 1)
                {
                    SetGuiState(GuiStates.MultiSelection, false);
                }
                else
                {
                    SetGuiState(GuiStates.NoSelection, false);
                }
            }
            else
            {
                SetGuiState(GuiStates.Empty, false);
            }
        }

        /// <summary>
        /// Handles the Click event of the c_btnExplore control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void c_btnExplore_Click( object sender, EventArgs e)
        {
            ExploreFile();
        }

        private void c_btnCommandLine_Click(object sender, EventArgs e)
        {
            CommandLineForFile();
        }

        private void HandleSettingsChanged(object sender, EventArgs e)
        {
        }

        private void HandleSelectionProcessed(object sender, SelectedProjectItemsEventArgs e)
        {
            // Ctrl+E and Ctrl+Shift+E act only when exactly one item is selected; with any other
            // key combination or count, every selected item is opened instead.
            // Check if CTRL-E
            if (e.PressedKeys == (Keys.E | Keys.Control) && e.SelectedProjectItems.Count == 1)
            {
                ExploreFile();
            }
            // Check if CTRL-SHIFT-E
            else if (e.PressedKeys == (Keys.E | Keys.Shift | Keys.Control) && e.SelectedProjectItems.Count == 1)
            {
                CommandLineForFile();
            }
            else
            {
                OpenFilesInIde(e);
            }
        }

        private void HandleOpenCommandLine(object sender, SelectedProjectItemsEventArgs e)
        {
            CommandLineForFile();
        }

        private void HandleExplore(object sender, SelectedProjectItemsEventArgs e)
        {
            ExploreFile();
        }

        public event EventHandler<SelectedProjectItemsEventArgs> ProjectItemsLaunched;

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation. The other two raisers follow the same pattern.
        /// </summary>
        protected virtual void OnProjectItemsLaunched ( SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> handler = ProjectItemsLaunched;
            if ( handler != null)
            {
                handler ( this, e);
            }
        }

        public event EventHandler<SelectedProjectItemsEventArgs> ProjectItemsExplored;

        protected virtual void OnProjectItemsExplored(SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> handler = ProjectItemsExplored;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<FilterChangedEventArgs> FilterChanged;

        protected virtual void OnFilterChanged(FilterChangedEventArgs e)
        {
            EventHandler<FilterChangedEventArgs> handler = FilterChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// This works in conjunction with the SearchBox's KeyPress event. When a special key is pressed
        /// while the editbox has the keyboard focus, the event for the key is eaten up by the editbox and
        /// does not trigger the KeyPress event of the UserControl. That's why here we need to process this
        /// bubbled-up key event.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Stays false for font shortcuts, so those keys still go on to the base class after
            // the font changes. It becomes true only when the grid reports that it consumed the
            // key.
            bool handled = false;

            // Only handle keypresses, not keyups.
            // Only key-down (256) and system-key-down (260) messages are handled here, so a held
            // key repeats the action, while key-up messages and others go straight to the base
            // class.
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
            {
                // The font shortcuts compare against the whole combined keyData value, so a single
                // added modifier bit makes the comparison fail and the keys go on to the grid
                // instead.
                // INCREASE FONTSIZE
                if (keyData == (Keys.Up | Keys.Shift | Keys.Control | Keys.Alt))
                {
                    // increase font size
                    this.Font = new Font(this.Font.FontFamily, this.Font.Size + 0.25f);
                    // Saving the new size to the configuration lets ConfigureSonicFileFinder
                    // restore it the next time the settings are applied.
                    m_configuration.FontSize = this.Font.Size;

                }
                // DECREASE FONTSIZE
                else if (keyData == (Keys.Down | Keys.Shift | Keys.Control | Keys.Alt))
                {
                    // decrease font size, minimum size: 8.25 pt
                    if (this.Font.Size > 8.25f)
                    {
                        // Steps of 0.25 pt stop at the floor. For example, 8.5 goes to 8.25, and
                        // another press at 8.25 does nothing because 8.25 is not greater than
                        // 8.25.
                        this.Font = new Font(this.Font.FontFamily, this.Font.Size - 0.25f);
                        m_configuration.FontSize = this.Font.Size;
                    }
                }
                // All other keyboard shortcuts are passed to SearchableDataGridView
                else
                {
                    // The grid decides whether it used the key. Its result decides whether the
                    // base class still sees the message.
                    handled = c_dgvProjectItems.ProcessPressedKeys(keyData);
                } // if
            }

            if (!handled)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            else
            {
                return handled;
            }
        }

        #endregion // Events

        #region Public Member functions

        public void ActivateSearchBox()
        {
            c_dgvProjectItems.ActivateSearchBox();
        }

        public void PresetSearchBox(string searchValue)
        {
            c_dgvProjectItems.PresetSearchBox(searchValue);
        }

        /// <summary>
        /// Removes all search value texts and deactivates search filtering.
        /// </summary>
        public void ClearSearchInput()
        {
            c_dgvProjectItems.ClearSearchInput();
        }

        #endregion // Public Member functions


        #region public properties

        public ProjectItemDataList FilteredProjectItems
        {
            get
            {
                return c_dgvProjectItems.FilteredProjectItems;
            }
        }

        public ProjectItemDataList ProjectItems
        {
            get
            {
                return c_dgvProjectItems.ProjectItems;
            }
            set
            {
                // The GUI state is recomputed from the grid after the assignment, because the
                // grid's selection may change when it gets a new list. An empty list gives Empty
                // and disables the grid.
                c_dgvProjectItems.ProjectItems = value;
                if (c_dgvProjectItems.ProjectItems.Count > 0)
                {
                    if (c_dgvProjectItems.SelectedProjectItems.Count == 0)
                    {
                        SetGuiState(GuiStates.NoSelection, false);
                    }
                    else if (c_dgvProjectItems.SelectedProjectItems.Count == 1)
                    {
                        SetGuiState(GuiStates.SingleSelection, false);
                    }
                    else if (c_dgvProjectItems.SelectedProjectItems.Count > 1)
                    {
                        SetGuiState(GuiStates.MultiSelection, false);
                    }
                }
                else
                {
                    SetGuiState(GuiStates.Empty, false);
                }
            }
        }

        public EnvDTE80.DTE2 ApplicationObject
        {
            get
            {
                return m_applicationObject;
            }
            set
            {
                m_applicationObject = value;
            }
        }

        /// <summary>
        /// A null configuration is stored without being applied. A non-null one is applied to the
        /// controls at once.
        /// </summary>
        public SonicFileFinderConfiguration Configuration
        {
            get
            {
                return m_configuration;
            }
            set
            {
                m_configuration = value;
                if (m_configuration != null)
                {
                    ConfigureSonicFileFinder();
                }
            }
        }

        public GuiStates GuiState
        {
            get
            {
                return m_objGuiState;
            }
        }

        #endregion

        #region virtual member functions

        /// <summary>
        /// Records the state and sets what is enabled. Explore and CommandLine work only with
        /// exactly one selected item, Open works with one or more, and the grid is disabled only
        /// when there are no items at all. Unless the call comes after a search, focus then goes
        /// back to the search box.
        /// </summary>
        protected virtual void SetGuiState ( GuiStates guiState, bool afterSearch)
        {
            m_objGuiState = guiState;
            switch ( guiState)
            {
                case  GuiStates.SingleSelection:
                    c_dgvProjectItems.Enabled = true;
                    c_btnExplore.Enabled = true;
                    c_btnCommandLine.Enabled = true;
                    c_btnOpen.Enabled = true;
                    break;
                    
                case GuiStates.MultiSelection:
                    c_dgvProjectItems.Enabled = true;
                    c_btnExplore.Enabled = false;
                    c_btnCommandLine.Enabled = false;
                    c_btnOpen.Enabled = true;
                    break;

                case GuiStates.NoSelection:
                    c_dgvProjectItems.Enabled = true;
                    c_btnExplore.Enabled = false;
                    c_btnCommandLine.Enabled = false;
                    c_btnOpen.Enabled = false;
                    break;

                case GuiStates.Empty:
                    c_dgvProjectItems.Enabled = false;
                    c_btnExplore.Enabled = false;
                    c_btnCommandLine.Enabled = false;
                    c_btnOpen.Enabled = false;
                    break;
            }

            if (!afterSearch)
            {
                c_dgvProjectItems.ActivateSearchBox();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The component container, when present, is disposed before the base class releases the
        /// control's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-column table with the grid in a row that takes all spare height, the
        /// separator under it, and the command panel at the bottom. The command panel holds the
        /// action buttons on the left and the help and about control filling the rest. The button
        /// texts use &amp; mnemonics for Alt+O, Alt+E and Alt+C. The live preview control starts
        /// hidden and off.
        /// </summary>
        private void InitializeComponent()
        {
            this.c_tblLayout = new TableLayoutPanel();
            this.c_dgvProjectItems = new SearchableDataGridView();
            this.c_Separator = new Separator();
            this.c_pnlCommands = new Panel();
            this.c_HelpAbout = new HelpAboutControl();
            this.c_pnlActions = new FlowLayoutPanel();
            this.c_btnOpen = new Button();
            this.c_btnExplore = new Button();
            this.c_btnCommandLine = new Button();
            this.c_UseLivePreview = new UseLivePreviewControl();
            this.c_hlpProvider = new HelpProvider();
            this.c_tblLayout.SuspendLayout();
            this.c_pnlCommands.SuspendLayout();
            this.c_pnlActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_tblLayout
            // 
            this.c_tblLayout.BackColor = Color.Transparent;
            this.c_tblLayout.ColumnCount = 1;
            this.c_tblLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.c_tblLayout.Controls.Add(this.c_dgvProjectItems, 0, 0);
            this.c_tblLayout.Controls.Add(this.c_Separator, 0, 1);
            this.c_tblLayout.Controls.Add(this.c_pnlCommands, 0, 2);
            this.c_tblLayout.Dock = DockStyle.Fill;
            this.c_tblLayout.Location = new Point(0, 0);
            this.c_tblLayout.Name = "c_tblLayout";
            this.c_tblLayout.RowCount = 3;
            this.c_tblLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.c_tblLayout.RowStyles.Add(new RowStyle());
            this.c_tblLayout.RowStyles.Add(new RowStyle());
            this.c_tblLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.c_tblLayout.Size = new Size(570, 317);
            this.c_tblLayout.TabIndex = 0;
            // 
            // c_dgvProjectItems
            // 
            this.c_dgvProjectItems.BackColor = Color.White;
            this.c_dgvProjectItems.CurrentSorting = null;
            this.c_dgvProjectItems.DefaultFileOpenMode = SonicFileFinderConfigurationTypes.FileOpenMode.Designer;
            this.c_dgvProjectItems.DisableSearchHistory = true;
            this.c_dgvProjectItems.Dock = DockStyle.Fill;
            this.c_dgvProjectItems.Location = new Point(0, 0);
            this.c_dgvProjectItems.Margin = new Padding(0);
            this.c_dgvProjectItems.MatchColumnVisible = true;
            this.c_dgvProjectItems.MaxNumberOfDisplayedHistoryEntries = 0;
            this.c_dgvProjectItems.Name = "c_dgvProjectItems";
            this.c_dgvProjectItems.PathColumnVisible = true;
            this.c_dgvProjectItems.ProjectColumnVisible = true;
            this.c_dgvProjectItems.Size = new Size(570, 279);
            this.c_dgvProjectItems.SortPriorityVisible = true;
            this.c_dgvProjectItems.TabIndex = 0;
            // 
            // c_Separator
            // 
            this.c_Separator.BorderStyle = BorderStyle.Fixed3D;
            this.c_Separator.Dock = DockStyle.Top;
            this.c_Separator.Location = new Point(0, 279);
            this.c_Separator.Margin = new Padding(0);
            this.c_Separator.Name = "c_Separator";
            this.c_Separator.Size = new Size(570, 2);
            this.c_Separator.TabIndex = 2;
            // 
            // c_pnlCommands
            // 
            this.c_pnlCommands.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.c_pnlCommands.Controls.Add(this.c_HelpAbout);
            this.c_pnlCommands.Controls.Add(this.c_pnlActions);
            this.c_pnlCommands.Dock = DockStyle.Fill;
            this.c_pnlCommands.Location = new Point(0, 281);
            this.c_pnlCommands.Margin = new Padding(0);
            this.c_pnlCommands.Name = "c_pnlCommands";
            this.c_pnlCommands.Padding = new Padding(5);
            this.c_pnlCommands.Size = new Size(570, 36);
            this.c_pnlCommands.TabIndex = 5;
            // 
            // c_HelpAbout
            // 
            this.c_HelpAbout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.c_HelpAbout.BackColor = Color.Transparent;
            this.c_HelpAbout.Dock = DockStyle.Fill;
            this.c_HelpAbout.Location = new Point(389, 5);
            this.c_HelpAbout.Margin = new Padding(0);
            this.c_HelpAbout.MinimumSize = new Size(110, 17);
            this.c_HelpAbout.Name = "c_HelpAbout";
            this.c_HelpAbout.Size = new Size(176, 26);
            this.c_HelpAbout.TabIndex = 5;
            // 
            // c_pnlActions
            // 
            this.c_pnlActions.AutoSize = true;
            this.c_pnlActions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.c_pnlActions.BackColor = Color.Transparent;
            this.c_pnlActions.Controls.Add(this.c_btnOpen);
            this.c_pnlActions.Controls.Add(this.c_btnExplore);
            this.c_pnlActions.Controls.Add(this.c_btnCommandLine);
            this.c_pnlActions.Controls.Add(this.c_UseLivePreview);
            this.c_pnlActions.Dock = DockStyle.Left;
            this.c_pnlActions.Location = new Point(5, 5);
            this.c_pnlActions.Margin = new Padding(0);
            this.c_pnlActions.Name = "c_pnlActions";
            this.c_pnlActions.Size = new Size(384, 26);
            this.c_pnlActions.TabIndex = 4;
            this.c_pnlActions.WrapContents = false;
            // 
            // c_btnOpen
            // 
            this.c_btnOpen.AutoSize = true;
            this.c_btnOpen.BackColor = SystemColors.Control;
            this.c_btnOpen.Image = Properties.Resources.launch;
            this.c_btnOpen.Location = new Point(0, 0);
            this.c_btnOpen.Margin = new Padding(0, 0, 5, 0);
            this.c_btnOpen.Name = "c_btnOpen";
            this.c_btnOpen.Size = new Size(75, 27);
            this.c_btnOpen.TabIndex = 5;
            this.c_btnOpen.Text = "&Open";
            this.c_btnOpen.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.c_btnOpen.UseVisualStyleBackColor = true;
            this.c_btnOpen.Click += new EventHandler(this.c_btnOpen_Click);
            // 
            // c_btnExplore
            // 
            this.c_btnExplore.AutoSize = true;
            this.c_btnExplore.BackColor = SystemColors.Control;
            this.c_btnExplore.Image = Properties.Resources.explore;
            this.c_btnExplore.Location = new Point(80, 0);
            this.c_btnExplore.Margin = new Padding(0, 0, 5, 0);
            this.c_btnExplore.Name = "c_btnExplore";
            this.c_btnExplore.Size = new Size(75, 27);
            this.c_btnExplore.TabIndex = 0;
            this.c_btnExplore.Text = "&Explore";
            this.c_btnExplore.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.c_btnExplore.UseVisualStyleBackColor = true;
            this.c_btnExplore.Click += new EventHandler(this.c_btnExplore_Click);
            // 
            // c_btnCommandLine
            // 
            this.c_btnCommandLine.AutoSize = true;
            this.c_btnCommandLine.BackColor = SystemColors.Control;
            this.c_btnCommandLine.Image = Properties.Resources.commandline;
            this.c_btnCommandLine.Location = new Point(160, 0);
            this.c_btnCommandLine.Margin = new Padding(0, 0, 5, 0);
            this.c_btnCommandLine.Name = "c_btnCommandLine";
            this.c_btnCommandLine.Size = new Size(103, 27);
            this.c_btnCommandLine.TabIndex = 0;
            this.c_btnCommandLine.Text = "&CommandLine";
            this.c_btnCommandLine.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.c_btnCommandLine.UseVisualStyleBackColor = true;
            this.c_btnCommandLine.Click += new EventHandler(this.c_btnCommandLine_Click);
            // 
            // c_UseLivePreview
            // 
            this.c_UseLivePreview.AutoSize = true;
            this.c_UseLivePreview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.c_UseLivePreview.BackColor = SystemColors.Control;
            this.c_UseLivePreview.Location = new Point(271, 3);
            this.c_UseLivePreview.Name = "c_UseLivePreview";
            this.c_UseLivePreview.Size = new Size(110, 23);
            this.c_UseLivePreview.TabIndex = 4;
            this.c_UseLivePreview.UseLivePreview = false;
            this.c_UseLivePreview.Visible = false;
            // 
            // SonicFileFinderControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.c_tblLayout);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(300, 200);
            this.Name = "SonicFileFinderControl";
            this.Size = new Size(570, 317);
            this.c_tblLayout.ResumeLayout(false);
            this.c_pnlCommands.ResumeLayout(false);
            this.c_pnlCommands.PerformLayout();
            this.c_pnlActions.ResumeLayout(false);
            this.c_pnlActions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
    #endregion
}
