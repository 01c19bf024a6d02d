/*
 * Stores app settings as strings in Android's default shared preferences. Each key first passes
 * through NamespacedKey, and values go through the base class's Serialize and Deserialize.
 */
using Android.App;
using Android.Content;
using Android.Preferences;
using JallaTra.Core;
using JallaTra.Core.Data;
using JallaTra.Core.Models;
using System;

namespace JallaTra.Android
{
    public class SettingsManager : JallaTra.Core.Data.SettingsManager
    {
        private readonly ISharedPreferences SharedPreferences = PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);

        public override T Read<T>(string key)
        {
            var namespacedKey = NamespacedKey(key);
            // A key that was never written returns null, and that null is what Deserialize
            // receives.
            var storedValue = SharedPreferences.GetString(namespacedKey, null);
            return Deserialize<T>(storedValue);
        }

        /// <summary>
        /// Returns false rather than throwing, both when the commit reports failure and when any
        /// exception is raised while editing.
        /// </summary>
        public override bool Write<T>(string key, T value)
        {
            var namespacedKey = NamespacedKey(key);
            var serializedValue = Serialize(value);
            try
            {
                // Commit writes synchronously and returns false when the value was not stored.
                if (!SharedPreferences.Edit().PutString(namespacedKey, serializedValue).Commit())
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
