/*
 * Checks, on the shared ProgramFixture, that each device's web service can be looked up at the
 * Network Manager by description, is gone while the devices are stopped, and comes back once after
 * a restart. Registering and deregistering a manual resource must publish two MQTT messages, and
 * publish nothing while SendMQTTEvents is false. Lookups go through the Network Manager web
 * reference client, and MQTT traffic is read with the fixture's mosquitto_sub helpers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Web = NetworkManager.NetworkManager20WebReference;
using Xunit;

namespace IoT.Tests
{
    // The devices' registration at the Network Manager stand-in and their MQTT notifications on the
    // broker at 127.0.0.1:1883 (mosquitto; .ci/run starts it), both turned on for the ProgramFixture.
    [Collection("Program")]
    public class RegistrationTests
    {
        /// <summary>
        /// Looked up as they stand; each must match exactly one registration.
        /// </summary>
        static readonly string[] Descriptions = { "OGCApplicationIoTResourceManager:StaticWS", "ApplicationServiceManager:StaticWS" };
        const string Actions = "http://127.0.0.1:44441/services/catalogue/actions/";
        private readonly ProgramFixture program;

        public RegistrationTests(ProgramFixture program) { this.program = program; }

        static Web.Registration[] Lookup(string description)
        {
            return new Web.NetworkManager().getServiceByDescription(description);
        }

        [Fact]
        public void DevicesRegisterTheirWebServicesUntilStopped()
        {
            foreach (string description in Descriptions)
                Assert.Equal("urn:schemas-upnp-org:service:LinkSmart:iotresourecemanager::1", Lookup(description).Single().attributes.Single(p => p.key == "SID").value);

            program.ResourceManager.Stop();
            program.ServiceManager.Stop();
            try
            {
                foreach (string description in Descriptions) Assert.Empty(Lookup(description));
            }
            finally
            {
                // Runs in finally so the devices are back for the other tests even if the empty
                // check fails. CreateWS return values are discarded, so the fixture's WS fields
                // keep their first values.
                program.ResourceManager.Start();
                program.ResourceManager.CreateWS();
                program.ServiceManager.Start();
                program.ServiceManager.CreateWS();
            }
            // After the restart each description again has exactly one registration, not a
            // duplicate.
            foreach (string description in Descriptions) Assert.Single(Lookup(description));
        }

        static void RegisterAndDeregisterBin2()
        {
            string scpd = Path.GetFullPath(Path.Combine("resources", "bin2.xml"));
            // Works only while bin2 is unregistered; every test that registers it deregisters it
            // again.
            Assert.StartsWith("<IoTresourceRegistered>", ProgramFixture.Get(Actions + "registerresource?scpd=" + scpd + "&restendpoint=http://127.0.0.1:44442/"));
            Assert.StartsWith("<IoTresourceDeRegistered>", ProgramFixture.Get(Actions + "deregisterresource?resourceid=http://127.0.0.1/bin2"));
        }

        [Fact]
        public void RegisterAndDeregisterPublishTheirNotifications()
        {
            // Subscribes before acting so neither message is missed; Received then returns after
            // two messages or 10 s.
            Process sub = ProgramFixture.Subscribe(2, 10, "iot/resource/#");
            RegisterAndDeregisterBin2();
            // The payloads are JSON with escaped slashes, and "new" must arrive before "removed".
            Assert.Equal(new[] {
                "iot/resource/new {\"friendly name\":\"WasteBin bin2\",\"resource id\":\"http:\\/\\/127.0.0.1\\/bin2\",\"type\":[\"wastebin\"]}",
                "iot/resource/removed {\"resource id\":\"http:\\/\\/127.0.0.1\\/bin2\"}" }, ProgramFixture.Received(sub));
        }

        [Fact]
        public void NothingIsPublishedWhileSendMQTTEventsIsOff()
        {
            // The setting is read at each send; the fixture's connected clients stay.
            Process sub = ProgramFixture.Subscribe(1, 2, "iot/resource/#");
            ProgramFixture.Settings["SendMQTTEvents"] = false;
            try
            {
                RegisterAndDeregisterBin2();
            }
            finally
            {
                // Restored in finally so later tests still publish even if registration fails.
                ProgramFixture.Settings["SendMQTTEvents"] = true;
            }
            Assert.Empty(ProgramFixture.Received(sub));
        }
    }
}
