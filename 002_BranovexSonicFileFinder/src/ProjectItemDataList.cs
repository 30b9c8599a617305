using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.IO;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// This class implements the IBindingListView interface
  /// to provide search and filter functionality for the DataGridView.
  /// </summary>
  public class ProjectItemDataList : BindingList<ProjectItemData>, IBindingListView
  {
    #region Fields
    List<ProjectItemData> m_lstOriginalCollection = new List<ProjectItemData>();
    bool m_bSorted = false;
    ListSortDirection m_eListSortDirection;
    PropertyDescriptor m_objSortProperty;
    const string _FindInitialsRegex = "[0-9A-Z]";
    ListSortDescriptionCollection m_objSortDescriptions = new ListSortDescriptionCollection();
    bool m_bFiltered = false;
    string m_strFilterString;
    #endregion

    #region Methods
    /// <summary>
    /// Adds a new item list to the list of this object.
    /// </summary>
    /// <param name="list"></param>
    public void AddRange(ProjectItemDataList list)
    {
      // Please note: We must not use the AddRange method because this won't raise the ListChanged event.
      foreach (ProjectItemData objProjectItemData in list)
      {
        if (!Contains(objProjectItemData))
        {
          Add(objProjectItemData);
        }
        else
        {
          foreach(ProjectItemData objExistingProjectItemData in this)
          {
            if (objExistingProjectItemData == objProjectItemData)
              objExistingProjectItemData.LinkCount++;
          }
        }
      }
    }

    /// <summary>
    /// Matches the initials of FileName (e.g. HRBR)
    /// </summary>
    /// <param name="input"></param>
    /// <param name="criteria"></param>
    /// <param name="criteriaPostfix">criteriaPostfix is normally null. It must be set if
    /// the last initial is concerned for the search.
    /// E.g. if the user types HRBa, criteria = HRB and criteriaPostfix = a.
    /// </param>
    /// <returns></returns>
    private bool MatchesInitials(string criteria, string input, string criteriaPostfix)
    {
      string strCrit = criteria;
      strCrit = FilterWildcards(strCrit);

      //Get all uppercase characters of the initials
      MatchCollection objMatchesInitials = Regex.Matches(input, _FindInitialsRegex);
      string strAllFoundInitials = null;
      int? nIndexOfLastInitial = null;
      foreach (Match objMatch in objMatchesInitials)
      {
        strAllFoundInitials += objMatch.Value;
        nIndexOfLastInitial = objMatch.Index;
      }

      if (strAllFoundInitials != null)
      {
        if (strAllFoundInitials.StartsWith(strCrit))
        {
          if (criteriaPostfix == null)
          {
            return true;
          }
          else
          {
            string strInputPostfix = input.Substring(nIndexOfLastInitial.Value + 1);
            string strCritRegExp = PrepareRegexExpression(criteriaPostfix);
            return Regex.IsMatch(strInputPostfix, strCritRegExp, RegexOptions.IgnoreCase);
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Filters the whole string for wildcards * and ?
    /// </summary>
    /// <param name="criteria">The string to filter.</param>
    /// <returns>The filtered string.</returns>
    private string FilterWildcards(string criteria)
    {
      return criteria.Replace("*", string.Empty).Replace("?", string.Empty);
    }

    /// <summary>
    /// Filters all backslashes (\) from the whole string.
    /// </summary>
    /// <param name="criteria">The string to filter.</param>
    /// <returns>The filtered string.</returns>
    private string FilterBackSlashes(string criteria)
    {
      return criteria.Replace(@"\", string.Empty);
    }

    /// <summary>
    /// Fills the search relevance for a ProjectItemData item according to its
    /// search criteria.
    /// </summary>
    /// <param name="item">The ProjectItemData item.</param>
    /// <param name="criteria">The search criteria.</param>
    /// <param name="searchByInitials">Indicates if the SFF is currently in the search by
    /// initials mode.</param>
    private void FillSearchRelevance(ProjectItemData item, string criteria, bool searchByInitials)
    {
      //Filter wildcards
      string strInputFilterWildcards = FilterWildcards(criteria);
      strInputFilterWildcards = FilterBackSlashes(strInputFilterWildcards);
      //File initials filter
      string strFileInitials = null;
      if (criteria.Contains(@"\"))
        strFileInitials = FilterBackSlashes(item.ShortenedFilePath);
      else
        strFileInitials = item.FileName;
      //Avoid dividing by zero errors
      if (strInputFilterWildcards == "." || string.IsNullOrEmpty(strInputFilterWildcards))
        item.SearchRelevance = 100;
      else
      {
        if (searchByInitials)
        {
          //Calc search relevance
          int nNumberOfMatchingChars = Regex.Matches(strFileInitials, _FindInitialsRegex).Count;
          item.SearchRelevance = strInputFilterWildcards.Length * 100 / nNumberOfMatchingChars;
        }
        else
        {
          item.SearchRelevance = strInputFilterWildcards.Length * 100 / strFileInitials.Length;
        }
      }
    }

    /// <summary>
    /// Prepares the regex expression for the search.
    /// </summary>
    /// <param name="searchCriteria">The string to prepare.</param>
    /// <returns>The prepared regex expression.</returns>
    private string PrepareRegexExpression(string searchCriteria)
    {
      string strRegExp = string.Empty;
      string strFilter = "@@WILDCARD@@";
      string strRegExWildcard = @".*";
      string strWildcardFilter = @"\*+";
      string strQuestionmarkFilter = @"(\?+)";
      bool bContains = false;
      bool bStartsWith = false;
      bool bEndsWith = false;
      if (searchCriteria.Contains("*") || searchCriteria.Contains("?"))
      {
        bEndsWith = searchCriteria.StartsWith("*") && !searchCriteria.EndsWith("*");
        bContains = (searchCriteria.EndsWith("*") || searchCriteria.StartsWith("?")) && !searchCriteria.StartsWith("*");
        bStartsWith = searchCriteria.Contains("*") && !searchCriteria.EndsWith("*") && !searchCriteria.StartsWith("*");
      }
      strRegExp = searchCriteria;
      strRegExp = FilterBackSlashes(strRegExp);
      strRegExp = strRegExp.TrimStart('*');
      strRegExp = strRegExp.TrimEnd('*');
      string[] strSpecialCharArray = new string[] { ".", "[", "]", "{", "}", "(", ")", "^", "&", "|" };
      foreach (string strSpecialChar in strSpecialCharArray)
      {
        strRegExp = strRegExp.Replace(strSpecialChar, @"\" + strSpecialChar);
      }
      strRegExp = Regex.Replace(strRegExp, strWildcardFilter, strFilter, RegexOptions.IgnoreCase);
      string[] strRegExpSplit = Regex.Split(strRegExp, strQuestionmarkFilter, RegexOptions.IgnoreCase);
      strRegExp = string.Empty;

      foreach (string strRES in strRegExpSplit)
      {
        if (strRES.Contains("?"))
        {
          strRegExp += @"\w{" + strRES.Length + @"}";
        }
        else
        {
          strRegExp += strRES;
        }
      }
      strRegExp = strRegExp.Replace(strFilter, strRegExWildcard);

      if (bContains || bStartsWith)
      {
        strRegExp = "^" + strRegExp;
      }
      else if (bEndsWith)
      {
        strRegExp = strRegExp + "$";
      }

      return strRegExp;
    }

    /// <summary>
    /// Determines whether the [search criterium] does match initials.
    /// </summary>
    /// <param name="criteria">The criteria.</param>
    /// <returns>
    ///   <c>true</c> if it is searching by initials; otherwise, <c>false</c>.
    /// </returns>
    bool PerformSearchByInitials(string criteria)
    {
      string strCrit = criteria;
      strCrit = FilterWildcards(strCrit);

      MatchCollection objMatchesInitials = Regex.Matches(strCrit, _FindInitialsRegex);
      string strAllFoundInitials = null;
      foreach (Match objMatch in objMatchesInitials)
      {
        strAllFoundInitials += objMatch.Value;
      }

      if (strAllFoundInitials == null)
        return false;
      else
        return (strAllFoundInitials.ToUpper() == strCrit) && (Regex.Matches(strCrit, "[0-9]").Count !=  strAllFoundInitials.Length);
    }

    /// <summary>
    /// Performs the path search.
    /// </summary>
    /// <param name="searchCriterium">The search criterium.</param>
    /// <param name="currentCollection">The current collection.</param>
    /// <param name="propertyDescriptor">The property to search for.</param>
    ProjectItemDataList PerformPathSearch(string searchCriterium, ProjectItemDataList currentCollection,
      PropertyDescriptor propertyDescriptor)
    {
      ProjectItemDataList lstSearchHits = new ProjectItemDataList();
      bool bInitials = PerformSearchByInitials(searchCriterium);
      string strExpression = PrepareRegexExpression(searchCriterium);

      foreach (ProjectItemData objProjectItemData in currentCollection)
      {
        string strPropertyValue = propertyDescriptor.GetValue(objProjectItemData) as string;
        strPropertyValue = Path.GetDirectoryName(strPropertyValue);
      
        bool bIsMatch = false;

        if (bInitials)
        {
          bIsMatch = MatchesInitials(searchCriterium, strPropertyValue, null);
        }
        else
        {
          bIsMatch = Regex.IsMatch(strPropertyValue, strExpression, RegexOptions.IgnoreCase);
        }

        if (bIsMatch)
        {
          FillSearchRelevance(objProjectItemData, searchCriterium, bInitials);
          lstSearchHits.Add(objProjectItemData);
        }
      }

      return lstSearchHits;
    }

    /// <summary>
    /// Performs the filename search.
    /// </summary>
    /// <param name="searchCriterium">The search criterium.</param>
    /// <param name="currentCollection">The current collection.</param>
    /// <param name="propertyDescriptor">The property descriptor.</param>
    /// <returns></returns>
    ProjectItemDataList PerformFileNameSearch(string searchCriterium, ProjectItemDataList currentCollection,
      PropertyDescriptor propertyDescriptor)
    {
      ProjectItemDataList lstSearchHits = new ProjectItemDataList();
      bool bInitials = PerformSearchByInitials(searchCriterium);
      string strExpression = PrepareRegexExpression(searchCriterium);

      foreach (ProjectItemData objProjectItemData in currentCollection)
      {
        string strPropertyValue = propertyDescriptor.GetValue(objProjectItemData) as string;
        strPropertyValue = Path.GetFileName(strPropertyValue);

        bool bIsMatch = false;

        if (bInitials)
        {
          bIsMatch = MatchesInitials(searchCriterium, strPropertyValue, null);
        }
        else
        {
          bIsMatch = Regex.IsMatch(strPropertyValue, strExpression, RegexOptions.IgnoreCase);
        }

        if (bIsMatch)
        {
          FillSearchRelevance(objProjectItemData, searchCriterium, bInitials);
          lstSearchHits.Add(objProjectItemData);
        }
      }

      return lstSearchHits;
    }

    /// <summary>
    /// Updates the current filter (if present).
    /// </summary>
    protected virtual void UpdateFilter()
    {
      if (m_lstOriginalCollection.Count == 0)
        m_lstOriginalCollection.AddRange(this);

      int nIndexOfEqual = m_strFilterString.IndexOf('=');
      string strPart1 = m_strFilterString.Substring(0, nIndexOfEqual).Trim();

      string strPart2 = m_strFilterString.Substring(nIndexOfEqual + 1, m_strFilterString.Length - nIndexOfEqual - 1).Trim();
      strPart2 = strPart2.Substring(1, strPart2.Length - 2);

      int nIndexOfNotExpression = strPart2.IndexOf("$$NOT$$");
      string strIncludeCriteria = strPart2.Substring(0, nIndexOfNotExpression).Trim();
      string strExcludeCriteria = strPart2.Substring(nIndexOfNotExpression + 7).Trim();

      PropertyDescriptor objPropDesc = TypeDescriptor.GetProperties(typeof(ProjectItemData))[strPart1];
      ProjectItemDataList lstCurrentCollection = new ProjectItemDataList(this);
      ProjectItemDataList lstFinalColl = new ProjectItemDataList();

      Clear();

      if (!string.IsNullOrEmpty(strIncludeCriteria))
        PerformInclusionSearch(strIncludeCriteria, objPropDesc, lstCurrentCollection, lstFinalColl);
      else 
        lstFinalColl.AddRange(lstCurrentCollection);

      if (!string.IsNullOrEmpty(strExcludeCriteria))
        PerformExclusionSearch(strExcludeCriteria, objPropDesc, lstFinalColl);


      AddRange(lstFinalColl);
    }

    /// <summary>
    /// Performs the inclusion search.
    /// </summary>
    /// <param name="includeCriteria">The include criteria.</param>
    /// <param name="objPropDesc">The property descriptor.</param>
    /// <param name="lstCurrentCollection">The list of current items.</param>
    /// <param name="lstInclusionMatches">The list of project items that match the search.</param>
    private void PerformInclusionSearch(string includeCriteria, PropertyDescriptor objPropDesc, ProjectItemDataList lstCurrentCollection,
      ProjectItemDataList lstInclusionMatches)
    {
      string[] strArrSearchPhrases = includeCriteria.Split(' ');
      bool bFirstSearch = true;

      foreach (string strSearchPhrase in strArrSearchPhrases)
      {
        if (!string.IsNullOrEmpty(strSearchPhrase))
        {
          if (!bFirstSearch)
          {
            lstCurrentCollection.Clear();
            lstCurrentCollection.AddRange(lstInclusionMatches);
          }

          if (lstCurrentCollection.Count > 0)
          {
            ProjectItemDataList lstTempMatches = new ProjectItemDataList();

            if (strSearchPhrase.StartsWith(@"\"))
            {
              lstTempMatches = PerformPathSearch(strSearchPhrase, lstCurrentCollection, objPropDesc);
            }
            else
            {
              lstTempMatches = PerformFileNameSearch(strSearchPhrase, lstCurrentCollection, objPropDesc);
            }

            if (bFirstSearch)
            {
              lstInclusionMatches.AddRange(lstTempMatches);
            }
            else
            {
              for (int nI = lstInclusionMatches.Count - 1; nI >= 0; nI--)
              {
                ProjectItemData objProjectItemData = lstInclusionMatches[nI];

                if (!lstTempMatches.Contains(objProjectItemData))
                {
                  lstInclusionMatches.RemoveAt(nI);
                }
              }
            }
          }

          bFirstSearch = false;
        }
      }
    }

    /// <summary>
    /// Performs the exclusion search.
    /// </summary>
    /// <param name="excludeCriteria">The exclude criteria.</param>
    /// <param name="objPropDesc">The property descriptor.</param>
    /// <param name="lstFinalColl">The list of Project items that match the full (exclusion Search) search phrase.</param>
    private void PerformExclusionSearch(string excludeCriteria, PropertyDescriptor objPropDesc, ProjectItemDataList lstFinalColl)
    {
      string[] strArrBlacklistSearchPhrases = excludeCriteria.Split(' ');
      foreach (string strSearchPhrase in strArrBlacklistSearchPhrases)
      {
        if (!string.IsNullOrEmpty(strSearchPhrase) && (lstFinalColl.Count > 0))
        {
          ProjectItemDataList lstTempMatches = new ProjectItemDataList();

          if (strSearchPhrase.StartsWith(@"\"))
          {
            lstTempMatches = PerformPathSearch(strSearchPhrase, lstFinalColl, objPropDesc);
          }
          else
          {
            lstTempMatches = PerformFileNameSearch(strSearchPhrase, lstFinalColl, objPropDesc);
          }

          for (int nI = lstFinalColl.Count - 1; nI >= 0; nI--)
          {
            ProjectItemData objProjectItemData = lstFinalColl[nI];

            if (lstTempMatches.Contains(objProjectItemData))
            {
              lstFinalColl.RemoveAt(nI);
            }
          }
        }
      }
    }
    #endregion

    #region Properties (BindingList interface implementations)
    /// <summary>
    /// Implements the BindingList searching the list.
    /// This search is much simpler so it is overridden
    /// by the IBindingListView search.
    /// </summary>
    protected override bool SupportsSearchingCore
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Performs a simple search on the current list.
    /// This search is much simpler so it is overridden
    /// by the IBindingListView search.
    /// </summary>
    /// <param name="property">The property descriptor.</param>
    /// <param name="key">The key to search for.</param>
    /// <returns>A positive number indicating the position of the search key.</returns>
    protected override int FindCore(PropertyDescriptor property, object key)
    {
      for (int i = 0; i < this.Count; i++)
      {
        ProjectItemData item = this[i];

        if (property.GetValue(item).Equals(key))
        {
          return i;
        }
      }
      return -1;
    }

    /// <summary>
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
    /// Gets a value indicating whether the list is sorted.
    /// This is overriden by the IBindingListView sorting.
    /// </summary>
    protected override bool IsSortedCore
    {
      get
      {
        return m_bSorted;
      }
    }

    /// <summary>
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
    /// Gets the current PropertyDescriptor which the list is sorted by.
    /// This is overriden by the IBindingListView sorting.
    /// </summary>
    protected override PropertyDescriptor SortPropertyCore
    {
      get
      {
        return m_objSortProperty;
      }
    }

    /// <summary>
    /// Applies sorting to the list.
    /// This is overriden by the IBindingListView sorting.
    /// </summary>
    /// <param name="prop">The property to sort.</param>
    /// <param name="direction">The sorting direction.</param>
    protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
    {
      m_eListSortDirection = direction;
      m_objSortProperty = prop;
      SortComparer<ProjectItemData> comparer = new SortComparer<ProjectItemData>(prop, direction);
      ApplySortInternal(comparer);
    }

    /// <summary>
    /// This is the effective sort method on both IBindingListView and BindingList.
    /// </summary>
    /// <param name="comparer">The SortComparer to apply.</param>
    private void ApplySortInternal(SortComparer<ProjectItemData> comparer)
    {
      if (m_lstOriginalCollection.Count == 0)
        m_lstOriginalCollection.AddRange(this);

      List<ProjectItemData> items = this.Items as List<ProjectItemData>;
      if (items == null) return;

      items.Sort(comparer);
      m_bSorted = true;
      // Let bound controls know they should refresh their views.
      this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
    }

    /// <summary>
    /// Removes the sort.
    /// This is overriden by the IBindingListView sorting.
    /// </summary>
    protected override void RemoveSortCore()
    {
      if (!m_bSorted)
      {
        return;
      }
      this.Clear();
      foreach (ProjectItemData item in m_lstOriginalCollection)
      {
        this.Add(item);
      }
      m_lstOriginalCollection.Clear();
      m_objSortProperty = null;
      m_bSorted = false;
    }
    #endregion

    #region IBindingListView (that's the real thing) Members
    /// <summary>
    /// Applies the sort directions.
    /// </summary>
    /// <param name="sorts">The ListSortDescriptionCollection.</param>
    void IBindingListView.ApplySort(ListSortDescriptionCollection sorts)
    {
      m_objSortProperty = null;
      m_objSortDescriptions = sorts;
      SortComparer<ProjectItemData> comparer = new SortComparer<ProjectItemData>(sorts);
      ApplySortInternal(comparer);
    }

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
        m_strFilterString = value;
        m_bFiltered = true;
        UpdateFilter();
      }
    }

    /// <summary>
    /// Removes the current filter (if present).
    /// </summary>
    void IBindingListView.RemoveFilter()
    {
      if (!m_bFiltered)
        return;
      
      m_strFilterString = null;
      m_bFiltered = false;

      Clear();

      foreach (ProjectItemData objProjectItemData in m_lstOriginalCollection)
      {
        objProjectItemData.SearchRelevance = 100;
        Add(objProjectItemData);
      }

      if (m_bSorted)
      {
        ApplySortCore(m_objSortProperty, m_eListSortDirection);
      }

      m_lstOriginalCollection.Clear();
    }

    /// <summary>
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
      get { return true; }
    }

    bool IBindingListView.SupportsFiltering
    {
      get { return true; }
    }
    #endregion

    #region Extensions
    /// <summary>
    /// Gets a value indicating whether object can create a new instance
    /// of the item by adding it to the list.
    /// </summary>
    /// <value></value>
    /// <returns>true if you can add new items; otherwise, false.</returns>
    bool IBindingList.AllowNew
    {
      get { return CheckReadOnly(); }
    }

    /// <summary>
    /// Gets a value indicating whether object can remove
    /// items from the list.
    /// </summary>
    /// <value></value>
    /// <returns>true if you can remove items from the list; otherwise, false.</returns>
    bool IBindingList.AllowRemove
    {
      get { return CheckReadOnly(); }
    }

    /// <summary>
    /// Checks for read only state.
    /// </summary>
    /// <returns>True, if read only. False if we are unsorted.</returns>
    private bool CheckReadOnly()
    {
      if (m_bSorted)
        return false;
      else
        return true;
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectItemDataList"/> class.
    /// </summary>
    public ProjectItemDataList()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectItemDataList"/> class.
    /// </summary>
    /// <param name="list">The ProjectItemDataList.</param>
    public ProjectItemDataList(ProjectItemDataList list)
    {
      AddRange(list);
    }
    #endregion
  }
}
