using System.Drawing;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// Serializable with a public parameterless constructor, so a saved window position can be
  /// written out and read back.
  /// </summary>
  [System.Serializable]
  public class ScreenLocation
  {
    private Point
        m_objLocation;
    private string
        m_strDeviceName;

    public Point Location
    {
      set
      {
        m_objLocation = value;
      }
      get
      {
        return m_objLocation;
      }
    }

    public string DeviceName
    {
      set
      {
        m_strDeviceName = value;
      }
      get
      {
        return m_strDeviceName;
      }
    }

    /// <summary>
    /// Creates a location on the given screen.
    /// </summary>
    /// <param name="deviceName">a unique string as returned by Screen.DeviceName.</param>
    /// <param name="location">a point in the coordinate system of the screen returned by Screen.DeviceName</param>
    public ScreenLocation( string deviceName, Point location )
    {
      m_strDeviceName = deviceName;
      m_objLocation = location;
    }


    /// <summary>
    /// Constructor for use with serialization
    /// </summary>
    public ScreenLocation()
    { }



  }


}
