/*
 * Shared HTTP plumbing for the storage services. Each helper logs the call and returns default(R)
 * without sending when the device lacks internet access, after publishing an
 * InternetConnectionMessage on the PubSub hub. Otherwise it builds a fresh HttpClient on the given
 * base URL, adds the session's JWT as a Bearer header when the session is logged in, and
 * deserializes a successful body with _settings. A failed status is logged and raised as an
 * Exception. The three post helpers first await the app-update check and send nothing, returning
 * default(R), when it yields false; Get skips that check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using Newtonsoft.Json;
using PubSub;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Services;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
    public class BaseService
    {
        protected IConfiguration cy;

        protected JALBERIO.Framework.Core.Contracts.Meta.ILogger logger;

        protected QRSession _currentSession;

        /// <summary>
        /// Used to read every response body; by default no $type metadata is honoured, and derived
        /// services may replace it in their constructor (StartupQuestionService does).
        /// </summary>
        protected JsonSerializerSettings _settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };

        /// <summary>
        /// Only used to serialize outgoing PostRawJson bodies; Auto writes $type for members whose
        /// runtime type differs from their declared type, so polymorphic members keep their
        /// concrete type on the wire.
        /// </summary>
        private readonly JsonSerializerSettings _requestSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

        private IAppUpdate appUpdate;
        public BaseService(IConfiguration config, JALBERIO.Framework.Core.Contracts.Meta.ILogger logger, QRSession session,IAppUpdate appUpdate)
        {
            this.logger = logger;
            cy = config;
            _currentSession = session;
            this.appUpdate = appUpdate;
        }

        private bool IsInternetConnected() =>
            Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Returns false when offline and notifies hub subscribers; HasNetwork is read again at
        /// publish time rather than set to a constant.
        /// </summary>
        private bool CheckIsConnectedOrNotify()
        {
            if (!IsInternetConnected())
            {
                Hub.Default.Publish(new InternetConnectionMessage() { HasNetwork = IsInternetConnected() });
                return false;
            }
            return true;
        }

        /// <summary>
        /// The only helper not gated by the app-update check, and the only one with an explicit
        /// 30-second timeout; the post helpers keep HttpClient's default timeout.
        /// </summary>
        protected async Task<R> Get<R>(string url, string api)
        {
            LogInfo(this, "Get API -- " + Path.Combine(url, api));
            if (!CheckIsConnectedOrNotify()) return default(R);

            var client = new HttpClient();
            client.BaseAddress = new Uri(url);
            // Int32.MaxValue effectively lifts the response buffer limit for GETs, unlike the
            // 2,560,000-byte cap on the post helpers.
            client.MaxResponseContentBufferSize = Int32.MaxValue;
            client.Timeout = TimeSpan.FromSeconds(30);

            if (_currentSession.IsLoggedIn)
            {
                // attach jwt token as we're sending request
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _currentSession.Token);
            }
            
            var response = await client.GetAsync(api);
            if (response.IsSuccessStatusCode)
            {
                var res = await response.Content.ReadAsStringAsync();
                LogInfo(this, Path.Combine(url, api) + "\n" + res);
                return JsonConvert.DeserializeObject<R>(res, _settings);
            }
            else
            {
                var res = await response.Content.ReadAsStringAsync();
                LogInfo(this, Path.Combine(url, api) + "\n" + res); 
                // The error body is only logged here; the exception message carries just the
                // reason phrase, unlike the post helpers.
                throw new System.Exception("Failed to get data [" + response.ReasonPhrase + "]");
            }
        }

        /// <summary>
        /// The body is sent form-url-encoded from the dictionary's key/value pairs; only the
        /// response is read as JSON.
        /// </summary>
        protected async Task<R> PostAsJson<R>(string url, string api, Dictionary<string, string> data)
        {
            // When the update check yields false nothing is sent and default(R) is returned.
            if (await appUpdate?.ForceAppUpdateAsync())
            {
                LogInfo(this, "Post API -- " + Path.Combine(url, api) + "\n DATA --- " + data?.ToString());
                if (!CheckIsConnectedOrNotify()) return default(R);

                var client = new HttpClient();
                client.BaseAddress = new Uri(url);
                // A response larger than this cap makes the content read fail with an exception
                // instead of being truncated.
                client.MaxResponseContentBufferSize = 2560000; // 2.5 megabytes

                if (_currentSession.IsLoggedIn)
                {
                    // attach jwt token
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _currentSession.Token);
                }

                HttpContent content = new FormUrlEncodedContent(data);

                var response = await client.PostAsync(api, content);

                if (response.IsSuccessStatusCode)
                {
                    var res = await response.Content.ReadAsStringAsync();
                    LogInfo(this, Path.Combine(url, api) + "\n" + res);
                    return JsonConvert.DeserializeObject<R>(res, _settings);
                }
                else
                {
                    var res = await response.Content.ReadAsStringAsync();
                    LogInfo(this, Path.Combine(url, api) + "\n" + res); 
                    // Server-supplied error text takes precedence over the reason phrase, so
                    // callers see the response body in ex.Message.
                    throw new System.Exception(!string.IsNullOrEmpty(res) ? res : "Failed to get data [" + response.ReasonPhrase + "]");
                }
            }
            return default(R);
        }

        /// <summary>
        /// Sends data serialized with _requestSettings as a UTF-8 application/json body.
        /// </summary>
        protected async Task<R> PostRawJson<R>(string url, string api, object data)
        {
            if (await appUpdate?.ForceAppUpdateAsync())
            {
                LogInfo(this, "Post RAW Json -- " + Path.Combine(url, api));
                if (!CheckIsConnectedOrNotify()) return default(R);

                var client = new HttpClient();
                client.BaseAddress = new Uri(url);
                client.MaxResponseContentBufferSize = 2560000; // 2.5 megabytes

                if (_currentSession.IsLoggedIn)
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _currentSession.Token);
                }

                var s1 = JsonConvert.SerializeObject(data, _requestSettings);
                var response = await client.PostAsync(api, new StringContent(JsonConvert.SerializeObject(data, _requestSettings), Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var res = await response.Content.ReadAsStringAsync();
                    LogInfo(this, Path.Combine(url, api) + "\n" + res);
                    return JsonConvert.DeserializeObject<R>(res, _settings);
                }
                else
                {
                    var res = await response.Content.ReadAsStringAsync();
                    LogInfo(this, Path.Combine(url, api) + "\n" + res); 
                    throw new System.Exception(!string.IsNullOrEmpty(res) ? res : "Failed to get data [" + response.ReasonPhrase + "]");
                }
            }
            return default(R);
        }

        /// <summary>
        /// Posts the bytes unchanged as the body. With isDiagnostic the raw response text is
        /// returned without deserializing, which only works when R is string; for any other R the
        /// cast throws InvalidCastException.
        /// </summary>
        protected async Task<R> PostRaw<R>(string url, string api, byte[] data, bool isDiagnostic = false)
        {
            if (await appUpdate?.ForceAppUpdateAsync())
            {
                LogInfo(this, "Post RAW -- " + Path.Combine(url, api));
                if (!CheckIsConnectedOrNotify()) return default(R);

                var client = new HttpClient();
                client.BaseAddress = new Uri(url);
                client.MaxResponseContentBufferSize = 2560000; // 2.5 megabytes

                if (_currentSession.IsLoggedIn)
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _currentSession.Token);
                }

                var response = await client.PostAsync(api, new ByteArrayContent(data, 0, data.Length));

                if (response.IsSuccessStatusCode)
                {
                    var res = await response.Content.ReadAsStringAsync();
                    LogInfo(this, Path.Combine(url, api) + "\n" + res);

                    if (isDiagnostic)
                        return (R)(object)res;

                    return JsonConvert.DeserializeObject<R>(res, _settings);
                }
                else
                {
                    var res = await response.Content.ReadAsStringAsync();
                    LogInfo(this, Path.Combine(url, api) + "\n" + res); 
                    throw new System.Exception(!string.IsNullOrEmpty(res) ? res : "Failed to get data [" + response.ReasonPhrase + "]");

                }
            }            
            return default(R);
        }

        #region Logger functions
        /// <summary>
        /// Both log helpers write to the static UltraLogger, not to the injected logger field.
        /// </summary>
        public void LogInfo<T>(T caller, string message)
        {
            JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics.UltraLogger.Info(caller, message);
        }

        public void LogError<T>(T caller, Exception ex)
        {
            JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics.UltraLogger.Error(caller, ex);
        }
        #endregion
    }
}
