// Stand-in for the Android host: replaces Android.Webkit of Mono.Android. It is not the real
// Android API: only the members the app calls. A WebView downloads the page over HTTP and reports
// to its clients; it renders nothing.
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        private static readonly HttpClient Http = new HttpClient();
        private WebViewClient client;
        private WebChromeClient chrome;

        public WebView(Context context) : base(context)
        {
        }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void SetWebChromeClient(WebChromeClient client) => chrome = client;

        /// <summary>
        /// Synchronous on the calling thread: started, then the download, then progress 100, title and
        /// finished; or error, with the HTTP status as ErrorCode or -1 (ERROR_UNKNOWN) when the request
        /// itself failed.
        /// </summary>
        public void LoadUrl(string url)
        {
            client?.OnPageStarted(this, url, null);
            string html;
            try
            {
                using HttpResponseMessage response = Http.Send(new HttpRequestMessage(HttpMethod.Get, url));
                if (!response.IsSuccessStatusCode)
                {
                    client?.OnReceivedError(this, new Request(url), new WebResourceError((int)response.StatusCode, response.ReasonPhrase));
                    return;
                }
                html = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                client?.OnReceivedError(this, new Request(url), new WebResourceError(-1, ex.Message));
                return;
            }
            Match title = Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            chrome?.OnProgressChanged(this, 100);
            chrome?.OnReceivedTitle(this, title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value.Trim()) : url);
            client?.OnPageFinished(this, url);
        }

        private sealed record Request(string Url) : IWebResourceRequest;
    }

    public interface IWebResourceRequest
    {
        string Url { get; }
    }

    public class WebResourceError
    {
        public WebResourceError(int errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public int ErrorCode { get; }

        public string Description { get; }
    }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public virtual void OnReceivedTitle(WebView view, string title)
        {
        }

        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public class FileChooserParams : Java.Lang.Object
        {
        }
    }
}
