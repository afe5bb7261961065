using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using OpenSource.UPnP;

namespace IoTResource
{
}

namespace IoT
{
    /// <summary>
    /// Base of the IoT devices: a UPnP root device with the IoT REST interface (description,
    /// services and their actions, XPath match), a once-a-second tick and a WCF web service.
    /// </summary>
    public abstract class IoTResource : UPnPDevice
    {
        protected string m_wsendpoint = "";
        private int m_port;
        private Timer m_ticker;
        private int m_ticking;
        private ServiceHost m_wshost;

        public IoTResource(string IoTID, string name, string vendor, string deviceURN)
        {
            FriendlyName = name;
            Manufacturer = vendor;
            DeviceURN = deviceURN;
            AddCustomFieldInDescription("IoTresourceid", IoTID, "IoT");
        }

        public abstract void Start();
        public abstract void Stop();
        public abstract string CreateWS();

        /// <summary>
        /// Called once a second while the device is started; a tick still running skips the next.
        /// </summary>
        public virtual void DeviceTick(Object obj)
        {
        }

        public new void StartDevice(int port)
        {
            m_port = port;
            base.StartDevice(port);
            m_ticker = new Timer(Tick, null, 1000, 1000);
        }

        public new void StopDevice()
        {
            if (m_ticker != null) m_ticker.Dispose();
            m_ticker = null;
            if (m_wshost != null) m_wshost.Abort();
            m_wshost = null;
            base.StopDevice();
        }

        private void Tick(object obj)
        {
            if (Interlocked.Exchange(ref m_ticking, 1) == 1) return;
            try { DeviceTick(obj); }
            catch (Exception e) { ReportError("DeviceTick: " + e.Message); }
            finally { m_ticking = 0; }
        }

        /// <summary>
        /// Offers the IoT REST services (/services) as the presentation page of the device.
        /// </summary>
        public void AddIoTService()
        {
            HasPresentation = true;
            PresentationURL = "services";
        }

        /// <summary>
        /// Hosts the service object over WCF (BasicHttpBinding) on 127.0.0.1, ten ports above the
        /// device, at the given path, and keeps its URL in m_wsendpoint.
        /// </summary>
        public void InitiateWebService(object service, string contractName, string path)
        {
            string baseaddress = "http://127.0.0.1:" + (m_port + 10) + "/";
            m_wshost = new ServiceHost(service, new Uri(baseaddress));
            m_wshost.AddServiceEndpoint(contractName, new BasicHttpBinding(), path);
            m_wshost.Open();
            m_wsendpoint = baseaddress + path;
            AddCustomFieldInDescription("dynamicWSEndpoint", m_wsendpoint, "IoT");
        }

        protected override HTTPMessage HandleGet(string pathAndQuery, IPEndPoint local)
        {
            return IoTGet(pathAndQuery, local);
        }

        protected override HTTPMessage HandlePost(string pathAndQuery, string body, string soapAction, HTTPSession session)
        {
            return IoTPost(pathAndQuery, body, soapAction ?? "", session);
        }

        public virtual HTTPMessage IoTPost(string MethodData, string XML, string SOAPACTION, HTTPSession WebSession)
        {
            return IoTGet(MethodData, WebSession == null ? null : WebSession.Local);
        }

        /// <summary>
        /// The IoT REST interface: "/" the description, ".../Match?xpath=x" the description when
        /// the XPath matches it (else &lt;nomatch /&gt;), "/services" the services,
        /// "/services/{name}" its SCPD and "/services/{name}/actions/{action}?arg=value" the action.
        /// </summary>
        public virtual HTTPMessage IoTGet(string GetWhat, IPEndPoint local)
        {
            string path = GetWhat;
            string query = "";
            int q = GetWhat.IndexOf('?');
            if (q >= 0)
            {
                path = GetWhat.Substring(0, q);
                query = GetWhat.Substring(q + 1);
            }
            if (path.ToLower().EndsWith("/match") && query.ToLower().StartsWith("xpath="))
            {
                XmlDocument doc = GetXmlFromBytes(GetDescriptionXml());
                string xpath = Uri.UnescapeDataString(query.Substring(6));
                return GetIoTResourceSuccessResponse(doc.SelectSingleNode(xpath, GetIoTNameSpaceManager(doc)) != null ? doc.DocumentElement.OuterXml : "<nomatch />");
            }
            string[] parts = path.Trim('/').Split('/');
            if (parts[0].ToLower() != "services")
                return Get(GetWhat, local);
            if (parts.Length == 1)
            {
                StringBuilder list = new StringBuilder("<services>");
                foreach (UPnPService s in Services)
                    list.Append("<service><name>" + GetServiceName(s.ServiceID) + "</name><serviceId>" + s.ServiceID + "</serviceId><serviceType>" + s.ServiceURN + "</serviceType></service>");
                return GetIoTResourceSuccessResponse(list.Append("</services>").ToString());
            }
            UPnPService service = null;
            foreach (UPnPService s in Services)
                if (GetServiceName(s.ServiceID) == parts[1]) service = s;
            if (service == null)
                return Get(GetWhat, local);
            if (parts.Length == 2)
                return GetIoTResourceSuccessResponse(Encoding.UTF8.GetString(service.GetSCPDXml()));
            if (parts.Length != 4 || parts[2] != "actions")
                return Get(GetWhat, local);
            Dictionary<string, string> args = new Dictionary<string, string>();
            foreach (string arg in query.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = arg.IndexOf('=');
                args[Uri.UnescapeDataString(eq < 0 ? arg : arg.Substring(0, eq))] = eq < 0 ? "" : Uri.UnescapeDataString(arg.Substring(eq + 1));
            }
            try
            {
                object result = service.InvokeAction(parts[3], args);
                return GetIoTResourceSuccessResponse(result == null ? "" : result.ToString());
            }
            catch (Exception e)
            {
                UPnPCustomException upnp = e as UPnPCustomException;
                HTTPMessage error = GetIoTResourceSuccessResponse("<error><code>" + (upnp == null ? 501 : upnp.ErrorCode) + "</code><description>" + System.Security.SecurityElement.Escape(e.Message) + "</description></error>");
                error.StatusCode = 500;
                error.StatusData = "Internal Server Error";
                return error;
            }
        }

        /// <summary>
        /// The plain device answer: "/" gives the description, anything else is not found.
        /// </summary>
        public virtual HTTPMessage Get(string GetWhat, IPEndPoint local)
        {
            if (GetWhat == "/" || GetWhat == "")
                return GetIoTResourceSuccessResponse(Encoding.UTF8.GetString(GetDescriptionXml()));
            HTTPMessage notfound = GetIoTResourceSuccessResponse("<error>" + System.Security.SecurityElement.Escape(GetWhat) + " not found</error>");
            notfound.StatusCode = 404;
            notfound.StatusData = "Not Found";
            return notfound;
        }

        public HTTPMessage GetIoTResourceSuccessResponse(string result)
        {
            HTTPMessage response = new HTTPMessage();
            response.StatusCode = 200;
            response.StatusData = "OK";
            response.AddTag("Content-Type", "text/xml; charset=utf-8");
            response.StringBuffer = result ?? "";
            return response;
        }

        /// <summary>
        /// Prefix IoT for the namespace "IoT" and upnp for the UPnP device namespace.
        /// </summary>
        public static XmlNamespaceManager GetIoTNameSpaceManager(XmlDocument doc)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("IoT", "IoT");
            nsmgr.AddNamespace("upnp", "urn:schemas-upnp-org:device-1-0");
            return nsmgr;
        }

        public static XmlDocument GetXmlFromBytes(byte[] xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(xml).TrimStart('\uFEFF'));
            return doc;
        }

        public void ReportError(string message)
        {
            Console.WriteLine(FriendlyName + " error: " + message);
        }

        public void OutputToConsole(string message)
        {
            Console.WriteLine(FriendlyName + ": " + message);
        }

        /// <summary>
        /// Names of the variables logged to the console, kept in the description.
        /// </summary>
        public void SetLogVariables(string variables)
        {
            AddCustomFieldInDescription("logvariables", variables, "IoT");
        }

        /// <summary>
        /// Names of the variables sent as event notifications, kept in the description.
        /// </summary>
        public void SetEventVariables(string variables)
        {
            AddCustomFieldInDescription("eventvariables", variables, "IoT");
        }

        /// <summary>
        /// Reverse geocoding: GETs the service of the reversegeocodingendpoint app setting followed
        /// by the location "lat long", and returns its XML answer.
        /// </summary>
        public string GetAddressFromLocation(string location)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(ConfigurationManager.AppSettings["reversegeocodingendpoint"] + Uri.EscapeDataString(location));
            }
        }

        // The service name used in /services/{name}: the serviceId without "service:1", after its last colon.
        private static string GetServiceName(string serviceid)
        {
            string res = serviceid.Replace("service:1", "");
            return res.Substring(res.LastIndexOf(":") + 1);
        }
    }
}
