/*
 * Delegate types that match the page start, page finish, error, progress and title callbacks of
 * Android's WebView clients, with the same parameters.
 */
using Android.Graphics;
using Android.Webkit;

namespace JallaTra.Android
{
    /// <summary>
    /// global:: is needed because, inside JallaTra.Android, a plain Android would resolve to this
    /// namespace.
    /// </summary>
    public delegate void PageStarted(global::Android.Webkit.WebView view, string url, Bitmap favicon);

    public delegate void PageFinished(global::Android.Webkit.WebView view, string url);

    public delegate void ReceivedError(global::Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error);

    /// <summary>
    /// newProgress follows Android's WebChromeClient range of 0 to 100.
    /// </summary>
    public delegate void ProgressChanged(global::Android.Webkit.WebView view, int newProgress);

    public delegate void ReceivedTitle(global::Android.Webkit.WebView view, string title);
}
