using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JallaTra.Core.Models;
using JallaTra.Core.Networking.Interfaces;

namespace JallaTra.Core.Data
{
    /// <summary>
    /// Sites, sports and the preferred choices, and the S3 reads.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Every stock sport, in the order of _StockSports; the sport members below read it, so
        /// they stay the same objects after removeSport.
        /// </summary>
        private static readonly ISport[] AllSports = new[]
        {
            "NFL", "NBA", "MLB", "NHL", "NASCAR", "GOLF", "MMA", "SOCCER", "LOL", "CSGO", "RL", "RL2", "COD", "KBO",
            "AFL", "EPL", "NPB", "CFB", "WNBA", "TENNIS", "ESPORTS"
        }.Select((name, i) => (ISport)new Sport { Id = i + 1, Name = name }).ToArray();

        protected static readonly IList<ISite> _StockSites = new List<ISite>
        {
            new Site { Id = 1, Name = "DK" },
            new Site { Id = 2, Name = "FD" }
        };

        protected static readonly IList<ISport> _StockSports = new List<ISport>(AllSports);

        protected readonly IHttpClient S3Client;

        /// <summary>
        /// Sites and Sports are the lists handed in, not copies, so addSport and removeSport
        /// change them.
        /// </summary>
        protected DataManager(IHttpClient jallaTraApiClient, IHttpClient s3Client, IHttpClient projClient,
            IHttpClient projTestClient, IHttpClient cvrClient, IHttpClient slateClient, IHttpClient claytonClient,
            IHttpClient rgClient, ISettingsManager settingsManager, IList<ISite> sitesList, IList<ISport> sportsList,
            bool useTestProjections)
        {
            S3Client = s3Client;
            Sites = sitesList;
            Sports = sportsList;
        }

        public ISport NFL_SPORT => AllSports[0];
        public ISport NBA_SPORT => AllSports[1];
        public ISport MLB_SPORT => AllSports[2];
        public ISport NHL_SPORT => AllSports[3];
        public ISport NASCAR_SPORT => AllSports[4];
        public ISport GOLF_SPORT => AllSports[5];
        public ISport MMA_SPORT => AllSports[6];
        public ISport SOCCER_SPORT => AllSports[7];
        public ISport LOL_SPORT => AllSports[8];
        public ISport CSGO_SPORT => AllSports[9];
        public ISport RL_SPORT => AllSports[10];
        public ISport RL_SPORT2 => AllSports[11];
        public ISport COD_SPORT => AllSports[12];
        public ISport KOREAN_MLB_SPORT => AllSports[13];
        public ISport AFL_SPORT => AllSports[14];
        public ISport EPL_SPORT => AllSports[15];
        public ISport NPB_SPORT => AllSports[16];
        public ISport CFB_SPORT => AllSports[17];
        public ISport WNBA_SPORT => AllSports[18];
        public ISport TENNIS_SPORT => AllSports[19];
        public ISport ESPORTS_SPORT => AllSports[20];

        public IList<ISite> Sites { get; }

        public IList<ISport> Sports { get; }

        public ISite PreferredSite { get; set; }

        public ISport PreferredSport { get; set; }

        /// <summary>
        /// Null when no site has the id.
        /// </summary>
        public ISite GetSite(int id)
        {
            return Sites.FirstOrDefault(site => site.Id == id);
        }

        /// <summary>
        /// Adding a sport that is there already changes nothing.
        /// </summary>
        public void addSport(ISport sport)
        {
            if (!Sports.Contains(sport))
            {
                Sports.Add(sport);
            }
        }

        public void removeSport(ISport sport)
        {
            Sports.Remove(sport);
        }

        /// <summary>
        /// Reads a file from S3 by its path, e.g. "lhq/2/3.json"; a failed request throws.
        /// </summary>
        public Task<string> GetS3String(string path)
        {
            return S3Client.GetStringAsync(path);
        }
    }
}
