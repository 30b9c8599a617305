/*
 * Hosts the finder control inside a tool window and keeps the window caption showing the current
 * result count. The window interface members are forwarded to the inner control. The caption is
 * recomputed when the inner control raises FilterChanged and when a new item list is assigned. One
 * of the parent setters must be called before any title update, because SetTitle writes to
 * whichever parent was supplied.
 */
using System.Windows.Forms;

using Microsoft.VisualStudio.Shell;

using EnvDTE80;

using Branovex.SonicFileFinder.GUI.UserControls;


namespace Branovex.SonicFileFinder.GUI.Dialogs
{
	/// <summary>
	/// Summary description for ToolWindowContainer
	/// </summary>
	public class ToolWindowContainer : UserControl, ISonicFileFinderWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private SonicFileFinderControl c_SonicFileFinder;
		/// <summary>
		/// Only one of the two parents is used, and m_objParentWindow takes precedence when it is
		/// set.
		/// </summary>
		private ToolWindowPane m_objParentToolWindow;
		private EnvDTE.Window m_objParentWindow;


		#region HandleFilterChanged + SetTitle
		private void HandleFilterChanged (object sender, FilterChangedEventArgs e)
		{
			SetTitle (e.FilteredItemsCount);
		}

		private void SetTitle (int filteredItemsCount)
		{
			// Example: 12 filtered items give "<product name> (12 files found)".
			string strCaption = AddInConstants.GetProductName () + " (" + filteredItemsCount + " files found)";
			if (m_objParentWindow != null) m_objParentWindow.Caption = strCaption; else m_objParentToolWindow.Caption = strCaption;
		}
		#endregion

		#region SetParentToolWindow()
		public void SetParentToolWindow (ToolWindowPane parentToolWindow)
		{
			m_objParentToolWindow = parentToolWindow;
		}

		public void SetParentToolWindow (EnvDTE.Window parentToolWindow)
		{
			m_objParentWindow = parentToolWindow;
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
				// The title shows the full count of the new list, and value must not be null
				// because Count is read.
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
			// Resets the caption to the total item count rather than a filtered count.
			SetTitle (ProjectItems.Count);
		}
		#endregion

		#region PresetSearchBox()
		public void PresetSearchBox (string searchValue)
		{
			c_SonicFileFinder.PresetSearchBox (searchValue);
		}
		#endregion

		#region Constructor and Destructor
		public ToolWindowContainer ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Subscribed after InitializeComponent, because that is where the inner control is
			// created.
			c_SonicFileFinder.FilterChanged += new System.EventHandler<FilterChangedEventArgs>(HandleFilterChanged);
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
		/// <summary>
		/// The one-pixel padding around the filled child lets the ControlDark background show as a
		/// thin border.
		/// </summary>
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
            this.c_SonicFileFinder.Location = new System.Drawing.Point(1, 1);
            this.c_SonicFileFinder.Margin = new System.Windows.Forms.Padding(0);
            this.c_SonicFileFinder.Name = "c_SonicFileFinder";
            this.c_SonicFileFinder.Size = new System.Drawing.Size(591, 328);
            this.c_SonicFileFinder.TabIndex = 0;
            // 
            // ToolWindowContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.c_SonicFileFinder);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ToolWindowContainer";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(593, 330);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
