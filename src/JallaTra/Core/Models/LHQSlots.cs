using System.Collections.Generic;

namespace JallaTra.Core.Models
{
    /// <summary>
    /// One lineup slot: its name, the positions it takes (two or more for a flex slot) and the
    /// player placed in it, null while open.
    /// </summary>
    public class LHQSlots
    {
        public string posName { get; set; }
        public List<string> posOpts { get; set; }
        public IProjection player { get; set; }
    }
}
