/*
 * Holds one past search as its included terms, its excluded terms and its position in the history,
 * where 0 is the newest entry. Both constructors fill the same fields; the parameterless one
 * leaves the terms null and Index at 0.
 */
using System;
using System.Xml.Serialization;

using BRANOVEX = Branovex.SonicFileFinder;

namespace Branovex.SonicFileFinder
{
    /// <summary>
    /// A search historiy entry holds the string of the included files, the excluded files
    /// and the distance from the latest (0) to the oldest (n-1).
    /// </summary>
    public class SearchHistoryEntry
    {
        private string m_strIncludedTerms;
        private string m_strExcludedTerms;
        private int m_stDistFromLatest;

        public string IncludedTerms
        {
            get
            {
                return m_strIncludedTerms;
            }
            set
            {
                m_strIncludedTerms = value;
            }
        }
        public string ExcludedTerms
        {
            get
            {
                return m_strExcludedTerms;
            }
            set
            {
                m_strExcludedTerms = value;
            }
        }

        /// <summary>
        /// A fixed label, the same for every entry, with no field behind it.
        /// </summary>
        public string SpacerText
        {
            get
            {
                return "exclude:";
            }
        }

        public int Index
        {
            get { return m_stDistFromLatest; }
            set { m_stDistFromLatest = value; }
        }

        public SearchHistoryEntry()
        {
            ;
        }

        /// <summary>
        /// Stores the values unchanged, so null terms or a negative index are accepted as given.
        /// </summary>
        public SearchHistoryEntry(string includedTerms, string excludedTerms, int index)
        {
            IncludedTerms = includedTerms;
            ExcludedTerms = excludedTerms;
            Index = index;
        }
    }

}
