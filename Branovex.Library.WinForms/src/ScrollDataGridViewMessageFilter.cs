/*
 * Forwards mouse-wheel messages to a grid when the pointer is over it but the grid does not have
 * focus, so the grid scrolls without being clicked first. The constructor walks the grid's control
 * tree and hooks focus events on its leaf controls, which keep one shared focus flag up to date.
 * Once the filter is registered, PreFilterMessage checks that flag and the cursor position for
 * every message the application pumps.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Branovex.Library.WinForms
{
    public class ScrollDataGridViewMessageFilter : IMessageFilter
    {
        [DllImport("user32.dll")]
        static extern bool GetCursorPos(ref Point lpPoint); //Get Cursor Position

        [DllImport("User32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        int WM_MOUSEWHEEL = 522;
        System.Windows.Forms.DataGridView m_objDataGridView;
        bool m_bDataGridViewHasFocus = false;

        public ScrollDataGridViewMessageFilter(DataGridView dataGridView)
        {
            m_objDataGridView = dataGridView;
            AddFocusEvent(dataGridView);
        }

        /// <summary>
        /// Recurses so that only controls without children are hooked. A grid that has no child
        /// controls when this runs gets no handlers, so the flag stays false.
        /// </summary>
        private void AddFocusEvent(Control parentControl)
        {
            foreach (Control control in parentControl.Controls)
            {
                if (control.Controls.Count == 0)
                {
                    control.GotFocus += new EventHandler(control_GotFocus);
                    control.LostFocus += new EventHandler(control_LostFocus);
                }
                else
                    AddFocusEvent(control);
            }
        }

        private void control_GotFocus(object sender, EventArgs e)
        {
            m_bDataGridViewHasFocus = true;
        }

        private void control_LostFocus(object sender, EventArgs e)
        {
            m_bDataGridViewHasFocus = false;
        }

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL && m_objDataGridView.CanFocus && !m_bDataGridViewHasFocus)
            {
                Rectangle rect = m_objDataGridView.RectangleToScreen(m_objDataGridView.ClientRectangle);
                Point location = new Point();
                GetCursorPos(ref location);
                // The strict comparisons exclude the edges: with rect.X = 100 and Width = 200,
                // only X values from 101 to 299 count as inside.
                if ((location.X > rect.X && location.X < rect.X + rect.Width)
                    && (location.Y > rect.Y && location.Y < rect.Y + rect.Height))
                {
                    // Sending the message straight to the grid and returning true stops the
                    // original wheel message from also being dispatched to its target.
                    SendMessage(m_objDataGridView.Handle, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
