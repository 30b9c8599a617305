/*
 * Keeps a choice between opening files in designer view or code view, shown as two radio buttons
 * in one group box. Code sets the choice through FileOpenMode, which checks the matching button. A
 * user click runs CheckedChanged, which reads the buttons back into the stored mode and raises
 * FileOpenModeChanged. A flag that is set only while the property setter runs stops a change made
 * in code from raising the event, so listeners hear only changes the user makes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
    public class FileOpenModeControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox c_grpFileOpenMode;
        private RadioButton c_rbnCodeView;
        private RadioButton c_rbnDesignerView;
        private SonicFileFinderConfigurationTypes.FileOpenMode m_FileOpenMode;
        /// <summary>
        /// True only while the FileOpenMode setter runs, so the CheckedChanged calls caused by its
        /// button changes are ignored.
        /// </summary>
        private bool m_bUpdating;

        public FileOpenModeControl()
        {
            InitializeComponent();
        }

        #region Disposing
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Disposing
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

        #region properties
        public SonicFileFinderConfigurationTypes.FileOpenMode FileOpenMode
        {
            get
            {
                return m_FileOpenMode;
            }
            set
            {
                m_bUpdating = true;

                m_FileOpenMode = value;
                // A value other than Designer or Code is stored but checks no button, so the old
                // selection stays on screen.
                switch (m_FileOpenMode)
                {
                    case SonicFileFinderConfigurationTypes.FileOpenMode.Designer:

                        c_rbnDesignerView.Checked = true;
                        break;

                    case SonicFileFinderConfigurationTypes.FileOpenMode.Code:

                        c_rbnCodeView.Checked = true;
                        break;
                }

                m_bUpdating = false;
            }
        }
        #endregion properties

        #region events
        public event EventHandler<EventArgs> FileOpenModeChanged;

        protected virtual void OnFileOpenModeChanged(EventArgs e)
        {
            EventHandler<EventArgs> handler = FileOpenModeChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion events

        #region callbacks
        /// <summary>
        /// Wired to both buttons, it acts only for the button that became checked, so one change
        /// raises the event once; it then reads which button is checked.
        /// </summary>
        void CheckedChanged(object sender, EventArgs e)
        {
            if (!m_bUpdating && ((RadioButton)sender).Checked)
            {
                if (c_rbnDesignerView.Checked)
                    m_FileOpenMode = SonicFileFinderConfigurationTypes.FileOpenMode.Designer;
                else if (c_rbnCodeView.Checked)
                    m_FileOpenMode = SonicFileFinderConfigurationTypes.FileOpenMode.Code;

                OnFileOpenModeChanged(new EventArgs());
            }
        }
        #endregion callbacks
    }
}
