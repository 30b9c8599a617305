/*
 * Shows the final setup page: when the form loads, a read-only rich text box displays summary text
 * taken from resources. The Finish button, which is also the accept button, closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI.Dialogs
{
	/// <summary>
	/// Summary of the configuration settings chosen by the user.
	/// </summary>
	public class InstallationSummaryDialog : StandardConfigurationDialog
	{
		private System.Windows.Forms.Button c_btnFinish;
		private Branovex.Library.WinForms.Controls.ReadOnlyRichTextBox c_txtSummary;

		private System.ComponentModel.IContainer components = null;

		private void c_btnFinish_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Put the help button behind the finish button in the tab order.
			SetHelpButtonTabIndex(c_btnFinish.TabIndex + 1);

			// Show the summary.
			c_txtSummary.Rtf = Properties.Resources.InstallationSummary;
		}
		public InstallationSummaryDialog()
		{
			InitializeComponent();

			ConnectToHelp("SonicFileFinder.chm", @"htm\General\overview.htm", true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The summary box was given this container when it was built, so it is disposed here
			// along with the container.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Finish gets tab index 0 and help gets 1; OnLoad later sets help to Finish's 0 plus 1,
		/// which gives the same order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallationSummaryDialog));
			this.c_btnFinish = new System.Windows.Forms.Button();
			this.c_txtSummary = new Branovex.Library.WinForms.Controls.ReadOnlyRichTextBox(this.components);
			this.Workspace.SuspendLayout();
			this.ControlBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// Workspace
			// 
			this.Workspace.Controls.Add(this.c_txtSummary);
			this.Workspace.Size = new System.Drawing.Size(582, 262);
			// 
			// ControlBar
			// 
			this.ControlBar.Controls.Add(this.c_btnFinish);
			this.ControlBar.Location = new System.Drawing.Point(0, 344);
			this.ControlBar.Controls.SetChildIndex(this.c_btnHelp, 0);
			this.ControlBar.Controls.SetChildIndex(this.c_btnFinish, 0);
			// 
			// c_lblHeader
			// 
			this.c_lblHeader.HeaderText = "Setup complete";
			// 
			// c_btnHelp
			// 
			this.c_btnHelp.TabIndex = 1;
			// 
			// c_btnFinish
			// 
			this.c_btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.c_btnFinish.Location = new System.Drawing.Point(456, 8);
			this.c_btnFinish.Name = "c_btnFinish";
			this.c_btnFinish.Size = new System.Drawing.Size(75, 23);
			this.c_btnFinish.TabIndex = 0;
			this.c_btnFinish.Text = "Finish";
			this.c_btnFinish.UseVisualStyleBackColor = true;
			this.c_btnFinish.Click += new System.EventHandler(this.c_btnFinish_Click);
			// 
			// c_txtSummary
			// 
			this.c_txtSummary.BackColor = System.Drawing.Color.White;
			this.c_txtSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.c_txtSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_txtSummary.EnableTextSelection = false;
			this.c_txtSummary.Location = new System.Drawing.Point(0, 0);
			this.c_txtSummary.Name = "c_txtSummary";
			this.c_txtSummary.Size = new System.Drawing.Size(582, 262);
			this.c_txtSummary.TabIndex = 0;
			this.c_txtSummary.Text = "";
			// 
			// InstallationSummaryDialog
			// 
			this.AcceptButton = this.c_btnFinish;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(622, 383);
			this.Header = "Setup complete";
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "InstallationSummaryDialog";
			this.Text = "SonicFileFinder 0.5";
			this.Workspace.ResumeLayout(false);
			this.ControlBar.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
