using System;
using System.IO;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Core.Mobile.Framework.Logger
{
    /// <summary>
    /// Appends one line per entry to the configured log file (the console when none is set), for
    /// the levels the configuration switches on (Info and Warn follow LogInfo, Error follows
    /// LogError).
    /// </summary>
    public class LogService : ILogger
    {
        private readonly IFileStorage _fileStorage;
        private readonly IConfiguration _configuration;
        private readonly object _lock = new object();

        public LogService(IFileStorage fileStorage, IConfiguration configuration)
        {
            _fileStorage = fileStorage;
            _configuration = configuration;
        }

        public void Info(string message)
        {
            if (_configuration.LogInfo)
            {
                Write("INFO", message);
            }
        }

        public void Warn(string message)
        {
            if (_configuration.LogInfo)
            {
                Write("WARN", message);
            }
        }

        public void Error(string message)
        {
            if (_configuration.LogError)
            {
                Write("ERROR", message);
            }
        }

        public void Error(string message, Exception exception)
        {
            if (_configuration.LogError)
            {
                Write("ERROR", message + Environment.NewLine + exception);
            }
        }

        private void Write(string level, string message)
        {
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}";
            var path = _configuration.LogFilePath;
            if (string.IsNullOrEmpty(path))
            {
                // No log file configured: the entry goes to the console.
                Console.WriteLine(line);
                return;
            }

            path = _fileStorage.NativePath(path);
            lock (_lock)
            {
                var folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder))
                {
                    _fileStorage.EnsureFolderExists(folder);
                }

                _fileStorage.AppendLines(path, new[] { line });
            }
        }
    }
}
