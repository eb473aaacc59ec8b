using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JALBERIO.Framework.Core.Contracts.Meta
{
    public interface IHttpHandler
    {
        /// <summary>
        /// GETs the uri and reads the JSON body as T; headers and a Bearer token are optional.
        /// </summary>
        Task<T> GetDataAsync<T>(Uri uri, IDictionary<string, string> headers, string token);
    }
}
