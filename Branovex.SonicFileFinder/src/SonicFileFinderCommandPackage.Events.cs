/*
 * Hooks the package's event handlers to the automation model: solution events, project item
 * events, the project item events of web site projects and the Visual C++ project engine events.
 * Every handler only restarts the delay timer, so PrepareDelayTimer must have run first.
 */
using EnvDTE;
using EnvDTE80;
using System;

namespace Branovex.SonicFileFinder
{
    public sealed partial class SonicFileFinderCommandPackage
    {
        #region Event registration
        /// <summary>
        /// The event objects are kept in fields, so their handlers stay attached for the lifetime
        /// of the package. Web site and C++ support may be missing from the shell; their events
        /// are then skipped.
        /// </summary>
        private void AttachEvents()
        {
            m_objSolutionEvents = m_objApplicationObject.Events.SolutionEvents;
            m_objSolutionEvents.AfterClosing += HandleSolutionAfterClosing;
            m_objSolutionEvents.Opened += HandleSolutionOpened;
            m_objSolutionEvents.ProjectAdded += HandleSolutionProjectAdded;
            m_objSolutionEvents.ProjectRemoved += HandleSolutionProjectRemoved;
            m_objSolutionEvents.ProjectRenamed += HandleSolutionProjectRenamed;

            m_objProjectItemsEvents = ((Events2) m_objApplicationObject.Events).ProjectItemsEvents;
            m_objProjectItemsEvents.ItemAdded += HandleProjectItemAdded;
            m_objProjectItemsEvents.ItemRemoved += HandleProjectItemRemoved;
            m_objProjectItemsEvents.ItemRenamed += HandleProjectItemRenamed;

            try
            {
                m_objWebProjectItemsEvents = (ProjectItemsEvents) m_objApplicationObject.Events.GetObject("WebProjectItemsEvents");
                m_objWebProjectItemsEvents.ItemAdded += HandleWebProjectItemAdded;
                m_objWebProjectItemsEvents.ItemRemoved += HandleWebProjectItemRemoved;
                m_objWebProjectItemsEvents.ItemRenamed += HandleWebProjectItemRenamed;
            }
            catch (Exception)
            {
            }

            try
            {
                m_objVcProjectEngineEvents = (Microsoft.VisualStudio.VCProjectEngine.VCProjectEngineEvents) m_objApplicationObject.Events.GetObject("VCProjectEngineEventsObject");
                m_objVcProjectEngineEvents.ItemAdded += HandleVcProjectItemAdded;
                m_objVcProjectEngineEvents.ItemRemoved += HandleVcProjectItemRemoved;
                m_objVcProjectEngineEvents.ItemRenamed += HandleVcProjectItemRenamed;
                m_objVcProjectEngineEvents.ItemMoved += HandleVcProjectItemMoved;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
