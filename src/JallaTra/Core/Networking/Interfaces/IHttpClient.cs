using System.Threading.Tasks;

namespace JallaTra.Core.Networking.Interfaces
{
    public interface IHttpClient
    {
        /// <summary>
        /// GETs the path relative to the client's base address; a failed request throws.
        /// </summary>
        Task<string> GetStringAsync(string path);
    }
}
