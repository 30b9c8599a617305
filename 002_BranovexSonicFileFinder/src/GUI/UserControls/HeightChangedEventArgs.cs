#region Usings

using System;

#endregion

namespace Branovex.SonicFileFinder.GUI.UserControls
{
  public class HeightChangedEventArgs : EventArgs
  {
    private int m_newHeight;

    public int NewHeight
    {
      get { return m_newHeight; }
    }

    public HeightChangedEventArgs(int newHeight)
    {
      m_newHeight = newHeight;
    }
  }
}
