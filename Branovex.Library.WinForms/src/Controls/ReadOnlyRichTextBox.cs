/*
 * Presents a rich text box that cannot be edited and, unless EnableTextSelection is on, cannot
 * keep focus. Initialize sets the base ReadOnly and TabStop values and removes the Selectable
 * style. The ReadOnly and TabStop members declared here hide the base ones, report fixed values
 * and drop any assignment. When selection is off, getting focus hands it to the parent, and
 * entering the control moves on to the next one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Branovex.Library.WinForms.Controls
{
    /// <summary>
    /// Summary description for ReadOnlyRichTextBox.
    /// </summary>
    public class ReadOnlyRichTextBox : System.Windows.Forms.RichTextBox
    {
        private System.ComponentModel.Container components = null;

        private bool m_bEnableTextSelection;

        /// <summary>
        /// Because this hides the base property rather than overriding it, code that holds a
        /// RichTextBox reference reads and writes the base property instead.
        /// </summary>
        [DefaultValue(true)]
        public bool ReadOnly
        {
            get { return true; }
            set { }
        }

        [DefaultValue(false)]
        public bool EnableTextSelection
        {
            get { return m_bEnableTextSelection; }
            set { m_bEnableTextSelection = value; }
        }

        [DefaultValue(false)]
        public bool TabStop
        {
            get { return false; }
            set { }
        }

        #region Overrides
        protected override void OnGotFocus(EventArgs e)
        {
            if (m_bEnableTextSelection)
                base.OnGotFocus(e);
            else
                Parent.Focus();
        }

        /// <summary>
        /// With selection off, moves forward through tab stops, including nested controls, and does
        /// not wrap back to the first control.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (m_bEnableTextSelection)
                base.OnEnter(e);
            else
                FindForm().SelectNextControl(this, true, true, true, false);
        }

        #endregion

        public void Initialize()
        {
            InitializeComponent();

            base.ReadOnly = true;
            base.TabStop = false;
            SetStyle(ControlStyles.Selectable, false);
        }

        public ReadOnlyRichTextBox()
        {
            Initialize();
        }

        public ReadOnlyRichTextBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            Initialize();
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
	}
}
