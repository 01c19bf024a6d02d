/*
 * Plain ISite implementation whose id and name have public setters.
 */
namespace JallaTra.Core.Models
{
    public class Site : ISite
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
