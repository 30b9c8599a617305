/*
 * A form that captions itself with the product name and version of the running program, as the
 * dialogs of an application share one title. The caption is set on construction, so the designer
 * shows it too; a derived form that sets its own Text in InitializeComponent keeps that.
 */
using System.Windows.Forms;

namespace Branovex.Library
{
    /// <summary>
    /// A form whose caption is the product name and version.
    /// </summary>
    public class AutoTitleDialog : Form
    {
        public AutoTitleDialog()
        {
            this.Text = Application.ProductName + " " + Application.ProductVersion;
        }
    }
}
