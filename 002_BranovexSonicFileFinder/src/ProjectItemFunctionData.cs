using EnvDTE;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// This class contains the name and the position of a function of a project item (if this 
  /// project item is a C#/VB project item).
  /// </summary>
  public class ProjectItemFunctionData
  {
    /// <summary>
    /// Gets or sets the name of the project item function.
    /// </summary>
    /// <value>The name of the project item function.</value>
    public string Name 
    {
      get 
      {
        return m_strName;
      }
      set
      {
        m_strName = value;
      }
    }
    string m_strName;

    /// <summary>
    /// Gets or sets the start point of the project item function.
    /// </summary>
    /// <value>The start point of the project item function.</value>
    public EnvDTE.TextPoint StartPoint 
    {
      get 
      {
        return m_objStartPoint;
      }
      set
      {
        m_objStartPoint = value;
      }
    }
    TextPoint m_objStartPoint;

        public ProjectItemFunctionData(string name, EnvDTE.TextPoint startPoint)
    {
      m_strName = name;
      m_objStartPoint = startPoint;
    }
  }
}
