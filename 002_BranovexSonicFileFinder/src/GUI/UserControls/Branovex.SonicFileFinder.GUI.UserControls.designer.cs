namespace Branovex.SonicFileFinder.GUI.UserControls
{
    using System.Runtime.InteropServices;
    
    
    public partial class SearchHistory
    {
        private System.ComponentModel.IContainer components;
        private Branovex.Library.WinForms.Controls.DataGridViewAsListView c_grdHistoryEntries;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_clmIncludedTerms;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_clmSpacer;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_clmExcludedTerms;
        
        [DllImport("User32.dll")]
        private static extern int SendMessage(System.IntPtr hWnd, int iMsg, int wParam, int lParam);

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.c_grdHistoryEntries.RowTemplate.Height = 17;
            this.c_grdHistoryEntries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.c_grdHistoryEntries.ShowCellToolTips = false;
            this.c_grdHistoryEntries.Size = new System.Drawing.Size(341, 155);
            this.c_grdHistoryEntries.StandardTab = true;
            this.c_grdHistoryEntries.TabIndex = 3;
            this.c_grdHistoryEntries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c_grdHistoryEntries_MouseDown);
            this.c_grdHistoryEntries.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c_grdHistoryEntries_MouseUp);
            this.c_grdHistoryEntries.SelectionChanged += new System.EventHandler(this.c_grdHistoryEntries_SelectionChanged);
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
