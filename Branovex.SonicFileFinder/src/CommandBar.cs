namespace Branovex.SonicFileFinder
{
    /// <summary>
    /// String resources (CommandBar.resx): the localized name of Visual Studio's Tools menu, keyed by
    /// the two-letter language name followed by "Tools", e.g. "enTools" or "deTools". A language
    /// without a key gives null.
    /// </summary>
    internal class CommandBar
    {
        private static System.Resources.ResourceManager s_objResourceManager;

        /// <summary>Gets the resource manager of these strings.</summary>
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_objResourceManager == null)
                    s_objResourceManager = new System.Resources.ResourceManager("Branovex.SonicFileFinder.CommandBar", typeof(CommandBar).Assembly);
                return s_objResourceManager;
            }
        }
    }
}
