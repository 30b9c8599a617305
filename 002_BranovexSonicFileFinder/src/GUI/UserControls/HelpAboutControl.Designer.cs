namespace Branovex.SonicFileFinder.GUI.UserControls
{
  partial class HelpAboutControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.c_lnkAbout = new System.Windows.Forms.LinkLabel();
      this.c_lnkHelp = new System.Windows.Forms.LinkLabel();
      this.c_hlpProvider = new System.Windows.Forms.HelpProvider();
      this.SuspendLayout();
      // 
      // c_lnkAbout
      // 
      this.c_lnkAbout.ActiveLinkColor = System.Drawing.Color.RoyalBlue;
      this.c_lnkAbout.BackColor = System.Drawing.SystemColors.Control;
      this.c_lnkAbout.Dock = System.Windows.Forms.DockStyle.Right;
      this.c_lnkAbout.Image = global::Branovex.SonicFileFinder.Properties.Resources.about;
      this.c_lnkAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.c_lnkAbout.LinkColor = System.Drawing.Color.RoyalBlue;
      this.c_lnkAbout.Location = new System.Drawing.Point(50, 0);
      this.c_lnkAbout.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.c_lnkAbout.Name = "c_lnkAbout";
      this.c_lnkAbout.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
      this.c_lnkAbout.Size = new System.Drawing.Size(60, 17);
      this.c_lnkAbout.TabIndex = 5;
      this.c_lnkAbout.TabStop = true;
      this.c_lnkAbout.Text = "About";
      this.c_lnkAbout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.c_lnkAbout.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
      this.c_lnkAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.c_lnkAbout_LinkClicked);
      // 
      // c_lnkHelp
      // 
      this.c_lnkHelp.ActiveLinkColor = System.Drawing.Color.RoyalBlue;
      this.c_lnkHelp.BackColor = System.Drawing.SystemColors.Control;
      this.c_lnkHelp.Dock = System.Windows.Forms.DockStyle.Right;
      this.c_lnkHelp.Image = global::Branovex.SonicFileFinder.Properties.Resources.help;
      this.c_lnkHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.c_lnkHelp.LinkColor = System.Drawing.Color.RoyalBlue;
      this.c_lnkHelp.Location = new System.Drawing.Point(0, 0);
      this.c_lnkHelp.Margin = new System.Windows.Forms.Padding(40, 0, 3, 0);
      this.c_lnkHelp.Name = "c_lnkHelp";
      this.c_lnkHelp.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
      this.c_lnkHelp.Size = new System.Drawing.Size(50, 17);
      this.c_lnkHelp.TabIndex = 4;
      this.c_lnkHelp.TabStop = true;
      this.c_lnkHelp.Text = "Help";
      this.c_lnkHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.c_lnkHelp.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
      this.c_lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.c_lnkHelp_LinkClicked);
      // 
      // HelpAboutControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.c_lnkHelp);
      this.Controls.Add(this.c_lnkAbout);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.MinimumSize = new System.Drawing.Size(110, 17);
      this.Name = "HelpAboutControl";
      this.Size = new System.Drawing.Size(110, 17);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.LinkLabel c_lnkAbout;
    private System.Windows.Forms.LinkLabel c_lnkHelp;
    private System.Windows.Forms.HelpProvider c_hlpProvider;
  }
}
