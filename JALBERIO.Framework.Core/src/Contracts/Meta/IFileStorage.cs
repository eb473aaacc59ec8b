/*
 * Contract for file-system work on paths: deleting, moving and combining them, native paths,
 * appending lines, creation times, existence checks and classifying an exception.
 */
using System;

namespace JALBERIO.Framework.Core.Contracts.Meta
{
    public interface IFileStorage
    {
        bool DeleteFile(string path);

        bool EnsureFolderExists(string path);

        string NativePath(string path);

        string PathCombine(params string[] paths);

        bool TryMove(string fromPath, string toPath, bool overwrite);

        bool IsRuntimeWrappedException(Exception ex);

        void AppendLines(string filePath, string[] lines);

        DateTime FileCreateTime(string filePath);

        bool FileExists(string filePath);
    }
}
