using System;
using System.IO;
using System.Linq;
using Xamarin.Essentials;

namespace JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics
{
    /// <summary>
    /// Static file logger: one live log under the app data folder; at start a live log from an
    /// earlier day, or one over 1 MB, moves into the archive folder, which keeps the newest five.
    /// </summary>
    public static class UltraLogger
    {
        private const string LogFileName = "UltraLogger.log";
        private const long MaxLogSize = 1024 * 1024;
        private const int ArchivesKept = 5;
        private static readonly object Lock = new object();
        private static string _logFolder;

        private static string LogFolder => _logFolder ?? (_logFolder = Path.Combine(FileSystem.AppDataDirectory, "Logs"));

        private static string ArchiveFolder => Path.Combine(LogFolder, "Archive");

        public static void Initialize()
        {
            lock (Lock)
            {
                Directory.CreateDirectory(ArchiveFolder);
                var log = GetLogFilePath();
                var info = new FileInfo(log);
                if (info.Exists && (info.Length > MaxLogSize || info.LastWriteTime.Date < DateTime.Now.Date))
                {
                    File.Move(log, Path.Combine(ArchiveFolder, $"UltraLogger_{info.LastWriteTime:yyyyMMdd_HHmmss}.log"), true);
                    foreach (var old in Directory.GetFiles(ArchiveFolder).OrderByDescending(f => f).Skip(ArchivesKept))
                    {
                        File.Delete(old);
                    }
                }
            }
        }

        public static void Info<T>(T caller, string message)
        {
            Write("INFO", caller, message);
        }

        public static void Warn<T>(T caller, string message)
        {
            Write("WARN", caller, message);
        }

        public static void Error<T>(T caller, Exception exception, string methodName = null)
        {
            Write("ERROR", caller, (methodName == null ? string.Empty : methodName + ": ") + exception);
        }

        public static string GetLogFilePath()
        {
            return Path.Combine(LogFolder, LogFileName);
        }

        /// <summary>
        /// A path in the archive folder; the folder holds the archived logs.
        /// </summary>
        public static string GetArchiveFilePath()
        {
            return Path.Combine(ArchiveFolder, LogFileName);
        }

        private static void Write(string level, object caller, string message)
        {
            var source = caller is Type type ? type.Name : caller?.GetType().Name;
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} [{source}] {message}{Environment.NewLine}";
            try
            {
                lock (Lock)
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(GetLogFilePath(), line);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Logging never stops the app; a log that cannot be written is skipped.
            }
        }
    }
}
