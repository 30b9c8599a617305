using System.Collections.Generic;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// A list of ProjectItemFunctionData objects.
  /// A named list type for function data, so members can use one nameable type.
  /// </summary>
  public class ProjectItemFunctionDataList : List<ProjectItemFunctionData>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectItemFunctionDataList"/> class.
    /// </summary>
    public ProjectItemFunctionDataList()
    { 
    }
  } 
}
