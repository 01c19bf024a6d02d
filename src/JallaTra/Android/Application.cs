/*
 * Android application subclass that sets up Crashlytics crash reporting on create and registers
 * itself for activity lifecycle callbacks, then unregisters on terminate. The lifecycle callback
 * methods all have empty bodies. Static members give process-wide access to a shared projection
 * list and to version data read from the package manager through the static Context.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Fabric;
using JallaTra.Core.Models;

namespace JallaTra.Android
{
    [Application]
    public class Application : global::Android.App.Application, global::Android.App.Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Static, so one list is shared by the whole process; the setter replaces the instance
        /// rather than copying items into it.
        /// </summary>
        private static List<IProjection> _optimalList = new List<IProjection>();
        private static string _versionString;

        public Application(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {}

        public static List<IProjection> optimalList
        {
            get { return _optimalList; }
            set { _optimalList = value; }
        }

        public static Version Version
        {
            get
            {
                var context = Context;
                // Package info is read again on every access, with no caching. Example:
                // VersionName "2.3" and VersionCode 45 build "2.3.45", which System.Version parses
                // as major 2, minor 3, build 45.
                var info = Context?.PackageManager?.GetPackageInfo(context.PackageName, 0);

                return new Version($"{info.VersionName}.{info.VersionCode}");
            }
        }

        public static string VersionString
        {
            get
            {
                // The cache is set only when package info is found; while it stays null, each call
                // tries the read again. Example: VersionName "2.3" and VersionCode 45 give "2.3
                // (45)".
                if (_versionString == null)
                {
                    var context = Context;
                    var info = Context?.PackageManager?.GetPackageInfo(context.PackageName, 0);

                    if (info != null)
                        _versionString = $"{info.VersionName} ({info.VersionCode})";
                }

                return _versionString;
            }
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Crashlytics is started before the lifecycle callbacks are registered, so it is
            // already set up by the time any activity callback arrives.
            Fabric.Fabric.With(this, new Crashlytics.Crashlytics());
            global::Crashlytics.Crashlytics.HandleManagedExceptions(true);
            RegisterActivityLifecycleCallbacks(this);
        }
        
        public override void OnTerminate()
        {
            base.OnTerminate();
            // Removes the registration made in OnCreate.
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {}

        public void OnActivityDestroyed(Activity activity)
        {}

        public void OnActivityPaused(Activity activity)
        {}

        public void OnActivityResumed(Activity activity)
        {}

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {}

        public void OnActivityStarted(Activity activity)
        {}

        public void OnActivityStopped(Activity activity)
        {}
    }
}
