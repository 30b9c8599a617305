/*
 * Holds the user's preferences as a data contract, in which only the fields marked DataMember take
 * part in serialization. The package copies a Clone before editing so it can compare the display
 * mode afterwards, and the host windows receive the live instance.
 */
using System.Runtime.Serialization;
using Branovex.Library.IO;
using static Branovex.SonicFileFinder.SonicFileFinderConfigurationTypes;

namespace Branovex.SonicFileFinder
{
    [DataContract]
    public class SonicFileFinderConfiguration
    {
        [DataMember] public bool                 HideSortPriority;
        [DataMember] public bool                 HideToolBarInPopupWindow;
        [DataMember] public bool                 HideToolBarInToolWindow;
        [DataMember] public bool                 HideMatchColumn;
        [DataMember] public bool                 HidePathColumn;
        [DataMember] public bool                 HideProjectColumn;
        [DataMember] public bool                 HideCommandLineButton;
        [DataMember] public CommandLineType      CommandLineType;
        [DataMember] public bool                 DisableSearchBoxPresetting;
        [DataMember] public DisplayMode          DisplayMode;
        [DataMember] public FileOpenMode         FileOpenMode;
        [DataMember] public DialogDisplaySettings MainDialogSettings;
        [DataMember] public string               CurrentSorting;
        /// <summary>
        /// These constants are not data members and are never assigned here, so a new instance
        /// holds 0 for MaxNumberOfDisplayedHistoryEntries and FontSize until some other code sets
        /// them.
        /// </summary>
        public const int DefaultNumberOfDisplayedHistoryEntries = 4;
        [DataMember] public int                  MaxNumberOfDisplayedHistoryEntries;
        [DataMember] public SearchHistoryEntryList SearchHistory;
        [DataMember] public bool                 DisableSearchHistory;
        [DataMember] public float                FontSize;
        public const float DefaultFontSize = 8.25f;

        /// <summary>
        /// Copies every data member field by field. The clone therefore shares the same objects as
        /// the original for reference-typed members such as CurrentSorting and any reference-typed
        /// SearchHistory or MainDialogSettings.
        /// </summary>
        public SonicFileFinderConfiguration Clone()
        {
            return new SonicFileFinderConfiguration()
                {
                    CommandLineType = CommandLineType,
                    CurrentSorting = CurrentSorting,
                    DisableSearchBoxPresetting = DisableSearchBoxPresetting,
                    DisplayMode = DisplayMode,
                    FileOpenMode = FileOpenMode,
                    FontSize = FontSize,
                    HideCommandLineButton = HideCommandLineButton,
                    HideMatchColumn = HideMatchColumn,
                    HidePathColumn = HidePathColumn,
                    HideProjectColumn = HideProjectColumn,
                    HideToolBarInPopupWindow = HideToolBarInPopupWindow,
                    HideToolBarInToolWindow = HideToolBarInToolWindow,
                    MainDialogSettings = MainDialogSettings,
                    HideSortPriority = HideSortPriority,
                    DisableSearchHistory = DisableSearchHistory,
                    SearchHistory = SearchHistory,
                    MaxNumberOfDisplayedHistoryEntries = MaxNumberOfDisplayedHistoryEntries
                };
        }
    }
}
