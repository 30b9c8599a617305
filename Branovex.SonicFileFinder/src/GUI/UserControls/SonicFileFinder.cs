/*
 * Wraps a searchable grid that fills the whole control and passes the ProjectItems list straight
 * through to it.
 */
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
	public class SonicFileFinder : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private SearchableDataGridView c_SearchableDataGrid;
        /// <summary>
        /// No copy is kept here; get and set both reach the grid made in InitializeComponent.
        /// </summary>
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
			// The components container is released only when disposing is true, while base.Dispose
			// runs in both cases.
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
