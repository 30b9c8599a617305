using EnvDTE80;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI
{
    /// <summary>
    /// Selection states of the finder list: no items, items with none selected, one selected,
    /// several selected.
    /// Summary description for GuiStates
    /// </summary>
    public enum GuiStates
    {
        Empty,
        NoSelection,
        SingleSelection,
        MultiSelection
    }

    /// <summary>
    /// The members the add-in uses to drive the finder window: focus and preset the search box, set
    /// the title, and hand over items, the host and settings.
    /// Summary description for ISonicFileFinderWindow
    /// </summary>
    interface ISonicFileFinderWindow
    {
        void ActivateSearchBox();

        void InitializeTitle();

        void PresetSearchBox(string searchValue);

        ProjectItemDataList ProjectItems
        {
            set;
            get;
        }

        DTE2 ApplicationObject
        {
            set;
            get;
        }

        SonicFileFinderConfiguration Configuration
        {
            set;
            get;
        }


    }

}
