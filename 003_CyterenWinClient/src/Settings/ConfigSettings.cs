/*
 * Holds the client's settings as one shared instance, loaded on first use from Config.xml under
 * the user's roaming application-data folder and written back on request. Each setter records a
 * real change. Server and login values also mark that a reconnect is needed, and hotkey values
 * mark that the hotkey changed. These flags are never written to XML and are cleared after a
 * successful save or on a clone. The autostart choice lives in the registry through
 * RegistryEditor, not in the XML. When no readable file exists, settings are migrated from an
 * older ApplicationSettings file if one loads, otherwise defaults are used, and the result is
 * saved at once.
 */
using log4net;
using Microsoft.Win32;
using Cyteren.Core.RemotingService;
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace Cyteren.WinClient.Settings
{
    /// <summary>
    /// CurrentSettings exposes the shared instance itself, while CurrentSettingsClone hands out and
    /// takes back copies whose change flags start cleared.
    /// </summary>
    [Serializable]
    public class ConfigSettings
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConfigSettings));

        /// <summary>
        /// Serialize strips this name from the full path to get the folder to create, so it has to
        /// match the file name at the end of USER_CONFIG_FILE.
        /// </summary>
        private const string FILENAME = "Config.xml";
        /// <summary>
        /// Relative to the roaming application-data folder and combined with it in
        /// userAppDataRoamingConfigFile.
        /// </summary>
        private const string USER_CONFIG_FILE = "CYTEREN Client\\Config.xml";
        private static ConfigSettings instance;
        /// <summary>
        /// Every access that creates, replaces, saves, loads or clones the shared instance locks
        /// this same object. Monitor locks are re-entrant, so LoadCurrentSettings can lock again
        /// while the CurrentSettings getter already holds it.
        /// </summary>
        private static readonly object padlock = new object();

        /// <summary>
        /// Raised by every setter whose new value differs from the stored one; excluded from XML.
        /// </summary>
        private bool changed;
        [XmlIgnore]
        public bool Changed
        {
            get { return this.changed; }
            private set { this.changed = value; }
        }
        /// <summary>
        /// Raised only by Hotkey, HotkeyModifier and HotkeyDialingEnabled, always together with
        /// Changed.
        /// </summary>
        private bool hotkeyChanged;
        [XmlIgnore]
        public bool HotkeyChanged
        {
            get { return this.hotkeyChanged; }
            private set { this.hotkeyChanged = value; }
        }
        /// <summary>
        /// Raised by HostAddress, HostPort, LoginId and LoginSecret, and so also by LoginPassword,
        /// which assigns LoginSecret.
        /// </summary>
        private bool reconnectRequired;
        [XmlIgnore]
        public bool ReconnectRequired
        {
            get { return this.reconnectRequired; }
            private set { this.reconnectRequired = value; }
        }

        /// <summary>
        /// Runs after a successful save and on every clone, so the flags describe only edits made
        /// since then.
        /// </summary>
        private void ResetChangedFlags()
        {
            this.Changed = false;
            this.hotkeyChanged = false;
            this.ReconnectRequired = false;
        }

        /// <summary>
        /// Not stored in the XML. Deserialize fills the field straight from the registry, so
        /// loading does not raise Changed, and Serialize writes it back to the registry.
        /// </summary>
        private bool autoStartWithWindows;
        [XmlIgnore]
        public bool AutoStartWithWindows
        {
            get { return this.autoStartWithWindows; }
            set
            {
                // Each setter compares with the current value first, so assigning an equal value
                // leaves every flag untouched; the properties below follow the same pattern.
                if (!this.autoStartWithWindows.Equals(value))
                {
                    this.autoStartWithWindows = value;
                    this.Changed = true;
                }
            }
        }

        private bool showErrorNotifications = true;
        public bool ShowErrorNotifications
        {
            get { return this.showErrorNotifications; }
            set
            {
                if (!this.showErrorNotifications.Equals(value))
                {
                    this.showErrorNotifications = value;
                    this.Changed = true;
                }
            }
        }

        private bool showFaxNotification = true;

        /// <remarks>UsrSettings.FaxNotification</remarks>
        public bool ShowFaxNotification
        {
            get { return this.showFaxNotification; }
            set
            {
                if (!this.showFaxNotification.Equals(value))
                {
                    this.showFaxNotification = value;
                    this.Changed = true;
                }
            }
        }
        private bool showCallNotification = true;
        /// <remarks>UsrSettings.CallNotification</remarks>
        public bool ShowCallNotification
        {
            get { return this.showCallNotification; }
            set
            {
                if (!this.showCallNotification.Equals(value))
                {
                    this.showCallNotification = value;
                    this.Changed = true;
                }
            }
        }
        private bool faxCommitRequired = true;
        /// <remarks>UsrSettings.FaxCommitRequired</remarks>
        public bool FaxCommitRequired
        {
            get { return this.faxCommitRequired; }
            set
            {
                if (!this.faxCommitRequired.Equals(value))
                {
                    this.faxCommitRequired = value;
                    this.Changed = true;
                }
            }
        }
        private bool faxParseNumber = true;
        /// <remarks>UsrSettings.FaxParseNumber</remarks>
        public bool FaxParseNumber
        {
            get { return this.faxParseNumber; }
            set
            {
                if (!this.faxParseNumber.Equals(value))
                {
                    this.faxParseNumber = value;
                    this.Changed = true;
                }
            }
        }
        /// <summary>
        /// This default of 119, with modifier 0, stays in effect when the file holds no other
        /// value.
        /// </summary>
        private int hotkey = 119;
        public int Hotkey
        {
            get { return this.hotkey; }
            set
            {
                if (!this.hotkey.Equals(value))
                {
                    this.hotkey = value;
                    this.Changed = true;
                    this.hotkeyChanged = true;
                }
            }
        }
        private int hotkeyModifier;
        /// <remarks>UsrSetting.HotkeyModifier</remarks>
        public int HotkeyModifier
        {
            get { return this.hotkeyModifier; }
            set
            {
                if (!this.hotkeyModifier.Equals(value))
                {
                    this.hotkeyModifier = value;
                    this.Changed = true;
                    this.hotkeyChanged = true;
                }
            }
        }
        private bool hotkeyDialingEnabled;
        /// <remarks>UsrSetting.HotkeyDialing</remarks>
        public bool HotkeyDialingEnabled
        {
            get { return this.hotkeyDialingEnabled; }
            set
            {
                if (!this.hotkeyDialingEnabled.Equals(value))
                {
                    this.hotkeyDialingEnabled = value;
                    this.Changed = true;
                    this.hotkeyChanged = true;
                }
            }
        }
        private string hostAddress;
        /// <remarks>SrvSettings.NetworkHost</remarks>
        [XmlElement("HostAddress", IsNullable = true)]
        public string HostAddress
        {
            get { return this.hostAddress; }
            set
            {
                // The current value may be null and can't call Equals, hence the explicit null
                // checks. Null to "x" or "x" to null counts as a change; "x" to "x" does not.
                if ((this.hostAddress == null && value != null) || ((this.hostAddress != null) && (value == null || !this.hostAddress.Equals(value))))
                {
                    this.hostAddress = value;
                    this.Changed = true;
                    this.ReconnectRequired = true;
                }
            }
        }
        private int hostPort = 5222;
        /// <remarks>SrvSettings.ServerPort</remarks>
        public int HostPort
        {
            get { return this.hostPort; }
            set
            {
                if (this.hostPort != value)
                {
                    this.hostPort = value;
                    this.Changed = true;
                    this.ReconnectRequired = true;
                }
            }
        }
        private string loginId = "";
        public string LoginId
        {
            get { return this.loginId; }
            set
            {
                // Equals is called on the current login, which starts as an empty string.
                if (!this.loginId.Equals(value))
                {
                    this.loginId = value;
                    this.Changed = true;
                    this.ReconnectRequired = true;
                }
            }
        }
        private string loginSecret;

        [XmlElement("LoginSecret", IsNullable = true)]
        public string LoginSecret
        {
            get { return this.loginSecret; }
            set
            {
                if ((this.loginSecret == null && value != null) || ((this.loginSecret != null) && (value == null || !this.loginSecret.Equals(value))))
                {
                    this.loginSecret = value;
                    this.Changed = true;
                    this.ReconnectRequired = true;
                }
            }
        }

        /// <summary>
        /// Plaintext view over LoginSecret that is not serialized itself. The getter decrypts and
        /// the setter encrypts through PasswordEncryption, with null passed through unchanged both
        /// ways.
        /// </summary>
        [XmlIgnore]
        public string LoginPassword
        {
            get
            {
                string secret = this.LoginSecret;
                string password = null;
                if (secret != null)
                {
                    password = PasswordEncryption.decrypt(secret);
                }
                return password;
            }
            set
            {
                string password = value;
                string secret = null;
                if (password != null)
                {
                    secret = PasswordEncryption.encrypt(password);
                }

                // Going through LoginSecret rather than the field keeps the change and reconnect
                // flags in step. They are raised only if the resulting secret differs from the
                // stored one.
                this.LoginSecret = secret;
            }
        }

        [XmlIgnore]
        public bool IsConnectionConfigured
        {
            get
            {
                // Only host and login name are checked; the port, an int, always has a value, and
                // the password is not required here.
                return !String.IsNullOrEmpty(this.HostAddress)
                    && !String.IsNullOrEmpty(this.LoginId);
            }
        }

        /// <summary>
        /// Private, so other classes reach instances only through CurrentSettings and
        /// CurrentSettingsClone.
        /// </summary>
        private ConfigSettings()
        { }

        public static ConfigSettings CurrentSettings
        {
            get
            {
                if (instance == null)
                {
                    lock (padlock)
                    {
                        // Checked again inside the lock, so two threads arriving together load the
                        // file only once.
                        if (instance == null)
                        {
                            LoadCurrentSettings();
                        }
                    }
                }
                return instance;
            }
            private set
            {
                lock (padlock)
                {
                    instance = value;
                }
            }
        }

        /// <summary>
        /// Resolves to, for example, ...\AppData\Roaming\CYTEREN Client\Config.xml for the current
        /// user.
        /// </summary>
        private static string userAppDataRoamingConfigFile
        { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), USER_CONFIG_FILE); } }

        /// <summary>
        /// Writes the shared instance as it stands. Its flags are cleared only when the write
        /// succeeds, and write errors are logged rather than thrown.
        /// </summary>
        public static void SaveCurrentSettings()
        {
            lock(padlock)
            {
                Serialize(userAppDataRoamingConfigFile, instance);
            }
        }

        /// <summary>
        /// Deserialize never returns null: a missing or unreadable file yields migrated or default
        /// settings instead.
        /// </summary>
        internal static void LoadCurrentSettings()
        {
            lock (padlock)
            {
                instance = Deserialize(userAppDataRoamingConfigFile);
            }
        }

        /// <summary>
        /// The getter returns a private copy for editing. The setter stores a copy of the given
        /// object as the shared instance, so later edits to the caller's object don't reach it.
        /// Both copies start with cleared flags.
        /// </summary>
        internal static ConfigSettings CurrentSettingsClone
        {
            get { return CurrentSettings.clone(); }
            set { CurrentSettings = value.clone(); }
        }

        private ConfigSettings clone()
        {
            lock (padlock)
            {
                // MemberwiseClone copies every field, including the flags, so these are cleared on
                // the copy. The string fields point to the same immutable strings.
                ConfigSettings result = (ConfigSettings)MemberwiseClone();
                result.ResetChangedFlags();

                return result;
            }
        }

        /// <summary>
        /// Creates the folder and an empty file if missing, then overwrites the file with the XML.
        /// Only once that succeeds does it set registry autostart and clear the flags; a throw
        /// skips both and is only logged. Folder and file creation run before the try, so errors
        /// there reach the caller.
        /// </summary>
        private static void Serialize(string file, ConfigSettings settings)
        {
            // Removes every occurrence of "Config.xml" from the path to get the folder, for
            // example ...\Roaming\CYTEREN Client\.
            if (!Directory.Exists(file.Replace(FILENAME, "")))
            {
                Directory.CreateDirectory(file.Replace(FILENAME, ""));
            }

            if (!File.Exists(file))
            {
                var fs = File.Create(file);
                fs.Close();
            }

            log.DebugFormat("Serialize: Try to write Config to '{0}'", file);

            XmlSerializer serializer = new XmlSerializer(settings.GetType());
            try
            {
                // Closed on the error path too, so a failed save leaves the file unlocked.
                using (StreamWriter writer = File.CreateText(file))
                {
                    serializer.Serialize(writer, settings);
                    writer.Flush();
                    writer.Close();
                }
                // Autostart goes to the registry because the property is excluded from the XML.
                RegistryEditor.SetWinClientAutostart(settings.autoStartWithWindows);
                settings.ResetChangedFlags();

                log.Debug("Serialize: Config written successfully.");
            }
            catch (Exception e)
            {
                log.Error("Serialize: Could not write config.", e);
            }
        }
        /// <summary>
        /// Returns the file's settings with autostart taken from the registry. A missing file or
        /// any read error falls through to migration or defaults, and that result is written at
        /// once, replacing an unreadable file.
        /// </summary>
        private static ConfigSettings Deserialize(string file)
        {
            StreamReader reader = null;
            ConfigSettings settings;
            try
            {
                if (File.Exists(file))
                {
                    log.DebugFormat("Deserialize: Try read Config from '{0}'", file);
                    XmlSerializer serializer = new XmlSerializer(typeof(ConfigSettings));
                    reader = File.OpenText(file);
                    // XmlSerializer assigns through the public setters, so the loaded object may
                    // carry raised change flags. A successful save or CurrentSettingsClone clears
                    // them.
                    settings = (ConfigSettings)serializer.Deserialize(reader);
                    reader.Close();

                    settings.autoStartWithWindows = RegistryEditor.GetWinClientAutostart();
                    log.Debug("Deserialize: Config read successfully.");

                    return settings;
                }
                else
                {
                    log.InfoFormat("Deserialize: Config file '{0}' not present.", file);
                }
            }
            catch (Exception e)
            {
                // The reader is only non-null here when the exception came after the file was
                // opened.
                if (reader != null)
                {
                    reader.Close();
                }
                log.Error("Deserialize: Could not read config.", e);
            }

            // Reached when the file is absent or reading it failed.
            settings = RetrieveOldSettingsIfPossible();

            if (settings == null)
            {
                settings = new ConfigSettings();
            }

            // Saving here also writes autostart to the registry (false for fresh defaults) and
            // clears the flags that ConvertToNewSettings raised through the setters.
            Serialize(file, settings);

            return settings;
        }

        /// <summary>
        /// Tries ApplicationSettings.LoadFromFile; on success the old file is removed and its
        /// values converted. Returns null when nothing loads or anything throws, logging the
        /// exception as a warning.
        /// </summary>
        private static ConfigSettings RetrieveOldSettingsIfPossible()
        {
            try
            {
                log.Info("RetrieveOldSettingsIfPossible: Checking for old version config file.");
                var settings = new ApplicationSettings();
                if (settings.LoadFromFile())
                {
                    settings.RemoveFile();
                    var convertedSettings = ConvertToNewSettings(settings);
                    log.Info("RetrieveOldSettingsIfPossible: Successfully converted old config file.");
                    return convertedSettings;
                }
            }
            catch (Exception ex)
            {
                log.Warn("RetrieveOldSettingsIfPossible: Could not retrieve config from previous version.", ex);
            }
            return null;
        }

        /// <summary>
        /// Copies the old user, server and main settings one by one through the setters. The old
        /// password passes through LoginPassword, so it is stored again as an encrypted
        /// LoginSecret.
        /// </summary>
        private static ConfigSettings ConvertToNewSettings(ApplicationSettings applicationSettings)
        {
            ConfigSettings convertedSettings = new ConfigSettings();
            convertedSettings.AutoStartWithWindows = applicationSettings.UsrSettings.AutoStartFolder;
            convertedSettings.FaxCommitRequired = applicationSettings.UsrSettings.FaxCommitRequired;
            convertedSettings.FaxParseNumber = applicationSettings.UsrSettings.FaxParseNumber;
            convertedSettings.HostAddress = applicationSettings.SrvSettings.NetworkHost;
            convertedSettings.Hotkey = applicationSettings.UsrSettings.Hotkey;
            convertedSettings.HotkeyDialingEnabled = applicationSettings.UsrSettings.HotkeyDialing;
            convertedSettings.HotkeyModifier = applicationSettings.UsrSettings.HotkeyModifier;
            convertedSettings.LoginId = applicationSettings.UsrSettings.UserName;
            convertedSettings.LoginPassword = applicationSettings.UsrSettings.UserPassword;
            convertedSettings.ShowCallNotification = applicationSettings.UsrSettings.CallNotification;
            convertedSettings.ShowFaxNotification = applicationSettings.UsrSettings.FaxNotification;
            convertedSettings.ShowErrorNotifications = applicationSettings.MainSettings.ShowNotifications;
            convertedSettings.HostPort = ConvertOldPortSettings(applicationSettings.SrvSettings.ServerPort);
            return convertedSettings;
        }

        /// <summary>
        /// Only 5223 is mapped to 5222; any other value, including 0, is kept, e.g. 6000 stays
        /// 6000.
        /// </summary>
        private static int ConvertOldPortSettings(int oldPort)
        {
            if (oldPort == 5223)
            {
                return 5222;
            }

            return oldPort;
        }
    }
}
