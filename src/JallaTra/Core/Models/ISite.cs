/*
 * Exposes a site's id, which keys the per-site projection and salary dictionaries.
 */
namespace JallaTra.Core.Models
{
    public interface ISite
    {
        int Id { get; }
        string Name { get; }
    }
}
