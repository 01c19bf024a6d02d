/*
 * Adapts the shared core HttpClient for Android by adding OS and app-version default headers,
 * which then go with every request made through the internal client.
 */
using System.Net.Http;
using JallaTra.Core.Networking.Generic;

namespace JallaTra.Android
{
    public class HttpClient : Core.Networking.Generic.HttpClient
	{
        /// <summary>
        /// Key defaults to null, and each instance gets its own new HttpClientHandler.
        /// </summary>
        public HttpClient(string baseUri, string key = null) : this(baseUri, key, new HttpClientHandler())
        { }

		public HttpClient(string baseUri, string key, HttpClientHandler clientHandler) : base(baseUri, key, clientHandler)
		{
		    InternalHttpClient.DefaultRequestHeaders.Add("X-RG-Lineups-OS", "Android");
		    // The version is read from the package manager at construction, giving text such as
		    // "2.3.45".
		    InternalHttpClient.DefaultRequestHeaders.Add("X-RG-Lineups-Version", Application.Version.ToString());
		}
	}
}
