namespace Branovex.SonicFileFinder.GUI.Dialogs
{
	using System.ComponentModel;
    using System.Windows.Forms;
    using Branovex.SonicFileFinder.GUI.UserControls;

    partial class AddInConfigurationDialog
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private IContainer components = null;


		#region Windows Form Designer generated code
		
		/// <summary>
		/// Erforderliche Methode f³r die Designerunterst³tzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor gedndert werden.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddInConfigurationDialog));
            this.c_btnApply = new Button();
            this.c_btnCancel = new Button();
            this.c_btnOK = new Button();
            this.c_DisplayMode = new DisplayModeControl();
            this.c_UseLivePreview = new UseLivePreviewControl();
            this.c_lblLivePreviewDescription = new Label();
            this.c_hdrDisplayMode = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.c_hdrLivePreview = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.c_chkDisableLivePreview = new CheckBox();
            this.c_lblDisableLivePreviewDescription = new Label();
            this.c_hdrColumns = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.c_chkHideMatchColumn = new CheckBox();
            this.c_hdrToolBar = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.c_chkHideToolBarInPopup = new CheckBox();
            this.c_chkHideToolBarInToolWindow = new CheckBox();
            this.c_chkHideProjectColumn = new CheckBox();
            this.c_chkHidePathColumn = new CheckBox();
            this.c_hdrCommandLine = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.label1 = new Label();
            this.c_chkHideCommandLine = new CheckBox();
            this.c_grpCommandLineType = new GroupBox();
            this.c_rdbPowerShell = new RadioButton();
            this.c_rdbCmd = new RadioButton();
            this.c_chkDisableSearchBoxPresetting = new CheckBox();
            this.c_hdrSearchBoxPreset = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.label2 = new Label();
            this.c_hdrSearchHistory = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.c_btnClearSearchHistory = new Button();
            this.c_nudFontSize = new NumericUpDown();
            this.c_chkDisableSearchHistory = new CheckBox();
            this.c_grpFontSize = new GroupBox();
            this.c_btnDefaultFontSize = new Button();
            this.c_lblFontSize = new Label();
            this.c_hdrSorting = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.c_chkHideSortingPriority = new CheckBox();
            this.c_btnResetSorting = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.c_nudMaxHistoryEntries = new NumericUpDown();
            this.label5 = new Label();
            this.c_tabs = new TabControl();
            this.c_tabPageAppearance = new TabPage();
            this.c_tabPageFeatures = new TabPage();
            this.c_FileOpenMode = new FileOpenModeControl();
            this.c_hdrFileViewOptions = new Branovex.Library.WinForms.Controls.SeparatorHeader();
            this.Workspace.SuspendLayout();
            this.ControlBar.SuspendLayout();
            this.c_grpCommandLineType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudFontSize)).BeginInit();
            this.c_grpFontSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudMaxHistoryEntries)).BeginInit();
            this.c_tabs.SuspendLayout();
            this.c_tabPageAppearance.SuspendLayout();
            this.c_tabPageFeatures.SuspendLayout();
            this.SuspendLayout();
            // 
            // Workspace
            // 
            this.Workspace.Controls.Add(this.c_tabs);
            this.Workspace.Size = new System.Drawing.Size(650, 512);
            // 
            // ControlBar
            // 
            this.ControlBar.Controls.Add(this.c_btnOK);
            this.ControlBar.Controls.Add(this.c_btnCancel);
            this.ControlBar.Controls.Add(this.c_btnApply);
            this.ControlBar.Location = new System.Drawing.Point(0, 594);
            this.ControlBar.Size = new System.Drawing.Size(690, 39);
            this.ControlBar.Controls.SetChildIndex(this.c_btnApply, 0);
            this.ControlBar.Controls.SetChildIndex(this.c_btnHelp, 0);
            this.ControlBar.Controls.SetChildIndex(this.c_btnCancel, 0);
            this.ControlBar.Controls.SetChildIndex(this.c_btnOK, 0);
            // 
            // c_lblHeader
            // 
            this.c_lblHeader.HeaderText = "Configuration";
            this.c_lblHeader.Size = new System.Drawing.Size(690, 40);
            // 
            // c_btnHelp
            // 
            this.c_btnHelp.Location = new System.Drawing.Point(605, 8);
            this.c_btnHelp.TabIndex = 3;
            // 
            // c_btnApply
            // 
            this.c_btnApply.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.c_btnApply.Location = new System.Drawing.Point(524, 8);
            this.c_btnApply.Name = "c_btnApply";
            this.c_btnApply.Size = new System.Drawing.Size(75, 23);
            this.c_btnApply.TabIndex = 2;
            this.c_btnApply.Text = "Apply";
            this.c_btnApply.UseVisualStyleBackColor = true;
            this.c_btnApply.Click += new System.EventHandler(this.c_btnApply_Click);
            // 
            // c_btnCancel
            // 
            this.c_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.c_btnCancel.DialogResult = DialogResult.Cancel;
            this.c_btnCancel.Location = new System.Drawing.Point(443, 8);
            this.c_btnCancel.Name = "c_btnCancel";
            this.c_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.c_btnCancel.TabIndex = 1;
            this.c_btnCancel.Text = "Cancel";
            this.c_btnCancel.UseVisualStyleBackColor = true;
            this.c_btnCancel.Click += new System.EventHandler(this.c_btnCancel_Click);
            // 
            // c_btnOK
            // 
            this.c_btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.c_btnOK.Location = new System.Drawing.Point(362, 8);
            this.c_btnOK.Name = "c_btnOK";
            this.c_btnOK.Size = new System.Drawing.Size(75, 23);
            this.c_btnOK.TabIndex = 0;
            this.c_btnOK.Text = "OK";
            this.c_btnOK.UseVisualStyleBackColor = true;
            this.c_btnOK.Click += new System.EventHandler(this.c_btnOK_Click);
            // 
            // c_DisplayMode
            // 
            this.c_DisplayMode.AutoSize = true;
            this.c_DisplayMode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.c_DisplayMode.BackColor = System.Drawing.Color.Transparent;
            this.c_DisplayMode.DisplayMode = Branovex.SonicFileFinder.SonicFileFinderConfigurationTypes.DisplayMode.Popup;
            this.c_DisplayMode.Location = new System.Drawing.Point(0, 36);
            this.c_DisplayMode.Margin = new Padding(0, 5, 0, 0);
            this.c_DisplayMode.Name = "c_DisplayMode";
            this.c_DisplayMode.Size = new System.Drawing.Size(269, 47);
            this.c_DisplayMode.TabIndex = 1;
            // 
            // c_UseLivePreview
            // 
            this.c_UseLivePreview.AutoSize = true;
            this.c_UseLivePreview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.c_UseLivePreview.BackColor = System.Drawing.Color.Transparent;
            this.c_UseLivePreview.Location = new System.Drawing.Point(-2, 289);
            this.c_UseLivePreview.Margin = new Padding(0);
            this.c_UseLivePreview.Name = "c_UseLivePreview";
            this.c_UseLivePreview.Size = new System.Drawing.Size(110, 23);
            this.c_UseLivePreview.TabIndex = 4;
            this.c_UseLivePreview.UseLivePreview = false;
            this.c_UseLivePreview.Visible = false;
            // 
            // c_lblLivePreviewDescription
            // 
            this.c_lblLivePreviewDescription.AutoSize = true;
            this.c_lblLivePreviewDescription.Location = new System.Drawing.Point(123, 293);
            this.c_lblLivePreviewDescription.Name = "c_lblLivePreviewDescription";
            this.c_lblLivePreviewDescription.Size = new System.Drawing.Size(370, 13);
            this.c_lblLivePreviewDescription.TabIndex = 3;
            this.c_lblLivePreviewDescription.Text = "(Immediately opens a file in the editor, when navigating through the result list.)";
            this.c_lblLivePreviewDescription.Visible = false;
            // 
            // c_hdrDisplayMode
            // 
            this.c_hdrDisplayMode.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.c_hdrDisplayMode.AutoSize = true;
            this.c_hdrDisplayMode.HeaderText = "Display Options";
            this.c_hdrDisplayMode.Location = new System.Drawing.Point(0, 2);
            this.c_hdrDisplayMode.Margin = new Padding(0);
            this.c_hdrDisplayMode.Name = "c_hdrDisplayMode";
            this.c_hdrDisplayMode.Size = new System.Drawing.Size(650, 29);
            this.c_hdrDisplayMode.TabIndex = 0;
            // 
            // c_hdrLivePreview
            // 
            this.c_hdrLivePreview.AutoSize = true;
            this.c_hdrLivePreview.HeaderText = "Live Preview";
            this.c_hdrLivePreview.Location = new System.Drawing.Point(-5, 235);
            this.c_hdrLivePreview.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrLivePreview.Name = "c_hdrLivePreview";
            this.c_hdrLivePreview.Size = new System.Drawing.Size(644, 29);
            this.c_hdrLivePreview.TabIndex = 2;
            this.c_hdrLivePreview.Visible = false;
            // 
            // c_chkDisableLivePreview
            // 
            this.c_chkDisableLivePreview.AutoSize = true;
            this.c_chkDisableLivePreview.Location = new System.Drawing.Point(1, 269);
            this.c_chkDisableLivePreview.Name = "c_chkDisableLivePreview";
            this.c_chkDisableLivePreview.Size = new System.Drawing.Size(120, 17);
            this.c_chkDisableLivePreview.TabIndex = 3;
            this.c_chkDisableLivePreview.Text = "Disable live preview";
            this.c_chkDisableLivePreview.UseVisualStyleBackColor = true;
            this.c_chkDisableLivePreview.Visible = false;
            // 
            // c_lblDisableLivePreviewDescription
            // 
            this.c_lblDisableLivePreviewDescription.AutoSize = true;
            this.c_lblDisableLivePreviewDescription.Location = new System.Drawing.Point(123, 269);
            this.c_lblDisableLivePreviewDescription.Name = "c_lblDisableLivePreviewDescription";
            this.c_lblDisableLivePreviewDescription.Size = new System.Drawing.Size(292, 13);
            this.c_lblDisableLivePreviewDescription.TabIndex = 8;
            this.c_lblDisableLivePreviewDescription.Text = "(Hides the live preview feature on all SonicFileFinder dialogs)";
            this.c_lblDisableLivePreviewDescription.Visible = false;
            // 
            // c_hdrColumns
            // 
            this.c_hdrColumns.AutoSize = true;
            this.c_hdrColumns.HeaderText = "Columns";
            this.c_hdrColumns.Location = new System.Drawing.Point(0, 295);
            this.c_hdrColumns.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrColumns.Name = "c_hdrColumns";
            this.c_hdrColumns.Size = new System.Drawing.Size(644, 29);
            this.c_hdrColumns.TabIndex = 8;
            // 
            // c_chkHideMatchColumn
            // 
            this.c_chkHideMatchColumn.AutoSize = true;
            this.c_chkHideMatchColumn.Location = new System.Drawing.Point(6, 350);
            this.c_chkHideMatchColumn.Name = "c_chkHideMatchColumn";
            this.c_chkHideMatchColumn.Size = new System.Drawing.Size(122, 17);
            this.c_chkHideMatchColumn.TabIndex = 10;
            this.c_chkHideMatchColumn.Text = "Hide \'Match\' column";
            this.c_chkHideMatchColumn.UseVisualStyleBackColor = true;
            this.c_chkHideMatchColumn.CheckedChanged += new System.EventHandler(this.c_chkHideMatchColumn_CheckedChanged);
            // 
            // c_hdrToolBar
            // 
            this.c_hdrToolBar.AutoSize = true;
            this.c_hdrToolBar.HeaderText = "Command Bar";
            this.c_hdrToolBar.Location = new System.Drawing.Point(0, 212);
            this.c_hdrToolBar.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrToolBar.Name = "c_hdrToolBar";
            this.c_hdrToolBar.Size = new System.Drawing.Size(644, 29);
            this.c_hdrToolBar.TabIndex = 5;
            // 
            // c_chkHideToolBarInPopup
            // 
            this.c_chkHideToolBarInPopup.AutoSize = true;
            this.c_chkHideToolBarInPopup.Location = new System.Drawing.Point(6, 244);
            this.c_chkHideToolBarInPopup.Name = "c_chkHideToolBarInPopup";
            this.c_chkHideToolBarInPopup.Size = new System.Drawing.Size(273, 17);
            this.c_chkHideToolBarInPopup.TabIndex = 6;
            this.c_chkHideToolBarInPopup.Text = "Hide SonicFileFinder command bar in popup window";
            this.c_chkHideToolBarInPopup.UseVisualStyleBackColor = true;
            this.c_chkHideToolBarInPopup.CheckedChanged += new System.EventHandler(this.c_chkHideToolBarInPopup_CheckedChanged);
            // 
            // c_chkHideToolBarInToolWindow
            // 
            this.c_chkHideToolBarInToolWindow.AutoSize = true;
            this.c_chkHideToolBarInToolWindow.Location = new System.Drawing.Point(6, 267);
            this.c_chkHideToolBarInToolWindow.Name = "c_chkHideToolBarInToolWindow";
            this.c_chkHideToolBarInToolWindow.Size = new System.Drawing.Size(260, 17);
            this.c_chkHideToolBarInToolWindow.TabIndex = 7;
            this.c_chkHideToolBarInToolWindow.Text = "Hide SonicFileFinder command bar in tool window";
            this.c_chkHideToolBarInToolWindow.UseVisualStyleBackColor = true;
            this.c_chkHideToolBarInToolWindow.CheckedChanged += new System.EventHandler(this.c_chkHideToolBarInToolWindow_CheckedChanged);
            // 
            // c_chkHideProjectColumn
            // 
            this.c_chkHideProjectColumn.AutoSize = true;
            this.c_chkHideProjectColumn.Location = new System.Drawing.Point(6, 327);
            this.c_chkHideProjectColumn.Name = "c_chkHideProjectColumn";
            this.c_chkHideProjectColumn.Size = new System.Drawing.Size(125, 17);
            this.c_chkHideProjectColumn.TabIndex = 9;
            this.c_chkHideProjectColumn.Text = "Hide \'Project\' column";
            this.c_chkHideProjectColumn.UseVisualStyleBackColor = true;
            this.c_chkHideProjectColumn.CheckedChanged += new System.EventHandler(this.c_chkHideProjectColumn_CheckedChanged);
            // 
            // c_chkHidePathColumn
            // 
            this.c_chkHidePathColumn.AutoSize = true;
            this.c_chkHidePathColumn.Location = new System.Drawing.Point(6, 373);
            this.c_chkHidePathColumn.Name = "c_chkHidePathColumn";
            this.c_chkHidePathColumn.Size = new System.Drawing.Size(114, 17);
            this.c_chkHidePathColumn.TabIndex = 11;
            this.c_chkHidePathColumn.Text = "Hide \'Path\' column";
            this.c_chkHidePathColumn.UseVisualStyleBackColor = true;
            this.c_chkHidePathColumn.CheckedChanged += new System.EventHandler(this.c_chkHidePathColumn_CheckedChanged);
            // 
            // c_hdrCommandLine
            // 
            this.c_hdrCommandLine.AutoSize = true;
            this.c_hdrCommandLine.HeaderText = "CommandLine";
            this.c_hdrCommandLine.Location = new System.Drawing.Point(0, 92);
            this.c_hdrCommandLine.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrCommandLine.Name = "c_hdrCommandLine";
            this.c_hdrCommandLine.Size = new System.Drawing.Size(644, 29);
            this.c_hdrCommandLine.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(163, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "(Hides the CommandLine button on all SonicFileFinder dialogs)";
            // 
            // c_chkHideCommandLine
            // 
            this.c_chkHideCommandLine.AutoSize = true;
            this.c_chkHideCommandLine.Location = new System.Drawing.Point(6, 127);
            this.c_chkHideCommandLine.Name = "c_chkHideCommandLine";
            this.c_chkHideCommandLine.Size = new System.Drawing.Size(151, 17);
            this.c_chkHideCommandLine.TabIndex = 13;
            this.c_chkHideCommandLine.Text = "Hide CommandLine button";
            this.c_chkHideCommandLine.UseVisualStyleBackColor = true;
            this.c_chkHideCommandLine.CheckedChanged += new System.EventHandler(this.c_chkHideCommandLine_CheckedChanged);
            // 
            // c_grpCommandLineType
            // 
            this.c_grpCommandLineType.Controls.Add(this.c_rdbPowerShell);
            this.c_grpCommandLineType.Controls.Add(this.c_rdbCmd);
            this.c_grpCommandLineType.Location = new System.Drawing.Point(0, 150);
            this.c_grpCommandLineType.Name = "c_grpCommandLineType";
            this.c_grpCommandLineType.Size = new System.Drawing.Size(334, 51);
            this.c_grpCommandLineType.TabIndex = 14;
            this.c_grpCommandLineType.TabStop = false;
            this.c_grpCommandLineType.Text = "Use CommandLine of type...";
            // 
            // c_rdbPowerShell
            // 
            this.c_rdbPowerShell.AutoSize = true;
            this.c_rdbPowerShell.Location = new System.Drawing.Point(203, 20);
            this.c_rdbPowerShell.Name = "c_rdbPowerShell";
            this.c_rdbPowerShell.Size = new System.Drawing.Size(125, 17);
            this.c_rdbPowerShell.TabIndex = 1;
            this.c_rdbPowerShell.TabStop = true;
            this.c_rdbPowerShell.Text = "Windows PowerShell";
            this.c_rdbPowerShell.UseVisualStyleBackColor = true;
            // 
            // c_rdbCmd
            // 
            this.c_rdbCmd.AutoSize = true;
            this.c_rdbCmd.Location = new System.Drawing.Point(7, 20);
            this.c_rdbCmd.Name = "c_rdbCmd";
            this.c_rdbCmd.Size = new System.Drawing.Size(187, 17);
            this.c_rdbCmd.TabIndex = 0;
            this.c_rdbCmd.TabStop = true;
            this.c_rdbCmd.Text = "Standard CommandLine (cmd.exe)";
            this.c_rdbCmd.UseVisualStyleBackColor = true;
            this.c_rdbCmd.CheckedChanged += new System.EventHandler(this.c_rdbCmd_CheckedChanged);
            // 
            // c_chkDisableSearchBoxPresetting
            // 
            this.c_chkDisableSearchBoxPresetting.AutoSize = true;
            this.c_chkDisableSearchBoxPresetting.Location = new System.Drawing.Point(6, 111);
            this.c_chkDisableSearchBoxPresetting.Name = "c_chkDisableSearchBoxPresetting";
            this.c_chkDisableSearchBoxPresetting.Size = new System.Drawing.Size(168, 17);
            this.c_chkDisableSearchBoxPresetting.TabIndex = 20;
            this.c_chkDisableSearchBoxPresetting.Text = "Disable Search Box presetting";
            this.c_chkDisableSearchBoxPresetting.UseVisualStyleBackColor = true;
            this.c_chkDisableSearchBoxPresetting.CheckedChanged += new System.EventHandler(this.c_chkDisableSearchBoxPresetting_CheckedChanged);
            // 
            // c_hdrSearchBoxPreset
            // 
            this.c_hdrSearchBoxPreset.AutoSize = true;
            this.c_hdrSearchBoxPreset.HeaderText = "Search Box Presetting";
            this.c_hdrSearchBoxPreset.Location = new System.Drawing.Point(0, 71);
            this.c_hdrSearchBoxPreset.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrSearchBoxPreset.Name = "c_hdrSearchBoxPreset";
            this.c_hdrSearchBoxPreset.Size = new System.Drawing.Size(644, 29);
            this.c_hdrSearchBoxPreset.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(438, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "(The current editor selection won\'t be used for presetting the Search Box of SonicF" +
    "ileFinder)";
            // 
            // c_hdrSearchHistory
            // 
            this.c_hdrSearchHistory.AutoSize = true;
            this.c_hdrSearchHistory.HeaderText = "Search History";
            this.c_hdrSearchHistory.Location = new System.Drawing.Point(0, 2);
            this.c_hdrSearchHistory.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrSearchHistory.Name = "c_hdrSearchHistory";
            this.c_hdrSearchHistory.Size = new System.Drawing.Size(644, 29);
            this.c_hdrSearchHistory.TabIndex = 22;
            // 
            // c_btnClearSearchHistory
            // 
            this.c_btnClearSearchHistory.Location = new System.Drawing.Point(424, 38);
            this.c_btnClearSearchHistory.Name = "c_btnClearSearchHistory";
            this.c_btnClearSearchHistory.Size = new System.Drawing.Size(120, 23);
            this.c_btnClearSearchHistory.TabIndex = 23;
            this.c_btnClearSearchHistory.Text = "Clear Search History";
            this.c_btnClearSearchHistory.UseVisualStyleBackColor = true;
            this.c_btnClearSearchHistory.Click += new System.EventHandler(this.c_btnClearSearchHistory_Click);
            // 
            // c_nudFontSize
            // 
            this.c_nudFontSize.DecimalPlaces = 2;
            this.c_nudFontSize.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.c_nudFontSize.Location = new System.Drawing.Point(6, 19);
            this.c_nudFontSize.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.c_nudFontSize.Minimum = new decimal(new int[] {
            825,
            0,
            0,
            131072});
            this.c_nudFontSize.Name = "c_nudFontSize";
            this.c_nudFontSize.Size = new System.Drawing.Size(53, 20);
            this.c_nudFontSize.TabIndex = 25;
            this.c_nudFontSize.Value = new decimal(new int[] {
            825,
            0,
            0,
            131072});
            this.c_nudFontSize.ValueChanged += new System.EventHandler(this.c_nudFontSize_ValueChanged);
            this.c_nudFontSize.Validating += new CancelEventHandler(this.c_nudFontSize_Validating);
            // 
            // c_chkDisableSearchHistory
            // 
            this.c_chkDisableSearchHistory.AutoSize = true;
            this.c_chkDisableSearchHistory.Location = new System.Drawing.Point(6, 42);
            this.c_chkDisableSearchHistory.Name = "c_chkDisableSearchHistory";
            this.c_chkDisableSearchHistory.Size = new System.Drawing.Size(129, 17);
            this.c_chkDisableSearchHistory.TabIndex = 26;
            this.c_chkDisableSearchHistory.Text = "Disable search history";
            this.c_chkDisableSearchHistory.UseVisualStyleBackColor = true;
            this.c_chkDisableSearchHistory.CheckedChanged += new System.EventHandler(this.c_chkDisableSearchHistory_CheckedChanged);
            // 
            // c_grpFontSize
            // 
            this.c_grpFontSize.Controls.Add(this.c_btnDefaultFontSize);
            this.c_grpFontSize.Controls.Add(this.c_lblFontSize);
            this.c_grpFontSize.Controls.Add(this.c_nudFontSize);
            this.c_grpFontSize.Location = new System.Drawing.Point(282, 36);
            this.c_grpFontSize.Name = "c_grpFontSize";
            this.c_grpFontSize.Size = new System.Drawing.Size(143, 47);
            this.c_grpFontSize.TabIndex = 27;
            this.c_grpFontSize.TabStop = false;
            this.c_grpFontSize.Text = "Font Size";
            // 
            // c_btnDefaultFontSize
            // 
            this.c_btnDefaultFontSize.Location = new System.Drawing.Point(84, 17);
            this.c_btnDefaultFontSize.Name = "c_btnDefaultFontSize";
            this.c_btnDefaultFontSize.Size = new System.Drawing.Size(51, 23);
            this.c_btnDefaultFontSize.TabIndex = 27;
            this.c_btnDefaultFontSize.Text = "Default";
            this.c_btnDefaultFontSize.UseVisualStyleBackColor = true;
            this.c_btnDefaultFontSize.Click += new System.EventHandler(this.c_btnDefaultFontSize_Click);
            // 
            // c_lblFontSize
            // 
            this.c_lblFontSize.AutoSize = true;
            this.c_lblFontSize.Location = new System.Drawing.Point(62, 21);
            this.c_lblFontSize.Name = "c_lblFontSize";
            this.c_lblFontSize.Size = new System.Drawing.Size(16, 13);
            this.c_lblFontSize.TabIndex = 26;
            this.c_lblFontSize.Text = "pt";
            // 
            // c_hdrSorting
            // 
            this.c_hdrSorting.AutoSize = true;
            this.c_hdrSorting.HeaderText = "Sorting";
            this.c_hdrSorting.Location = new System.Drawing.Point(0, 400);
            this.c_hdrSorting.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrSorting.Name = "c_hdrSorting";
            this.c_hdrSorting.Size = new System.Drawing.Size(644, 29);
            this.c_hdrSorting.TabIndex = 28;
            // 
            // c_chkHideSortingPriority
            // 
            this.c_chkHideSortingPriority.AutoSize = true;
            this.c_chkHideSortingPriority.Location = new System.Drawing.Point(6, 434);
            this.c_chkHideSortingPriority.Name = "c_chkHideSortingPriority";
            this.c_chkHideSortingPriority.Size = new System.Drawing.Size(118, 17);
            this.c_chkHideSortingPriority.TabIndex = 29;
            this.c_chkHideSortingPriority.Text = "Hide Sorting Priority";
            this.c_chkHideSortingPriority.UseVisualStyleBackColor = true;
            this.c_chkHideSortingPriority.CheckedChanged += new System.EventHandler(this.c_chkHideSortingPriority_CheckedChanged);
            // 
            // c_btnResetSorting
            // 
            this.c_btnResetSorting.Location = new System.Drawing.Point(6, 457);
            this.c_btnResetSorting.Name = "c_btnResetSorting";
            this.c_btnResetSorting.Size = new System.Drawing.Size(120, 23);
            this.c_btnResetSorting.TabIndex = 30;
            this.c_btnResetSorting.Text = "Reset sorting";
            this.c_btnResetSorting.UseVisualStyleBackColor = true;
            this.c_btnResetSorting.Click += new System.EventHandler(this.c_btnResetSorting_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(163, 435);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(400, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "(Hides the sorting priority bar underneath the result list on all SonicFileFinder " +
    "dialogs)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(163, 462);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(224, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "(Resets the sorting to default: Name -> Match)";
            // 
            // c_nudMaxHistoryEntries
            // 
            this.c_nudMaxHistoryEntries.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.c_nudMaxHistoryEntries.Location = new System.Drawing.Point(161, 40);
            this.c_nudMaxHistoryEntries.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.c_nudMaxHistoryEntries.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.c_nudMaxHistoryEntries.Name = "c_nudMaxHistoryEntries";
            this.c_nudMaxHistoryEntries.Size = new System.Drawing.Size(44, 20);
            this.c_nudMaxHistoryEntries.TabIndex = 33;
            this.c_nudMaxHistoryEntries.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.c_nudMaxHistoryEntries.ValueChanged += new System.EventHandler(this.c_nudMaxHistoryEntries_ValueChanged);
            this.c_nudMaxHistoryEntries.Validating += new CancelEventHandler(this.c_nudMaxHistoryEntries_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(211, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(170, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "displayed history entries (maximum)";
            // 
            // c_tabs
            // 
            this.c_tabs.Controls.Add(this.c_tabPageAppearance);
            this.c_tabs.Controls.Add(this.c_tabPageFeatures);
            this.c_tabs.Dock = DockStyle.Fill;
            this.c_tabs.Location = new System.Drawing.Point(0, 0);
            this.c_tabs.Name = "c_tabs";
            this.c_tabs.SelectedIndex = 0;
            this.c_tabs.Size = new System.Drawing.Size(650, 512);
            this.c_tabs.TabIndex = 34;
            // 
            // c_tabPageAppearance
            // 
            this.c_tabPageAppearance.BackColor = System.Drawing.Color.White;
            this.c_tabPageAppearance.Controls.Add(this.label1);
            this.c_tabPageAppearance.Controls.Add(this.c_grpCommandLineType);
            this.c_tabPageAppearance.Controls.Add(this.c_chkHideCommandLine);
            this.c_tabPageAppearance.Controls.Add(this.c_hdrCommandLine);
            this.c_tabPageAppearance.Controls.Add(this.label4);
            this.c_tabPageAppearance.Controls.Add(this.label3);
            this.c_tabPageAppearance.Controls.Add(this.c_btnResetSorting);
            this.c_tabPageAppearance.Controls.Add(this.c_chkHideSortingPriority);
            this.c_tabPageAppearance.Controls.Add(this.c_hdrSorting);
            this.c_tabPageAppearance.Controls.Add(this.c_grpFontSize);
            this.c_tabPageAppearance.Controls.Add(this.c_chkHideToolBarInToolWindow);
            this.c_tabPageAppearance.Controls.Add(this.c_chkHideToolBarInPopup);
            this.c_tabPageAppearance.Controls.Add(this.c_hdrToolBar);
            this.c_tabPageAppearance.Controls.Add(this.c_hdrDisplayMode);
            this.c_tabPageAppearance.Controls.Add(this.c_DisplayMode);
            this.c_tabPageAppearance.Controls.Add(this.c_hdrColumns);
            this.c_tabPageAppearance.Controls.Add(this.c_chkHideMatchColumn);
            this.c_tabPageAppearance.Controls.Add(this.c_chkHideProjectColumn);
            this.c_tabPageAppearance.Controls.Add(this.c_chkHidePathColumn);
            this.c_tabPageAppearance.Location = new System.Drawing.Point(4, 22);
            this.c_tabPageAppearance.Name = "c_tabPageAppearance";
            this.c_tabPageAppearance.Padding = new Padding(3);
            this.c_tabPageAppearance.Size = new System.Drawing.Size(642, 486);
            this.c_tabPageAppearance.TabIndex = 0;
            this.c_tabPageAppearance.Text = "Appearance";
            this.c_tabPageAppearance.UseVisualStyleBackColor = true;
            // 
            // c_tabPageFeatures
            // 
            this.c_tabPageFeatures.BackColor = System.Drawing.Color.White;
            this.c_tabPageFeatures.Controls.Add(this.c_FileOpenMode);
            this.c_tabPageFeatures.Controls.Add(this.c_hdrFileViewOptions);
            this.c_tabPageFeatures.Controls.Add(this.label5);
            this.c_tabPageFeatures.Controls.Add(this.c_nudMaxHistoryEntries);
            this.c_tabPageFeatures.Controls.Add(this.c_chkDisableSearchHistory);
            this.c_tabPageFeatures.Controls.Add(this.c_btnClearSearchHistory);
            this.c_tabPageFeatures.Controls.Add(this.c_hdrSearchHistory);
            this.c_tabPageFeatures.Controls.Add(this.label2);
            this.c_tabPageFeatures.Controls.Add(this.c_chkDisableSearchBoxPresetting);
            this.c_tabPageFeatures.Controls.Add(this.c_hdrSearchBoxPreset);
            this.c_tabPageFeatures.Controls.Add(this.c_lblDisableLivePreviewDescription);
            this.c_tabPageFeatures.Controls.Add(this.c_chkDisableLivePreview);
            this.c_tabPageFeatures.Controls.Add(this.c_hdrLivePreview);
            this.c_tabPageFeatures.Controls.Add(this.c_lblLivePreviewDescription);
            this.c_tabPageFeatures.Controls.Add(this.c_UseLivePreview);
            this.c_tabPageFeatures.Location = new System.Drawing.Point(4, 22);
            this.c_tabPageFeatures.Name = "c_tabPageFeatures";
            this.c_tabPageFeatures.Padding = new Padding(3);
            this.c_tabPageFeatures.Size = new System.Drawing.Size(574, 215);
            this.c_tabPageFeatures.TabIndex = 1;
            this.c_tabPageFeatures.Text = "Features";
            this.c_tabPageFeatures.UseVisualStyleBackColor = true;
            // 
            // c_FileOpenMode
            // 
            this.c_FileOpenMode.AutoSize = true;
            this.c_FileOpenMode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.c_FileOpenMode.BackColor = System.Drawing.Color.Transparent;
            this.c_FileOpenMode.FileOpenMode = Branovex.SonicFileFinder.SonicFileFinderConfigurationTypes.FileOpenMode.Designer;
            this.c_FileOpenMode.Location = new System.Drawing.Point(1, 175);
            this.c_FileOpenMode.Margin = new Padding(0);
            this.c_FileOpenMode.Name = "c_FileOpenMode";
            this.c_FileOpenMode.Size = new System.Drawing.Size(226, 47);
            this.c_FileOpenMode.TabIndex = 36;
            // 
            // c_hdrFileViewOptions
            // 
            this.c_hdrFileViewOptions.AutoSize = true;
            this.c_hdrFileViewOptions.HeaderText = "File Edit Options";
            this.c_hdrFileViewOptions.Location = new System.Drawing.Point(-1, 140);
            this.c_hdrFileViewOptions.Margin = new Padding(0, 5, 0, 0);
            this.c_hdrFileViewOptions.Name = "c_hdrFileViewOptions";
            this.c_hdrFileViewOptions.Size = new System.Drawing.Size(644, 29);
            this.c_hdrFileViewOptions.TabIndex = 34;
            // 
            // AddInConfigurationDialog
            // 
            this.AcceptButton = this.c_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.c_btnCancel;
            this.ClientSize = new System.Drawing.Size(690, 633);
            this.Header = "Configuration";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddInConfigurationDialog";
            this.Text = "SonicFileFinder - Configuration";
            this.Workspace.ResumeLayout(false);
            this.ControlBar.ResumeLayout(false);
            this.c_grpCommandLineType.ResumeLayout(false);
            this.c_grpCommandLineType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudFontSize)).EndInit();
            this.c_grpFontSize.ResumeLayout(false);
            this.c_grpFontSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudMaxHistoryEntries)).EndInit();
            this.c_tabs.ResumeLayout(false);
            this.c_tabPageAppearance.ResumeLayout(false);
            this.c_tabPageAppearance.PerformLayout();
            this.c_tabPageFeatures.ResumeLayout(false);
            this.c_tabPageFeatures.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private Button c_btnCancel;
        private Button c_btnApply;
        private Button c_btnOK;
        private DisplayModeControl c_DisplayMode;
        private UseLivePreviewControl c_UseLivePreview;
        private Label c_lblLivePreviewDescription;
        private Library.WinForms.Controls.SeparatorHeader c_hdrDisplayMode;
        private Library.WinForms.Controls.SeparatorHeader c_hdrLivePreview;
        private CheckBox c_chkDisableLivePreview;
        private Label c_lblDisableLivePreviewDescription;
        private Library.WinForms.Controls.SeparatorHeader c_hdrColumns;
        private CheckBox c_chkHideMatchColumn;
        private CheckBox c_chkHideToolBarInToolWindow;
        private CheckBox c_chkHideToolBarInPopup;
        private Library.WinForms.Controls.SeparatorHeader c_hdrToolBar;
        private CheckBox c_chkHideProjectColumn;
        private CheckBox c_chkHidePathColumn;
        private Library.WinForms.Controls.SeparatorHeader c_hdrCommandLine;
        private Label label1;
        private CheckBox c_chkHideCommandLine;
        private GroupBox c_grpCommandLineType;
        private RadioButton c_rdbPowerShell;
        private RadioButton c_rdbCmd;
        private Label label2;
        private CheckBox c_chkDisableSearchBoxPresetting;
        private Library.WinForms.Controls.SeparatorHeader c_hdrSearchBoxPreset;
        private Button c_btnClearSearchHistory;
        private Library.WinForms.Controls.SeparatorHeader c_hdrSearchHistory;
        private NumericUpDown c_nudFontSize;
        private CheckBox c_chkDisableSearchHistory;
        private GroupBox c_grpFontSize;
        private Label c_lblFontSize;
        private Button c_btnDefaultFontSize;
        private Button c_btnResetSorting;
        private CheckBox c_chkHideSortingPriority;
        private Library.WinForms.Controls.SeparatorHeader c_hdrSorting;
        private Label label4;
        private Label label3;
        private Label label5;
        private NumericUpDown c_nudMaxHistoryEntries;
        private TabControl c_tabs;
        private TabPage c_tabPageAppearance;
        private TabPage c_tabPageFeatures;
        private Library.WinForms.Controls.SeparatorHeader c_hdrFileViewOptions;
        private FileOpenModeControl c_FileOpenMode;
    }
}
