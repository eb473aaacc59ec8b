/*
 * Wraps a Xamarin.Essentials FileResult, copying its file name and full path at construction and
 * delegating OpenReadAsync to it. The path properties are settable, but opening always reads
 * through the wrapped result.
 */
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.Core.Utility
{
    public class FileResultWrapper : IFileResultWrapper
    {
        private FileResult fileResult;

        public string FullPath { get; set; }

        public string FileName { get; set; }

        public FileResultWrapper(FileResult fileResult)
        {
            this.fileResult = fileResult;
            this.FileName = fileResult.FileName;
            this.FullPath = fileResult.FullPath;
        }

        public async Task<Stream> OpenReadAsync()
        {
            return await fileResult.OpenReadAsync();
        }
    }
}
