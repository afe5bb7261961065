// Stand-in for the remote OGC observation store (the program's remoteogcstorageendpoint). Serves, on
// 127.0.0.1 only, the two GETs the resource manager makes:
//   /LatestObservations(datastreams=id1,id2,...) -> {"Observations":[{"Datastream":{"id"},"ResultValue","Time"},...]}
//   /DataStreams(id)/Observations/$current       -> {"Datastream":{"id"},"ResultValue","Time"}
// each holding the newest observation of the datastream. The observations come from a text file,
// one "datastream id;time;result value" a line ('#' starts a comment), read again at every request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace OgcStoreStandIn
{
    public class OgcStoreServer
    {
        static readonly Regex Latest = new Regex(@"^/LatestObservations\(datastreams=(.*)\)$");
        static readonly Regex Current = new Regex(@"^/DataStreams\((.+)\)/Observations/\$current$");
        readonly int port;
        readonly string file;
        HttpListener listener;
        Thread loop;

        public OgcStoreServer(int port, string file)
        {
            this.port = port;
            this.file = Path.GetFullPath(file);
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            loop = new Thread(Listen) { IsBackground = true };
            loop.Start();
        }

        public void Stop()
        {
            listener.Close();
            loop.Join();
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; } // the listener was closed
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        /// <summary>The newest observation of each datastream in the file, by datastream id.</summary>
        Dictionary<string, JObject> Newest()
        {
            var newest = new Dictionary<string, JObject>();
            var times = new Dictionary<string, DateTime>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(';');
                if (line.Trim() == "" || line.StartsWith("#") || f.Length != 3) continue;
                string id = f[0].Trim();
                DateTime time = DateTime.Parse(f[1].Trim(), CultureInfo.InvariantCulture);
                if (times.ContainsKey(id) && times[id] >= time) continue;
                times[id] = time;
                newest[id] = new JObject(new JProperty("Datastream", new JObject(new JProperty("id", id))),
                    new JProperty("ResultValue", f[2].Trim()), new JProperty("Time", f[1].Trim()));
            }
            return newest;
        }

        void Handle(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                Match latest = Latest.Match(path), current = Current.Match(path);
                Dictionary<string, JObject> newest = Newest();
                JObject observation;
                if (context.Request.HttpMethod != "GET")
                {
                    status = 405;
                    body = "{\"error\":\"GET only\"}";
                }
                else if (latest.Success)
                {
                    var ids = latest.Groups[1].Value.Split(',').Select(s => s.Trim()).Distinct();
                    body = new JObject(new JProperty("Observations", new JArray(ids.Where(newest.ContainsKey).Select(id => newest[id])))).ToString();
                }
                else if (current.Success && newest.TryGetValue(current.Groups[1].Value, out observation))
                    body = observation.ToString();
                else
                {
                    status = 404;
                    body = "{\"error\":\"not found\"}";
                }
                Console.WriteLine("GET {0} -> {1}", path, status);
            }
            catch (Exception e)
            {
                status = 500;
                body = new JObject(new JProperty("error", e.Message)).ToString();
                Console.WriteLine("Request failed: {0}", e.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: OgcStore.exe <port> <observations file>");
                return;
            }
            var server = new OgcStoreServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("OGC observation store stand-in on http://127.0.0.1:{0}/ serving {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
