#region Usings

using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Branovex.SonicFileFinder.GUI.Dialogs;
using Branovex.SonicFileFinder.Properties;

#endregion

namespace Branovex.SonicFileFinder.GUI.UserControls
{
  public partial class HelpAboutControl : UserControl
  {
    private void ConnectToHelp()
    {
      string relativeToolPath = @"SonicFileFinder.chm";
      string absoluteToolPath = string.Empty;

      string MapFile = @"htm\Dialogs\mainDialog.htm";

      // Determine the directory containing the help file.
      string directory = Path.GetDirectoryName(relativeToolPath);

      // The path defaults to the current directory containing the help file for this application
      // Here we grab the path if that is not whats passed in  
      if (directory.Length == 0 || directory == ".")
      {
        // strip off c:\documents and settings....//
        Uri uriAppRoot = new Uri(Assembly.GetExecutingAssembly().CodeBase);

        // start building path using program exe start
        absoluteToolPath = Path.Combine(Path.GetDirectoryName(uriAppRoot.LocalPath), Path.GetFileName(relativeToolPath));
      }
      else
      {
        absoluteToolPath = Path.GetFullPath(relativeToolPath);
      }

      c_hlpProvider.HelpNamespace = absoluteToolPath;
      c_hlpProvider.SetHelpKeyword(this, MapFile);
      c_hlpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
    }

    private void c_lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Help.ShowHelp(this, c_hlpProvider.HelpNamespace, HelpNavigator.Topic, c_hlpProvider.GetHelpKeyword(this));
    }

    private void c_lnkAbout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      AboutBox aboutBox = new AboutBox();
      aboutBox.ShowDialog();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      ConnectToHelp();
    }

    public HelpAboutControl()
    {
      InitializeComponent();
    }
  }
}
