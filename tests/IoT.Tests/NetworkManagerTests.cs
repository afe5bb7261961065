using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using IoT;
using NetworkManager;
using NetworkManagerStandIn;
using Web = NetworkManager.NetworkManager20WebReference;
using Xunit;

namespace IoT.Tests
{
    // Runs against the Network Manager stand-in on its real ports (9090, 8082), started per test; not
    // beside the "Program" collection, whose fixture runs the stand-in on the same ports.
    [CollectionDefinition("NetworkManager", DisableParallelization = true)]
    public class NetworkManagerCollection { }

    [Collection("NetworkManager")]
    public class NetworkManagerTests : IDisposable
    {
        const string Tunnel = "http://127.0.0.1:8082/SOAPTunneling/0/";
        /// <summary>
        /// The server is built here and started in the constructor; tests may replace it or set it
        /// to null.
        /// </summary>
        NetworkManagerServer nm = new NetworkManagerServer();

        public NetworkManagerTests() { nm.Start(); }

        /// <summary>
        /// The null check covers tests that stop the server themselves and clear the field.
        /// </summary>
        public void Dispose() { if (nm != null) nm.Stop(); }

        void RestartNetworkManager()
        {
            nm.Stop();
            // A new server instance starts with no registrations, which is what lets the renewal
            // test see a lost registration.
            nm = new NetworkManagerServer();
            nm.Start();
        }

        /// <summary>
        /// A unique description makes each Lookup match only the registrations made by the current
        /// test.
        /// </summary>
        static string NewDescription() { return "svc" + Guid.NewGuid().ToString("N"); }

        static string[] Lookup(string description)
        {
            // Returns the virtual address of every service whose description matches, or an empty
            // array when none does.
            return new Web.NetworkManager().getServiceByDescription(description).Select(r => r.virtualAddressAsString).ToArray();
        }

        [Fact]
        public void RegistrationIsFoundRenewedAfterRestartAndRemoved()
        {
            string description = NewDescription();
            var reg = new IoTNMRegistration("http://127.0.0.1:44441/ws", new[] { new Web.Part { key = "DESCRIPTION", value = description } });
            Assert.True(reg.RegisterServiceOnce());
            // The HID the registration keeps is the virtual address the Network Manager gave out.
            Assert.Equal(new[] { reg.HID }, Lookup(description));
            string first = reg.HID;

            RestartNetworkManager();
            Assert.Empty(Lookup(description));
            // The monitor checks once a minute; starting it runs its register-and-check round now.
            Assert.True(reg.RegistererServiceAndStartMonitoring());
            // Registering again after the restart yields a new address, and only that address is
            // found.
            Assert.NotEqual(first, reg.HID);
            Assert.Equal(new[] { reg.HID }, Lookup(description));

            reg.StopMonitoring();
            Assert.True(reg.UnregisterService());
            // Unregistering clears the HID as well as the registration.
            Assert.Null(reg.HID);
            Assert.Empty(Lookup(description));
        }

        [Fact]
        public void RegisterServiceOnceFailsWhileNoNetworkManagerRuns()
        {
            nm.Stop();
            nm = null;
            var reg = new IoTNMRegistration("http://127.0.0.1:44441/ws", new[] { new Web.Part { key = "DESCRIPTION", value = NewDescription() } });
            Assert.False(reg.RegisterServiceOnce());
            Assert.Null(reg.HID);
        }

        [Fact]
        public void DescriptionResolvesToTunnelUntilDeregistered()
        {
            string description = NewDescription();
            IIoTNetworkManager manager = NetworkManagerFactory.GetNetworkManager();
            string va = manager.RegisterWithDescription(description, "http://127.0.0.1:1/svc");
            Assert.Equal(new[] { va }, Lookup(description));
            // The endpoint is the tunnel base, then the virtual address, then "/0/"; for an
            // address va it is Tunnel + va + "/0/".
            Assert.Equal(Tunnel + va + "/0/", manager.GetEndpointForDescription(description));

            manager.DeRegisterDescription(description);
            Assert.Empty(Lookup(description));
            // With the registration gone the address part is empty, leaving Tunnel + "/0/".
            Assert.Equal(Tunnel + "/0/", manager.GetEndpointForDescription(description));
        }

        [Fact]
        public void OnlyTheRegisteringManagerDeregisters()
        {
            string description = NewDescription();
            string va = NetworkManagerFactory.GetNetworkManager().RegisterWithDescription(description, "http://127.0.0.1:1/svc");
            // A second manager from the factory does not remove the first one's registration, so
            // the address is still found.
            NetworkManagerFactory.GetNetworkManager().DeRegisterDescription(description);
            Assert.Equal(new[] { va }, Lookup(description));
        }

        [Fact]
        public void EntityAndPropertiesAreReadThroughTheTunnel()
        {
            string pid = "dev" + Guid.NewGuid().ToString("N");
            var entity = new IotEntity { Name = "bin" }.SetId(pid).AddProperty("temp").AddProperty("hum");
            // Only the "hum" property carries an observation (50) inside the entity itself.
            entity.Properties[1].Observations = new System.Collections.Generic.List<IotStateObservation> { new IotStateObservation { Value = "50" } };
            var fresh = new IotProperty { Id = "temp", Observations = new System.Collections.Generic.List<IotStateObservation> { new IotStateObservation { Value = "21" } } };

            using (var device = new Device())
            {
                device.Answers["/entity"] = Xml(entity);
                device.Answers["/entity/properties/temp"] = Xml(fresh);
                // A nil answer deserializes to null, so the proxy keeps the property it read with the entity.
                device.Answers["/entity/properties/hum"] = "<IotProperty xsi:nil=\"true\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />";
                IIoTNetworkManager manager = NetworkManagerFactory.GetNetworkManager();
                // The proxy finds the device through the description made from the pid plus
                // ".REST".
                manager.RegisterWithDescription(pid + ".REST", device.Url + "entity");

                IotEntityProxy proxy = manager.GetEntityProxy(pid);
                // "temp" comes from its own property answer (21), not from the entity read
                // earlier.
                Assert.Equal("21", proxy.GetCurrentProperty("temp").Observations.Single().Value);
                Assert.Equal("50", proxy.GetCurrentProperty("hum").Observations.Single().Value);
                // The proxy reads the entity first, then each property in turn, and makes no other
                // request.
                Assert.Equal(new[] { "/entity", "/entity/properties/temp", "/entity/properties/hum" }, device.Requests);
            }
        }

        [Fact]
        public void EntityProxyFailsForAnUnregisteredDevice()
        {
            // A pid with no registration fails the proxy's lookup with a WebException.
            Assert.Throws<WebException>(() => IotEntityProxy.GetEntityProxy("dev" + Guid.NewGuid().ToString("N")));
        }

        static string Xml<T>(T value)
        {
            var stream = new MemoryStream();
            new XmlSerializer(typeof(T)).Serialize(stream, value);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        // A device's REST endpoint on a free loopback port answering GETs (Accept: text/xml) from a table.
        class Device : IDisposable
        {
            public readonly System.Collections.Generic.Dictionary<string, string> Answers = new System.Collections.Generic.Dictionary<string, string>();
            public readonly System.Collections.Generic.List<string> Requests = new System.Collections.Generic.List<string>();
            public readonly string Url;
            readonly HttpListener listener = new HttpListener();
            readonly Thread loop;

            public Device()
            {
                // Binding to port 0 lets the OS choose a free port; the probe is stopped at once
                // so HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                listener.Prefixes.Add(Url);
                listener.Start();
                loop = new Thread(Serve);
                loop.Start();
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives and throws once the listener
                        // is closed, which ends the loop through the catch below.
                        HttpListenerContext context = listener.GetContext();
                        string path = context.Request.Url.AbsolutePath;
                        string answer;
                        // The lock guards the list while this thread adds to it.
                        lock (Requests) Requests.Add(path);
                        // A request is answered with 200 only when it accepts text/xml and its
                        // path is in Answers; anything else gets 404 with an empty body.
                        bool known = context.Request.AcceptTypes.Contains("text/xml") && Answers.TryGetValue(path, out answer);
                        byte[] body = Encoding.UTF8.GetBytes(known ? Answers[path] : "");
                        context.Response.StatusCode = known ? 200 : 404;
                        context.Response.ContentType = "text/xml";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { } // closed
            }

            public void Dispose()
            {
                // Closing the listener makes the blocked GetContext throw, and Join then waits for
                // the serving thread to exit.
                listener.Close();
                loop.Join();
            }
        }
    }
}
