/*
 * Carries the chosen project items to a handler, together with the keys held at the moment of
 * choice and whether the items should open in code view. All three values stay settable after
 * construction.
 */
using System;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
    public class SelectedProjectItemsEventArgs : EventArgs
    {
        private ProjectItemDataList 
            m_lstSelectedProjectItems;

        /// <summary>
        /// Keys is a flags enum, so a modifier such as Control and a key can be combined in one
        /// value.
        /// </summary>
        private System.Windows.Forms.Keys
            m_ePressedKeys;

        /// <summary>
        /// Gets or sets the selected project items.
        /// </summary>
        public ProjectItemDataList SelectedProjectItems
        {
            set
            {
                m_lstSelectedProjectItems = value;
            }

            get
            {
                return m_lstSelectedProjectItems;
            }
        }

        public System.Windows.Forms.Keys PressedKeys
        {
            set
            {
                m_ePressedKeys = value;
            }

            get
            {
                return m_ePressedKeys;
            }
        }

        bool m_bOpenInCodeView;
        public bool OpenInCodeView
        {
            get { return m_bOpenInCodeView; }
            set { m_bOpenInCodeView = value; }
        }

        /// <summary>
        /// For callers with no key state; the pressed keys are recorded as Keys.None.
        /// </summary>
        public SelectedProjectItemsEventArgs(
            ProjectItemDataList selectedProjectItems,
            bool openInCodeView)
            : this(selectedProjectItems, System.Windows.Forms.Keys.None, openInCodeView)
        { }



        public SelectedProjectItemsEventArgs(
            ProjectItemDataList selectedProjectItems, 
            System.Windows.Forms.Keys pressedKeys,
            bool openInCodeView)
        {
            m_lstSelectedProjectItems = selectedProjectItems;
            m_ePressedKeys = pressedKeys;
            OpenInCodeView = openInCodeView;
        }

        public SelectedProjectItemsEventArgs(
            ProjectItemData selectedProjectItem, 
            System.Windows.Forms.Keys pressedKeys,
            bool openInCodeView)
        {
            // The single item is wrapped in a new one-element list, so handlers read
            // SelectedProjectItems the same way whichever constructor was used.
            m_lstSelectedProjectItems = new ProjectItemDataList();
            m_lstSelectedProjectItems.Add(selectedProjectItem);
            m_ePressedKeys = pressedKeys;
            OpenInCodeView = openInCodeView;
        }
    }
}
