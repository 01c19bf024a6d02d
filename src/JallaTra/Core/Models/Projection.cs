using System.Collections.Generic;

namespace JallaTra.Core.Models
{
    /// <summary>
    /// One player's projection, read from JSON in camelCase.
    /// </summary>
    public class Projection : IProjection
    {
        public Player player { get; set; }
        public Schedule schedule { get; set; }
        public float projection { get; set; }
        public float ptsPerSalary { get; set; }

        /// <summary>
        /// Both by site id.
        /// </summary>
        public Dictionary<int, float> rgValue { get; set; } = new Dictionary<int, float>();
        public Dictionary<int, float> ownership { get; set; } = new Dictionary<int, float>();

        public string opposingPitcher { get; set; }
        public string battingOrder { get; set; }
        public string vegasLine { get; set; }
        public string weather { get; set; }
        public string news { get; set; }
        public string gameLogs { get; set; }
        public float exposure { get; set; }

        /// <summary>
        /// The value depends on the site only; 0 when the site has none.
        /// </summary>
        public float getRGValue(int siteId, int sportId)
        {
            return rgValue.GetValueOrDefault(siteId);
        }

        public float getOwnership(int siteId)
        {
            return ownership.GetValueOrDefault(siteId);
        }

        /// <summary>
        /// team_id must parse as a long.
        /// </summary>
        public string getTeamHashTag()
        {
            return IsHome() ? schedule.team_home.hashtag : schedule.team_away.hashtag;
        }

        public string getOpponentHashTag()
        {
            return IsHome() ? schedule.team_away.hashtag : schedule.team_home.hashtag;
        }

        private bool IsHome()
        {
            return long.Parse(player.team_id) == schedule.team_home.id;
        }
    }
}
