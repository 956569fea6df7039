// Stand-in for the game's server/CDN (the real one cannot be had here): the HTTP listener, the envelope and the test hooks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// The game server and CDN on http://127.0.0.1:PORT/. POSTs under /api/ carry the form fields
    /// cs and body (Base64 of the request JSON) and are answered {"cs":"x","body":{"result":0,"ott":n,"sess":..,...}}
    /// from the in-memory state; any other GET gets a blank placeholder file.
    /// </summary>
    public class GameServer
    {
        /// <summary>When set, every answered body carries "game_ver":[{"game_version":GameVersion}].</summary>
        public string GameVersion;
        /// <summary>When set, every answered body carries "database_version".</summary>
        public string DatabaseVersion;

        private readonly Store store;
        private readonly Dictionary<string, Func<JObject, JObject>> routes = new Dictionary<string, Func<JObject, JObject>>();
        private readonly Dictionary<string, int> failNext = new Dictionary<string, int>();
        private readonly Dictionary<string, int> failTimes = new Dictionary<string, int>();
        private readonly Dictionary<string, int> forceResult = new Dictionary<string, int>();
        private readonly object gate = new object();
        private HttpListener listener;
        private int ott;

        public GameServer(string seedPath = null)
        {
            string path = seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
            store = new Store(JObject.Parse(File.ReadAllText(path)));
            new UserApi(store).Register(routes);
            new CardApi(store).Register(routes);
            Func<string> host = () => "http://127.0.0.1:" + Port;
            new StageApi(store, host).Register(routes);
            new MenuApi(store, host).Register(routes);
        }

        public int Port { get; private set; }

        public JObject State { get { return store.State; } }

        private readonly List<JObject> requests = new List<JObject>();
        private readonly List<string> files = new List<string>();

        /// <summary>A copy of the requests so far, each the decoded body with its "path".</summary>
        public List<JObject> Requests { get { lock (gate) { return new List<JObject>(requests); } } }

        /// <summary>A copy of the path of each file fetched (any GET); FailNext applies to these paths too.</summary>
        public List<string> Files { get { lock (gate) { return new List<string>(files); } } }

        public void Start(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Port = port;
            HttpListener running = listener;
            Task.Run(() => Loop(running));
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        /// <summary>The next request (or the next times requests) on the path, an /api path or a file, get this HTTP status (an /api path with a body of only its ott, a file with no body).</summary>
        public void FailNext(string path, int httpStatus, int times = 1)
        {
            lock (gate)
            {
                failNext[path] = httpStatus;
                failTimes[path] = times;
            }
        }

        public void ForceResult(string path, int result)
        {
            lock (gate) { forceResult[path] = result; }
        }

        private async Task Loop(HttpListener running)
        {
            while (running.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await running.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Task.Run(() => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path.StartsWith("/api/"))
                {
                    ServeApi(context, path);
                }
                else
                {
                    int? fail;
                    lock (gate)
                    {
                        files.Add(path);
                        fail = TakeFail(path);
                    }
                    Send(context, fail ?? 200, "application/octet-stream", fail.HasValue ? new byte[0] : Placeholders.File(path, store));
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try
                {
                    int n;
                    lock (gate) { n = ++ott; }
                    Send(context, 500, "application/json", Envelope(new JObject { ["ott"] = n }));
                }
                catch (Exception)
                {
                    // the client has gone
                }
            }
        }

        private void ServeApi(HttpListenerContext context, string path)
        {
            JObject request = ReadBody(context.Request);
            request["path"] = path;
            int status = 200;
            JObject body;
            lock (gate)
            {
                requests.Add(request);
                int n = ++ott;
                int? fail = TakeFail(path);
                int? forced = fail.HasValue ? null : Take(forceResult, path);
                Func<JObject, JObject> handler;
                if (fail.HasValue)
                {
                    status = fail.Value;
                    body = new JObject { ["ott"] = n };
                }
                else if (forced.HasValue)
                {
                    body = ResultCode.Fail(forced.Value);
                    body["ott"] = n;
                }
                else if (!routes.TryGetValue(path, out handler))
                {
                    status = 404;
                    body = new JObject { ["ott"] = n };
                }
                else
                {
                    string sess = Store.Str(request, "sess");
                    body = new JObject { ["result"] = ResultCode.Ok, ["ott"] = n, ["sess"] = string.IsNullOrEmpty(sess) ? State["session"] : sess };
                    body.Merge(handler(request));
                    if (GameVersion != null)
                    {
                        body["game_ver"] = new JArray(new JObject { ["game_version"] = GameVersion });
                    }
                    if (DatabaseVersion != null)
                    {
                        body["database_version"] = DatabaseVersion;
                    }
                }
            }
            Send(context, status, "application/json", Envelope(body));
        }

        /// <summary>The failure set for the path, kept for the times still to come.</summary>
        private int? TakeFail(string path)
        {
            int? status = Take(failNext, path);
            if (status.HasValue && --failTimes[path] > 0)
            {
                failNext[path] = status.Value;
            }
            return status;
        }

        private static int? Take(Dictionary<string, int> once, string path)
        {
            int value;
            if (!once.TryGetValue(path, out value))
            {
                return null;
            }
            once.Remove(path);
            return value;
        }

        private static byte[] Envelope(JObject body)
        {
            JObject reply = new JObject { ["cs"] = "x", ["body"] = body };
            return Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
        }

        /// <summary>The request JSON from the url-encoded body form field; {} when there is none.</summary>
        private static JObject ReadBody(HttpListenerRequest request)
        {
            string raw;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                raw = reader.ReadToEnd();
            }
            string field = HttpUtility.ParseQueryString(raw)["body"];
            if (string.IsNullOrEmpty(field))
            {
                return new JObject();
            }
            string json = Encoding.UTF8.GetString(Convert.FromBase64String(field));
            return JObject.Parse(json);
        }

        private static void Send(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
