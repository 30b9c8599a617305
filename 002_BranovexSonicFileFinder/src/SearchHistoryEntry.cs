using System;
using System.Linq;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// This class represents a history entry of the SonicFileFinder
  /// comboboxes. It contains not only the included portion but also
  /// the excluded portion (equals the content of the portions entered
  /// by the user) and a spacer text that is displayed between both portions.
  /// </summary>
  public class SearchHistoryEntry
  {
    /// <summary>
    /// Gets or sets the included terms.
    /// </summary>
    /// <value>The included terms.</value>
    public string IncludedTerms { get; set; }

    /// <summary>
    /// Gets or sets the excluded terms.
    /// </summary>
    /// <value>The excluded terms.</value>
    public string ExcludedTerms { get; set; }

    /// <summary>
    /// Gets the spacer text.
    /// </summary>
    /// <value>The text between including and excluding portion.</value>
    public string SpacerText { get { return "exclude:"; } }

    /// <summary>
    /// Gets or sets the index of the current history entry. This is
    /// necessary for the deletion of the entry from the Settings.
    /// </summary>
    /// <value>The index.</value>
    public int Index { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SearchHistoryEntry"/> class.
    /// </summary>
    public SearchHistoryEntry()
    {
    }

    /// <summary>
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
