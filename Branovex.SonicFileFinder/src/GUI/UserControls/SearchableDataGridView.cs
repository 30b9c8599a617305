/*
 * Lets a user narrow a list of project files by typing included and excluded terms, then sort it,
 * pick entries and act on them, while keyboard focus stays in the search boxes. Setting
 * ProjectItems copies the items into a filtered list behind a BindingSource. It writes each item's
 * shortened path and initials, then filters, sorts and rebinds the grid. Typing restarts a 300 ms
 * timer whose tick reapplies the filter, and the grid is detached from its source while the filter
 * or the data changes. Column header clicks and Ctrl+1 to Ctrl+4 build a multi-column sort whose
 * state lives in each column's Tag. Arrow and page keys pressed in the text boxes are posted to
 * the grid as WM_KEYDOWN messages, and chosen files are raised as events for the host to open,
 * explore, delete or show in a command line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using Branovex.Library.WinForms;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using Branovex.Library.IO;
using System.Drawing;


namespace Branovex.SonicFileFinder.GUI.UserControls
{
    /// <summary>
    /// Binds the shown grid to m_lstFilteredProjectItems through m_objBindingSource;
    /// m_lstProjectItems keeps the list the caller handed in.
    /// </summary>
    public class SearchableDataGridView : UserControl
    {
        #region Private fields

        /// <summary>
        /// Rebuilt each time ProjectItems is set; the grid binds to it only between SetGridActive
        /// and SetGridInactive.
        /// </summary>
        private System.Windows.Forms.BindingSource m_objBindingSource;
        /// <summary>
        /// Debounces typing: every TextChanged restarts it, and only its tick runs the filter.
        /// </summary>
        private Timer m_objDelayTimer;
        /// <summary>
        /// Set for the whole of SortGrid so the selection changes it makes (clearing and
        /// reselecting rows) don't raise SelectionChanged to subscribers.
        /// </summary>
        private bool m_bIsSorting;
        /// <summary>
        /// Registered application-wide in OnLoad and removed again in Dispose; it is built around
        /// the grid control.
        /// </summary>
        private Branovex.Library.WinForms.ScrollDataGridViewMessageFilter m_objScrollDataGridViewMessageFilter;

        /// <summary>
        /// Win32 message and virtual-key codes used by ProcessPressedKeys to post key presses to
        /// the grid with SendMessage.
        /// </summary>
        const int WM_KEYDOWN = 0x100;
        const int VK_LSHIFT = 0xA0;
        const int VK_DOWN = 40;
        const int VK_UP = 38;
        const int VK_PRIOR = 33;
        const int VK_NEXT = 34;
        const int VK_CONTROL = 0x11;

        /// <summary>
        /// Sort string last applied by SortGrid or set through CurrentSorting; empty or null means
        /// SetSorting uses its default.
        /// </summary>
        private string m_currentSorting;

        /// <summary>
        /// Decides whether a double-click or Enter asks for the code view (see OpenInCodeView), and
        /// which context menu entry is drawn bold.
        /// </summary>
        private SonicFileFinderConfigurationTypes.FileOpenMode m_FileOpenMode;

        #endregion

        #region DllImport

        /// <summary>
        /// Used to post WM_KEYDOWN messages straight to the grid's window handle, so keys typed in
        /// a search box move the grid's selection.
        /// </summary>
        [DllImport("User32.dll")]
        static extern int SendMessage(IntPtr hWnd, int iMsg, int wParam, int lParam);

        #endregion

        #region Helper methods

        /// <summary>
        /// Header clicks cycle only between ascending and descending: None and Ascending both lead
        /// on, Descending goes back to Ascending, so a click never clears a column's sort.
        /// </summary>
        private SortOrder SwitchSortOrder(SortOrder sortOrder)
        {
            switch (sortOrder)
            {
                case SortOrder.Ascending:
                    return SortOrder.Descending;
                case SortOrder.Descending:
                    return SortOrder.Ascending;
                case SortOrder.None:
                    return SortOrder.Ascending;
                default:
                    return SortOrder.None;
            }
        }

        /// <summary>
        /// Runs on the timer tick and from the ProjectItems setter; the grid is detached for the
        /// duration so it does not redraw or raise selection events while the list changes.
        /// </summary>
        private void FilterProjectItems()
        {

            SetGridInactive();

			// filter list
			if (this.c_txtSearchInput.Text != string.Empty || this.c_txtExcludedInput.Text != string.Empty)
			{
				// The old filter is dropped before the new one is set; when both boxes are empty
				// only the removal happens, so every item shows again.
				m_objBindingSource.RemoveFilter();
				// Both terms travel in one filter value, split by the $$NOT$$ marker: included
				// "form" and excluded "test" give the filter ShortenedFilePath='form$$NOT$$test'.
				string filterString = this.c_txtSearchInput.Text + "$$NOT$$" + this.c_txtExcludedInput.Text;
				m_objBindingSource.Filter = string.Format("ShortenedFilePath='{0}'", filterString);

				// Highlights the history entry matching the current terms, if there is one.
				this.c_searchHistory.FocusHistoryEntry(this.c_txtSearchInput.Text, this.c_txtExcludedInput.Text);
			}
			else
			{
                m_objBindingSource.RemoveFilter();
			}

            // Assigning the sort string to itself makes the binding source apply the current sort
            // again to the newly filtered items.
            m_objBindingSource.Sort = m_objBindingSource.Sort;

            SetGridActive();
        }



        /// <summary>
        /// Builds each item's FileNameInitials from the characters of its file name that ToUpper
        /// leaves unchanged; digits and punctuation count too, so "MyFile.cs" gives "MF.".
        /// </summary>
        private void FillFileNameInitials()
        {
            foreach (var pid in m_lstFilteredProjectItems)
            {
                var initials = string.Empty;
                for (int i = 0; i < pid.FileName.Length; i++)
                {
                    var ch = pid.FileName[i].ToString();
                    // Compares one-character strings, so any character with no lowercase form
                    // passes the test.
                    if (ch == ch.ToUpper())
                    {
                        initials += ch;
                    }
                }
                pid.FileNameInitials = initials;
            }
            // Re-applies the current sort, since a sort on FileNameInitials would otherwise keep
            // the old order.
            m_objBindingSource.Sort = m_objBindingSource.Sort;
        }



        /// <summary>
        /// Makes the rightmost visible column of Filename, Project, Match and Path fill the spare
        /// width while the ones before it size to their content. With only Filename and Project
        /// shown, Filename gets AllCells and Project gets Fill; Path is always Fill. Called
        /// whenever a column's visibility changes.
        /// </summary>
        private void ConfigureDataGridView()
        {
            // Columns are the four designer-defined ones bound by DataPropertyName, not generated
            // from the item type.
            this.c_grdProjectItemData.AutoGenerateColumns = false;
            this.c_grdProjectItemData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.c_grdProjectItemData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.c_grdProjectItemData.EnableHeadersVisualStyles = false;

            if (this.c_clmProject.Visible || this.c_clmSearchRelevance.Visible || this.c_clmPath.Visible)
            {
                this.c_clmFilename.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            else
            {
                this.c_clmFilename.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            if (this.c_clmSearchRelevance.Visible || this.c_clmPath.Visible)
            {
                this.c_clmProject.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            else
            {
                this.c_clmProject.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            if (c_clmPath.Visible)
            {
                this.c_clmSearchRelevance.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            else
            {
                this.c_clmSearchRelevance.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            this.c_clmPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

           
        }

        /// <summary>
        /// Builds a new list on every call from the grid's SelectedRows, in the order that
        /// collection gives them; an empty selection gives an empty list.
        /// </summary>
        private ProjectItemDataList GetSelectedProjectItems()
        {
            ProjectItemDataList objSelectedProjectItems = new ProjectItemDataList();
            foreach (DataGridViewRow rObject in this.c_grdProjectItemData.SelectedRows)
            {
                objSelectedProjectItems.Add((ProjectItemData)rObject.DataBoundItem);
            }

            return objSelectedProjectItems;
        }

        /// <summary>
        /// Applies CurrentSorting, or "SearchRelevance DESC, FileName ASC" when it is empty, then
        /// turns the applied string back into SortInfo entries. Those entries feed the display
        /// under the grid and the column tags that SortGrid later reads.
        /// </summary>
        private void SetSorting()
        {
            if (!string.IsNullOrEmpty(this.CurrentSorting))
            {
                m_objBindingSource.Sort = this.CurrentSorting;
            }
            else
            {
                m_objBindingSource.Sort = "SearchRelevance DESC, FileName ASC";
            }

            var sortInfos = SortingHelper.BuildSortInfoBasedOnSortString(m_objBindingSource.Sort, this.c_grdProjectItemData.Columns);
            this.c_sortingDisplay.SetSorting(sortInfos);
            TagColumnsBasedOnSorting(sortInfos);
        }


        /// <summary>
        /// Every tag is cleared first so a column left out of the new sort does not keep a stale
        /// SortInfo that SortGrid would treat as still active.
        /// </summary>
        private void TagColumnsBasedOnSorting(List<SortInfo> sortInfos)
        {
            foreach (DataGridViewColumn column in c_grdProjectItemData.Columns)
                column.Tag = null;
            foreach (SortInfo sortInfo in sortInfos)
            {
                // Looks the column up by name, so each SortInfo's ColumnName has to match a
                // column's Name.
                c_grdProjectItemData.Columns[sortInfo.ColumnName].Tag = sortInfo;
            }
        }

        /// <summary>
        /// Counterpart of SetGridInactive; each caller pairs them so SuspendLayout and ResumeLayout
        /// stay balanced.
        /// </summary>
        private void SetGridActive()
        {
            this.c_grdProjectItemData.DataSource = m_objBindingSource;
            this.c_grdProjectItemData.ResumeLayout();
            this.c_grdProjectItemData.Enabled = true;
        }

        /// <summary>
        /// Disabling the grid also keeps c_grdProjectItemData_SelectionChanged from raising
        /// SelectionChanged while the data source is detached.
        /// </summary>
        private void SetGridInactive()
        {
            this.c_grdProjectItemData.Enabled = false;
            this.c_grdProjectItemData.SuspendLayout();
            this.c_grdProjectItemData.DataSource = null;
        }

        /// <summary>
        /// Does nothing unless exactly one row is selected, as the context menu's enabling rules
        /// expect.
        /// </summary>
        private void ShowFileProperties()
        {
            if (this.SelectedProjectItems.Count == 1)
            {
                Branovex.Library.IO.WindowsExplorer.ShowFileProperties(this.SelectedProjectItems[0].FilePath);
            }
        }

		/// <summary>
		/// Makes the clicked column the first sort key and pushes every other sorted column one
		/// place back. Example: Filename ascending at 0 and Match descending at 1; clicking Project
		/// gives Project ascending 0, Filename 1, Match 2. Clicking Filename instead flips it to
		/// descending at 0 and moves Match to 2, which the renumbering below turns into 1. Called
		/// from header clicks and from Ctrl+1 to Ctrl+4, where the number is the column index.
		/// </summary>
		private void SortGrid(int columnIndex)
        {
            m_bIsSorting = true;

            // remember selected project items
			var objSelectedProjectItems = GetSelectedProjectItems();

            var sortInfos = new List<SortInfo>();
            foreach (DataGridViewColumn column in this.c_grdProjectItemData.Columns)
            {
                // A column's Tag carries its sort state between calls; an untagged column starts
                // with a fresh SortInfo.
                var sortInfo = column.Tag != null ? (SortInfo)column.Tag : new SortInfo();
				if (column.Index == columnIndex)
				{
					// The Match column's first click sorts descending, putting the best matches
					// first, rather than ascending as on other columns.
					if (column.Name == c_clmSearchRelevance.Name && column.HeaderCell.SortGlyphDirection == SortOrder.None)
                {
                    sortInfo.SortOrder = SortOrder.Descending;
                }
                else
                {
                    sortInfo.SortOrder = SwitchSortOrder(sortInfo.SortOrder);
                }
                sortInfo.SortPosition = 0;
                }
                else if (sortInfo.SortOrder != SortOrder.None)
                {
                    // Only columns already in the sort move back; unsorted columns stay out of the
                    // list.
                    sortInfo.SortPosition++;
                }
                sortInfo.ColumnName = column.Name;
                sortInfo.ColumnHeaderText = column.HeaderText;
                sortInfo.DataPropertyName = column.DataPropertyName;

                if (sortInfo.SortOrder != SortOrder.None)
                {
                    column.Tag = sortInfo;
                    sortInfos.Add(sortInfo);
                }
            }
            // this way the selected sorting columns are shown according to their sorting position in the sortInfos list
            sortInfos.Sort();

            // Closes the gaps left by the increments, so positions run 0, 1, 2 … in list order.
            var i = 0;
            foreach (SortInfo sortInfo in sortInfos)
            {
                sortInfo.SortPosition = i;
                i++;
            }

            // then sort datagrid items
            this.m_objBindingSource.Sort = SortingHelper.BuildSortStringBasedOnSortInfo(sortInfos);
            // Written to the field rather than through CurrentSorting, whose setter would run
            // SetSorting and apply the sort a second time.
            m_currentSorting = this.m_objBindingSource.Sort;

            // set sorting display at bottom of datagrid
            this.c_sortingDisplay.SetSorting(sortInfos);

            // notify subscribers of sorting change
            OnSortingChanged(new EventArgs());

            // remove selection from grid
            this.c_grdProjectItemData.ClearSelection();

			// select previously selected project items
            if (objSelectedProjectItems.Count > 0)
            {
                // Rows are matched to the remembered items by list membership; the first match is
                // scrolled to the top so the selection stays in view after reordering.
                bool first = true;
                foreach (DataGridViewRow row in this.c_grdProjectItemData.Rows)
                {
                    if(objSelectedProjectItems.Contains(row.DataBoundItem as ProjectItemData))
                    {
                    row.Selected = true;

                    if (first)
                    {
                        this.c_grdProjectItemData.FirstDisplayedScrollingRowIndex = row.Index;
                        first = false;
                    }
                }
				}
			}
			// Cleared only after reselection, so the whole reorder raises no SelectionChanged for
			// subscribers.
			m_bIsSorting = false;
        }

		#endregion

		#region Events

		public event EventHandler<EventArgs> SearchHistoryEntryAdded;

        protected virtual void OnSearchHistoryEntryAdded(EventArgs e)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null call; every On… method below
            // follows this pattern.
            EventHandler<EventArgs> evnt = SearchHistoryEntryAdded;
            if (evnt != null)
                evnt(this, e);
        }

        public event EventHandler<EventArgs> SortingChanged;

        protected virtual void OnSortingChanged(EventArgs e)
        {
            EventHandler<EventArgs> evnt = SortingChanged;
            if (evnt != null)
                evnt(this, e);
        }

        public event EventHandler<SelectedProjectItemsEventArgs> FileDeletion;

        protected virtual void OnFileDeletion(SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> evnt = FileDeletion;
            if (evnt != null)
                evnt(this, e);
        }

        public event EventHandler<SelectedProjectItemsEventArgs> Explore;

        protected virtual void OnExplore(SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> evnt = Explore;
            if (evnt != null)
                evnt(this, e);
        }

        public event EventHandler<SelectedProjectItemsEventArgs> OpenCommandLine;

        protected virtual void OnOpenCommandLine(SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> evnt = OpenCommandLine;
            if (evnt != null)
                evnt(this, e);
        }

        public event EventHandler<FilterChangedEventArgs> FilterChanged;

        protected virtual void OnFilterChanged(FilterChangedEventArgs e)
        {
            EventHandler<FilterChangedEventArgs> evnt = FilterChanged;
            if (evnt != null)
                evnt(this, e);
        }

        public event EventHandler<SelectedProjectItemsEventArgs> SelectionChanged;

        protected virtual void OnSelectionChanged(SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> evnt = SelectionChanged;
            if (evnt != null)
                evnt(this, e);
        }

        public event EventHandler<SelectedProjectItemsEventArgs> SelectionProcessed;

        protected virtual void OnSelectionProcessed(SelectedProjectItemsEventArgs e)
        {
            EventHandler<SelectedProjectItemsEventArgs> evnt = SelectionProcessed;
            if (evnt != null)
                evnt(this, e);
        }

        /// <summary>
        /// Handles the selection of a history item. 
        /// </summary>
        private void HandleSearchHistory_SelectionChanged(object sender, SelectedHistoryItemEventArgs e)
        {
            // fill search text boxes
            this.c_txtSearchInput.Text = e.SelectedHistoryItem.IncludedTerms;
            // The assignments fire TextChanged on both boxes, so the filter for the chosen entry
            // runs once the delay timer ticks.
            this.c_txtExcludedInput.Text = e.SelectedHistoryItem.ExcludedTerms;

            // set focus to included search string
            this.c_txtSearchInput.Focus();
            // Focus returns to the search box so typing and the forwarded navigation keys keep
            // working after a mouse click in the history.
            this.c_txtSearchInput.SelectAll();
		}

        private void HandleSearchHistory_HeightChanged(object sender, HeightChangedEventArgs e)
        {
            // Keeps the split above the grid just tall enough for the history list.
            this.c_splitContainer.SplitterDistance = e.NewHeight;
		}

        /// <summary>
        /// If the user clicks a non selected row with the right mouse button, we don't want to see a context menu with the previously selected rows.
        /// That means we need to insert an own event handler before the smart client library context menu event handler.
        /// </summary>
        private void c_grdProjectItemData_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click on a row outside the current selection makes that row the only
            // selection; a click on an already selected row keeps the multi-selection for the
            // menu.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                int rowIndex = this.c_grdProjectItemData.HitTest(e.X, e.Y).RowIndex;

                bool rowSelected = false;
                foreach (DataGridViewRow row in this.c_grdProjectItemData.SelectedRows)
                {
                    if (row.Index == rowIndex)
                    {
                        rowSelected = true;
                        break;
                    }
                }

                if (!rowSelected)
                {
                    this.c_grdProjectItemData.ClearSelection();
                    // HitTest returns -1 for headers or empty space, and then the selection is
                    // only cleared.
                    if (rowIndex != -1) this.c_grdProjectItemData.Rows[rowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// The Boolean passed to SelectedProjectItemsEventArgs is false here and true in the code
        /// view handler below, which is the only difference between the two menu entries.
        /// </summary>
        private void c_mniOpenDesigner_Click(object sender, EventArgs e)
        {
            OnSelectionProcessed(new SelectedProjectItemsEventArgs(GetSelectedProjectItems(), Keys.None, false));
            // Every action that opens or acts on files records the current terms, as
            // AddSearchTermToHistory does not add duplicates.
            AddSearchTermToHistory();
        }

        private void c_mniOpenCodeView_Click(object sender, EventArgs e)
        {
            OnSelectionProcessed(new SelectedProjectItemsEventArgs(GetSelectedProjectItems(), Keys.None, true));
            AddSearchTermToHistory();
        }

        private void c_mniCommandLine_Click(object sender, EventArgs e)
        {
            OnOpenCommandLine(new SelectedProjectItemsEventArgs(GetSelectedProjectItems(), Keys.None, false));
            AddSearchTermToHistory();
        }

        private void c_mniExplore_Click(object sender, EventArgs e)
        {
            OnExplore(new SelectedProjectItemsEventArgs(GetSelectedProjectItems(), Keys.None, false));
            AddSearchTermToHistory();
        }

        /// <summary>
        /// Open and Delete and Copy accept any number of selected files, while Explore, Command
        /// Line and Properties need exactly one.
        /// </summary>
        private void c_mnuContext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.c_mniOpenDesigner.Enabled = this.SelectedProjectItems.Count >= 1;
            this.c_mniOpenCodeView.Enabled = this.c_mniOpenDesigner.Enabled;
            this.c_mniExplore.Enabled = this.SelectedProjectItems.Count == 1;
            this.c_mniCommandLine.Enabled = this.SelectedProjectItems.Count == 1;
            this.c_mniFileProperties.Enabled = this.SelectedProjectItems.Count == 1;
            this.c_mniDeleteSelectedFiles.Enabled = this.SelectedProjectItems.Count >= 1;
            this.c_mniCopyFilePaths.Enabled = this.SelectedProjectItems.Count >= 1;
        }


        #region SearchInput

        /// <summary>
        /// Keeps keyboard focus in the search boxes: leaving one takes focus straight back unless
        /// it went to the other box, since grid navigation reaches the grid through
        /// ProcessPressedKeys anyway.
        /// </summary>
        private void c_txtSearchInput_Leave(object sender, EventArgs e)
        {
			// only set focus back to search boxes if exclusion search textbox is not focused
            if (!this.c_txtExcludedInput.Focused)
            {
                // set focus back to search input field
                this.c_txtSearchInput.Focus();
                this.c_txtSearchInput.SelectAll();
            }
        }

        private void c_txtExcludedInput_Leave(object sender, EventArgs e)
        {
			// only set focus back to search boxes if inclusion search textbox is not focused
            if (!this.c_txtSearchInput.Focused)
            {
                // set focus back to exclusion search input field
                this.c_txtExcludedInput.Focus();
                this.c_txtExcludedInput.SelectAll();
            }
		}

        #endregion


        private void c_mniFileProperties_Click(object sender, EventArgs e)
        {
            this.ShowFileProperties();
        }

        private void c_mniDeleteSelectedFiles_Click(object sender, EventArgs e)
        {
            // Unlike the open handlers, deletion does not add the terms to history.
            OnFileDeletion(new SelectedProjectItemsEventArgs(SelectedProjectItems, false));
        }

        private void c_grdProjectItemData_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Uses the cursor's current position, converted to grid coordinates, so a double-click
            // on a header, scroll bar or empty area opens nothing.
            var point = this.c_grdProjectItemData.PointToClient(Cursor.Position);
            if (this.c_grdProjectItemData.HitTest(point.X, point.Y).Type == DataGridViewHitTestType.Cell)
            {
                OnSelectionProcessed(new SelectedProjectItemsEventArgs(GetSelectedProjectItems(), Keys.None, this.OpenInCodeView()));

                AddSearchTermToHistory();
            }
        }

        /// <summary>
        /// Double-click and Enter follow the configured default; only the context menu can pick the
        /// other view.
        /// </summary>
        private bool OpenInCodeView()
        {
            return this.DefaultFileOpenMode == SonicFileFinderConfigurationTypes.FileOpenMode.Code;
        }

        private void c_grdProjectItemData_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
			SortGrid(e.ColumnIndex);
		}

        /// <summary>
        /// Stopping the timer makes it fire once per burst of typing; FilterChanged then reports
        /// the count of m_lstFilteredProjectItems.
        /// </summary>
        private void HandleTimerTick(object sender, EventArgs e)
        {
            m_objDelayTimer.Stop();
            this.FilterProjectItems();
            this.OnFilterChanged(new FilterChangedEventArgs(m_lstFilteredProjectItems.Count));
        }

        private void c_grdProjectItemData_SelectionChanged(object sender, EventArgs e)
        {
            // Stays quiet during SortGrid's reselection and while the grid is detached for
            // filtering or loading.
            if (!m_bIsSorting && c_grdProjectItemData.Enabled)
            {
                var args = new SelectedProjectItemsEventArgs(GetSelectedProjectItems(), Keys.None, false);
                this.OnSelectionChanged(args);
            }
        }

        /// <summary>
        /// Both search boxes are wired to this handler. Restarting the timer on each keystroke
        /// means typing "abc" with 100 ms between keys filters once, 300 ms after the "c".
        /// </summary>
        private void c_txtSearchInput_TextChanged(object sender, EventArgs e)
        {
            m_objDelayTimer.Stop();
            m_objDelayTimer.Start();
        }

        /// <summary>
        /// Nothing is stored when both boxes are empty or when the same included and excluded pair
        /// is already present.
        /// </summary>
        private void AddSearchTermToHistory()
        {
            // add new search input to history
			if (c_txtSearchInput.Text.Length > 0 || c_txtExcludedInput.Text.Length > 0)
			{
                // only add query to history if it doesn't already exist (case insensitive)
                if (!this.c_searchHistory.SearchEntryExists(this.c_txtSearchInput.Text, this.c_txtExcludedInput.Text))
				{
					this.c_searchHistory.AddEntry(this.c_txtSearchInput.Text, this.c_txtExcludedInput.Text);

					// now the history button must be enabled, since otherwise the user cannot go back to the last history entry
					this.c_chkHistory.Enabled = true;
                    OnSearchHistoryEntryAdded(new EventArgs());
				}
			}
		}

		private void mniCopyFilePaths_Click(object sender, EventArgs e)
		{
			CopySelectedFilePaths();
		}

        private void SearchableDataGridView_FontChanged(object sender, EventArgs e)
        {
            // Keeps each control's font family but takes the control's new size.
            c_txtSearchInput.Font = new Font(c_txtSearchInput.Font.FontFamily, this.Font.Size);
            c_txtExcludedInput.Font = this.c_txtSearchInput.Font;
            c_chkHistory.Font = this.c_txtSearchInput.Font;

            c_grdProjectItemData.RowsDefaultCellStyle.Font = new Font(c_grdProjectItemData.RowsDefaultCellStyle.Font.FontFamily, this.Font.Size);
            c_searchHistory.SetGridFont(c_grdProjectItemData.RowsDefaultCellStyle.Font);

            // The height .NET's AutoResizeRows gives a line of text (1 + 2 px margins, 1 px border; Mono's
            // leaves these out and then draws no text), kept in the template for the rows each filter makes anew.
            c_grdProjectItemData.RowTemplate.Height = TextRenderer.MeasureText(" ", c_grdProjectItemData.RowsDefaultCellStyle.Font).Height + 4;
            // The template only affects rows created later, so rows already on screen get the new
            // height directly.
            foreach (DataGridViewRow row in c_grdProjectItemData.Rows) row.Height = c_grdProjectItemData.RowTemplate.Height;
        }

        private void c_chkHistory_CheckedChanged(object sender, EventArgs e)
        {
            // Collapsing or showing Panel1 can move the splitter, so the distance is saved and
            // restored to keep the history panel's height.
            int splitterDistance = this.c_splitContainer.SplitterDistance;
            this.c_splitContainer.Panel1Collapsed = !this.c_chkHistory.Checked;
            this.c_splitContainer.SplitterDistance = splitterDistance;
        }

        private void c_txtSearchInput_Resize(object sender, EventArgs e)
        {
            // Keeps the history list's inclusion column as wide as the inclusion text box, so the
            // entries line up under it.
            this.c_searchHistory.InclusionColumnWidth = this.c_txtSearchInput.Width;
        }

        #endregion

        #region Protected methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The null check keeps one filter registered per control even if OnLoad runs again;
            // Dispose removes it.
            if (m_objScrollDataGridViewMessageFilter == null)
            {
                m_objScrollDataGridViewMessageFilter = new Branovex.Library.WinForms.ScrollDataGridViewMessageFilter(this.c_grdProjectItemData);
                Application.AddMessageFilter(m_objScrollDataGridViewMessageFilter);
            }

            SetGridActive();

            // The splitter is sized for the history list, but the history starts hidden with its
            // button unchecked.
            c_splitContainer.SplitterDistance = this.c_searchHistory.GetHistoryListHeight();
            c_chkHistory.Checked = false;
            c_splitContainer.Panel1Collapsed = true;

            this.c_searchHistory.InclusionColumnWidth = this.c_txtSearchInput.Width;
        }

        /// <summary>
        /// Since the keydown messages are delegated onto the datagridview, this is to handle the case when the datagridview does not have the focus.
        /// NOTE: the alternative approach (intercepting the key messages and applying them only if the datagridview doesn't have focus), proved to be complicated and unreliable.
        /// 
        /// This method returns true, if a key was handled.
        /// </summary>
        public bool ProcessPressedKeys(System.Windows.Forms.Keys keys)
        {
            // Several cases act but leave isHandled false: Tab, Ctrl+C, Ctrl+1 to Ctrl+4 and
            // Alt+Y.
            var isHandled = false;

            switch (keys)
            {
                case Keys.Tab:
                // Tab and Shift+Tab both toggle focus between the two search boxes and select the
                // whole text.
                case Keys.Tab | Keys.Shift:

                    if (this.c_txtExcludedInput.Focused)
                    {
                        this.c_txtSearchInput.Focus();
                        this.c_txtSearchInput.SelectAll();
                    }
                    else
                    {
                        this.c_txtExcludedInput.Focus();
                        this.c_txtExcludedInput.SelectAll();
                    }
                    break;

                case Keys.C | Keys.Control:
                    CopySelectedFilePaths();
                    break;

                // Ctrl+digit maps to grid column indexes in the designer order: 1 Filename, 2
                // Project, 3 Match, 4 Path.
                case Keys.D1 | Keys.Control:
                    SortGrid(0);
                    break;

                case Keys.D2 | Keys.Control:
                    SortGrid(1);
                    break;

                case Keys.D3 | Keys.Control:
                    SortGrid(2);
                    break;

                case Keys.D4 | Keys.Control:
                    SortGrid(3);
                    break;

                case Keys.Down:
                    // Posts the key to the grid's window as if typed there, so its own row
                    // navigation runs; the second argument is the virtual key and the last carries
                    // the modifier code.
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_DOWN, 0);
                    isHandled = true;
                    break;

                case Keys.Down | Keys.Shift:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_DOWN, VK_LSHIFT);
                    isHandled = true;
                    break;

                case Keys.Down | Keys.Control:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_DOWN, VK_CONTROL);
                    isHandled = true;
                    break;

                case Keys.Down | Keys.Shift | Keys.Control:
                    // With the history shown it steps to the next entry; with it hidden the first
                    // press only opens it, and only when entries exist.
                    if (c_chkHistory.Checked)
                    {
                        c_searchHistory.SelectNextEntry();
                    }
                    else if (c_searchHistory.SearchHistoryEntries.Count > 0)
                    {
                        c_chkHistory.Checked = true;
                    }
                    isHandled = true;
                    break;

                case Keys.Y | Keys.Alt:
                    c_chkHistory.Checked = !c_chkHistory.Checked;
                    break;

                case Keys.Up:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_UP, 0);
                    isHandled = true;
                    break;

                case Keys.Up | Keys.Shift:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_UP, VK_LSHIFT);
                    isHandled = true;
                    break;

                case Keys.Up | Keys.Control:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_UP, VK_CONTROL);
                    isHandled = true;
                    break;

                case Keys.Up | Keys.Shift | Keys.Control:
                    // Counts as handled only when there are history entries to step back through.
                    if (c_searchHistory.SearchHistoryEntries.Count > 0)
                    {
                        c_searchHistory.SelectPreviousEntry();
                        isHandled = true;
                    }
                    break;

                case Keys.Next:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_NEXT, 0);
                    isHandled = true;
                    break;

                case Keys.Next | Keys.Shift:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_NEXT, VK_LSHIFT);
                    isHandled = true;
                    break;

                case Keys.Prior:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_PRIOR, 0);
                    isHandled = true;
                    break;

                case Keys.Prior | Keys.Shift:
                    SendMessage(c_grdProjectItemData.Handle, WM_KEYDOWN, VK_PRIOR, VK_LSHIFT);
                    isHandled = true;
                    break;

                case Keys.Enter:
                case Keys.E | Keys.Control:
                case Keys.E | Keys.Control | Keys.Shift:
                    // Needs rows, a selection and a current cell; the pressed keys go into the
                    // event args so subscribers can tell Enter from Ctrl+E and Ctrl+Shift+E. The
                    // key counts as handled even when nothing is selected.
                    if (c_grdProjectItemData.Rows.Count > 0 && c_grdProjectItemData.SelectedRows.Count > 0 && c_grdProjectItemData.CurrentCell != null)
                    {
                        this.OnSelectionProcessed(new SelectedProjectItemsEventArgs(GetSelectedProjectItems(), keys, this.OpenInCodeView()));
                        AddSearchTermToHistory();
                    }
                    isHandled = true;
                    break;

                case Keys.Enter | Keys.Alt:
                    this.ShowFileProperties();
                    isHandled = true;
                    break;
            }

            return isHandled;
        }

        /// <summary>
        /// Puts one path per line, each followed by a line break. Clipboard.SetText rejects an
        /// empty string, so with nothing selected the clipboard keeps its content.
        /// </summary>
        private void CopySelectedFilePaths()
        {
            var sb = new StringBuilder();
            foreach (var projItem in SelectedProjectItems)
            {
                sb.AppendLine(projItem.FilePath);
            }
            if (sb.Length > 0)
            {
                Clipboard.SetText(sb.ToString());
            }
        }

        #endregion
        #region Public properties

        public string CurrentSorting
        {
            get
            {
                return m_currentSorting;
            }
            // The value is stored even while no binding source exists; otherwise SetSorting
            // applies it, or the default when it is empty.
            set
            {
                m_currentSorting = value;
                if (this.m_objBindingSource != null)
                {
                    // sorts by the value, or by the default when it is empty, and tags the columns
                    SetSorting();
                }
            }
        }

        /// <summary>
        /// Each visibility setter reruns ConfigureDataGridView so the fill column moves to the new
        /// rightmost visible one.
        /// </summary>
        public bool MatchColumnVisible
        {
            get
            {
                return this.c_clmSearchRelevance.Visible;
            }
            set
            {
                this.c_clmSearchRelevance.Visible = value;
                ConfigureDataGridView();
            }
        }

        public bool ProjectColumnVisible
        {
            get
            {
                return this.c_clmProject.Visible;
            }
            set
            {
                this.c_clmProject.Visible = value;
                ConfigureDataGridView();
            }
        }

        public bool PathColumnVisible
        {
            get
            {
                return this.c_clmPath.Visible;
            }
            set
            {
                this.c_clmPath.Visible = value;
                ConfigureDataGridView();
            }
        }

        public bool SortPriorityVisible
        {
            get
            {
                return this.c_sortingDisplay.Visible;
            }
            set
            {
                // The separator line above the sorting display is shown and hidden together with
                // it.
                this.c_sortingDisplay.Visible = value;
                this.c_separatorSortingDisplay.Visible = value;
            }
        }
        
        public void ActivateSearchBox()
        {
            this.c_txtSearchInput.Focus();
        }

        /// <summary>
        /// Preset the search box with the specified search value
        /// </summary>
        public void PresetSearchBox(string searchValue)
        {
            // A null or empty value keeps the current text; focus and full selection happen either
            // way. A new value starts the delay timer and so the filter.
            if (!string.IsNullOrEmpty(searchValue)) { this.c_txtSearchInput.Text = searchValue; }
            this.c_txtSearchInput.Focus();
            this.c_txtSearchInput.SelectAll();
        }

        /// <summary>
        /// Clears the content of the search box.
        /// </summary>
        public void ClearSearchInput()
        {
            // Raises TextChanged, so the list is refiltered 300 ms later.
            this.c_txtSearchInput.Text = string.Empty;
        }

		#endregion

		#region Public properties

		/// <summary>
		/// m_lstProjectItems is the list the caller passed in; m_lstFilteredProjectItems is a
		/// separate list holding the same item objects, and the one bound to the grid.
		/// </summary>
		private ProjectItemDataList m_lstProjectItems = new ProjectItemDataList();
        private ProjectItemDataList m_lstFilteredProjectItems = new ProjectItemDataList();



        public ProjectItemDataList ProjectItems
        {
            get { return m_lstProjectItems; }
            // The order matters. Shortened paths are filled in before filtering because the filter
            // names ShortenedFilePath, and initials are set before sorting. The items are shared
            // with the caller's list, so the ShortenedFilePath and FileNameInitials written here
            // land on the caller's objects.
            set
            {
                this.SetGridInactive();

                m_lstProjectItems = value;

                m_lstFilteredProjectItems = new ProjectItemDataList();
                m_lstFilteredProjectItems.AddRange(m_lstProjectItems);

                // A new binding source replaces the old one on each load; the grid is detached at
                // this point, so it never sees the old list change.
                m_objBindingSource = new BindingSource();
                m_objBindingSource.DataSource = m_lstFilteredProjectItems;

                var commonProjectFilePath = ExtractCommonProjectFilePath(m_lstFilteredProjectItems);
                // A common folder moves the folder into the header and shows paths relative to it;
                // with no common folder the column shows full paths.
                if (commonProjectFilePath != null)
                {
                    c_clmPath.HeaderText = string.Format("Path (relative to: {0})", commonProjectFilePath);
                    c_clmPath.DataPropertyName = "ShortenedFilePath";
                }
                else
                {
                    c_clmPath.HeaderText = "Path";
                    c_clmPath.DataPropertyName = "FilePath";
                }

                FillFileNameInitials();
                FilterProjectItems();

                // Applies CurrentSorting or the default to the new data and rebuilds the column
                // tags and the sorting display.
                SetSorting();

                ConfigureDataGridView();
                SetGridActive();
            }
        }

        public ProjectItemDataList FilteredProjectItems
        {
            get { return m_lstFilteredProjectItems; }
        }

        /// <summary>
        /// Recomputed from the grid on every read, so callers that read it several times build
        /// several lists.
        /// </summary>
        public ProjectItemDataList SelectedProjectItems
        {
            get { return GetSelectedProjectItems(); }
        }

        public SonicFileFinderConfigurationTypes.FileOpenMode DefaultFileOpenMode
        {
            get { return m_FileOpenMode; }
            set
            {
                m_FileOpenMode = value;
                // Bolds the context menu entry matching the default open mode and sets the other
                // to regular, each as a new Font built from the item's current font.
                c_mniOpenDesigner.Font = (m_FileOpenMode == SonicFileFinderConfigurationTypes.FileOpenMode.Designer) ? new Font(c_mniOpenDesigner.Font, FontStyle.Bold) : new Font(c_mniOpenDesigner.Font, FontStyle.Regular);
                c_mniOpenCodeView.Font = (m_FileOpenMode == SonicFileFinderConfigurationTypes.FileOpenMode.Code) ? new Font(c_mniOpenCodeView.Font, FontStyle.Bold) : new Font(c_mniOpenCodeView.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Gets/Sets the search history entries.
        /// </summary>
        public SearchHistoryEntryList SearchHistory
        {
            get { return this.c_searchHistory.SearchHistoryEntries; }
            set
            {
                this.c_searchHistory.SearchHistoryEntries = value;
                // The history button is enabled only for a non-null list with at least one entry;
                // AddSearchTermToHistory enables it later when the first entry is added.
                this.c_chkHistory.Enabled = this.c_searchHistory.SearchHistoryEntries != null && this.c_searchHistory.SearchHistoryEntries.Count > 0;
            }
        }

        /// <summary>
        /// A value indicating whether use of the search history is disabled.
        /// </summary>
        public bool DisableSearchHistory
        {
            // Reads the collapsed state of the history panel, so it also returns true whenever the
            // history is merely hidden, as after OnLoad.
            get { return this.c_splitContainer.Panel1Collapsed; }
            set
            {
                this.c_splitContainer.Panel1Collapsed = value;
                // Hiding the button also removes the mouse way to reopen the history, though Alt+Y
                // and Ctrl+Shift+Down still change its state.
                this.c_chkHistory.Visible = !value;
            }
        }

        public int MaxNumberOfDisplayedHistoryEntries
        {
            get { return this.c_searchHistory.MaxNumberOfDisplayedHistoryEntries; }
            set { this.c_searchHistory.MaxNumberOfDisplayedHistoryEntries = value; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Finds the deepest folder that contains every item and writes each item's path relative
        /// to it. For C:\src\app\a\x.cs and C:\src\app\b\y.cs the walk starts at C:\src\app\a,
        /// fails for y.cs, steps up to C:\src\app and succeeds; the result is "C:\src\app\" and the
        /// shortened paths are "a\x.cs" and "b\y.cs". Returns null for an empty list or when only a
        /// root or nothing is shared.
        /// </summary>
        private string ExtractCommonProjectFilePath(ProjectItemDataList projectItems)
        {
            string commonProjectFilePath = null;

            if (projectItems.Count > 0)
            {
                // The first item's folder is the starting guess; every later step can only shorten
                // it.
                commonProjectFilePath = Path.GetDirectoryName(projectItems[0].FilePath);

                // If the path consists of the root, there is no folder name left to trim off
                while (!IsCommonProjectFilePath(projectItems, commonProjectFilePath) && commonProjectFilePath != Path.GetPathRoot(commonProjectFilePath))
                {
                    // GetDirectoryName drops one trailing folder per pass.
                    commonProjectFilePath = Path.GetDirectoryName(commonProjectFilePath);
                }

                // In case the only common path is the root, we want nothing to be trimmed off, however, we need to set all shorten path values properly.
                if (commonProjectFilePath == string.Empty || Path.GetPathRoot(commonProjectFilePath) == commonProjectFilePath)
                {
                    // Files on C:\ and D:\ end here with "C:\": that root is removed where it
                    // matches and other paths stay as they are, and null tells the caller to show
                    // full paths.
                    var match = Regex.Escape(commonProjectFilePath);
                    foreach (ProjectItemData projectItem in projectItems)
                    {
                        projectItem.ShortenedFilePath = Regex.Replace(projectItem.FilePath, match, string.Empty, RegexOptions.IgnoreCase);
                    }
                    commonProjectFilePath = null;
                }
                else
                {
                    // The trailing separator keeps the shortened paths from starting with one, and
                    // ends the string shown in the Path header.
                    commonProjectFilePath += Path.DirectorySeparatorChar;

                    // The path is escaped so backslashes and dots match literally; Replace removes
                    // every case-insensitive occurrence, not only the leading one.
                    var match = Regex.Escape(commonProjectFilePath);
                    foreach (ProjectItemData projectItem in projectItems)
                    {
                        projectItem.ShortenedFilePath = Regex.Replace(projectItem.FilePath, match, string.Empty, RegexOptions.IgnoreCase);
                    }
                }
            }

            return commonProjectFilePath;
        }

        /// <summary>
        /// Items with a null or empty FilePath do not count against a candidate. The separator is
        /// appended before comparing, so C:\src\app does not count as containing
        /// C:\src\application\x.cs.
        /// </summary>
        private bool IsCommonProjectFilePath(ProjectItemDataList projectItems, string commonPath)
        {
            var isCommonPath = true;

            foreach (ProjectItemData projectItem in projectItems)
            {
                if (!string.IsNullOrEmpty(projectItem.FilePath))
                {
                    // The comparison ignores case, and the null culture argument means the current
                    // culture.
                    if (!projectItem.FilePath.StartsWith(commonPath + Path.DirectorySeparatorChar, true, null))
                    {
                        isCommonPath = false;
                        break;
                    }
                }
            }

            return isCommonPath;
        }

        #endregion


        #region Constructor and destructor

        public SearchableDataGridView()
        {
            InitializeComponent();
            // The grid stays detached and disabled until ProjectItems or OnLoad binds it.
            SetGridInactive();
            ConfigureDataGridView();

            m_lstProjectItems = new ProjectItemDataList();
            m_lstFilteredProjectItems = new ProjectItemDataList();
            m_objBindingSource = new System.Windows.Forms.BindingSource();
            // Starts with an empty bound list so properties such as CurrentSorting work before any
            // data is loaded.
            m_objBindingSource.DataSource = m_lstFilteredProjectItems;

            // Delay timer
            m_objDelayTimer = new System.Windows.Forms.Timer();
            // 300 ms pause after the last keystroke before the filter runs.
            m_objDelayTimer.Interval = 300;
            m_objDelayTimer.Tick += new EventHandler(HandleTimerTick);

            // register for search history events
            this.c_searchHistory.SelectionChanged += new EventHandler<SelectedHistoryItemEventArgs>(HandleSearchHistory_SelectionChanged);
            // The history control drives the search boxes and the splitter through these two
            // events.
            this.c_searchHistory.HeightChanged += new EventHandler<HeightChangedEventArgs>(HandleSearchHistory_HeightChanged);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The message filter is registered with the whole application, so it has to be removed
			// here or it would outlive the control.
			if (disposing && m_objScrollDataGridViewMessageFilter != null)
			{
				Application.RemoveMessageFilter(m_objScrollDataGridViewMessageFilter);
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls: search boxes and history button in row 0, a split with history
		/// above the grid in row 1, then separator and sorting display. The grid columns are added
		/// as Filename, Project, Match and Path, the indexes that Ctrl+1 to Ctrl+4 rely on; all use
		/// programmatic sort mode, so only SortGrid orders them.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.c_pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.c_SearchPanel = new System.Windows.Forms.TableLayoutPanel();
            this.c_txtExcludedInput = new System.Windows.Forms.TextBox();
            this.c_lblExclude = new System.Windows.Forms.Label();
            this.c_txtSearchInput = new System.Windows.Forms.TextBox();
            this.c_chkHistory = new System.Windows.Forms.CheckBox();
            this.c_sortingDisplay = new SortingDisplay();
            this.c_separatorSortingDisplay = new Branovex.Library.WinForms.Controls.Separator();
            this.c_splitContainer = new System.Windows.Forms.SplitContainer();
            this.c_searchHistory = new SearchHistory();
            this.c_grdProjectItemData = new Branovex.Library.WinForms.Controls.DataGridViewAsListView(this.components);
            this.c_clmFilename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_clmProject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_clmSearchRelevance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_clmPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.c_mniOpenDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.c_mniOpenCodeView = new System.Windows.Forms.ToolStripMenuItem();
            this.c_mniExplore = new System.Windows.Forms.ToolStripMenuItem();
            this.c_mniCommandLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.c_mniCopyFilePaths = new System.Windows.Forms.ToolStripMenuItem();
            this.c_mniDeleteSelectedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.c_mniFileProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.c_pnlLayout.SuspendLayout();
            this.c_SearchPanel.SuspendLayout();
            this.c_splitContainer.Panel1.SuspendLayout();
            this.c_splitContainer.Panel2.SuspendLayout();
            this.c_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_grdProjectItemData)).BeginInit();
            this.c_mnuContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_pnlLayout
            // 
            this.c_pnlLayout.ColumnCount = 1;
            this.c_pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.c_pnlLayout.Controls.Add(this.c_SearchPanel, 0, 0);
            this.c_pnlLayout.Controls.Add(this.c_sortingDisplay, 0, 3);
            this.c_pnlLayout.Controls.Add(this.c_separatorSortingDisplay, 0, 2);
            this.c_pnlLayout.Controls.Add(this.c_splitContainer, 0, 1);
            this.c_pnlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_pnlLayout.Location = new System.Drawing.Point(0, 0);
            this.c_pnlLayout.Margin = new System.Windows.Forms.Padding(0);
            this.c_pnlLayout.Name = "c_pnlLayout";
            this.c_pnlLayout.RowCount = 4;
            this.c_pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.c_pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.c_pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.c_pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.c_pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.c_pnlLayout.Size = new System.Drawing.Size(489, 599);
            this.c_pnlLayout.TabIndex = 1;
            // 
            // c_SearchPanel
            // 
            this.c_SearchPanel.AutoSize = true;
            this.c_SearchPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_SearchPanel.ColumnCount = 4;
            this.c_SearchPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.c_SearchPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.c_SearchPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.c_SearchPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.c_SearchPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.c_SearchPanel.Controls.Add(this.c_txtExcludedInput, 2, 0);
            this.c_SearchPanel.Controls.Add(this.c_lblExclude, 1, 0);
            this.c_SearchPanel.Controls.Add(this.c_txtSearchInput, 0, 0);
            this.c_SearchPanel.Controls.Add(this.c_chkHistory, 3, 0);
            this.c_SearchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_SearchPanel.Location = new System.Drawing.Point(0, 0);
            this.c_SearchPanel.Margin = new System.Windows.Forms.Padding(0);
            this.c_SearchPanel.Name = "c_SearchPanel";
            this.c_SearchPanel.RowCount = 1;
            this.c_SearchPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.c_SearchPanel.Size = new System.Drawing.Size(489, 26);
            this.c_SearchPanel.TabIndex = 1;
            // 
            // c_txtExcludedInput
            // 
            this.c_txtExcludedInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_txtExcludedInput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_txtExcludedInput.Location = new System.Drawing.Point(245, 5);
            this.c_txtExcludedInput.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.c_txtExcludedInput.Name = "c_txtExcludedInput";
            this.c_txtExcludedInput.Size = new System.Drawing.Size(183, 21);
            this.c_txtExcludedInput.TabIndex = 1;
            this.c_txtExcludedInput.TextChanged += new System.EventHandler(this.c_txtSearchInput_TextChanged);
            this.c_txtExcludedInput.Leave += new System.EventHandler(this.c_txtExcludedInput_Leave);
            // 
            // c_lblExclude
            // 
            this.c_lblExclude.AutoSize = true;
            this.c_lblExclude.Location = new System.Drawing.Point(193, 8);
            this.c_lblExclude.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.c_lblExclude.Name = "c_lblExclude";
            this.c_lblExclude.Size = new System.Drawing.Size(47, 13);
            this.c_lblExclude.TabIndex = 2;
            this.c_lblExclude.Text = "exclude:";
            // 
            // c_txtSearchInput
            // 
            this.c_txtSearchInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_txtSearchInput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_txtSearchInput.Location = new System.Drawing.Point(5, 5);
            this.c_txtSearchInput.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.c_txtSearchInput.Name = "c_txtSearchInput";
            this.c_txtSearchInput.Size = new System.Drawing.Size(183, 21);
            this.c_txtSearchInput.TabIndex = 0;
            this.c_txtSearchInput.TextChanged += new System.EventHandler(this.c_txtSearchInput_TextChanged);
            this.c_txtSearchInput.Leave += new System.EventHandler(this.c_txtSearchInput_Leave);
            this.c_txtSearchInput.Resize += new System.EventHandler(this.c_txtSearchInput_Resize);
            // 
            // c_chkHistory
            // 
            this.c_chkHistory.Appearance = System.Windows.Forms.Appearance.Button;
            this.c_chkHistory.Location = new System.Drawing.Point(433, 5);
            this.c_chkHistory.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.c_chkHistory.Name = "c_chkHistory";
            this.c_chkHistory.Size = new System.Drawing.Size(50, 21);
            this.c_chkHistory.TabIndex = 4;
            this.c_chkHistory.Text = "Histor&y";
            this.c_chkHistory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c_chkHistory.UseVisualStyleBackColor = true;
            this.c_chkHistory.CheckedChanged += new System.EventHandler(this.c_chkHistory_CheckedChanged);
            // 
            // c_sortingDisplay
            // 
            this.c_sortingDisplay.AutoSize = true;
            this.c_sortingDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_sortingDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.c_sortingDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_sortingDisplay.Location = new System.Drawing.Point(0, 580);
            this.c_sortingDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.c_sortingDisplay.Name = "c_sortingDisplay";
            this.c_sortingDisplay.Size = new System.Drawing.Size(489, 19);
            this.c_sortingDisplay.TabIndex = 2;
            // 
            // c_separatorSortingDisplay
            // 
            this.c_separatorSortingDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.c_separatorSortingDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_separatorSortingDisplay.Location = new System.Drawing.Point(0, 578);
            this.c_separatorSortingDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.c_separatorSortingDisplay.Name = "c_separatorSortingDisplay";
            this.c_separatorSortingDisplay.Size = new System.Drawing.Size(489, 2);
            this.c_separatorSortingDisplay.TabIndex = 3;
            // 
            // c_splitContainer
            // 
            this.c_splitContainer.BackColor = System.Drawing.SystemColors.Control;
            this.c_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_splitContainer.Location = new System.Drawing.Point(5, 28);
            this.c_splitContainer.Margin = new System.Windows.Forms.Padding(5, 2, 5, 5);
            this.c_splitContainer.Name = "c_splitContainer";
            this.c_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // c_splitContainer.Panel1
            // 
            this.c_splitContainer.Panel1.BackColor = System.Drawing.Color.White;
            this.c_splitContainer.Panel1.Controls.Add(this.c_searchHistory);
            this.c_splitContainer.Panel1MinSize = 0;
            // 
            // c_splitContainer.Panel2
            // 
            this.c_splitContainer.Panel2.BackColor = System.Drawing.Color.White;
            this.c_splitContainer.Panel2.Controls.Add(this.c_grdProjectItemData);
            this.c_splitContainer.Size = new System.Drawing.Size(479, 545);
            this.c_splitContainer.SplitterDistance = 89;
            this.c_splitContainer.TabIndex = 5;
            // 
            // c_searchHistory
            // 
            this.c_searchHistory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_searchHistory.BackColor = System.Drawing.Color.White;
            this.c_searchHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_searchHistory.InclusionColumnWidth = 237;
            this.c_searchHistory.Location = new System.Drawing.Point(0, 0);
            this.c_searchHistory.Margin = new System.Windows.Forms.Padding(0);
            this.c_searchHistory.MaxNumberOfDisplayedHistoryEntries = 0;
            this.c_searchHistory.Name = "c_searchHistory";
            this.c_searchHistory.Size = new System.Drawing.Size(479, 89);
            this.c_searchHistory.TabIndex = 4;
            // 
            // c_grdProjectItemData
            // 
            this.c_grdProjectItemData.AllowUserToAddRows = false;
            this.c_grdProjectItemData.AllowUserToDeleteRows = false;
            this.c_grdProjectItemData.AllowUserToResizeRows = false;
            this.c_grdProjectItemData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.c_grdProjectItemData.BackgroundColor = System.Drawing.Color.White;
            this.c_grdProjectItemData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c_grdProjectItemData.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.YellowGreen;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.c_grdProjectItemData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.c_grdProjectItemData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.c_grdProjectItemData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_clmFilename,
            this.c_clmProject,
            this.c_clmSearchRelevance,
            this.c_clmPath});
            this.c_grdProjectItemData.ContextMenuStrip = this.c_mnuContext;
            this.c_grdProjectItemData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_grdProjectItemData.Enabled = false;
            this.c_grdProjectItemData.EnableHeadersVisualStyles = false;
            this.c_grdProjectItemData.GridColor = System.Drawing.SystemColors.Window;
            this.c_grdProjectItemData.Location = new System.Drawing.Point(0, 0);
            this.c_grdProjectItemData.Margin = new System.Windows.Forms.Padding(0);
            this.c_grdProjectItemData.Name = "c_grdProjectItemData";
            this.c_grdProjectItemData.ReadOnly = true;
            this.c_grdProjectItemData.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_grdProjectItemData.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.c_grdProjectItemData.RowTemplate.Height = 18;
            this.c_grdProjectItemData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.c_grdProjectItemData.ShowCellToolTips = false;
            this.c_grdProjectItemData.Size = new System.Drawing.Size(479, 452);
            this.c_grdProjectItemData.StandardTab = true;
            this.c_grdProjectItemData.TabIndex = 1;
            this.c_grdProjectItemData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c_grdProjectItemData_MouseDown);
            this.c_grdProjectItemData.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.c_grdProjectItemData_ColumnHeaderMouseClick);
            this.c_grdProjectItemData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.c_grdProjectItemData_MouseDoubleClick);
            this.c_grdProjectItemData.SelectionChanged += new System.EventHandler(this.c_grdProjectItemData_SelectionChanged);
            // 
            // c_clmFilename
            // 
            this.c_clmFilename.DataPropertyName = "FileName";
            this.c_clmFilename.HeaderText = "Filename";
            this.c_clmFilename.Name = "c_clmFilename";
            this.c_clmFilename.ReadOnly = true;
            this.c_clmFilename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.c_clmFilename.Width = 73;
            // 
            // c_clmProject
            // 
            this.c_clmProject.DataPropertyName = "ProjectName";
            this.c_clmProject.HeaderText = "Project";
            this.c_clmProject.Name = "c_clmProject";
            this.c_clmProject.ReadOnly = true;
            this.c_clmProject.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.c_clmProject.Width = 65;
            // 
            // c_clmSearchRelevance
            // 
            this.c_clmSearchRelevance.DataPropertyName = "SearchRelevance";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "###\"%\"";
            dataGridViewCellStyle3.NullValue = null;
            this.c_clmSearchRelevance.DefaultCellStyle = dataGridViewCellStyle3;
            this.c_clmSearchRelevance.HeaderText = "Match";
            this.c_clmSearchRelevance.Name = "c_clmSearchRelevance";
            this.c_clmSearchRelevance.ReadOnly = true;
            this.c_clmSearchRelevance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.c_clmSearchRelevance.Width = 60;
            // 
            // c_clmPath
            // 
            this.c_clmPath.DataPropertyName = "ShortenedFilePath";
            this.c_clmPath.HeaderText = "Path";
            this.c_clmPath.MinimumWidth = 100;
            this.c_clmPath.Name = "c_clmPath";
            this.c_clmPath.ReadOnly = true;
            this.c_clmPath.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // c_mnuContext
            // 
            this.c_mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.c_mniOpenDesigner,
            this.c_mniOpenCodeView,
            this.c_mniExplore,
            this.c_mniCommandLine,
            this.toolStripMenuItem1,
            this.c_mniCopyFilePaths,
            this.c_mniDeleteSelectedFiles,
            this.c_mniFileProperties});
            this.c_mnuContext.Name = "c_mnuContext";
            this.c_mnuContext.Size = new System.Drawing.Size(208, 186);
            this.c_mnuContext.Opening += new System.ComponentModel.CancelEventHandler(this.c_mnuContext_Opening);
            // 
            // c_mniOpenDesigner
            // 
            this.c_mniOpenDesigner.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.c_mniOpenDesigner.Name = "c_mniOpenDesigner";
            this.c_mniOpenDesigner.Size = new System.Drawing.Size(207, 22);
            this.c_mniOpenDesigner.Text = "Open (designer)";
            this.c_mniOpenDesigner.Click += new System.EventHandler(this.c_mniOpenDesigner_Click);
            // 
            // c_mniOpenCodeView
            // 
            this.c_mniOpenCodeView.Name = "c_mniOpenCodeView";
            this.c_mniOpenCodeView.Size = new System.Drawing.Size(207, 22);
            this.c_mniOpenCodeView.Text = "Open (code view)";
            this.c_mniOpenCodeView.Click += new System.EventHandler(this.c_mniOpenCodeView_Click);
            // 
            // c_mniExplore
            // 
            this.c_mniExplore.Name = "c_mniExplore";
            this.c_mniExplore.Size = new System.Drawing.Size(207, 22);
            this.c_mniExplore.Text = "Explore";
            this.c_mniExplore.Click += new System.EventHandler(this.c_mniExplore_Click);
            // 
            // c_mniCommandLine
            // 
            this.c_mniCommandLine.Name = "c_mniCommandLine";
            this.c_mniCommandLine.Size = new System.Drawing.Size(207, 22);
            this.c_mniCommandLine.Text = "Command Line";
            this.c_mniCommandLine.Click += new System.EventHandler(this.c_mniCommandLine_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(204, 6);
            // 
            // c_mniCopyFilePaths
            // 
            this.c_mniCopyFilePaths.Name = "c_mniCopyFilePaths";
            this.c_mniCopyFilePaths.Size = new System.Drawing.Size(207, 22);
            this.c_mniCopyFilePaths.Text = "Copy file path(s) (Ctrl+C)";
            this.c_mniCopyFilePaths.Click += new System.EventHandler(this.mniCopyFilePaths_Click);
            // 
            // c_mniDeleteSelectedFiles
            // 
            this.c_mniDeleteSelectedFiles.Name = "c_mniDeleteSelectedFiles";
            this.c_mniDeleteSelectedFiles.Size = new System.Drawing.Size(207, 22);
            this.c_mniDeleteSelectedFiles.Text = "Delete";
            this.c_mniDeleteSelectedFiles.Click += new System.EventHandler(this.c_mniDeleteSelectedFiles_Click);
            // 
            // c_mniFileProperties
            // 
            this.c_mniFileProperties.Name = "c_mniFileProperties";
            this.c_mniFileProperties.Size = new System.Drawing.Size(207, 22);
            this.c_mniFileProperties.Text = "Properties (Alt+Enter)";
            this.c_mniFileProperties.Click += new System.EventHandler(this.c_mniFileProperties_Click);
            // 
            // SearchableDataGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.c_pnlLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SearchableDataGridView";
            this.Size = new System.Drawing.Size(489, 599);
            this.FontChanged += new System.EventHandler(this.SearchableDataGridView_FontChanged);
            this.c_pnlLayout.ResumeLayout(false);
            this.c_pnlLayout.PerformLayout();
            this.c_SearchPanel.ResumeLayout(false);
            this.c_SearchPanel.PerformLayout();
            this.c_splitContainer.Panel1.ResumeLayout(false);
            this.c_splitContainer.Panel2.ResumeLayout(false);
            this.c_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_grdProjectItemData)).EndInit();
            this.c_mnuContext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid all filtering, sorting, selection and forwarded key presses act on; its column
        /// order and names are used by SortGrid and TagColumnsBasedOnSorting.
        /// </summary>
        private Branovex.Library.WinForms.Controls.DataGridViewAsListView c_grdProjectItemData;
        private System.Windows.Forms.TableLayoutPanel c_pnlLayout;
        private System.Windows.Forms.TextBox c_txtSearchInput;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_clmFilename;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_clmProject;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_clmSearchRelevance;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_clmPath;
        private System.Windows.Forms.ContextMenuStrip c_mnuContext;
        private System.Windows.Forms.ToolStripMenuItem c_mniFileProperties;
        private System.Windows.Forms.ToolStripMenuItem c_mniDeleteSelectedFiles;
        private System.Windows.Forms.ToolStripMenuItem c_mniCopyFilePaths;
        private System.Windows.Forms.ToolStripMenuItem c_mniOpenDesigner;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem c_mniExplore;
        private System.Windows.Forms.ToolStripMenuItem c_mniCommandLine;
        private System.Windows.Forms.ToolStripMenuItem c_mniOpenCodeView;
        private Branovex.Library.WinForms.Controls.Separator c_separatorSortingDisplay;
        /// <summary>
        /// History list control in the top split panel; its entries back the SearchHistory property
        /// and the Ctrl+Shift+Up and Ctrl+Shift+Down keys.
        /// </summary>
        private SearchHistory c_searchHistory;
        private System.Windows.Forms.SplitContainer c_splitContainer;
        private System.Windows.Forms.TableLayoutPanel c_SearchPanel;
        private SortingDisplay c_sortingDisplay;
        private System.Windows.Forms.TextBox c_txtExcludedInput;
        private System.Windows.Forms.Label c_lblExclude;
        /// <summary>
        /// Toggle button that shows or collapses the history panel; it stays disabled until there
        /// is at least one history entry.
        /// </summary>
        private System.Windows.Forms.CheckBox c_chkHistory;

		#endregion
	}

}
