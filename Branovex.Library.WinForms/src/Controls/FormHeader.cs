/*
 * Builds a form banner from a gradient label that fills the area above a colored strip docked to
 * the bottom. HeaderText and the three color properties read and write the child controls
 * directly, so the header keeps no state of its own. The DefaultValue attributes repeat the colors
 * set in InitializeComponent, which keeps the designer from serializing them while they are
 * unchanged.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Branovex.Library.WinForms.Controls
{
    public class FormHeader : System.Windows.Forms.UserControl
    {
        #region Fields

        /// <summary>
        /// Docked to the bottom and 2 pixels high. It is added to Controls after the gradient
        /// label, so docking places it first and the gradient label fills the remaining 36 of the
        /// header's 38 pixels.
        /// </summary>
        private Label c_lblSeparator;
        /// <summary>
        /// Paints the header background and draws HeaderText over it, left-aligned with 10 pixels
        /// of left padding.
        /// </summary>
        private GradientLabel c_grlBackground;
        private System.ComponentModel.IContainer components = null;

        #endregion

		#region Constructors
		public FormHeader()
		{
            InitializeComponent();
		}
        #endregion

        //The text of this control
        [DefaultValue("Completing Setup...")]
        [Category("Appearance"), Description("The header text.")]
        public string HeaderText
        {
            get
            {
                return this.c_grlBackground.Text;
            }
            set
            {
                this.c_grlBackground.Text = value;
            }
        }

        //The color of the separator line
        [Category("Appearance"), Description("The separator color."), DefaultValue(typeof(Color), "161;211;21")]
        public Color SeparatorColor
        {
            get
            {
                return this.c_lblSeparator.BackColor;
            }
            set
            {
                this.c_lblSeparator.BackColor = value;
                this.Invalidate();
            }
        }

        [Category("Appearance"), Description("The beginning gradient color."), DefaultValue(typeof(Color), "43;43;43")]
        public Color GradientBeginColor
        {
            get
            {
                return this.c_grlBackground.GradientBeginColor;
            }
            set
            {
                // The label keeps its default horizontal mode, so the gradient runs from this
                // color at the left edge to GradientEndColor at the right; the defaults go from 43
                // gray to 100 gray.
                this.c_grlBackground.GradientBeginColor = value;
                this.Invalidate();
            }
        }

        [Category("Appearance"), Description("The ending gradient color."), DefaultValue(typeof(Color), "100;100;100")]
        public Color GradientEndColor
        {
            get
            {
                return this.c_grlBackground.GradientEndColor;
            }
            set
            {
                this.c_grlBackground.GradientEndColor = value;
                this.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.c_lblSeparator = new System.Windows.Forms.Label();
            this.c_grlBackground = new Branovex.Library.WinForms.Controls.GradientLabel();
            this.SuspendLayout();
            // 
            // c_lblSeparator
            // 
            this.c_lblSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(211)))), ((int)(((byte)(21)))));
            this.c_lblSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c_lblSeparator.Location = new System.Drawing.Point(0, 36);
            this.c_lblSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.c_lblSeparator.Name = "c_lblSeparator";
            this.c_lblSeparator.Size = new System.Drawing.Size(412, 2);
            this.c_lblSeparator.TabIndex = 1;
            // 
            // c_grlBackground
            // 
            this.c_grlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_grlBackground.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_grlBackground.ForeColor = System.Drawing.Color.White;
            this.c_grlBackground.GradientBeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.c_grlBackground.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.c_grlBackground.Location = new System.Drawing.Point(0, 0);
            this.c_grlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.c_grlBackground.Name = "c_grlBackground";
            this.c_grlBackground.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.c_grlBackground.Size = new System.Drawing.Size(412, 36);
            this.c_grlBackground.TabIndex = 0;
            this.c_grlBackground.Text = "Completing Setup...";
            this.c_grlBackground.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_grlBackground);
            this.Controls.Add(this.c_lblSeparator);
            this.Name = "FormHeader";
            this.Size = new System.Drawing.Size(412, 38);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
