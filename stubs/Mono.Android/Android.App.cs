// Stand-in for the Android host: Android.App, Android.Content (PM, Res), Android.OS,
// Android.Preferences and Android.Util as plain .NET classes run by AndroidHost.Host. Not the real
// Mono.Android binding: only the members that the app calls.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using AndroidHost;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        public static Context Context => Host.App;

        internal static IEnumerable<IActivityLifecycleCallbacks> Callbacks => Host.App.callbacks.ToArray();

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Remove(callback);

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : ContextWrapper
    {
        internal readonly FrameLayoutRoot Content;

        public Activity()
        {
            Content = new FrameLayoutRoot(this);
        }

        public Intent Intent { get; set; }

        public ScreenOrientation RequestedOrientation { get; set; }

        internal bool Resumed { get; private set; }

        /// <summary>
        /// Always true here, whatever the feature; Android returns whether the feature is
        /// supported.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures feature) => true;

        public void SetContentView(int layoutResId) => LayoutInflater.From(this).Inflate(layoutResId, Content, true);

        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);

        public void RunOnUiThread(Action action) => Host.Post(action);

        public void Finish() => Host.Post(() => Host.Finish(this));

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            foreach (var callback in Application.Callbacks)
                callback.OnActivityCreated(this, savedInstanceState);
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
            Resumed = true;
            foreach (var callback in Application.Callbacks)
                callback.OnActivityResumed(this);
        }

        protected virtual void OnPause()
        {
            Resumed = false;
            foreach (var callback in Application.Callbacks)
                callback.OnActivityPaused(this);
        }

        protected virtual void OnDestroy()
        {
            foreach (var callback in Application.Callbacks)
                callback.OnActivityDestroyed(this);
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>
        /// The saved state is always null here, where Android hands a recreated activity its saved
        /// Bundle.
        /// </summary>
        internal virtual void PerformCreate()
        {
            OnCreate(null);
            OnPostCreate(null);
        }

        internal virtual void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();

        internal void PerformDestroy() => OnDestroy();

        /// <summary>The activity's content frame, parent of the view set by SetContentView.</summary>
        internal class FrameLayoutRoot : ViewGroup
        {
            public FrameLayoutRoot(Context context) : base(context)
            {
            }
        }
    }

    public class Fragment
    {
    }

    public class AlertDialog
    {
        internal string Title;
        internal readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>)>();

        public void Show() => Host.Shown.Add(this);

        public void Dismiss() => Host.Shown.Remove(this);

        public class Builder
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            /// <summary>
            /// Each call adds one more button here, while Android keeps a single positive button
            /// and a later call replaces the earlier one.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.Add((text, handler));
                return this;
            }

            /// <summary>
            /// Returns the same dialog on every call, where Android's Create builds a new dialog
            /// each time.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }

    public class ProgressDialog : AlertDialog
    {
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public Resources Resources => Resources.Instance;

        public PackageManager PackageManager { get; } = new PackageManager();

        public string PackageName => Host.Manifest.Package;

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => Host.Post(() => Host.StartActivity(intent));
    }

    public class ContextWrapper : Context
    {
    }

    public class Intent : Java.Lang.Object
    {
        public Intent(Context context, Type type)
        {
            Component = type;
        }

        public Type Component { get; }

        public Bundle Extras { get; } = new Bundle();

        public Intent PutExtra(string name, string value)
        {
            Extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras.Put(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras.GetString(name);

        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.Get(name) is bool value ? value : defaultValue;
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified,
        Portrait
    }

    public enum PackageInfoFlags
    {
        None
    }

    public class PackageManager
    {
        /// <summary>
        /// Ignores the package name and flags and always answers with the host manifest's version,
        /// where Android throws NameNotFoundException for an unknown package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            new PackageInfo { VersionName = Host.Manifest.VersionName, VersionCode = Host.Manifest.VersionCode };
    }

    public class PackageInfo
    {
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }
}

namespace Android.Content.Res
{
    public class Configuration
    {
    }

    public class Resources
    {
        internal static readonly Resources Instance = new Resources();

        public string GetString(int id) => Host.Res.Strings[Host.Res.Name(id)];
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object Get(string key) => values.TryGetValue(key, out var value) ? value : null;

        public void PutString(string key, string value) => values[key] = value;

        public void PutLong(string key, long value) => values[key] = value;

        public string GetString(string key) => Get(key) as string;

        internal void Put(string key, object value) => values[key] = value;
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        private static readonly Preferences Default = new Preferences();

        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Default;

        /// <summary>Kept for the life of the process, as the device keeps them.</summary>
        private class Preferences : ISharedPreferences, ISharedPreferencesEditor
        {
            private readonly Dictionary<string, string> values = new Dictionary<string, string>();

            public string GetString(string key, string defValue) => values.TryGetValue(key, out var value) ? value : defValue;

            public ISharedPreferencesEditor Edit() => this;

            /// <summary>
            /// Writes at once, so a value can be read back before Commit, and Edit hands back the
            /// store itself; Android keeps edits in a separate editor until commit or apply.
            /// </summary>
            public ISharedPreferencesEditor PutString(string key, string value)
            {
                values[key] = value;
                return this;
            }

            public bool Commit() => true;
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static void Debug(string tag, string message) => Host.Log("D", tag, message);

        public static void Error(string tag, string message) => Host.Log("E", tag, message);
    }
}
