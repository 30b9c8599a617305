/*
 * Shows a setup step where the user picks how the finder is displayed: a read-only rich text
 * description fills the top, a display mode control sits docked below it, and a Next button closes
 * the form. The DisplayMode property passes straight through to that control, whose designer
 * default is Popup, so a caller can preset the choice and read it back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Branovex.SonicFileFinder;
using Branovex.Library.WinForms.Controls;

using SFF_Resources = Branovex.SonicFileFinder.Properties.Resources;
using SFC_Types = Branovex.SonicFileFinder.SonicFileFinderConfigurationTypes;

namespace Branovex.SonicFileFinder.GUI.Dialogs
{
    /// <summary>
    /// Inherits Workspace, ControlBar, the header label, the help button and the help helpers from
    /// StandardConfigurationDialog; InitializeComponent fills its Workspace and ControlBar.
    /// </summary>
    public class ChooseDisplayModeDialog : StandardConfigurationDialog
    {
        /// <summary>
        /// Owns components created with it, such as the description box, and is disposed with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button c_btnNext;
        private Panel c_pnlBottom;
        private Panel c_pnlTop;
        private ReadOnlyRichTextBox c_txtDiscription;
        private Branovex.SonicFileFinder.GUI.UserControls.DisplayModeControl c_DisplayMode;


        public ChooseDisplayModeDialog()
        {
            InitializeComponent();
            ConnectToHelp("SonicFileFinder.chm",
                          "htm\\HowTo\\faqDisplayModes.htm",
                          true);
        }

        #region Disposing
        protected override void Dispose(bool disposing)
        {
            // components stays null if InitializeComponent never ran. When disposing is false,
            // managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Disposing
        #region Component Designer generated code

        /// <summary>
        /// The bottom panel docks first and auto-sizes to the display mode control, so the filled
        /// top panel takes whatever height remains and only the description grows with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseDisplayModeDialog));
            this.c_btnNext = new System.Windows.Forms.Button();
            this.c_pnlTop = new System.Windows.Forms.Panel();
            this.c_txtDiscription = new Branovex.Library.WinForms.Controls.ReadOnlyRichTextBox(this.components);
            this.c_pnlBottom = new System.Windows.Forms.Panel();
            this.c_DisplayMode = new Branovex.SonicFileFinder.GUI.UserControls.DisplayModeControl();
            this.Workspace.SuspendLayout();
            this.ControlBar.SuspendLayout();
            this.c_pnlTop.SuspendLayout();
            this.c_pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // Workspace
            // 
            this.Workspace.Controls.Add(this.c_pnlTop);
            this.Workspace.Controls.Add(this.c_pnlBottom);
            this.Workspace.Size = new System.Drawing.Size(582, 262);
            // 
            // ControlBar
            // 
            this.ControlBar.Controls.Add(this.c_btnNext);
            this.ControlBar.Location = new System.Drawing.Point(0, 344);
            this.ControlBar.Controls.SetChildIndex(this.c_btnHelp, 0);
            this.ControlBar.Controls.SetChildIndex(this.c_btnNext, 0);
            // 
            // c_lblHeader
            // 
            this.c_lblHeader.HeaderText = "Completing setup...";
            // 
            // c_btnHelp
            // 
            this.c_btnHelp.TabIndex = 1;
            // 
            // c_btnNext
            // 
            this.c_btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.c_btnNext.Location = new System.Drawing.Point(456, 8);
            this.c_btnNext.Name = "c_btnNext";
            this.c_btnNext.Size = new System.Drawing.Size(75, 23);
            this.c_btnNext.TabIndex = 0;
            this.c_btnNext.Text = "Next";
            this.c_btnNext.UseVisualStyleBackColor = true;
            this.c_btnNext.Click += new System.EventHandler(this.c_btnNext_Click);
            // 
            // c_pnlTop
            // 
            this.c_pnlTop.Controls.Add(this.c_txtDiscription);
            this.c_pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_pnlTop.Location = new System.Drawing.Point(0, 0);
            this.c_pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.c_pnlTop.Name = "c_pnlTop";
            this.c_pnlTop.Size = new System.Drawing.Size(582, 201);
            this.c_pnlTop.TabIndex = 0;
            // 
            // c_txtDiscription
            // 
            this.c_txtDiscription.BackColor = System.Drawing.Color.White;
            this.c_txtDiscription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c_txtDiscription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_txtDiscription.EnableTextSelection = false;
            this.c_txtDiscription.Location = new System.Drawing.Point(0, 0);
            this.c_txtDiscription.Name = "c_txtDiscription";
            this.c_txtDiscription.Size = new System.Drawing.Size(582, 201);
            this.c_txtDiscription.TabIndex = 0;
            this.c_txtDiscription.Text = "";
            // 
            // c_pnlBottom
            // 
            this.c_pnlBottom.AutoSize = true;
            this.c_pnlBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_pnlBottom.Controls.Add(this.c_DisplayMode);
            this.c_pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c_pnlBottom.Location = new System.Drawing.Point(0, 201);
            this.c_pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.c_pnlBottom.Name = "c_pnlBottom";
            this.c_pnlBottom.Size = new System.Drawing.Size(582, 61);
            this.c_pnlBottom.TabIndex = 1;
            // 
            // c_DisplayMode
            // 
            this.c_DisplayMode.AutoSize = true;
            this.c_DisplayMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_DisplayMode.BackColor = System.Drawing.Color.Transparent;
            this.c_DisplayMode.DisplayMode = SonicFileFinderConfigurationTypes.DisplayMode.Popup;
            this.c_DisplayMode.Location = new System.Drawing.Point(0, 3);
            this.c_DisplayMode.Name = "c_DisplayMode";
            this.c_DisplayMode.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.c_DisplayMode.Size = new System.Drawing.Size(228, 55);
            this.c_DisplayMode.TabIndex = 0;
            // 
            // ChooseDisplayModeDialog
            // 
            this.AcceptButton = this.c_btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(622, 383);
            this.Header = "Completing setup...";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChooseDisplayModeDialog";
            this.Text = "SonicFileFinder 0.5";
            this.Workspace.ResumeLayout(false);
            this.Workspace.PerformLayout();
            this.ControlBar.ResumeLayout(false);
            this.c_pnlTop.ResumeLayout(false);
            this.c_pnlBottom.ResumeLayout(false);
            this.c_pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region properties
        /// <summary>
        /// Reads and writes the control directly, so a value set before showing the form is the one
        /// displayed, and the choice stays readable after Close.
        /// </summary>
        public SFC_Types.DisplayMode DisplayMode
        {
            get { return c_DisplayMode.DisplayMode; }
            set { c_DisplayMode.DisplayMode = value; }
        }
        #endregion properties

        #region overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Next has tab index 0, so the help button gets index 1 and comes right after it.
            SetHelpButtonTabIndex(c_btnNext.TabIndex + 1);
            // The description is loaded as RTF from resources when the form loads; the designer
            // leaves its text empty.
            c_txtDiscription.Rtf = SFF_Resources.ChooseDisplayMode;
        }
        #endregion overrides

        #region callbacks

        /// <summary>
        /// Since Next is the AcceptButton, pressing Enter also runs this.
        /// </summary>
        private void c_btnNext_Click(object sender, EventArgs e)
        {
            // Next sets no dialog result and stores nothing; it only closes the form.
            Close();
        }

        #endregion callbacks
    }
}
