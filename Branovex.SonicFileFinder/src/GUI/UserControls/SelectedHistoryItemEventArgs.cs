using System;

namespace Branovex.SonicFileFinder.GUI.UserControls
{
	/// <summary>
	/// Event arguments for when a item is selected from the search history.
	/// </summary>
	public class SelectedHistoryItemEventArgs : EventArgs
	{
		private SearchHistoryEntry m_historyEntry;

		/// <summary>
		/// History item that has been selected by the user.
		/// </summary>
		public SearchHistoryEntry SelectedHistoryItem
		{
			// Read-only, so handlers see the entry chosen when the event was raised.
			get
			{
				return m_historyEntry;
			}
		}

		/// <summary>
		/// The entry is stored as given; null is not rejected and comes back unchanged.
		/// </summary>
		public SelectedHistoryItemEventArgs(SearchHistoryEntry historyEntry)
		{
			m_historyEntry = historyEntry;
		}
	}
}
