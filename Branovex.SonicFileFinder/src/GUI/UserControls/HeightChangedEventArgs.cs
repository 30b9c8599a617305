using System;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
    /// <summary>
    /// Argument list for the HeightChanged event handler
    /// </summary>
    public class HeightChangedEventArgs : EventArgs
    {
        #region Data Members
        /// <summary>
        /// Height of the ListView
        /// </summary>
        int m_newHeight;
        #endregion

        #region Properties
        /// <summary>
        /// Height of the Control that requested the HeightChanged event
        /// </summary>
        public int NewHeight
        {
            get
            {
                return m_newHeight;
            }
        }
        #endregion


        /// <summary>
        /// Constructor which sets the only property <c>NewHeight</c>
        /// </summary>
        /// <param name="newHeight">the new height of the Control</param>
        public HeightChangedEventArgs(int newHeight)
        {
            // Set only here; NewHeight has no setter.
            m_newHeight = newHeight;
        }
    }
}
