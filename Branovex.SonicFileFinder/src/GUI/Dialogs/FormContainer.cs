/*
 * Wraps SonicFileFinderControl, docked to fill the form, in a top-level window. ProjectItems,
 * ApplicationObject and Configuration pass straight through to that control. The caption shows the
 * product name and a file count. It is set when items are assigned, when InitializeTitle is
 * called, and on every FilterChanged event from the control. The window closes on Escape and after
 * files are launched or explored. OnLoad restores the saved size and a per-screen location from
 * Configuration.MainDialogSettings, and OnFormClosing saves them back. Configuration must
 * therefore be set before the form is shown or closed, because InitializeComponent leaves it null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EnvDTE80;

using Branovex.SonicFileFinder.GUI.UserControls;


namespace Branovex.SonicFileFinder.GUI.Dialogs
{
	/// <summary>
	/// The popup window of the SonicFileFinder. It is created once and shown modally for every
	/// search, so closing it only hides it. Its size and its location on each screen are kept in
	/// the configuration's MainDialogSettings.
	/// </summary>
	public class FormContainer : Form, ISonicFileFinderWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private SonicFileFinderControl c_SonicFileFinder;


		#region HandleFilterChanged + SetTitle
		private void HandleFilterChanged (object sender, FilterChangedEventArgs e)
		{
			SetTitle (e.FilteredItemsCount);
		}

		/// <summary>
		/// With 12 items the caption reads "&lt;product name&gt; (12 files found)".
		/// </summary>
		private void SetTitle (int filteredItemsCount)
		{
			Text = AddInConstants.GetProductName () + " (" + filteredItemsCount + " files found)";
		}
		#endregion

		#region HandleProjectItemsLaunched() - Close after opening or exploring files
		/// <summary>
		/// This handler is also attached to ProjectItemsExplored, so the window closes after either
		/// action.
		/// </summary>
		private void HandleProjectItemsLaunched (object sender, SelectedProjectItemsEventArgs e)
		{
			Close ();
		}
		#endregion

		#region ProjectItems
		public ProjectItemDataList ProjectItems
		{
			get
			{
				return c_SonicFileFinder.ProjectItems;
			}
			set
			{
				c_SonicFileFinder.ProjectItems = value;
				// The value goes to the control first, and then its Count updates the caption.
				SetTitle (value.Count);
			}
		}
		#endregion

		#region ApplicationObject
		public DTE2 ApplicationObject
		{
			get
			{
				return c_SonicFileFinder.ApplicationObject;
			}
			set
			{
				c_SonicFileFinder.ApplicationObject = value;
			}
		}
		#endregion

		#region Configuration
		public SonicFileFinderConfiguration Configuration
		{
			get
			{
				return	c_SonicFileFinder.Configuration;
			}
			set
			{
				c_SonicFileFinder.Configuration = value;
			}
		}
		#endregion

		#region ActivateSearchBox()
		public void ActivateSearchBox()
		{
			c_SonicFileFinder.ActivateSearchBox ();
		}
		#endregion

		#region InitializeTitle()
		public void InitializeTitle ()
		{
			// Reads the count back from the control's current list, for use when the form is shown
			// again without assigning new items.
			SetTitle (ProjectItems.Count);
		}
		#endregion

		#region PresetSearchBox()
		public void PresetSearchBox (string searchValue)
		{
			c_SonicFileFinder.PresetSearchBox (searchValue);
		}
		#endregion

		#region OnLoad() + OnFormClosing() - Restore and keep size and location
		protected override void OnLoad (EventArgs e)
		{
			base.OnLoad (e);

			DialogDisplaySettings objSettings = Configuration.MainDialogSettings;
			// With no saved settings, the designer size and CenterScreen placement stay in effect.
			if (objSettings == null)
				return;

			if (! objSettings.Size.IsEmpty)
				Size = objSettings.Size;

			// The saved location is looked up for the screen under the mouse cursor. If none is
			// given, the form stays centered.
			Point? objLocation = objSettings.GetLocation (Screen.FromPoint (Cursor.Position));
			if (objLocation.HasValue)
			{
				// Manual is needed because with CenterScreen the window would be recentered on
				// show and ignore Location.
				StartPosition = FormStartPosition.Manual;
				Location = objLocation.Value;
			}
		}

		protected override void OnFormClosing (FormClosingEventArgs e)
		{
			base.OnFormClosing (e);

			if (Configuration.MainDialogSettings == null)
				Configuration.MainDialogSettings = new DialogDisplaySettings ();

			// The location is stored with the screen the form is on at closing, so a later
			// GetLocation for another screen can give a different point.
			Configuration.MainDialogSettings.Size = Size;
			Configuration.MainDialogSettings.SetLocation (Location, Screen.FromControl (this));
		}
		#endregion

		#region ProcessCmdKey() - Close on Escape
		protected override bool ProcessCmdKey (ref Message msg, Keys keyData)
		{
			// ProcessCmdKey sees the key before the focused child control does, so Escape closes
			// the window even while the search box has focus. Returning true stops further
			// handling of the key.
			if (keyData == Keys.Escape)
			{
				Close ();
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#endregion

		#region Constructor and Destructor
		public FormContainer ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The handlers are attached after InitializeComponent because the control exists only
			// from then on.
			c_SonicFileFinder.FilterChanged += new EventHandler<FilterChangedEventArgs>(HandleFilterChanged);
			c_SonicFileFinder.ProjectItemsLaunched += new EventHandler<SelectedProjectItemsEventArgs>(HandleProjectItemsLaunched);
			c_SonicFileFinder.ProjectItemsExplored += new EventHandler<SelectedProjectItemsEventArgs>(HandleProjectItemsLaunched);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.c_SonicFileFinder = new SonicFileFinderControl();
			this.SuspendLayout();
			// 
			// c_SonicFileFinder
			// 
			this.c_SonicFileFinder.ApplicationObject = null;
			this.c_SonicFileFinder.BackColor = System.Drawing.SystemColors.Control;
			this.c_SonicFileFinder.Configuration = null;
			this.c_SonicFileFinder.Dock = DockStyle.Fill;
			this.c_SonicFileFinder.Location = new System.Drawing.Point(0, 0);
			this.c_SonicFileFinder.Margin = new System.Windows.Forms.Padding(0);
			this.c_SonicFileFinder.Name = "c_SonicFileFinder";
			this.c_SonicFileFinder.Size = new System.Drawing.Size(592, 329);
			this.c_SonicFileFinder.TabIndex = 0;
			// 
			// FormContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 329);
			this.Controls.Add(this.c_SonicFileFinder);
			this.Icon = Properties.Resources.SonicFileFinderIcon;
			this.MinimizeBox = false;
			this.Name = "FormContainer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
