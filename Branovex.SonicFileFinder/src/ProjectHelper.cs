using System;
using System.IO;
using EnvDTE;
using EnvDTE80;

namespace Branovex.SonicFileFinder
{
  /// <summary>
  /// Helper class. Encapsulates common project handling tasks.
  /// </summary>
  public class ProjectHelper : IDisposable
  {
    #region Fields
    /// <summary>
    /// Contains the DTE of Visual Studio.
    /// </summary>
    private readonly DTE2 m_objApplicationObject = null;

    /// <summary>
    /// ProjectItem collection (all Project items you can open with SFF).
    /// </summary>
    ProjectItemDataList m_lstProjectItems = null;
    #endregion

    #region Methods
    /// <summary>
    /// Determines whether a ProjectItem has a designer by examining its Properties.
    /// </summary>
    /// <param name="objProjectItem">The ProjectItem to check.</param>
    /// <returns><c>true</c> if it is a designer, otherwise <c>false</c>.</returns>
    private static bool ProjectItemHasDesigner(ProjectItem objProjectItem)
    {
        if (objProjectItem.Properties != null)
        {
            string strSubType = null;
            try
            {
                EnvDTE.Property objPropSubType = objProjectItem.Properties.Item("SubType");
                if (objPropSubType != null)
                {
                    strSubType = objPropSubType.Value as string;
                }
            }
#pragma warning disable 0168
            catch (Exception e)
            {
                // Some ProjectItems throw an exception when accessing their properties. Deal with it...
            }
#pragma warning restore 0168

            if (!string.IsNullOrEmpty(strSubType))
            {
                if (strSubType == "Designer" ||
                    strSubType == "Form" ||
                    strSubType == "Component" ||
                    strSubType == "UserControl")
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the project item list.
    /// </summary>
    public ProjectItemDataList ProjectItems
    {
       get
       {
          if (m_lstProjectItems == null) 
             RefreshProjectItems();
          return m_lstProjectItems;
       }
    }

    /// <summary>
    /// Retrieves all project items available in the current solution.
    /// </summary>
    public void RefreshProjectItems()
    {
      m_lstProjectItems = new ProjectItemDataList();
      foreach (Project objProject in m_objApplicationObject.Solution.Projects)
      {
         try
         {
            m_lstProjectItems.AddRange(ScanStandardProjectItems(objProject.ProjectItems));
         }
         catch (NotImplementedException)
         {
            //E.g. JSharp projects' ProjectItems are not implemented.
         }
      }
    }

    /// <summary>
    /// Scans the functions of a project item.
    /// </summary>
    /// <param name="codeElements">Collection of a project item's code elements.</param>
    /// <returns>A list of the functions of the project item.</returns>
    private ProjectItemFunctionDataList ScanFunctionsOfProjectItem(CodeElements codeElements)
    {
      ProjectItemFunctionDataList lstProjectItemFunctions = new ProjectItemFunctionDataList();

      return lstProjectItemFunctions;
    }

    /// <summary>
    /// Retrieves all standard project items and adds them to a ProjectItem array.
    /// </summary>
    /// <param name="projectItems">Project items to scan.</param>
    /// <returns>A list with ProjectItemData objects.</returns>
    private ProjectItemDataList ScanStandardProjectItems(ProjectItems projectItems)
    {
      ProjectItemDataList lstProjectItems = new ProjectItemDataList();
      if (projectItems == null)
        return lstProjectItems;

      foreach (ProjectItem objProjectItem in projectItems)
      {
        bool bHasErrors = false;
        try
        {
          // Any Kind throws an exception if SFF is opened a second time.
          // To avoid this, we are going to try to read the Kind and determine if no exception is thrown.
          var objKind = objProjectItem.Kind;
        }
        catch
        {
          bHasErrors = true;
        }

        //Just ignore project items that can't be opened anyway.
        if (!bHasErrors)
        {
          if (objProjectItem.Kind == EnvDTE.Constants.vsProjectItemKindVirtualFolder)
          {
            try
            {
              if (objProjectItem.ProjectItems != null)
                lstProjectItems.AddRange(ScanStandardProjectItems(objProjectItem.ProjectItems));
            }
#pragma warning disable 0168
            catch (Exception e)
            {
              // Some ProjectItems throw an exception when accessing their properties. Just ignore it...
            }
#pragma warning restore 0168
          }
          // virtual project items, e.g. docs and solution items
          else if (objProjectItem.Kind == EnvDTE.Constants.vsProjectItemKindSolutionItems)
          {
            try
            {
              if (objProjectItem.SubProject != null)
              {
                Project objSubProject = objProjectItem.SubProject;
                lstProjectItems.AddRange(ScanStandardProjectItems(objSubProject.ProjectItems));
              }
              else
              {
                if (!string.IsNullOrEmpty(Path.GetFileName(objProjectItem.get_FileNames(1)))
                  && objProjectItem.ContainingProject.UniqueName != AddInConstants.MiscFilesProject)
                {
                  lstProjectItems.Add(new ProjectItemData(objProjectItem.ContainingProject.Name,
                    objProjectItem.get_FileNames(1),
                    ProjectItemHasDesigner(objProjectItem))
                  );
                }

                lstProjectItems.AddRange(ScanStandardProjectItems(objProjectItem.ProjectItems));
              }
            }
#pragma warning disable 0168
            catch (Exception e)
            {
              // Some ProjectItems throw an exception when accessing their properties. Just ignore it...
            }
#pragma warning restore 0168
          }
          else
          {
            try
            {
              if (!string.IsNullOrEmpty(Path.GetFileName(objProjectItem.get_FileNames(1)))
                  && Path.IsPathRooted(objProjectItem.get_FileNames(1))
                  && objProjectItem.ContainingProject.UniqueName != AddInConstants.MiscFilesProject)
              {
                lstProjectItems.Add(new ProjectItemData(Path.GetFileNameWithoutExtension(objProjectItem.ContainingProject.UniqueName),
                  objProjectItem.get_FileNames(1),
                  ProjectItemHasDesigner(objProjectItem))
                );
              }

              lstProjectItems.AddRange(ScanStandardProjectItems(objProjectItem.ProjectItems));
            }
#pragma warning disable 0168
            catch (Exception e)
            {
              // Some ProjectItems throw an exception when accessing their properties. Just ignore it...
            }
#pragma warning restore 0168
          }
        }
      }

      return lstProjectItems;
    }

    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectHelper"/> class.
    /// </summary>
    /// <param name="applicationObject">The application object.</param>
    public ProjectHelper(DTE2 applicationObject)
    {
      if (applicationObject == null)
        throw new ArgumentNullException("applicationObject");

      m_objApplicationObject = applicationObject;
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Keeps the COM reference to the application object: the caller shares it and releases it
    /// itself when it disconnects.
    /// </summary>
    public void Dispose()
    {
    } 
    #endregion
  }
}
