/*
 * Runs end-to-end tests against the program's two UPnP devices. The resource manager answers on
 * port 44441 and the service manager on 44442, and both share one catalogue. A single
 * ProgramFixture, shared by every test class in the "Program" collection, starts the Network
 * Manager server and gives both devices the same catalogue before starting them. It then creates
 * each device's web service and rescans the catalogue so it lists both devices. Tests reach the
 * devices through plain HTTP GETs, hand-built SOAP envelopes and direct calls on the fixture's
 * objects, and can watch MQTT topics through a mosquitto_sub child process.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using OpenSource.UPnP;
using Xunit;

namespace IoT.Tests
{
    /// <summary>
    /// The program's two devices on their fixed ports, sharing one catalogue, as Program.Main joins them,
    /// registered at the Network Manager stand-in (RegisterInNetworkManager is true in the test config)
    /// and publishing to the MQTT broker on 127.0.0.1:1883.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        /// <summary>
        /// The program's IoT.Properties.Settings. In the test runner Mono reads them from no config file
        /// (lacking an entry assembly it looks for System.dll.config), so MQTT is turned on here, before
        /// the devices connect in their constructors.
        /// </summary>
        public static readonly SettingsBase Settings = (SettingsBase)typeof(IoTResource).Assembly.GetType("IoT.Properties.Settings").GetProperty("Default").GetValue(null);
        /// <summary>
        /// A static constructor runs before the first instance is built, so the setting is already
        /// true when the field initializers below construct the devices. The indexer only changes
        /// the in-memory value; nothing here saves it.
        /// </summary>
        static ProgramFixture() { Settings["SendMQTTEvents"] = true; }
        /// <summary>
        /// Started first in the constructor so it is already listening when the devices register.
        /// </summary>
        public NetworkManagerStandIn.NetworkManagerServer NetworkManager = new NetworkManagerStandIn.NetworkManagerServer();
        public IoTResourceCatalogue ResourceCatalogue = new IoTResourceCatalogue();
        /// <summary>
        /// The tests below find this device's second argument as the friendlyName on port 44441 and
        /// its first argument as the IoTresourceid matched by XPath searches.
        /// </summary>
        public OGCApplicationResourceManagerDevice ResourceManager = new OGCApplicationResourceManagerDevice("ApplicationIoTResourceManager", "OGCApplicationIoTResourceManager", "SyraLio", "urn:schemas-upnp-org:IoTdevice:OGCapplicationIoTresourcemanager:1");
        public ApplicationServiceManagerDevice ServiceManager = new ApplicationServiceManagerDevice("ApplicationServiceManager", "ApplicationServiceManager", "Vendor Labs", "urn:schemas-upnp-org:IoTdevice:applicationservicemanager:1");
        /// <summary>
        /// Hold the URLs that CreateWS returned in the constructor. A later restart discards the
        /// new return values, so these keep their first values.
        /// </summary>
        public string ResourceManagerWS, ServiceManagerWS;

        public ProgramFixture()
        {
            NetworkManager.Start();
            // Both devices get the same catalogue instance before Start, so a resource registered
            // through one device is visible through the other.
            ResourceManager.SetResourceCatalogue(ResourceCatalogue);
            ServiceManager.SetResourceCatalogue(ResourceCatalogue);
            ResourceManager.Start();
            ResourceManagerWS = ResourceManager.CreateWS();
            ServiceManager.Start();
            ServiceManagerWS = ServiceManager.CreateWS();
            // Runs after both devices are up, so the catalogue lists both endpoints; the first
            // test asserts both ports appear.
            ResourceCatalogue.Rescan();
        }

        public void Dispose()
        {
            // The devices stop before the Network Manager, so it is still answering while they
            // deregister.
            ResourceManager.Stop();
            ServiceManager.Stop();
            NetworkManager.Stop();
        }

        /// <summary>Starts mosquitto_sub on the topics for count messages or seconds, and returns once it is
        /// subscribed (its debug lines, line-buffered by stdbuf, tell).</summary>
        public static Process Subscribe(int count, int seconds, params string[] topics)
        {
            Process sub = Process.Start(new ProcessStartInfo("stdbuf", "-oL mosquitto_sub -h 127.0.0.1 -t " + string.Join(" -t ", topics) + " -v -d -C " + count + " -W " + seconds) { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            // Discards output up to the SUBACK line, so anything published afterwards is caught.
            // If the process ends first, ReadLine returns null and the process is returned anyway.
            while ((line = sub.StandardOutput.ReadLine()) != null && !line.Contains("SUBACK")) { }
            return sub;
        }

        /// <summary>The messages received, as "topic payload".</summary>
        public static string[] Received(Process sub)
        {
            // ReadToEnd blocks until mosquitto_sub exits, that is after -C messages or -W seconds.
            // Debug lines are mixed in, so only lines starting with "iot/" are kept.
            string[] lines = sub.StandardOutput.ReadToEnd().Split('\n');
            sub.WaitForExit();
            return lines.Where(l => l.StartsWith("iot/")).ToArray();
        }

        public static string Get(string url)
        {
            // DownloadString throws WebException when the server answers with an error status; the
            // outside-file check relies on this.
            using (WebClient client = new WebClient()) return client.DownloadString(url);
        }

        /// <summary>A SOAP call; returns the text of the response's first argument.</summary>
        public static string Soap(string url, string ns, string action, string args, string soapaction = null)
        {
            // args goes into the body unescaped, so callers pass ready XML whose elements use the
            // u: prefix bound here to ns.
            string body = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><u:" + action + " xmlns:u=\"" + ns + "\">" + args + "</u:" + action + "></s:Body></s:Envelope>";
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                // Without an explicit value the header is ns#action in quotes. For example
                // Catalogue("GetNumberOfIoTResources") sends
                // "urn:schemas-upnp-org:service:catalogueservice::1#GetNumberOfIoTResources". The
                // web-service calls pass their own action URI instead.
                client.Headers["SOAPACTION"] = "\"" + (soapaction ?? ns + "#" + action) + "\"";
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(client.UploadString(url, body));
                // local-name() ignores namespaces and selects the first child element of
                // <action>Response. InnerText turns escaped markup back into tags but drops the
                // tags of real child elements.
                XmlNode result = doc.SelectSingleNode("//*[local-name()='" + action + "Response']/*");
                return result == null ? "" : result.InnerText;
            }
        }

        public static string Catalogue(string action, string args = "")
        {
            // Every catalogue call goes to the resource manager's UPnP control URL on port 44441.
            return Soap("http://127.0.0.1:44441/upnp/catalogueservice/control", "urn:schemas-upnp-org:service:catalogueservice::1", action, args);
        }
    }

    /// <summary>
    /// Marks ProgramFixture as a collection fixture: xUnit builds one instance for all classes in
    /// the "Program" collection and disposes it after their last test. It also runs this collection
    /// alone rather than alongside other test collections.
    /// </summary>
    [CollectionDefinition("Program", DisableParallelization = true)]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    [Collection("Program")]
    public class ProgramTests
    {
        private readonly ProgramFixture program;

        public ProgramTests(ProgramFixture program) { this.program = program; }

        /// <summary>
        /// Port 44441 serves its own description, and the catalogue lists both devices. The
        /// /iotresources listing also carries the service manager's description, which the
        /// catalogue picked up during the fixture's Rescan.
        /// </summary>
        [Fact]
        public void DevicesServeTheirDescriptionsAndFindEachOther()
        {
            Assert.Contains("<friendlyName>OGCApplicationIoTResourceManager</friendlyName>", ProgramFixture.Get("http://127.0.0.1:44441/"));
            string endpoints = ProgramFixture.Catalogue("GetIoTResourcesEndpoints");
            Assert.Contains("http://127.0.0.1:44441/", endpoints);
            Assert.Contains("http://127.0.0.1:44442/", endpoints);
            Assert.Contains("<NumberOfIoTResources>", ProgramFixture.Catalogue("GetNumberOfIoTResources"));
            Assert.Contains("<friendlyName>ApplicationServiceManager</friendlyName>", ProgramFixture.Get("http://127.0.0.1:44441/iotresources"));
        }

        [Fact]
        public void ManualResourcesArePreloadedRegisteredAndDeregistered()
        {
            string manual = ProgramFixture.Catalogue("GetManualIoTResources");
            // bin1, bin2 and bin3 are listed as manual resources before any test registers
            // anything.
            foreach (string id in new[] { "bin1", "bin2", "bin3" }) Assert.Contains("<IoTresourceid>" + id + "</IoTresourceid>", manual);

            // Resolved from the test's working directory; the same file is registered by
            // RegistrationTests.
            string scpd = Path.GetFullPath(Path.Combine("resources", "bin2.xml"));
            string register = "http://127.0.0.1:44441/services/catalogue/actions/registerresource?scpd=" + scpd + "&restendpoint=http://127.0.0.1:44442/";
            Assert.StartsWith("<IoTresourceRegistered><IoTresourceid>http://127.0.0.1/bin2</IoTresourceid>", ProgramFixture.Get(register));
            Assert.StartsWith("<IoTresourceAlreadyRegistered>", ProgramFixture.Get(register));
            string deregister = "http://127.0.0.1:44441/services/catalogue/actions/deregisterresource?resourceid=";
            Assert.StartsWith("<IoTresourceDeRegistered>", ProgramFixture.Get(deregister + "http://127.0.0.1/bin2"));
            Assert.StartsWith("<IoTresourceDeRegisteredFailed>", ProgramFixture.Get(deregister + "http://127.0.0.1/bin2"));

            // A file outside the resource folder is not read, and a failed registration with location returns.
            string outside = Path.Combine(Path.GetTempPath(), "outside-bin2.xml");
            File.Copy(scpd, outside, true);
            // The copy is byte-identical, so only its location makes the request fail with an
            // error status.
            Assert.Throws<System.Net.WebException>(() => ProgramFixture.Get(register.Replace(scpd, outside)));
            File.Delete(outside);
            // The file was deleted just before, so this direct call gets a missing path under the
            // temp folder. Passing means only that it returned without throwing.
            program.ResourceManager.IoTCatalogueService_RegisterResourceWithLocation(outside, "http://127.0.0.1:44442/", Path.GetTempPath());
        }

        [Fact]
        public void XPathSearchAnswersMatchingDevicesAndManualResources()
        {
            // The XPath uses the IoT: prefix and selects a device id and a manual resource id
            // together. Matches come back with a default xmlns of "IoT", hence the exact strings
            // asserted.
            string found = ProgramFixture.Catalogue("GetIoTResourcesFromXpath", "<xpath>//IoT:IoTresourceid[.='ApplicationServiceManager' or .='bin3']</xpath>");
            Assert.Contains("<resourceendpoint xmlns=\"IoT\">http://127.0.0.1:44442/</resourceendpoint>", found);
            Assert.Contains("<IoTresourceid xmlns=\"IoT\">bin3</IoTresourceid>", found);
            Assert.DoesNotContain("<IoTresourceid xmlns=\"IoT\">bin1</IoTresourceid>", found);
            // The service manager's Match endpoint answers <nomatch /> when the XPath selects
            // nothing.
            Assert.Contains("<nomatch />", ProgramFixture.Get("http://127.0.0.1:44442/Match?xpath=//IoT:nosuchfield"));
        }

        [Fact]
        public void ChainedRestCallReachesTheResourceServices()
        {
            // The path continues past the resource id with services/applicationservicemanager, and
            // the answer describes that service at the service manager's port 44442.
            string result = ProgramFixture.Get("http://127.0.0.1:44441/iotresources/ApplicationServiceManager/services/applicationservicemanager");
            Assert.Contains("<endpoint>http://127.0.0.1:44442/services/applicationservicemanager</endpoint>", result);
            Assert.Contains("<name>GetServicesXPath</name>", result);
        }

        [Fact]
        public void ServiceManagerListsServicesOverUpnpAndItsWebService()
        {
            // Goes through the service manager's UPnP control URL and selects the resource manager
            // by its id. The result lists the resource manager's catalogue service with its
            // RegisterResource action.
            string services = ProgramFixture.Soap("http://127.0.0.1:44442/upnp/applicationservicemanagerservice/control", "urn:schemas-upnp-org:service:applicationservicemanagerservice::1", "GetServicesXPath", "<xpath>//IoT:IoTresourceid[.='ApplicationIoTResourceManager']</xpath>");
            Assert.Contains("IoT:endpoint=\"http://127.0.0.1:44441/services/catalogue\"", services);
            Assert.Contains("<name>RegisterResource</name>", services);

            string atendpoint = ProgramFixture.Soap(program.ServiceManagerWS, "http://tempuri.org/", "GetServicesAtEndpoint", "<u:endpoint>" + program.ResourceManagerWS + "</u:endpoint>",
                "http://tempuri.org/IIoTApplicationServiceManagerDevice_ApplicationServiceManagerServiceWSService/GetServicesAtEndpoint");
            Assert.Contains("IoT:endpoint=\"http://127.0.0.1:44441/services/OGCService\"", atendpoint);
            // The resource manager's UPnP action and its web-service operation must return exactly
            // the same endpoint string.
            Assert.Equal(ProgramFixture.Catalogue("GetIoTResourcesEndpoints"), ProgramFixture.Soap(program.ResourceManagerWS, "http://tempuri.org/", "GetIoTResourcesEndpoints", "",
                "http://tempuri.org/IApplicationDeviceManager/GetIoTResourcesEndpoints"));
        }

        [Fact]
        public void InvalidXPathLeavesTheCatalogueAsItWas()
        {
            // A malformed XPath gets an empty IoTServices element rather than a SOAP fault.
            Assert.Equal("<IoTServices></IoTServices>", ProgramFixture.Soap("http://127.0.0.1:44442/upnp/applicationservicemanagerservice/control", "urn:schemas-upnp-org:service:applicationservicemanagerservice::1", "GetServicesXPath", "<xpath>//IoT:Type[</xpath>"));
            // Checked after the bad query: neither device may have moved into the error list,
            // which must be exactly empty.
            program.ResourceCatalogue.CheckErrorDevices();
            Assert.Contains("http://127.0.0.1:44442/", ProgramFixture.Catalogue("GetIoTResourcesEndpoints"));
            Assert.Equal("<errorIoTResources></errorIoTResources>", ProgramFixture.Catalogue("GetErrorIoTResources"));
        }

        [Fact]
        public void UnreachableDeviceBecomesAnErrorResourceUntilRemoved()
        {
            UPnPDevice device = new UPnPDevice { FriendlyName = "Vanishing", DeviceURN = "urn:schemas-upnp-org:IoTdevice:test:1" };
            // LocationURL is read only after StartDevice, once the device is serving.
            device.StartDevice(0);
            program.ResourceCatalogue.Rescan();
            Assert.Contains(device.LocationURL, ProgramFixture.Catalogue("GetIoTResourcesEndpoints"));

            device.StopDevice();
            program.ResourceCatalogue.GetIoTDevicesByXpath("/*");
            program.ResourceCatalogue.CheckErrorDevices();
            Assert.Contains(device.LocationURL, ProgramFixture.Catalogue("GetErrorIoTResources"));
            Assert.DoesNotContain(device.LocationURL, ProgramFixture.Catalogue("GetIoTResourcesEndpoints"));
            // Emptying the error list keeps this device out of later catalogue queries in the
            // shared fixture.
            ProgramFixture.Catalogue("RemoveErrorIoTResources");
            Assert.DoesNotContain(device.LocationURL, ProgramFixture.Catalogue("GetErrorIoTResources"));
        }
    }
}
