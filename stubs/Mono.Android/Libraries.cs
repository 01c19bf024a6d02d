// Stand-in for the outside libraries the app names (Picasso, Fabric with Crashlytics,
// XamarinItemTouchHelper): their types as the app calls them. Crash reports go to the host's log.
// Not the real libraries.
using System;
using Android.Content;
using Android.Graphics;

namespace Square.Picasso
{
    public interface ITransformation
    {
        string Key { get; }
        Bitmap Transform(Bitmap source);
    }
}

namespace Fabric
{
    public static class Fabric
    {
        public static void With(Context context, params Java.Lang.Object[] kits)
        {
        }
    }
}

namespace Crashlytics
{
    public class Crashlytics : Java.Lang.Object
    {
        public static void HandleManagedExceptions(bool handle)
        {
            if (handle)
                AppDomain.CurrentDomain.UnhandledException += (sender, args) => LogException(new Java.Lang.Throwable(args.ExceptionObject.ToString()));
        }

        public static void LogException(Java.Lang.Throwable throwable) => Android.Util.Log.Error("Crashlytics", throwable.Message);
    }
}

namespace XamarinItemTouchHelper
{
    public interface IItemTouchHelperAdapter
    {
        bool OnItemMove(int fromPosition, int toPosition);
        void OnItemDismiss(int position);
    }
}
