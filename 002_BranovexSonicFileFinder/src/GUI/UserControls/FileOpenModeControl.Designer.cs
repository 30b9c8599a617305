namespace Branovex.SonicFileFinder.GUI.UserControls
{
  partial class FileOpenModeControl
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
      this.c_grpFileOpenMode = new System.Windows.Forms.GroupBox();
      this.c_rbnCodeView = new System.Windows.Forms.RadioButton();
      this.c_rbnDesignerView = new System.Windows.Forms.RadioButton();
      this.c_grpFileOpenMode.SuspendLayout();
      this.SuspendLayout();
      // 
      // c_grpFileOpenMode
      // 
      this.c_grpFileOpenMode.BackColor = System.Drawing.Color.Transparent;
      this.c_grpFileOpenMode.Controls.Add(this.c_rbnCodeView);
      this.c_grpFileOpenMode.Controls.Add(this.c_rbnDesignerView);
      this.c_grpFileOpenMode.Location = new System.Drawing.Point(0, 0);
      this.c_grpFileOpenMode.Margin = new System.Windows.Forms.Padding(0);
      this.c_grpFileOpenMode.Name = "c_grpFileOpenMode";
      this.c_grpFileOpenMode.Size = new System.Drawing.Size(226, 47);
      this.c_grpFileOpenMode.TabIndex = 3;
      this.c_grpFileOpenMode.TabStop = false;
      this.c_grpFileOpenMode.Text = "File Open Mode: Open files by default in...";
      // 
      // c_rbnCodeView
      // 
      this.c_rbnCodeView.AutoSize = true;
      this.c_rbnCodeView.Location = new System.Drawing.Point(109, 19);
      this.c_rbnCodeView.Name = "c_rbnCodeView";
      this.c_rbnCodeView.Size = new System.Drawing.Size(74, 17);
      this.c_rbnCodeView.TabIndex = 2;
      this.c_rbnCodeView.TabStop = true;
      this.c_rbnCodeView.Text = "code view";
      this.c_rbnCodeView.UseVisualStyleBackColor = true;
      this.c_rbnCodeView.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // c_rbnDesignerView
      // 
      this.c_rbnDesignerView.AutoSize = true;
      this.c_rbnDesignerView.Location = new System.Drawing.Point(6, 19);
      this.c_rbnDesignerView.Name = "c_rbnDesignerView";
      this.c_rbnDesignerView.Size = new System.Drawing.Size(90, 17);
      this.c_rbnDesignerView.TabIndex = 1;
      this.c_rbnDesignerView.TabStop = true;
      this.c_rbnDesignerView.Text = "designer view";
      this.c_rbnDesignerView.UseVisualStyleBackColor = true;
      this.c_rbnDesignerView.CheckedChanged += new System.EventHandler(this.CheckedChanged);
      // 
      // FileOpenModeControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.c_grpFileOpenMode);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "FileOpenModeControl";
      this.Size = new System.Drawing.Size(226, 47);
      this.c_grpFileOpenMode.ResumeLayout(false);
      this.c_grpFileOpenMode.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox c_grpFileOpenMode;
    private System.Windows.Forms.RadioButton c_rbnCodeView;
    private System.Windows.Forms.RadioButton c_rbnDesignerView;
  }
}
