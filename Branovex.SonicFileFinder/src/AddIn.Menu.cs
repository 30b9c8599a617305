using System;

using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace Branovex.SonicFileFinder
{
    /// <summary>The add-in's Tools menu entry and its event hooks.</summary>
    public partial class AddIn
    {
        #region MENU

        /// <summary>Adds the "SonicFileFinder" popup, holding the Start and Configure commands, to the Tools menu.</summary>
        private void CreateAddInMenu()
        {
            try
            {
                CommandBarPopup objAddInMenu = (CommandBarPopup)GetToolsMenu().Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, 1, true);
                objAddInMenu.Caption = AddInConstants.MenuAddInName;

                foreach (string strCommandName in new string[] { AddInConstants.CmdStartNameLong, AddInConstants.CmdConfigureNameLong })
                {
                    try
                    {
                        Command objCommand = m_objApplicationObject.Commands.Item(strCommandName, -1);
                        objCommand.AddControl(objAddInMenu.CommandBar, objAddInMenu.Controls.Count + 1);
                    }
                    catch (Exception)
                    {
                        // A command that does not exist gets no menu entry.
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Removes the "SonicFileFinder" popup from the Tools menu.</summary>
        private void RemoveAddInMenu()
        {
            try
            {
                GetToolsMenu().Controls[AddInConstants.MenuAddInName].Delete(true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Gets the Tools menu of the menu bar, by its localized name, or "Tools" where none was found.</summary>
        private CommandBarPopup GetToolsMenu()
        {
            CommandBars objCommandBars = (CommandBars)m_objApplicationObject.CommandBars;
            return (CommandBarPopup)objCommandBars["MenuBar"].Controls[m_strToolsMenuName ?? "Tools"];
        }

        #endregion


        #region EVENTS

        /// <summary>
        /// Hooks the handlers to the solution events, the project item events, the project item events of
        /// web site projects and the Visual C++ project engine events. The event objects are kept in fields,
        /// so their handlers stay attached. Web site and C++ support may be missing; their events are then
        /// skipped.
        /// </summary>
        private void AttachEvents()
        {
            m_objSolutionEvents = m_objApplicationObject.Events.SolutionEvents;
            m_objSolutionEvents.AfterClosing += HandleSolutionAfterClosing;
            m_objSolutionEvents.Opened += HandleSolutionOpened;
            m_objSolutionEvents.ProjectAdded += HandleSolutionProjectAdded;
            m_objSolutionEvents.ProjectRemoved += HandleSolutionProjectRemoved;
            m_objSolutionEvents.ProjectRenamed += HandleSolutionProjectRenamed;

            m_objProjectItemsEvents = ((Events2)m_objApplicationObject.Events).ProjectItemsEvents;
            m_objProjectItemsEvents.ItemAdded += HandleProjectItemAdded;
            m_objProjectItemsEvents.ItemRemoved += HandleProjectItemRemoved;
            m_objProjectItemsEvents.ItemRenamed += HandleProjectItemRenamed;

            try
            {
                m_objWebProjectItemsEvents = (ProjectItemsEvents)m_objApplicationObject.Events.GetObject("WebProjectItemsEvents");
                m_objWebProjectItemsEvents.ItemAdded += HandleWebProjectItemAdded;
                m_objWebProjectItemsEvents.ItemRemoved += HandleWebProjectItemRemoved;
                m_objWebProjectItemsEvents.ItemRenamed += HandleWebProjectItemRenamed;
            }
            catch (Exception)
            {
            }

            try
            {
                m_objVcProjectEngineEvents = (Microsoft.VisualStudio.VCProjectEngine.VCProjectEngineEvents)m_objApplicationObject.Events.GetObject("VCProjectEngineEventsObject");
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
