/*
 * Event data that carries how many items remain after a filter change; the count is set once in
 * the constructor because the setter is private.
 */
using System;
using Branovex.Library.IO;

namespace Branovex.SonicFileFinder.GUI
{
    public class FilterChangedEventArgs : EventArgs
    {
        int m_intFilteredItemsCount;
        public int FilteredItemsCount
        {
            get { return m_intFilteredItemsCount; }
            private set { m_intFilteredItemsCount = value; }
        }

        public FilterChangedEventArgs(int filteredItemsCount) : base()
        {
            FilteredItemsCount = filteredItemsCount;
        }
    }
}
