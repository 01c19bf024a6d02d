namespace JallaTra.Core.Models
{
    public class Player
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        /// <summary>
        /// The id of one of the schedule's two teams, as a string.
        /// </summary>
        public string team_id { get; set; }
    }
}
