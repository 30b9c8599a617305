/*
 * Configures the keystroke-aware grid to look and act like a read-only list. It hides row headers,
 * blocks the user from adding, deleting or resizing rows, selects whole rows, and draws grid lines
 * in the window color so they blend in. Tab leaves the grid instead of moving between cells. Row
 * painting drops the focus rectangle, so the selected row shows only its highlight.
 */
using System.Windows.Forms;

namespace Branovex.Library.WinForms.Controls
{
    /// <summary>
    /// Summary description for DataGridViewAsListView.
    /// </summary>
    public class DataGridViewAsListView : DataGridViewWithKeystrokes
    {
        private System.ComponentModel.Container components = null;

        public DataGridViewAsListView()
        {
            InitializeComponent();

            RowHeadersVisible = false;
            
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            GridColor = System.Drawing.SystemColors.Window;
            ReadOnly = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            StandardTab = true;
        }

        public DataGridViewAsListView(System.ComponentModel.IContainer container)
            : this()
        {
            // The container adopts the grid, so disposing the container also disposes this grid.
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

		#region Overrides

        /// <summary>
        /// Clears only the Focus flag from the parts to paint before the base raises RowPrePaint,
        /// so handlers see the reduced set while backgrounds and contents still draw.
        /// </summary>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            //hide the focus rectangle
            e.PaintParts &= ~DataGridViewPaintParts.Focus;

            base.OnRowPrePaint(e);
        }
		#endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
	}
}
