// Stand-in for the Network Manager server. Serves, on 127.0.0.1 only, the SOAP operations the
// Network Manager 2.0 clients call (registerService, removeService, getServiceByDescription) at
// :9090/cxf/services/NetworkManager, and the SOAP tunnelling GET :8082/SOAPTunneling/0/{va}/0/{rest},
// which answers with the GET of the registration's endpoint + rest (loopback endpoints only).
// Registrations live in memory, so a restart forgets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace NetworkManagerStandIn
{
    public class NetworkManagerServer
    {
        static readonly XNamespace Ns = "http://network.linksmart.eu";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string SoapPath = "/cxf/services/NetworkManager";
        const string TunnelPath = "/SOAPTunneling/0/";

        class Registration
        {
            public long DeviceId;
            public string VirtualAddress { get { return "0.0.0." + DeviceId; } }
            public List<KeyValuePair<string, string>> Attributes;
            public string EndPoint;
            public string Description
            {
                get { return Attributes.Where(a => a.Key == "DESCRIPTION").Select(a => a.Value).FirstOrDefault(); }
            }
        }

        readonly List<Registration> registrations = new List<Registration>();
        // Starts from the clock so that addresses given out before a restart are not given out again.
        long lastDeviceId = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond % 1000000000000;
        HttpListener listener;
        Thread loop;

        public void Start()
        {
            listener = new HttpListener();
            foreach (string host in new[] { "127.0.0.1", "localhost" })
            {
                listener.Prefixes.Add("http://" + host + ":9090/");
                listener.Prefixes.Add("http://" + host + ":8082/");
            }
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

        void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (context.Request.Url.Port == 9090 && path == SoapPath && context.Request.HttpMethod == "POST")
                    HandleSoap(context);
                else if (context.Request.Url.Port == 8082 && path.StartsWith(TunnelPath) && context.Request.HttpMethod == "GET")
                    HandleTunnel(context);
                else
                    Answer(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
            catch (Exception e)
            {
                Console.WriteLine("Request failed: {0}", e.Message);
                try { Answer(context.Response, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
            }
        }

        static void Answer(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        static string Child(XElement e, string name)
        {
            XElement c = e == null ? null : e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return c == null ? null : c.Value;
        }

        void HandleSoap(HttpListenerContext context)
        {
            XDocument request = XDocument.Load(context.Request.InputStream);
            XElement body = request.Root.Elements(Soap + "Body").First();
            XElement operation = body.Elements().First();
            string name = operation.Name.LocalName;
            XElement arg0 = operation.Elements().FirstOrDefault(x => x.Name.LocalName == "arg0");
            object result;

            if (name == "registerService")
            {
                var registration = new Registration
                {
                    DeviceId = Interlocked.Increment(ref lastDeviceId),
                    Attributes = arg0.Elements().Select(p => new KeyValuePair<string, string>(Child(p, "key"), Child(p, "value"))).ToList(),
                    EndPoint = Child(operation, "arg1")
                };
                lock (registrations) registrations.Add(registration);
                Console.WriteLine("Registered {0} for {1} ({2})", registration.VirtualAddress, registration.EndPoint, registration.Description);
                result = ToXml(registration, "return");
            }
            else if (name == "removeService")
            {
                string va = Child(arg0, "contextID1") + "." + Child(arg0, "contextID2") + "." + Child(arg0, "contextID3") + "." + Child(arg0, "deviceID");
                int removed;
                lock (registrations) removed = registrations.RemoveAll(r => r.VirtualAddress == va);
                Console.WriteLine("Removed {0}: {1}", va, removed > 0);
                result = new XElement(Ns + "return", removed > 0 ? "true" : "false");
            }
            else if (name == "getServiceByDescription")
            {
                string description = arg0 == null ? null : arg0.Value;
                lock (registrations)
                    result = new XElement(Ns + "return", registrations.Where(r => r.Description == description).Select(r => ToXml(r, "Registration")).ToList());
            }
            else
            {
                var fault = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Unknown operation " + name));
                AnswerSoap(context.Response, 500, fault);
                return;
            }
            AnswerSoap(context.Response, 200, new XElement(Ns + (name + "Response"), result));
        }

        static void AnswerSoap(HttpListenerResponse response, int status, XElement content)
        {
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName), new XElement(Soap + "Body", content));
            Answer(response, status, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
        }

        static XElement ToXml(Registration r, string elementName)
        {
            return new XElement(Ns + elementName,
                new XElement(Ns + "attributes", r.Attributes.Select(a => new XElement(Ns + "Part", new XElement(Ns + "key", a.Key), new XElement(Ns + "value", a.Value)))),
                r.Description == null ? null : new XElement(Ns + "description", r.Description),
                new XElement(Ns + "virtualAddress",
                    new XElement(Ns + "contextID1", 0), new XElement(Ns + "contextID2", 0), new XElement(Ns + "contextID3", 0),
                    new XElement(Ns + "deviceID", r.DeviceId), new XElement(Ns + "level", 0)),
                new XElement(Ns + "virtualAddressAsString", r.VirtualAddress));
        }

        void HandleTunnel(HttpListenerContext context)
        {
            // RawUrl keeps what follows the address as sent, e.g. "//properties/temp".
            string raw = context.Request.RawUrl.Substring(TunnelPath.Length);
            int slash = raw.IndexOf('/');
            string va = slash < 0 ? raw : raw.Substring(0, slash);
            string rest = slash < 0 ? "" : raw.Substring(slash + 1);
            if (!rest.StartsWith("0/"))
            {
                Answer(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("Expected /SOAPTunneling/0/{va}/0/"));
                return;
            }
            rest = rest.Substring(2);

            Registration registration;
            lock (registrations) registration = registrations.FirstOrDefault(r => r.VirtualAddress == va);
            Uri target;
            if (registration == null)
            {
                Answer(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("No registration " + va));
                return;
            }
            if (!Uri.TryCreate(registration.EndPoint + rest, UriKind.Absolute, out target) || !target.IsLoopback)
            {
                Answer(context.Response, 403, "text/plain", Encoding.UTF8.GetBytes("Endpoint is not a loopback URL: " + registration.EndPoint));
                return;
            }

            var forward = (HttpWebRequest)WebRequest.Create(target);
            forward.Accept = context.Request.Headers["Accept"];
            HttpWebResponse response;
            try { response = (HttpWebResponse)forward.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var copy = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(copy);
                Answer(context.Response, (int)response.StatusCode, response.ContentType, copy.ToArray());
            }
            Console.WriteLine("Tunnelled GET {0}: {1}", target, (int)response.StatusCode);
        }
    }
}
