/*
 * Exposes a sport's numeric id and display name, both read-only.
 */
namespace JallaTra.Core.Models
{
    public interface ISport
    {
        int Id { get; }
        string Name { get; }
    }
}
