/*
 * Tests the SQLite storage classes directly. Unless a folder is given, each store keeps one file
 * per device id, named id.db3, in the "testdb" folder under the working directory, which the
 * static constructor creates. Each test makes fresh GUID-based ids, so no test sees another's
 * rows. The tests cover newest-first ordering with Take, count, average and max aggregates,
 * per-device filtering, property configurations with retention windows, events, range deletion,
 * stores over a given folder, and the store factories.
 */
using System;
using System.IO;
using System.Linq;
using IoT;
using Xunit;

namespace IoT.Tests
{
    /// <summary>
    /// An empty subclass in this assembly, so the factory test can ask for a type by assembly and
    /// name and check the exact type it gets back.
    /// </summary>
    public class TestStore : StorageManagerSqliteImplementation { }

    public class StorageTests
    {
        /// <summary>
        /// Runs once before the first test; CreateDirectory does nothing if the folder already
        /// exists.
        /// </summary>
        static StorageTests() { Directory.CreateDirectory("testdb"); }

        /// <summary>
        /// "N" gives 32 hex digits without hyphens, so ids look like "dev" followed by 32 hex
        /// characters.
        /// </summary>
        static string NewId() { return "dev" + Guid.NewGuid().ToString("N"); }

        /// <summary>
        /// Builds an entity with one property holding a single observation at the given time.
        /// </summary>
        static IotEntity Reading(string device, string property, string value, DateTime time)
        {
            var e = new IotEntity().SetId(device).AddProperty(property);
            e.Properties[0].Observations = new System.Collections.Generic.List<IotStateObservation> {
                new IotStateObservation { Value = value, PhenomenonTime = time.ToString("s") } };
            return e;
        }

        [Fact]
        public void StoredObservationsComeBackNewestFirstAndAggregate()
        {
            string id = NewId();
            var store = new StorageManagerSqliteImplementation(id);
            store.Store(Reading(id, "temp", "20", DateTime.Now.AddMinutes(-2)));
            // Store and StoreObservations both append; the file check below shows the store wrote
            // id.db3 inside testdb.
            store.StoreObservations(Reading(id, "temp", "30", DateTime.Now.AddMinutes(-1)));
            Assert.True(File.Exists(Path.Combine("testdb", id + ".db3")));

            // Take = 1 without an order returns only the newest reading, "30" from one minute ago,
            // not "20" from two minutes ago.
            var result = store.Query(new DeviceQuery { DeviceId = id, PropertyId = "temp", Take = 1 });
            var obs = result.Where(e => e.Pid == id).SelectMany(e => e.Properties).SelectMany(p => p.Observations).ToList();
            Assert.Equal(new[] { "30" }, obs.Select(o => o.Value));

            var all = new DeviceQuery { DeviceId = id, PropertyId = "temp" };
            Assert.Equal(2, store.ScalarQuery(all, ScalarResult.Count));
            // Averages the two readings: (20 + 30) / 2 = 25.
            Assert.Equal(25, store.ScalarQuery(all, ScalarResult.Average));
            // Only has to run without throwing, so ScalarResult must be serializable by
            // DataContractSerializer.
            new System.Runtime.Serialization.DataContractSerializer(typeof(ScalarResult)).WriteObject(Stream.Null, ScalarResult.Max);
        }

        static int Rows(StorageManagerSqliteImplementation store, string property)
        {
            // Counts the row elements in the XML that RetrieveTable returns for VariableChanged
            // rows with that Name.
            return store.RetrieveTable("select * from VariableChanged where Name='" + property + "'").SelectNodes("//row").Count;
        }

        // One store holding lamp7 (onoff, bool) and hygro2 (humidity in %RH, 42 then 57).
        static StorageManagerSqliteImplementation TwoDeviceStore()
        {
            var store = new StorageManagerSqliteImplementation(NewId());
            var lamp = Reading("lamp7", "onoff", "1", DateTime.Now.AddMinutes(-3));
            lamp.Properties[0].DataType = "bool";
            store.Store(lamp);
            // v takes 42, then 57; 72 ends the loop. The readings are stamped 18 and 3 minutes
            // ago.
            for (int v = 42; v < 60; v += 15)
            {
                var hygro = Reading("hygro2", "humidity", v.ToString(), DateTime.Now.AddMinutes(v - 60));
                hygro.Properties[0].UnitOfMeasure = new UnitOfMeasure { TypeId = "%RH" };
                store.Store(hygro);
            }
            return store;
        }

        [Fact]
        public void ListedEntitiesCarryTheirOwnProperties()
        {
            var entities = TwoDeviceStore().Query(new DeviceQuery());
            Assert.Equal("bool", entities.Single(e => e.Pid == "lamp7").Properties.Single(p => p.Id == "onoff").DataType);
            Assert.Equal("%RH", entities.Single(e => e.Pid == "hygro2").Properties.Single(p => p.Id == "humidity").UnitOfMeasure.TypeId);
        }

        [Fact]
        public void QueryOfOneDeviceAnswersForThatDeviceOnly()
        {
            var store = TwoDeviceStore();
            // Max is 57 from hygro2 alone; the lamp's value 1 is never counted.
            Assert.Equal(57, store.ScalarQuery(new DeviceQuery { DeviceId = "hygro2" }, ScalarResult.Max));
            Assert.DoesNotContain(store.Query(new DeviceQuery { DeviceId = "hygro2" }), e => e.Pid == "lamp7");
        }

        [Fact]
        public void NewStoreTakesAPropertyAndAnswersItsConfiguration()
        {
            // A property never stored has no configuration, so null comes back.
            Assert.Null(new StorageManagerSqliteImplementation(NewId()).GetPropertyConfiguration("voltage"));
            var store = new StorageManagerSqliteImplementation(NewId());
            store.StoreProperty(new IotProperty { Id = "voltage", DataType = "double" });
            // The second StoreProperty gives no DataType, yet the returned property still says
            // "double" from the first call.
            Assert.Equal("double", store.StoreProperty(new IotProperty { Id = "voltage" }).DataType);
            // A new property's configuration has an empty window list, not null.
            Assert.Empty(store.GetPropertyConfiguration("voltage").StorageWindows);
        }

        [Fact]
        public void EventIsFoundByDeviceAndState()
        {
            string id = NewId();
            var store = new StorageManagerSqliteImplementation(id);
            store.StoreEvent(new IotEventItem { DeviceId = id, State = "Alarm", Topic = "door", Content = "open", Timestamp = DateTime.Now.ToString("s") });

            // State "alarm" finds the event stored as "Alarm", so state matching ignores case.
            var found = store.QueryEvent(new EventQuery { DeviceId = id, State = "alarm" });
            Assert.Equal("door", Assert.Single(found).Topic);
            Assert.Equal("open", found[0].Content);
            // The same device without a State is expected to find nothing.
            Assert.Empty(store.QueryEvent(new EventQuery { DeviceId = id }));
        }

        [Fact]
        public void RetentionWindowsTrimStoredRows()
        {
            string id = NewId();
            var store = new StorageManagerSqliteImplementation(id);
            store.Store(Reading(id, "rows", "1", DateTime.Now.AddMinutes(-3)));
            // An Element window of 2 is set after the first row. After rows 2 and 3 are stored,
            // the count must be 2.
            store.SetPropertyConfiguration("rows", new IotPropertyConfiguration { StorageWindows = new[] { new StorageWindow { Type = WindowTypeEnum.Element, Window = 2 } } });
            store.Store(Reading(id, "rows", "2", DateTime.Now.AddMinutes(-2)));
            store.Store(Reading(id, "rows", "3", DateTime.Now.AddMinutes(-1)));
            Assert.Equal(2, Rows(store, "rows"));

            // A window of 60 s reads back as 60 s and removes a reading two hours old.
            store.Store(Reading(id, "span", "1", DateTime.Now.AddHours(-2)));
            // The TimeSpan window is set after the two-hour-old row exists. Storing the new row
            // leaves exactly one "span" row.
            store.SetPropertyConfiguration("span", new IotPropertyConfiguration { StorageWindows = new[] { new StorageWindow { Type = WindowTypeEnum.TimeSpan, Window = 60 } } });
            Assert.Equal(60, store.GetPropertyConfiguration("span").StorageWindows.Single().Window);
            store.Store(Reading(id, "span", "2", DateTime.Now));
            Assert.Equal(1, Rows(store, "span"));
            // No configuration exists for a property never stored, so null comes back.
            Assert.Null(store.GetPropertyConfiguration("unknown"));
        }

        [Fact]
        public void DeleteObservationsRemovesOnlyTheRange()
        {
            string id = NewId();
            var store = new StorageManagerSqliteImplementation(id);
            // Stores readings 1, 2 and 3 hours old. The range from 2.5 h to 1.5 h ago holds only
            // the 2-hour reading, which leaves "1" and "3", compared after sorting.
            for (int h = 1; h <= 3; h++) store.Store(Reading(id, "temp", h.ToString(), DateTime.Now.AddHours(-h)));
            store.DeleteObservations(new IoTStateObservationsQuery { PropertyId = "temp", After = DateTime.Now.AddHours(-2.5), Before = DateTime.Now.AddHours(-1.5) });
            var values = store.Query(new DeviceQuery { DeviceId = id, PropertyId = "temp" }).Where(e => e.Pid == id)
                .SelectMany(e => e.Properties).SelectMany(p => p.Observations).Select(o => o.Value).OrderBy(v => v);
            Assert.Equal(new[] { "1", "3" }, values);
        }

        [Fact]
        public void FolderStoreServesTheDevicesOfItsOwnFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), NewId());
            Directory.CreateDirectory(folder);
            var lamp = NewId() + "lamp";
            // This store is given only a folder; each device stored through it gets its own id.db3
            // there, as the file check shows.
            var folderStore = new RemoteSqlLiteStorageManagerImplementation(folder);
            folderStore.Store(Reading(lamp, "on", "1", DateTime.Now));
            // A second store writes device "other" into the same folder, so the query must pick
            // the lamp out of two files.
            new StorageManagerSqliteImplementation(folder, "other").Store(Reading("other", "on", "0", DateTime.Now));
            Assert.True(File.Exists(Path.Combine(folder, lamp + ".db3")));

            // The pattern "lamp$" must find the id ending in "lamp" and not "other".
            var found = folderStore.Query(new DeviceQuery { DeviceIdLike = "lamp$" });
            Assert.Contains(found, e => e.Pid == lamp);
            Assert.DoesNotContain(found, e => e.Pid == "other");
            var values = folderStore.Query(new DeviceQuery { DeviceId = lamp, PropertyId = "on" }).Where(e => e.Pid == lamp).SelectMany(e => e.Properties).SelectMany(p => p.Observations);
            Assert.Equal(new[] { "1" }, values.Select(o => o.Value));

            folderStore.DeleteObservations(new IoTStateObservationsQuery { DeviceId = lamp, PropertyId = "on" });
            // After deletion, Properties or Observations may come back null, so empty lists stand
            // in before flattening.
            Assert.Empty(folderStore.Query(new DeviceQuery { DeviceId = lamp, PropertyId = "on" }).SelectMany(e => e.Properties ?? new System.Collections.Generic.List<IotProperty>()).SelectMany(p => p.Observations ?? new System.Collections.Generic.List<IotStateObservation>()));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FactoriesHandOutStoresOfTheGivenDevice()
        {
            string id = NewId();
            // The factory finds the store type by assembly and type name and opens the store for
            // the given device id.
            var store = StorageManagerFactory.GetDeviceStorageManager("IoT", "StorageManagerSqliteImplementation", id);
            ((ITimeSeries)store).StoreObservations(Reading(id, "temp", "7", DateTime.Now));
            // A store fetched by device id alone sees the observation written through the
            // factory's store.
            Assert.Equal(1, DeviceStorageManager.GetDeviceStorageManager(id).ScalarQuery(new DeviceQuery { DeviceId = id, PropertyId = "temp" }, ScalarResult.Count));
            // An unknown type name makes the factory throw ApplicationException.
            Assert.Throws<ApplicationException>(() => StorageManagerFactory.GetDeviceStorageManager("IoT", "NoSuchStore", id));
            Assert.IsType<TestStore>(StorageManagerFactory.GetDeviceStorageManager("IoT.Tests", "TestStore", id));
        }

        [Fact]
        public void DeviceWithoutPropertiesIsListedOnce()
        {
            string id = NewId();
            var store = new StorageManagerSqliteImplementation(id);
            // An entity with no properties is stored; the query must return it exactly once.
            store.Store(new IotEntity().SetId(id));
            Assert.Single(store.Query(new DeviceQuery { DeviceId = id }));
        }
    }
}
