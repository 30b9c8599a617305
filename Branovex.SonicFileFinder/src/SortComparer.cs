using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Branovex.SonicFileFinder
{
	/// <summary>
	/// Compares two list items by the values of one or more properties, each in its own
	/// direction, for the sorting of the binding lists.
	/// </summary>
	/// <typeparam name="T">The type of the list items.</typeparam>
	public class SortComparer<T> : IComparer<T>
	{
		#region PrivateMembers
		/// <summary>
		/// The properties to compare by, in their order of priority.
		/// </summary>
		private ListSortDescriptionCollection m_objSortDescriptions;
		#endregion

		#region c'tor
		/// <summary>
		/// Creates a comparer for one property.
		/// </summary>
		/// <param name="property">The property to compare by; null compares all items as equal.</param>
		/// <param name="direction">The direction of the sort.</param>
		public SortComparer( PropertyDescriptor property, ListSortDirection direction )
			: this( new ListSortDescriptionCollection( new[] { new ListSortDescription( property, direction ) } ) )
		{
		}

		/// <summary>
		/// Creates a comparer for several properties, the first one deciding first.
		/// </summary>
		/// <param name="sorts">The sort descriptions, as a BindingSource builds them.</param>
		public SortComparer( ListSortDescriptionCollection sorts )
		{
			m_objSortDescriptions = sorts;
		}
		#endregion

		#region IComparer
		/// <summary>
		/// Compares the property values (IComparable or null) of both items by each sort
		/// description in turn until one of them differs.
		/// </summary>
		public int Compare( T x, T y )
		{
			foreach ( ListSortDescription objSort in m_objSortDescriptions )
			{
				if ( objSort.PropertyDescriptor == null )
					continue;

				int intResult = Comparer.Default.Compare(
					objSort.PropertyDescriptor.GetValue( x ), objSort.PropertyDescriptor.GetValue( y ) );
				if ( intResult != 0 )
					return objSort.SortDirection == ListSortDirection.Descending ? -intResult : intResult;
			}
			return 0;
		}
		#endregion
	}
}
