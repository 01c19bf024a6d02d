/*
 * Holds version and update flags, and fetches raw version JSON from a settable static URL.
 */
using System.Net;

namespace JallaTra.Core.Models
{
    public class UpdateData
    {
        public UpdateData()
        {
        }

        public string currentVersion { get; set; }
        public bool forceUpdate { get; set; }
        public string lhqxFreeStartDate { get; set; }
        public string lhqxFreeEndDate { get; set; }
        public static string CurrentVersionUrl { get; set; } = "https://api.dfs-data.example/androidcurrentversion";

        /// <summary>
        /// The download runs synchronously on the calling thread, and network errors propagate to
        /// the caller because nothing is caught here.
        /// </summary>
        public string GetJson()
        {
            string result = null;
            using (var client = new WebClient())
            {
                result = client.DownloadString(CurrentVersionUrl);
            }

            return result;
        }
    }
}
