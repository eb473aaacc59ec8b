/*
 * Contract for log messages at info, warning and error levels, where an error may carry an
 * exception.
 */
using System;

namespace JALBERIO.Framework.Core.Contracts.Meta
{
    public interface ILogger
    {
        void Info(string message);

        void Warn(string message);

        void Error(string message);

        void Error(string message, Exception exception);
    }
}
