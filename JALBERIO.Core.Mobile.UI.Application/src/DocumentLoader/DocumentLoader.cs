/*
 * The target name comes from fileName, or from the URI's path when fileName is empty, and only its
 * last segment is kept. A file URI is copied and any other URI is downloaded through one shared
 * HttpClient, overwriting a cached file of that name. The result is then handed to the system
 * launcher.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using Xamarin.Essentials;

namespace JALBERIO.Core.Mobile.UI.DocumentLoader.Droid
{
    /// <summary>
    /// Downloads a document into the cache folder and opens it in the device's viewer.
    /// </summary>
    public class DocumentLoader : IDocumentLoader
    {
        private static readonly HttpClient Client = new HttpClient();

        public async Task PreviewDocument(Uri uri, string fileName)
        {
            var path = Path.Combine(FileSystem.CacheDirectory, Path.GetFileName(string.IsNullOrEmpty(fileName) ? uri.LocalPath : fileName));
            if (uri.IsFile)
            {
                File.Copy(uri.LocalPath, path, true);
            }
            else
            {
                var bytes = await Client.GetByteArrayAsync(uri);
                File.WriteAllBytes(path, bytes);
            }

            await Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(path) });
        }
    }
}
