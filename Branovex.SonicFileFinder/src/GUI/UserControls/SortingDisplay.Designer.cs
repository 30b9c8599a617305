namespace Branovex.SonicFileFinder.GUI.UserControls
{
	partial class SortingDisplay
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.c_itemContainer = new System.Windows.Forms.FlowLayoutPanel();
			this.c_currentSorting = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// c_itemContainer
			// 
			this.c_itemContainer.AutoSize = true;
			this.c_itemContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.c_itemContainer.Location = new System.Drawing.Point(60, 1);
			this.c_itemContainer.Margin = new System.Windows.Forms.Padding(0);
			this.c_itemContainer.Name = "c_itemContainer";
			this.c_itemContainer.Size = new System.Drawing.Size(0, 0);
			this.c_itemContainer.TabIndex = 0;
			// 
			// c_currentSorting
			// 
			this.c_currentSorting.AutoSize = true;
			this.c_currentSorting.Location = new System.Drawing.Point(0, 0);
			this.c_currentSorting.Margin = new System.Windows.Forms.Padding(0);
			this.c_currentSorting.Name = "c_currentSorting";
			this.c_currentSorting.Padding = new System.Windows.Forms.Padding(3);
			this.c_currentSorting.Size = new System.Drawing.Size(68, 19);
			this.c_currentSorting.TabIndex = 1;
			this.c_currentSorting.Text = "Sort priority:";
			// 
			// SortingDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.c_itemContainer);
			this.Controls.Add(this.c_currentSorting);
			this.Name = "SortingDisplay";
			this.Size = new System.Drawing.Size(68, 19);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.FlowLayoutPanel c_itemContainer;
		private System.Windows.Forms.Label c_currentSorting;
	}
}
