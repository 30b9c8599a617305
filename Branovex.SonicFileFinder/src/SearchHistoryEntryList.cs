using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Branovex.SonicFileFinder
{
	/// <summary>
	/// The search history as a sortable binding list. It is stored with the configuration as a
	/// data contract collection, and the history grid sorts it by "Index DESC", so the latest
	/// entry is shown first.
	/// </summary>
	[CollectionDataContract]
	public class SearchHistoryEntryList : BindingList<SearchHistoryEntry>
	{
		#region PrivateMembers
		/// <summary>
		/// The comparer of the current sort, or null while the list is not sorted.
		/// </summary>
		private SortComparer<SearchHistoryEntry> m_objComparer;
		private PropertyDescriptor m_objSortProperty;
		private ListSortDirection m_eListSortDirection;
		#endregion

		#region SortingMethods
		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return m_objComparer != null; }
		}

		protected override PropertyDescriptor SortPropertyCore
		{
			get { return m_objSortProperty; }
		}

		protected override ListSortDirection SortDirectionCore
		{
			get { return m_eListSortDirection; }
		}

		/// <summary>
		/// Sorts the entries by the given property and keeps them sorted as entries are added.
		/// </summary>
		protected override void ApplySortCore( PropertyDescriptor prop, ListSortDirection direction )
		{
			m_objSortProperty = prop;
			m_eListSortDirection = direction;
			m_objComparer = new SortComparer<SearchHistoryEntry>( prop, direction );
			( (List<SearchHistoryEntry>)Items ).Sort( m_objComparer );
			OnListChanged( new ListChangedEventArgs( ListChangedType.Reset, -1 ) );
		}

		protected override void RemoveSortCore()
		{
			m_objComparer = null;
		}

		/// <summary>
		/// While sorted, a new entry goes to its sorted place instead of the given index.
		/// </summary>
		protected override void InsertItem( int index, SearchHistoryEntry item )
		{
			if ( m_objComparer != null )
			{
				index = 0;
				while ( index < Count && m_objComparer.Compare( this[index], item ) <= 0 )
					index++;
			}
			base.InsertItem( index, item );
		}
		#endregion
	}
}
