/*
 * Shows active sort columns as SortingDisplayItem controls, rebuilt on each SetSorting call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
	public partial class SortingDisplay : UserControl
	{
		public void SetSorting(List<SortInfo> sortInfos)
		{
			c_itemContainer.Controls.Clear();
			// Reorders the caller's own list in place.
			sortInfos.Sort();
			int i = 0;
			foreach (SortInfo sortInfo in sortInfos)
			{
				i++;
				// i counts unsorted entries too, so only the list's last entry hides its
				// separator.
				if (sortInfo.SortOrder != SortOrder.None)
					c_itemContainer.Controls.Add(new SortingDisplayItem(sortInfo.ColumnHeaderText, sortInfo.SortOrder == SortOrder.Descending, i != sortInfos.Count));
			}
		}

		public SortingDisplay()
		{
			InitializeComponent();
		}
	}
}
