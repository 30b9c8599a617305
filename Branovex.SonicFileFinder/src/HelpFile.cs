/*
 * Holds the file name of the compiled HTML Help file and, as string constants, the relative paths
 * of the pages inside it.
 */
namespace Branovex.SonicFileFinder
{
   public class HelpFile
   {
      #region Fields
      /// <summary>
      /// Name of the Help File
      /// </summary>
      public const string Name = "SonicFileFinder.chm";
      #endregion

      #region Inner classes
      /// <summary>
      /// Each constant is a page path relative to the root of the help file, written with backslash
      /// separators and ending in .htm.
      /// </summary>
      public class Keywords
      {
         public const string
               AssignHotkey = @"htm\HowTo\howToAssignHotkey.htm",
               ConfigurationDialog = @"htm\Dialogs\configurationDialog.htm",
               DisplayModes = @"htm\HowTo\faqDisplayModes.htm",
               GettingStarted = @"htm\General\gettingStarted.htm",
               KeyboardCommands = @"htm\HowTo\faqUsingTheKeyboard.htm",
               MainDialog = @"htm\Dialogs\mainDialog.htm",
               Overview = @"htm\General\overview.htm",
               ReleaseNotes = @"htm\General\releaseNotes.htm",
               SearchLanguage = @"htm\HowTo\faqSearchLanguage.htm";
      }
      #endregion
   }
}
