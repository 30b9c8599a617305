namespace Branovex.SonicFileFinder.GUI
{
	/// <summary>
	/// Summary description for GuiStates
	/// </summary>
	public enum GuiStates
	{
		Empty,
		NoSelection,
		SingleSelection,
		MultiSelection
	}
}
