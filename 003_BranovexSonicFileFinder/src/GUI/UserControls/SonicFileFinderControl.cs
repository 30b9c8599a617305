using System;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Branovex.Library.IO;
using SonicFileFinderConfigurationTypes = Branovex.SonicFileFinder.Installer.SonicFileFinderConfigurationTypes;
using System.Diagnostics;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
    public class SonicFileFinderControl : UserControl
    {
        #region Controls

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel c_tblLayout;
        private SearchableDataGridView c_dgvProjectItems;
        private Branovex.Library.WinForms.Controls.Separator c_Separator;
        private UseLivePreviewControl c_UseLivePreview;
        private System.Windows.Forms.Button c_btnExplore;
        private System.Windows.Forms.FlowLayoutPanel c_pnlActions;
        private System.Windows.Forms.Panel c_pnlCommands;
        private HelpAboutControl c_HelpAbout;
        private System.Windows.Forms.HelpProvider c_hlpProvider;
        private System.Windows.Forms.Button c_btnCommandLine;
        private System.Windows.Forms.Button c_btnOpen;

        #endregion

        #region Member variables

        private EnvDTE80.DTE2 m_applicationObject = null;
        private SonicFileFinderConfiguration m_configuration;
        private GuiStates m_objGuiState = GuiStates.Empty;
        private bool m_bHelpPersistent = false;
        private string m_strPersistentHelpViewerArguments = null;
        private string m_strChmFileFullPath = null;

        #endregion

        #region Contructors

        public SonicFileFinderControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            c_dgvProjectItems.SelectionChanged += new EventHandler<SelectedProjectItemsEventArgs>(HandleSelectionChanged);
            c_dgvProjectItems.SelectionProcessed += new EventHandler<SelectedProjectItemsEventArgs>(HandleSelectionProcessed);
            c_dgvProjectItems.FilterChanged += new EventHandler<FilterChangedEventArgs>(HandleFilterChanged);
            c_dgvProjectItems.SortingChanged += new EventHandler<EventArgs>(HandleSortingChanged);
            c_dgvProjectItems.SearchHistoryEntryAdded += new EventHandler<EventArgs>(HandleSearchHistoryEntryAdded);
            c_dgvProjectItems.FileDeletion += new EventHandler<SelectedProjectItemsEventArgs>(HandleFileDeletion);
            c_dgvProjectItems.Explore += new EventHandler<SelectedProjectItemsEventArgs>(HandleExplore);
            c_dgvProjectItems.OpenCommandLine += new EventHandler<SelectedProjectItemsEventArgs>(HandleOpenCommandLine);

            ConnectToHelp("SonicFileFinder.chm", @"htm\Dialogs\mainDialog.htm", false);
        }

        #endregion

        #region Disposing

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Initialisation

        private void InitializeComponent()
        {
            this.c_tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.c_dgvProjectItems = new SearchableDataGridView();
            this.c_Separator = new Branovex.Library.WinForms.Controls.Separator();
            this.c_pnlCommands = new System.Windows.Forms.Panel();
            this.c_HelpAbout = new Branovex.SonicFileFinder.GUI.UserControls.HelpAboutControl();
            this.c_pnlActions = new System.Windows.Forms.FlowLayoutPanel();
            this.c_btnOpen = new System.Windows.Forms.Button();
            this.c_btnExplore = new System.Windows.Forms.Button();
            this.c_btnCommandLine = new System.Windows.Forms.Button();
            this.c_UseLivePreview = new Branovex.SonicFileFinder.GUI.UserControls.UseLivePreviewControl();
            this.c_hlpProvider = new System.Windows.Forms.HelpProvider();
            this.c_tblLayout.SuspendLayout();
            this.c_pnlCommands.SuspendLayout();
            this.c_pnlActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_dgvProjectItems
            // 
            this.c_dgvProjectItems.BackColor = System.Drawing.Color.White;
            this.c_dgvProjectItems.CurrentSorting = null;
            this.c_dgvProjectItems.DefaultFileOpenMode = SonicFileFinderConfigurationTypes.FileOpenMode.Designer;
            this.c_dgvProjectItems.DisableSearchHistory = true;
            this.c_dgvProjectItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_dgvProjectItems.Location = new System.Drawing.Point(0, 0);
            this.c_dgvProjectItems.Margin = new System.Windows.Forms.Padding(0);
            this.c_dgvProjectItems.MatchColumnVisible = true;
            this.c_dgvProjectItems.MaxNumberOfDisplayedHistoryEntries = 0;
            this.c_dgvProjectItems.Name = "c_dgvProjectItems";
            this.c_dgvProjectItems.PathColumnVisible = true;
            this.c_dgvProjectItems.ProjectColumnVisible = true;
            this.c_dgvProjectItems.Size = new System.Drawing.Size(570, 279);
            this.c_dgvProjectItems.SortPriorityVisible = true;
            this.c_dgvProjectItems.TabIndex = 0;
            // 
            // c_tblLayout
            // 
            this.c_tblLayout.BackColor = System.Drawing.Color.Transparent;
            this.c_tblLayout.ColumnCount = 1;
            this.c_tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.c_tblLayout.Controls.Add(this.c_dgvProjectItems, 0, 0);
            this.c_tblLayout.Controls.Add(this.c_Separator, 0, 1);
            this.c_tblLayout.Controls.Add(this.c_pnlCommands, 0, 2);
            this.c_tblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_tblLayout.Location = new System.Drawing.Point(0, 0);
            this.c_tblLayout.Name = "c_tblLayout";
            this.c_tblLayout.RowCount = 3;
            this.c_tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.c_tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.c_tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.c_tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.c_tblLayout.Size = new System.Drawing.Size(570, 317);
            this.c_tblLayout.TabIndex = 0;
            // 
            // c_Separator
            // 
            this.c_Separator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.c_Separator.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_Separator.Location = new System.Drawing.Point(0, 279);
            this.c_Separator.Margin = new System.Windows.Forms.Padding(0);
            this.c_Separator.Name = "c_Separator";
            this.c_Separator.Size = new System.Drawing.Size(570, 2);
            this.c_Separator.TabIndex = 2;
            // 
            // c_pnlCommands
            // 
            this.c_pnlCommands.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_pnlCommands.Controls.Add(this.c_HelpAbout);
            this.c_pnlCommands.Controls.Add(this.c_pnlActions);
            this.c_pnlCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_pnlCommands.Location = new System.Drawing.Point(0, 281);
            this.c_pnlCommands.Margin = new System.Windows.Forms.Padding(0);
            this.c_pnlCommands.Name = "c_pnlCommands";
            this.c_pnlCommands.Padding = new System.Windows.Forms.Padding(5);
            this.c_pnlCommands.Size = new System.Drawing.Size(570, 36);
            this.c_pnlCommands.TabIndex = 5;
            // 
            // c_HelpAbout
            // 
            this.c_HelpAbout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_HelpAbout.BackColor = System.Drawing.Color.Transparent;
            this.c_HelpAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_HelpAbout.Location = new System.Drawing.Point(389, 5);
            this.c_HelpAbout.Margin = new System.Windows.Forms.Padding(0);
            this.c_HelpAbout.MinimumSize = new System.Drawing.Size(110, 17);
            this.c_HelpAbout.Name = "c_HelpAbout";
            this.c_HelpAbout.Size = new System.Drawing.Size(176, 26);
            this.c_HelpAbout.TabIndex = 5;
            // 
            // c_pnlActions
            // 
            this.c_pnlActions.AutoSize = true;
            this.c_pnlActions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_pnlActions.BackColor = System.Drawing.Color.Transparent;
            this.c_pnlActions.Controls.Add(this.c_btnOpen);
            this.c_pnlActions.Controls.Add(this.c_btnExplore);
            this.c_pnlActions.Controls.Add(this.c_btnCommandLine);
            this.c_pnlActions.Controls.Add(this.c_UseLivePreview);
            this.c_pnlActions.Dock = System.Windows.Forms.DockStyle.Left;
            this.c_pnlActions.Location = new System.Drawing.Point(5, 5);
            this.c_pnlActions.Margin = new System.Windows.Forms.Padding(0);
            this.c_pnlActions.Name = "c_pnlActions";
            this.c_pnlActions.Size = new System.Drawing.Size(384, 26);
            this.c_pnlActions.TabIndex = 4;
            this.c_pnlActions.WrapContents = false;
            // 
            // c_btnOpen
            // 
            this.c_btnOpen.AutoSize = true;
            this.c_btnOpen.BackColor = System.Drawing.SystemColors.Control;
            this.c_btnOpen.Image = global::Branovex.SonicFileFinder.Properties.Resources.launch;
            this.c_btnOpen.Location = new System.Drawing.Point(0, 0);
            this.c_btnOpen.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.c_btnOpen.Name = "c_btnOpen";
            this.c_btnOpen.Size = new System.Drawing.Size(75, 27);
            this.c_btnOpen.TabIndex = 5;
            this.c_btnOpen.Text = "&Open";
            this.c_btnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.c_btnOpen.UseVisualStyleBackColor = true;
            this.c_btnOpen.Click += new System.EventHandler(this.c_btnOpen_Click);
            // 
            // c_btnExplore
            // 
            this.c_btnExplore.AutoSize = true;
            this.c_btnExplore.BackColor = System.Drawing.SystemColors.Control;
            this.c_btnExplore.Image = global::Branovex.SonicFileFinder.Properties.Resources.explore;
            this.c_btnExplore.Location = new System.Drawing.Point(80, 0);
            this.c_btnExplore.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.c_btnExplore.Name = "c_btnExplore";
            this.c_btnExplore.Size = new System.Drawing.Size(75, 27);
            this.c_btnExplore.TabIndex = 0;
            this.c_btnExplore.Text = "&Explore";
            this.c_btnExplore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.c_btnExplore.UseVisualStyleBackColor = true;
            this.c_btnExplore.Click += new System.EventHandler(this.c_btnExplore_Click);
            // 
            // c_btnCommandLine
            // 
            this.c_btnCommandLine.AutoSize = true;
            this.c_btnCommandLine.BackColor = System.Drawing.SystemColors.Control;
            this.c_btnCommandLine.Image = global::Branovex.SonicFileFinder.Properties.Resources.commandline;
            this.c_btnCommandLine.Location = new System.Drawing.Point(160, 0);
            this.c_btnCommandLine.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.c_btnCommandLine.Name = "c_btnCommandLine";
            this.c_btnCommandLine.Size = new System.Drawing.Size(103, 27);
            this.c_btnCommandLine.TabIndex = 0;
            this.c_btnCommandLine.Text = "&CommandLine";
            this.c_btnCommandLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.c_btnCommandLine.UseVisualStyleBackColor = true;
            this.c_btnCommandLine.Click += new System.EventHandler(this.c_btnCommandLine_Click);
            // 
            // c_UseLivePreview
            // 
            this.c_UseLivePreview.AutoSize = true;
            this.c_UseLivePreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_UseLivePreview.BackColor = System.Drawing.SystemColors.Control;
            this.c_UseLivePreview.Location = new System.Drawing.Point(271, 3);
            this.c_UseLivePreview.Name = "c_UseLivePreview";
            this.c_UseLivePreview.Size = new System.Drawing.Size(110, 23);
            this.c_UseLivePreview.TabIndex = 4;
            this.c_UseLivePreview.UseLivePreview = false;
            this.c_UseLivePreview.Visible = false;
            // 
            // SonicFileFinderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.c_tblLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "SonicFileFinderControl";
            this.Size = new System.Drawing.Size(570, 317);
            this.c_tblLayout.ResumeLayout(false);
            this.c_pnlCommands.ResumeLayout(false);
            this.c_pnlCommands.PerformLayout();
            this.c_pnlActions.ResumeLayout(false);
            this.c_pnlActions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Help

        private void ShowPersistentHelp()
        {
            // The viewer arguments are set only by ConnectToHelp, and this method may only run
            // when that call asked for persistent help.
            if (! m_bHelpPersistent)
            {
                throw new ApplicationException("Internal error: ShowPersistentHelp() called even though HelpPersistent = false");
            }

            ProcessStartInfo psInfo = new ProcessStartInfo("hh.exe", m_strPersistentHelpViewerArguments);
            psInfo.UseShellExecute = true;
            Process.Start(psInfo);
        }

        public void ConnectToHelp(string chmFile, string keywordTopicPath, bool helpPersistent)
        {
            m_bHelpPersistent = helpPersistent;

            string chmPath = System.IO.Path.GetDirectoryName(chmFile);

            // A bare file name, or one in ".", is resolved next to the executing assembly rather
            // than the working directory, which inside a host IDE is usually somewhere else.
            if ((chmPath.Length == 0) || (chmPath == "."))
            {
                // CodeBase is a file URI, so it goes through Uri.LocalPath to get a normal Windows
                // path.
                Uri uriPath = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                m_strChmFileFullPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(uriPath.LocalPath), System.IO.Path.GetFileName(chmFile));
            }
            else
            {
                m_strChmFileFullPath = System.IO.Path.GetFullPath(chmFile);
            }

            c_hlpProvider.HelpNamespace = m_strChmFileFullPath;
            c_hlpProvider.SetHelpKeyword(this, keywordTopicPath);
            c_hlpProvider.SetHelpNavigator(this, HelpNavigator.Topic);

            // hh.exe expects forward slashes in the part after "::", so
            // "htm\Dialogs\mainDialog.htm" becomes "htm/Dialogs/mainDialog.htm".
            m_strPersistentHelpViewerArguments = m_strChmFileFullPath + "::" + keywordTopicPath.Replace('\\', '/');
        }

        #endregion

        #region Implementation

        private void UpdateSearchHistory()
        {
            m_configuration.SearchHistory = c_dgvProjectItems.SearchHistory;
        }

        private void DeleteProjectFile(ProjectItemData projectItemData)
        {
            if (System.IO.File.Exists(projectItemData.FilePath))
            {
                // Deletion goes through the solution model so that the project drops its
                // reference; a file that is not on disk, or not in any project, is left as it is.
                ProjectItem projectItem = m_applicationObject.Solution.FindProjectItem(projectItemData.FilePath);
                if (projectItem != null) projectItem.Delete();
            }
        }

        private void OpenFileInIde(ProjectItemData projectItemData, bool viewCode)
        {
            if (System.IO.File.Exists(projectItemData.FilePath))
            {
                // Designer view is used only when code view was not asked for and the item has a
                // designer; otherwise the primary view opens.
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

        private void LocateFileInSolutionExplorer(ProjectItemData projectItemData)
        {
            if (System.IO.File.Exists(projectItemData.FilePath))
            {
                ProjectItem projectItem = m_applicationObject.Solution.FindProjectItem(projectItemData.FilePath);
                if (projectItem != null)
                {
                    UIHierarchyItems hierarchyItems = m_applicationObject.ToolWindows.SolutionExplorer.UIHierarchyItems;
                    // Only a single root node in Solution Explorer is searched, which is the
                    // solution node; any other count ends the lookup without a message.
                    if (1 != hierarchyItems.Count) return;

                    UIHierarchyItem item = this.FindHierarchyItem2(hierarchyItems.Item(1).UIHierarchyItems, projectItem);
                    if (item != null)
                    {
                        // Tracking is turned on for a moment so that selecting the item scrolls it
                        // into view, and then turned off again.
                        m_applicationObject.ExecuteCommand("View.TrackActivityinSolutionExplorer", "True");
                        // An item that is already selected is toggled off first, so that the next
                        // Select call takes effect again.
                        if (item.IsSelected) item.Select(vsUISelectionType.vsUISelectionTypeToggle);
                        item.Select(vsUISelectionType.vsUISelectionTypeSelect);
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
        /// Folders and projects that this method expands are collapsed again after their children
        /// have been visited, so the tree keeps the expansion the user had.
        /// </summary>
        private void _loadSolutionItems(UIHierarchyItems items)
        {
            System.Collections.Generic.List<UIHierarchyItem> expandedItems = new System.Collections.Generic.List<UIHierarchyItem>();
            foreach (UIHierarchyItem item in items)
            {
                bool expanded = false;
                ProjectItem project1 = (item.Object as ProjectItem);
                ProjectItems project2 = (item.Object as ProjectItems);
                EnvDTE.Project project3 = item.Object as EnvDTE.Project;
                const string GUID_ITEMKIND_PHYSICALFOLDER = "{66A26722-8FB5-11D2-AA7E-00C04F688DDE}";
                const string GUID_ITEMKIND_REALFOLDER = "{66A26721-8FB5-11D2-AA7E-00C04F688DDE}";
                const string GUID_ITEMKIND_PROJECT = "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}";

                if ((project1 != null) && project1.Kind == GUID_ITEMKIND_PHYSICALFOLDER) expanded = true;
                if ((project2 != null) && project2.Kind == GUID_ITEMKIND_REALFOLDER) expanded = true;
                if ((project3 != null) && project3.Kind == GUID_ITEMKIND_PROJECT) expanded = true;

                if (expanded && (item.UIHierarchyItems != null) && !item.UIHierarchyItems.Expanded)
                {
                    item.UIHierarchyItems.Expanded = true;
                    expandedItems.Add(item);
                }
                this._loadSolutionItems(item.UIHierarchyItems);
            }
            foreach (UIHierarchyItem item in expandedItems)
            {
                item.UIHierarchyItems.Expanded = false;
            }
        }

        private UIHierarchyItem _findUIHierarchyItem(UIHierarchyItems items, ProjectItem item)
        {
            foreach (UIHierarchyItem item2 in items)
            {
                if (item2.Object == item) return item2;

                UIHierarchyItem item3 = _findUIHierarchyItem(item2.UIHierarchyItems, item);
                if (item3 != null) return item3;
            }
            return null;
        }

        private UIHierarchyItem FindHierarchyItem2(EnvDTE.UIHierarchyItems items, object item)
        {
            UIHierarchyItem result = this.FindHierarchyItem(items, item);
            // A nested project may appear in the tree only as its parent project item, so that
            // item is searched when the project itself is not found.
            if ((result == null) && (item is EnvDTE.Project) && (((EnvDTE.Project)item).ParentProjectItem != null))
            {
                result = this.FindHierarchyItem(items, ((EnvDTE.Project)item).ParentProjectItem);
            }
            return result;
        }

        /// <summary>
        /// The stack holds the path from the item up to the top-level project, so popping it walks
        /// down from the root, one level per pop.
        /// </summary>
        private UIHierarchyItem FindHierarchyItem(UIHierarchyItems items, object item)
        {
            System.Collections.Stack s = new System.Collections.Stack();
            this.CreateItemsStack(s, item);

            UIHierarchyItem selitem = null;
            while (s.Count != 0)
            {
                // Some hierarchy nodes only fill in their children after the default action is run
                // on the parent, so that is tried when setting Expanded does not work.
                if (!items.Expanded) items.Expanded = true;
                if (!items.Expanded)
                {
                    UIHierarchyItem parent = (UIHierarchyItem)items.Parent;
                    parent.Select(vsUISelectionType.vsUISelectionTypeSelect);
                    m_applicationObject.ToolWindows.SolutionExplorer.DoDefaultAction();
                }
                object child = s.Pop();
                // selitem is cleared on every level, so the result is null if any step of the path
                // is missing from the tree.
                selitem = null;
                foreach (UIHierarchyItem innerItem in items)
                {
                    if (innerItem.Object == child)
                    {
                        selitem = innerItem;
                        items = innerItem.UIHierarchyItems;
                        break;
                    }
                }
            }

            return selitem;
        }

        /// <summary>
        /// The recursion stops at the Solution, which is not pushed, or at a project with no parent
        /// item; any other object type throws.
        /// </summary>
        private void CreateItemsStack(System.Collections.Stack s, object item)
        {
            if (item is ProjectItem)
            {
                ProjectItem projectitem = (ProjectItem)item;
                s.Push(projectitem);
                this.CreateItemsStack(s, projectitem.Collection.Parent);
            }
            else if (item is Project)
            {
                Project project = (Project)item;
                s.Push(project);
                if (project.ParentProjectItem != null)
                {
                    this.CreateItemsStack(s, project.ParentProjectItem);
                }
            }
            else if (item is EnvDTE.Solution)
            {
                EnvDTE.Solution solution = (EnvDTE.Solution)item;
            }
            else
            {
                throw new Exception("unknown item");
            }
        }

        private void ExploreFile()
        {
            // This uses only the first selected item, so the caller must make sure at least one
            // item is selected; SetGuiState enables the Explore button only in SingleSelection.
            WindowsExplorer.NavigateToDirectory(c_dgvProjectItems.SelectedProjectItems[0].FilePath);
            OnProjectItemsExplored(new SelectedProjectItemsEventArgs(c_dgvProjectItems.SelectedProjectItems[0], Keys.None, false));
        }

        private void CommandLineForFile()
        {
            // Like ExploreFile, this reads only the first selected item and needs m_configuration
            // to be set, because its CommandLineType is read here.
            CommandLine.NavigateToDirectory(c_dgvProjectItems.SelectedProjectItems[0].FilePath, m_configuration.CommandLineType);
            OnProjectItemsExplored(new SelectedProjectItemsEventArgs(c_dgvProjectItems.SelectedProjectItems[0], Keys.None, false));
        }

        private void ConfigureSonicFileFinder()
        {
            // The command panel and its separator are hidden only when the option for the current
            // display mode asks for it; other display modes always show them.
            if (((m_configuration.DisplayMode == SonicFileFinderConfigurationTypes.DisplayMode.Popup) && m_configuration.HideToolBarInPopupWindow) ||
                 ((m_configuration.DisplayMode == SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow) && m_configuration.HideToolBarInToolWindow))
            {
                this.c_Separator.Visible = false;
                this.c_pnlCommands.Visible = false;
            }
            else
            {
                this.c_Separator.Visible = true;
                this.c_pnlCommands.Visible = true;
            }
            this.c_dgvProjectItems.MatchColumnVisible = !m_configuration.HideMatchColumn;
            this.c_dgvProjectItems.PathColumnVisible = !m_configuration.HidePathColumn;
            this.c_dgvProjectItems.ProjectColumnVisible = !m_configuration.HideProjectColumn;
            this.c_dgvProjectItems.DefaultFileOpenMode = m_configuration.FileOpenMode;
            this.c_btnCommandLine.Visible = !m_configuration.HideCommandLineButton;
            this.c_dgvProjectItems.DisableSearchHistory = m_configuration.DisableSearchHistory;
            // The search history is read from the configuration here and written back through
            // UpdateSearchHistory whenever the grid adds an entry.
            this.c_dgvProjectItems.SearchHistory = m_configuration.SearchHistory;
            this.c_dgvProjectItems.MaxNumberOfDisplayedHistoryEntries = m_configuration.MaxNumberOfDisplayedHistoryEntries;
            this.c_dgvProjectItems.SortPriorityVisible = !m_configuration.HideSortPriority;
            this.c_dgvProjectItems.CurrentSorting = m_configuration.CurrentSorting;
            // A new Font object is made because Font is immutable; the family stays the same and
            // only the size comes from the configuration.
            this.Font = new System.Drawing.Font(this.Font.FontFamily, m_configuration.FontSize);
        }

        private void OpenFilesInIde(SelectedProjectItemsEventArgs e)
        {
            foreach (ProjectItemData projectItemData in e.SelectedProjectItems)
            {
                this.OpenFileInIde(projectItemData, e.OpenInCodeView);
            }
            OnProjectItemsLaunched(e);
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The state is worked out again on load because ProjectItems may have been set before
            // the control had a handle.
            if (0 == ProjectItems.Count)
            {
                this.SetGuiState(GuiStates.Empty, false);
            }
            else
            {
                if (1 == this.c_dgvProjectItems.SelectedProjectItems.Count)
                    this.SetGuiState(GuiStates.SingleSelection, false);
                else if (1 < this.c_dgvProjectItems.SelectedProjectItems.Count)
                    this.SetGuiState(GuiStates.MultiSelection, false);
                else
                    this.SetGuiState(GuiStates.NoSelection, false);
            }
        }

        #endregion

        #region Event handlers

        private void c_btnOpen_Click(object sender, EventArgs e)
        {
            this.OpenFilesInIde(new SelectedProjectItemsEventArgs(c_dgvProjectItems.SelectedProjectItems, false));
        }

        private void HandleFileDeletion(object sender, SelectedProjectItemsEventArgs e)
        {
            // The default button is No, so pressing Enter on the prompt does not delete anything.
            if (DialogResult.Yes == MessageBox.Show("Really delete the selected file(s)?", "Delete files", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                foreach (ProjectItemData projectItemData in e.SelectedProjectItems)
                {
                    this.DeleteProjectFile(projectItemData);
                }
            }
        }

        private void HandleSearchHistoryEntryAdded(object sender, EventArgs e)
        {
            UpdateSearchHistory();
        }

        private void HandleSortingChanged(object sender, EventArgs e)
        {
            Configuration.CurrentSorting = c_dgvProjectItems.CurrentSorting;
        }

        private void HandleFilterChanged(object sender, FilterChangedEventArgs e)
        {
            // After a filter change the state is set by the filtered count, not the selection;
            // afterSearch is true so the search box keeps focus while the user types.
            if (this.c_dgvProjectItems.FilteredProjectItems.Count > 0)
                this.SetGuiState(GuiStates.SingleSelection, true);
            else
                this.SetGuiState(GuiStates.NoSelection, true);
            OnFilterChanged(e);
        }

        private void HandleSelectionChanged(object sender, SelectedProjectItemsEventArgs e)
        {
            // A selection change with nothing left after filtering counts as Empty, even if the
            // unfiltered list still has items.
            if (this.c_dgvProjectItems.FilteredProjectItems.Count > 0)
            {
                if (1 == e.SelectedProjectItems.Count)
                    this.SetGuiState(GuiStates.SingleSelection, false);
                else if (1 <  e.SelectedProjectItems.Count)
                    this.SetGuiState(GuiStates.MultiSelection, false);
                else
                    this.SetGuiState(GuiStates.NoSelection, false);
            }
            else
                this.SetGuiState(GuiStates.Empty, false);
        }

        private void c_btnExplore_Click(object sender, EventArgs e)
        {
            this.ExploreFile();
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
            if (e.PressedKeys == (Keys.E | Keys.Control) && e.SelectedProjectItems.Count == 1)
            {
                this.ExploreFile();
            }
            else if (e.PressedKeys == (Keys.E | Keys.Shift | Keys.Control) && e.SelectedProjectItems.Count == 1)
            {
                this.CommandLineForFile();
            }
            else
            {
                this.OpenFilesInIde(e);
            }
        }

        private void HandleOpenCommandLine(object sender, SelectedProjectItemsEventArgs e)
        {
            this.CommandLineForFile();
        }

        private void HandleExplore(object sender, SelectedProjectItemsEventArgs e)
        {
            this.ExploreFile();
        }

        #endregion

        #region Events

        public event EventHandler<SelectedProjectItemsEventArgs> ProjectItemsLaunched;
        protected virtual void OnProjectItemsLaunched(SelectedProjectItemsEventArgs e)
        {
            // The handler is copied to a local variable first, so it cannot become null between
            // the check and the call.
            EventHandler<SelectedProjectItemsEventArgs> projectItemsLaunched = ProjectItemsLaunched;
            if (null != projectItemsLaunched) projectItemsLaunched(this, e);
        }

        public event EventHandler<SelectedProjectItemsEventArgs> ProjectItemsExplored;
        protected virtual void OnProjectItemsExplored(SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> projectItemsExplored = ProjectItemsExplored;
            if (null != projectItemsExplored) projectItemsExplored(this, e);
        }

        public event EventHandler<FilterChangedEventArgs> FilterChanged;
        protected virtual void OnFilterChanged(FilterChangedEventArgs e)
        {
            EventHandler<FilterChangedEventArgs> filterChanged = FilterChanged;
            if (null != filterChanged) filterChanged(this, e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool bKeysProcessed = false;

            // Only key-down (256) and system-key-down (260) messages are handled here, so a held
            // key repeats the action, while key-up messages and others go straight to the base
            // class.
            if ((msg.Msg == 256) || (msg.Msg == 260)) 
            {
                // The font shortcuts compare against the whole combined keyData value, so a single
                // added modifier bit makes the comparison fail and the keys go on to the grid
                // instead.
                if (keyData == (Keys.Control | Keys.Alt | Keys.Shift | Keys.Space | Keys.MButton | Keys.RButton))
                {
                    // increase font size
                    this.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size + 0.25f);
                    // The new size is written back to the configuration so it is restored the next
                    // time ConfigureSonicFileFinder runs; each key press changes the size by 0.25
                    // pt, for example 8.25 to 8.5.
                    m_configuration.FontSize = m_configuration.FontSize = this.Font.Size;
                }
                else if (keyData == (Keys.Control | Keys.Alt | Keys.Shift | Keys.Space | Keys.Back))
                {
                    // decrease font size, minimum size: 8.25 pt
                    if (this.Font.Size > 8.25f)
                    {
                        // The size is only reduced while it is above 8.25, so 8.5 can step down to
                        // 8.25 but never below it.
                        this.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size - 0.25f);
                        m_configuration.FontSize = m_configuration.FontSize = this.Font.Size;
                    }
                }
                else
                    bKeysProcessed = c_dgvProjectItems.ProcessPressedKeys(keyData);
            }

            // When neither the font shortcuts nor the grid take the key, the base class gets it,
            // so dialog keys and menu accelerators keep working.
            if (! bKeysProcessed)
                return base.ProcessCmdKey(ref msg, keyData);

            else return bKeysProcessed;
        }

        #endregion

        #region Public members

        public void ActivateSearchBox()
        {
            this.c_dgvProjectItems.ActivateSearchBox();
        }

        public void PresetSearchBox(string searchValue)
        {
            this.c_dgvProjectItems.PresetSearchBox(searchValue);
        }

        /// <summary>
        /// Removes all search value texts and deactivates search filtering.
        /// </summary>
        public void ClearSearchInput()
        {
            this.c_dgvProjectItems.ClearSearchInput();
        }

        public ProjectItemDataList FilteredProjectItems
        {
            get
            {
                return this.c_dgvProjectItems.FilteredProjectItems;
            }
        }

        public ProjectItemDataList ProjectItems
        {
            get
            {
                return this.c_dgvProjectItems.ProjectItems;
            }

            set
            {
                this.c_dgvProjectItems.ProjectItems = value;

                // Setting the list recomputes the GUI state from the grid's own selection after
                // the assignment, not from the value passed in.
                if (this.c_dgvProjectItems.ProjectItems.Count > 0)
                {
                    if (this.c_dgvProjectItems.SelectedProjectItems.Count == 0)
                        this.SetGuiState(GuiStates.NoSelection, false);
                    else if (this.c_dgvProjectItems.SelectedProjectItems.Count == 1)
                        this.SetGuiState(GuiStates.SingleSelection, false);
                    else if (this.c_dgvProjectItems.SelectedProjectItems.Count > 1)
                        this.SetGuiState(GuiStates.MultiSelection, false);
                }
                else
                    this.SetGuiState(GuiStates.Empty, false);
            }
        }

        public DTE2 ApplicationObject
        {

            get
            {
                return this.m_applicationObject;
            }
            set
            {
                this.m_applicationObject = value;
            }
        }

        public SonicFileFinderConfiguration Configuration
        {
            get
            {
                return this.m_configuration;
            }
            set
            {
                this.m_configuration = value;
                if (this.m_configuration != null)
                {
                    this.ConfigureSonicFileFinder();
                }
            }
        }

        public GuiStates GuiState
        {
            get { return m_objGuiState; }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Explore and CommandLine work on one file only, so they are enabled only in
        /// SingleSelection; Open accepts any number of selected items.
        /// </summary>
        protected virtual void SetGuiState(GuiStates guiState, bool afterSearch)
        {
            m_objGuiState = guiState;
            switch (guiState)
            {
                case GuiStates.SingleSelection:
                    this.c_dgvProjectItems.Enabled = true;
                    this.c_btnExplore.Enabled = true;
                    this.c_btnCommandLine.Enabled = true;
                    this.c_btnOpen.Enabled = true;
                    break;

                case GuiStates.MultiSelection:
                    this.c_dgvProjectItems.Enabled = true;
                    this.c_btnExplore.Enabled = false;
                    this.c_btnCommandLine.Enabled = false;
                    this.c_btnOpen.Enabled = true;
                    break;

                case GuiStates.NoSelection:
                    this.c_dgvProjectItems.Enabled = true;
                    this.c_btnExplore.Enabled = false;
                    this.c_btnCommandLine.Enabled = false;
                    this.c_btnOpen.Enabled = false;
                    break;

                // Empty also disables the grid itself, not just the buttons, so the user cannot
                // interact with an empty list.
                case GuiStates.Empty:
                    this.c_dgvProjectItems.Enabled = false;
                    this.c_btnExplore.Enabled = false;
                    this.c_btnCommandLine.Enabled = false;
                    this.c_btnOpen.Enabled = false;
                    break;
            }
            // After any state change except one caused by typing, focus returns to the search box,
            // so each selection or list change leaves the user ready to type again.
            if (! afterSearch) this.c_dgvProjectItems.ActivateSearchBox();
        }

        #endregion
    }
}
