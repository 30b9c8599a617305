using System.Reflection;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// This class contains constants that can be used during the whole AddIn.
  /// </summary>
  public class AddInConstants
  {
    static string s_strProductName = null;

    /// <summary>
    /// Gets the product name.
    /// </summary>
    /// <returns>The product name of this AddIn.</returns>
    public static string GetProductName()
    {
      if (s_strProductName == null)
      {
        Assembly addInAssembly = Assembly.GetExecutingAssembly();
        object[] attributes = addInAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
        AssemblyProductAttribute attr = (AssemblyProductAttribute)attributes.GetValue(0);
        s_strProductName = attr.Product;
      }

      return s_strProductName;
    }

    public static readonly string MenuAddInName = "SonicFileFinder";
    public static readonly string MiscFilesProject = "<MiscFiles>";
    public static readonly string CmdRootName = "Branovex.SonicFileFinder.AddIn";
    public static readonly string CmdConfigureNameShort = "Configure";
    public static readonly string CmdConfigureNameLong = CmdRootName + "." + CmdConfigureNameShort;
    public static readonly string CmdConfigureText = "Configure SonicFileFinder";
    public static readonly string CmdConfigureDescription = "Calls the configuration dialog of the SonicFileFinder AddIn";

    public static readonly string CmdStartNameShort = "Start";
    public static readonly string CmdStartNameLong = CmdRootName + "." + CmdStartNameShort;
    public static readonly string CmdStartText = "Start search";
    public static readonly string CmdStartDescription = "Starts the SonicFileFinder";

    
    public static readonly string SFFDisplayName = "SonicFileFinder";
    public static readonly string ToolWindowGuid = "{7E48F954-F3A3-4e63-A4A1-A9E8F1BA297F}";
  }
}
