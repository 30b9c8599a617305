using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Branovex.SonicFileFinder.GUI.Dialogs;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
    /// <summary>
    /// Help and About links for the finder window, with the help file connected to this control.
    /// </summary>
    public class HelpAboutControl : UserControl
    {

        private LinkLabel c_lnkAbout;

        private LinkLabel c_lnkHelp;

        private HelpProvider c_hlpProvider;

        private System.ComponentModel.IContainer components = null;

        public HelpAboutControl()
        {
            InitializeComponent();
            // Mono's LinkLabel adds the padding and the text alignment's offset a second time to the
            // area it draws the link in, which leaves only a corner of the text; there it starts top left.
            if ( Type.GetType( "Mono.Runtime" ) != null )
            {
                c_lnkHelp.Padding = c_lnkAbout.Padding = Padding.Empty;
                c_lnkHelp.TextAlign = c_lnkAbout.TextAlign = ContentAlignment.TopLeft;
            }
        }

        /// <summary>
        /// Connects the Help Label to the corresponding help topic.
        /// </summary>
        private void ConnectToHelp()
        {
            // SonicFileFinder.chm is distributed in the same folder
            // as the .dll and .exe.
            // Get the location during runtime.
            string
                strRelativeFileName = "SonicFileFinder.chm",
                strAbsoluteFileName = String.Empty;
            string
                strTopicFile = "htm\\Dialogs\\mainDialog.htm";
                
            // The file name has no directory part, so the first branch is the one taken and the
            // help file is looked for beside the add-in assembly.
            // Determine the directory containing the help file.
            string
                strDirectory = Path.GetDirectoryName( strRelativeFileName );
            // The path defaults to the current directory containing the help file for this application
            // Here we grab the path if that is not whats passed in  
            if ( strDirectory.Length == 0 || strDirectory == "." )
            {
                // strip off c:\documents and settings....//
                // CodeBase is a URI string; LocalPath turns it into a file path before the
                // directory is taken.
                Uri
                    objUri = new Uri( Assembly.GetExecutingAssembly().CodeBase );
                // start building path using program exe start
                strAbsoluteFileName = Path.Combine( Path.GetDirectoryName( objUri.LocalPath ),
                    Path.GetFileName( strRelativeFileName ) );
            }
            else
            {
                strAbsoluteFileName = Path.GetFullPath( strRelativeFileName );
            }

            // Must run before either link is used; it runs from OnLoad, after the handle exists.
            c_hlpProvider.HelpNamespace = strAbsoluteFileName;
            // Add the topic *.htm file as Help Keyword for this user control
            c_hlpProvider.SetHelpKeyword( this, strTopicFile );
            c_hlpProvider.SetHelpNavigator( this, System.Windows.Forms.HelpNavigator.Topic );
        }

        #region GUI Events
        private void c_lnkHelp_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // Show the help topic that is displayed
            System.Windows.Forms.Help.ShowHelp( this, c_hlpProvider.HelpNamespace, System.Windows.Forms.HelpNavigator.Topic, c_hlpProvider.GetHelpKeyword( this ) );
        }

        private void c_lnkAbout_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            AboutBox
                objAboutBox = new AboutBox();
            objAboutBox.ShowDialog();
            objAboutBox.Dispose();
        }


        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            ConnectToHelp();
        }
        #endregion GUI Events

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer
        private void InitializeComponent()
        {
            c_lnkAbout = new LinkLabel();
            c_lnkHelp = new LinkLabel();
            c_hlpProvider = new HelpProvider();
            this.SuspendLayout();
            //
            // c_lnkAbout
            //
            c_lnkAbout.ActiveLinkColor = Color.RoyalBlue;
            c_lnkAbout.BackColor = SystemColors.Control;
            c_lnkAbout.Dock = DockStyle.Right;
            c_lnkAbout.Image = Branovex.SonicFileFinder.Properties.Resources.about;
            c_lnkAbout.ImageAlign = ContentAlignment.MiddleLeft;
            c_lnkAbout.LinkColor = Color.RoyalBlue;
            c_lnkAbout.Location = new Point( 57, 0 );
            c_lnkAbout.Margin = new Padding( 3, 0, 0, 0 );
            c_lnkAbout.Name = "c_lnkAbout";
            c_lnkAbout.Padding = new Padding( 18, 0, 0, 0 );
            c_lnkAbout.Size = new Size( 53, 17 );
            c_lnkAbout.TabIndex = 5;
            c_lnkAbout.TabStop = true;
            c_lnkAbout.Text = "About";
            c_lnkAbout.TextAlign = ContentAlignment.MiddleLeft;
            c_lnkAbout.VisitedLinkColor = Color.RoyalBlue;
            c_lnkAbout.LinkClicked += new LinkLabelLinkClickedEventHandler( c_lnkAbout_LinkClicked );
            //
            // c_lnkHelp
            //
            c_lnkHelp.ActiveLinkColor = Color.RoyalBlue;
            c_lnkHelp.BackColor = SystemColors.Control;
            c_lnkHelp.Dock = DockStyle.Right;
            c_lnkHelp.Image = Branovex.SonicFileFinder.Properties.Resources.help;
            c_lnkHelp.ImageAlign = ContentAlignment.MiddleLeft;
            c_lnkHelp.LinkColor = Color.RoyalBlue;
            c_lnkHelp.Location = new Point( 7, 0 );
            c_lnkHelp.Margin = new Padding( 40, 0, 3, 0 );
            c_lnkHelp.Name = "c_lnkHelp";
            c_lnkHelp.Padding = new Padding( 18, 0, 0, 0 );
            c_lnkHelp.Size = new Size( 50, 17 );
            c_lnkHelp.TabIndex = 4;
            c_lnkHelp.TabStop = true;
            c_lnkHelp.Text = "Help";
            c_lnkHelp.TextAlign = ContentAlignment.MiddleLeft;
            c_lnkHelp.VisitedLinkColor = Color.RoyalBlue;
            c_lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler( c_lnkHelp_LinkClicked );
            //
            // HelpAboutControl
            //
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add( c_lnkHelp );
            this.Controls.Add( c_lnkAbout );
            this.Margin = new Padding( 0 );
            this.MinimumSize = new Size( 110, 17 );
            this.Name = "HelpAboutControl";
            this.Size = new Size( 110, 17 );
            this.ResumeLayout( false );
        }
        #endregion

    }
}
