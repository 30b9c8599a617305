/*
 * Dialog that binds the add-in's start command in Visual Studio to one of three preset shortcuts,
 * or lets the user skip. The caller sets ApplicationObject, shows the dialog and reads Hotkey
 * afterwards; Hotkey stays null unless Assign succeeded. AssignHotkey takes the localized keyboard
 * scope from the Help.F1Help binding, clears View.SynchronizeViews, then binds the start command
 * under that scope. On failure an error page replaces the instructions and only Skip stays usable.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Branovex.Library.WinForms.Controls;
using Branovex.SonicFileFinder.Properties;
using DialogResult=System.Windows.Forms.DialogResult;

namespace Branovex.SonicFileFinder.GUI.Dialogs
{
  public class AssignHotkeyDialog : StandardConfigurationDialog
  {
    private DTE2 m_objApplicationObject;
    private string m_strHotkey = null;

    private ReadOnlyRichTextBox c_txtAssignHotkey;
    private System.Windows.Forms.Button c_btnSkip;
    private System.Windows.Forms.ComboBox c_cboHotkeys;
    private System.Windows.Forms.Button c_btnAssign;
    private System.Windows.Forms.Label c_lblHotkey;
    private System.ComponentModel.IContainer components = null;

    public AssignHotkeyDialog()
    {
      InitializeComponent();
      // Preselects the first shortcut so SelectedItem is not null when Assign is clicked; the list
      // is a DropDownList, so no other text can be typed.
      c_cboHotkeys.SelectedIndex = 0;
      ConnectToHelp( "SonicFileFinder.chm", "htm\\HowTo\\howToAssignHotkey.htm", true );
    }

    private void ShowUnexpectedError( Exception exp )
    {
      MessageBox.Show( this, "An unexpected error occurred while setting the hotkey: " + exp.Message,
                      AddInConstants.SFFDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error );

      c_txtAssignHotkey.Rtf = Resources.AssignHotkeyUnexpectedError;
      // With Assign and the key list disabled, Skip is the only way on.
      c_btnAssign.Enabled = false;
      c_cboHotkeys.Enabled = false;
    }



    private void ShowKeyboardScopeError()
    {
      MessageBox.Show( this, "The hotkey could not be assigned automatically." + Environment.NewLine + Environment.NewLine +
                                        "The following page will guide you on how to go on.",
                                        AddInConstants.SFFDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error );
      c_txtAssignHotkey.Rtf = Resources.AssignHotkeyKeyboardSchemeError;
      // Unlike the instructions page set up in the designer, this guide page lets the user select
      // its text.
      c_txtAssignHotkey.EnableTextSelection = true;
      c_btnAssign.Enabled = false;
      c_cboHotkeys.Enabled = false;

    }

    /// <summary>
    /// Sets the hotkey in Visual Studio.
    /// </summary>
    /// <returns>
    /// true if the hotkey has been successfully set;
    /// false if the hotkey could not be set automatically and the user had
    /// to set it manually, or if an error happened and "ShowUnexpectedError" is displayed.
    /// </returns>
    private bool AssignHotkey()
    {
      try
      {
        // ApplicationObject must be set before this runs; a null one throws here and ends in the
        // general error page.
        EnvDTE.Command
          objCmdStart = m_objApplicationObject.Commands.Item( AddInConstants.CmdStartNameLong, -1 );
        string
          strEditorScopeLocal = null;

        // The break statements below only leave the switch, so both commands are handled in a
        // single pass over the list.
        foreach ( EnvDTE.Command objCommand in m_objApplicationObject.Commands )
        {
          switch ( objCommand.Name )
          {
            case "Help.F1Help":
              object[]
                objBindingsF1 = (object[]) objCommand.Bindings;

              if ( objBindingsF1.Length == 0 )
                throw new ApplicationException(
                  "Error determining the localized name for the \"Text Editor\" keyboard " +
                  "scope." + Environment.NewLine + "Please contact the author about this problem by sending an email to sonicfilefinder@mail.example" );
              string
                strFullText = (string) objBindingsF1[ 0 ];
              // Bindings have the form scope::keys, so "Global::F1" yields "Global". Only the
              // first binding is used. A binding without "::" makes Substring throw, and the
              // general catch then shows the error page.
              strEditorScopeLocal = strFullText.Substring( 0, strFullText.IndexOf( "::" ) );
              break;

            case "View.SynchronizeViews":
              // Removes every shortcut bound to this command, whichever hotkey was chosen.
              objCommand.Bindings = new object[ 0 ];
              break;
          }
        }

        if ( null != objCmdStart && !String.IsNullOrEmpty( strEditorScopeLocal ) )
        {
          // For example, scope "Global" with Ctrl+Shift+Y gives "Global::Ctrl+Shift+Y".
          objCmdStart.Bindings = strEditorScopeLocal + "::" + c_cboHotkeys.SelectedItem;
        }


      }
      catch ( COMException exp )
      {

        // This one error code gets the keyboard-scheme page, which guides the user through a
        // manual assignment.
        if ( exp.ErrorCode == -2147467259 )
        {
          ShowKeyboardScopeError();
          return false;
        }
        else
        {
          // Other COM errors show the error page, as any other failure does.
          ShowUnexpectedError( exp );
          return false;
        }
      }
      catch ( Exception exp )
      {
        ShowUnexpectedError( exp );
        return false;
      }
      return true;
    }

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      c_txtAssignHotkey.Rtf = Resources.AssignHotkey;
      // Puts the help button right after Skip in the tab order.
      SetHelpButtonTabIndex( c_btnSkip.TabIndex + 1 );
    }


    #region GUI Events
    private void c_btnAssign_Click( object sender, EventArgs e )
    {
      if ( AssignHotkey() )
      {
        // Recorded only when AssignHotkey returned true; a failed try leaves the dialog open on
        // its error page.
        m_strHotkey = c_cboHotkeys.SelectedItem.ToString();
        Close();
      }
    }

    private void c_btnSkip_Click( object sender, EventArgs e )
    {
      Close();
    }
    #endregion

    #region Properties
    public DTE2 ApplicationObject
    {
      set
      {
        m_objApplicationObject = value;
      }
      get
      {
        return m_objApplicationObject;
      }
    }

    public string Hotkey
    {
      get
      {
        return m_strHotkey;
      }
    }
    #endregion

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
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager
        objResources = new System.ComponentModel.ComponentResourceManager( typeof( AssignHotkeyDialog ) );
      c_txtAssignHotkey = new ReadOnlyRichTextBox( components );
      c_btnSkip = new System.Windows.Forms.Button();
      c_btnAssign = new System.Windows.Forms.Button();
      c_cboHotkeys = new System.Windows.Forms.ComboBox();
      c_lblHotkey = new System.Windows.Forms.Label();
      Workspace.SuspendLayout();
      ControlBar.SuspendLayout();
      this.SuspendLayout();
      //
      // Workspace
      //
      Workspace.Controls.Add( c_txtAssignHotkey );
      Workspace.Size = new System.Drawing.Size( 582, 262 );
      //
      // ControlBar
      //
      ControlBar.Controls.Add( c_lblHotkey );
      ControlBar.Controls.Add( c_cboHotkeys );
      ControlBar.Controls.Add( c_btnAssign );
      ControlBar.Controls.Add( c_btnSkip );
      ControlBar.Location = new System.Drawing.Point( 0, 344 );
      ControlBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
      ControlBar.Controls.SetChildIndex( c_btnHelp, 0 );
      ControlBar.Controls.SetChildIndex( c_btnSkip, 0 );
      ControlBar.Controls.SetChildIndex( c_btnAssign, 0 );
      ControlBar.Controls.SetChildIndex( c_cboHotkeys, 0 );
      ControlBar.Controls.SetChildIndex( c_lblHotkey, 0 );
      //
      // c_lblHeader
      //
      c_lblHeader.HeaderText = "Completing setup...";
      //
      // c_btnHelp
      //
      c_btnHelp.TabIndex = 3;
      //
      // c_txtAssignHotkey
      //
      c_txtAssignHotkey.BackColor = System.Drawing.Color.White;
      c_txtAssignHotkey.BorderStyle = System.Windows.Forms.BorderStyle.None;
      c_txtAssignHotkey.Dock = System.Windows.Forms.DockStyle.Fill;
      c_txtAssignHotkey.EnableTextSelection = false;
      c_txtAssignHotkey.Location = new System.Drawing.Point( 0, 0 );
      c_txtAssignHotkey.Margin = new System.Windows.Forms.Padding( 0 );
      c_txtAssignHotkey.Name = "c_txtAssignHotkey";
      c_txtAssignHotkey.Size = new System.Drawing.Size( 582, 262 );
      c_txtAssignHotkey.TabIndex = 0;
      c_txtAssignHotkey.Text = "";
      //
      // c_btnSkip
      //
      c_btnSkip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      c_btnSkip.DialogResult = DialogResult.Cancel;
      c_btnSkip.Location = new System.Drawing.Point( 456, 8 );
      c_btnSkip.Name = "c_btnSkip";
      c_btnSkip.Size = new System.Drawing.Size( 75, 23 );
      c_btnSkip.TabIndex = 2;
      c_btnSkip.Text = "Skip";
      c_btnSkip.UseVisualStyleBackColor = true;
      c_btnSkip.Click += new System.EventHandler( c_btnSkip_Click );
      //
      // c_btnAssign
      //
      c_btnAssign.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      c_btnAssign.Location = new System.Drawing.Point( 375, 8 );
      c_btnAssign.Name = "c_btnAssign";
      c_btnAssign.Size = new System.Drawing.Size( 75, 23 );
      c_btnAssign.TabIndex = 1;
      c_btnAssign.Text = "Assign";
      c_btnAssign.UseVisualStyleBackColor = true;
      c_btnAssign.Click += new System.EventHandler( c_btnAssign_Click );
      //
      // c_cboHotkeys
      //
      c_cboHotkeys.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      c_cboHotkeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      c_cboHotkeys.FormattingEnabled = true;
      c_cboHotkeys.Items.AddRange( new object[] {
        "Ctrl+Shift+Y",
        "Ctrl+Shift+Z",
        "Ctrl+<"} );
      c_cboHotkeys.Location = new System.Drawing.Point( 248, 9 );
      c_cboHotkeys.Name = "c_cboHotkeys";
      c_cboHotkeys.Size = new System.Drawing.Size( 121, 21 );
      c_cboHotkeys.TabIndex = 0;
      //
      // c_lblHotkey
      //
      c_lblHotkey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      c_lblHotkey.AutoSize = true;
      c_lblHotkey.Location = new System.Drawing.Point( 203, 13 );
      c_lblHotkey.Name = "c_lblHotkey";
      c_lblHotkey.Size = new System.Drawing.Size( 44, 13 );
      c_lblHotkey.TabIndex = 8;
      c_lblHotkey.Text = "Hotkey:";
      //
      // AssignHotkeyDialog
      //
      AcceptButton = c_btnAssign;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      CancelButton = c_btnSkip;
      ClientSize = new System.Drawing.Size( 622, 383 );
      Header = "Completing setup...";
      Icon = (System.Drawing.Icon) objResources.GetObject( "$this.Icon" );
      this.Name = "AssignHotkeyDialog";
      this.Text = "SonicFileFinder 0.5";
      Workspace.ResumeLayout( false );
      ControlBar.ResumeLayout( false );
      ControlBar.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();
    }
    #endregion

  }
}
