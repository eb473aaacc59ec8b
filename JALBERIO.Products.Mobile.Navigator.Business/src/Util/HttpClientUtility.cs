/*
 * Downloads a file over HTTP into the app cache, or writes it to a local path, and returns where
 * it ended up. An existing file is returned without any network use unless isForced is set.
 * Offline, a cancelled request, or any exception gives an empty string; a non-success HTTP status
 * gives the GlobalConstants.FileNoFound marker; a successful download gives the file path.
 */
using System;
using System.IO;
using System.Threading;
using System.Net.Http;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using PubSub;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public static class HttpClientUtility
    {
        public static async Task<string> DownloadFileTaskAsync(Uri uri, string fileName, bool isLocal,
                        bool isForced = false, CancellationToken cancellationToken = default)
        {
            try
            {
                UltraLogger.Info(typeof(HttpClientUtility), $"Download file called -- " +
              $"| URI -- {uri} | File Name -- {fileName} | IsLocal -- {isLocal}");
                // Example: fileName "manual.pdf" with isLocal false gives <cache>/manual.pdf; with
                // isLocal true the URI's own path is used and fileName is ignored.
                string filePath = !isLocal ? Path.Combine(FileSystem.CacheDirectory, fileName) : uri.AbsolutePath;

                if (File.Exists(filePath) && isForced == false)
                {
                    return filePath;
                }

                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    // Subscribers are told there is no network before the empty result is
                    // returned.
                    Hub.Default.Publish(new InternetConnectionMessage()
                    { HasNetwork = false });

                    return string.Empty;
                }

                using (var client = new HttpClient())
                {
                    // Cancelling the token also calls CancelPendingRequests on the client. After
                    // disposal that call can throw ObjectDisposedException, which is only logged.
                    cancellationToken.Register(() =>
                    {
                        try
                        {
                            client?.CancelPendingRequests();
                        }
                        catch (ObjectDisposedException ex)
                        {
                            UltraLogger.Error(typeof(HttpClientUtility), ex);
                        }
                    });
                    using (var response = await client.GetAsync(uri, cancellationToken))
                    {
                        UltraLogger.Info(typeof(HttpClientUtility), $"Download file response status -- {response?.StatusCode}");

                        if (response.IsSuccessStatusCode)
                        {
                            using (var ms = await response.Content.ReadAsStreamAsync())
                            {
                                // The buffer is sized from the response stream's Length and filled
                                // with a single ReadAsync before the whole array is written to
                                // disk.
                                var buffer = new byte[ms.Length];
                                UltraLogger.Info(typeof(HttpClientUtility), $"Download file response file size -- {buffer.Length}");


                                await ms.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
                                File.WriteAllBytes(filePath, buffer);
                            }

                            // Cancellation is checked after the file has been written, so a
                            // cancelled call returns empty even if a file now exists at the path.
                            return cancellationToken.IsCancellationRequested ? string.Empty : filePath;
                        }
                        return cancellationToken.IsCancellationRequested ? string.Empty : GlobalConstants.FileNoFound;
                    }
                }
            }
            catch (Exception e)
            {
                UltraLogger.Error(typeof(HttpClientUtility), e);
                return string.Empty;
            }
        }
    }
}
