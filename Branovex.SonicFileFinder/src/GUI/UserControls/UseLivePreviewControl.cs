/*
 * Wraps one check box as a settings control. UseLivePreview reads and writes the box's checked
 * state, and every real change of that state raises SettingsChanged, whether a user clicked it or
 * code assigned the property.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
	public class UseLivePreviewControl : UserControl
	{
		private IContainer components = null;

		private CheckBox c_chkUseLivePreview;

		public UseLivePreviewControl()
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
			this.c_chkUseLivePreview = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// c_chkUseLivePreview
			// 
			this.c_chkUseLivePreview.AutoSize = true;
			this.c_chkUseLivePreview.Location = new System.Drawing.Point( 3, 3 );
			this.c_chkUseLivePreview.Name = "c_chkUseLivePreview";
			this.c_chkUseLivePreview.Size = new System.Drawing.Size( 104, 17 );
			this.c_chkUseLivePreview.TabIndex = 0;
			this.c_chkUseLivePreview.Text = "Use live preview";
			this.c_chkUseLivePreview.UseVisualStyleBackColor = true;
			this.c_chkUseLivePreview.CheckedChanged += new System.EventHandler( this.c_chkUseLivePreview_CheckedChanged );
			// 
			// UseLivePreviewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add( this.c_chkUseLivePreview );
			this.Name = "UseLivePreviewControl";
			this.Size = new System.Drawing.Size( 110, 23 );
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion

		public bool UseLivePreview
		{
			get { return c_chkUseLivePreview.Checked; }
			// Assigning a value that differs from the current one fires CheckedChanged and so
			// SettingsChanged; assigning the same value raises nothing.
			set { c_chkUseLivePreview.Checked = value; }
		}
		
		public event EventHandler<EventArgs> SettingsChanged;
		
		protected virtual void OnSettingsChanged( EventArgs e )
		{
			// With no subscribers the event is simply skipped.
			if ( SettingsChanged != null )
				SettingsChanged( this, e );
		}

		private void c_chkUseLivePreview_CheckedChanged( object sender, EventArgs e )
		{
			this.OnSettingsChanged( new EventArgs() );
		}
	}
}
