/*
 * Serves mock data instead of network calls. Get reads an embedded resource and Post reads a file
 * from disk, and both deserialize the JSON into the requested type. Any exception in either is
 * swallowed and the type's default value is returned.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public class BaseMockService
    {
        protected IConfiguration configuration;
        protected ILogger logger;
        protected QRSession _currentSession;
        /// <summary>
        /// With TypeNameHandling.Auto, the JSON can carry "$type" entries, so members declared as
        /// base or interface types deserialize to concrete types.
        /// </summary>
        protected JsonSerializerSettings _settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
        public BaseMockService(IConfiguration config, ILogger logger, QRSession session)
        {
            this.logger = logger;
            configuration = config;
            _currentSession = session;
        }

        protected async Task<R> Get<R>(string url, string api = null)
        {
            try
            {
                await Task.FromResult(true);

                Assembly assembly = typeof(BaseMockService).GetTypeInfo().Assembly;
                // GetType() gives the runtime subclass namespace, but the assembly stays
                // BaseMockService's. For example, namespace "A.Mocks" and url "x.json" resolve to
                // "A.Mocks.Data.x.json".
                string ns = GetType().Namespace;
                using (StreamReader stream = new StreamReader(assembly.GetManifestResourceStream(ns + ".Data." + url)))
                {                
                    return JsonConvert.DeserializeObject<R>(stream.ReadToEnd(), _settings);
                }
            }
            catch (Exception)
            {
                // A missing resource makes StreamReader throw, which lands here, as does invalid
                // JSON.
                return default(R);
            }
        }

        protected async Task<R> Post<R>(string url, string api, Dictionary<string, string> data)
        {
            try
            {
                await Task.FromResult(true);
                // The api and data arguments are ignored, and url is read as a file path.
                return JsonConvert.DeserializeObject<R>(System.IO.File.ReadAllText(url), _settings);
            }
            catch (Exception)
            {
                return default(R);
            }
        }
    }
}
