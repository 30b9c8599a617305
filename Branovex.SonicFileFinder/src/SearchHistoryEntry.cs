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
    /// This class represents a history entry of the SonicFileFinder
    /// comboboxes. It contains not only the included portion but also
    /// the excluded portion (equals the content of the portions entered
    /// by the user) and a spacer text that is displayed between both portions.
    /// </summary>
    public class SearchHistoryEntry
    {
        private string m_strIncludedTerms;
        private string m_strExcludedTerms;
        private int m_intIndex;

        /// <summary>
        /// Gets or sets the included terms.
        /// </summary>
        /// <value>The included terms.</value>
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
        /// <summary>
        /// Gets or sets the excluded terms.
        /// </summary>
        /// <value>The excluded terms.</value>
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
        /// Gets the spacer text.
        /// </summary>
        /// <value>The text between including and excluding portion.</value>
        public string SpacerText
        {
            get
            {
                return "exclude:";
            }
        }

        /// <summary>
        /// Gets or sets the index of the current history entry. This is
        /// necessary for the deletion of the entry from the Settings.
        /// </summary>
        /// <value>The index.</value>
        public int Index
        {
            get { return m_intIndex; }
            set { m_intIndex = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchHistoryEntry"/> class.
        /// </summary>
        public SearchHistoryEntry()
        {
            ;
        }

        /// <summary>
        /// Stores the values unchanged, so null terms or a negative index are accepted as given.
        /// Initializes a new instance of the <see cref="SearchHistoryEntry"/> class.
        /// </summary>
        /// <param name="includedTerms">The included terms.</param>
        /// <param name="excludedTerms">The excluded terms.</param>
        /// <param name="index">The index of the current history entry.</param>
        public SearchHistoryEntry(string includedTerms, string excludedTerms, int index)
        {
            IncludedTerms = includedTerms;
            ExcludedTerms = excludedTerms;
            Index = index;
        }
    }

}
