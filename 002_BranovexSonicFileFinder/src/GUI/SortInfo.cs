/*
 * Describes one grid column that can be sorted and its rank in a multi-column sort; instances
 * order by SortPosition alone.
 */
using System.Windows.Forms;
using Branovex.Library.WinForms;

namespace Branovex.SonicFileFinder.GUI
{
    public class SortInfo : System.IComparable<SortInfo>
    {
        public SortInfo()
        {
            // A position of -1 sorts before every position of 0 or more when instances are ordered
            // through CompareTo.
            SortPosition = -1;
        }

        public int CompareTo(SortInfo other)
        {
            return SortPosition.CompareTo(other.SortPosition);
        }

        public string ColumnName
        {
            get;
            set;
        }

        public string ColumnHeaderText
        {
            get;
            set;
        }

        public string DataPropertyName
        {
            get;
            set;
        }

        public SortOrder SortOrder
        {
            get;
            set;
        }

        public int SortPosition
        {
            get;
            set;
        }
    }
}
