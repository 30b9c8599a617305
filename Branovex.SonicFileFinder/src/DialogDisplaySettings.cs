using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// This class contains the Size and the Location of the main dialog.
  /// </summary>
  [Serializable]
  public class DialogDisplaySettings
  {
    List<ScreenLocation> m_lstScreenLocations = new List<ScreenLocation>();

    /// <summary>
    /// Gets or sets the size of the SFF main dialog.
    /// </summary>
    public Size Size
    {
      get
      {
        return m_objSize;
      }
      set
      {
        m_objSize = value;
      }
    }
    Size m_objSize;

    /// <summary>
    /// Gets the screen locations.
    /// </summary>
    /// <value>The screen locations.</value>
    public List<ScreenLocation> ScreenLocations
    {
      get
      {
        return m_lstScreenLocations;
      }
    }

    /// <summary>
    /// Sets the location of the SFF main dialog.
    /// </summary>
    /// <param name="location">The location.</param>
    /// <param name="currentScreen">The screen location is related to.</param>
    public void SetLocation(Point location, Screen currentScreen)
    {
      bool bLocationFound = false;
      string strDeviceName = currentScreen.DeviceName.Substring(0, Math.Min(12, currentScreen.DeviceName.Length));
      foreach (ScreenLocation objLocation in m_lstScreenLocations)
      {
        if (objLocation.DeviceName == strDeviceName)
        {
          objLocation.Location = location;
          bLocationFound = true;
          break;
        }
      }

      if (!bLocationFound)
      {
        m_lstScreenLocations.Add(new ScreenLocation(strDeviceName, location));
      }
    }

    /// <summary>
    /// Gets the location of the SFF main dialog from the external screen.
    /// </summary>
    /// <param name="currentScreen">The screen location is related to.</param>
    /// <returns>The location of the specified screen.</returns>
    public Point? GetLocation(Screen currentScreen)
    {
      Point? loc = null;
      string strDeviceName = currentScreen.DeviceName.Substring(0, Math.Min(12, currentScreen.DeviceName.Length));
      foreach (ScreenLocation objLocation in m_lstScreenLocations)
      {
        if (objLocation.DeviceName == strDeviceName)
        {
          loc = objLocation.Location;
          break;
        }
      }

      return loc;
    }
  }
}
