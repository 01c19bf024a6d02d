namespace JallaTra.Core.Models
{
    public class Slate
    {
        /// <summary>
        /// Salaries are keyed by this id.
        /// </summary>
        public int importId { get; set; }
    }
}
