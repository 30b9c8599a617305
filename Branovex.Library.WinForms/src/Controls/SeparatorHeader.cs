/*
 * Shows bold header text above a thin colored rule. Each sits inside its own top-docked,
 * auto-sizing panel, and HeaderText reads and writes the label's text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Branovex.Library.WinForms.Controls
{
    public class SeparatorHeader : UserControl
    {
        #region Fields
        /// <summary>
        /// Added to Controls last, so it is docked first and sits at the top. The separator panel
        /// lands below it at y = 27, giving 27 + 2 = 29 pixels in all.
        /// </summary>
        private Panel c_pnlHeader;
        private Panel c_pnlHeaderSeparator;
        private Label c_lblSeparator;
        private Label c_lblHeader;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public SeparatorHeader()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.c_lblHeader = new System.Windows.Forms.Label();
            this.c_pnlHeader = new System.Windows.Forms.Panel();
            this.c_pnlHeaderSeparator = new System.Windows.Forms.Panel();
            this.c_lblSeparator = new System.Windows.Forms.Label();
            this.c_pnlHeader.SuspendLayout();
            this.c_pnlHeaderSeparator.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_lblHeader
            // 
            this.c_lblHeader.AutoSize = true;
            this.c_lblHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_lblHeader.Location = new System.Drawing.Point(0, 0);
            this.c_lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.c_lblHeader.Name = "c_lblHeader";
            this.c_lblHeader.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.c_lblHeader.Size = new System.Drawing.Size(101, 27);
            this.c_lblHeader.TabIndex = 0;
            this.c_lblHeader.Text = "[HeaderText]";
            // 
            // c_pnlHeader
            // 
            this.c_pnlHeader.AutoSize = true;
            this.c_pnlHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_pnlHeader.Controls.Add(this.c_lblHeader);
            this.c_pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.c_pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.c_pnlHeader.Name = "c_pnlHeader";
            this.c_pnlHeader.Size = new System.Drawing.Size(389, 27);
            this.c_pnlHeader.TabIndex = 1;
            // 
            // c_pnlHeaderSeparator
            // 
            this.c_pnlHeaderSeparator.AutoSize = true;
            this.c_pnlHeaderSeparator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.c_pnlHeaderSeparator.Controls.Add(this.c_lblSeparator);
            this.c_pnlHeaderSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_pnlHeaderSeparator.Location = new System.Drawing.Point(0, 27);
            this.c_pnlHeaderSeparator.Name = "c_pnlHeaderSeparator";
            this.c_pnlHeaderSeparator.Size = new System.Drawing.Size(389, 2);
            this.c_pnlHeaderSeparator.TabIndex = 2;
            // 
            // c_lblSeparator
            // 
            this.c_lblSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(211)))), ((int)(((byte)(21)))));
            this.c_lblSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_lblSeparator.Location = new System.Drawing.Point(0, 0);
            this.c_lblSeparator.Name = "c_lblSeparator";
            this.c_lblSeparator.Size = new System.Drawing.Size(389, 2);
            this.c_lblSeparator.TabIndex = 0;
            // 
            // SeparatorHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.c_pnlHeaderSeparator);
            this.Controls.Add(this.c_pnlHeader);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SeparatorHeader";
            this.Size = new System.Drawing.Size(389, 29);
            this.c_pnlHeader.ResumeLayout(false);
            this.c_pnlHeader.PerformLayout();
            this.c_pnlHeaderSeparator.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        public string HeaderText
        {
            get
            {
                return this.c_lblHeader.Text;
            }
            set
            {
                this.c_lblHeader.Text = value;
            }
        }
        #endregion
    }
}
