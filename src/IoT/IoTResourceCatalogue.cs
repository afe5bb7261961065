using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using OpenSource.UPnP;

namespace IoT
{
    /// <summary>
    /// Catalogue of the UPnP IoT devices (device type urn:schemas-upnp-org:IoTdevice:*) found by
    /// SSDP search, grouped by their gateway custom field. A device whose description or SCPD
    /// cannot be read is marked failing, and CheckErrorDevices moves it to the error resources.
    /// </summary>
    public class IoTResourceCatalogue
    {
        private const string IoTDeviceType = "urn:schemas-upnp-org:IoTdevice:";
        private const int SearchTimeout = 1000;
        private const int RescanPeriod = 10000;

        private readonly Dictionary<string, UPnPDevice> m_devices = new Dictionary<string, UPnPDevice>();
        private readonly Dictionary<string, string> m_failing = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_errordevices = new Dictionary<string, string>();
        private readonly object m_lock = new object();
        private ApplicationResourceManagerDevice m_resourcemanager;
        private string m_dacendpoint = "";
        private Timer m_rescantimer;

        /// <summary>
        /// Searches for devices now and then every ten seconds in the background.
        /// </summary>
        public IoTResourceCatalogue()
        {
            m_rescantimer = new Timer(delegate { Rescan(); }, null, 0, RescanPeriod);
        }

        public void SetApplicationResourceManager(ApplicationResourceManagerDevice resourcemanager)
        {
            m_resourcemanager = resourcemanager;
        }

        /// <summary>
        /// The web service endpoint (DAC endpoint) of the resource manager using this catalogue.
        /// </summary>
        public void SetDACEndpoint(string endpoint)
        {
            m_dacendpoint = endpoint;
        }

        /// <summary>
        /// Searches for IoT devices and reads the description and SCPDs of each one not known yet.
        /// </summary>
        public void Rescan()
        {
            foreach (string location in UPnPSearch.Search("ssdp:all", SearchTimeout))
            {
                lock (m_lock)
                {
                    if (m_devices.ContainsKey(location) || m_errordevices.ContainsKey(location)) continue;
                }
                try
                {
                    UPnPDevice device = UPnPDevice.FromLocation(location);
                    if (device.DeviceURN == null || !device.DeviceURN.StartsWith(IoTDeviceType)) continue;
                    foreach (UPnPService service in device.Services)
                        IoTResource.GetXmlFromBytes(service.GetSCPDXml());
                    lock (m_lock) m_devices[location] = device;
                }
                catch (Exception e)
                {
                    lock (m_lock) m_failing[location] = e.Message;
                }
            }
        }

        /// <summary>
        /// Forgets every device and error resource and searches again.
        /// </summary>
        public void RestartCatalogue()
        {
            lock (m_lock)
            {
                m_devices.Clear();
                m_failing.Clear();
                m_errordevices.Clear();
            }
            Rescan();
        }

        /// <summary>
        /// Moves the devices that failed to the error resources.
        /// </summary>
        public void CheckErrorDevices()
        {
            lock (m_lock)
            {
                foreach (KeyValuePair<string, string> failing in m_failing)
                {
                    m_devices.Remove(failing.Key);
                    m_errordevices[failing.Key] = failing.Value;
                }
                m_failing.Clear();
            }
        }

        public void RemoveErrorIoTResources()
        {
            lock (m_lock) m_errordevices.Clear();
        }

        public string GetErrorResourcesEndpoints()
        {
            StringBuilder result = new StringBuilder("<errorIoTResources>");
            lock (m_lock)
                foreach (KeyValuePair<string, string> error in m_errordevices)
                    result.Append("<IoTResource><endpoint>" + Escape(error.Key) + "</endpoint><error>" + Escape(error.Value) + "</error></IoTResource>");
            return result.Append("</errorIoTResources>").ToString();
        }

        public UPnPDevice[] GetIoTResources()
        {
            lock (m_lock) return m_devices.Values.ToArray();
        }

        /// <summary>
        /// The number of discovered devices plus the resources registered by hand at the resource manager.
        /// </summary>
        public string GetNumberOfIoTResources()
        {
            int manual = m_resourcemanager == null ? 0 : m_resourcemanager.m_manualendpoints.Count;
            return (GetIoTResources().Length + manual).ToString();
        }

        public string GetAllGateways()
        {
            StringBuilder result = new StringBuilder("<gateways>");
            foreach (string gateway in GetIoTResources().Select(d => d.GetCustomFieldFromDescription("gateway", "IoT")).Where(g => g != null).Distinct())
                result.Append("<gateway>" + Escape(gateway) + "</gateway>");
            return result.Append("</gateways>").ToString();
        }

        /// <summary>
        /// The descriptions of the devices at a gateway.
        /// </summary>
        public string GetIoTDevices(string gateway)
        {
            StringBuilder result = new StringBuilder("<IoTResources>");
            foreach (UPnPDevice device in GetIoTResources())
                if (device.GetCustomFieldFromDescription("gateway", "IoT") == gateway)
                    result.Append(GetDescription(device).DocumentElement.OuterXml);
            return result.Append("</IoTResources>").ToString();
        }

        public string GetIoTResourcesEndpoints()
        {
            StringBuilder result = new StringBuilder("<IoTResourceEndpoints>");
            foreach (UPnPDevice device in GetIoTResources())
                result.Append("<endpoint>" + Escape(device.LocationURL) + "</endpoint>");
            return result.Append("</IoTResourceEndpoints>").ToString();
        }

        public string GetIoTResourcesFriendlyName()
        {
            StringBuilder result = new StringBuilder("<IoTResources>");
            foreach (UPnPDevice device in GetIoTResources())
                result.Append("<IoTResource><IoTresourceid>" + Escape(device.GetCustomFieldFromDescription("IoTresourceid", "IoT")) + "</IoTresourceid><friendlyName>" + Escape(device.FriendlyName) + "</friendlyName></IoTResource>");
            return result.Append("</IoTResources>").ToString();
        }

        /// <summary>
        /// The description of the device with this IoTresourceid, UDN or friendly name; "" if none.
        /// </summary>
        public string GetIoTResource(string resourceid)
        {
            UPnPDevice device = FindDevice(resourceid);
            return device == null ? "" : GetDescription(device).DocumentElement.OuterXml;
        }

        /// <summary>
        /// The location of the device with this IoTresourceid, UDN or friendly name; "" if none.
        /// </summary>
        public string GetIoTResourceEndpoint(string resourceid)
        {
            UPnPDevice device = FindDevice(resourceid);
            return device == null ? "" : device.LocationURL;
        }

        /// <summary>
        /// The devices whose description matches the XPath (prefixes IoT and upnp).
        /// </summary>
        public UPnPDevice[] GetIoTDevicesByXpath(string xpath)
        {
            List<UPnPDevice> result = new List<UPnPDevice>();
            foreach (UPnPDevice device in GetIoTResources())
            {
                XmlDocument doc = null;
                try
                {
                    doc = GetDescription(device);
                    if (doc.SelectSingleNode(xpath, IoTResource.GetIoTNameSpaceManager(doc)) != null) result.Add(device);
                }
                catch (Exception e)
                {
                    // Only a device whose description can't be read is failing; an invalid XPath matches none.
                    if (doc == null) lock (m_lock) m_failing[device.LocationURL] = e.Message;
                }
            }
            return result.ToArray();
        }

        public UPnPDevice GetIoTDeviceByUDN(string udn)
        {
            return GetIoTResources().FirstOrDefault(d => d.UniqueDeviceName == udn || "uuid:" + d.UniqueDeviceName == udn);
        }

        public UPnPDevice GetIoTDeviceByFriendlyName(string name)
        {
            return GetIoTResources().FirstOrDefault(d => d.FriendlyName == name);
        }

        /// <summary>
        /// The device whose HID custom field is this; if none and rescan is set, searches again first.
        /// </summary>
        public UPnPDevice GetIoTDeviceByHID(string hid, bool rescan)
        {
            return FindByField("HID", hid, rescan);
        }

        /// <summary>
        /// The device whose IoTresourceid custom field is this; if none and rescan is set, searches again first.
        /// </summary>
        public UPnPDevice GetIoTDeviceByIoTUDN(string iotudn, bool rescan)
        {
            return FindByField("IoTresourceid", iotudn, rescan);
        }

        private UPnPDevice FindByField(string field, string value, bool rescan)
        {
            UPnPDevice device = GetIoTResources().FirstOrDefault(d => d.GetCustomFieldFromDescription(field, "IoT") == value);
            if (device == null && rescan)
            {
                Rescan();
                device = GetIoTResources().FirstOrDefault(d => d.GetCustomFieldFromDescription(field, "IoT") == value);
            }
            return device;
        }

        private UPnPDevice FindDevice(string resourceid)
        {
            return FindByField("IoTresourceid", resourceid, false) ?? GetIoTDeviceByUDN(resourceid) ?? GetIoTDeviceByFriendlyName(resourceid);
        }

        private static XmlDocument GetDescription(UPnPDevice device)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(device.LocationURL);
            return doc;
        }

        private static string Escape(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? "");
        }
    }
}
