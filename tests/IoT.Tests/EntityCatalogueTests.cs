/*
 * Tests the resource manager's entity catalogue actions and its REST views against the entity
 * mapping file the running program edits. Actions go out as SOAP calls through Entity, and their
 * results are checked three ways: the returned "1" or "0", XPath probes of the file reloaded by
 * InFile, and the REST answers from ProgramFixture.Get. The constructor snapshots the file's
 * bytes, and Dispose writes them back after every test. This lets each test add, change and delete
 * entities without leaving them for the next test.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Xml;
using Xunit;

namespace IoT.Tests
{
    /// <summary>
    /// The entity catalogue of the resource manager (port 44441) on the working copy of the entity
    /// mapping file; each test restores the file it found.
    /// </summary>
    [Collection("Program")]
    public class EntityCatalogueTests : IDisposable
    {
        private const string EntityFile = "IoTEntities.xml";
        /// <summary>
        /// Read when xUnit builds the class, which it does once per test, so each test restores the
        /// file exactly as that test found it.
        /// </summary>
        private readonly byte[] original = File.ReadAllBytes(EntityFile);

        /// <summary>
        /// The parameter is unused; taking it makes xUnit supply the Program collection's fixture
        /// before any test in this class runs.
        /// </summary>
        public EntityCatalogueTests(ProgramFixture program) { }

        public void Dispose() { File.WriteAllBytes(EntityFile, original); }

        /// <summary>An IoTEntityCatalogue action; args are name, value pairs.</summary>
        private static string Entity(string action, params string[] args)
        {
            StringBuilder xml = new StringBuilder();
            // Arguments are read as name, value pairs: ("IoTEntityId", "TestRoom") becomes
            // <IoTEntityId>TestRoom</IoTEntityId>. An odd count makes args[i + 1] throw. Values go
            // in unescaped, so callers pass markup already escaped, as the R&amp;D rename does.
            for (int i = 0; i < args.Length; i += 2) xml.Append("<" + args[i] + ">" + args[i + 1] + "</" + args[i] + ">");
            return ProgramFixture.Soap("http://127.0.0.1:44441/upnp/IoTEntityCatalogue/control", "urn:schemas-upnp-org:service:IoTEntityCatalogue::1", action, xml.ToString());
        }

        private static XmlNode InFile(string xpath)
        {
            XmlDocument doc = new XmlDocument();
            // The file is loaded fresh on each call, so a probe sees what the server has written
            // since the last action.
            doc.Load(EntityFile);
            // Returns null when nothing matches, which the delete checks use to prove a node is
            // gone.
            return doc.SelectSingleNode(xpath);
        }

        [Fact]
        public void ActionsEditTheFileAndNotifyTheBroker()
        {
            Process broker = ProgramFixture.Subscribe(5, 10, "iot/entity/#", "iot/association/#");
            Assert.Equal("1", Entity("AddIoTEntityAsChild", "ParentIoTEntityId", "Building1", "ChildIoTEntityId", "TestRoom", "IoTEntityFriendlyName", "Test room", "IoTEntityType", "room"));
            // An unknown parent makes the add fail with "0", and the broker list at the end holds
            // no message for it.
            Assert.Equal("0", Entity("AddIoTEntityAsChild", "ParentIoTEntityId", "NoSuchEntity", "ChildIoTEntityId", "Lost", "IoTEntityFriendlyName", "Lost", "IoTEntityType", "room"));
            Assert.Equal("1", Entity("AddIoTPropertyAsChild", "IoTEntityId", "TestRoom", "IoTPropertyId", "TestLight", "IoTPropertyFriendlyName", "Test light"));
            Assert.Equal("1", Entity("AddIoTResourceAsChild", "IoTPropertyId", "TestLight", "IoTResourceId", "TestBin", "IoTResourceEndPoint", "services"));
            // An empty endpoint is still accepted; this second resource exists only so that
            // deleting it can be checked later.
            Assert.Equal("1", Entity("AddIoTResourceAsChild", "IoTPropertyId", "TestLight", "IoTResourceId", "TestBin2", "IoTResourceEndPoint", ""));
            // The path pins the layout: the room nests under Building1, the id and friendly name
            // are attributes, the type is a child element, and resources sit under the property's
            // IoTValue/value.
            Assert.NotNull(InFile("/IoTEntity[@id='Building1']/IoTEntity[@id='TestRoom'][@friendlyName='Test room'][IoTEntityType='room']/IoTProperty[@id='TestLight']/IoTValue/value/IoTResource[@id='TestBin'][endpoint='services']"));

            Assert.Equal("1", Entity("UpdateIoTEntity", "IoTEntityId", "TestRoom", "IoTEntityFriendlyName", "Office", "IoTEntityType", "office"));
            Assert.Equal("1", Entity("UpdateIoTProperty", "IoTPropertyId", "TestLight", "IoTPropertyFriendlyName", "Lux"));
            Assert.Equal("1", Entity("UpdateIoTResource", "IoTResourceId", "TestBin", "IoTResourceEndPoint", "x"));
            Assert.Equal("0", Entity("UpdateIoTResource", "IoTResourceId", "NoSuchResource", "IoTResourceEndPoint", "x"));
            Assert.NotNull(InFile("//IoTEntity[@id='TestRoom'][@friendlyName='Office'][IoTEntityType='office']/IoTProperty[@friendlyName='Lux']/IoTValue/value/IoTResource[@id='TestBin'][endpoint='x']"));
            // The REST view of one entity lists its child entities and properties by id and
            // friendly name only, with no resources or types.
            Assert.Equal("<IoTEntity><IoTEntity><id>TestRoom</id><friendlyName>Office</friendlyName></IoTEntity><IoTProperty><id>TestLight</id><friendlyName>Lux</friendlyName></IoTProperty></IoTEntity>",
                ProgramFixture.Get("http://127.0.0.1:44441/iotentities/TestRoom"));

            // Deletes run from the innermost node out (resource, property, entity), and each is
            // checked in the file before the next.
            Assert.Equal("1", Entity("DeleteIoTResource", "IoTResourceId", "TestBin2"));
            Assert.Null(InFile("//IoTResource[@id='TestBin2']"));
            Assert.Equal("1", Entity("DeleteIoTProperty", "IoTPropertyId", "TestLight"));
            Assert.Null(InFile("//IoTProperty[@id='TestLight']"));
            Assert.Equal("1", Entity("DeleteIoTEntity", "IoTEntityId", "TestRoom"));
            // A second delete of the same entity finds nothing and answers "0".
            Assert.Equal("0", Entity("DeleteIoTEntity", "IoTEntityId", "TestRoom"));
            Assert.Equal("<error>TestRoom not found</error>", ProgramFixture.Get("http://127.0.0.1:44441/iotentities/TestRoom"));
            Assert.True(Guid.TryParse(Entity("CreateNewID"), out _));

            // The broker must have received exactly these messages, in this order; no other action
            // in this test may publish.
            Assert.Equal(new[] {
                "iot/entity/new {\"entity id\":\"TestRoom\",\"friendly name\":\"Test room\",\"type\":\"room\"}",
                "iot/association/new {\"description\":\"Test light\",\"entity id\":\"TestRoom\",\"resource id\":\"TestBin\"}",
                "iot/association/new {\"description\":\"Test light\",\"entity id\":\"TestRoom\",\"resource id\":\"TestBin2\"}",
                "iot/association/obsolete {\"entity id\":\"TestRoom\",\"resource id\":\"TestBin\"}",
                "iot/entity/removed {\"entity id\":\"TestRoom\"}" }, ProgramFixture.Received(broker));
        }

        [Fact]
        public void PropertyGivenAResourceIsReadFromThatResource()
        {
            Assert.Equal("1", Entity("AddIoTPropertyAsChild", "IoTEntityId", "Building1", "IoTPropertyId", "TestServices", "IoTPropertyFriendlyName", "Services"));
            // The resource's endpoint is a path on the program itself, so reading the property
            // below fetches that service's own description.
            Assert.Equal("1", Entity("AddIoTResourceAsChild", "IoTPropertyId", "TestServices", "IoTResourceId", "ApplicationServiceManager", "IoTResourceEndPoint", "services/applicationservicemanager"));
            string value = ProgramFixture.Get("http://127.0.0.1:44441/iotentities/Building1/iotproperties/TestServices");
            // The property's value holds what the resource returned, which contains the
            // GetServicesXPath action name.
            Assert.Contains("<IoTValue><value>", value);
            Assert.Contains("<name>GetServicesXPath</name>", value);
        }

        [Fact]
        public void EntitiesAreBrowsedOverRestAndUpnp()
        {
            Assert.Equal("1", Entity("AddIoTEntityAsChild", "ParentIoTEntityId", "Building1", "ChildIoTEntityId", "TestWing", "IoTEntityFriendlyName", "Test wing", "IoTEntityType", "wing"));
            const string building = "<IoTEntity><id>Building1</id><friendlyName>Building 1</friendlyName></IoTEntity>";
            const string wing = "<IoTEntity><id>TestWing</id><friendlyName>Test wing</friendlyName></IoTEntity>";
            string rest = "http://127.0.0.1:44441/iotentities";

            // The top-level list names only Building1; the wing added under it does not appear at
            // this level.
            Assert.Equal("<IoTEntities>" + building + "</IoTEntities>", ProgramFixture.Get(rest));
            Assert.Contains("<IoTProperty><id>Temperature</id><friendlyName>Temperature</friendlyName></IoTProperty>", ProgramFixture.Get(rest + "/Building1"));
            Assert.Equal("<IoTEntity>" + building + "<IoTEntities>" + wing + "</IoTEntities></IoTEntity>", ProgramFixture.Get(rest + "/Building1/iotentities"));
            Assert.Equal("<IoTEntity>" + building + "<IoTEntity>" + wing + "</IoTEntity></IoTEntity>", ProgramFixture.Get(rest + "/Building1/iotentities/TestWing"));
            Assert.Contains("<IoTValue><value>21</value></IoTValue>", ProgramFixture.Get(rest + "/Building1/iotproperties/Temperature"));
            Assert.Contains("<friendlyName>ApplicationServiceManager</friendlyName>", ProgramFixture.Get(rest + "/Building1/iotproperties/ServiceManager"));
            Assert.Equal("<error>NoSuchEntity not found</error>", ProgramFixture.Get(rest + "/NoSuchEntity"));

            // The "deep" flag picks the depth: with 1 the answer includes the child wing, and with
            // 0 it holds only the building and its own properties such as Temperature.
            string deep = Entity("GetIoTEntities", "xpath", "//IoTEntity[@id='Building1']", "deep", "1");
            string flat = Entity("GetIoTEntities", "xpath", "//IoTEntity[@id='Building1']", "deep", "0");
            Assert.StartsWith("<IoTEntities><IoTEntity id=\"Building1\"", deep);
            Assert.Contains("id=\"TestWing\"", deep);
            Assert.DoesNotContain("id=\"TestWing\"", flat);
            Assert.Contains("id=\"Temperature\"", flat);

            // Names are escaped, and a missing property leaves the answer well formed.
            Assert.Equal("1", Entity("UpdateIoTEntity", "IoTEntityId", "TestWing", "IoTEntityFriendlyName", "R&amp;D wing", "IoTEntityType", "wing"));
            Assert.Contains("<friendlyName>R&amp;D wing</friendlyName>", ProgramFixture.Get(rest + "/Building1/iotentities"));
            // LoadXml throws on malformed text, so this line fails the test if the answer for a
            // missing property is not well formed.
            new XmlDocument().LoadXml(ProgramFixture.Get(rest + "/Building1/iotproperties/NoSuchProperty"));
            Assert.Equal("1", Entity("DeleteIoTEntity", "IoTEntityId", "TestWing"));
        }
    }

}
