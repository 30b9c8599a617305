using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Branovex.Library.WinForms;
using Branovex.Library.WinForms.Controls;
using Branovex.SonicLauncher.Gui.Controls;
using Xunit;

namespace Branovex.Library.Tests
{
    /// <summary>
    /// The WinForms controls of 001, shown on a form as the finder's dialogs show them.
    /// </summary>
    public class ControlTests
    {
        private const int WM_KEYDOWN = 0x100;

        private static Form ShowForm(params Control[] controls)
        {
            Form objForm = new Form();
            objForm.ClientSize = new Size(420, 300);
            objForm.Controls.AddRange(controls);
            objForm.Show();
            Application.DoEvents();
            return objForm;
        }

        private static DataGridViewAsListView CreateList()
        {
            DataGridViewAsListView objGrid = new DataGridViewAsListView();
            objGrid.Dock = DockStyle.Fill;
            objGrid.Columns.Add("Filename", "Filename");
            objGrid.Columns.Add("Path", "Path");
            foreach (string strName in new[] { "AddIn.cs", "Program.cs", "Readme.txt" })
                objGrid.Rows.Add(strName, @"src\" + strName);
            return objGrid;
        }

        [Fact]
        public void KeyPressedSeesEachKeyAndAHandledKeyIsSwallowed()
        {
            DataGridViewAsListView objGrid = CreateList();
            using (Form objForm = ShowForm(objGrid))
            {
                Keys objSeen = Keys.None;
                objGrid.KeyPressed += (sender, args) => { objSeen = args.PressedKeys; return args.PressedKeys == Keys.Down; };

                Message objMessage = Message.Create(objGrid.Handle, WM_KEYDOWN, (IntPtr)Keys.Down, IntPtr.Zero);
                Assert.True(objGrid.PreProcessMessage(ref objMessage));
                Assert.Equal(Keys.Down, objSeen);
                Assert.Equal(0, objGrid.CurrentCell.RowIndex);

                objMessage = Message.Create(objGrid.Handle, WM_KEYDOWN, (IntPtr)Keys.F5, IntPtr.Zero);
                Assert.False(objGrid.PreProcessMessage(ref objMessage));
                Assert.Equal(Keys.F5, objSeen);
            }
        }
    }
}
