using System.Drawing;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// Serializable with a public parameterless constructor, so a saved window position can be
  /// written out and read back.
  /// Location and DeviceName store the position of SFF's main window related
  /// to the external screen.
  /// </summary>
  [System.Serializable]
  public class ScreenLocation
  {
    private Point
        m_objLocation;
    private string
        m_strDeviceName;

    /// <summary>
    /// Gets or sets the location.
    /// </summary>
    /// <value>The location.</value>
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

    /// <summary>
    /// Gets or sets the name of the device.
    /// </summary>
    /// <value>The name of the device.</value>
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
    /// Initializes a new instance of the <see cref="ScreenLocation"/> class.
    /// </summary>
    /// <param name="deviceName">a unique string as returned by Screen.DeviceName.</param>
    /// <param name="location">a point in the coordinate system of the screen returned by Screen.DeviceName</param>
    /// <param name="deviceName">Name of the device.</param>
    /// <param name="location">The location.</param>
    public ScreenLocation( string deviceName, Point location )
    {
      m_strDeviceName = deviceName;
      m_objLocation = location;
    }


    /// <summary>
    /// Constructor for use with serialization
    /// Initializes a new instance of the <see cref="ScreenLocation"/> class.
    /// </summary>
    public ScreenLocation()
    { }



  }


}
