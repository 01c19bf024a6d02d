/*
 * Projection compares id with a player's parsed team_id to choose the hashtag.
 */
namespace JallaTra.Core.Models
{
    public class Team
    {
        public long id { get; set; }
        public string hashtag { get; set; }
    }
}
