/*
 * Holds the enums the configuration uses to choose the popup or docked host and the Designer or
 * Code file-open mode.
 */
using System;

namespace Branovex.SonicFileFinder
{
    [Serializable]
    public class SonicFileFinderConfigurationTypes
    {
        public enum DisplayMode
        {
            Popup,
            ToolWindow
        }

        public enum FileOpenMode
        {
            Designer,
            Code
        }
    }
}
