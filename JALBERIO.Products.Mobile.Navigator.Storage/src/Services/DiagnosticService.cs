/*
 * Packs the app's logs and posts them as raw bytes to an error-report endpoint, returning the
 * service's reply as text. UploadLogFileAsync takes the report URL from the injected framework
 * configuration. When the folder of UltraLogger's archive path exists, it zips every file there
 * plus the current log into a temporary folder. If that folder is missing or zipping fails, it
 * sends the current log alone. A blank URL or any exception, which is logged through the base
 * class, yields an empty string.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IConfiguration = JALBERIO.Core.Mobile.Framework.Contracts.IConfiguration;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
    public class DiagnosticService : BaseService, IDiagnosticService
    {
        /// <summary>
        /// Used for both the zip name and the partition key, so every upload on one UTC day shares
        /// one zip name and one partition.
        /// </summary>
        private static readonly string FileDateFormat = "ddMMyyy";

        private static readonly string FileDateTimeFormat = "ddMMyyyTHH:mm:ss";

        private IConfiguration configuration;

        private QRSession session;

        /// <summary>
        /// Two different IConfiguration types arrive: the Navigator one goes to the base class, and
        /// the framework one, aliased in the usings, is kept for the error report URL.
        /// </summary>
        public DiagnosticService(JALBERIO.Products.Mobile.Navigator.Core.Contracts.IConfiguration config, ILogger logger, QRSession session, IConfiguration configuration, IAppUpdate appUpdate)
            : base(config, logger, session, appUpdate)
        {
            this.configuration = configuration;
            this.session = session;
        }

        public async Task<string> UploadLogFileAsync()
        {
            try
            {
                var route = configuration.ErrorReportURL;
                var fileAsBytes = new byte[] { };
                // A null, empty or whitespace URL ends the call before any file is read or
                // written.
                if (string.IsNullOrWhiteSpace(route))
                {
                    return string.Empty;
                }

                var file = UltraLogger.GetLogFilePath();
                var fileExtension = Path.GetExtension(file);
                var archiveFile = UltraLogger.GetArchiveFilePath();
                var isZipped = false;
                bool exeExists = Directory.Exists(Path.GetDirectoryName(archiveFile));
                if (exeExists)
                {
                    // Every file already in the archive folder is included, and the live log is
                    // appended last so it travels in the same zip.
                    var allFileNames = Directory.GetFiles(Path.GetDirectoryName(archiveFile));
                    if (allFileNames != null && allFileNames.Length >= 0)
                    {
                        var allLogs = allFileNames.ToList();
                        allLogs.Add(file);
                        var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "zip");
                        if (!Directory.Exists(folderPath))
                        {
                            Directory.CreateDirectory(folderPath);
                        }

                        var zipFilePath = Path.Combine(folderPath, "LogZip" + DateTime.UtcNow.ToString(FileDateFormat) + ".zip");
                        // Removing an earlier zip with today's name means QuickZip always starts
                        // with no file at that path.
                        if (File.Exists(zipFilePath))
                        {
                            File.Delete(zipFilePath);
                        }

                        isZipped = FileZipUtility.QuickZip(allLogs.ToArray(), zipFilePath);
                        if (isZipped)
                        {
                            fileAsBytes = File.ReadAllBytes(zipFilePath);
                            fileExtension = Path.GetExtension(zipFilePath);
                            // The whole temporary zip folder is deleted once its bytes are in
                            // memory. fileExtension now holds ".zip" for the upload name.
                            Directory.Delete(folderPath, true);
                        }
                    }
                }

                // Falls back to the plain current log whenever zipping did not happen;
                // fileExtension then still holds the log's own extension.
                if (!isZipped || !Directory.Exists(Path.GetDirectoryName(archiveFile)))
                {
                    fileAsBytes = File.ReadAllBytes(file);
                }

                var logFileName = "LogFile_" + DateTime.UtcNow.ToString(FileDateTimeFormat) + fileExtension;
                var partitionKey = "Unknown_" + DateTime.UtcNow.ToString(FileDateFormat);
                // route is the base address. The api path adds the partition key, which always
                // starts with "Unknown_" plus the UTC day, then the generated file name.
                var result = await PostRaw<object>(route, "/api/errorreport/" + partitionKey + "/" + logFileName, fileAsBytes, true);
                // A null reply also yields an empty string, so callers cannot tell it apart from a
                // skipped or failed upload by the result alone.
                return result != null ? result.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                LogError(this, ex);
                return string.Empty;
            }
        }
    }
}
