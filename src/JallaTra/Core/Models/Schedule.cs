using System.Collections.Generic;

namespace JallaTra.Core.Models
{
    /// <summary>
    /// The player's game, with the site-dependent position and salary.
    /// </summary>
    public class Schedule
    {
        public Team team_home { get; set; }
        public Team team_away { get; set; }

        /// <summary>
        /// By site id, e.g. "2B/SS" for a player eligible at both.
        /// </summary>
        public Dictionary<int, string> positions { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// By site id, then by slate importId.
        /// </summary>
        public Dictionary<int, Dictionary<int, float>> salaries { get; set; } = new Dictionary<int, Dictionary<int, float>>();

        /// <summary>
        /// "" when the player has no position on the site.
        /// </summary>
        public string GetPositionString(int siteId)
        {
            return positions.GetValueOrDefault(siteId, "");
        }

        /// <summary>
        /// 0 when the player has no salary on the site and slate.
        /// </summary>
        public float GetSalaryFloatForSlate(int siteId, int importId)
        {
            return salaries.TryGetValue(siteId, out var bySlate) ? bySlate.GetValueOrDefault(importId) : 0;
        }
    }
}
