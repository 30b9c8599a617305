/*
 * Extends the grid with a KeyPressed event that runs before the grid's own command-key handling.
 * ProcessCmdKey hands the matching key messages to OnKeyPressed. If a handler returns true, base
 * processing is skipped and the key counts as handled.
 */
using System.Windows.Forms;
using Events = Branovex.Library.WinForms.Controls.Events;

namespace Branovex.Library.WinForms.Controls
{
    /// <summary>
    /// Summary description for DataGridViewWithKeystrokes.
    /// </summary>
    public class DataGridViewWithKeystrokes : System.Windows.Forms.DataGridView
    {
        private System.ComponentModel.Container components = null;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        public DataGridViewWithKeystrokes()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

		#region KeyPressed Event

		protected virtual bool OnKeyPressed(Events.KeyPressedEventArgs args)
		{
			bool handled = false;
			if(KeyPressed != null)
			{
				// When several handlers are subscribed, only the last one's return value arrives
				// here, as with any multicast delegate that returns a value.
				handled = KeyPressed(this,args);
			}
			return handled;
		}

		public event Events.KeyPressedEventHandler KeyPressed;

		#endregion

		#region Overrides

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool handled = false;
			// Only these two message ids raise the event; every other message goes straight to the
			// base handling.
			if(msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
			{
				// keyData holds the key code combined with modifier flags; for example, Ctrl+C
				// arrives as Keys.Control | Keys.C.
				handled = OnKeyPressed(new Events.KeyPressedEventArgs(keyData));
			}
			if(!handled)
				return base.ProcessCmdKey(ref msg, keyData);
			else
				return handled;
		}
		#endregion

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
