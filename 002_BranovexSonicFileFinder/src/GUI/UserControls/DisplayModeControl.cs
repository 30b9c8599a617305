#region Usings

using System;
using System.Windows.Forms;

#endregion

namespace Branovex.SonicFileFinder.GUI.UserControls
{
  public partial class DisplayModeControl : UserControl
  {
    public event EventHandler<EventArgs> DisplayModeChanged;

    protected virtual void OnDisplayModeChanged(EventArgs e)
    {
      EventHandler<EventArgs> handler = DisplayModeChanged;

      if (handler != null)
      {
        handler(this, e);
      }
    }

    #region Private Fields

    private SonicFileFinderConfigurationTypes.DisplayMode m_objDisplayMode;
    private bool m_bUpdating;

    #endregion

    #region Public Properties

    public SonicFileFinderConfigurationTypes.DisplayMode DisplayMode
    {
      get { return m_objDisplayMode; }
      set 
      {
        m_bUpdating = true;
        m_objDisplayMode = value;

        switch (m_objDisplayMode)
        {
          case SonicFileFinderConfigurationTypes.DisplayMode.Popup:
            c_rbnPopupWindow.Checked = true;
            break;
          case SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow:
            c_rbnToolWindow.Checked = true;
            break;
        }

        m_bUpdating = false;
      }
    }

    #endregion

    #region Constructors

    public DisplayModeControl()
    {
      InitializeComponent();
    }

    #endregion

    #region Private Methods

    private void CheckedChanged(object sender, EventArgs e)
    {
      if (!m_bUpdating)
      {
        if (c_rbnPopupWindow.Checked)
        {
          m_objDisplayMode = SonicFileFinderConfigurationTypes.DisplayMode.Popup;
        }
        else if (c_rbnToolWindow.Checked)
        {
          m_objDisplayMode = SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow;
        }

        OnDisplayModeChanged(new EventArgs());
      }
    }

    #endregion
  }
}
