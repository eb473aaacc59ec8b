/*
 * Wraps System.IO file and folder calls behind IFileStorage. The methods share no state, so they
 * can be called in any order. NativePath roots a relative path under the user's local application
 * data folder, while the other methods use whatever path they are given. AppendLines and
 * FileCreateTime catch their own exceptions and report to the console or a log file instead of
 * rethrowing.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Framework.Core.IO.Storage
{
    public class FileStorage : IFileStorage
    {
        public FileStorage()
        {
        }

        /// <summary>
        /// Returns false when no file exists at the path, so callers can tell whether something was
        /// actually deleted.
        /// </summary>
        public bool DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true in every case that does not throw, and CreateDirectory also creates any
        /// missing parent folders.
        /// </summary>
        public bool EnsureFolderExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return true;
        }

        public string NativePath(string path)
        {
            // Path.Combine returns an already rooted path unchanged, so only relative paths are
            // placed under the folder; for example, "logs" becomes the local application data
            // folder followed by "logs".
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), path);
        }

        public string PathCombine(params string[] paths)
        {
            return Path.Combine(paths);
        }

        public bool TryMove(string fromPath, string toPath, bool overwrite)
        {
            // File.Move on .NET Standard 2.0 throws when the destination exists, so an existing
            // target is removed first when overwrite is set; otherwise the move is not attempted.
            if (File.Exists(toPath))
            {
                if (!overwrite)
                {
                    return false;
                }

                File.Delete(toPath);
            }

            File.Move(fromPath, toPath);
            return true;
        }

        public bool IsRuntimeWrappedException(Exception ex)
        {
            if (ex is RuntimeWrappedException)
            {
                return true;
            }

            return false;
        }

        public void AppendLines(string filePath, string[] lines)
        {
            try
            {
                File.AppendAllLines(filePath, lines.AsEnumerable());
            }
            catch (Exception ex)
            {
                // Failures are not rethrown: the lines and the exception text are written to the
                // console instead, and a null array skips echoing the lines.
                if (lines != null)
                {
                    foreach (var line in lines)
                    {
                        Console.WriteLine(line);
                    }
                }

                Console.WriteLine(ex.ToString());
            }
        }

        public DateTime FileCreateTime(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    return File.GetCreationTime(filePath);
                }

                return DateTime.MinValue;
            }
            catch (Exception ex)
            {
                File.WriteAllText("unhandeledError.log", ex.ToString());
                return DateTime.Now;
            }
        }

        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }
    }
}
