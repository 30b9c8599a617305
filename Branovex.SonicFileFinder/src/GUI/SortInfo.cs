/*
 * Describes one grid column that can be sorted and its rank in a multi-column sort; instances
 * order by SortPosition alone.
 */
using System;
using System.Windows.Forms;

namespace Branovex.SonicFileFinder.GUI
{
    /// <summary>
    /// Sort settings for one column; instances order by SortPosition, so unsorted columns at -1
    /// come before sorted ones.
    /// </summary>
    public class SortInfo : IComparable<SortInfo>
    {
        /// <summary>
        /// Name of the column in the associated data source. (The name that you use
        /// to reference this column in the Columns collection of the underlying DataSource)
        /// </summary>
        private string m_strColumnName;
        /// <summary>
        /// Header text that is visible in the GUI.
        /// </summary>
        private string m_strColumnHeaderText;
        /// <summary>
        /// The name of the property or column from the data source that this column is bound to.
        /// </summary>
        private string m_strDataPropertyName;
        /// <summary>
        /// Order in which it has to be sorted.
        /// </summary>
        private SortOrder
            m_eSortOrder;
        /// <summary>
        /// Index of the column with regards to the sort operation. 
        /// 0 is the first column that is sorted, 1 the second,...
        /// If this property is -1, the column is not sorted at all.
        /// </summary>
        private int
          m_intSortPosition;

        #region IComparable<SortInfo> Members

        /// <summary>
        /// Throws if other is null.
        /// </summary>
        public int CompareTo( SortInfo other )
        {
            return SortPosition.CompareTo( other.SortPosition );
        }

        #endregion


        #region Properties
        public string ColumnName
        {
            set
            {
                m_strColumnName = value;
            }
            get
            {
                return m_strColumnName;
            }
        }


        public string ColumnHeaderText
        {
            set
            {
                m_strColumnHeaderText = value;
            }
            get
            {
                return m_strColumnHeaderText;
            }
        }


        public string DataPropertyName
        {
            set
            {
                m_strDataPropertyName = value;
            }
            get
            {
                return m_strDataPropertyName;
            }
        }


        public SortOrder SortOrder
        {
            set
            {
                m_eSortOrder = value;
            }
            get
            {
                return m_eSortOrder;
            }
        }


        public int SortPosition
        {
            set
            {
                m_intSortPosition = value;
            }
            get
            {
                return m_intSortPosition;
            }
        }
        #endregion





        /// <summary>
        /// -1 marks the column as not sorted until a position is given.
        /// </summary>
        public SortInfo()
        {
          // A position of -1 sorts before every position of 0 or more when instances are ordered
          // through CompareTo.
          SortPosition = -1;
        }


    }
}
