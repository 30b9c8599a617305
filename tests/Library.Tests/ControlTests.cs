/*
 * Tests the library's WinForms controls by hosting them on a real, shown form and checking them
 * through raw window messages, rendered pixels and reflection. ShowForm hosts the controls,
 * CreateList builds the sample grid most tests use, Draw and CountPixels turn a control into a
 * bitmap and measure it, and KeyDown builds the key message fed to PreProcessMessage or a message
 * filter. Each test builds its own controls and disposes its form with using, so the tests share
 * only the two message constants.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Branovex.Library.WinForms;
using Branovex.Library.WinForms.Controls;
using Branovex.SonicLauncher.Gui.Controls;
using Xunit;

namespace Branovex.Library.Tests
{
    /// <summary>
    /// The library's WinForms controls, shown on a form as the finder and its dialogs show them.
    /// </summary>
    public class ControlTests
    {
        /// <summary>
        /// Win32 key-down message; KeyDown puts the key code in wParam and leaves lParam zero.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Win32 mouse-wheel message, written in decimal; the test sends it with zero wParam and
        /// lParam, so it carries no wheel delta.
        /// </summary>
        private const int WM_MOUSEWHEEL = 522;

        #region Helpers
        /// <summary>
        /// The form is shown and the queue pumped once so that handles exist and layout has run
        /// before a test reads sizes, focus or pixels; the caller owns the form, and disposing it
        /// also disposes the controls added to it.
        /// </summary>
        private static Form ShowForm(params Control[] controls)
        {
            Form objForm = new Form();
            objForm.ClientSize = new Size(500, 300);
            objForm.Controls.AddRange(controls);
            objForm.Show();
            Application.DoEvents();
            return objForm;
        }

        /// <summary>
        /// Two text columns and 40 rows, File0.cs to File39.cs, so a row count other than 40 later
        /// would reveal an extra row added by the grid.
        /// </summary>
        private static DataGridViewAsListView CreateList()
        {
            DataGridViewAsListView objGrid = new DataGridViewAsListView();
            objGrid.Dock = DockStyle.Fill;
            objGrid.Columns.Add("Filename", "Filename");
            objGrid.Columns.Add("Path", "Path");
            for (int i = 0; i < 40; i++)
                objGrid.Rows.Add("File" + i + ".cs", @"src\File" + i + ".cs");
            return objGrid;
        }

        /// <summary>
        /// Renders the control at its current size; the caller owns the returned bitmap, and a
        /// control of zero width or height cannot be drawn this way.
        /// </summary>
        private static Bitmap Draw(Control control)
        {
            Bitmap objBitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(objBitmap, new Rectangle(Point.Empty, control.Size));
            return objBitmap;
        }

        /// <summary>
        /// Visits every pixel once, so the count ranges from 0 to width times height.
        /// </summary>
        private static int CountPixels(Bitmap bitmap, Func<Color, bool> predicate)
        {
            int nCount = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (predicate(bitmap.GetPixel(x, y)))
                        nCount++;
            return nCount;
        }

        /// <summary>
        /// Reading Handle creates the control's window if it has none yet, so the message is
        /// addressed to the control itself.
        /// </summary>
        private static Message KeyDown(Control control, Keys key)
        {
            return Message.Create(control.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
        }
        #endregion

        [Fact]
        public void KeyPressedSeesEachKeyAndAHandledKeyIsSwallowed()
        {
            DataGridViewAsListView objGrid = CreateList();
            using (ShowForm(objGrid))
            {
                Keys objSeen = Keys.None;
                // The handler's return value is the handled flag: only Down returns true, and
                // every key is recorded before that decision.
                objGrid.KeyPressed += (sender, args) => { objSeen = args.PressedKeys; return args.PressedKeys == Keys.Down; };

                Message objMessage = KeyDown(objGrid, Keys.Down);
                // Down is handled, so PreProcessMessage reports it consumed.
                Assert.True(objGrid.PreProcessMessage(ref objMessage));
                Assert.Equal(Keys.Down, objSeen);
                // The current cell is still on the first row, showing the swallowed Down never
                // reached the grid's own navigation.
                Assert.Equal(0, objGrid.CurrentCell.RowIndex);

                objMessage = KeyDown(objGrid, Keys.F5);
                // F5 returns false from the handler, so the message goes on unconsumed while the
                // handler has still seen it.
                Assert.False(objGrid.PreProcessMessage(ref objMessage));
                Assert.Equal(Keys.F5, objSeen);
            }
        }

        [Fact]
        public void ListViewGridSelectsWholeReadOnlyRowsWithoutFocusRectangle()
        {
            DataGridViewAsListView objGrid = CreateList();
            using (ShowForm(objGrid))
            {
                DataGridViewPaintParts objParts = DataGridViewPaintParts.None;
                // Paint parts are ORed across every row painted by the later Refresh, so one row
                // asking for a focus rectangle would set the Focus flag.
                objGrid.RowPrePaint += (sender, args) => objParts |= args.PaintParts;
                objGrid.Focus();
                // Choosing column 1 of row 2 selects the whole row, so exactly one row, index 2,
                // is selected.
                objGrid.CurrentCell = objGrid.Rows[2].Cells[1];
                objGrid.Refresh();

                Assert.Equal(2, Assert.Single(objGrid.SelectedRows.Cast<DataGridViewRow>()).Index);
                // BeginEdit returns false because the list is read-only and no cell enters edit
                // mode.
                Assert.False(objGrid.BeginEdit(true));
                Assert.Equal(40, objGrid.Rows.Count);
                Assert.True(objParts.HasFlag(DataGridViewPaintParts.SelectionBackground));
                Assert.False(objParts.HasFlag(DataGridViewPaintParts.Focus));
            }

            // The designer's form, through the container: the same list setup
            using (System.ComponentModel.Container objContainer = new System.ComponentModel.Container())
            {
                // The container constructor must give the same list settings as the default one;
                // the five values are compared in one array so a mismatch shows all of them.
                DataGridViewAsListView objDesigned = new DataGridViewAsListView(objContainer);
                Assert.Equal(new object[] { false, false, false, true, DataGridViewSelectionMode.FullRowSelect },
                    new object[] { objDesigned.RowHeadersVisible, objDesigned.AllowUserToAddRows, objDesigned.AllowUserToDeleteRows, objDesigned.ReadOnly, objDesigned.SelectionMode });
            }
        }

        [Fact]
        public void ReadOnlyRichTextBoxPassesFocusOnUnlessSelectionIsEnabled()
        {
            TextBox objBefore = new TextBox();
            // ReadOnlyRichTextBox sits between two text boxes, so focus has a next control in tab
            // order to move to.
            ReadOnlyRichTextBox objText = new ReadOnlyRichTextBox();
            TextBox objAfter = new TextBox();
            objText.SetBounds(0, 30, 300, 100);
            objAfter.Top = 140;
            objText.Rtf = @"{\rtf1\ansi Setup complete.}";
            using (ShowForm(objBefore, objText, objAfter))
            {
                objText.Focus();
                Application.DoEvents();
                // Focusing the read-only text hands focus to the control added after it.
                Assert.True(objAfter.Focused);

                objText.EnableTextSelection = true;
                objText.Focus();
                Application.DoEvents();
                // With EnableTextSelection set, the same Focus call keeps focus on the text.
                Assert.True(objText.Focused);
                objText.SelectAll();
                Assert.Equal("Setup complete.", objText.SelectedText);
                // The cast reads RichTextBox's own ReadOnly property, whatever the derived class
                // declares under that name.
                Assert.True(((RichTextBox)objText).ReadOnly);
            }
        }

        [Fact]
        public void HeadersPaintTheirTextOverGradientAndRule()
        {
            FormHeader objFormHeader = new FormHeader();
            objFormHeader.Dock = DockStyle.Top;
            objFormHeader.HeaderText = "Configuration";
            SeparatorHeader objSeparatorHeader = new SeparatorHeader();
            objSeparatorHeader.Top = 60;
            objSeparatorHeader.HeaderText = "Display Options";
            Separator objSeparator = new Separator();
            objSeparator.Dock = DockStyle.Bottom;
            using (ShowForm(objFormHeader, objSeparatorHeader, objSeparator))
            {
                // The green, RGB 161, 211, 21, is the color both header rules must paint.
                Color objGreen = Color.FromArgb(161, 211, 21);

                // FormHeader: the gradient label above the green rule, white text on 43 to 100 gray.
                Control objGradient = objFormHeader.Controls[0], objRule = objFormHeader.Controls[1];
                Assert.IsType<GradientLabel>(objGradient);
                // The rule is the bottom two pixels of the header.
                Assert.Equal(objFormHeader.Height - 2, objRule.Top);
                Bitmap objBitmap = Draw(objGradient);
                // Left edge at row 5 is 43 gray and right edge 100 gray, so the gradient darkens
                // to the left.
                Assert.Equal(Color.FromArgb(43, 43, 43), objBitmap.GetPixel(0, 5));
                Assert.Equal(Color.FromArgb(100, 100, 100), objBitmap.GetPixel(objGradient.Width - 1, 5));
                // More than 20 near-white pixels on the gradient show the header text was drawn
                // over it.
                Assert.True(CountPixels(objBitmap, c => c.R > 200 && c.G > 200 && c.B > 200) > 20);
                Assert.Equal(objGreen, Draw(objRule).GetPixel(3, 1));

                // SeparatorHeader: dark header text, with the green rule right below it.
                Panel objRulePanel = (Panel)objSeparatorHeader.Controls[0], objTextPanel = (Panel)objSeparatorHeader.Controls[1];
                // The rule panel begins exactly where the text panel ends, with no gap.
                Assert.Equal(objTextPanel.Bottom, objRulePanel.Top);
                // More than 20 pixels with red below 80 show the header text is drawn dark.
                Assert.True(CountPixels(Draw(objTextPanel.Controls[0]), c => c.R < 80) > 20);
                Assert.Equal(objGreen, Draw(objRulePanel.Controls[0]).GetPixel(3, 1));

                // Separator: a 2-pixel line across the form.
                Assert.Equal(new Size(500, 2), objSeparator.Size);
            }
        }

        [Fact]
        public void ScrollFilterLeavesMessagesAloneUnlessTheWheelTurnsOverAnUnfocusedGrid()
        {
            DataGridViewAsListView objGrid = CreateList();
            TextBox objSearch = new TextBox();
            using (ShowForm(objGrid, objSearch))
            {
                // The filter is bound to this grid and decides per message whether to act.
                ScrollDataGridViewMessageFilter objFilter = new ScrollDataGridViewMessageFilter(objGrid);
                Message objWheel = Message.Create(objGrid.Handle, WM_MOUSEWHEEL, IntPtr.Zero, IntPtr.Zero);
                Message objKey = KeyDown(objGrid, Keys.A);
                objSearch.Focus();
                Application.DoEvents();
                // A key message is never filtered, so false lets it through.
                Assert.False(objFilter.PreFilterMessage(ref objKey));

                // The grid lacks focus: the filter goes on to forward the wheel through user32,
                // which Mono does not have.
                Assert.ThrowsAny<TypeLoadException>(() => objFilter.PreFilterMessage(ref objWheel));

                // A control inside the grid (its scroll bar) has focus: the grid scrolls by itself.
                foreach (Control objChild in objGrid.Controls)
                    if (objChild.Visible)
                        objChild.Focus();
                // Pumping events lets the focus change take effect before the filter checks it.
                Application.DoEvents();
                // False means the filter leaves the wheel message to the grid.
                Assert.False(objFilter.PreFilterMessage(ref objWheel));
            }
        }

        [Fact]
        public void WindowWrapperOwnsADialogByHandle()
        {
            using (Form objMain = ShowForm())
            using (Form objDialog = new Form())
            {
                Form objOwner = null;
                // The Shown handler records the owner and closes the dialog at once, so ShowDialog
                // returns without user input.
                objDialog.Shown += (sender, args) => { objOwner = objDialog.Owner; objDialog.Close(); };
                objDialog.ShowDialog(new WindowWrapper(objMain.Handle));
                // WindowWrapper passes only the main form's handle, yet the owner found is the
                // same Form object.
                Assert.Same(objMain, objOwner);
            }
        }

        [Fact]
        public void ImageLinkRaisesLinkClickedForAClickOnItsText()
        {
            ImageLink objLink = new ImageLink();
            objLink.LinkText = "Open the dialog";
            objLink.Image = new Bitmap(24, 20);
            using (ShowForm(objLink))
            {
                object objSender = null;
                objLink.LinkClicked += (sender, args) => objSender = sender;
                // The LinkLabel is the second child of the ImageLink's first control; its left of
                // 24 equals the image width, so the text starts right after the image.
                LinkLabel objText = (LinkLabel)objLink.Controls[0].Controls[1];
                Assert.Equal(24, objText.Left);

                // A left click at 5, 5, inside the text.
                MouseEventArgs objClick = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                foreach (string strHandler in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(LinkLabel).GetMethod(strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objText, new object[] { objClick });
                // LinkClicked is raised with the inner LinkLabel as sender.
                Assert.Same(objText, objSender);
            }
        }

        [Fact]
        public void AutoTitleDialogCaptionsItselfWithProductAndVersion()
        {
            // The caption is ProductName, one space, then ProductVersion.
            using (AutoTitleDialog objDialog = new AutoTitleDialog())
                Assert.Equal(Application.ProductName + " " + Application.ProductVersion, objDialog.Text);
        }
    }
}
