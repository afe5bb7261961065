using System;
using System.Text;
using System.Xml;

using OpenSource.UPnP;

using NetworkManager;
using NetworkManager.NetworkManager20WebReference;
using IoTWCFServiceLibrary;

namespace IoT
{
    /// <summary>
    /// Summary description for a IoT Device
    /// </summary>
    public class ApplicationServiceManagerDevice : IoTResource
    {
        /// <summary>
        /// Null until SetResourceCatalogue is called; GetResources and GetServicesXPath dereference
        /// it, so it must be set before either can be served.
        /// </summary>
        private IoTResourceCatalogue m_resourcecatalogue;
        /// <summary>
        /// Stays null unless CreateWS ran with RegisterInNetworkManager set to true; Stop relies on
        /// that null check.
        /// </summary>
        private IoTNMRegistration m_nmregistration = null;
        /// <summary>
        /// constructor for our IoT device
        /// </summary>
        /// <param name="IoTID">The 'unique' ID for this IoT Device</param>
        /// <param name="name">The name to use for this device</param>
        /// <param name="vendor">The name of the vendor</param>
        /// <param name="deviceURN">The urn of the IoT device</param>
        public ApplicationServiceManagerDevice(string IoTID, string name, string vendor, string deviceURN)
            : base(IoTID, name, vendor, deviceURN)
        {
            // These run after the base constructor, so FriendlyName, Manufacturer, DeviceURN and
            // the rest end up with these fixed values whatever was passed in; FriendlyName also
            // feeds the DESCRIPTION part sent at registration.
            FriendlyName = "ApplicationServiceManager";
            Manufacturer = "Vendor Labs";
            ManufacturerURL = "http://www.vendor.example";
            ModelName = "Sample Auto-Generated IoT Device";
            ModelDescription = "IoT Resource Using IoT DDK";
            ModelNumber = "1";
            HasPresentation = true;
            PresentationURL = "services";

            //Universal Resource Name, not URL
            DeviceURN = "urn:schemas-upnp-org:IoTdevice:applicationservicemanager:1";

            //
            // Attach Services to this IoT Device
            //

            // ApplicationServiceManager
            Intel.Sample.DvApplicationServiceManagerService Serv;

            Serv = new Intel.Sample.DvApplicationServiceManagerService();
            // Each External_ delegate routes one discovery action of the service to the matching
            // handler below.
            Serv.External_GetActions = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetActions(ApplicationServiceManagerService_GetActions);
            Serv.External_GetResources = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetResources(ApplicationServiceManagerService_GetResources);
            Serv.External_GetServicesAtEndpoint = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetServicesAtEndpoint(ApplicationServiceManagerService_GetServicesAtEndpoint);
            Serv.External_GetServicesAtGateway = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetServicesAtGateway(ApplicationServiceManagerService_GetServicesAtGateway);
            Serv.External_GetServicesForDevices = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetServicesForDevices(ApplicationServiceManagerService_GetServicesForDevices);
            Serv.External_GetServicesForIoTProperty = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetServicesForIoTProperty(ApplicationServiceManagerService_GetServicesForIoTProperty);
            Serv.External_GetServicesForResources = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetServicesForResources(ApplicationServiceManagerService_GetServicesForResources);
            Serv.External_GetServicesXPath = new Intel.Sample.DvApplicationServiceManagerService.Delegate_GetServicesXPath(ApplicationServiceManagerService_GetServicesXPath);


            AddService(Serv);
            // Variable used to log to console - used for DEBUGGING
            SetLogVariables("");
            // Variables used to send Notifications for subscribed events - see 
            // subscribeHandler -OnSubscribe 
            SetEventVariables("");
        }
        public void SetResourceCatalogue(IoTResourceCatalogue rc)
        {
            m_resourcecatalogue = rc;
        }

        /// <summary>
        /// Start the device 
        /// </summary>
        public override void Start()
        {
            // Start listening for incoming connections, on port 44442
            StartDevice(44442);
        }
        /// <summary>
        /// Stop the device 
        /// </summary>
        public override void Stop()
        {
            // The device is stopped first; monitoring and registration are only torn down when a
            // registration was made.
            StopDevice();
            if (m_nmregistration != null)
            {
                m_nmregistration.StopMonitoring();
                m_nmregistration.UnregisterService();
            }
        }
        /// <summary>
        /// Create your own web service like UPnP-type of service 
        /// </summary>
        public override string CreateWS()
        {
            //
            // Create the web service for this device
            //
            Console.WriteLine("IoTService_CreateWS_ApplicationServiceManagerDevice");
            // The web service keeps a reference to this device, so its calls reach the same
            // handlers and description as discovery does.
            ApplicationServiceManagerServiceWS DeviceWS = new ApplicationServiceManagerServiceWS(this);

            // Start a web service 
            InitiateWebService(DeviceWS,
                "IoTWCFServiceLibrary.IIoTApplicationServiceManagerDevice_ApplicationServiceManagerServiceWSService", // 
                "ApplicationServiceManagerDevice/ApplicationServiceManagerService");   // further URI

            // AppSettings gives null for a missing key, which skips registration; the ToUpper
            // comparison accepts "true" in any case.
            string register = System.Configuration.ConfigurationManager.AppSettings["RegisterInNetworkManager"];
            if (register != null && register.ToUpper() == "TRUE")
            {
                //
                // Register with the Network Manager
                // NetworkManager will monitor the web services and will notify catalogues that subscribe to the Network Manager
                Part[] serviceDescriptors = new Part[2];

                Part serviceDescriptor = new Part();
                serviceDescriptor.key = "DESCRIPTION";
                serviceDescriptor.value = FriendlyName + ":StaticWS";
                serviceDescriptors[0] = serviceDescriptor;

                serviceDescriptor = new Part();
                serviceDescriptor.key = "SID";
                serviceDescriptor.value = "urn:schemas-upnp-org:service:LinkSmart:iotresourecemanager::1";
                serviceDescriptors[1] = serviceDescriptor;

                // Registers m_wsendpoint as it stands after InitiateWebService above.
                m_nmregistration = new IoTNMRegistration(m_wsendpoint, serviceDescriptors); 
                m_nmregistration.RegistererServiceAndStartMonitoring();
            }
            return m_wsendpoint;
        }

        // Here we methods to handle the services supported by this device

        // Defined in DvApplicationServiceManagerService.cs

        public string ApplicationServiceManagerService_GetActions(
            string actionxpath)
        {
            // A null argument throws here on ToString, before anything is stored in the
            // description.
            Console.WriteLine("ApplicationServiceManagerService_GetActions(" + actionxpath.ToString() + ")");
            //Notes:
            //Will also be exposed as a web service

            // Set the actionxpath at the device - same as "WSDynamicEndpointGatewayXPath"
            AddCustomFieldInDescription("actionxpath", actionxpath.ToString(), "IoT");
            // request potential attached devices as discovered by a search
            string actiondevices = GetCustomFieldFromDescription("actiondevices", "IoT");
            // build return structure
            string str = "";
            // The result is the 'actiondevices' field as currently held in the description, not
            // something this method computes from actionxpath.
            try { str = actiondevices; }
            catch (Exception ex) { }

            return (str);
        }

        public string ApplicationServiceManagerService_GetResources(
            string serviceid)
        {
            Console.WriteLine("ApplicationServiceManagerService_GetResources(" + serviceid.ToString() + ")");
            //Notes:
            //Will also be exposed as a web service
            // find the devices that contain the service
            String xpath = "//*[name()='serviceId' and .=" + XPathLiteral(serviceid) + "]";
            // Result shape: <IoTService>[scpd of the first
            // match]<IoTResources><IoTResource>…</IoTResource>…</IoTResources></IoTService>; with
            // no match only the empty IoTResources list is inside.
            String str = "<IoTService>";
            UPnPDevice[] devices = m_resourcecatalogue.GetIoTDevicesByXpath(xpath);
            // Only the first matching device supplies the SCPD; every matching device is listed as
            // a resource.
            if (devices.Length > 0)
            {
                // found at least one device that contains the service
                UPnPService service = devices[0].GetService(serviceid);
                // just return one of the services scpd
                XmlDocument doc1 = new XmlDocument();
                byte[] scpdxml = service.GetSCPDXml();
                UTF8Encoding decode = new UTF8Encoding();
                // The SCPD bytes are decoded as UTF-8.
                string scpdxmlstr = decode.GetString(scpdxml);
                // remove the <?xml tag
                scpdxmlstr = scpdxmlstr.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                str = str + scpdxmlstr;
                
            }
            // add the resources
            str = str + "<IoTResources>";
            // add the resources
            foreach (UPnPDevice device in devices)
            {
                str = str + "<IoTResource><IoTResourceID>" + device.FriendlyName + "</IoTResourceID>";
                str = str + "<IoTEndpoint>" + device.LocationURL + "services/" + GetServiceName(serviceid) + "</IoTEndpoint></IoTResource>";
            }
            // close the IoTService element
            str = str + "</IoTResources></IoTService>";
            return (str);
        }

        public string ApplicationServiceManagerService_GetServicesAtEndpoint(
            string endpoint)
        {
            Console.WriteLine("ApplicationServiceManagerService_GetServicesAtEndpoint(" + endpoint.ToString() + ")");
            //Notes:
            //Will also be exposed as a web service
            // Determine the WSDynamicEndpointGateway that is listening to the endpoint
            String xpath = "//*[IoT:dynamicWSEndpoint=" + XPathLiteral(endpoint) + "]";
            // Same result format as GetServicesXPath; XPathLiteral keeps the endpoint inside one
            // XPath string literal.
            return (ApplicationServiceManagerService_GetServicesXPath(xpath));
        }

        public string ApplicationServiceManagerService_GetServicesAtGateway(
            string gateway)
        {
            Console.WriteLine("ApplicationServiceManagerService_GetServicesAtGateway(" + gateway.ToString() + ")");
            //Notes:
            //Will also be exposed as a web service
            // Set the gateway at the device - same as "WSDynamicEndpointGatewayXPath"
            AddCustomFieldInDescription("gateway", gateway.ToString(), "IoT");
            // find the services of the devices attached to the gateway
            String xpath = "//*[IoT:gateway=" + XPathLiteral(gateway) + "]";
            // The gateway value is written into this device's description before the query runs.
            return (ApplicationServiceManagerService_GetServicesXPath(xpath));
        }
        public string ApplicationServiceManagerService_GetServicesForDevices(
            string devicexpath)
        {
            Console.WriteLine("ApplicationServiceManagerService_GetServicesForDevices(" + devicexpath.ToString() + ")");
            //Notes:
            //Will also be exposed as a web service
            // Set the devicexpath at the device
            AddCustomFieldInDescription("devicexpath", devicexpath.ToString(), "IoT");
            // request potential attached devices as discovered by a search
            string deviceservices = GetCustomFieldFromDescription("deviceservices", "IoT");
            // build return structure
            string str = "";
            try { str = deviceservices; }
            catch (Exception ex) { }

            return (str);
        }
        public string ApplicationServiceManagerService_GetServicesForIoTProperty(
            string IoTProperty,
            string UsageType)
        {
            Console.WriteLine("ApplicationServiceManagerService_GetServicesForIoTProperty(" + IoTProperty.ToString() + UsageType.ToString() + ")");
            //Notes:
            //Will also be exposed as a web service
            // Set the IoTProperty and UsageType at the device
            AddCustomFieldInDescription("IoTProperty", IoTProperty.ToString(), "IoT");
            // Both fields are stored before IoTPropertyServices is read back.
            AddCustomFieldInDescription("UsageType", UsageType.ToString(), "IoT");
            // request potential attached devices as discovered by a search
            string resourceservices = GetCustomFieldFromDescription("IoTPropertyServices", "IoT");
            // build return structure
            string str = "";
            try { str = resourceservices; }
            catch (Exception ex) { }

            return (str);
        }
        public string ApplicationServiceManagerService_GetServicesForResources(
            string resourcexpath)
        {
            Console.WriteLine("ApplicationServiceManagerService_GetServicesForResources(" + resourcexpath.ToString() + ")");
            //Notes:
            //Will also be exposed as a web service
            // Set the resourcexpath at the device
            AddCustomFieldInDescription("resourcexpath", resourcexpath.ToString(), "IoT");
            // request potential attached devices as discovered by a search
            string resourceservices = GetCustomFieldFromDescription("resourceservices", "IoT");
            // build return structure
            string str = "";
            try { str = resourceservices; }
            catch (Exception ex) { }

            return (str);
        }

        public string ApplicationServiceManagerService_GetServicesXPath(
            string xpath)
        {
            //Notes:
            //Will also be exposed as a web service
            string str = "<IoTServices>";
            // Result shape: <IoTServices><IoTDevice>[scpd]…</IoTDevice>…</IoTServices>; no match
            // gives "<IoTServices></IoTServices>".
            UPnPDevice[] devices = m_resourcecatalogue.GetIoTDevicesByXpath(xpath);
            // assume that all devices found are IoT devices, that is all the services listed are in the IoT device
            foreach (UPnPDevice device in devices)
            {
                // An exception inside one device closes its element and is swallowed so the
                // remaining devices are still processed.
                try
                {
                    str = str + "<IoTDevice>";
                    foreach (UPnPService serv in device.Services)
                    {
                        XmlDocument doc1 = null;
                        doc1 = GetXmlFromBytes(serv.GetSCPDXml());
                        // name() compares the qualified name, so an unprefixed scpd element
                        // matches even when it sits in a default namespace, with no namespace
                        // manager needed.
                        XmlNode rootNode = doc1.SelectSingleNode(".//*[name()='scpd']");
                        if (rootNode != null)
                        {
                            // build the endpoint for the service
                            String serviceName = GetServiceName(serv.ServiceID);
                            String endpoint = device.LocationURL + "services/" + serviceName;
                            // add an attribute endpoint to specify the location of the service
                            XmlAttribute attribute = doc1.CreateAttribute("IoT", "endpoint", "IoT");
                            attribute.Value = endpoint;
                            rootNode.Attributes.SetNamedItem(attribute);

                            // OuterXml carries the endpoint attribute and its namespace
                            // declaration with the element.
                            str = str + rootNode.OuterXml;
                        }
                    }
                    str = str + "</IoTDevice>";
                }
                catch (Exception ex) { str = str + "</IoTDevice>"; }
            }

            str = str + "</IoTServices>";
            return (str);
        }
        private static string XPathLiteral(string value)
        {
            // No single quote: wrap in single quotes, so abc gives 'abc' and an empty value gives
            // ''.
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            // Contains a single quote but no double quote: wrap in double quotes.
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            // Both quote kinds: split at each single quote, so a'b"c gives concat('a',"'",'b"c').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
        public string GetServiceName(string serviceid)
        {
            string res = serviceid;
            // serviceid: urn:schemas-upnp-org:service:mixin:1
            // Need to take this away urn:schemas-upnp-org:service: and 1
            // Then urn:schemas-upnp-org: 
            // Then the name of the service should be the latest part
            res = res.Replace("service:1", "");
            // Keeps the text after the last colon, after any "service:1" text is removed:
            // "urn:upnp-org:serviceId:mixin" gives "mixin"; a value with no colon comes back
            // unchanged.
            int lastcolon = res.LastIndexOf(":");
            if (lastcolon > -1)
                res = res.Substring(lastcolon + 1);
            return (res);
        }
    }
}
