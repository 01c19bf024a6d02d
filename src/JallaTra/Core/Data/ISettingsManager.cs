namespace JallaTra.Core.Data
{
    public interface ISettingsManager
    {
        /// <summary>
        /// A key never written reads as the type's default.
        /// </summary>
        T Read<T>(string key);

        bool Write<T>(string key, T value);
    }
}
