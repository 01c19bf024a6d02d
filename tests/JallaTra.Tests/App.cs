using System;
using System.Net;
using System.Threading.Tasks;
using AndroidHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JallaTra.Tests
{
    /// <summary>Starts the app on the host as a person opens it, and serves HTTP on 127.0.0.1.</summary>
    public static class App
    {
        public static string Launch()
        {
            Host.Launch(typeof(JallaTra.Android.MainActivity).Assembly);
            return Host.Screen();
        }

        /// <summary>The pool screen of MLB, loaded from the S3 stand-in.</summary>
        public static string OpenMlbPool()
        {
            Launch();
            Host.Tap("MLB");
            return Host.Screen();
        }

        /// <summary>Answers every request with the handler's status and body until disposed; the URL ends in '/'.</summary>
        public static (string Url, IDisposable Server) Serve(Func<HttpListenerRequest, (int Status, byte[] Body)> handler)
        {
            var port = new Random().Next(20000, 40000);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var (status, body) = handler(context.Request);
                    context.Response.StatusCode = status;
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            });
            return ($"http://127.0.0.1:{port}/", listener);
        }
    }
}
