using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using OgcStoreStandIn;
using Xunit;

namespace IoT.Tests
{
    // The OGC jobs (J10-J13) on the program's preloaded resources bin1..bin3 (postal codes
    // 20131/20131/20145, fill levels 72/35/55, bin1 and bin2 115 m apart, bin3 3 km away), with
    // the OGC store stand-in on 127.0.0.1:8090 (remoteogcstorageendpoint) holding newer fill levels.
    [Collection("Program")]
    public class OgcTests : IDisposable
    {
        const string OgcService = "urn:schemas-upnp-org:service:OGCService::1";
        readonly ProgramFixture program;
        readonly string observations = Path.GetTempFileName();
        readonly OgcStoreServer store;
        readonly CultureInfo previous = CultureInfo.DefaultThreadCurrentCulture;

        public OgcTests(ProgramFixture program)
        {
            this.program = program;
            // The devices answer each request on a new thread: it takes this culture.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("sv-SE");
            // Each line is the resource and property, a time, and a value. bin1 has two readings,
            // and the filters expect its newer one, 81.5, to be used rather than 72.
            File.WriteAllLines(observations, new[] { "bin1_fillLevel;2026-12-02T08:00:00;81.5", "bin1_fillLevel;2026-12-01T10:00:00;72",
                "bin2_fillLevel;2026-12-02T08:30:00;64.5", "bin3_fillLevel;2026-12-02T07:45:00;40.25" });
            store = new OgcStoreServer(8090, observations);
            store.Start();
        }

        public void Dispose()
        {
            store.Stop();
            File.Delete(observations);
            CultureInfo.DefaultThreadCurrentCulture = previous;
        }

        static string Things(string qualifiers)
        {
            return ProgramFixture.Get("http://127.0.0.1:44441/ogc/things?" + qualifiers);
        }

        static string Ids(string answer)
        {
            // Collects the binN part of each "id":"thing_binN" and sorts it; an answer naming
            // thing_bin2 and then thing_bin1 gives "bin1,bin2".
            return string.Join(",", Regex.Matches(answer, "\"id\":\"thing_(bin\\d)\"").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(s => s));
        }

        static string OgcSoap(string action, string searchpattern)
        {
            // The pattern is escaped because patterns may hold markup such as <e>; a null pattern
            // sends an action with no arguments.
            return ProgramFixture.Soap("http://127.0.0.1:44441/upnp/OGCService/control", OgcService, action,
                searchpattern == null ? "" : "<searchpattern>" + System.Security.SecurityElement.Escape(searchpattern) + "</searchpattern>");
        }

        [Fact]
        public void FilterSeesTheFillLevelsTheStoreGaveAtTheLastQuery()
        {
            Assert.Equal(3, Regex.Matches(ProgramFixture.Get("http://127.0.0.1:44441/ogc/things"), "<thing><id>WasteBin_").Count);

            Assert.Equal("bin1,bin2,bin3", Ids(Things("$filter=")));
            // These are the store's newest values, not the preloaded ones: bin1 at 81.5 and bin2
            // at 64.5 exceed 60, while bin3 at 40.25 does not.
            Assert.Equal("bin1,bin2", Ids(Things("$filter=fillLevel gt 60")));

            // The appended reading is picked up by the next query; it raises bin3 to 90.75.
            File.AppendAllText(observations, "bin3_fillLevel;2026-12-03T09:00:00;90.75\n");
            Assert.Contains("\"ResultValue\":\"90.75\",\"Time\":\"2026-12-03T09:00:00\"", Things("$filter=thingid eq 'thing_bin3'"));
            // ge includes equality, so bin1 at exactly 81.5 matches along with bin3 at 90.75.
            Assert.Equal("bin1,bin3", Ids(Things("$filter=fillLevel ge 81.5")));
        }

        [Fact]
        public void FilterOperatorsSelectTheMatchingThings()
        {
            var cases = new Dictionary<string, string>
            {
                { "postalcode eq '20131'", "bin1,bin2" },
                { "postalcode ne '20131'", "bin3" },
                { "postalcode eq '20131'&$select=id", "bin1,bin2" },
                { "postalcode lt 20140.5", "bin1,bin2" },
                { "address startswith 'Corso'", "bin3" },
                { "entityid endswith 'bin2'", "bin2" },
                { "address contains 'Roma' and postalcode le 20131", "bin1,bin2" },
                { "location geo.distance '500 45.4642 9.19'", "bin1,bin2" },
            };
            // Each failure is reported with its filter text. The "lt 20140.5" case compares postal
            // codes as numbers: 20131 is below the limit and 20145 is not.
            foreach (var c in cases) Assert.True(c.Value == Ids(Things("$filter=" + c.Key)), c.Key);
            // A property with no index finds nothing.
            Assert.Contains("{\"Thing\":[]", Things("$filter=nosuchindex eq 5"));
        }

        [Fact]
        public void GetThingsSearchesAnIndexAndOptionallyTheDescriptions()
        {
            // The comma-separated fields are index, operator, value, type, an XPath filter and the
            // output. An output holding $_$_$ acts as a template that wraps each hit.
            string hits = OgcSoap("GetThings", "entityid,startswith,WasteBin_P,string,,<e>$_$_$</e>");
            Assert.Contains("<numberofhits>1</numberofhits><e>WasteBin_Plastica_bin2</e></IoTResources>", hits);
            // Both bins with postal code 20131 match the index, but the XPath filter keeps only
            // bin2, whose preloaded fill level is 35.
            string matched = OgcSoap("GetThings", "postalcode,=,20131,string,//IoT:filllevel[.=35],//IoT:IoTresourceid");
            Assert.Contains("<numberofhits>1</numberofhits><thing><IoTresourceid xmlns=\"IoT\">bin2</IoTresourceid></thing>", matched);
            // A 200 m radius around the given point holds two bins.
            string near = OgcSoap("GetThings", "location,within,200 45.4642 9.19,location,,<l>$_$_$</l>");
            Assert.Contains("<numberofhits>2</numberofhits>", near);
            Assert.Contains("<l>45.4650 9.1910</l>", near);
        }

        [Fact]
        public void GetThingsListsTheReadableHitsBesideTheErrors()
        {
            // The unclosed bracket makes the XPath invalid, so an IoTError follows the hit count.
            Assert.Contains("</numberofhits><IoTError>", OgcSoap("GetThings", "postalcode,=,20131,string,//IoT:filllevel[,//IoT:IoTresourceid"));

            var endpoints = program.ResourceManager.m_manualendpoints;
            string[] bin1 = endpoints["bin1"];
            // Pointing bin1 at a file that does not exist makes it unreadable while bin2 stays
            // readable; the finally block puts the real entry back.
            endpoints["bin1"] = new[] { Path.Combine(Path.GetTempPath(), "removed-bin1.xml"), bin1[1] };
            try
            {
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(OgcSoap("GetThings", "postalcode,=,20131,string,//IoT:IoTresourceid,//IoT:IoTresourceid"));
                Assert.Equal("1", doc.SelectSingleNode("/IoTResources/numberofhits").InnerText);
                Assert.Equal("bin2", doc.SelectSingleNode("/IoTResources/thing").InnerText);
                // The error names the path that could not be read.
                Assert.Contains("removed-bin1.xml", doc.SelectSingleNode("/IoTResources/IoTError/IoTResource").InnerText);
            }
            finally { endpoints["bin1"] = bin1; }
        }

        [Fact]
        public void CompareValueReadsDatesAndDecimalCommaNumbers()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // CompareValue runs on this test thread, so this thread's culture is also switched to
            // Swedish.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("sv-SE");
            try
            {
                var rm = program.ResourceManager;
                Assert.True(rm.CompareValue("2026-12-01", "before", "2026-12-02", "date"));
                Assert.False(rm.CompareValue("2026-12-01", "after", "2026-12-02", "date"));
                // Under the Swedish culture the values must still compare as numbers: 45.5 >
                // 45.25.
                Assert.True(rm.CompareValue("45.5", ">", "45.25", "string"));
                Assert.False(rm.CompareValue("45.5", "<=", "45.25", "string"));
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void GetDataStreamsAnswersEveryThingWithItsLatestValue()
        {
            string streams = OgcSoap("GetDataStreams", "$filter=postalcode eq '20131'");
            Assert.Equal("bin1,bin2", Ids(streams));
            // The answer is comma-separated JSON objects, so wrapping it in brackets must parse as
            // an array of two.
            Assert.Equal(2, Newtonsoft.Json.Linq.JArray.Parse("[" + streams + "]").Count);
            Assert.Contains("\"ResultValue\":\"64.5\"", streams);
            // A filter on an index that does not exist answers with empty text, not an empty list.
            Assert.Equal("", OgcSoap("GetDataStreams", "$filter=nosuchindex eq 5"));
            Assert.Equal("", OgcSoap("GetCapabilities", null));
            foreach (string action in new[] { "GetFeatureOfInterest", "GetObservableProperty", "GetObservation", "GetSensors" })
                Assert.Equal("", OgcSoap(action, "$filter="));
        }

        static string Count(IOGCLocalStorageManager db, string table, string where)
        {
            // The first column of the first row holds the count.
            return db.GetIoTResourceMetaData("SELECT count(*) AS n, 0 AS z FROM " + table + where)[0][0];
        }

        [Fact]
        public void DatabaseModeSavesTheThingAndItsFilterFindsTheResource()
        {
            Directory.CreateDirectory("testdb");
            var rm = program.ResourceManager;
            // The fixture's storage manager is kept so that the finally block can put it back
            // after the test's own SQLite store is used.
            IOGCLocalStorageManager fixturestore = rm.m_ogcstoragemanager;
            // A unique database name keeps each run's tables apart.
            var db = new StorageManagerSqliteImplementation("ogc" + Guid.NewGuid().ToString("N"));
            rm.m_ogcstoragemanager = db;
            try
            {
                // What registering bin3 does with useogcdatabase=yes, then what the start does.
                JsonConvert.DeserializeObject<Thing>(rm.GetOGCIoTResourceAsOGC("bin3")).Save(db);
                rm.AddManualResourceToDB("bin3", "fillingLevel", "WasteBin_Carta_bin3", "45.4800 9.1600", "20145", "Corso Sempione 40", "thing_bin3", "Waste bin bin3", "", "", "");
                db.CreateOGCIndexes();

                // The thing's three datastreams (fill level, address, postal code) each with its property.
                foreach (string table in new[] { "Things", "Datastreams", "Properties", "Locations", "IoTResources", "IoTEntities" })
                    Assert.Equal(table == "Datastreams" || table == "Properties" ? "3" : "1", Count(db, table, ""));
                // Building the indexes must create six whose names start with IDX.
                Assert.Equal("6", Count(db, "sqlite_master", " WHERE type = 'index' AND name LIKE 'IDX%'"));

                // Each result row holds the resource id first and the thing's JSON second.
                List<string[]> found = rm.GetIoTResourceIdFromQuery("Postalcode eq '20145' and Subtype eq 'Carta'");
                Assert.Equal("bin3", Assert.Single(found)[0]);
                Assert.Contains("\"id\":\"thing_bin3\"", found[0][1]);
                Assert.Empty(rm.GetIoTResourceIdFromQuery("Postalcode ne '20145'"));

                // Operators are translated, values such as 'VetroLattine' ("ne") are not.
                rm.AddManualResourceToDB("bin4", "fillingLevel", "WasteBin_VetroLattine_bin4", "45.4800 9.1600", "20145", "Corso Sempione 42", "thing_bin3", "Waste bin bin4", "", "", "");
                // The value VetroLattine contains "ne" but is matched as written, so only bin4 is
                // found.
                Assert.Equal("bin4", Assert.Single(rm.GetIoTResourceIdFromQuery("Subtype eq 'VetroLattine'"))[0]);
            }
            finally { rm.m_ogcstoragemanager = fixturestore; }
        }
    }
}
