using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Json;

namespace Branovex.SonicFileFinder
{
   /// <summary>
   /// This class handles the loading and saving of the configuration of
   /// the SonicFileFinder.
   /// </summary>
   public class ConfigurationManager
   {
      #region Fields
      /// <summary>
      /// Contains the current configuration of the SonicFileFinder.
      /// </summary>
      private SonicFileFinderConfiguration m_objCurrentConfiguration;

      /// <summary>
      /// The file holding the configuration, or null when it is kept in the settings.
      /// </summary>
      private string m_strConfigurationFileName;
      #endregion

      #region Constructors
      /// <summary>
      /// Keeps the configuration in the SFF settings.
      /// </summary>
      public ConfigurationManager()
      {
      }

      /// <summary>
      /// Keeps the configuration in the given file.
      /// </summary>
      /// <param name="configurationFileName">The configuration file; it need not exist yet.</param>
      public ConfigurationManager(string configurationFileName)
      {
         m_strConfigurationFileName = configurationFileName;
      }
      #endregion

      #region Methods
      /// <summary>
      /// This method creates a default configuration. It's called
      /// whenever no configuration exists.
      /// </summary>
      private void CreateDefaultConfiguration()
      {
         //Create a new default configuration and apply the default settings
         m_objCurrentConfiguration = new SonicFileFinderConfiguration();
         m_objCurrentConfiguration.DisplayMode = SonicFileFinderConfigurationTypes.DisplayMode.Popup;
         m_objCurrentConfiguration.FileOpenMode = SonicFileFinderConfigurationTypes.FileOpenMode.Designer;
         m_objCurrentConfiguration.CommandLineType = Branovex.Library.IO.CommandLineType.None;
         m_objCurrentConfiguration.FontSize = SonicFileFinderConfiguration.DefaultFontSize;
         m_objCurrentConfiguration.MaxNumberOfDisplayedHistoryEntries = SonicFileFinderConfiguration.DefaultNumberOfDisplayedHistoryEntries;
      }

      /// <summary>
      /// This method saves the current configuration of the SonicFileFinder.
      /// </summary>
      public void SaveConfiguration()
      {
         var stream = new MemoryStream();
         var serializer = new DataContractJsonSerializer(typeof(SonicFileFinderConfiguration));
         serializer.WriteObject(stream, m_objCurrentConfiguration);

         //The objects JSON string is stored inside a memory stream.
         //We could probably read this string by backtracking on the stream but
         //this would be overkill. So we just use a different (temporary) reader
         //for reading the JSON string from the stream.
         stream.Position = 0;
         var reader = new StreamReader(stream);

         if (m_strConfigurationFileName != null)
         {
            File.WriteAllText(m_strConfigurationFileName, reader.ReadToEnd());
            return;
         }

         //The JSON string is then saved to the SFF settings.
         Branovex.SonicFileFinder.Properties.Settings.Default.Configuration = reader.ReadToEnd();
         Branovex.SonicFileFinder.Properties.Settings.Default.Save();
      }

      /// <summary>
      /// This method loads the configuration of the SonicFileFinder.
      /// If no configuration was saved previously, a default 
      /// configuration will be created.
      /// </summary>
      /// <returns></returns>
      public SonicFileFinderConfiguration LoadConfiguration()
      {
         try
         {
            if (File.Exists(m_strConfigurationFileName))
            {
               using (var stream = File.OpenRead(m_strConfigurationFileName))
                  m_objCurrentConfiguration = (SonicFileFinderConfiguration)(new DataContractJsonSerializer(typeof(SonicFileFinderConfiguration)).ReadObject(stream));
            }
            else if (m_strConfigurationFileName == null && Branovex.SonicFileFinder.Properties.Settings.Default.UserSetupComplete == true)
            {
               //The configuration was saved as a JSON string in the SFF's settings file.
               //So we place our string inside a memory stream to be able to read it again.
               var stream = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(Branovex.SonicFileFinder.Properties.Settings.Default.Configuration));
               var serializer = new DataContractJsonSerializer(typeof(SonicFileFinderConfiguration));

               m_objCurrentConfiguration = (SonicFileFinderConfiguration)(serializer.ReadObject(stream));
            }
            else
            {
               CreateDefaultConfiguration();
            }
         }
         catch
         {
            //Create a new default configuration and apply the default settings
            MessageBox.Show("SonicFileFinder configuration doesn't exist. The default configuration will be created.");
            CreateDefaultConfiguration();
         }

         //Backwards compatibility
         if (m_objCurrentConfiguration.FontSize == 0)
            m_objCurrentConfiguration.FontSize = SonicFileFinderConfiguration.DefaultFontSize;
         if (m_objCurrentConfiguration.MaxNumberOfDisplayedHistoryEntries == 0)
            m_objCurrentConfiguration.MaxNumberOfDisplayedHistoryEntries = SonicFileFinderConfiguration.DefaultNumberOfDisplayedHistoryEntries;

         return m_objCurrentConfiguration;
      }
      #endregion

      #region Properties
      /// <summary>
      /// This property gets or sets the configuration that should
      /// be applied to the SonicFileFinder.
      /// </summary>
      public SonicFileFinderConfiguration CurrentConfiguration
      {
         set
         {
            m_objCurrentConfiguration = value;
         }
         get
         {
            return m_objCurrentConfiguration;
         }
      }
      #endregion
   }
}
