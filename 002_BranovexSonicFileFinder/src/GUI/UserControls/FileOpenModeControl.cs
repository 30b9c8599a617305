#region Usings

using System;
using System.Windows.Forms;

#endregion

namespace Branovex.SonicFileFinder.GUI.UserControls
{
  public partial class FileOpenModeControl : UserControl
  {
    public event EventHandler<EventArgs> FileOpenModeChanged;

    protected virtual void OnFileOpenModeChanged(EventArgs e)
    {
      EventHandler<EventArgs> handler = FileOpenModeChanged;

      if (handler != null)
      {
        handler(this, e);
      }
    }

    #region Private Fields

    private SonicFileFinderConfigurationTypes.FileOpenMode m_FileOpenMode;
    private bool m_bUpdating;

    #endregion

    #region Public Properties

    public SonicFileFinderConfigurationTypes.FileOpenMode FileOpenMode
    {
      get { return m_FileOpenMode; }
      set 
      {
        m_bUpdating = true;
        m_FileOpenMode = value;

        switch (m_FileOpenMode)
        {
          case SonicFileFinderConfigurationTypes.FileOpenMode.Designer:
            c_rbnDesignerView.Checked = true;
            break;
          case SonicFileFinderConfigurationTypes.FileOpenMode.Code:
            c_rbnCodeView.Checked = true;
            break;
        }

        m_bUpdating = false;
      }
    }

    #endregion

    #region Constructors

    public FileOpenModeControl()
    {
      InitializeComponent();
    }

    #endregion

    #region Private Methods

    private void CheckedChanged(object sender, EventArgs e)
    {
      if (!m_bUpdating)
      {
        if (c_rbnDesignerView.Checked)
        {
          m_FileOpenMode = SonicFileFinderConfigurationTypes.FileOpenMode.Designer;
        }
        else if (c_rbnCodeView.Checked)
        {
          m_FileOpenMode = SonicFileFinderConfigurationTypes.FileOpenMode.Code;
        }

        OnFileOpenModeChanged(new EventArgs());
      }
    }

    #endregion
  }
}
