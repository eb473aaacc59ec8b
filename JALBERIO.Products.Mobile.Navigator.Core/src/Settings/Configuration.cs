/*
 * Supplies app configuration. Service URLs and keys come from Xamarin.Essentials Preferences,
 * logging and mock flags are fixed in the constructor, and local paths sit under the documents
 * folder. Building the database path in the constructor creates its directory when missing, so
 * constructing an instance touches the file system.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using Xamarin.Essentials;
using System;
using System.IO;

namespace JALBERIO.Products.Mobile.Navigator.Core.Settings
{
    /// <summary>
    /// Preference-backed settings are read on each access, so values stored after construction
    /// (App.LoadAppConfig on a first start) are the ones used.
    /// </summary>
    public class Configuration : IConfiguration, JALBERIO.Core.Mobile.Framework.Contracts.IConfiguration
    {
        public Configuration()
        {
            LogInfo = LogDebug = LogError = true;
            LogSQLStatements = false;
            IsMockEnabled = false;
            ErrorReportZipFilePassword = "<ZIP_PASSWORD>";
            DatabaseFilePath = GetDatabaseFilePath();
        }

        public bool IsMockEnabled { get; private set; }

        public string AzureFxURL => GetStringValue("APIUrl");

        public string AzureFxKey => GetStringValue("APIKey");

        public string ChartsURL => GetStringValue("ChartsUrl");

        public string ForgotPasswordURL => GetStringValue("ForgotPasswordURL");
        public bool LogError { get; set; }
        public bool LogInfo { get; set; }

        public bool LogDebug { get; set; }

        public bool LogSQLStatements { get; set; }

        public string ErrorReportRecipients => GetStringValue("rtuErrorReportRecipients");

        public string ErrorReportURL => GetStringValue("ErrorReportURL");

        public string ErrorReportAPIKey => GetStringValue("rtuErrorReportAPIKey");

        public string ErrorReportZipFilePassword { get; private set; }

        public string DatabaseFilePath { get; private set; }

        public string LogFilePath { get; private set; }

        public string DbEncryptionKey { get; }

        public string GetStringValue(string key)
        {

            // Returns null for a key that was never stored, so every URL or key property can be
            // null until configuration is saved.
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

        public string GetContainerPathFor(string subDir, string fileName)
        {
            // For example, subDir Database and fileName navigator.db3 give
            // <documents>/Database/navigator.db3; an empty subDir places the file directly in the
            // documents folder.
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
            // Generates and stores a GUID on the first call, so later calls, including after a
            // restart, return the same id.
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
