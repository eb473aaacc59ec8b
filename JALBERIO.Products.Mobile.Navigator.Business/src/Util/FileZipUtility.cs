using System;
using System.IO;
using System.IO.Compression;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public class FileZipUtility
    {
        /// <summary>
        /// Quick Zip function
        /// </summary>
        /// <param name="filesToZip">Input files full path</param>
        /// <param name="destinationZipFullPath">Output zip file full path</param>
        /// <returns>True/False</returns>
        public static bool QuickZip(string[] filesToZip, string destinationZipFullPath)
        {
            try
            {
                // An empty array returns false. A null array passes this check, then fails at the
                // join below and ends up in the catch as false.
                if (filesToZip != null && filesToZip.Length == 0)
                {
                    return false;
                }
                UltraLogger.Info(typeof(FileZipUtility), $"Quick Zip Started : Files {string.Join(',', filesToZip)}");

                //Delete If file exists
                if (File.Exists(destinationZipFullPath))
                {
                    File.Delete(destinationZipFullPath);
                }
                // Get file name of each file and set it into as a new(name, file) entry in ZIP archive
                using (var archive = ZipFile.Open(destinationZipFullPath, ZipArchiveMode.Create))
                {
                    foreach (var file in filesToZip)
                    {
                        // Entries use bare file names, so two inputs with the same name in
                        // different folders become duplicate entries.
                        archive.CreateEntryFromFile(file, Path.GetFileName(file), CompressionLevel.Optimal);
                    }
                }
                UltraLogger.Info(typeof(FileZipUtility), $"Quick Zip Finished");

                // Returns true only when the zip file exists after the archive is closed and
                // flushed.
                return File.Exists(destinationZipFullPath);
            }
            catch (Exception e)
            {
                //Generic Error
                Console.WriteLine($"Exception: {e.Message}");
                UltraLogger.Error(typeof(FileZipUtility), e);
                return false;
            }
        }
    }
}
