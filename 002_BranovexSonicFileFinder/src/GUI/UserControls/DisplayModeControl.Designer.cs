namespace Branovex.SonicFileFinder.GUI.UserControls
{
  partial class DisplayModeControl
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
      this.c_grpDisplayMode = new System.Windows.Forms.GroupBox();
      this.c_rbnToolWindow = new System.Windows.Forms.RadioButton();
      this.c_rbnPopupWindow = new System.Windows.Forms.RadioButton();
      this.c_grpDisplayMode.SuspendLayout();
      this.SuspendLayout();
      // 
      // c_grpDisplayMode
      // 
      this.c_grpDisplayMode.BackColor = System.Drawing.Color.Transparent;
      this.c_grpDisplayMode.Controls.Add(this.c_rbnToolWindow);
      this.c_grpDisplayMode.Controls.Add(this.c_rbnPopupWindow);
      this.c_grpDisplayMode.Location = new System.Drawing.Point(0, 0);
      this.c_grpDisplayMode.Margin = new System.Windows.Forms.Padding(0);
      this.c_grpDisplayMode.Name = "c_grpDisplayMode";
      this.c_grpDisplayMode.Size = new System.Drawing.Size(269, 47);
      this.c_grpDisplayMode.TabIndex = 3;
      this.c_grpDisplayMode.TabStop = false;
      this.c_grpDisplayMode.Text = "Window Mode: Display the SonicFileFinder dialog...";
      // 
      // c_rbnToolWindow
      // 
      this.c_rbnToolWindow.AutoSize = true;
      this.c_rbnToolWindow.Location = new System.Drawing.Point(120, 19);
      this.c_rbnToolWindow.Name = "c_rbnToolWindow";
      this.c_rbnToolWindow.Size = new System.Drawing.Size(95, 17);
      this.c_rbnToolWindow.TabIndex = 2;
      this.c_rbnToolWindow.TabStop = true;
      this.c_rbnToolWindow.Text = "as tool window";
      this.c_rbnToolWindow.UseVisualStyleBackColor = true;
      this.c_rbnToolWindow.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // c_rbnPopupWindow
      // 
      this.c_rbnPopupWindow.AutoSize = true;
      this.c_rbnPopupWindow.Location = new System.Drawing.Point(6, 19);
      this.c_rbnPopupWindow.Name = "c_rbnPopupWindow";
      this.c_rbnPopupWindow.Size = new System.Drawing.Size(108, 17);
      this.c_rbnPopupWindow.TabIndex = 1;
      this.c_rbnPopupWindow.TabStop = true;
      this.c_rbnPopupWindow.Text = "as popup window";
      this.c_rbnPopupWindow.UseVisualStyleBackColor = true;
      this.c_rbnPopupWindow.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // DisplayModeControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.c_grpDisplayMode);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "DisplayModeControl";
      this.Size = new System.Drawing.Size(269, 47);
      this.c_grpDisplayMode.ResumeLayout(false);
      this.c_grpDisplayMode.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox c_grpDisplayMode;
    private System.Windows.Forms.RadioButton c_rbnToolWindow;
    private System.Windows.Forms.RadioButton c_rbnPopupWindow;
  }
}
