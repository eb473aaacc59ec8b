/*
 * Saves a startup form twice through one data service, then reads it back through a second service
 * after the SQLite pool is reset. The second save must be the one that is kept. The data folder
 * comes from an environment variable set before the application object and Configuration are
 * created, so the database path falls in a fresh temporary folder. The test also checks a serial
 * that was never saved, checks deletion, and removes the database file at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Settings;
using JALBERIO.Products.Mobile.Navigator.Data;
using JALBERIO.Products.Mobile.Navigator.Droid;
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
        [Fact]
        public async Task SavedFormIsReadBackAfterANewConnection()
        {
            // A fresh data folder, which the host gives the process as its HOME, as Android does.
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-data-" + Guid.NewGuid().ToString("N")));
            new Instrumentation().NewApplication(typeof(MainApplication));
            var config = new Configuration();
            var form = new StartupFormModel(new StartupInputDataForVM { SerialNumber = "NAV0001234" }, new List<StartupQuestionTemplate>());
            form.JobDetails.JobName = "Main Street Rooftop";

            var writer = new StartupFormDataService(new SQLiteDbConnectionAsync(config), null);
            await writer.Initialize();
            // Both updates use the same serial, and the read below expects "Second save". So the
            // second update must replace the first row rather than add another.
            Assert.True(await writer.UpdateModelAsync("NAV0001234", form));
            form.JobDetails.JobName = "Second save";
            Assert.True(await writer.UpdateModelAsync("NAV0001234", form));

            // Closes the pooled connections, so the reader opens the file anew.
            SQLiteAsyncConnection.ResetPool();
            var reader = new StartupFormDataService(new SQLiteDbConnectionAsync(config), null);
            await reader.Initialize();
            var read = await reader.GetModelAsync("NAV0001234");

            Assert.Equal("Second save", read.JobDetails.JobName);
            // The UpdateDate read back from the file must equal the value held by the in-memory
            // form after its last save.
            Assert.Equal(form.UpdateDate, read.UpdateDate);
            Assert.Null(await reader.GetModelAsync("NAV0009999"));
            Assert.True(await reader.DeleteModelAsync("NAV0001234"));
            Assert.Null(await reader.GetModelAsync("NAV0001234"));
            File.Delete(config.DatabaseFilePath);
        }
    }
}
