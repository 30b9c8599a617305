/*
 * Installs and uninstalls a Visual Studio add-in through a .NET Installer that setup runs. On
 * Install, AddInInstaller checks that the Extensibility assembly is in the GAC and records whether
 * the install is per-machine or per-user in an installInfo file through AddInInstallInfo. It then
 * builds an .AddIn XML file from an embedded template chosen by the TargetVersion parameter,
 * points its Assembly element at the add-in DLL, and writes it into the MSEnvShared Addins folder.
 * Uninstall deletes those .AddIn files again, so it needs the same ALLUSERS and TargetVersion
 * parameters as Install to find the same paths.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
 
using Branovex.Library.IO;
using Branovex.SonicFileFinder.Install.Properties;
 
namespace Branovex.SonicFileFinder.Install
{
	/// <summary>
	/// Each member picks the embedded template in AddInFile and the file name in
	/// GetAddInFileNameBasedOnVisualStudioVersion, and Enum.Parse maps the TargetVersion text to a
	/// member by its exact, case-sensitive name.
	/// </summary>
	public enum VisualStudioVersion
	{
		VS2005,
		VS2008,
		VS2010,
		VS2012,
		VS2013
	}

	/// <summary>
	/// Holds an .AddIn template in memory so single elements can be read or changed before it is
	/// written to disk.
	/// </summary>
	public class AddInFile {
		System.Xml.XmlNamespaceManager m_objNamespaceManager;
		System.Xml.XmlDocument m_xmlDocument;

		/// <summary>
		/// The XPath searches the whole document and returns the first element with that name in
		/// the addin namespace, or null if there is none.
		/// </summary>
		private string GetText(string tagName)
		{
			System.Xml.XmlElement objElement =
				m_xmlDocument.SelectSingleNode("//addin:" + tagName, m_objNamespaceManager) as System.Xml.XmlElement;
			if ( objElement == null )
				return null;
			else
				return objElement.InnerText;
		}

		/// <summary>
		/// If the element is absent, nothing is changed and no error is raised.
		/// </summary>
		private void SetText(string tagName, string text)
		{
			System.Xml.XmlElement objElement =
				m_xmlDocument.SelectSingleNode("//addin:" + tagName, m_objNamespaceManager) as System.Xml.XmlElement;
			if ( objElement != null )
			{
				objElement.InnerText = text;
			}
		}

		/// <summary>
		/// XmlDocument.Save does not create missing folders, so the directory is created first, and
		/// an existing file is overwritten.
		/// </summary>
		public void SaveAs(string filename)
		{
			string dir = System.IO.Path.GetDirectoryName(filename);
			if ( !System.IO.Directory.Exists(dir) )
			{
				System.IO.Directory.CreateDirectory(dir);
			}

			m_xmlDocument.Save(filename);
		}

		public string AssemblyFileName {
			get { return this.GetText("Assembly"); }
			set { this.SetText("Assembly", value); }
		}

		/// <summary>
		/// A value outside the five members leaves fileXmlContent null, so LoadXml throws.
		/// </summary>
		public AddInFile(VisualStudioVersion targetVersion)
		{
			m_xmlDocument = new System.Xml.XmlDocument();
			string fileXmlContent = null;
			switch ( targetVersion )
			{
				case VisualStudioVersion.VS2005:
					fileXmlContent = Branovex.SonicFileFinder.Install.Properties.Resources.AddInFile2005;
					break;
				case VisualStudioVersion.VS2008:
					fileXmlContent = Branovex.SonicFileFinder.Install.Properties.Resources.AddInFile2008;
					break;
				case VisualStudioVersion.VS2010:
					fileXmlContent = Branovex.SonicFileFinder.Install.Properties.Resources.AddInFile2010;
					break;
				case VisualStudioVersion.VS2012:
					fileXmlContent = Branovex.SonicFileFinder.Install.Properties.Resources.AddInFile2012;
					break;
				case VisualStudioVersion.VS2013:
					fileXmlContent = Branovex.SonicFileFinder.Install.Properties.Resources.AddInFile2013;
					break;
			}
			m_xmlDocument.LoadXml(fileXmlContent);

			// Template elements live in a namespace, and XPath only matches namespaced elements
			// through a prefix, so GetText and SetText depend on this "addin" mapping.
			m_objNamespaceManager = new System.Xml.XmlNamespaceManager(m_xmlDocument.NameTable);
			m_objNamespaceManager.AddNamespace("addin", "http://schemas.microsoft.com/AutomationExtensibility");
		}
	}
 
	/// <summary>
	/// XmlSerializer writes only the public read/write properties UserSetupComplete and
	/// ForAllUsers, and it needs the implicit public parameterless constructor.
	/// </summary>
	public class AddInInstallInfo
	{
        const string _UserInstallInfoRelativePath = "Branovex\\SonicFileFinder\\Branovex.SonicFileFinder.Addin.installInfo";

        /// <summary>
        /// Both paths are computed on first use and then cached for the lifetime of the process.
        /// </summary>
        static string s_strCommonInstallInfoLocation;
		static string s_strUserInstallInfoLocation;

		bool m_bUserSetupComplete;
		bool m_bForAllUsers;

        public static string  CommonInstallInfoLocation
        {
            get
			{
				if (string.IsNullOrEmpty(s_strCommonInstallInfoLocation))
				{
					// For example, an installer at C:\App\Setup.dll gives
					// C:\App\Setup.installInfo.
					s_strCommonInstallInfoLocation = System.IO.Path.ChangeExtension(
						AddInInstaller.GetAssemblyFilePath(),
						".installInfo");
				}
				return s_strCommonInstallInfoLocation;
			}
        }

        public static string  UserInstallInfoLocation
        {
            get
			{
				if (string.IsNullOrEmpty(s_strUserInstallInfoLocation))
				{
					s_strUserInstallInfoLocation = System.IO.Path.Combine(
						System.Environment.GetFolderPath(
							Environment.SpecialFolder.ApplicationData),
						_UserInstallInfoRelativePath);
				}
				return s_strUserInstallInfoLocation;
			}
        }

        public static void Remove()
		{
			if ( System.IO.File.Exists(UserInstallInfoLocation) )
				System.IO.File.Delete(UserInstallInfoLocation);

			if ( System.IO.File.Exists(CommonInstallInfoLocation) )
				System.IO.File.Delete(CommonInstallInfoLocation);
		}

        /// <summary>
        /// Loads the record, clears UserSetupComplete, and writes it back to the location chosen by
        /// its ForAllUsers value.
        /// </summary>
        public static void Reset()
		{
			AddInInstallInfo info = Load();
			info.UserSetupComplete = false;
			info.Save();
		}

        /// <summary>
        /// The common file takes priority over the per-user one. If neither exists, a default
        /// record with ForAllUsers false is saved to the per-user location and returned.
        /// </summary>
        public static AddInInstallInfo Load()
        {
            XmlSerializer ser = new XmlSerializer(typeof(AddInInstallInfo));
			if ( System.IO.File.Exists(CommonInstallInfoLocation) )
			{
				using ( FileStream objStream = new FileStream(CommonInstallInfoLocation, FileMode.Open, FileAccess.Read) )
				{
					return (AddInInstallInfo)ser.Deserialize(objStream);
				}
			}
			else if ( System.IO.File.Exists(UserInstallInfoLocation) )
			{
				using ( FileStream objStream = new FileStream(UserInstallInfoLocation, FileMode.Open, FileAccess.Read) )
				{
					return (AddInInstallInfo)ser.Deserialize(objStream);
				}
			}
			else
			{
				AddInInstallInfo instance = new AddInInstallInfo();
				instance.Save();
				return instance;
			}
        }

        /// <summary>
        /// The target file follows ForAllUsers, and StreamWriter replaces any earlier contents.
        /// </summary>
        public void Save()
		{
			string file = null; 
			if (this.ForAllUsers)
			{
				file = CommonInstallInfoLocation;
			}
			else
			{
				file = UserInstallInfoLocation;
			}

			if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(file)))
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));

			XmlSerializer ser = new XmlSerializer(typeof(AddInInstallInfo));
			StreamWriter writer = new StreamWriter(file);
			try
			{
				ser.Serialize(writer, this);
			} finally {
				writer.Close();
			}
        }

        public bool UserSetupComplete {
			get { return m_bUserSetupComplete; }
			set { m_bUserSetupComplete = value; }
        }

        public bool ForAllUsers {
			get { return m_bForAllUsers; }
			set { m_bForAllUsers = value; }
        }

        /// <summary>
        /// Returns the folder that holds the installInfo file currently in use.
        /// </summary>
        public string AddInSettingsLocation
        {
            get 
			{
				string dir = null;
				if (this.ForAllUsers) 
					dir = System.IO.Path.GetDirectoryName(CommonInstallInfoLocation);
				else
					dir = System.IO.Path.GetDirectoryName(UserInstallInfoLocation);

				return dir;
			}
        }
	}
 
	/// <summary>
	/// RunInstaller(true) lets setup custom actions and installutil discover this class.
	/// </summary>
	[RunInstaller(true)]
	public class AddInInstaller : Installer
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// A null value means ALLUSERS has not been read yet.
		/// </summary>
		private bool? m_blnForAllUsers = null;

        public AddInInstaller()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null ) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
        #endregion

        private string GetExtensibilityDllFilePath()
        {
            return System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                @"Microsoft Shared\MSEnv\PublicAssemblies\extensibility.dll");
        }

        /// <summary>
        /// Any exception while deleting is caught and discarded, so Uninstall goes on regardless.
        /// </summary>
        private void RemoveAddInFile()
		{
			try
			{
				if ( System.IO.File.Exists(this.GetLocalizedAddInFilePath()) )
					System.IO.File.Delete(this.GetLocalizedAddInFilePath());

				if ( System.IO.File.Exists(this.GetUsVersionAddInFilePath()) )
					System.IO.File.Delete(this.GetUsVersionAddInFilePath());
			}
			catch
			{
			}
			finally
			{
			}
        }

        /// <summary>
        /// For example, a per-user VS2010 install gives
        /// %APPDATA%\Microsoft\MSEnvShared\Addins\SonicFileFinderForVS2010.AddIn.
        /// </summary>
        private string GetLocalizedAddInFilePath()
		{
			string dir = null;
			if ( this.ForAllUsers )
			{
				dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			}
			else
			{
				dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}
	
			return System.IO.Path.Combine(
				dir, 
				@"Microsoft\MSEnvShared\Addins\" + 
				this.GetAddInFileNameBasedOnVisualStudioVersion());
        }

        /// <summary>
        /// Drops the last folder of the data path and appends "Application Data". For example,
        /// C:\Users\U\AppData\Roaming becomes C:\Users\U\AppData\Application Data\Microsoft\...,
        /// and where the last folder is already "Application Data" the result equals the localized
        /// path.
        /// </summary>
        private string GetUsVersionAddInFilePath()
		{
			string dir;
			if ( this.ForAllUsers )
			{
				dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			}
			else
			{
				dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}

			int index = dir.LastIndexOf('\\');
			if ( index == -1 )
			{
				throw new InvalidOperationException("Invalid format of path:" + Environment.NewLine + dir);
			}

			string rootDir = dir.Substring(0, index);
		
			return System.IO.Path.Combine(
				rootDir, 
				@"Application Data\Microsoft\MSEnvShared\Addins\" + 
				this.GetAddInFileNameBasedOnVisualStudioVersion());
        }

        /// <summary>
        /// Throws if TargetVersion is missing or matches no member name.
        /// </summary>
        public VisualStudioVersion GetTargetVersion()
		{
			return (VisualStudioVersion)System.Enum.Parse(typeof(VisualStudioVersion), this.Context.Parameters["TargetVersion"]);
        }

        /// <summary>
        /// The default branch only covers values that are not one of the five members.
        /// </summary>
        public string GetAddInFileNameBasedOnVisualStudioVersion()
		{
			switch ( this.GetTargetVersion() )
			{
				case VisualStudioVersion.VS2005:
					return "SonicFileFinderForVS2005.AddIn";
				case VisualStudioVersion.VS2008:
					return "SonicFileFinderForVS2008.AddIn";
				case VisualStudioVersion.VS2010:
					return "SonicFileFinderForVS2010.AddIn";
				case VisualStudioVersion.VS2012:
					return "SonicFileFinderForVS2012.AddIn";
				case VisualStudioVersion.VS2013:
					return "SonicFileFinderForVS2013.AddIn";
				default:
					return "SonicFileFinder.AddIn";
			}
        }

        /// <summary>
        /// ALLUSERS must parse as an integer, and any positive value means all users. For example,
        /// "1" gives true, while "", "0" or a missing value gives false. The result is cached, and
        /// the setter overrides it.
        /// </summary>
        public bool ForAllUsers
        {
            get 
			{
				if ( !m_blnForAllUsers.HasValue )
				{
					int iValue = 0;
					if ( !int.TryParse(this.Context.Parameters["ALLUSERS"], out iValue) )
					{
						iValue = 0;
					}
					m_blnForAllUsers = (iValue > 0);
				}
				return m_blnForAllUsers.Value;
			}
            set { m_blnForAllUsers = value; }
        }

        /// <summary>
        /// Under shadow copying, Location points to the cached copy, so the original path is taken
        /// from CodeBase instead.
        /// </summary>
        public static string GetAssemblyFilePath()
		{
			string filePath;
			Assembly assembly = Assembly.GetExecutingAssembly();
			if ( AppDomain.CurrentDomain.ShadowCopyFiles )
			{
				// We need to take special effort here since assmbly.CodeBase is not a file path (file://xyz)
				//
				Uri assemblyUri = new System.Uri(assembly.CodeBase);
				filePath = assemblyUri.LocalPath;
			}
			else
			{
				filePath = assembly.Location;
			}
			return filePath;
		}

        public override void Install(System.Collections.IDictionary stateSaver)
		{
			base.Install(stateSaver);

			// This text is updated before each step, so the InstallException names the step that
			// failed.
			string errorMessagePart = null;
			try
			{
				// Detect whether the Extensibility.DLL file is installed in the GAC.
				//
				errorMessagePart = "Error determining whether Extensibility.DLL is in the GAC";

				// When the lookup reports Extensibility missing, the DLL is installed from Common
				// Files and the user is told before and after.
				if ( !AssemblyCache.IsInstalled(@"Extensibility") )
				{
					System.Windows.Forms.MessageBox.Show(
						"Extensibility.DLL is missing in the GAC. This usually happens when some" + Environment.NewLine +
						"other add-in with a buggy installer has been uninstalled previously." + Environment.NewLine + Environment.NewLine +
						"Setup will now try to add Extensibility.DLL back to the GAC.",
						"SonicFileFinder Installation",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

					errorMessagePart = "Error determining the file path of Extensibility.DLL";
					string strFilePath = this.GetExtensibilityDllFilePath();

					errorMessagePart = "Error installing Extensibility.DLL in the GAC";
					AssemblyCache.InstallAssembly(strFilePath);

					System.Windows.Forms.MessageBox.Show(
						"Extensibility.DLL has been added successfully to the GAC." + Environment.NewLine + Environment.NewLine +
						"Setup will now continue.",
						"SonicFileFinder Installation",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}

				// Store some state info in a file named [SetupAssemblyName].installInfo.
				// We can access this info at uninstall time.
				//
				errorMessagePart = "Error writing the add-in setup info";
				// A new record is created rather than loaded, so UserSetupComplete goes back to
				// false on every install.
				AddInInstallInfo info = new AddInInstallInfo();
				info.ForAllUsers = this.ForAllUsers;
				info.Save();

				// Create the .Addin file.
				//
				errorMessagePart = "Error creating the .AddIn file";
				AddInFile addIn = new AddInFile(this.GetTargetVersion());
				// Replace is case-sensitive and changes every occurrence, including folder names.
				// For example, ...\Branovex.SonicFileFinder.Installer.dll becomes
				// ...\Branovex.SonicFileFinder.Addin.dll.
				addIn.AssemblyFileName = GetAssemblyFilePath().Replace("Installer", "Addin");

				string usFilePath = this.GetUsVersionAddInFilePath();
				string localizedFilePath = this.GetLocalizedAddInFilePath();

				addIn.SaveAs(usFilePath);

				// When both paths are the same, the file is written only once.
				if ( localizedFilePath != usFilePath )
				{
					addIn.SaveAs(localizedFilePath);
				}
			}
			catch ( Exception ex )
			{
				// The original exception is kept as the inner exception, and setup sees an
				// InstallException.
				throw new InstallException(errorMessagePart + ": " + ex.Message, ex);
			}
        }

        /// <summary>
        /// Only the .AddIn files are removed here, and the installInfo files stay in place.
        /// </summary>
        public override void Uninstall(System.Collections.IDictionary savedState)
		{
			base.Uninstall(savedState);
			this.RemoveAddInFile();
        }
    }
}
