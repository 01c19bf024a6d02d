using System.Collections.Generic;

namespace JallaTra.Core.Models
{
    /// <summary>
    /// One lineup with its totals.
    /// </summary>
    public class MultiLineupType
    {
        public List<Projection> players { get; set; }
        public float totalSalary { get; set; }
        public float totalProjection { get; set; }
    }
}
