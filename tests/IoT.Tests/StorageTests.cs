using System;
using System.IO;
using System.Linq;
using IoT;
using Xunit;

namespace IoT.Tests
{
    public class StorageTests
    {
        static StorageTests() { Directory.CreateDirectory("testdb"); }

        static string NewId() { return "dev" + Guid.NewGuid().ToString("N"); }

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
            store.StoreObservations(Reading(id, "temp", "30", DateTime.Now.AddMinutes(-1)));
            Assert.True(File.Exists(Path.Combine("testdb", id + ".db3")));

            var result = store.Query(new DeviceQuery { DeviceId = id, PropertyId = "temp", Take = 1 });
            var obs = result.Where(e => e.Pid == id).SelectMany(e => e.Properties).SelectMany(p => p.Observations).ToList();
            Assert.Equal(new[] { "30" }, obs.Select(o => o.Value));

            var all = new DeviceQuery { DeviceId = id, PropertyId = "temp" };
            Assert.Equal(2, store.ScalarQuery(all, ScalarResult.Count));
            Assert.Equal(25, store.ScalarQuery(all, ScalarResult.Average));
        }
    }
}
