/*
 * Static move helper delegating to a public, assignable IFileWrapper field; reassigning the field
 * changes every later MoveFile call.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

namespace JALBERIO.Products.Mobile.Navigator.Core.Utility
{
    public static class FileUtility
    {
        public static IFileWrapper FileWrapper = new FileWrapper();

        public static void MoveFile(string source, string dest)
        {
            FileWrapper.MoveFile(source, dest);
        }
    }
}
