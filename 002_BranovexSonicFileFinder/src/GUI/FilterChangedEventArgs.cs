#region Usings

using System;

#endregion

namespace Branovex.SonicFileFinder.GUI
{
  public class FilterChangedEventArgs : EventArgs
  {
    public int FilteredItemsCount { get; private set; }

    public FilterChangedEventArgs(int filteredItemsCount)
    {
      FilteredItemsCount = filteredItemsCount;
    }
  }
}
