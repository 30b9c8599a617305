namespace Branovex.SonicFileFinder.GUI.UserControls
{
	partial class SortingDisplayItem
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
			this.c_label = new System.Windows.Forms.Label();
			this.c_direction = new System.Windows.Forms.Label();
			this.c_container = new System.Windows.Forms.FlowLayoutPanel();
			this.c_separator = new System.Windows.Forms.Label();
			this.c_container.SuspendLayout();
			this.SuspendLayout();
			// 
			// c_label
			// 
			this.c_label.AutoSize = true;
			this.c_label.Location = new System.Drawing.Point(0, 0);
			this.c_label.Margin = new System.Windows.Forms.Padding(0);
			this.c_label.Name = "c_label";
			this.c_label.Size = new System.Drawing.Size(35, 13);
			this.c_label.TabIndex = 0;
			this.c_label.Text = "label1";
			this.c_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// c_direction
			// 
			this.c_direction.AutoSize = true;
			this.c_direction.Image = global::Branovex.SonicFileFinder.Properties.Resources.desc;
			this.c_direction.Location = new System.Drawing.Point(35, 0);
			this.c_direction.Margin = new System.Windows.Forms.Padding(0);
			this.c_direction.Name = "c_direction";
			this.c_direction.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.c_direction.Size = new System.Drawing.Size(15, 13);
			this.c_direction.TabIndex = 1;
			this.c_direction.Text = " ";
			this.c_direction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// c_container
			// 
			this.c_container.AutoSize = true;
			this.c_container.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.c_container.Controls.Add(this.c_label);
			this.c_container.Controls.Add(this.c_direction);
			this.c_container.Controls.Add(this.c_separator);
			this.c_container.Location = new System.Drawing.Point(0, 0);
			this.c_container.Margin = new System.Windows.Forms.Padding(0);
			this.c_container.Name = "c_container";
			this.c_container.Size = new System.Drawing.Size(57, 13);
			this.c_container.TabIndex = 2;
			// 
			// c_separator
			// 
			this.c_separator.AutoSize = true;
			this.c_separator.Image = global::Branovex.SonicFileFinder.Properties.Resources.arrow;
			this.c_separator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.c_separator.Location = new System.Drawing.Point(50, 0);
			this.c_separator.Margin = new System.Windows.Forms.Padding(0);
			this.c_separator.Name = "c_separator";
			this.c_separator.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
			this.c_separator.Size = new System.Drawing.Size(7, 13);
			this.c_separator.TabIndex = 2;
			this.c_separator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SortingDisplayItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.c_container);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 0, 3);
			this.Name = "SortingDisplayItem";
			this.Size = new System.Drawing.Size(57, 13);
			this.c_container.ResumeLayout(false);
			this.c_container.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label c_label;
		private System.Windows.Forms.Label c_direction;
		private System.Windows.Forms.FlowLayoutPanel c_container;
		private System.Windows.Forms.Label c_separator;
	}
}
