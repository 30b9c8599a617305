/*
 * Provides a fixed-size dialog frame that subclasses fill through the Workspace and ControlBar
 * panels, under a header strip, and links it to a compiled help file. ConnectToHelp must run
 * before the form loads: it resolves the help file path, configures the HelpProvider and stores
 * viewer arguments. OnLoad then uses m_bHelpPersistent to decide whether F1 goes through the
 * HelpProvider, and the Help button opens either a separate hh.exe process or the standard help
 * topic.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Branovex.Library;


namespace Branovex.SonicFileFinder.GUI.Dialogs
{
	/// <summary>
	/// Summary description for StandardConfigurationDialog
	/// </summary>
	public class StandardConfigurationDialog : AutoTitleDialog
	{
		private bool m_bHelpPersistent;
		private string m_strPersistentHelpViewerArguments;
		private string m_strChmFileFullPath ;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label c_lblSeparator;
		private System.Windows.Forms.Panel c_pnlBackground;
		protected System.Windows.Forms.Panel Workspace;
		protected System.Windows.Forms.Panel ControlBar;
		protected Library.WinForms.Controls.FormHeader c_lblHeader;
		protected System.Windows.Forms.Button c_btnHelp;
		private System.Windows.Forms.HelpProvider c_hlpProvider;
		private Panel c_pnlTop;
		private PictureBox pictureBox1;

		#region ConnectToHelp()
		private void ShowPersistentHelp ()
		{
			// Precondition: this is only valid after ConnectToHelp was called with helpPersistent
			// true, because the hh.exe arguments are built there.
			if (! m_bHelpPersistent)
				throw (new ApplicationException ("Internal error: ShowPersistentHelp() called even though HelpPersistent = false"));

			ProcessStartInfo objStartInfo = new ProcessStartInfo ("hh.exe", m_strPersistentHelpViewerArguments);
			objStartInfo.UseShellExecute = true;
			Process.Start (objStartInfo);
			return;
		}


		public void ConnectToHelp (string chmFile, string keywordTopicPath, bool helpPersistent)
		{
			m_bHelpPersistent = helpPersistent;

			// A bare file name such as "Help.chm" has an empty directory part, so it is looked up
			// next to the executing assembly; any other path is made absolute against the current
			// directory.
			if (Path.GetDirectoryName (chmFile).Length == 0 ||
				Path.GetDirectoryName (chmFile) == ".")
			{
				Uri objUri = new Uri (Assembly.GetExecutingAssembly().CodeBase);
				m_strChmFileFullPath = Path.Combine (Path.GetDirectoryName (objUri.LocalPath),
					Path.GetFileName (chmFile));
			}
			else
				m_strChmFileFullPath = Path.GetFullPath (chmFile);

			c_hlpProvider.HelpNamespace = m_strChmFileFullPath;
			c_hlpProvider.SetHelpKeyword (this, keywordTopicPath);
			c_hlpProvider.SetHelpNavigator (this, HelpNavigator.Topic);

			// Example: keyword "html\intro.htm" gives "<full chm path>::html/intro.htm", the
			// file-and-topic form passed to hh.exe.
			m_strPersistentHelpViewerArguments = m_strChmFileFullPath + "::" + keywordTopicPath.Replace ('\\', '/');
		}
		#endregion

		#region Header
		public string Header
		{
			get { return c_lblHeader.HeaderText; }
			set { c_lblHeader.HeaderText = value; }
		}
		#endregion

		#region SetHelpButtonTabIndex()
		protected void SetHelpButtonTabIndex (int index)
		{
			c_btnHelp.TabIndex = index;
		}
		#endregion

		#region HandleHelpButton_Click() - Show Help, if possible
		private void c_btnHelp_Click(object sender, EventArgs e)
		{
			if (m_bHelpPersistent)
			{
				ShowPersistentHelp ();
				return;
			}

			Help.ShowHelp (this, c_hlpProvider.HelpNamespace, HelpNavigator.Topic, c_hlpProvider.GetHelpKeyword (this));
		}
		#endregion

		#region OnLoad() - Switch persistence on or off.
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// F1 is handled by the HelpProvider only when help is not persistent, and calls to
			// ConnectToHelp after Load do not change this.
			c_hlpProvider.SetShowHelp (this, ! m_bHelpPersistent);
		}
		#endregion


		#region Constructor & Destructor
		public StandardConfigurationDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Docked controls are added with the Fill panel first, so the bottom bar, separator and
		/// top panel, docked in reverse order, claim their edges before the background takes the
		/// remaining space.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardConfigurationDialog));
            this.c_lblHeader = new Library.WinForms.Controls.FormHeader();
            this.ControlBar = new System.Windows.Forms.Panel();
            this.c_btnHelp = new System.Windows.Forms.Button();
            this.c_lblSeparator = new System.Windows.Forms.Label();
            this.c_pnlBackground = new System.Windows.Forms.Panel();
            this.Workspace = new System.Windows.Forms.Panel();
            this.c_hlpProvider = new System.Windows.Forms.HelpProvider();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.c_pnlTop = new System.Windows.Forms.Panel();
            this.ControlBar.SuspendLayout();
            this.c_pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.c_pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_lblHeader
            // 
            this.c_lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_lblHeader.GradientBeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.c_lblHeader.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.c_lblHeader.HeaderText = "[HeaderText]";
            this.c_lblHeader.Location = new System.Drawing.Point(0, 0);
            this.c_lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.c_lblHeader.Name = "c_lblHeader";
            this.c_lblHeader.SeparatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(211)))), ((int)(((byte)(21)))));
            this.c_lblHeader.Size = new System.Drawing.Size(622, 40);
            this.c_lblHeader.TabIndex = 0;
            // 
            // ControlBar
            // 
            this.ControlBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ControlBar.Controls.Add(this.c_btnHelp);
            this.ControlBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ControlBar.Location = new System.Drawing.Point(0, 323);
            this.ControlBar.Margin = new System.Windows.Forms.Padding(0);
            this.ControlBar.Name = "ControlBar";
            this.ControlBar.Padding = new System.Windows.Forms.Padding(5, 8, 10, 8);
            this.ControlBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ControlBar.Size = new System.Drawing.Size(622, 39);
            this.ControlBar.TabIndex = 3;
            // 
            // c_btnHelp
            // 
            this.c_btnHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.c_btnHelp.Location = new System.Drawing.Point(537, 8);
            this.c_btnHelp.Name = "c_btnHelp";
            this.c_btnHelp.Size = new System.Drawing.Size(75, 23);
            this.c_btnHelp.TabIndex = 0;
            this.c_btnHelp.Text = "Help";
            this.c_btnHelp.UseVisualStyleBackColor = true;
            this.c_btnHelp.Click += new System.EventHandler(this.c_btnHelp_Click);
            // 
            // c_lblSeparator
            // 
            this.c_lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.c_lblSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c_lblSeparator.Location = new System.Drawing.Point(0, 321);
            this.c_lblSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.c_lblSeparator.Name = "c_lblSeparator";
            this.c_lblSeparator.Size = new System.Drawing.Size(622, 2);
            this.c_lblSeparator.TabIndex = 2;
            // 
            // c_pnlBackground
            // 
            this.c_pnlBackground.BackColor = System.Drawing.Color.White;
            this.c_pnlBackground.Controls.Add(this.Workspace);
            this.c_pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_pnlBackground.Location = new System.Drawing.Point(0, 40);
            this.c_pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.c_pnlBackground.Name = "c_pnlBackground";
            this.c_pnlBackground.Padding = new System.Windows.Forms.Padding(20);
            this.c_pnlBackground.Size = new System.Drawing.Size(622, 281);
            this.c_pnlBackground.TabIndex = 1;
            // 
            // Workspace
            // 
            this.Workspace.BackColor = System.Drawing.Color.White;
            this.Workspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Workspace.Location = new System.Drawing.Point(20, 20);
            this.Workspace.Margin = new System.Windows.Forms.Padding(0);
            this.Workspace.Name = "Workspace";
            this.Workspace.Size = new System.Drawing.Size(582, 241);
            this.Workspace.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(471, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // c_pnlTop
            // 
            this.c_pnlTop.AutoSize = true;
            this.c_pnlTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_pnlTop.Controls.Add(this.pictureBox1);
            this.c_pnlTop.Controls.Add(this.c_lblHeader);
            this.c_pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_pnlTop.Location = new System.Drawing.Point(0, 0);
            this.c_pnlTop.Name = "c_pnlTop";
            this.c_pnlTop.Size = new System.Drawing.Size(622, 40);
            this.c_pnlTop.TabIndex = 5;
            // 
            // StandardConfigurationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 362);
            this.Controls.Add(this.c_pnlBackground);
            this.Controls.Add(this.c_pnlTop);
            this.Controls.Add(this.c_lblSeparator);
            this.Controls.Add(this.ControlBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 350);
            this.Name = "StandardConfigurationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Microsoft® Visual Studio® 2005 8.0.50727.42";
            this.ControlBar.ResumeLayout(false);
            this.c_pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.c_pnlTop.ResumeLayout(false);
            this.c_pnlTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
