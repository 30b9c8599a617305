using EnvDTE;
using Branovex.SonicFileFinder.GUI;

namespace Branovex.SonicFileFinder
{
    /// <summary>
    /// A function found in a project item and where it starts, so the editor can jump to it.
    /// This class contains the name and the position of a function of a project item (if this 
    /// project item is a C#/VB project item).
    /// </summary>
    public class ProjectItemFunctionData
    {
        /// <summary>
        /// Name of the function
        /// </summary>
        private string
            m_strName;

        /// <summary>
        /// Position of the start of the function
        /// </summary>
        private TextPoint
            m_objStartPoint;

        /// <summary>
        /// Gets or sets the name of the project item function.
        /// </summary>
        /// <value>The name of the project item function.</value>
        public string Name
        {
            set { m_strName = value; }
            get { return m_strName; }
        }

        /// <summary>
        /// An EnvDTE TextPoint, so it is only meaningful while the document it came from is open.
        /// Gets or sets the start point of the project item function.
        /// </summary>
        /// <value>The start point of the project item function.</value>
        public TextPoint StartPoint
        {
            set { m_objStartPoint = value; }
            get { return m_objStartPoint; }
        }

        public ProjectItemFunctionData(string name, TextPoint startPoint)
        {
            m_strName = name;
            m_objStartPoint = startPoint;
        }
    }
}
