using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace Branovex.SonicFileFinder
{
	/// <summary>
	/// List class for holding specialized binding capabilities. 
	/// This class implements the IBindingListView interface
	/// to provide search and filter functionality for the DataGridView.
	/// </summary>
	/// <remarks>
	/// <para>This class is being used as bridge between list objects like <see cref="List{T}"/> and
	/// filtering and sorting capabilities which are the result of the DataView of ADO.NET.
	/// </para>
	/// <para>As such this class can be used for as data source for objects that allow the data source
	/// to be a list implementing at least IBindingList e.g. DataGridViews.</para>
	/// </remarks>
	public class ProjectItemDataList : BindingList<ProjectItemData>, IBindingListView
	{
		#region PrivateMembers
		
		/// <summary>
		/// Holding the original unfiltered list.
		/// </summary>
		private List<ProjectItemData> m_lstOriginalCollection = new List<ProjectItemData>();
		/// <summary>
		/// Will be true if the list was sorted.
		/// </summary>
		private bool m_bSorted = false;
		/// <summary>
		/// Stores the list sort direction.
		/// </summary>
		private ListSortDirection m_eListSortDirection = ListSortDirection.Ascending;
		/// <summary>
		/// Stores the sort property of the list.
		/// </summary>
		private PropertyDescriptor m_objSortProperty = null;
		/// <summary>
		/// Stores the sort descriptions of the list.
		/// </summary>
		private ListSortDescriptionCollection m_objSortDescriptions = new ListSortDescriptionCollection();
		/// <summary>
		/// Set if a filer is active.
		/// </summary>
		private bool m_bFiltered = false;
		/// <summary>
		/// Expression used to filter the list items.
		/// </summary>
		private string m_strFilterString = null;
		
		#endregion

		#region PrivateConstants
		/// <summary>
		/// Regex expression for finding capital letters and numerds.
		/// </summary>
		private const string _FindInitialsRegex = "[0-9A-Z]";
		#endregion

		#region c'tor
		/// <summary>
		/// Creates a new instance.
		/// Initializes a new instance of the <see cref="ProjectItemDataList"/> class.
		/// </summary>
		public ProjectItemDataList() : base()
		{
		}

		/// <summary>
		/// Creates a new instance.
		/// Initializes a new instance of the <see cref="ProjectItemDataList"/> class.
		/// </summary>
		/// <param name="list">A copy of the passed in does will be added to this one.</param>
		/// <param name="list">The ProjectItemDataList.</param>
		public ProjectItemDataList( ProjectItemDataList list )
		{
			this.AddRange( list );
		}
		#endregion

		#region CommonAdditons

		/// <summary>
		/// Provides an AddRange method.
		/// Adds a new item list to the list of this object.
		/// </summary>
		/// <param name="list">List of objects that will be added to this instance.</param>
		/// <param name="list"></param>
		public void AddRange( ProjectItemDataList list )
		{
			// Please note: We must not use the AddRange method because this won't raise the ListChanged event.
			foreach ( ProjectItemData objItem in list )
			{
				if ( !this.Contains( objItem ) )
				{
					this.Add( objItem );
				}
				else
				{
					// Update link count of the already existing item
					foreach ( ProjectItemData objItem2 in this )
					{
						if ( objItem2 == objItem )
							objItem2.LinkCount += 1;
					}
				}
			}
		}	
		#endregion
		
		#region FilteringHelpers
		
		/// <summary>
		/// Checks if the input matches the search criteria;
		/// for example TS ~= TestProject, OR SFF ~= SonicFileFinder
		/// Matches the initials of FileName (e.g. HRBR)
		/// </summary>
		/// <param name="criteria">The wildcard search criteria.</param>
		/// <param name="input">The input we are going to parse.</param>
		/// <param name="input"></param>
		/// <param name="criteria"></param>
		/// <param name="criteriaPostfix">criteriaPostfix is normally null. It must be set if
		/// the last initial is concerned for the search.
		/// E.g. if the user types HRBa, criteria = HRB and criteriaPostfix = a.
		/// </param>
		/// <returns>Returns true if the input matches the criteria, otherwise false is returned. </returns>
		private bool MatchesInitials( string criteria, string input, string criteriaPostfix )
		{
			// Remove wildcards
			string strCriteria = FilterWildcards( criteria );

			// Create a collection containing all the first letters in thte input
			//Get all uppercase characters of the initials
			MatchCollection matches = Regex.Matches( input, _FindInitialsRegex );
			string strFirstLetters = null;
			int? intPreviousMatch = null;
			
			foreach ( Match match in matches )
			{
				strFirstLetters += match.Value;
				intPreviousMatch = match.Index;
			}
			
			if ( strFirstLetters != null )
			{
				// Matches the pattern?
				if ( strFirstLetters.StartsWith( strCriteria ) )
				{
					// The string only consists of the initials
					if ( criteriaPostfix == null )
					{
						return true;
					}
					else
					{
						// Pattern also contained some "normal" chars. Make sure this input really matches
						// but only if not the entire string contains only capitals
						string strTest = input.Substring( intPreviousMatch.Value + 1 );
						string strExpr = PrepareRegexExpression( criteriaPostfix );
						return Regex.IsMatch( strTest, strExpr, RegexOptions.IgnoreCase );
					}
				}
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Removes the wildcard characters star and question mark.
		/// Filters the whole string for wildcards * and ?
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="criteria">The string to filter.</param>
		/// <returns>The filtered string.</returns>
		private string FilterWildcards( string criteria )
		{
			string strCriteria = criteria.Replace( "*", string.Empty );
			strCriteria = strCriteria.Replace( "?", string.Empty );
			return strCriteria;
		}

		/// <summary>
		/// Removes backslashes.
		/// Filters all backslashes (\) from the whole string.
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		/// <param name="criteria">The string to filter.</param>
		/// <returns>The filtered string.</returns>
		private string FilterBackSlashes( string criteria )
		{
			return criteria.Replace( "\\", string.Empty );
		}

		/// <summary>
		/// Tries to calculate how different the search criteria item is from the input item
		/// but also depended on what is more important for the final result. With that a
		/// measure of relevance is calculated.
		/// Fills the search relevance for a ProjectItemData item according to its
		/// search criteria.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="criteria"></param>
		/// <param name="item">The ProjectItemData item.</param>
		/// <param name="criteria">The search criteria.</param>
		/// <param name="searchByInitials">Indicates if the SFF is currently in the search by
		/// initials mode.</param>
		private void FillSearchRelevance( ProjectItemData item, string criteria, bool searchByInitials )
		{
			//Filter wildcards
			string strCriteria = FilterWildcards( criteria );
			strCriteria = FilterBackSlashes( strCriteria );

			//File initials filter
			string strSearchString = null;
			
			if ( criteria.Contains( "\\" ) )
				strSearchString = FilterBackSlashes( item.ShortenedFilePath );
			else
				strSearchString = item.FileName;
			
			//Avoid dividing by zero errors
			if ( strCriteria == "." || string.IsNullOrEmpty( strCriteria ) )
			{
				item.SearchRelevance = 100;
			}
			else
			{
				if ( searchByInitials )
				{
					//Calc search relevance
					int intCount = Regex.Matches( strSearchString, _FindInitialsRegex ).Count;
					item.SearchRelevance = strCriteria.Length * 100 / intCount;
				}
				else
				{
					item.SearchRelevance = strCriteria.Length * 100 / strSearchString.Length;
				}
			}
		}

		/// <summary>
		/// Prepares the regex expression for the search.
		/// </summary>
		/// <param name="searchCriteria">The string to prepare.</param>
		/// <returns>The prepared regex expression.</returns>
		private string PrepareRegexExpression( string searchCriteria )
		{
			string strRegEx = string.Empty;
			string strWildcardMarker = @"@@WILDCARD@@";
			string strRegExpDotStar = ".*";
			string strFilterExpression = @"\*+";
			string strSplitExpression = @"(\?+)";
			bool bSurroundByUp = false;
			bool bSurroundByDown = false;
			bool bMatchExact = false;
			
			if (( searchCriteria.Contains( "*" ) || searchCriteria.Contains( "?" ) ))
			{
				bMatchExact = searchCriteria.StartsWith( "*" ) && !searchCriteria.EndsWith( "*" );
				bSurroundByUp = ( searchCriteria.EndsWith( "*" ) || searchCriteria.StartsWith( "?" ) )
					&& !searchCriteria.StartsWith( "*" );
				bSurroundByDown = searchCriteria.Contains( "*" ) && !searchCriteria.EndsWith( "*" )
					&& !searchCriteria.StartsWith( "*" );
			}
			
			// Prepare the search criteria for working with regexes
			strRegEx = FilterBackSlashes( searchCriteria );
			strRegEx = strRegEx.TrimStart( '*' );
			strRegEx = strRegEx.TrimEnd( '*' );
			
			// Filter all characters that are needed for grouping etc.
			string[] objSpecialMarkers =
				new string[]{ ".", "[", "]", "{", "}", "(", ")", "^", "&", "|", "+", "$"};
			foreach ( string strMarker in objSpecialMarkers )
				strRegEx = strRegEx.Replace( strMarker, @"\" + strMarker);

			// Replace all wildcards with a static marker, we cannot use .* in the next step
			// otherwise we would mess up the next split statement
			strRegEx =
				Regex.Replace( strRegEx, strFilterExpression, strWildcardMarker,
				RegexOptions.IgnoreCase );
			
			// Now look for any occurences of questionmarks and replace them with \w
			string[] objTokens =
				Regex.Split( strRegEx, strSplitExpression, RegexOptions.IgnoreCase );
			
			strRegEx = string.Empty;
			foreach ( string strToken in objTokens )
			{
				if ( strToken.Contains( "?" ) )
				{
					strRegEx = strRegEx + @"\w{" + strToken.Length + "}";
				}
				else
				{
					strRegEx += strToken.Replace( strWildcardMarker, strRegExpDotStar );
				}
			}
			
			#if DEBUG
				System.Diagnostics.Trace.WriteLine( "CREATED REGEX: " + strRegEx, "ProjectItemDataList.PrepareRegexExpression()" );
			#endif
			
			// Filter matching
			if ( bSurroundByUp || bSurroundByDown )
				strRegEx = "^" + strRegEx; 
			else if ( bMatchExact )
				strRegEx = strRegEx + "$";

			#if DEBUG
				System.Diagnostics.Trace.WriteLine( "FINAL REGEX: " + strRegEx, "ProjectItemDataList.PrepareRegexExpression()" );
			#endif

			return strRegEx;
		}
		
		/// <summary>
		/// Checks for occurences of upper chraacters and numbers (e.g. BPJ1). BPJ1 will match BonusProject1.
		/// Determines whether the [search criterium] does match initials.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>
		///   <c>true</c> if it is searching by initials; otherwise, <c>false</c>.
		/// </returns>
		private bool PerformSearchByInitials( string criteria )
		{
			// Remove any wildcards and check for uppercase-uppercase sequences
			string strCriteria = FilterWildcards( criteria );

			MatchCollection matches = Regex.Matches( strCriteria, _FindInitialsRegex );
			string strFirstLetters = null;
			
			foreach ( Match match in matches )
				strFirstLetters += match.Value;
			
			// Check if the initials di occur. If more than zero matched the pattern,
			// and all characters are part of the initials then perform fuzzy search.
			if ( strFirstLetters == null )
				return false;
			else
			{
				// All characters in the criteria are part of the initials
				if ( strFirstLetters.ToUpper() == strCriteria )
				{
					// If the initials consist of digits only then do not perform a fuzzy search.
					return !( Regex.Matches( strCriteria, "[0-9]" ).Count == strFirstLetters.Length );
				}
				else
					return false;
			}
		}

		/// <summary>
		/// Performas the path search functionality.
		/// Performs the path search.
		/// </summary>
		/// <param name="searchCriterium"></param>
		/// <param name="currentCollection"></param>
		/// <param name="propertyDescriptor"></param>
		/// <param name="searchCriterium">The search criterium.</param>
		/// <param name="currentCollection">The current collection.</param>
		/// <param name="propertyDescriptor">The property to search for.</param>
		/// <returns></returns>
		private ProjectItemDataList PerformPathSearch( string searchCriterium,
			ProjectItemDataList currentCollection, PropertyDescriptor propertyDescriptor )
		{
			ProjectItemDataList lstMatches = new ProjectItemDataList();

			// Check for occurences of upper chraacters and numbers (e.g. BPJ1).
			// BPJ1 will match BonusProject1.
			bool bSearchByInitials = PerformSearchByInitials( searchCriterium );
			
			// Prepare the search criteria for usage as regular expression
			string strRegEx = PrepareRegexExpression( searchCriterium );
			
			foreach ( ProjectItemData objItem in currentCollection )
			{
				// Get the property according to the FilterString
				string strPropValue = propertyDescriptor.GetValue( objItem ) as string;

				// Only match the path, not the file name
				strPropValue = Path.GetDirectoryName( strPropValue );

				bool bMatched = false;
				if ( bSearchByInitials )
				{
					bMatched = MatchesInitials( searchCriterium, strPropValue, null );
				}
				else
				{
					bMatched = Regex.IsMatch(
						strPropValue, strRegEx, RegexOptions.IgnoreCase );
				}
				
				if ( bMatched )
				{
					this.FillSearchRelevance( objItem, searchCriterium, bSearchByInitials );
					lstMatches.Add( objItem );
				}
			}
			return lstMatches;
		}

		/// <summary>
		/// Performas the file name search functionality.
		/// Performs the filename search.
		/// </summary>
		/// <param name="searchCriterium"></param>
		/// <param name="currentCollection"></param>
		/// <param name="propertyDescriptor"></param>
		/// <param name="searchCriterium">The search criterium.</param>
		/// <param name="currentCollection">The current collection.</param>
		/// <param name="propertyDescriptor">The property descriptor.</param>
		/// <returns></returns>
		private ProjectItemDataList PerformFileNameSearch( string searchCriterium,
			ProjectItemDataList currentCollection, PropertyDescriptor propertyDescriptor )
		{
			ProjectItemDataList lstMatches = new ProjectItemDataList();

			// Check for occurences of upper chraacters and numbers (e.g. BPJ1).
			// BPJ1 will match BonusProject1.
			bool bSearchByInitials = PerformSearchByInitials( searchCriterium );
			
			// Prepare the search criteria for usage as regular expression
			string strRegEx = PrepareRegexExpression( searchCriterium );
			
			foreach ( ProjectItemData objItem in currentCollection )
			{
				// Get the property according to the FilterString
				string strPropValue = propertyDescriptor.GetValue( objItem ) as string;

				// Only match the file name, not the path
				strPropValue = Path.GetFileName( strPropValue );
				
				bool bMatched = false;
				if ( bSearchByInitials )
				{
					bMatched = MatchesInitials( searchCriterium, strPropValue, null );
				}
				else
				{
					bMatched = Regex.IsMatch(
						strPropValue, strRegEx, RegexOptions.IgnoreCase );
				}
				
				if ( bMatched )
				{
					this.FillSearchRelevance( objItem, searchCriterium, bSearchByInitials );
					lstMatches.Add( objItem );
				}
			}
			return lstMatches;
		}
		
		/// <summary>
		/// Processes all searches to update the filter buffer.
		/// Updates the current filter (if present).
		/// </summary>
		protected virtual void UpdateFilter()
		{
			if ( m_lstOriginalCollection.Count == 0 )
			{
				// Buffer original list
				m_lstOriginalCollection.AddRange( this );
			}
			
			int intEqualsSignPos = m_strFilterString.IndexOf( '=' );
			string strColumnName = m_strFilterString.Substring( 0, intEqualsSignPos ).Trim();
			string strFilterCriteria =
				m_strFilterString.Substring(
				intEqualsSignPos + 1, m_strFilterString.Length - intEqualsSignPos - 1 ).Trim();
			// Remove linking brackes ('')
			strFilterCriteria = strFilterCriteria.Substring( 1, strFilterCriteria.Length - 2 );
			
			int indxNot = strFilterCriteria.IndexOf( "$$NOT$$" );
			string includeSearchCriterium = strFilterCriteria.Substring( 0, indxNot ).Trim();
			string excludeSearchCriterium = strFilterCriteria.Substring( indxNot + 7 ).Trim();
			
			PropertyDescriptor objPropDesc =
				TypeDescriptor.GetProperties( typeof( ProjectItemData ) )[strColumnName];
			
			// The currentl ist of matches is the basis for next searches
			ProjectItemDataList lstCurrentCollection = new ProjectItemDataList( this );
			ProjectItemDataList lstFinalMatches = new ProjectItemDataList();
			
			// Clear is done inside
			this.Clear();
			
			// Perform search for inclusion criteria
			if ( !string.IsNullOrEmpty( includeSearchCriterium ) )
				this.PerformInclusionSearch( includeSearchCriterium, objPropDesc, lstCurrentCollection,
					lstFinalMatches );
			else
				lstFinalMatches.AddRange( lstCurrentCollection );

			// Start pruning results as recommended by exclude criteria
			if ( !string.IsNullOrEmpty( excludeSearchCriterium ) )
				this.PerformExclusionSearch( excludeSearchCriterium, objPropDesc, lstFinalMatches );

			// Final result set		
			this.AddRange( lstFinalMatches );
		}

		/// <summary>
		/// Performs the inclusion search.
		/// </summary>
		/// <param name="includeCriteria"></param>
		/// <param name="objPropDesc"></param>
		/// <param name="lstCurrentCollection"></param>
		/// <param name="lstInclusionMatches"></param>
		/// <param name="includeCriteria">The include criteria.</param>
		/// <param name="objPropDesc">The property descriptor.</param>
		/// <param name="lstCurrentCollection">The list of current items.</param>
		/// <param name="lstInclusionMatches">The list of project items that match the search.</param>
		private void PerformInclusionSearch( string includeCriteria, PropertyDescriptor objPropDesc,
			ProjectItemDataList lstCurrentCollection, ProjectItemDataList lstInclusionMatches )
		{
			string[] objInclCrit = includeCriteria.Split( ' ' );
			bool bFirstMatch = true;
			foreach ( string strSearchCriteria in objInclCrit )
			{
				if ( !string.IsNullOrEmpty( strSearchCriteria ) )
				{
					// Reset the current collection to already searched results and continue
					// narrowing down the list of matches. The first loop will execute code
					// for bFirstMatch == true but is filled with data because of the
					// "first time" narrowing.
					if ( !bFirstMatch )
					{
						lstCurrentCollection.Clear();
						lstCurrentCollection.AddRange( lstInclusionMatches );
					}
					
					if ( lstCurrentCollection.Count > 0 )
					{
						ProjectItemDataList lstSearchResults = new ProjectItemDataList();
						
						// Is this search for paths or for filenames?
						if ( strSearchCriteria.StartsWith( "\\" ) )
							lstSearchResults =
								PerformPathSearch( strSearchCriteria, lstCurrentCollection, objPropDesc );
						else
							lstSearchResults =
								PerformFileNameSearch( strSearchCriteria, lstCurrentCollection, objPropDesc );
						
						if ( bFirstMatch )
						{
							// First quick fill
							lstInclusionMatches.AddRange( lstSearchResults );
						}
						else
						{
							// Narrow down the results
							for ( int intCount = lstInclusionMatches.Count - 1;
								intCount >= 0; intCount-- )
							{
								ProjectItemData objItem = lstInclusionMatches[intCount];
								
								// If the item is not part of the new narrowed down list of
								// matches then delete it from the collection.
								if ( !lstSearchResults.Contains( objItem ) )
									lstInclusionMatches.RemoveAt( intCount );
							}
						}
					}

					bFirstMatch = false;
				}
			}
		}
		
		/// <summary>
		/// Performs the exclusion search on an already filtered list by bFirstMatch.
		/// Performs the exclusion search.
		/// </summary>
		/// <param name="excludeCriteria"></param>
		/// <param name="objPropDesc"></param>
		/// <param name="lstFinalMatches"></param>
		/// <param name="excludeCriteria">The exclude criteria.</param>
		/// <param name="objPropDesc">The property descriptor.</param>
		/// <param name="lstFinalColl">The list of Project items that match the full (exclusion Search) search phrase.</param>
		private void PerformExclusionSearch( string excludeCriteria, PropertyDescriptor objPropDesc,
			ProjectItemDataList lstFinalMatches )
		{
			string[] objExclCrit = excludeCriteria.Split( ' ' );
			
			foreach ( string strSearchCriteria in objExclCrit )
			{
				if ( !string.IsNullOrEmpty( strSearchCriteria ) )
				{
					if ( lstFinalMatches.Count > 0 )
					{
						ProjectItemDataList lstSearchResults = new ProjectItemDataList();
						
						// Is this search for paths or for filenames?
						if ( strSearchCriteria.StartsWith( "\\" ) )
							lstSearchResults =
								PerformPathSearch( strSearchCriteria, lstFinalMatches, objPropDesc );
						else
							lstSearchResults =
								PerformFileNameSearch( strSearchCriteria, lstFinalMatches, objPropDesc );

						// Run throught the matches and remove anything that is listed.
						for ( int intCount = lstFinalMatches.Count - 1;
							intCount >= 0; intCount-- )
						{
							ProjectItemData objItem = lstFinalMatches[intCount];
							
							if ( lstSearchResults.Contains( objItem ) )
								lstFinalMatches.RemoveAt( intCount );
						}
					}
				}
			}
		}
		#endregion
		
		#region OverrideBindingListMethods
		
		/// <summary>
		/// Provides the Find method. In this case it is run over the entire
		/// collection of objects held by the BindingList.
		/// </summary>
		/// <param name="property">The PropertyDescriptor which will be used to extract information from
		/// Unboxed objects.</param>
		/// <param name="key">Property value of the property value that is searched in the underlying
		/// object.</param>
		/// Performs a simple search on the current list.
		/// This search is much simpler so it is overridden
		/// by the IBindingListView search.
		/// <param name="property">The property descriptor.</param>
		/// <param name="key">The key to search for.</param>
		/// <returns>A positive number indicating the position of the search key.</returns>
		protected override int FindCore( PropertyDescriptor property, object key )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				ProjectItemData item = base[i];
				if ( property.GetValue( item ).Equals( key ) )
				{
					return i;
				}
			}
			return -1;
		}

		#region SortingAndFilteringMethods

		#region FindMethods

		/// <summary>
		/// Gets whether the doing a search on the underlying list is supported.
		/// Implements the BindingList searching the list.
		/// This search is much simpler so it is overridden
		/// by the IBindingListView search.
		/// </summary>
		protected override bool SupportsSearchingCore
		{
			get { return true; }
		}
		#endregion

		#region SortingMethods

		/// <summary>
		/// Gets whether the list supports sorting or not.
		/// Gets a value indicating whether the list supports sorting.
		/// This is overriden by the IBindingListView sorting.
		/// </summary>
		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

		// The current sorting state of the BindingList.
		/// <summary>
		/// Gets whether the list is sorted or not.
		/// Gets a value indicating whether the list is sorted.
		/// This is overriden by the IBindingListView sorting.
		/// </summary>
		protected override bool IsSortedCore
		{
			get
			{
				return this.m_bSorted;
			}
		}

		/// <summary>
		/// Gets the current sort direction.
		/// Gets the direction of the sorting.
		/// This is overriden by the IBindingListView sorting.
		/// </summary>
		protected override ListSortDirection SortDirectionCore
		{
			get
			{
				return m_eListSortDirection;
			}
		}

		/// <summary>
		/// Gets the sort property.
		/// Gets the current PropertyDescriptor which the list is sorted by.
		/// This is overriden by the IBindingListView sorting.
		/// </summary>
		protected override PropertyDescriptor SortPropertyCore
		{
			get
			{
				return this.m_objSortProperty;
			}
		}

		/// <summary>
		/// Causes the collection to be sorted on a specific property.
		/// Applies sorting to the list.
		/// This is overriden by the IBindingListView sorting.
		/// </summary>
		/// <param name="prop">The PropertyDescriptor to sort by.</param>
		/// <param name="direction">The direction of the sort.</param>
		/// <param name="prop">The property to sort.</param>
		/// <param name="direction">The sorting direction.</param>
		protected override void ApplySortCore( PropertyDescriptor prop, ListSortDirection direction )
		{
			m_eListSortDirection = direction;
			
			// Save current property
			m_objSortProperty = prop;

			SortComparer<ProjectItemData> comparer =
				new SortComparer<ProjectItemData>( prop, direction );
			ApplySortInternal( comparer );
		}

		/// <summary>
		/// Sorts the backend storage differently depending on wether the sort is a Sorter
		/// or a SorterDescription.
		/// This is the effective sort method on both IBindingListView and BindingList.
		/// </summary>
		/// <remarks>
		/// Stores the current list of unsorted objects in a safety list.
		/// </remarks>
		/// <param name="comparer">Comparer class that defines the direction of the sort.</param>
		/// <param name="comparer">The SortComparer to apply.</param>
		private void ApplySortInternal( SortComparer<ProjectItemData> comparer )
		{
			if ( m_lstOriginalCollection.Count == 0 )
			{
				// Buffer original list
				m_lstOriginalCollection.AddRange( this );
			}
			
			List<ProjectItemData> sorted =
				this.Items as List<ProjectItemData>;
			if ( sorted == null ) return;
			
			sorted.Sort( comparer );
			m_bSorted = true;
			
			// Notify the list has been reset
			// Let bound controls know they should refresh their views.
			OnListChanged( new ListChangedEventArgs( ListChangedType.Reset, -1 ) );
		}

		/// <summary>
		/// Reset the backstorage to its original state and clear all sorting information; a filter
		/// still applied is applied again, and its buffer kept.
		/// Removes the sort.
		/// This is overriden by the IBindingListView sorting.
		/// </summary>
		protected override void RemoveSortCore()
		{
			if ( !m_bSorted )
				return;
			
			// Reset the list to the original unsorted state
			this.Clear();
			
			foreach ( ProjectItemData objRef in m_lstOriginalCollection )
			{
				this.Add( objRef );
			}
			if ( m_bFiltered )
				this.UpdateFilter();
			else
				m_lstOriginalCollection.Clear();
				
			m_objSortProperty = null;
			m_bSorted = false;
		}

		/// <summary>
		/// Implementation for IBindingListView.ApplySort( ListSortDescriptionCollection ). Since
		/// IBindingListView is not official implemented in the .NET Framework this access to
		/// said interface is implemented privately.
		/// Applies the sort directions.
		/// </summary>
		/// <param name="sorts">The sort descriptions of the collection just like in a
		/// BindingSource object.</param>
		/// <param name="sorts">The ListSortDescriptionCollection.</param>
		void IBindingListView.ApplySort( ListSortDescriptionCollection sorts )
		{
			m_objSortProperty = null;
			m_objSortDescriptions = sorts;
			
			SortComparer<ProjectItemData> comparer =
				new SortComparer<ProjectItemData>( sorts );
			ApplySortInternal( comparer );
		}
		#endregion

		#region FilterMethods

		/// <summary>
		/// Applies the filter (expression).
		/// </summary>
		string IBindingListView.Filter
		{
			get
			{
				return m_strFilterString;
			}
			set
			{
				// Mono's BindingSource hands its null Filter on to every list it is bound to, and sets
				// it to null to remove a filter.
				if ( value == null ) { if ( m_bFiltered ) ( (IBindingListView)this ).RemoveFilter(); return; }
				this.m_strFilterString = value;
				m_bFiltered = true;
				
				// Apply the filter to the collection.
				this.UpdateFilter();
			}
		}

		/// <summary>
		/// Removes the current filter (if present).
		/// </summary>
		void IBindingListView.RemoveFilter()
		{
			if ( !m_bFiltered ) return;
			
			// Do not filter anymore
			m_strFilterString = null;
			m_bFiltered = false;
			
			// Reset the list to the original unfiltered state
			this.Clear();
			foreach ( ProjectItemData objRef in m_lstOriginalCollection )
			{
				objRef.SearchRelevance = 100;
				this.Add( objRef );
			}

			// A sort keeps the buffer for RemoveSortCore; one made through IBindingListView has
			// its descriptions and no property.
			if ( m_bSorted && m_objSortProperty != null )
				ApplySortCore( m_objSortProperty, m_eListSortDirection );
			else if ( m_bSorted )
				( (IBindingListView)this ).ApplySort( m_objSortDescriptions );
			else
				m_lstOriginalCollection.Clear();
		}
		#endregion

		#region IBindingListViewProperties

		/// <summary>
		/// The sorts that have been applied to the collection.
		/// Gets the ListSortDescriptionCollection.
		/// </summary>
		ListSortDescriptionCollection IBindingListView.SortDescriptions
		{
			get
			{
				return m_objSortDescriptions;
			}
		}

		bool IBindingListView.SupportsAdvancedSorting
		{
			get
			{
				return true;
			}
		}

		bool IBindingListView.SupportsFiltering
		{
			get
			{
				return true;
			}
		}
		#endregion
		#endregion

		#region BindingListProperties

		/// <summary>
		/// Gets a value indicating whether object can create a new instance
		/// of the item by adding it to the list.
		/// </summary>
		/// <value></value>
		/// <returns>true if you can add new items; otherwise, false.</returns>
		bool IBindingList.AllowNew
		{
			get
			{
				return CheckEditable();
			}
		}

		/// <summary>
		/// Gets a value indicating whether object can remove
		/// items from the list.
		/// </summary>
		/// <value></value>
		/// <returns>true if you can remove items from the list; otherwise, false.</returns>
		bool IBindingList.AllowRemove
		{
			get
			{
				return CheckEditable();
			}
		}

		/// <summary>
		/// Checks whether the list may be edited.
		/// </summary>
		/// <returns>True, if we are unsorted. False if sorted (read only).</returns>
		private bool CheckEditable()
		{
			// This makes the BindingList readonly after it is sorted
			// because the original BindingList does not support sorting either.

			if ( this.m_bSorted )
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		#endregion
		#endregion
	}
}
