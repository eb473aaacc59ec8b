/*
 * Sends GET requests through one HttpClient that every instance shares, and reads the JSON
 * response into T with Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using JALBERIO.Framework.Core.Contracts.Meta;
using Newtonsoft.Json;

namespace JALBERIO.Framework.Core.Network.Http
{
    public class HttpHandler : IHttpHandler
    {
        /// <summary>
        /// The client is shared, so each request's own headers and token go on the request message,
        /// not on the client.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        public async Task<T> GetDataAsync<T>(Uri uri, IDictionary<string, string> headers, string token)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                // A null or empty token sends no Authorization header.
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        // The return value is ignored, so a header the request rejects is skipped
                        // without an error.
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    // A non-success status throws before the body is read.
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // An empty or whitespace body gives default(T), which is null when T is a
                    // class.
                    return string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
                }
            }
        }
    }
}
