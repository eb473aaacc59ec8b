using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Logger;
using JALBERIO.Framework.Core.IO.Storage;
using JALBERIO.Framework.Core.IoC;
using JALBERIO.Products.Mobile.Navigator.Data;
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
        private class TempDbConfiguration : IConfiguration
        {
            public bool LogError => true;
            public bool LogInfo => false;
            public bool LogDebug => false;
            public bool LogSQLStatements => false;
            public string ErrorReportRecipients => null;
            public string ErrorReportURL => null;
            public string ErrorReportAPIKey => null;
            public string ErrorReportZipFilePassword => null;
            public string DatabaseFilePath { get; } = Path.Combine(Path.GetTempPath(), "navigator-init-" + Guid.NewGuid() + ".db3");
            public string LogFilePath => null;
            public string DbEncryptionKey => null;
        }

        [Fact]
        public async Task Initialize_CreatesTheDataServicesTablesInTheConfiguredFile()
        {
            var config = new TempDbConfiguration();
            var container = ContainerManager.Initialize("QRReader", typeof(DatabaseInitializerTests).Assembly, new LogService(new FileStorage(), config),
                typeof(DatabaseInitializerTests).Assembly.GetReferencedAssemblies(), builder =>
                {
                    builder.RegisterInstance(config).As<IConfiguration>();
                    builder.RegisterType<SQLiteDbConnectionAsync>().As<ISQLiteDbConnectionAsync>().SingleInstance();
                });

            await container.Resolve<IDatabaseInitializer>().Initialize();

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
