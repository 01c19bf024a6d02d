/*
 * Wraps System.Net.Http.HttpClient with a fixed base address and an optional API key header, so
 * callers pass GetStringAsync only paths relative to that base.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using JallaTra.Core.Networking.Interfaces;

namespace JallaTra.Core.Networking.Generic
{
    public class HttpClient : IHttpClient
    {
        /// <summary>
        /// A non-empty key is sent on every request in the X-Api-Key header.
        /// </summary>
        public HttpClient(string baseUri, string key, HttpClientHandler handler)
        {
            // new Uri throws on a malformed or relative baseUri; later paths resolve against it,
            // so a base without a trailing slash loses its last segment.
            InternalHttpClient = new System.Net.Http.HttpClient(handler) { BaseAddress = new Uri(baseUri) };
            if (!string.IsNullOrEmpty(key))
            {
                InternalHttpClient.DefaultRequestHeaders.Add("X-Api-Key", key);
            }
        }

        protected System.Net.Http.HttpClient InternalHttpClient { get; }

        public Task<string> GetStringAsync(string path)
        {
            return InternalHttpClient.GetStringAsync(path);
        }
    }
}
