using Android.App;

namespace JallaTra.Android
{
    /// <summary>
    /// Analytics events and screens, each written as one line to the log.
    /// </summary>
    public class EventLogger
    {
        private const string TAG = "EventLogger";

        public static readonly EventLogger Logger = new EventLogger();

        public void logEvent(string name)
        {
            global::Android.Util.Log.Debug(TAG, "event: " + name);
        }

        /// <summary>
        /// A null key logs the event name alone.
        /// </summary>
        public void logEvent(string name, string key, string value)
        {
            if (key == null)
            {
                logEvent(name);
                return;
            }

            global::Android.Util.Log.Debug(TAG, "event: " + name + " " + key + "=" + value);
        }

        public void setCurrentScreen(Activity activity, string screenName)
        {
            global::Android.Util.Log.Debug(TAG, "screen: " + screenName + " (" + activity.GetType().Name + ")");
        }
    }
}
