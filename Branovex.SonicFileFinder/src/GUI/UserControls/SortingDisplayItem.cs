/*
 * Shows one sort column: its name, a direction arrow and an optional trailing separator.
 */
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
	public partial class SortingDisplayItem: UserControl
	{
		public SortingDisplayItem(string name, bool descending, bool showSpacer)
		{
			InitializeComponent();
			c_label.Text = name;
			// Replaces the designer's default desc image when the column is ascending.
			c_direction.Image = descending ? Properties.Resources.desc : Properties.Resources.asc;
			c_separator.Visible = showSpacer;
		}

		public SortingDisplayItem()
		{
		}
	}
}
