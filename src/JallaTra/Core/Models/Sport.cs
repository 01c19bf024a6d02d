/*
 * Plain ISport implementation whose id and name have public setters.
 */
namespace JallaTra.Core.Models
{
    public class Sport : ISport
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
