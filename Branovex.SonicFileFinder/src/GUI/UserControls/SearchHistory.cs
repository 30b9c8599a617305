using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
	/// <summary>
	/// This user control presents the search history in a grid.
	/// Summary description for SearchHistory.
	/// </summary>
	public class SearchHistory : UserControl
	{
		SearchHistoryEntryList m_lstSearchHistoryItems = new SearchHistoryEntryList();
		bool m_allowSelectionEvents;
		BindingSource m_objBindingSource;
		public event EventHandler<SelectedHistoryItemEventArgs> SelectionChanged;
		public event EventHandler<HeightChangedEventArgs> HeightChanged;
		
		private const int WM_KEYDOWN = 0x100;
		private const int VK_LSHIFT = 0xA0;
		private const int VK_DOWN = 0x28;
		private const int VK_UP = 0x26;
		private const int VK_PRIOR = 0x21;
		private const int VK_NEXT = 0x22;
		private const int VK_CONTROL = 0x0011; // CTRL key
		private const int WM_CHAR = 0x0102;

		[DllImport("User32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(IntPtr hWnd, int iMsg, int wParam, int lParam);

		int m_MaxNumberOfDisplayedHistoryEntries;

		private System.ComponentModel.IContainer components = null;
		private Branovex.Library.WinForms.Controls.DataGridViewAsListView c_grdHistoryEntries;
		private DataGridViewTextBoxColumn c_clmIncludedTerms;
		private DataGridViewTextBoxColumn c_clmSpacer;
		private DataGridViewTextBoxColumn c_clmExcludedTerms;

		/// <summary>
		/// Default constructor
		/// </summary>
		public SearchHistory()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			ConfigureDataGridView();
		}

		/// <summary>
		/// returns the total height of the search history list. This is the number of items
		/// times the item height.
		/// </summary>
		/// <returns>an integer value providing the space requirement in pixels</returns>
		/// <remarks>does not include borders.</remarks>
		internal int GetHistoryListHeight()
		{
			int result = 0;
			// An empty grid returns 0 and never touches Rows[0], which would throw when there are
			// no rows (also while the list is not yet bound to the grid).
			if (c_grdHistoryEntries.Rows.Count > 0)
			{
				int listItemHeight = c_grdHistoryEntries.Rows[0].Height;
				// This shows at most MaxNumberOfDisplayedHistoryEntries rows, or every row when
				// that value is zero or less. Row 0's height stands in for all rows. For example,
				// with 17 px rows, 8 entries and a maximum of 5, the result is 17 * 5 + 1 = 86.
				result = listItemHeight * (MaxNumberOfDisplayedHistoryEntries > 0 && m_lstSearchHistoryItems.Count > MaxNumberOfDisplayedHistoryEntries ? MaxNumberOfDisplayedHistoryEntries : m_lstSearchHistoryItems.Count);

				result += 1; // always one pixel too small
				// account for one pixel border lines at the buttom of the grid.
			}
			return result;
		}

		/// <summary>
		/// sets the font to use in the grid (a specialized user control)
		/// Set the font of the grid displaying the history entries.
		/// </summary>
		/// <param name="font">a Font object</param>
		public void SetGridFont(System.Drawing.Font font)
		{
			c_grdHistoryEntries.RowsDefaultCellStyle.Font = font;
			// Mono sizes no rows by AutoSizeRowsMode: the height .NET gives the first row (text, margins, borders).
			c_grdHistoryEntries.RowTemplate.Height = TextRenderer.MeasureText(" ", font).Height + 5;
			foreach (DataGridViewRow row in c_grdHistoryEntries.Rows) row.Height = c_grdHistoryEntries.RowTemplate.Height;
		}

		/// <summary>
		/// The max number of displayed history entries; can be '0' or less to show all available entries.
		/// </summary>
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

		/// <summary>
		/// a workaround necessary because at design time in VS2010 pro we are unable to change the column width.
		/// </summary>
		/// <param name="width">the total width of the inclusion column</param>
		/// <remarks>existing entries should however be resized if the width is changed.</remarks>
		public int InclusionColumnWidth
		{
			get
			{
				return c_clmIncludedTerms.Width;
			}
			set
			{
				c_clmIncludedTerms.Width = value;
				// The auto-size mode is set to None so the width just assigned stays as set;
				// ConfigureDataGridView keeps it.
				c_clmIncludedTerms.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			}
		}

		/// <summary>
		/// selects a known history entry. If the entry is not known the original state is maintained.
		/// </summary>
		/// <param name="includedTerms">the included terms of the history item</param>
		/// <param name="excludedTerms">the excluded terms of the history item</param>
		public void FocusHistoryEntry(string includedTerms, string excludedTerms)
		{
			// The SelectionChanged handler is detached while CurrentCell moves, so the row is
			// selected without SelectionChanged being raised: the caller is not told. Afterwards the
			// flag is as it was, so a selection that data binding makes later (the re-sort after
			// AddEntry) is not taken for the user's.
			bool allowSelectionEvents = m_allowSelectionEvents;
			m_allowSelectionEvents = false; // deactivate events temporarily to avoid that the user control is reset unintentionally.
			if (SearchEntryExists(includedTerms, excludedTerms))
			{
				// Every row is scanned, so if the same terms appear more than once, the last
				// matching row in display order becomes current.
				foreach (DataGridViewRow row in c_grdHistoryEntries.Rows)
				{
					// The 'as' cast yields null for a row bound to some other type, and the null
					// check then skips that row.
					SearchHistoryEntry item = row.DataBoundItem as SearchHistoryEntry; // will return null if another type of row is returned.
					if (item != null && item.IncludedTerms == includedTerms && item.ExcludedTerms == excludedTerms)
					{
						c_grdHistoryEntries.SelectionChanged -= new System.EventHandler(this.grdHistoryEntries_SelectionChanged);
						c_grdHistoryEntries.CurrentCell = row.Cells[0];
						c_grdHistoryEntries.SelectionChanged += new System.EventHandler(this.grdHistoryEntries_SelectionChanged);
					}
				}
			}
			else
				c_grdHistoryEntries.ClearSelection();
			m_allowSelectionEvents = allowSelectionEvents;
		}

		/// <summary>
		/// allows an external entity to insert a new search history item
		/// </summary>
		/// <param name="includedTerms"></param>
		/// <param name="excludedTerms"></param>
		public void AddEntry(string includedTerms, string excludedTerms)
		{
			// Count is used as a growing Index, which the Index DESC sort relies on to show the
			// newest entry first.
			m_lstSearchHistoryItems.Add(new SearchHistoryEntry(includedTerms, excludedTerms, m_lstSearchHistoryItems.Count));
			ConfigureDataGridView();
		}

		/// <summary>
		/// selects the next history entry - will do nothing if at the end of the history buffer
		/// Selects the next history entry in the data grid.
		/// </summary>
		public void SelectNextEntry()
		{
			SelectHistoryEntry(true);
		}

		/// <summary>
		/// selects the next history entry - will do nothing if at the start of the history buffer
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
				foreach (SearchHistoryEntry item in SearchHistoryEntries)
				{
					if (item.IncludedTerms == includedTerms && item.ExcludedTerms == excludedTerms)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// attempts to select the next or previous history entry - does nothing if we are already on the last or first entry
		/// Sets the data grid selection to the next or previous history entry item.
		/// </summary>
		/// <param name="selectNext">If true, the next history entry is selected, otherwise it is the previous entry.</param>
		private void SelectHistoryEntry(bool selectNext)
		{
			// The flag is opened for the duration of this call so the grid's SelectionChanged
			// handler scrolls to the row and raises SelectionChanged. The flag is closed again
			// afterwards.
			m_allowSelectionEvents = true;
			if (c_grdHistoryEntries.Rows.Count > 0)
			{
				if (c_grdHistoryEntries.SelectedRows.Count == 0)
				{ // nothing is selected, in this case we select the top row
					// Row 0 holds the newest entry because of the Index DESC sort.
					c_grdHistoryEntries.Rows[0].Selected = true;
				}
				else
				{
					int index = c_grdHistoryEntries.SelectedRows[0].Index;
					if (selectNext)
					{
						// move the selection down
						if (index < c_grdHistoryEntries.Rows.Count - 1)
							c_grdHistoryEntries.Rows[++index].Selected = true;
					}
					else
					{ // select previous
						// move the selection up
						if (index > 0)
							c_grdHistoryEntries.Rows[--index].Selected = true;
					}
				}
			}
			m_allowSelectionEvents = false;
		}

		/// <summary>
		/// assigns the search history entries to the grdHistoryEntries control
		/// </summary>
		public SearchHistoryEntryList SearchHistoryEntries
		{
			get
			{
				return m_lstSearchHistoryItems;
			}
			set
			{
				c_grdHistoryEntries.SuspendLayout();
				// A null value is replaced with an empty list, so the other members can use
				// m_lstSearchHistoryItems without a null check.
				m_lstSearchHistoryItems = value ?? new SearchHistoryEntryList();
				m_objBindingSource = new BindingSource();
				m_objBindingSource.DataSource = m_lstSearchHistoryItems;
				// The grid must be bound before Sort is set so that the sorted view is the one
				// displayed.
				c_grdHistoryEntries.DataSource = m_objBindingSource;
				// Sorting on Index descending puts the newest entry in row 0. AddEntry gives each
				// entry the list count as its Index, so the entry added last has the highest Index
				// and is shown first.
				m_objBindingSource.Sort = "Index DESC"; // ensures that the last added item is the first one.
				ConfigureDataGridView();
				c_grdHistoryEntries.ResumeLayout();
			}
		}

		/// <summary>
		/// This method sets the column auto-size modes and raises HeightChanged with the current
		/// required height. It runs on construction, when entries are added, when the list is
		/// replaced, and when the maximum changes.
		/// </summary>
		private void ConfigureDataGridView()
		{
			c_grdHistoryEntries.AutoGenerateColumns = false; // we are specifying the column layout ourselves
			c_clmExcludedTerms.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			c_clmSpacer.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			// The Included column fills the grid until InclusionColumnWidth sets its width (mode
			// None), which is kept.
			if (c_clmIncludedTerms.AutoSizeMode != DataGridViewAutoSizeColumnMode.None)
				c_clmIncludedTerms.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			int requiredHeight = GetHistoryListHeight();
			OnHeightChanged(new HeightChangedEventArgs(requiredHeight));
		}
		/// <summary>
		/// Event Handler for the SelectionChanged event of the history data grid.
		/// </summary>
		private void grdHistoryEntries_SelectionChanged(object sender, EventArgs e)
		{
			if (c_grdHistoryEntries.SelectedRows.Count > 0)
			{
				// Only mouse clicks (between MouseDown and MouseUp) and SelectHistoryEntry set
				// this flag. Any other selection, including one made by data binding, is cleared
				// below, so the caller never receives SelectionChanged for it.
				if (m_allowSelectionEvents)
				{ // only react to this event if the user initiated the selection
					SearchHistoryEntry selectedEntry = c_grdHistoryEntries.SelectedRows[0].DataBoundItem as SearchHistoryEntry; // we only allow single selection
					// A grid with zero height has no room to display a row, so
					// FirstDisplayedScrollingRowIndex is not set in that case.
					// Make sure the grid doesn't remain scrolled up but is properly scrolled to the last entry.
					if (c_grdHistoryEntries.Height > 0)
						c_grdHistoryEntries.FirstDisplayedScrollingRowIndex = c_grdHistoryEntries.SelectedRows[0].Index;
					OnSelectionChanged(new SelectedHistoryItemEventArgs(selectedEntry));
				}
				else
				{
					c_grdHistoryEntries.ClearSelection(); // the user is not allowed to change the history
				}
			}
		}

		/// <summary>
		/// The flag is opened for the duration of a click so that a selection made with the mouse
		/// counts as user-initiated.
		/// </summary>
		private void grdHistoryEntries_MouseDown(object sender, MouseEventArgs e)
		{
			m_allowSelectionEvents = true;
		}

		private void grdHistoryEntries_MouseUp(object sender, MouseEventArgs e)
		{
			m_allowSelectionEvents = false;
		}

		protected virtual void OnSelectionChanged(SelectedHistoryItemEventArgs e)
		{
			var handler = this.SelectionChanged;
			if (handler != null)
				handler(this, e);
		}
		/// <summary>
		/// raises the height changed event
		/// </summary>
		/// <param name="e">the event arguments</param>
		protected virtual void OnHeightChanged(HeightChangedEventArgs e)
		{
			var handler = this.HeightChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.c_grdHistoryEntries = new Branovex.Library.WinForms.Controls.DataGridViewAsListView(this.components);
			this.c_clmIncludedTerms = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.c_clmSpacer = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.c_clmExcludedTerms = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.c_grdHistoryEntries)).BeginInit();
			this.SuspendLayout();
			// 
			// c_grdHistoryEntries
			// 
			this.c_grdHistoryEntries.AllowUserToAddRows = false;
			this.c_grdHistoryEntries.AllowUserToDeleteRows = false;
			this.c_grdHistoryEntries.AllowUserToResizeRows = false;
			this.c_grdHistoryEntries.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			this.c_grdHistoryEntries.BackgroundColor = System.Drawing.Color.White;
			this.c_grdHistoryEntries.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.c_grdHistoryEntries.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.YellowGreen;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(2);
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.c_grdHistoryEntries.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.c_grdHistoryEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.c_grdHistoryEntries.ColumnHeadersVisible = false;
			this.c_grdHistoryEntries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.c_clmIncludedTerms,
			this.c_clmSpacer,
			this.c_clmExcludedTerms});
			this.c_grdHistoryEntries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_grdHistoryEntries.EnableHeadersVisualStyles = false;
			this.c_grdHistoryEntries.GridColor = System.Drawing.SystemColors.Window;
			this.c_grdHistoryEntries.Location = new System.Drawing.Point(0, 0);
			this.c_grdHistoryEntries.Margin = new System.Windows.Forms.Padding(0);
			this.c_grdHistoryEntries.MultiSelect = false;
			this.c_grdHistoryEntries.Name = "c_grdHistoryEntries";
			this.c_grdHistoryEntries.ReadOnly = true;
			this.c_grdHistoryEntries.RowHeadersVisible = false;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.c_grdHistoryEntries.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.c_grdHistoryEntries.RowTemplate.Height = 19;
			this.c_grdHistoryEntries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.c_grdHistoryEntries.ShowCellToolTips = false;
			this.c_grdHistoryEntries.Size = new System.Drawing.Size(341, 155);
			this.c_grdHistoryEntries.StandardTab = true;
			this.c_grdHistoryEntries.TabIndex = 3;
			this.c_grdHistoryEntries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdHistoryEntries_MouseDown);
			this.c_grdHistoryEntries.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdHistoryEntries_MouseUp);
			this.c_grdHistoryEntries.SelectionChanged += new System.EventHandler(this.grdHistoryEntries_SelectionChanged);
			// 
			// c_clmIncludedTerms
			// 
			this.c_clmIncludedTerms.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.c_clmIncludedTerms.DataPropertyName = "IncludedTerms";
			this.c_clmIncludedTerms.HeaderText = "";
			this.c_clmIncludedTerms.Name = "c_clmIncludedTerms";
			this.c_clmIncludedTerms.ReadOnly = true;
			this.c_clmIncludedTerms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// c_clmSpacer
			// 
			this.c_clmSpacer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.c_clmSpacer.DataPropertyName = "SpacerText";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.c_clmSpacer.DefaultCellStyle = dataGridViewCellStyle3;
			this.c_clmSpacer.HeaderText = "";
			this.c_clmSpacer.Name = "c_clmSpacer";
			this.c_clmSpacer.ReadOnly = true;
			this.c_clmSpacer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.c_clmSpacer.Width = 60;
			// 
			// c_clmExcludedTerms
			// 
			this.c_clmExcludedTerms.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.c_clmExcludedTerms.DataPropertyName = "ExcludedTerms";
			this.c_clmExcludedTerms.HeaderText = "";
			this.c_clmExcludedTerms.Name = "c_clmExcludedTerms";
			this.c_clmExcludedTerms.ReadOnly = true;
			this.c_clmExcludedTerms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// SearchHistory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.c_grdHistoryEntries);
			this.Name = "SearchHistory";
			this.Size = new System.Drawing.Size(341, 155);
			((System.ComponentModel.ISupportInitialize)(this.c_grdHistoryEntries)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
