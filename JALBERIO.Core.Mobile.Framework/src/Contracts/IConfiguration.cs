/*
 * Read-only settings: switches for error, info, debug and SQL logging, the error-report
 * destination and credentials, and the database and log file paths with the database encryption
 * key.
 */
namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    public interface IConfiguration
    {
        bool LogError { get; }

        bool LogInfo { get; }

        bool LogDebug { get; }

        bool LogSQLStatements { get; }

        string ErrorReportRecipients { get; }

        string ErrorReportURL { get; }

        string ErrorReportAPIKey { get; }

        string ErrorReportZipFilePassword { get; }

        string DatabaseFilePath { get; }

        string LogFilePath { get; }

        string DbEncryptionKey { get; }
    }
}
