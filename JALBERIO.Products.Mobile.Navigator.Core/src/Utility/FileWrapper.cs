/*
 * Moves a file with File.Move, which throws if the source is missing or the destination already
 * exists.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using System.IO;

namespace JALBERIO.Products.Mobile.Navigator.Core.Utility
{
    public class FileWrapper : IFileWrapper
    {
        public void MoveFile(string source, string destination)
        {
            File.Move(source, destination);
        }
    }
}
