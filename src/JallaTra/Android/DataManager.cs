/*
 * Builds the single shared data manager for the app by wiring eight HTTP clients, the Android
 * settings store, and the stock site and sport lists into the core data manager. The base URL and
 * key for the first client, and the base URL for the second, come from Android string resources
 * when the class is first used. Callers reach it only through the static Manager field, since the
 * constructor is private.
 */
using JallaTra.Core.Data;
using JallaTra.Core.Models;
using JallaTra.Core.Networking;
using JallaTra.Core.Networking.Interfaces;
using System.Collections.Generic;

namespace JallaTra.Android
{
    public class DataManager : JallaTra.Core.Data.DataManager
    {
        /// <summary>
        /// These three resource reads are declared before Manager because static field initializers
        /// run in textual order, and Manager's construction needs them already set.
        /// </summary>
        private static readonly string JallaTraBaseUri = global::Android.App.Application.Context.GetString(Resource.String.jallatra_base_url);
        private static readonly string JallaTraApiKey = global::Android.App.Application.Context.GetString(Resource.String.jallatra_api_key);
        private static readonly string S3BaseUri = global::Android.App.Application.Context.GetString(Resource.String.s3_base_uri);
        public static readonly DataManager Manager = new DataManager(
    new HttpClient(JallaTraBaseUri, JallaTraApiKey),
    new HttpClient(S3BaseUri),
    new HttpClient("http://json.dfs-data.example/"),
    new HttpClient("http://json-test.dfs-data.example/"),
    new HttpClient("https://s3.amazonaws.com/example-backup/"),
    new HttpClient("https://api-p.dfs-data.example/"),
    new HttpClient("http://scoring.dfs-data.example/"),
    new HttpClient("https://www.dfs-data.example/"),
    new Android.SettingsManager(),
    _StockSites, _StockSports);

        /// <summary>
        /// All arguments pass straight to the base constructor in the same order, with a fixed
        /// false added at the end.
        /// </summary>
        private DataManager(
            IHttpClient jallaTraApiClient,
            IHttpClient s3Client,
            IHttpClient projClient,
            IHttpClient projTestClient,
            IHttpClient cvrClient,
            IHttpClient slateClient,
            IHttpClient claytonClient,
            IHttpClient rgClient,
            ISettingsManager settingsManager,
            IList<ISite> sitesList,
            IList<ISport> sportsList) : base(jallaTraApiClient, s3Client, projClient, projTestClient, cvrClient,
            slateClient, claytonClient, rgClient, settingsManager, sitesList, sportsList, false)
        {
        }
    }
}
