using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using Xamarin.Essentials;
using System;
using System.IO;

namespace JALBERIO.Products.Mobile.Navigator.Core.Settings
{
    /// <summary>
    /// Settings are read once from device preferences in the constructor, so later preference
    /// changes are not seen by an existing instance.
    /// </summary>
    public class Configuration : IConfiguration, JALBERIO.Core.Mobile.Framework.Contracts.IConfiguration
    {
        public Configuration()
        {
            LogInfo = LogDebug = LogError = true;
            LogSQLStatements = false;
            IsMockEnabled = false;
            // Each preference lookup returns null when the key was never stored, so these
            // properties can be null.
            ErrorReportRecipients = GetStringValue("rtuErrorReportRecipients");
            ErrorReportURL = GetStringValue("ErrorReportURL");
            ErrorReportZipFilePassword = "<ZIP_PASSWORD>";
            ErrorReportAPIKey = GetStringValue("rtuErrorReportAPIKey");
            AzureFxURL = GetStringValue("APIUrl");
            AzureFxKey = GetStringValue("APIKey");
            ChartsURL = GetStringValue("ChartsUrl");
            ForgotPasswordURL = GetStringValue("ForgotPasswordURL");
            // Creates the Database folder as a side effect of constructing the configuration.
            DatabaseFilePath = GetDatabaseFilePath();
        }

        public bool IsMockEnabled { get; private set; }

        public string AzureFxURL { get; private set; }

        public string AzureFxKey { get; private set; }

        public string ChartsURL { get; private set; }

        public string ForgotPasswordURL { get; private set; }
        public bool LogError { get; set; }
        public bool LogInfo { get; set; }

        public bool LogDebug { get; set; }

        public bool LogSQLStatements { get; set; }

        public string ErrorReportRecipients { get; private set; }

        public string ErrorReportURL { get; private set; }

        public string ErrorReportAPIKey { get; private set; }

        public string ErrorReportZipFilePassword { get; private set; }

        public string DatabaseFilePath { get; private set; }

        public string LogFilePath { get; private set; }

        public string DbEncryptionKey { get; }

        public string GetStringValue(string key)
        {

            // Missing keys yield null rather than an empty string.
            return Preferences.Get(key, null);
        }

        /// <summary>
        /// Returns the path for the database file inside the current container
        /// </summary>
        /// <returns>Database file path</returns>
        private string GetDatabaseFilePath()
        {
            return GetContainerPathFor("Database", "navigator.db3");
        }

        /// <summary>
        /// Builds a path under the user documents folder, creating subDir if needed; a null or
        /// empty subDir puts the file directly in that folder.
        /// </summary>
        public string GetContainerPathFor(string subDir, string fileName)
        {
            string r = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (!string.IsNullOrEmpty(subDir))
            {
                r = Path.Combine(r, subDir);
                if (!Directory.Exists(r))
                {
                    Directory.CreateDirectory(r);
                }
            }

            return Path.Combine(r, fileName);
        }

        private string getUniqueId()
        {
            // The id is created on first call and persisted, so it stays stable across launches on
            // the same install.
            string id = Preferences.Get("my_id", string.Empty);
            if (string.IsNullOrWhiteSpace(id))
            {
                id = Guid.NewGuid().ToString();
                Preferences.Set("my_id", id);
            }
            return id;
        }
    }
}
