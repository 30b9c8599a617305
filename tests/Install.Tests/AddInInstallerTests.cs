using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Xml;
using Branovex.Library.IO;
using Xunit;

namespace Branovex.SonicFileFinder.Install.Tests
{
	/// <summary>
	/// Runs the installer as installutil does, with the per-user folders in a temporary profile: Mono's
	/// ApplicationData is $XDG_CONFIG_HOME, and MONO_IOMAP (Install.Tests.runsettings) turns the installer's
	/// backslashes into folders.
	/// </summary>
	public class AddInInstallerTests : IDisposable
	{
		static readonly string s_strProfile = Path.Combine(Path.GetTempPath(), "sff-install-" + Guid.NewGuid().ToString("N"));

		static AddInInstallerTests()
		{
			// Set before the first use: AddInInstallInfo caches the per-user location.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", s_strProfile + "\\AppData");
		}

		public AddInInstallerTests()
		{
			// Without it Install waits on a message box; the README's gacutil step installs the stand-in.
			Assert.True(AssemblyCache.IsInstalled("Extensibility"), "Extensibility is not in the GAC: run the README's gacutil step");
		}

		public void Dispose()
		{
			AddInInstallInfo.Remove();
			if (Directory.Exists(s_strProfile))
				Directory.Delete(s_strProfile, true);
		}

		/// <summary>
		/// Mono's InstallContext lowercases the values of a parsed command line, so the parameters are set
		/// one by one, as the installutil stand-in does.
		/// </summary>
		private static AddInInstaller CreateInstaller(params string[] namesAndValues)
		{
			AddInInstaller installer = new AddInInstaller();
			installer.Context = new InstallContext();
			for (int i = 0; i < namesAndValues.Length; i += 2)
				installer.Context.Parameters[namesAndValues[i]] = namesAndValues[i + 1];
			return installer;
		}

		[Fact]
		public void InstallWritesInstallInfoAndAddInFilesAndUninstallRemovesThem()
		{
			Hashtable state = new Hashtable();
			CreateInstaller("TargetVersion", "VS2010", "ALLUSERS", "0").Install(state);

			Assert.True(File.Exists(Path.Combine(s_strProfile, "AppData/Branovex/SonicFileFinder/Branovex.SonicFileFinder.Addin.installInfo")));
			string strAddIn = Path.Combine(Path.GetDirectoryName(AddInInstaller.GetAssemblyFilePath()), "Branovex.SonicFileFinder.Addin.dll");
			string[] files = {
				Path.Combine(s_strProfile, "AppData/Microsoft/MSEnvShared/Addins/SonicFileFinderForVS2010.AddIn"),
				Path.Combine(s_strProfile, "Application Data/Microsoft/MSEnvShared/Addins/SonicFileFinderForVS2010.AddIn") };
			foreach (string file in files)
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
				ns.AddNamespace("a", "http://schemas.microsoft.com/AutomationExtensibility");
				Assert.Equal(strAddIn, doc.SelectSingleNode("//a:Assembly", ns).InnerText);
				Assert.Equal("10.0", doc.SelectSingleNode("//a:HostApplication/a:Version", ns).InnerText);
			}

			CreateInstaller("TargetVersion", "VS2010", "ALLUSERS", "0").Uninstall(state);
			Assert.False(File.Exists(files[0]) || File.Exists(files[1]));
		}

		[Fact]
		public void LoadPrefersTheAllUsersInstallInfo()
		{
			new AddInInstallInfo { ForAllUsers = false }.Save();
			new AddInInstallInfo { ForAllUsers = true, UserSetupComplete = true }.Save();

			AddInInstallInfo info = AddInInstallInfo.Load();
			Assert.True(info.ForAllUsers && info.UserSetupComplete);

			// Load only reads: it opens the file while another reader holds it, as it would a read-only one
			using (File.OpenRead(AddInInstallInfo.CommonInstallInfoLocation))
				Assert.True(AddInInstallInfo.Load().UserSetupComplete);
		}

		[Fact]
		public void AllUsersIsAPositiveNumberOnly()
		{
			Assert.True(CreateInstaller("ALLUSERS", "2").ForAllUsers);
			Assert.False(CreateInstaller("ALLUSERS", "0").ForAllUsers);
			Assert.False(CreateInstaller("ALLUSERS", "yes").ForAllUsers);
		}

		[Fact]
		public void InstallForAnUnknownVersionFailsNamingTheStep()
		{
			InstallException ex = Assert.Throws<InstallException>(
				() => CreateInstaller("TargetVersion", "VS2099", "ALLUSERS", "0").Install(new Hashtable()));
			Assert.StartsWith("Error creating the .AddIn file: ", ex.Message);
		}
	}
}
