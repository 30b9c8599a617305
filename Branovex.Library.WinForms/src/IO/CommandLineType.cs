/*
 * Names the command line that CommandLine.NavigateToDirectory opens. The configuration stores it
 * as a number, so the members keep their order: None is the default and opens cmd.exe.
 */
namespace Branovex.Library.IO
{
    /// <summary>
    /// The kind of command line to open.
    /// </summary>
    public enum CommandLineType
    {
        None,
        Cmd,
        PowerShell
    }
}
