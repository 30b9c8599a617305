using System;
using EnvDTE;
using EnvDTE80;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Branovex.Library;
using Branovex.Library.IO;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
	/// <summary>
	/// Summary description for SearchHistory.
	/// </summary>
	public partial class SearchHistory : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.BindingSource m_objBindingSource;
		private bool m_allowSelectionEvents;

		private const int WM_KEYDOWN = 256;
		private const int VK_LSHIFT = 160;
		private const int VK_DOWN = 40;
		private const int VK_UP = 38;
		private const int VK_PRIOR = 33;
		private const int VK_NEXT = 34;
		private const int VK_CONTROL = 17;
		private const int WM_CHAR = 258;

		public event EventHandler<SelectedHistoryItemEventArgs> SelectionChanged;
		protected virtual void OnSelectionChanged(SelectedHistoryItemEventArgs e)
		{
			var handler = SelectionChanged;
			if (handler != null) handler(this, e);
		}
		public event EventHandler<HeightChangedEventArgs> HeightChanged;
		protected virtual void OnHeightChanged(HeightChangedEventArgs e)
		{
			var handler = HeightChanged;
			if (handler != null) handler(this, e);
		}

		SearchHistoryEntryList m_lstSearchHistoryItems = new SearchHistoryEntryList();

		int m_MaxNumberOfDisplayedHistoryEntries;
		public int MaxNumberOfDisplayedHistoryEntries
		{
			get
			{
				return m_MaxNumberOfDisplayedHistoryEntries;
			}
			set
			{
				m_MaxNumberOfDisplayedHistoryEntries = value;
				ConfigureDataGridView();
			}
		}
		public int InclusionColumnWidth
		{
			get { return c_clmIncludedTerms.Width; }
			set
			{
				c_clmIncludedTerms.Width = value;
				c_clmIncludedTerms.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			}
		}

		/// <summary>
		/// Set the font of the grid displaying the history entries.
		/// </summary>
		public void SetGridFont(Font font)
		{
			c_grdHistoryEntries.RowsDefaultCellStyle.Font = font;
		}
		public SearchHistoryEntryList SearchHistoryEntries
		{
			get
			{
				return m_lstSearchHistoryItems;
			}
			set
			{
				c_grdHistoryEntries.SuspendLayout();
				m_lstSearchHistoryItems = value == null ? new SearchHistoryEntryList() : value;
				m_objBindingSource = new BindingSource();
				m_objBindingSource.DataSource = m_lstSearchHistoryItems;
				c_grdHistoryEntries.DataSource = m_objBindingSource;
				m_objBindingSource.Sort = "Index DESC";
				ConfigureDataGridView();
				c_grdHistoryEntries.ResumeLayout();
			}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public SearchHistory()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			ConfigureDataGridView();
		}
		void ConfigureDataGridView()
		{
			c_grdHistoryEntries.AutoGenerateColumns = false;

			c_clmExcludedTerms.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			c_clmSpacer.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			c_clmIncludedTerms.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			var height = GetHistoryListHeight();
			OnHeightChanged(new HeightChangedEventArgs(height));
		}
		internal int GetHistoryListHeight()
		{
			var height = 0;
			if (m_lstSearchHistoryItems.Count > 0)
			{
				height = c_grdHistoryEntries.Rows[0].Height * (m_lstSearchHistoryItems.Count > MaxNumberOfDisplayedHistoryEntries
															   ? MaxNumberOfDisplayedHistoryEntries
															   : m_lstSearchHistoryItems.Count);
				height++;  // account for one pixel border lines at the buttom of the grid.
			}
			return height;
		}

		/// <summary>
		/// Sets the data grid selection to the next or previous history entry item.
		/// </summary>
		/// <param name="selectNext">If true, the next history entry is selected, otherwise it is the previous entry.</param>
		private void SelectHistoryEntry(bool selectNext)
		{
			m_allowSelectionEvents = true;

			if (c_grdHistoryEntries.Rows.Count > 0)
			{
				if (c_grdHistoryEntries.SelectedRows.Count == 0)
					c_grdHistoryEntries.Rows[0].Selected = true;
				else
				{
					var currentSelectionIndex = c_grdHistoryEntries.SelectedRows[0].Index;

					if (selectNext)
					{
						// move the selection down
						if (currentSelectionIndex < c_grdHistoryEntries.Rows.Count - 1)
							c_grdHistoryEntries.Rows[++currentSelectionIndex].Selected = true;
					}
					else
					{
						// move the selection up
						if (currentSelectionIndex > 0)
							c_grdHistoryEntries.Rows[--currentSelectionIndex].Selected = true;
					}
				}
			}
			m_allowSelectionEvents = false;
		}

		/// <summary>
		/// Event Handler for the SelectionChanged event of the history data grid.
		/// </summary>
		private void c_grdHistoryEntries_SelectionChanged(object sender, EventArgs e)
		{
			if (c_grdHistoryEntries.SelectedRows.Count > 0)
			{
				if (m_allowSelectionEvents)
				{
					var entry = c_grdHistoryEntries.SelectedRows[0].DataBoundItem as SearchHistoryEntry;

					// Make sure the grid doesn't remain scrolled up but is properly scrolled to the last entry.
					if(c_grdHistoryEntries.Height > 0)
						c_grdHistoryEntries.FirstDisplayedScrollingRowIndex = c_grdHistoryEntries.SelectedRows[0].Index;

					var argument = new SelectedHistoryItemEventArgs(entry);
					OnSelectionChanged(argument);
				}
				else
				{
					c_grdHistoryEntries.ClearSelection();
				}
			}
		}
		private void c_grdHistoryEntries_MouseDown(object sender, MouseEventArgs e)
		{
			m_allowSelectionEvents = true;
		}
		private void c_grdHistoryEntries_MouseUp(object sender, MouseEventArgs e)
		{
			m_allowSelectionEvents = false;
		}
		public void FocusHistoryEntry(string includedTerms, string excludedTerms)
		{
			m_allowSelectionEvents = false;

			if (SearchEntryExists(includedTerms, excludedTerms))
			{
				foreach (DataGridViewRow row in c_grdHistoryEntries.Rows)
				{
					var historyEntry = row.DataBoundItem as SearchHistoryEntry;
					if (historyEntry != null && historyEntry.IncludedTerms == includedTerms
					    && historyEntry.ExcludedTerms == excludedTerms)
					{
						c_grdHistoryEntries.CurrentCell = row.Cells[0];
					}
				}
			}
			else
			{
				c_grdHistoryEntries.ClearSelection();
			}
			m_allowSelectionEvents = true;
		}
		public void AddEntry(string includedTerms, string excludedTerms)
		{
			m_lstSearchHistoryItems.Add(new SearchHistoryEntry(includedTerms, excludedTerms, m_lstSearchHistoryItems.Count ));
			ConfigureDataGridView();
		}

		/// <summary>
		/// Selects the next history entry in the data grid.
		/// </summary>
		public void SelectNextEntry()
		{
			SelectHistoryEntry(true);
		}
		/// <summary>
		/// Selects the previous history entry in the data grid.
		/// </summary>
		public void SelectPreviousEntry()
		{
			SelectHistoryEntry(false);
		}

		internal bool SearchEntryExists(string includedTerms, string excludedTerms)
		{
			if (SearchHistoryEntries != null)
			{
				foreach (var entry in SearchHistoryEntries)
				{
					if (entry.IncludedTerms == includedTerms && entry.ExcludedTerms == excludedTerms)
						return true;
				}
			}

			return false;
		}

	}
	public class SelectedHistoryItemEventArgs : EventArgs
	{
		private readonly SearchHistoryEntry m_historyEntry;
		public SearchHistoryEntry SelectedHistoryItem { get { return m_historyEntry; } }

		public SelectedHistoryItemEventArgs(SearchHistoryEntry historyEntry)
		{
			m_historyEntry = historyEntry;
		}
	}

	public class SelectedProjectItemsEventArgs : EventArgs
	{
		private ProjectItemDataList m_lstSelectedProjectItems;
		private Keys m_ePressedKeys;

        /// <summary>
        /// Gets or sets the selected project items.
        /// </summary>
        public ProjectItemDataList SelectedProjectItems { get { return m_lstSelectedProjectItems; } set { m_lstSelectedProjectItems = value; } }
		public Keys PressedKeys { get { return m_ePressedKeys; } set { m_ePressedKeys = value; } }
	    public bool OpenInCodeView { get; set; }

	    public SelectedProjectItemsEventArgs(ProjectItemDataList selectedProjectItems, bool openInCodeView)
            : this(selectedProjectItems, Keys.None, openInCodeView)
		{ }
        public SelectedProjectItemsEventArgs(ProjectItemDataList selectedProjectItems, Keys pressedKeys, bool openInCodeView)
		{
			m_lstSelectedProjectItems = selectedProjectItems;
			m_ePressedKeys = pressedKeys;
		    OpenInCodeView = openInCodeView;
		}
        public SelectedProjectItemsEventArgs(ProjectItemData selectedProjectItem, Keys pressedKeys, bool openInCodeView)
		{
			m_lstSelectedProjectItems = new ProjectItemDataList();
			m_lstSelectedProjectItems.Add(selectedProjectItem);
			m_ePressedKeys = pressedKeys;
            OpenInCodeView = openInCodeView;
		}
	}

	public class SonicFileFinder : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private SearchableDataGridView c_SearchableDataGrid;
        public ProjectItemDataList ProjectItems { get { return c_SearchableDataGrid.ProjectItems; } set { c_SearchableDataGrid.ProjectItems = value; } }

		public SonicFileFinder()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.c_SearchableDataGrid = new SearchableDataGridView();
            this.SuspendLayout();
            // 
            // c_SearchableDataGrid
            // 
            this.c_SearchableDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_SearchableDataGrid.Location = new System.Drawing.Point(0, 0);
            this.c_SearchableDataGrid.Name = "c_SearchableDataGrid";
            this.c_SearchableDataGrid.Size = new System.Drawing.Size(570, 317);
            this.c_SearchableDataGrid.TabIndex = 0;
            // 
            // SonicFileFinder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.c_SearchableDataGrid);
            this.Name = "SonicFileFinder";
            this.Size = new System.Drawing.Size(570, 317);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
