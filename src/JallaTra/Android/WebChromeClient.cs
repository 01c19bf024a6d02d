/*
 * WebView chrome client that passes progress and title updates on to C# events after the base
 * handling, and hands file-chooser requests to a callback given at construction.
 */
using System;
using Android.Graphics;
using Android.Webkit;
using Crashlytics;
using Java.Lang;

namespace JallaTra.Android
{
    public class WebChromeClient : global::Android.Webkit.WebChromeClient
    {
        // Action<ValueCallback<Uri[]> filePathCallback, String title, String desc>
        private Action<IValueCallback, Java.Lang.String, Java.Lang.String> callback;
        private string mUploadMessage;

        public event ProgressChanged ProgressChanged;

        public event ReceivedTitle ReceivedTitle;

        public WebChromeClient(Action<IValueCallback, Java.Lang.String, Java.Lang.String> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// The event is raised after the base handling; it is skipped when there are no
        /// subscribers.
        /// </summary>
        public override void OnProgressChanged(global::Android.Webkit.WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
            ProgressChanged?.Invoke(view, newProgress);
        }

        public override void OnReceivedTitle(global::Android.Webkit.WebView view, string title)
        {
            base.OnReceivedTitle(view, title);
            ReceivedTitle?.Invoke(view, title);
        }

        /// <summary>
        /// Passes the WebView's result callback along with null title and description. Returning
        /// true tells the WebView the request is being handled, so the callback's owner must
        /// deliver a result later. If the callback throws, the error is logged to Crashlytics and
        /// false is returned.
        /// </summary>
        public override bool OnShowFileChooser(global::Android.Webkit.WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            try
            {
                callback(filePathCallback, null, null);
            }
            catch (System.Exception ex)
            {
                // Combines Logging.GetStackTrace output, tagged with this Java class's simple
                // name, with the exception message into one Throwable.
                Crashlytics.Crashlytics.LogException(new Java.Lang.Throwable(Logging.GetStackTrace(ex, Class.SimpleName) + ex.Message));
                return false;
            }
            return true;
        }
    }
}
