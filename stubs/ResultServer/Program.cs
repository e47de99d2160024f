// Stand-in for the results web service, which can't be reached from here: a small server on
// 127.0.0.1 that serves the battle records kept as JSON files (one a battle, named by its
// battle_number) in records/ beside it, to requests whose iksm_session cookie is the value
// it was started with.
// Start: ResultServer.exe PORT SESSION
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ResultServer
{
    public static class Program
    {
        /// <summary>
        /// The one player whose records are kept.
        /// </summary>
        const string UniqueId = "5f3e1a0c9b7d2468";

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/api/results");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening, then answers requests on a background thread.
        /// </summary>
        public static void Start(int port, string session)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Answer(listener.GetContext(), session);
                }
            }) { IsBackground = true }.Start();
        }

        static void Answer(HttpListenerContext context, string session)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "records");
            string path = context.Request.Url.AbsolutePath;
            string file = Path.Combine(folder, path.Substring(path.LastIndexOf('/') + 1) + ".json");
            string body = null;
            Cookie cookie = context.Request.Cookies["iksm_session"];

            if (cookie == null || cookie.Value != session)
            {
                context.Response.StatusCode = 403;
            }
            else if (path == "/api/results")
            {
                var records = Directory.GetFiles(folder, "*.json").OrderByDescending(f => f).Select(File.ReadAllText);
                body = "{\"unique_id\": \"" + UniqueId + "\", \"results\": [" + string.Join(",", records) + "]}";
            }
            else if (path.StartsWith("/api/results/") && File.Exists(file))
            {
                body = File.ReadAllText(file);
            }
            else
            {
                context.Response.StatusCode = 404;
            }

            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(data, 0, data.Length);
            }
            context.Response.Close();
        }
    }
}
