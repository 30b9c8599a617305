using EnvDTE80;


namespace Branovex.SonicFileFinder.GUI
{
	/// <summary>
	/// Summary description for ISonicFileFinderWindow
	/// </summary>
	interface ISonicFileFinderWindow
	{
		ProjectItemDataList ProjectItems { get; set; }
		DTE2 ApplicationObject { get; set; }
		SonicFileFinderConfiguration Configuration { get; set; }
		void ActivateSearchBox ();
		void InitializeTitle ();
		void PresetSearchBox (string searchValue);
	}
}
