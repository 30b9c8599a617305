/*
 * Lets the user edit a SonicFileFinderConfiguration. SetConfiguration copies the object's values
 * into the controls, and every edit handler calls ConfigurationChanged to enable Apply. Apply and
 * OK run ApplyConfiguration, which writes the control values back into the same object. The
 * configuration must be supplied through SetConfiguration or the CurrentConfiguration setter
 * before Apply or OK, because ApplyConfiguration dereferences it. Clearing the history and
 * resetting the sort order are recorded as flags and only take effect when applied.
 */
namespace Branovex.SonicFileFinder.GUI.Dialogs
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
    using Branovex.Library.IO;

    /// <summary>
    /// SonicFileFinderConfigurationDialog.
	/// </summary>
	public partial class AddInConfigurationDialog : StandardConfigurationDialog
	{
        #region Members

        /// <summary>
        /// Set only by SetConfiguration or the property setter; ApplyConfiguration writes into this
        /// object rather than a copy.
        /// </summary>
        SonicFileFinderConfiguration    m_currentConfiguration;
        /// <summary>
        /// Once set, the history is cleared on this Apply and on every later Apply or OK, because
        /// ApplyConfiguration never resets it.
        /// </summary>
        bool                            m_bClearSearchHistory;
        bool                            m_bResetSorting;
	    
        #endregion Members

        #region Methods

        /// <summary>
        /// Copies every control into the configuration, then disables Apply so it reflects "no
        /// pending edits".
        /// </summary>
        void ApplyConfiguration()
        {
            m_currentConfiguration.DisplayMode = c_DisplayMode.DisplayMode;
            m_currentConfiguration.FileOpenMode = c_FileOpenMode.FileOpenMode;
            m_currentConfiguration.HideToolBarInPopupWindow = c_chkHideToolBarInPopup.Checked;
            m_currentConfiguration.HideToolBarInToolWindow = c_chkHideToolBarInToolWindow.Checked;
            m_currentConfiguration.HideProjectColumn = c_chkHideProjectColumn.Checked;
            m_currentConfiguration.HidePathColumn = c_chkHidePathColumn.Checked;
            m_currentConfiguration.HideMatchColumn = c_chkHideMatchColumn.Checked;
            m_currentConfiguration.HideCommandLineButton = c_chkHideCommandLine.Checked;
            // Anything other than the cmd radio counts as PowerShell, so a dialog with neither
            // radio checked saves PowerShell.
            m_currentConfiguration.CommandLineType = (c_rdbCmd.Checked) ? CommandLineType.Cmd : CommandLineType.PowerShell;
            m_currentConfiguration.DisableSearchBoxPresetting = c_chkDisableSearchBoxPresetting.Checked;
            m_currentConfiguration.DisableSearchHistory = c_chkDisableSearchHistory.Checked;
            // The spinner keeps two decimals in 0.25 steps, so a value such as 9.75 converts
            // exactly to 9.75f.
            m_currentConfiguration.FontSize = Convert.ToSingle(c_nudFontSize.Value);
            // The spinner range is 2 to 15, so the Int16 conversion cannot overflow.
            m_currentConfiguration.MaxNumberOfDisplayedHistoryEntries = Convert.ToInt16(c_nudMaxHistoryEntries.Value);
            m_currentConfiguration.HideSortPriority = c_chkHideSortingPriority.Checked;

            if (m_bClearSearchHistory)
            {
                // The history is cleared by assigning null, not an empty list.
                m_currentConfiguration.SearchHistory = null;
            }

            if (m_bResetSorting)
            {
                // Sorts by search relevance descending, then by file name ascending.
                m_currentConfiguration.CurrentSorting = "SearchRelevance DESC, FileName ASC";
            }

            c_btnApply.Enabled = false;
        }
        
        void ConfigurationChanged()
        {
            c_btnApply.Enabled = true;
        }

        /// <summary>
        /// Throws ArgumentNullException for null input.
        /// </summary>
        public void SetConfiguration(SonicFileFinderConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            m_currentConfiguration = configuration;
            
            c_DisplayMode.DisplayMode = m_currentConfiguration.DisplayMode;
            c_FileOpenMode.FileOpenMode = m_currentConfiguration.FileOpenMode;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so a
            // stored font size outside 8.25–15, or a history count outside 2–15, fails here.
            c_nudFontSize.Value = Convert.ToDecimal(m_currentConfiguration.FontSize);
            c_chkHideToolBarInPopup.Checked = m_currentConfiguration.HideToolBarInPopupWindow;
            c_chkHideToolBarInToolWindow.Checked = m_currentConfiguration.HideToolBarInToolWindow;
            c_chkHideMatchColumn.Checked = m_currentConfiguration.HideMatchColumn;
            c_chkHideProjectColumn.Checked = m_currentConfiguration.HideProjectColumn;
            c_chkHidePathColumn.Checked = m_currentConfiguration.HidePathColumn;
            c_chkHideCommandLine.Checked = m_currentConfiguration.HideCommandLineButton;
            // Both radios are set explicitly; a type that is neither Cmd nor PowerShell leaves
            // both unchecked.
            c_rdbCmd.Checked = (m_currentConfiguration.CommandLineType == CommandLineType.Cmd);
            c_rdbPowerShell.Checked = (m_currentConfiguration.CommandLineType == CommandLineType.PowerShell);
            c_chkDisableSearchBoxPresetting.Checked = m_currentConfiguration.DisableSearchBoxPresetting;
            c_chkDisableSearchHistory.Checked = m_currentConfiguration.DisableSearchHistory;
            c_nudMaxHistoryEntries.Value = Convert.ToDecimal(m_currentConfiguration.MaxNumberOfDisplayedHistoryEntries);
            c_nudMaxHistoryEntries.Enabled = !m_currentConfiguration.DisableSearchHistory;
            // Clear is offered only when there is at least one history entry and history is
            // enabled.
            c_btnClearSearchHistory.Enabled = (m_currentConfiguration.SearchHistory != null && m_currentConfiguration.SearchHistory.Count > 0 && !m_currentConfiguration.DisableSearchHistory);
            c_chkHideSortingPriority.Checked = m_currentConfiguration.HideSortPriority;

            // Assigning the controls above raises their CheckedChanged and ValueChanged handlers,
            // which enable Apply; this line must stay last so a freshly loaded dialog shows no
            // pending changes.
            c_btnApply.Enabled = false;
        }
        
        #endregion Methods

        #region Properties

        public SonicFileFinderConfiguration CurrentConfiguration
        {
		    get { return m_currentConfiguration; }
            set { m_currentConfiguration = value; }
        }
        
        #endregion Properties

        #region Event Handlers
        
        void c_chkHideSortingPriority_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        /// <summary>
        /// Only records the request; the sort string is written in ApplyConfiguration.
        /// </summary>
        void c_btnResetSorting_Click(object sender, EventArgs e)
        {
            m_bResetSorting = true;

            ConfigurationChanged();
        }

        /// <summary>
        /// Cancelling keeps focus in the spinner while its value is below 8.25.
        /// </summary>
        void c_nudFontSize_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = (c_nudFontSize.Value < Convert.ToDecimal(8.25f));
        }

        void c_nudMaxHistoryEntries_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = (c_nudMaxHistoryEntries.Value < 2);
        }

        /// <summary>
        /// Disabled at once so the request cannot be repeated; the history itself is cleared only
        /// on Apply or OK.
        /// </summary>
        void c_btnClearSearchHistory_Click(object sender, EventArgs e)
        {
            c_btnClearSearchHistory.Enabled = false;
            m_bClearSearchHistory = true;

            ConfigurationChanged();
        }

        void c_btnOK_Click(object sender, EventArgs e)
        {
            ApplyConfiguration();
            Close();
        }

        /// <summary>
        /// Closes without writing; anything an earlier Apply wrote stays in the configuration
        /// object.
        /// </summary>
        void c_btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        void c_btnApply_Click(object sender, EventArgs e)
        {
            ApplyConfiguration();
        }

        void HandleDisplayModeChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void HandleFileOpenModeChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_nudFontSize_ValueChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }
        
        void c_nudMaxHistoryEntries_ValueChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }
        
        void HandleSettingsChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_chkHideMatchColumn_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }
	    
        void c_chkHideProjectColumn_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_chkHidePathColumn_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_chkHideToolBarInPopup_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_chkHideToolBarInToolWindow_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_chkHideCommandLine_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        /// <summary>
        /// Only the cmd radio is wired, but selecting PowerShell unchecks cmd in the same group, so
        /// either choice reaches this handler.
        /// </summary>
        void c_rdbCmd_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_chkDisableSearchBoxPresetting_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();
        }

        void c_chkDisableSearchHistory_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationChanged();

            // Disabling history also disables the maximum-entries spinner; the clear button is
            // left as it is.
            c_nudMaxHistoryEntries.Enabled = !c_chkDisableSearchHistory.Checked;
        }

        /// <summary>
        /// Setting the value raises ValueChanged, and so enables Apply, only when it differs from
        /// the current value.
        /// </summary>
        void c_btnDefaultFontSize_Click(object sender, EventArgs e)
        {
            c_nudFontSize.Value = Convert.ToDecimal(SonicFileFinderConfiguration.DefaultFontSize);
        }

        #endregion Event Handlers

        #region C'tor/D'tor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ConfigurationDialog"/> class.
		/// </summary>
		public AddInConfigurationDialog()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

            m_bClearSearchHistory = false;

            c_btnApply.Enabled = false;

            c_DisplayMode.DisplayModeChanged += new EventHandler<EventArgs>(HandleDisplayModeChanged);
            c_FileOpenMode.FileOpenModeChanged += new EventHandler<EventArgs>(HandleFileOpenModeChanged);

            // Without PowerShell the whole radio group is disabled, but the radios still hold and
            // save whatever SetConfiguration loaded.
            if (!CommandLine.IsPowerShellInstalled())
            {
                c_grpCommandLineType.Enabled = false;
            }

            ConnectToHelp(HelpFile.Name, HelpFile.Keywords.ConfigurationDialog, false);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Controls created in InitializeComponent are not added to components; the form
			// disposes them as children when base.Dispose runs.
			if (disposing && (components != null))
			{
                components.Dispose();
			}

            base.Dispose(disposing);
		}

		#endregion
    }
}
