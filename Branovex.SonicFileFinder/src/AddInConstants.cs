/*
 * Supplies the add-in's shared names from static members. The product name is read from the
 * assembly's AssemblyProductAttribute on first use and cached. The rest are fixed strings: a menu
 * group name, a marker used as the project name for files that have no project, the command names
 * with their display texts and descriptions, a display name and a tool window GUID.
 */
using System.Reflection;

namespace Branovex.SonicFileFinder
{
	/// <summary>
	/// This class contains constants that can be used during the whole AddIn.
	/// </summary>
	public class AddInConstants
	{
		/// <summary>
		/// Null means the product name has not been read yet; GetProductName fills it once and
		/// reuses it afterwards.
		/// </summary>
		private static string s_strProductName = null;
		
		/// <summary>
		/// Gets the product name of the calling assembly. Whilst that sounds like
		/// a strange way of doing it, the underlying implementation is based on a
		/// a global variable that gets filled by the first call to such a function
		/// if the variable has not been initialized. Since this function is usually
		/// called from the AddIn assembly and not from core of SFF the global variable
		/// is initialized with the product name of the AddIn assembly and cannot
		/// be assumed to be SonicFileFinder.
		/// Gets the product name.
		/// </summary>
		/// <returns>The product name of this AddIn.</returns>
		public static string GetProductName()
		{
			if ( s_strProductName == null )
			{
				// GetExecutingAssembly yields the assembly that contains this class, whichever
				// assembly makes the call.
				Assembly objAssembly = Assembly.GetExecutingAssembly();
				// Indexing with [0] throws if that assembly declares no AssemblyProductAttribute;
				// inherited attributes are not searched.
				AssemblyProductAttribute objAssemblyAttribute =
					(AssemblyProductAttribute)objAssembly.GetCustomAttributes(
					typeof( AssemblyProductAttribute ), false )[0];
				s_strProductName = objAssemblyAttribute.Product;
			}
			
			return s_strProductName;
		}

		/// <summary>
		/// The common name under which all the button and menus of the
		/// AddIn will be grouped with.
		/// </summary>
		public static readonly string MenuAddInName = "SonicFileFinder";
		/// <summary>
		/// Used to mark project items that point to files that do not have a corresponding
		/// project. @@BEWARE@@ This is a fucking nasty solution to a hard problem: in the GUI and service
		/// layers of SFF the word <MiscFiles> is taking as yet another project. To speed up the code these
		/// items are still kept in a false project object but with this magic marker as project name so
		/// we can avoid fetching Project objects for them and avoid checking if the project is made-up
		/// or not.
		/// </summary>
		public static readonly string MiscFilesProject = "<MiscFiles>";
		
		/// <summary>
		/// Static initializers run in textual order, so this must stay above the long names built
		/// from it; moved below them, they would be built from a null root.
		/// </summary>
		public static readonly string CmdRootName = "Branovex.SonicFileFinder.AddIn";
		public static readonly string CmdConfigureNameShort = "Configure";
		/// <summary>
		/// Joins root and short name with a dot, giving "Branovex.SonicFileFinder.AddIn.Configure".
		/// </summary>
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
