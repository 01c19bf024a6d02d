/*
 * Read-only player data that the lineup, exclusion and pool code works with; values that depend on
 * the site come through the get methods.
 */
namespace JallaTra.Core.Models
{
    public interface IProjection
    {
        Player player { get; }
        Schedule schedule { get; }
        float projection { get; }
        float ptsPerSalary { get; }
        string opposingPitcher { get; }
        string battingOrder { get; }
        string vegasLine { get; }
        string weather { get; }
        string news { get; }
        string gameLogs { get; }
        /// <summary>
        /// Share of the lineups holding the player, in the exposure list.
        /// </summary>
        float exposure { get; }

        /// <summary>
        /// Projection ignores sportId here and gives 0 for a site without a value.
        /// </summary>
        float getRGValue(int siteId, int sportId);
        float getOwnership(int siteId);
        string getTeamHashTag();
        string getOpponentHashTag();
    }
}
