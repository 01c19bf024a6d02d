using Newtonsoft.Json;

namespace JallaTra.Core.Data
{
    /// <summary>
    /// Values are stored as JSON strings under a namespaced key; the platform class holds the
    /// storage.
    /// </summary>
    public abstract class SettingsManager : ISettingsManager
    {
        public abstract T Read<T>(string key);

        public abstract bool Write<T>(string key, T value);

        protected string NamespacedKey(string key)
        {
            return "jallatra." + key;
        }

        protected string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// A null or empty string gives the type's default.
        /// </summary>
        protected T Deserialize<T>(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}
