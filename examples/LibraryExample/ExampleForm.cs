/*
 * An example for a caller of the Branovex WinForms library: one form showing its controls. The
 * header, separators and read-only text explain the form, the list reports keys through
 * KeyPressed, and the image link opens a dialog owned, through WindowWrapper, by this form's
 * window handle, as a plug-in owns its dialogs by its host's handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Branovex.Library;
using Branovex.Library.WinForms;
using Branovex.Library.WinForms.Controls;
using Branovex.SonicLauncher.Gui.Controls;

namespace Branovex.Library.Example
{
    public class ExampleForm : Form
    {
        #region Fields
        private FormHeader c_hdrForm;
        private SeparatorHeader c_hdrList;
        private DataGridViewAsListView c_grdFiles;
        private Separator c_separator;
        private ReadOnlyRichTextBox c_txtInfo;
        private GradientLabel c_lblStatus;
        private ImageLink c_lnkDialog;
        #endregion

        public ExampleForm()
        {
            InitializeComponent();
        }

        #region Handlers
        /// <summary>
        /// Writes every key that the grid reports into the status label before deciding the return
        /// value, so keys that are not handled also show up there.
        /// </summary>
        private bool c_grdFiles_KeyPressed(object sender, Events.KeyPressedEventArgs args)
        {
            c_lblStatus.Text = "KeyPressed: " + args.PressedKeys;
            // Enter is handled here, so the grid does not move to the next row.
            return args.PressedKeys == Keys.Enter;
        }

        private void c_lnkDialog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The using block disposes the dialog after ShowDialog returns, because WinForms does
            // not dispose a form that was shown modally when it is closed.
            using (AutoTitleDialog dlgExample = new AutoTitleDialog())
            {
                dlgExample.ClientSize = new Size(320, 80);
                dlgExample.StartPosition = FormStartPosition.CenterParent;
                dlgExample.Controls.Add(new Label { Text = "Owned through WindowWrapper by the example's window handle.", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                // The handle, wrapped as the owner, lets CenterParent centre the dialog over this
                // form and keeps the dialog above it while it is open.
                dlgExample.ShowDialog(new WindowWrapper(this.Handle));
            }
        }
        #endregion

        /// <summary>
        /// The Fill grid is added first because WinForms docks controls from the back of the
        /// z-order. The first control added is laid out last and fills whatever space the top
        /// headers and the bottom bars leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.c_hdrForm = new FormHeader();
            this.c_hdrList = new SeparatorHeader();
            this.c_grdFiles = new DataGridViewAsListView();
            this.c_separator = new Separator();
            this.c_txtInfo = new ReadOnlyRichTextBox();
            this.c_lblStatus = new GradientLabel();
            this.c_lnkDialog = new ImageLink();

            this.c_hdrForm.Dock = DockStyle.Top;
            this.c_hdrForm.HeaderText = "Branovex WinForms library";

            this.c_hdrList.Dock = DockStyle.Top;
            this.c_hdrList.HeaderText = "DataGridViewAsListView";

            this.c_grdFiles.Dock = DockStyle.Fill;
            this.c_grdFiles.Columns.Add("Filename", "Filename");
            this.c_grdFiles.Columns.Add("Path", "Path");
            this.c_grdFiles.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (string strFile in new[] { "AddIn.cs", "ConfigurationManager.cs", "SonicFileFinderControl.cs", "ToolWindowContainer.cs" })
                this.c_grdFiles.Rows.Add(strFile, @"src\" + strFile);
            this.c_grdFiles.KeyPressed += new Events.KeyPressedEventHandler(this.c_grdFiles_KeyPressed);

            this.c_separator.Dock = DockStyle.Bottom;

            this.c_txtInfo.Dock = DockStyle.Bottom;
            this.c_txtInfo.Height = 50;
            this.c_txtInfo.BorderStyle = BorderStyle.None;
            this.c_txtInfo.Rtf = @"{\rtf1\ansi A \b ReadOnlyRichTextBox\b0: it cannot be edited, and with EnableTextSelection off it passes the focus on.}";

            this.c_lblStatus.Dock = DockStyle.Bottom;
            this.c_lblStatus.Height = 24;
            this.c_lblStatus.GradientBeginColor = Color.FromArgb(161, 211, 21);
            this.c_lblStatus.GradientEndColor = Color.White;
            this.c_lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            this.c_lblStatus.Text = "GradientLabel: press a key in the list";

            this.c_lnkDialog.Dock = DockStyle.Bottom;
            this.c_lnkDialog.Image = SystemIcons.Information.ToBitmap();
            this.c_lnkDialog.LinkText = "ImageLink: open a dialog owned through WindowWrapper";
            this.c_lnkDialog.LinkClicked += new ImageLink.LinkClickedEventHandler(this.c_lnkDialog_LinkClicked);

            this.ClientSize = new Size(520, 400);
            this.Controls.Add(this.c_grdFiles);
            this.Controls.Add(this.c_hdrList);
            this.Controls.Add(this.c_hdrForm);
            this.Controls.Add(this.c_separator);
            this.Controls.Add(this.c_txtInfo);
            this.Controls.Add(this.c_lblStatus);
            this.Controls.Add(this.c_lnkDialog);
            this.Text = "Library example";
        }

        /// <summary>
        /// WinForms needs a single-threaded apartment for its dialogs and its OLE features, such as
        /// the clipboard.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
