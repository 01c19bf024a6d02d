using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JallaTra.Core.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace JallaTra.Android
{
    /// <summary>
    /// The loaded pool, the exclusions and the lineup (the players placed in current_slots). The
    /// lists stay the same instances, since screens hold them.
    /// </summary>
    public class LHQManager
    {
        public static readonly LHQManager Manager = new LHQManager();

        public List<IProjection> optimalList = new List<IProjection>();

        public List<IProjection> excludedPlayers = new List<IProjection>();

        public List<LHQSlots> current_slots = new List<LHQSlots>();

        public Slate currentSlate = new Slate();

        public int max_exposure;

        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };

        /// <summary>
        /// True when an open slot takes one of p's positions on the preferred site and p is not in
        /// the lineup already.
        /// </summary>
        public bool checkForSlotForPlayer(IProjection p)
        {
            return OpenSlotFor(p) != null && !current_slots.Any(slot => slot.player == p);
        }

        /// <summary>
        /// Places p in the first open slot that takes it; does nothing when checkForSlotForPlayer
        /// is false.
        /// </summary>
        public void addPlayer(IProjection p)
        {
            if (checkForSlotForPlayer(p))
            {
                OpenSlotFor(p).player = p;
            }
        }

        /// <summary>
        /// Adds p to the exclusions once and takes p out of the lineup.
        /// </summary>
        public void excludePlayer(IProjection p)
        {
            if (!excludedPlayers.Contains(p))
            {
                excludedPlayers.Add(p);
            }

            foreach (LHQSlots slot in current_slots.Where(slot => slot.player == p))
            {
                slot.player = null;
            }
        }

        /// <summary>
        /// Reads lhq/{siteId}/{sportId}.json from S3 and replaces the pool, slots and slate, with
        /// no exclusions and an empty lineup. A failed read or bad JSON throws before anything
        /// changes.
        /// </summary>
        public async Task LoadPool(int siteId, int sportId)
        {
            string json = await DataManager.Manager.GetS3String($"lhq/{siteId}/{sportId}.json");
            Pool pool = JsonConvert.DeserializeObject<Pool>(json, SerializerSettings);
            List<IProjection> players = new List<IProjection>(pool.players);
            List<LHQSlots> slots = new List<LHQSlots>(pool.slots);

            optimalList.Clear();
            optimalList.AddRange(players);
            current_slots.Clear();
            current_slots.AddRange(slots);
            currentSlate = pool.slate;
            max_exposure = pool.maxExposure;
            excludedPlayers.Clear();
        }

        /// <summary>
        /// A position string may name several positions, e.g. "2B/SS".
        /// </summary>
        private LHQSlots OpenSlotFor(IProjection p)
        {
            string[] positions = p.schedule.GetPositionString(DataManager.Manager.PreferredSite.Id).Split('/');
            return current_slots.FirstOrDefault(slot => slot.player == null && slot.posOpts.Intersect(positions).Any());
        }

        private class Pool
        {
            public Slate slate { get; set; }
            public int maxExposure { get; set; }
            public List<LHQSlots> slots { get; set; }
            public List<Projection> players { get; set; }
        }
    }
}
