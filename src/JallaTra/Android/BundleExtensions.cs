/*
 * Reads a Bundle entry as a nullable long and returns null when the bundle is null, the key is
 * missing, the value is empty, or the value does not parse.
 */
using Android.OS;

namespace JallaTra.Android
{
    public static class BundleExtensions
    {
        public static long? GetSafeLong(this Bundle bundle, string key)
        {
            // Whatever is stored is turned into text and then parsed, so both a stored int 42 and
            // a string "42" give 42, while "4.2" makes Parse throw and the method returns null.
            var longString = bundle?.Get(key)?.ToString();
            if (!string.IsNullOrEmpty(longString))
            {
                try
                {
                    return long.Parse(longString);
                }
                catch (System.Exception)
                {
                    // ignored
                }
            }

            return null;
        }
    }
}
