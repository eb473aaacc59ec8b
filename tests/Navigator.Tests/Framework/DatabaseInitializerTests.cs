/*
 * Builds the app's container with a Configuration that points at a fresh data folder and one
 * shared SQLite connection, and runs the resolved database initializer. It then opens the file
 * directly to check that the startup form and startup template tables exist. The tables' column
 * counts are read before the asserts, so the connection is closed and the file deleted even when a
 * count comes back zero.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Android.App;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Logger;
using JALBERIO.Framework.Core.IO.Storage;
using JALBERIO.Framework.Core.IoC;
using JALBERIO.Products.Mobile.Navigator.Core.Settings;
using JALBERIO.Products.Mobile.Navigator.Data;
using JALBERIO.Products.Mobile.Navigator.Droid;
using SQLite;
using Xunit;

namespace Navigator.Tests.Framework
{
    /// <summary>
    /// In the "App" collection: it closes the pooled SQLite connections.
    /// </summary>
    [Collection("App")]
    public class DatabaseInitializerTests
    {
        [Fact]
        public async Task Initialize_CreatesTheDataServicesTablesInTheConfiguredFile()
        {
            // A fresh data folder, which the host gives the process as its HOME, as Android does.
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-init-" + Guid.NewGuid().ToString("N")));
            new Instrumentation().NewApplication(typeof(MainApplication));
            var config = new Configuration();
            var container = ContainerManager.Initialize("QRReader", typeof(DatabaseInitializerTests).Assembly, new LogService(new FileStorage(), config),
                typeof(DatabaseInitializerTests).Assembly.GetReferencedAssemblies(), builder =>
                {
                    // These two registrations override the scanned ones. That way the initializer
                    // writes through one connection into this test's own file.
                    builder.RegisterInstance(config).As<IConfiguration>();
                    builder.RegisterType<SQLiteDbConnectionAsync>().As<ISQLiteDbConnectionAsync>().SingleInstance();
                });

            await container.Resolve<IDatabaseInitializer>().Initialize();

            // The pooled async connections are closed first, so none holds the file while the
            // direct connection reads it and the file is deleted.
            SQLiteAsyncConnection.ResetPool();
            var db = new SQLiteConnection(config.DatabaseFilePath);
            var formTable = db.GetTableInfo("StartupFormDbModel").Count;
            var templateTable = db.GetTableInfo("StartupTemplateDbModel").Count;
            db.Close();
            File.Delete(config.DatabaseFilePath);
            Assert.True(formTable > 0);
            Assert.True(templateTable > 0);
        }
    }
}
