using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Data;
using SQLite;
using Xunit;

namespace Navigator.Tests.Data
{
    /// <summary>
    /// In the "App" collection: ResetPool closes every pooled SQLite connection, a started app's too.
    /// </summary>
    [Collection("App")]
    public class StartupFormDataTest
    {
        private class TempDbConfiguration : IConfiguration
        {
            public bool LogError => true;
            public bool LogInfo => true;
            public bool LogDebug => true;
            public bool LogSQLStatements => false;
            public string ErrorReportRecipients => null;
            public string ErrorReportURL => null;
            public string ErrorReportAPIKey => null;
            public string ErrorReportZipFilePassword => null;
            public string DatabaseFilePath { get; } = Path.Combine(Path.GetTempPath(), "navigator-" + Guid.NewGuid() + ".db3");
            public string LogFilePath => null;
            public string DbEncryptionKey => null;
        }

        [Fact]
        public async Task SavedFormIsReadBackAfterANewConnection()
        {
            var config = new TempDbConfiguration();
            var form = new StartupFormModel(new StartupInputDataForVM { SerialNumber = "NAV0001234" }, new List<StartupQuestionTemplate>());
            form.JobDetails.JobName = "Main Street Rooftop";

            var writer = new StartupFormDataService(new SQLiteDbConnectionAsync(config), null);
            await writer.Initialize();
            Assert.True(await writer.UpdateModelAsync("NAV0001234", form));
            form.JobDetails.JobName = "Second save";
            Assert.True(await writer.UpdateModelAsync("NAV0001234", form));

            // Closes the pooled connections, so the reader opens the file anew.
            SQLiteAsyncConnection.ResetPool();
            var reader = new StartupFormDataService(new SQLiteDbConnectionAsync(config), null);
            await reader.Initialize();
            var read = await reader.GetModelAsync("NAV0001234");

            Assert.Equal("Second save", read.JobDetails.JobName);
            Assert.Equal(form.UpdateDate, read.UpdateDate);
            Assert.Null(await reader.GetModelAsync("NAV0009999"));
            Assert.True(await reader.DeleteModelAsync("NAV0001234"));
            Assert.Null(await reader.GetModelAsync("NAV0001234"));
            File.Delete(config.DatabaseFilePath);
        }
    }
}
