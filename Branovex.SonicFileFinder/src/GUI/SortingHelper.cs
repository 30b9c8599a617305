/*
 * Converts between a comma-separated sort string such as "Name DESC, Size ASC" and a list of
 * SortInfo entries tied to DataGridView columns. Parsing looks up each property name among the
 * grid's columns by DataPropertyName and numbers the entries it keeps in order. Building sorts the
 * entries by SortPosition and writes them back in the same format. The two token helpers supply
 * the ASC/DESC text used in both directions.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Branovex.SonicFileFinder.GUI
{
  internal class SortingHelper
  {
    public static string GetSortOrderAsString(SortOrder sortOrder)
    {
      switch (sortOrder)
      {
        case SortOrder.Ascending:
          return "ASC";
        case SortOrder.Descending:
          return "DESC";
        case SortOrder.None:
          return string.Empty;
      }

      return string.Empty;
    }

    /// <summary>
    /// Matching is case-sensitive, so "asc" or any other unknown token becomes SortOrder.None.
    /// </summary>
    public static SortOrder GetSortOrderAsEnum(string sortOrder)
    {
      switch (sortOrder)
      {
        case "ASC":
          return SortOrder.Ascending;
        case "DESC":
          return SortOrder.Descending;
        case "":
          return SortOrder.None;
      }

      return SortOrder.None;
    }

    public static List<SortInfo> BuildSortInfoBasedOnSortString(string sorting, DataGridViewColumnCollection columns)
    {
      List<SortInfo> listOfSortInfo = new List<SortInfo>();

      if (!string.IsNullOrEmpty(sorting))
      {
        string[] sortings = sorting.Split(',');
        int sortPosition = 0;

        foreach (string sorted in sortings)
        {
          // Repeated spaces leave an empty second chunk, which maps to None; a name with no order
          // token defaults to Ascending.
          string[] sortInfoChunks = sorted.Trim().Split(' ');

          string dataPropertyName = sortInfoChunks[0];
          SortOrder sortOrder = sortInfoChunks.Length > 1 ? GetSortOrderAsEnum(sortInfoChunks[1]) : SortOrder.Ascending;

          IEnumerable<DataGridViewColumn> columnsByDataPropertyName = from c in columns.Cast<DataGridViewColumn>() 
                                                              where c.DataPropertyName == dataPropertyName
                                                              select c;

          // Unmatched names are skipped without advancing sortPosition, so positions stay
          // contiguous: "Name DESC, Bogus, Size" yields Name at 0 and Size at 1.
          if (columnsByDataPropertyName.Count() == 0)
          {
            continue;
          }

          DataGridViewColumn col = columnsByDataPropertyName.First();

          listOfSortInfo.Add(
            new SortInfo()
            {
              DataPropertyName = dataPropertyName, 
              SortOrder = sortOrder, 
              SortPosition = sortPosition,
              ColumnHeaderText = col.HeaderText,
              ColumnName = col.Name
            });

          sortPosition++;
        }
      }

      return listOfSortInfo;
    }

    public static string BuildSortStringBasedOnSortInfo(List<SortInfo> sortInfos)
    {
      string sorting = null;

      // Entries whose order is None are left out, so parsing the result again drops them rather
      // than restoring None.
      foreach (SortInfo sortInfo in from sortInfo in sortInfos orderby sortInfo.SortPosition select sortInfo)
      {
        if (sortInfo.SortOrder != SortOrder.None)
        {
          sorting += string.Format("{0} {1}, ", sortInfo.DataPropertyName, GetSortOrderAsString(sortInfo.SortOrder));
        }
      }

      if (!string.IsNullOrEmpty(sorting))
      {
        // Strips the trailing ", "; when no entry was written the method returns null, not an
        // empty string.
        sorting = sorting.Substring(0, sorting.Length - 2);
      }

      return sorting;
    }
  }
}
