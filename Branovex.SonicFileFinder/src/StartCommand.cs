/*
 * Registers one menu command, identified by CommandSet and CommandId, with the package's menu
 * command service and forwards each invocation to SonicFileFinderCommandPackage.StartSearch.
 * Initialize must run after the package is sited, and each call replaces Instance.
 */
using Microsoft.VisualStudio.Shell;

namespace Branovex.SonicFileFinder
{
    /// <summary>
    /// Command handler
    /// </summary>
    internal sealed class StartCommand
    {
        public const int CommandId = 0x1020;

        public static readonly System.Guid CommandSet = new System.Guid("a5964a94-6c28-4daa-a53d-fe860fd03c12");

        private readonly SonicFileFinderCommandPackage package;

        private StartCommand(SonicFileFinderCommandPackage package)
        {
            if (package == null)
            {
                throw new System.ArgumentNullException("package");
            }

            this.package = package;

            // When the service is missing or is not an OleMenuCommandService, no command is added
            // and construction still succeeds.
            if (this.ServiceProvider.GetService(typeof(System.ComponentModel.Design.IMenuCommandService)) is Microsoft.VisualStudio.Shell.OleMenuCommandService commandService)
            {
                var menuCommandID = new System.ComponentModel.Design.CommandID(CommandSet, CommandId);
                var menuItem = new System.ComponentModel.Design.MenuCommand(this.MenuItemCallback, menuCommandID);
                commandService.AddCommand(menuItem);
            }
        }

        public static StartCommand Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Package implements IServiceProvider, so the package itself answers service queries.
        /// </summary>
        private System.IServiceProvider ServiceProvider
        {
            get
            {
                return this.package;
            }
        }

        public static void Initialize(SonicFileFinderCommandPackage package)
        {
            Instance = new StartCommand(package);
        }

        private void MenuItemCallback(object sender, System.EventArgs e)
        {
            this.package.StartSearch();
        }
    }
}
