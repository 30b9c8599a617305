using EnvDTE;
using Branovex.SonicFileFinder.GUI;

namespace Branovex.SonicFileFinder
{
    /// <summary>
    /// A function found in a project item and where it starts, so the editor can jump to it.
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

        public string Name
        {
            set { m_strName = value; }
            get { return m_strName; }
        }

        /// <summary>
        /// An EnvDTE TextPoint, so it is only meaningful while the document it came from is open.
        /// </summary>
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
