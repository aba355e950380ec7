using System;
using System.IO;
using System.Xml.Serialization;

namespace Cyteren.WinClient.Settings
{
    /// <summary>
    /// Settings file of the previous version: a MainSettings document that holds the user and the
    /// server part. ConfigSettings reads it once to convert it, then removes it.
    /// </summary>
    public class ApplicationSettings
    {
        private static string file
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CYTEREN Client", "Settings.xml"); }
        }

        public MainSettings MainSettings { get; private set; }

        public UserSettings UsrSettings
        {
            get { return this.MainSettings.userSett; }
        }

        public ServerSettings SrvSettings
        {
            get { return this.MainSettings.serverSett; }
        }

        /// <summary>
        /// Returns false when there is no old file; a file that cannot be read throws.
        /// </summary>
        public bool LoadFromFile()
        {
            if (!File.Exists(file))
            {
                return false;
            }

            using (StreamReader reader = File.OpenText(file))
            {
                this.MainSettings = (MainSettings)new XmlSerializer(typeof(MainSettings)).Deserialize(reader);
            }

            // A part missing from the file keeps its defaults.
            if (this.MainSettings.userSett == null)
            {
                this.MainSettings.userSett = new UserSettings();
            }
            if (this.MainSettings.serverSett == null)
            {
                this.MainSettings.serverSett = new ServerSettings();
            }

            this.MainSettings.ValidateValues();
            this.UsrSettings.ValidateValues();
            this.SrvSettings.ValidateValues();
            return true;
        }

        public void RemoveFile()
        {
            File.Delete(file);
        }
    }
}
