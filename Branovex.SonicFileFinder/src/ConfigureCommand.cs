using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;

namespace Branovex.SonicFileFinder
{
   /// <summary>
   /// Command handler
   /// </summary>
   internal sealed class ConfigureCommand
   {
      /// <summary>
      /// Command ID.
      /// </summary>
      public const int CommandId = 0x0100;

      /// <summary>
      /// Command menu group (command set GUID).
      /// </summary>
      public static readonly Guid CommandSet = new Guid("a5964a94-6c28-4daa-a53d-fe860fd03c12");

      /// <summary>
      /// VS Package that provides this command, not null.
      /// </summary>
      private readonly SonicFileFinderCommandPackage package;

      /// <summary>
      /// Initializes a new instance of the <see cref="ConfigureCommand"/> class.
      /// Adds our command handlers for menu (commands must exist in the command table file)
      /// </summary>
      /// <param name="package">Owner package, not null.</param>
      private ConfigureCommand(SonicFileFinderCommandPackage package)
      {
         if (package == null)
         {
            throw new ArgumentNullException("package");
         }

         this.package = package;

         OleMenuCommandService commandService = this.ServiceProvider.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
         if (commandService != null)
         {
            CommandID menuCommandID = new CommandID(CommandSet, CommandId);
            MenuCommand menuItem = new MenuCommand(this.MenuItemCallback, menuCommandID);
            commandService.AddCommand(menuItem);
         }
      }

      /// <summary>
      /// Gets the instance of the command.
      /// </summary>
      public static ConfigureCommand Instance { get; private set; }

      /// <summary>
      /// Gets the service provider from the owner package.
      /// </summary>
      private System.IServiceProvider ServiceProvider
      {
         get
         {
            return this.package;
         }
      }

      /// <summary>
      /// Initializes the singleton instance of the command.
      /// </summary>
      /// <param name="package">Owner package, not null.</param>
      public static void Initialize(SonicFileFinderCommandPackage package)
      {
         ConfigureCommand.Instance = new ConfigureCommand(package);
      }

      /// <summary>
      /// Performs the actual command invocation.
      /// </summary>
      /// <param name="sender">Event sender.</param>
      /// <param name="e">Event args.</param>
      private void MenuItemCallback(object sender, EventArgs e)
      {
         this.package.ConfigureSonicFileFinder();
      }
   }
}
