/*
 * Draws a thin horizontal rule: a label with no text, a sunken 3D border and a fixed height of 2
 * pixels, so the border itself forms the line across whatever width the label is given.
 */
using System;
using System.Windows.Forms;

namespace Branovex.Library.WinForms.Controls
{
    public class Separator : Label
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public Separator()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // AutoSize has to be off, otherwise the label would size itself to its empty text and
            // the 2-pixel height would not hold.
            this.AutoSize = false;
            this.Height = 2;
            this.Text = String.Empty;
        }
    }
}
