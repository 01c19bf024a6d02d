/*
 * WebView client that raises page-started, page-finished and error callbacks as C# events after
 * the base handling. On page start it also logs an analytics event when the URL contains the
 * premium path.
 */
using Android.Graphics;
using Android.Webkit;
using JallaTra.Android;

namespace JallaTra.Android
{
    public class WebViewClient : global::Android.Webkit.WebViewClient
    {
        public event PageStarted PageStarted;

        public event PageFinished PageFinished;

        public event ReceivedError ReceivedError;

        public override void OnPageStarted(global::Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);

            // A substring match, so any URL containing this prefix, such as deeper paths or ones
            // with queries, logs the event, and it is logged again on each page start.
            if (url.Contains("https://jallatra.com/premium/"))
            {
                EventLogger.Logger.logEvent("native_post_page_teaser_clicked", null, null);
            }

            // Raised after the analytics check; skipped when there are no subscribers.
            PageStarted?.Invoke(view, url, favicon);
        }

        public override void OnPageFinished(global::Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            PageFinished?.Invoke(view, url);
        }

        public override void OnReceivedError(global::Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            // Passes the failed request and its error unchanged to subscribers.
            ReceivedError?.Invoke(view, request, error);
        }
    }
}
