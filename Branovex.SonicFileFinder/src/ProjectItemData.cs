using System.ComponentModel;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// This class contains the values of a ProjectItem that is displayed
  /// inside the listbox.
  /// </summary>
  public class ProjectItemData
  {
    string m_strProjectName;
    string m_strFilePath;
    string m_strShortenedFilePath;
    int m_nLinkCount;
    int m_nSearchRelevance = 100;
    string m_strFileNameInitials;
    ProjectItemFunctionDataList m_lstProjectItemFunctions;

    /// <summary>
    /// Gets the name of the file.
    /// </summary>
    /// <value>The name of the file.</value>
    [DisplayName("Filename")]
    public string FileName 
    {
      get
      {
        return System.IO.Path.GetFileName(m_strFilePath);
      }
    }

  /// <summary>
  /// Gets or sets the name of the project.
  /// </summary>
  /// <value>The name of the project.</value>
    [DisplayName("Project")]
    public string ProjectName 
    {
      get
      {
        return m_strProjectName;
      }
      set
      {
        m_strProjectName = value;
      }
    }

    /// <summary>
    /// Gets or sets the file path.
    /// </summary>
    /// <value>The file path.</value>
    public string FilePath 
    {
      get
      {
        return m_strFilePath;
      }
      set
      {
        m_strFilePath = value;
      }
    }

    /// <summary>
    /// Gets or sets the shortened file path.
    /// </summary>
    /// <value>The shortened file path.</value>
    [DisplayName("Path")]
    public string ShortenedFilePath 
    {
      get
      {
        return m_strShortenedFilePath;
      }
      set
      {
        m_strShortenedFilePath = value;
      }
    }

    /// <summary>
    /// Gets or sets the link count.
    /// </summary>
    /// <value>The link count.</value>
    public int LinkCount 
    {
      get
      {
        return m_nLinkCount;
      }
      set
      {
        m_nLinkCount = value;
      }
    }

    /// <summary>
    /// Gets or sets the search relevance.
    /// </summary>
    /// <value>The search relevance.</value>
    public int SearchRelevance 
    {
      get
      {
        return m_nSearchRelevance;
      }
      set
      {
        m_nSearchRelevance = value;
      }
    }

    /// <summary>
    /// Gets or sets the initials of the filename (e.g. BOND for BondForm.cs)
    /// </summary>
    /// <value>The file name initials.</value>
    public string FileNameInitials 
    {
      get
      {
        return m_strFileNameInitials;
      }
      set
      {
        m_strFileNameInitials = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the ProjectItem has a designer.
    /// </summary>
    /// <value><c>true</c> if the item has a designer; otherwise, <c>false</c>.</value>
    public bool HasDesigner { get; set; }

    /// <summary>
    /// Gets or sets the project item functions.
    /// </summary>
    /// <value>The project item functions.</value>
    public ProjectItemFunctionDataList ProjectItemFunctions
    {
      get
      {
        return m_lstProjectItemFunctions;
      }
      set
      {
        m_lstProjectItemFunctions = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectItemData"/> class.
    /// </summary>
    /// <param name="projectName">Name of the project.</param>
    /// <param name="filePath">The file path.</param>
    /// <param name="hasDesigner">if set to <c>true</c> [has designer].</param>
    /// <param name="projectItemFunctions">The project item functions.</param>
    public ProjectItemData(
      string projectName,
      string filePath,
      bool hasDesigner,
      ProjectItemFunctionDataList projectItemFunctions)
    {
      ProjectName = projectName;
      FilePath = filePath;
      ProjectItemFunctions = projectItemFunctions;
      HasDesigner = hasDesigner;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectItemData"/> class.
    /// </summary>
    /// <param name="projectName">Name of the project.</param>
    /// <param name="filePath">The file path.</param>
    /// <param name="hasDesigner">if set to <c>true</c> [has designer].</param>
    public ProjectItemData(
      string projectName,
      string filePath,
      bool hasDesigner)
    {
      ProjectName = projectName;
      FilePath = filePath;
      HasDesigner = hasDesigner;
    }
  }
}
