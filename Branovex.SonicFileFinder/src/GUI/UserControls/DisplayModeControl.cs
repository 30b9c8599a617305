/*
 * Shows the display mode as two radio buttons and keeps a DisplayMode field in step with them. The
 * setter checks the matching button while m_bUpdating is set, so the CheckedChanged handler shared
 * by both buttons ignores the events this causes. As a result, DisplayModeChanged reports only
 * changes made in the UI, not changes made in code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Branovex.SonicFileFinder;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
	public class DisplayModeControl : UserControl
	{
		private IContainer components = null;

		private GroupBox c_grpDisplayMode;
		private RadioButton c_rbnToolWindow;
		private RadioButton c_rbnPopupWindow;

		private SonicFileFinderConfigurationTypes.DisplayMode m_objDisplayMode;
		/// <summary>
		/// True only while the DisplayMode setter is changing the buttons; it stops those changes
		/// from being treated as user input.
		/// </summary>
		private bool m_bUpdating;

		public DisplayModeControl()
		{
			InitializeComponent();
		}

		/// <summary>Die verwendeten Ressourcen bereinigen.</summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Komponenten-Designer-generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designer-Unterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.c_grpDisplayMode = new System.Windows.Forms.GroupBox();
			this.c_rbnToolWindow = new System.Windows.Forms.RadioButton();
			this.c_rbnPopupWindow = new System.Windows.Forms.RadioButton();
			this.c_grpDisplayMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// c_grpDisplayMode
			// 
			this.c_grpDisplayMode.BackColor = System.Drawing.Color.Transparent;
			this.c_grpDisplayMode.Controls.Add( this.c_rbnToolWindow );
			this.c_grpDisplayMode.Controls.Add( this.c_rbnPopupWindow );
			this.c_grpDisplayMode.Location = new System.Drawing.Point( 0, 0 );
			this.c_grpDisplayMode.Margin = new System.Windows.Forms.Padding( 0 );
			this.c_grpDisplayMode.Name = "c_grpDisplayMode";
			this.c_grpDisplayMode.Size = new System.Drawing.Size( 269, 47 );
			this.c_grpDisplayMode.TabIndex = 3;
			this.c_grpDisplayMode.TabStop = false;
			this.c_grpDisplayMode.Text = "Window Mode: Display the SonicFileFinder dialog...";
			// 
			// c_rbnToolWindow
			// 
			this.c_rbnToolWindow.AutoSize = true;
			this.c_rbnToolWindow.Location = new System.Drawing.Point( 120, 19 );
			this.c_rbnToolWindow.Name = "c_rbnToolWindow";
			this.c_rbnToolWindow.Size = new System.Drawing.Size( 95, 17 );
			this.c_rbnToolWindow.TabIndex = 2;
			this.c_rbnToolWindow.TabStop = true;
			this.c_rbnToolWindow.Text = "as tool window";
			this.c_rbnToolWindow.UseVisualStyleBackColor = true;
			this.c_rbnToolWindow.CheckedChanged += new System.EventHandler( this.CheckedChanged );
			// 
			// c_rbnPopupWindow
			// 
			this.c_rbnPopupWindow.AutoSize = true;
			this.c_rbnPopupWindow.Location = new System.Drawing.Point( 6, 19 );
			this.c_rbnPopupWindow.Name = "c_rbnPopupWindow";
			this.c_rbnPopupWindow.Size = new System.Drawing.Size( 108, 17 );
			this.c_rbnPopupWindow.TabIndex = 1;
			this.c_rbnPopupWindow.TabStop = true;
			this.c_rbnPopupWindow.Text = "as popup window";
			this.c_rbnPopupWindow.UseVisualStyleBackColor = true;
			this.c_rbnPopupWindow.CheckedChanged += new System.EventHandler( this.CheckedChanged );
			// 
			// DisplayModeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add( this.c_grpDisplayMode );
			this.Margin = new System.Windows.Forms.Padding( 0 );
			this.Name = "DisplayModeControl";
			this.Size = new System.Drawing.Size( 269, 47 );
			this.c_grpDisplayMode.ResumeLayout( false );
			this.c_grpDisplayMode.PerformLayout();
			this.ResumeLayout( false );

		}
		#endregion

		public SonicFileFinderConfigurationTypes.DisplayMode DisplayMode
		{
			get
			{
				return m_objDisplayMode;
			}
			set
			{
				m_bUpdating = true;
				m_objDisplayMode = value;

				// A value other than Popup or ToolWindow is stored but leaves both buttons as they
				// were.
				switch ( m_objDisplayMode )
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
		
		public event EventHandler<EventArgs> DisplayModeChanged;
		
		protected virtual void OnDisplayModeChanged( EventArgs e )
		{
			if ( DisplayModeChanged != null )
				DisplayModeChanged( this, e );
		}

		/// <summary>
		/// Both buttons use this handler, and a switch changes the state of two buttons, so
		/// DisplayModeChanged can be raised more than once per switch. The mode is read from
		/// whichever button is checked at that moment.
		/// </summary>
		private void CheckedChanged( object sender, System.EventArgs e )
		{
			if ( !m_bUpdating )
			{
				// If neither button is checked yet, the stored mode stays unchanged but the event
				// is still raised.
				if ( c_rbnPopupWindow.Checked ) m_objDisplayMode =
					SonicFileFinderConfigurationTypes.DisplayMode.Popup;
				else if ( c_rbnToolWindow.Checked ) m_objDisplayMode =
					SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow;
				
				this.OnDisplayModeChanged( new EventArgs() );
			}
		}
	}
}
