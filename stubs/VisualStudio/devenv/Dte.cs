/*
 * Stand-in for Visual Studio: the automation objects (DTE) that the add-in calls, as plain classes
 * holding only the members it uses. StandInProxy shows each through the interface named by its
 * StandsFor attribute. They do the real work on the solution's files: opening a file records the
 * document and its view kind, deleting an item removes the file and raises ItemRemoved. Every host
 * action is printed. Commands created by add-ins, with their bindings, are kept in a file, as Visual
 * Studio keeps them between starts; menu controls and windows last for one run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

using EnvDTE;
using EnvDTE80;
using Extensibility;

namespace Branovex.Stubs.VisualStudio
{
    /// <summary>The root object (DTE2) with the solution, commands, windows and events, and the host's own actions.</summary>
    [StandsFor(typeof(DTE2))]
    public class Dte
    {
        private readonly List<AddIn> m_lstAddIns = new List<AddIn>();

        public Dte(string solutionFile, string commandsFile)
        {
            Commands = new Commands(commandsFile);
            Solution = new Solution(this, solutionFile);
            ActiveWindow = new Window("Text Editor");
        }

        /// <summary>Prints one host action.</summary>
        public static void Print(string action)
        {
            Console.WriteLine("devenv: " + action);
        }

        /// <summary>
        /// Always 1033 here, while Visual Studio reports the locale of its own user interface.
        /// </summary>
        public int LocaleID { get { return 1033; } }
        public Solution Solution { get; private set; }
        public Commands Commands { get; private set; }
        public Window ActiveWindow { get; set; }
        public Windows Windows { get; } = new Windows();
        public Events Events { get; } = new Events();
        public CommandBars CommandBars { get; } = new CommandBars();
        public ItemOperations ItemOperations { get { return new ItemOperations(this); } }

        /// <summary>Connects an add-in at startup, as Visual Studio does for a loaded .AddIn file.</summary>
        public void Connect(object addInObject, string progId)
        {
            AddIn objAddIn = new AddIn { ProgID = progId, Object = addInObject };
            m_lstAddIns.Add(objAddIn);
            Array arrCustom = new object[0];
            ((IDTExtensibility2)addInObject).OnConnection(StandInProxy.Wrap(this), ext_ConnectMode.ext_cm_Startup, StandInProxy.Wrap(objAddIn), ref arrCustom);
            Print("add-in connected: " + progId);
        }

        /// <summary>Completes the startup: OnStartupComplete for every add-in, then the solution's Opened event.</summary>
        public void CompleteStartup()
        {
            Array arrCustom = new object[0];
            foreach (AddIn objAddIn in m_lstAddIns)
                ((IDTExtensibility2)objAddIn.Object).OnStartupComplete(ref arrCustom);
            Events.SolutionEvents.RaiseOpened();
        }

        /// <summary>Runs a command as a menu click does: the owning add-in's QueryStatus, then its Exec.</summary>
        /// <returns>false when the command is unknown or disabled.</returns>
        public bool RunCommand(string name)
        {
            Command objCommand = Commands.Find(name);
            AddIn objAddIn = objCommand == null ? null : m_lstAddIns.FirstOrDefault(a => a.ProgID == objCommand.ProgID);
            if (objAddIn == null)
            {
                Print(objCommand == null ? "no command " + name : "command " + name + " has no connected add-in");
                return false;
            }
            IDTCommandTarget objTarget = (IDTCommandTarget)objAddIn.Object;
            vsCommandStatus eStatus = vsCommandStatus.vsCommandStatusUnsupported;
            object objText = null, objIn = null, objOut = null;
            bool bHandled = false;
            objTarget.QueryStatus(name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref eStatus, ref objText);
            if ((eStatus & vsCommandStatus.vsCommandStatusEnabled) == 0)
            {
                Print("command disabled: " + name);
                return false;
            }
            objTarget.Exec(name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref objIn, ref objOut, ref bHandled);
            return true;
        }

        /// <summary>Selects text in the active editor window; lines after the first make it a multi-line selection.</summary>
        public void Select(string text)
        {
            ActiveWindow.Selection = new TextSelection { Text = text, TopLine = 1, BottomLine = text.Split('\n').Length };
        }

        /// <summary>Shuts down: OnBeginShutdown, the solution's AfterClosing, then OnDisconnection(ext_dm_HostShutdown).</summary>
        public void Quit()
        {
            Array arrCustom = new object[0];
            foreach (AddIn objAddIn in m_lstAddIns)
                ((IDTExtensibility2)objAddIn.Object).OnBeginShutdown(ref arrCustom);
            Events.SolutionEvents.RaiseAfterClosing();
            foreach (AddIn objAddIn in m_lstAddIns)
                ((IDTExtensibility2)objAddIn.Object).OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref arrCustom);
            m_lstAddIns.Clear();
        }
    }

    /// <summary>A connected add-in.</summary>
    [StandsFor(typeof(EnvDTE.AddIn))]
    public class AddIn
    {
        public string ProgID { get; set; }
        public object Object { get; set; }
    }

    #region Solution, projects and items

    /// <summary>The solution: the .sln's project entries whose project file exists.</summary>
    [StandsFor(typeof(EnvDTE.Solution))]
    public class Solution
    {
        public Solution(Dte dte, string solutionFile)
        {
            string strFolder = Path.GetDirectoryName(Path.GetFullPath(solutionFile));
            foreach (Match objEntry in Regex.Matches(File.ReadAllText(solutionFile), "^Project\\(\"[^\"]*\"\\) = \"([^\"]*)\", \"([^\"]*)\"", RegexOptions.Multiline))
            {
                string strUniqueName = objEntry.Groups[2].Value.Replace('\\', Path.DirectorySeparatorChar);
                string strProjectFile = Path.Combine(strFolder, strUniqueName);
                if (File.Exists(strProjectFile))
                    Projects.Add(new Project(dte, objEntry.Groups[1].Value, strUniqueName, strProjectFile));
            }
        }

        public Projects Projects { get; } = new Projects();

        public ProjectItem FindProjectItem(string fileName)
        {
            return Projects.Select(p => p.ProjectItems.Find(fileName)).FirstOrDefault(i => i != null);
        }
    }

    [StandsFor(typeof(EnvDTE.Projects))]
    public class Projects : List<Project>
    {
    }

    [StandsFor(typeof(EnvDTE.Project))]
    public class Project
    {
        public Project(Dte dte, string name, string uniqueName, string projectFile)
        {
            Name = name;
            UniqueName = uniqueName;
            // SubType from the project file's item metadata, by full path.
            Dictionary<string, string> dicSubTypes = new Dictionary<string, string>();
            string strFolder = Path.GetDirectoryName(projectFile);
            foreach (XElement objItem in XDocument.Load(projectFile).Descendants())
            {
                string strInclude = (string)objItem.Attribute("Include") ?? (string)objItem.Attribute("Update");
                string strSubType = (string)objItem.Elements().FirstOrDefault(e => e.Name.LocalName == "SubType") ?? (string)objItem.Attribute("SubType");
                if (strInclude != null && strSubType != null)
                    dicSubTypes[Path.GetFullPath(Path.Combine(strFolder, strInclude.Replace('\\', '/')))] = strSubType;
            }
            ProjectItems = new ProjectItems(dte, this, null, strFolder, projectFile, dicSubTypes);
        }

        public string Name { get; private set; }
        public string UniqueName { get; private set; }
        public ProjectItems ProjectItems { get; private set; }
    }

    /// <summary>The folders and files below a project's folder, bin/ and obj/ aside.</summary>
    [StandsFor(typeof(EnvDTE.ProjectItems))]
    public class ProjectItems : IEnumerable
    {
        private readonly List<ProjectItem> m_lstItems = new List<ProjectItem>();

        public ProjectItems(Dte dte, Project project, ProjectItems parent, string folder, string projectFile, Dictionary<string, string> subTypes)
        {
            // Items come from the folders and files on disk, not from the project file's item list
            // as in Visual Studio. Every file under the project folder is listed here, whether the
            // project includes it or not.
            foreach (string strFolder in Directory.GetDirectories(folder).OrderBy(f => f))
            {
                if (parent != null || (Path.GetFileName(strFolder) != "bin" && Path.GetFileName(strFolder) != "obj"))
                    m_lstItems.Add(new ProjectItem(dte, project, this, strFolder + Path.DirectorySeparatorChar, subTypes,
                        new ProjectItems(dte, project, this, strFolder, projectFile, subTypes)));
            }
            foreach (string strFile in Directory.GetFiles(folder).OrderBy(f => f))
            {
                if (strFile != projectFile)
                    m_lstItems.Add(new ProjectItem(dte, project, this, strFile, subTypes, null));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_lstItems.ToList().GetEnumerator();
        }

        internal ProjectItem Find(string fileName)
        {
            foreach (ProjectItem objItem in m_lstItems)
            {
                ProjectItem objFound = objItem.FileName == fileName ? objItem : objItem.ProjectItems?.Find(fileName);
                if (objFound != null)
                    return objFound;
            }
            return null;
        }

        internal void Remove(ProjectItem item)
        {
            m_lstItems.Remove(item);
        }
    }

    [StandsFor(typeof(EnvDTE.ProjectItem))]
    public class ProjectItem
    {
        private readonly Dte m_objDte;
        private readonly ProjectItems m_objCollection;

        public ProjectItem(Dte dte, Project project, ProjectItems collection, string fileName, Dictionary<string, string> subTypes, ProjectItems children)
        {
            m_objDte = dte;
            m_objCollection = collection;
            ContainingProject = project;
            FileName = fileName;
            ProjectItems = children;
            string strSubType;
            subTypes.TryGetValue(fileName, out strSubType);
            Properties = new Properties { SubType = strSubType ?? "" };
        }

        internal string FileName { get; private set; }
        public Project ContainingProject { get; private set; }
        public ProjectItems ProjectItems { get; private set; }
        public Properties Properties { get; private set; }
        /// <summary>
        /// Always null here, while in Visual Studio an item that holds a nested project returns
        /// that project.
        /// </summary>
        public Project SubProject { get { return null; } }

        /// <summary>prjKindPhysicalFolder or prjKindPhysicalFile.</summary>
        public string Kind
        {
            get { return ProjectItems != null ? "{6BB5F8F0-4483-11D3-8BCF-00C04F8EC28C}" : "{6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}"; }
        }

        /// <summary>
        /// The index is ignored here, while Visual Studio uses it to pick one of the item's file
        /// names.
        /// </summary>
        public string get_FileNames(short index)
        {
            return FileName;
        }

        /// <summary>Removes the item and its file from the project, then raises ItemRemoved.</summary>
        public void Delete()
        {
            if (ProjectItems != null)
                Directory.Delete(FileName, true);
            else
                File.Delete(FileName);
            m_objCollection.Remove(this);
            Dte.Print("item deleted: " + FileName);
            m_objDte.Events.ProjectItemsEvents.RaiseItemRemoved(this);
        }
    }

    /// <summary>An item's properties; the add-in reads only SubType.</summary>
    [StandsFor(typeof(EnvDTE.Properties))]
    public class Properties
    {
        internal string SubType;

        /// <summary>
        /// Only SubType is known here, while Visual Studio offers many more properties per item,
        /// such as FullPath.
        /// </summary>
        public Property Item(object index)
        {
            if ((string)index != "SubType")
                throw new ArgumentException("No property " + index);
            return new Property { Value = SubType };
        }
    }

    [StandsFor(typeof(EnvDTE.Property))]
    public class Property
    {
        public object Value { get; set; }
    }

    #endregion

    #region Windows and documents

    [StandsFor(typeof(EnvDTE.ItemOperations))]
    public class ItemOperations
    {
        private static readonly Dictionary<string, string> s_dicViewKinds = new Dictionary<string, string>
        {
            { EnvDTE.Constants.vsViewKindPrimary, "Primary" },
            { EnvDTE.Constants.vsViewKindCode, "Code" },
            { EnvDTE.Constants.vsViewKindDesigner, "Designer" },
        };

        private readonly Dte m_objDte;

        public ItemOperations(Dte dte)
        {
            m_objDte = dte;
        }

        /// <summary>Opens the file in a document window, which becomes the active window.</summary>
        public Window OpenFile(string fileName, string viewKind)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("No such file", fileName);
            string strViewKind;
            s_dicViewKinds.TryGetValue(viewKind.ToUpperInvariant(), out strViewKind);
            Dte.Print("file opened: " + fileName + " (view kind " + (strViewKind ?? viewKind) + ")");
            m_objDte.ActiveWindow = new Window(Path.GetFileName(fileName)) { Document = fileName, ViewKind = viewKind };
            return m_objDte.ActiveWindow;
        }
    }

    /// <summary>A document window (with a text selection) or a tool window (a form hosting the add-in's control).</summary>
    [StandsFor(typeof(EnvDTE.Window))]
    public class Window
    {
        private Form m_frmToolWindow;
        private string m_strCaption;

        public Window(string caption)
        {
            m_strCaption = caption;
            Selection = new TextSelection { Text = "", TopLine = 1, BottomLine = 1 };
        }

        internal Window(Form toolWindow)
        {
            m_frmToolWindow = toolWindow;
            m_strCaption = toolWindow.Text;
        }

        public string Document { get; set; }
        public string ViewKind { get; set; }
        public object Selection { get; set; }

        public string Caption
        {
            get { return m_strCaption; }
            set
            {
                if (m_frmToolWindow != null && value != m_strCaption)
                    Dte.Print("tool window captioned: " + value);
                m_strCaption = value;
                if (m_frmToolWindow != null)
                    m_frmToolWindow.Text = value;
            }
        }

        /// <summary>
        /// A document window always reads as hidden here and ignores the setter, while in Visual
        /// Studio an open document window is visible and can be hidden.
        /// </summary>
        public bool Visible
        {
            get { return m_frmToolWindow != null && m_frmToolWindow.Visible; }
            set
            {
                if (m_frmToolWindow == null || m_frmToolWindow.Visible == value)
                    return;
                m_frmToolWindow.Visible = value;
                Dte.Print("tool window " + (value ? "shown: " : "hidden: ") + m_strCaption);
            }
        }

        /// <summary>
        /// The body is empty, so no picture is set here, while Visual Studio shows the picture on
        /// the tool window's tab.
        /// </summary>
        public void SetTabPicture(object picture)
        {
        }

        public void Activate()
        {
            if (m_frmToolWindow != null)
                m_frmToolWindow.Activate();
        }

        /// <summary>
        /// saveChanges is ignored and a document window stays open here, while Visual Studio closes
        /// either kind of window and saves as the option asks.
        /// </summary>
        public void Close(vsSaveChanges saveChanges)
        {
            if (m_frmToolWindow != null)
            {
                m_frmToolWindow.Dispose();
                Dte.Print("tool window closed: " + m_strCaption);
            }
        }
    }

    [StandsFor(typeof(EnvDTE.TextSelection))]
    public class TextSelection
    {
        public string Text { get; set; }
        public int TopLine { get; set; }
        public int BottomLine { get; set; }
    }

    [StandsFor(typeof(EnvDTE80.Windows2))]
    public class Windows
    {
        public List<Window> ToolWindows { get; } = new List<Window>();

        /// <summary>Creates the tool window: an instance of the class from the assembly, hosted in a form.</summary>
        public Window CreateToolWindow2(AddIn addIn, string assemblyLocation, string className, string caption, string guidPosition, ref object controlObject)
        {
            // addIn and guidPosition are ignored here, while Visual Studio uses the GUID to
            // identify the tool window and to remember its position.
            Control objControl = (Control)Assembly.LoadFrom(assemblyLocation).CreateInstance(className);
            objControl.Dock = DockStyle.Fill;
            Form frmToolWindow = new Form { Text = caption, ClientSize = objControl.Size, ShowInTaskbar = false };
            frmToolWindow.Controls.Add(objControl);
            // Closing hides a tool window; it is disposed by Window.Close.
            frmToolWindow.FormClosing += (sender, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; frmToolWindow.Hide(); } };
            controlObject = objControl;
            Window objWindow = new Window(frmToolWindow);
            ToolWindows.Add(objWindow);
            Dte.Print("tool window created: " + caption + " (" + className + ")");
            return objWindow;
        }
    }

    #endregion

    #region Commands

    /// <summary>The command list: Visual Studio's built-in commands that the add-in reads, and the add-ins' own commands.</summary>
    [StandsFor(typeof(EnvDTE80.Commands2))]
    public class Commands : IEnumerable
    {
        private readonly string m_strFileName;
        /// <summary>
        /// Only two built-in commands exist here, while Visual Studio lists many.
        /// </summary>
        private readonly List<Command> m_lstCommands = new List<Command>
        {
            new Command { Name = "Help.F1Help", Bindings = new object[] { "Text Editor::F1" } },
            new Command { Name = "View.SynchronizeViews", Bindings = new object[] { "Global::Ctrl+Shift+Y" } },
        };

        public Commands(string fileName)
        {
            m_strFileName = fileName;
            if (File.Exists(fileName))
            {
                foreach (string[] arrFields in File.ReadAllLines(fileName).Select(l => l.Split('\t')))
                    m_lstCommands.Add(new Command { Commands = this, Name = arrFields[0], ProgID = arrFields[1], Text = arrFields[2], Bindings = arrFields.Skip(3).ToArray<object>() });
            }
        }

        internal Command Find(string name)
        {
            return m_lstCommands.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// The id is ignored here, while Visual Studio uses it together with a GUID given as the
        /// index.
        /// </summary>
        public Command Item(object index, int id)
        {
            Command objCommand = Find((string)index);
            if (objCommand == null)
                throw new ArgumentException("No command " + index);
            return objCommand;
        }

        public IEnumerator GetEnumerator()
        {
            return m_lstCommands.ToList().GetEnumerator();
        }

        public Command AddNamedCommand2(AddIn addInInstance, string name, string buttonText, string tooltip, bool msoButton, object bitmap, ref object[] contextUIGUIDs, int status, int style, vsCommandControlType controlType)
        {
            // tooltip, msoButton, bitmap, contextUIGUIDs, status, style and controlType are
            // ignored here, while Visual Studio uses them for the command's look, its initial
            // state and the contexts where it is available.
            string strName = addInInstance.ProgID + "." + name;
            if (Find(strName) != null)
                throw new ArgumentException("The command " + strName + " exists already");
            Command objCommand = new Command { Commands = this, Name = strName, ProgID = addInInstance.ProgID, Text = buttonText, Bindings = new object[0] };
            m_lstCommands.Add(objCommand);
            Dte.Print("command added: " + strName + " (" + buttonText + ")");
            Save();
            return objCommand;
        }

        internal void Remove(Command command)
        {
            m_lstCommands.Remove(command);
            Save();
        }

        /// <summary>Keeps the add-ins' commands and their bindings for the next start.</summary>
        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_strFileName));
            File.WriteAllLines(m_strFileName, m_lstCommands.Where(c => c.ProgID != null)
                .Select(c => string.Join("\t", new[] { c.Name, c.ProgID, c.Text }.Concat(((object[])c.Bindings).Cast<string>()))));
        }
    }

    [StandsFor(typeof(EnvDTE.Command))]
    public class Command
    {
        private object m_objBindings;

        internal Commands Commands;
        internal string ProgID;
        internal string Text;

        public string Name { get; set; }

        /// <summary>An array of "Scope::Keys" strings; set from one such string or an array.</summary>
        public object Bindings
        {
            get { return m_objBindings; }
            set
            {
                object[] arrBindings = value as object[] ?? new object[] { value };
                bool bChanged = m_objBindings != null;
                m_objBindings = arrBindings;
                if (bChanged)
                {
                    Dte.Print("command bound: " + Name + " = " + (arrBindings.Length == 0 ? "(none)" : string.Join(", ", arrBindings)));
                    Commands?.Save();
                }
            }
        }

        public void Delete()
        {
            Commands.Remove(this);
            Dte.Print("command deleted: " + Name);
        }

        /// <summary>Adds a button for this command to a command bar (1-based position).</summary>
        public object AddControl(CommandBar owner, int position)
        {
            return owner.Controls.Insert(new CommandBarControl { Caption = Text ?? Name, Command = this }, position);
        }
    }

    #endregion

    #region Command bars

    /// <summary>The command bars: a "MenuBar" holding the Tools menu.</summary>
    [StandsFor(typeof(Microsoft.VisualStudio.CommandBars.CommandBars))]
    public class CommandBars
    {
        private readonly CommandBar m_objMenuBar = new CommandBar("MenuBar");

        public CommandBars()
        {
            m_objMenuBar.Controls.Items.Add(new CommandBarControl { Caption = "Tools", CommandBar = new CommandBar("Tools") });
        }

        public CommandBar this[object index]
        {
            get
            {
                // Only MenuBar is known here, while Visual Studio has many command bars, such as
                // Tools and Code Window.
                if ((string)index != m_objMenuBar.Name)
                    throw new ArgumentException("No command bar " + index);
                return m_objMenuBar;
            }
        }
    }

    [StandsFor(typeof(Microsoft.VisualStudio.CommandBars.CommandBar))]
    public class CommandBar
    {
        public CommandBar(string name)
        {
            Name = name;
            Controls = new CommandBarControls(this);
        }

        public string Name { get; internal set; }
        public CommandBarControls Controls { get; private set; }
    }

    [StandsFor(typeof(Microsoft.VisualStudio.CommandBars.CommandBarControls))]
    public class CommandBarControls : IEnumerable
    {
        private readonly CommandBar m_objParent;
        internal readonly List<CommandBarControl> Items = new List<CommandBarControl>();

        public CommandBarControls(CommandBar parent)
        {
            m_objParent = parent;
        }

        public int Count { get { return Items.Count; } }
        internal string Name { get { return m_objParent.Name; } }

        /// <summary>A control by caption or by 1-based index.</summary>
        public CommandBarControl this[object index]
        {
            get
            {
                CommandBarControl objControl = index is string ? Items.FirstOrDefault(c => c.Caption == (string)index) : Items.ElementAtOrDefault(Convert.ToInt32(index) - 1);
                if (objControl == null)
                    throw new ArgumentException("No control " + index + " in " + m_objParent.Name);
                return objControl;
            }
        }

        /// <summary>Adds a control: a popup (msoControlPopup) gets its own command bar.</summary>
        public CommandBarControl Add(object type, object id, object parameter, object before, object temporary)
        {
            // id, parameter and temporary are ignored here. In Visual Studio, id picks a built-in
            // control and temporary makes the control last for one session only.
            bool bPopup = type is Microsoft.VisualStudio.CommandBars.MsoControlType && (Microsoft.VisualStudio.CommandBars.MsoControlType)type == Microsoft.VisualStudio.CommandBars.MsoControlType.msoControlPopup;
            return Insert(new CommandBarControl { CommandBar = bPopup ? new CommandBar("") : null }, before is int ? (int)before : Count + 1);
        }

        public IEnumerator GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }

        internal CommandBarControl Insert(CommandBarControl control, int position)
        {
            control.Parent = this;
            Items.Insert(Math.Max(0, Math.Min(position - 1, Count)), control);
            Dte.Print("menu control added: " + Name + " > " + (control.Caption ?? (control.CommandBar != null ? "(popup)" : "(button)")));
            return control;
        }

        internal void Remove(CommandBarControl control)
        {
            Items.Remove(control);
            Dte.Print("menu control removed: " + Name + " > " + control.Caption);
        }
    }

    /// <summary>A menu button, or a popup with its own command bar.</summary>
    [StandsFor(typeof(Microsoft.VisualStudio.CommandBars.CommandBarPopup))]
    public class CommandBarControl
    {
        private string m_strCaption;

        internal CommandBarControls Parent;
        internal Command Command;

        public CommandBar CommandBar { get; internal set; }
        public CommandBarControls Controls { get { return CommandBar.Controls; } }

        public string Caption
        {
            get { return m_strCaption; }
            set
            {
                if (Parent != null)
                    Dte.Print("menu control named: " + Parent.Name + " > " + value);
                m_strCaption = value;
                if (CommandBar != null)
                    CommandBar.Name = value;
            }
        }

        public void Delete(object temporary)
        {
            Parent.Remove(this);
        }
    }

    #endregion

    #region Events

    [StandsFor(typeof(EnvDTE80.Events2))]
    public class Events
    {
        public SolutionEvents SolutionEvents { get; } = new SolutionEvents();
        public ProjectItemsEvents ProjectItemsEvents { get; } = new ProjectItemsEvents();

        /// <summary>Event objects of other project types (web sites, C++); none is installed here.</summary>
        public object GetObject(string name)
        {
            // Always throws here, while Visual Studio returns the events object of an installed
            // project type, such as CSharpProjectItemsEvents.
            throw new ArgumentException("No events object " + name + " in the Visual Studio stand-in");
        }
    }

    [StandsFor(typeof(EnvDTE.SolutionEvents))]
    public class SolutionEvents
    {
        public event _dispSolutionEvents_OpenedEventHandler Opened;
        public event _dispSolutionEvents_AfterClosingEventHandler AfterClosing;
        /// <summary>
        /// ProjectAdded, ProjectRemoved and ProjectRenamed are never raised here, while Visual
        /// Studio raises them as projects are added, removed or renamed.
        /// </summary>
        public event _dispSolutionEvents_ProjectAddedEventHandler ProjectAdded;
        public event _dispSolutionEvents_ProjectRemovedEventHandler ProjectRemoved;
        public event _dispSolutionEvents_ProjectRenamedEventHandler ProjectRenamed;

        internal void RaiseOpened()
        {
            Dte.Print("solution opened");
            Opened?.Invoke();
        }

        internal void RaiseAfterClosing()
        {
            Dte.Print("solution closed");
            AfterClosing?.Invoke();
        }
    }

    [StandsFor(typeof(EnvDTE.ProjectItemsEvents))]
    public class ProjectItemsEvents
    {
        /// <summary>
        /// ItemAdded and ItemRenamed are never raised here, and only ProjectItem.Delete raises
        /// ItemRemoved. Visual Studio raises all three as items change.
        /// </summary>
        public event _dispProjectItemsEvents_ItemAddedEventHandler ItemAdded;
        public event _dispProjectItemsEvents_ItemRemovedEventHandler ItemRemoved;
        public event _dispProjectItemsEvents_ItemRenamedEventHandler ItemRenamed;

        internal void RaiseItemRemoved(ProjectItem item)
        {
            ItemRemoved?.Invoke((EnvDTE.ProjectItem)StandInProxy.Wrap(item));
        }
    }

    #endregion
}
