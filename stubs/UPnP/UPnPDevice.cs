// Small replacement for the UPnP device stack used by the project (namespace OpenSource.UPnP),
// written from the project's calls: a root device hosted over HTTP on 127.0.0.1 (description,
// SCPD, SOAP control, other requests handed to the device), remote devices read from their
// description URL, and SSDP search/answer on the loopback interface only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace OpenSource.UPnP
{
    /// <summary>
    /// UPnPDevice hosts a local device and also stands for remote ones read from a description.
    /// AddService gives each service a unique /upnp/&lt;name&gt;/ path, and StartDevice opens a
    /// loopback TcpListener whose accept loop starts one thread per connection. Serve reads one
    /// request and Dispatch routes it: GET / returns the description, a service's scpd.xml returns
    /// its SCPD, a POST to a control path goes to UPnPService.Control, and anything else goes to
    /// the overridable HandleGet or HandlePost. FromLocation resolves service URLs against URLBase
    /// or, failing that, the location. Started devices share one process-wide SsdpResponder socket,
    /// which answers M-SEARCH from SearchReplies, and UPnPSearch collects the LOCATION headers of
    /// those answers.
    /// </summary>
    public class UPnPDevice
    {
        private const string DeviceNs = "urn:schemas-upnp-org:device-1-0";
        private readonly List<UPnPService> services = new List<UPnPService>();
        private readonly List<string[]> customFields = new List<string[]>(); // { ns, name, value }
        private TcpListener listener;

        /// <summary>A new local root device with a fresh UniqueDeviceName.</summary>
        public UPnPDevice()
        {
            UniqueDeviceName = Guid.NewGuid().ToString();
        }

        public string FriendlyName { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerURL { get; set; }
        public string ModelName { get; set; }
        public string ModelDescription { get; set; }
        public string ModelNumber { get; set; }
        /// <summary>The device type.</summary>
        public string DeviceURN { get; set; }
        /// <summary>The uuid, without the "uuid:" prefix (the UDN element carries "uuid:" + this).</summary>
        public string UniqueDeviceName { get; set; }
        public bool HasPresentation { get; set; }
        public string PresentationURL { get; set; }
        /// <summary>Description URL: http://127.0.0.1:port/ for a started local device, the given URL for a remote one.</summary>
        public string LocationURL { get; set; }

        public UPnPService[] Services
        {
            get { lock (services) return services.ToArray(); }
        }

        /// <summary>The service with this ServiceID, or null.</summary>
        public UPnPService GetService(string serviceId)
        {
            lock (services)
            {
                return services.Find(s => s.ServiceID == serviceId);
            }
        }

        public void AddService(IUPnPService s)
        {
            AddService(s.GetUPnPService());
        }

        public void AddService(UPnPService s)
        {
            lock (services)
            {
                string name = Uri.EscapeDataString(s.ServiceName), unique = name;
                for (int i = 2; services.Exists(x => x.path == "/upnp/" + unique + "/"); i++) unique = name + i;
                s.path = "/upnp/" + unique + "/";
                s.ParentDevice = this;
                services.Add(s);
            }
        }

        /// <summary>Sets or replaces the custom element &lt;name xmlns="ns"&gt;value&lt;/name&gt; of the description.</summary>
        public void AddCustomFieldInDescription(string name, string value, string ns)
        {
            lock (customFields)
            {
                string[] f = customFields.Find(x => x[0] == (ns ?? "") && x[1] == name);
                if (f != null) f[2] = value;
                else customFields.Add(new string[] { ns ?? "", name, value });
            }
        }

        /// <summary>The value of custom field name in namespace ns, or null.</summary>
        public string GetCustomFieldFromDescription(string name, string ns)
        {
            lock (customFields)
            {
                string[] f = customFields.Find(x => x[0] == (ns ?? "") && x[1] == name);
                return f == null ? null : f[2];
            }
        }

        /// <summary>The device description (UTF-8, no whitespace between elements).</summary>
        public byte[] GetDescriptionXml()
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("root", DeviceNs);
                w.WriteStartElement("specVersion", DeviceNs);
                w.WriteElementString("major", DeviceNs, "1");
                w.WriteElementString("minor", DeviceNs, "0");
                w.WriteEndElement();
                w.WriteStartElement("device", DeviceNs);
                w.WriteElementString("deviceType", DeviceNs, DeviceURN ?? "");
                w.WriteElementString("friendlyName", DeviceNs, FriendlyName ?? "");
                w.WriteElementString("manufacturer", DeviceNs, Manufacturer ?? "");
                w.WriteElementString("manufacturerURL", DeviceNs, ManufacturerURL ?? "");
                w.WriteElementString("modelDescription", DeviceNs, ModelDescription ?? "");
                w.WriteElementString("modelName", DeviceNs, ModelName ?? "");
                w.WriteElementString("modelNumber", DeviceNs, ModelNumber ?? "");
                w.WriteElementString("UDN", DeviceNs, "uuid:" + UniqueDeviceName);
                if (HasPresentation) w.WriteElementString("presentationURL", DeviceNs, PresentationURL ?? "");
                lock (customFields)
                {
                    foreach (string[] f in customFields) w.WriteElementString(f[1], f[0], f[2] ?? "");
                }
                w.WriteStartElement("serviceList", DeviceNs);
                foreach (UPnPService s in Services)
                {
                    w.WriteStartElement("service", DeviceNs);
                    w.WriteElementString("serviceType", DeviceNs, s.ServiceURN ?? "");
                    w.WriteElementString("serviceId", DeviceNs, s.ServiceID ?? "");
                    w.WriteElementString("SCPDURL", DeviceNs, s.IsRemote ? s.SCPDURL : s.path + "scpd.xml");
                    w.WriteElementString("controlURL", DeviceNs, s.IsRemote ? s.ControlURL : s.path + "control");
                    w.WriteElementString("eventSubURL", DeviceNs, s.IsRemote ? s.EventURL : s.path + "event");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return ms.ToArray();
        }

        /// <summary>
        /// Reads the description at locationUrl (HTTP GET, loopback only) into a remote device: the
        /// UPnP fields, custom fields (children of device outside the UPnP namespace) and the services.
        /// </summary>
        public static UPnPDevice FromLocation(string locationUrl)
        {
            XmlDocument doc = new XmlDocument();
            using (MemoryStream ms = new MemoryStream(UPnPHttp.Get(locationUrl))) doc.Load(ms);
            XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("d", DeviceNs);
            XmlNode dev = doc.SelectSingleNode("/d:root/d:device", nsm);
            if (dev == null) throw new FormatException("No UPnP device description at " + locationUrl);
            Uri baseUri = new Uri(locationUrl);
            XmlNode urlBase = doc.SelectSingleNode("/d:root/d:URLBase", nsm);
            if (urlBase != null && urlBase.InnerText.Trim() != "") baseUri = new Uri(urlBase.InnerText.Trim());

            UPnPDevice d = new UPnPDevice();
            d.LocationURL = locationUrl;
            foreach (XmlNode n in dev.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e == null) continue;
                if (e.NamespaceURI != DeviceNs)
                {
                    bool nested = e.SelectSingleNode("*") != null;
                    d.customFields.Add(new string[] { e.NamespaceURI, e.LocalName, nested ? e.InnerXml : e.InnerText });
                    continue;
                }
                string v = e.InnerText.Trim();
                switch (e.LocalName)
                {
                    case "deviceType": d.DeviceURN = v; break;
                    case "friendlyName": d.FriendlyName = v; break;
                    case "manufacturer": d.Manufacturer = v; break;
                    case "manufacturerURL": d.ManufacturerURL = v; break;
                    case "modelDescription": d.ModelDescription = v; break;
                    case "modelName": d.ModelName = v; break;
                    case "modelNumber": d.ModelNumber = v; break;
                    case "UDN": d.UniqueDeviceName = v.StartsWith("uuid:") ? v.Substring(5) : v; break;
                    case "presentationURL": d.HasPresentation = true; d.PresentationURL = v; break;
                    case "serviceList":
                        foreach (XmlNode sn in e.SelectNodes("d:service", nsm))
                        {
                            UPnPService s = new UPnPService(Text(sn, "serviceId", nsm), Text(sn, "serviceType", nsm),
                                Resolve(baseUri, Text(sn, "SCPDURL", nsm)), Resolve(baseUri, Text(sn, "controlURL", nsm)),
                                Resolve(baseUri, Text(sn, "eventSubURL", nsm)));
                            s.ParentDevice = d;
                            d.services.Add(s);
                        }
                        break;
                }
            }
            return d;
        }

        private static string Text(XmlNode n, string name, XmlNamespaceManager nsm)
        {
            XmlNode c = n.SelectSingleNode("d:" + name, nsm);
            return c == null ? null : c.InnerText.Trim();
        }

        private static string Resolve(Uri baseUri, string url)
        {
            return url == null ? null : new Uri(baseUri, url).ToString();
        }

        /// <summary>
        /// Hosts the device on 127.0.0.1:port (one thread per connection) and answers SSDP searches.
        /// GET / gives the description, GET of a service's SCPD path its SCPD, POST to a control path
        /// runs the SOAP action; every other GET/POST goes to HandleGet/HandlePost.
        /// </summary>
        public void StartDevice(int port)
        {
            if (listener != null) StopDevice();
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            l.Start();
            listener = l;
            LocationURL = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            Thread t = new Thread(() => AcceptLoop(l));
            t.IsBackground = true;
            t.Start();
            // Starting only registers the device for search answers; no ssdp:alive NOTIFY is
            // multicast, unlike a full UPnP device stack, so control points find it only by
            // sending an M-SEARCH.
            SsdpResponder.Add(this);
        }

        /// <summary>Stops hosting and releases the port.</summary>
        public void StopDevice()
        {
            // No ssdp:byebye NOTIFY is sent on stop, unlike a full UPnP device stack; the device
            // simply stops answering searches and connections.
            SsdpResponder.Remove(this);
            TcpListener l = listener;
            listener = null;
            if (l != null) l.Stop();
        }

        /// <summary>A GET (or HEAD) not answered by the stack; null gives 404.</summary>
        protected virtual HTTPMessage HandleGet(string pathAndQuery, IPEndPoint local)
        {
            return null;
        }

        /// <summary>A POST not addressed to a control URL; body as UTF-8 text, soapAction the SOAPACTION header or null; null gives 404.</summary>
        protected virtual HTTPMessage HandlePost(string pathAndQuery, string body, string soapAction, HTTPSession session)
        {
            return null;
        }

        private void AcceptLoop(TcpListener l)
        {
            while (true)
            {
                TcpClient c;
                try { c = l.AcceptTcpClient(); }
                catch (Exception) { return; } // listener stopped
                Thread t = new Thread(() => Serve(c));
                t.IsBackground = true;
                t.Start();
            }
        }

        // One request per connection, answered with Connection: close.
        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 60000;
                    client.SendTimeout = 60000;
                    NetworkStream stream = client.GetStream();
                    string method, target;
                    Dictionary<string, string> headers;
                    byte[] body;
                    if (!ReadRequest(stream, out method, out target, out headers, out body)) return;
                    IPEndPoint local = (IPEndPoint)client.Client.LocalEndPoint, remote = (IPEndPoint)client.Client.RemoteEndPoint;
                    HTTPMessage resp;
                    try
                    {
                        resp = Dispatch(method, target, headers, body, local, remote);
                    }
                    catch (Exception e)
                    {
                        resp = new HTTPMessage { StatusCode = 500, StatusData = "Internal Server Error", StringBuffer = e.Message };
                    }
                    if (resp == null) resp = new HTTPMessage { StatusCode = 404, StatusData = "Not Found", StringBuffer = "Not Found" };
                    WriteResponse(stream, resp, method == "HEAD");
                }
                catch (Exception)
                {
                    // connection closed or timed out
                }
            }
        }

        private HTTPMessage Dispatch(string method, string target, Dictionary<string, string> headers, byte[] body, IPEndPoint local, IPEndPoint remote)
        {
            string path = target;
            int q = path.IndexOf('?');
            if (q >= 0) path = path.Substring(0, q);
            if (method == "GET" || method == "HEAD")
            {
                if (path == "/") return XmlResponse(GetDescriptionXml());
                foreach (UPnPService s in Services)
                    if (path == s.path + "scpd.xml") return XmlResponse(s.GetSCPDXml());
                return HandleGet(target, local);
            }
            if (method == "POST")
            {
                string text = Encoding.UTF8.GetString(body);
                foreach (UPnPService s in Services)
                    if (path == s.path + "control") return s.Control(text, remote, local);
                string soapAction;
                headers.TryGetValue("SOAPACTION", out soapAction);
                return HandlePost(target, text, soapAction, new HTTPSession(local, remote));
            }
            // SUBSCRIBE and UNSUBSCRIBE to the advertised eventSubURL end here with 405, so GENA
            // eventing is not served, unlike a full UPnP device stack.
            return new HTTPMessage { StatusCode = 405, StatusData = "Method Not Allowed" };
        }

        private static HTTPMessage XmlResponse(byte[] xml)
        {
            HTTPMessage m = new HTTPMessage();
            m.AddTag("Content-Type", "text/xml; charset=\"utf-8\"");
            m.BodyBuffer = xml;
            return m;
        }

        private static bool ReadRequest(NetworkStream stream, out string method, out string target, out Dictionary<string, string> headers, out byte[] body)
        {
            method = target = null;
            headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            body = null;
            MemoryStream head = new MemoryStream();
            byte[] buf = new byte[8192];
            int end = -1;
            while (end < 0)
            {
                int n = stream.Read(buf, 0, buf.Length);
                if (n <= 0) return false;
                head.Write(buf, 0, n);
                if (head.Length > 1 << 20) return false;
                end = IndexOfHeaderEnd(head.GetBuffer(), (int)head.Length);
            }
            byte[] all = head.ToArray();
            string[] lines = Encoding.UTF8.GetString(all, 0, end).Split(new[] { "\r\n" }, StringSplitOptions.None);
            // Request line: method, target (may hold unencoded spaces), version.
            string first = lines[0];
            int s1 = first.IndexOf(' '), s2 = first.LastIndexOf(' ');
            if (s1 < 0 || s2 <= s1) return false;
            method = first.Substring(0, s1).ToUpperInvariant();
            target = first.Substring(s1 + 1, s2 - s1 - 1);
            for (int i = 1; i < lines.Length; i++)
            {
                int c = lines[i].IndexOf(':');
                if (c > 0) headers[lines[i].Substring(0, c).Trim()] = lines[i].Substring(c + 1).Trim();
            }
            string value;
            int length = 0;
            if (headers.TryGetValue("Content-Length", out value)) int.TryParse(value, out length);
            if (headers.TryGetValue("Expect", out value) && value.ToLowerInvariant() == "100-continue" && all.Length - end - 4 < length)
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
            }
            MemoryStream b = new MemoryStream();
            b.Write(all, end + 4, all.Length - end - 4);
            while (b.Length < length)
            {
                int n = stream.Read(buf, 0, buf.Length);
                if (n <= 0) break;
                b.Write(buf, 0, n);
            }
            body = b.ToArray();
            return true;
        }

        private static int IndexOfHeaderEnd(byte[] b, int len)
        {
            for (int i = 0; i + 3 < len; i++)
                if (b[i] == '\r' && b[i + 1] == '\n' && b[i + 2] == '\r' && b[i + 3] == '\n') return i;
            return -1;
        }

        private static void WriteResponse(NetworkStream stream, HTTPMessage m, bool headOnly)
        {
            byte[] body = m.BodyBuffer ?? new byte[0];
            StringBuilder sb = new StringBuilder();
            sb.Append("HTTP/1.1 ").Append(m.StatusCode).Append(' ').Append(m.StatusData ?? "").Append("\r\n");
            foreach (KeyValuePair<string, string> t in m.Tags)
            {
                if (string.Equals(t.Key, "Content-Length", StringComparison.OrdinalIgnoreCase) || string.Equals(t.Key, "Connection", StringComparison.OrdinalIgnoreCase)) continue;
                sb.Append(t.Key).Append(": ").Append(t.Value).Append("\r\n");
            }
            sb.Append("Content-Length: ").Append(body.Length).Append("\r\nConnection: close\r\n\r\n");
            byte[] head = Encoding.UTF8.GetBytes(sb.ToString());
            stream.Write(head, 0, head.Length);
            if (!headOnly) stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        // (ST, USN) pairs this device answers an M-SEARCH for search target st with.
        internal List<string[]> SearchReplies(string st)
        {
            string uuid = "uuid:" + UniqueDeviceName;
            List<string[]> r = new List<string[]>();
            if (st == "ssdp:all" || st == "upnp:rootdevice") r.Add(new string[] { "upnp:rootdevice", uuid + "::upnp:rootdevice" });
            if (st == "ssdp:all" || st == uuid) r.Add(new string[] { uuid, uuid });
            if (DeviceURN != null && (st == "ssdp:all" || st == DeviceURN)) r.Add(new string[] { DeviceURN, uuid + "::" + DeviceURN });
            foreach (UPnPService s in Services)
                if (s.ServiceURN != null && (st == "ssdp:all" || st == s.ServiceURN) && !r.Exists(x => x[0] == s.ServiceURN))
                    r.Add(new string[] { s.ServiceURN, uuid + "::" + s.ServiceURN });
            return r;
        }
    }

    /// <summary>SSDP search on the loopback interface (multicast interface 127.0.0.1, TTL 1).</summary>
    public static class UPnPSearch
    {
        /// <summary>
        /// Sends one M-SEARCH for searchTarget (e.g. "ssdp:all", "upnp:rootdevice", a device type or
        /// "uuid:...") and returns the distinct LOCATION URLs answered from loopback within timeoutMs.
        /// </summary>
        public static string[] Search(string searchTarget, int timeoutMs)
        {
            List<string> found = new List<string>();
            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                s.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 1);
                s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);
                string msg = "M-SEARCH * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nMAN: \"ssdp:discover\"\r\nMX: 1\r\nST: " + searchTarget + "\r\n\r\n";
                s.SendTo(Encoding.ASCII.GetBytes(msg), SsdpResponder.Group);
                DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                byte[] buf = new byte[8192];
                while (true)
                {
                    int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0 || !s.Poll(left * 1000, SelectMode.SelectRead)) break;
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int n = s.ReceiveFrom(buf, ref from);
                    if (!IPAddress.IsLoopback(((IPEndPoint)from).Address)) continue;
                    string loc = SsdpResponder.Header(Encoding.UTF8.GetString(buf, 0, n), "LOCATION");
                    if (loc != null && !found.Contains(loc)) found.Add(loc);
                }
            }
            return found.ToArray();
        }
    }

    // One SSDP responder per process while a device is started: a UDP socket bound to
    // 239.255.255.250:1900 (SO_REUSEADDR, so every process gets each M-SEARCH), joined to the group
    // on 127.0.0.1; answers loopback senders only, by unicast.
    internal static class SsdpResponder
    {
        internal static readonly IPEndPoint Group = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900);
        private static readonly List<UPnPDevice> devices = new List<UPnPDevice>();
        private static volatile Socket socket;

        internal static void Add(UPnPDevice d)
        {
            lock (devices)
            {
                if (!devices.Contains(d)) devices.Add(d);
                if (socket != null) return;
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                try
                {
                    s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    s.Bind(Group);
                    s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(Group.Address, IPAddress.Loopback));
                    s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                    s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 1);
                }
                catch (SocketException e)
                {
                    s.Close();
                    Console.WriteLine("SSDP responder not started: " + e.Message);
                    return;
                }
                socket = s;
                Thread t = new Thread(() => Run(s));
                t.IsBackground = true;
                t.Start();
            }
        }

        internal static void Remove(UPnPDevice d)
        {
            lock (devices)
            {
                devices.Remove(d);
                if (devices.Count > 0 || socket == null) return;
                Socket s = socket;
                socket = null;
                s.Close();
            }
        }

        private static void Run(Socket s)
        {
            byte[] buf = new byte[8192];
            try
            {
                while (socket == s)
                {
                    if (!s.Poll(500000, SelectMode.SelectRead)) continue;
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int n = s.ReceiveFrom(buf, ref from);
                    IPEndPoint remote = (IPEndPoint)from;
                    if (!IPAddress.IsLoopback(remote.Address)) continue;
                    string text = Encoding.UTF8.GetString(buf, 0, n);
                    string st = Header(text, "ST");
                    if (!text.StartsWith("M-SEARCH", StringComparison.OrdinalIgnoreCase) || st == null) continue;
                    UPnPDevice[] list;
                    lock (devices) list = devices.ToArray();
                    foreach (UPnPDevice d in list)
                    {
                        foreach (string[] r in d.SearchReplies(st))
                        {
                            string reply = "HTTP/1.1 200 OK\r\nCACHE-CONTROL: max-age=1800\r\nEXT:\r\nLOCATION: " + d.LocationURL +
                                "\r\nSERVER: Mono UPnP/1.0 IoT/1.0\r\nST: " + r[0] + "\r\nUSN: " + r[1] + "\r\n\r\n";
                            s.SendTo(Encoding.UTF8.GetBytes(reply), remote);
                        }
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        internal static string Header(string message, string name)
        {
            foreach (string line in message.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                int c = line.IndexOf(':');
                if (c > 0 && string.Equals(line.Substring(0, c).Trim(), name, StringComparison.OrdinalIgnoreCase)) return line.Substring(c + 1).Trim();
            }
            return null;
        }
    }

    // HTTP GET of a description or SCPD; loopback http URLs only, no proxy.
    internal static class UPnPHttp
    {
        internal static byte[] Get(string url)
        {
            Uri uri = new Uri(url);
            if (uri.Scheme != Uri.UriSchemeHttp || !uri.IsLoopback) throw new InvalidOperationException("Only http on loopback is contacted: " + url);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
            req.Proxy = null;
            req.KeepAlive = false;
            req.Timeout = 15000;
            req.ReadWriteTimeout = 15000;
            using (WebResponse resp = req.GetResponse())
            using (Stream s = resp.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
