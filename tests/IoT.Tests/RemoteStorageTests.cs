/*
 * Tests the remote storage proxy against a StorageServer.exe process run under mono for each test.
 * Each process gets its own temporary working folder and a loopback port chosen in the
 * constructor. The server's output lines are collected asynchronously into a list, which WaitFor
 * polls to detect startup and to see which request headers reached the server. Dispose writes an
 * empty line to the server's standard input, waits up to 10 s before killing it, and then deletes
 * the folder. xUnit builds a new instance for each test, so every test gets a fresh server and
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IoT;
using Xunit;

namespace IoT.Tests
{
    /// <summary>J31 against the storage stand-in (stubs/StorageServer), started as a process per test.</summary>
    public class RemoteStorageTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "storageserver" + Guid.NewGuid().ToString("N"));
        readonly List<string> output = new List<string>();
        readonly Process server;
        readonly string url;

        public RemoteStorageTests()
        {
            Directory.CreateDirectory(folder);
            // Binding to port 0 lets the OS choose a free port. The listener is stopped at once so
            // the server process can bind that number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            url = "http://127.0.0.1:" + port + "/";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StorageServer.exe");
            server = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + port) {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = folder } };
            // Runs on a thread-pool thread, so the list is locked here and in WaitFor; a null Data
            // marks the end of the stream.
            server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            server.Start();
            server.BeginOutputReadLine();
            // If the constructor throws, xUnit never calls Dispose, so the process and folder are
            // cleaned up here before throwing with the collected output.
            if (!WaitFor(l => l.StartsWith("Storage stand-in listening")))
            {
                Dispose();
                throw new Exception("storage stand-in did not start: " + string.Join("\n", output));
            }
        }

        public void Dispose()
        {
            if (!server.HasExited) server.StandardInput.WriteLine();
            if (!server.WaitForExit(10000)) server.Kill();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        bool WaitFor(Func<string, bool> seen)
        {
            // Polls 300 times with 100 ms sleeps, so it gives up after roughly 30 s.
            for (int i = 0; i < 300; i++)
            {
                lock (output) if (output.Any(seen)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        static IotStateObservation Obs(string value, DateTime time)
        {
            // The "s" format writes local time as yyyy-MM-ddTHH:mm:ss with no zone.
            return new IotStateObservation { Value = value, PhenomenonTime = time.ToString("s") };
        }

        static string[] Values(IRemoteStorageManager store, string device, string property)
        {
            // Asks for ascending order, then keeps only the given device and property before
            // flattening to values in the order returned.
            return store.Query(new DeviceQuery { DeviceId = device, PropertyId = property, OrderByAscending = true })
                .Where(e => e.Pid == device).SelectMany(e => e.Properties).Where(p => p.Id == property)
                .SelectMany(p => p.Observations).Select(o => o.Value).ToArray();
        }

        [Fact]
        public void ProxyStoresQueriesAddsAndDeletesObservationsWithTheConfiguredHeader()
        {
            IRemoteStorageManager store = StorageManagerFactory.GetRemoteStorageManager(url);
            // Given a URL, the factory hands out the proxy type rather than a local store.
            Assert.IsType<RemoteStorageManagerProxy>(store);
            DateTime t = DateTime.Now.AddHours(-1);

            var entity = new IotEntity().SetId("thermometer").AddProperty("temp");
            entity.Properties[0].Observations = new List<IotStateObservation> { Obs("20", t), Obs("21", t.AddMinutes(1)) };
            // A call on another thread than the one that made the proxy carries the header too.
            var other = new Thread(() => store.Store(entity));
            other.Start();
            other.Join();
            Assert.Equal(new[] { "20", "21" }, Values(store, "thermometer", "temp"));

            // Property observations and deletions go to the stand-in's shared store id.
            ((IDataTarget)store).StorePropertyObservations("level", new[] { Obs("1", t), Obs("2", t.AddMinutes(1)), Obs("3", t.AddMinutes(2)) });
            Assert.Equal(new[] { "1", "2", "3" }, Values(store, "GlobalStorageManager", "level"));

            // Both bounds are exclusive: only the middle observation is inside the range.
            store.DeleteObservations(new IoTStateObservationsQuery { PropertyId = "level", After = t, Before = t.AddMinutes(2) });
            Assert.Equal(new[] { "1", "3" }, Values(store, "GlobalStorageManager", "level"));

            // Output lines arrive asynchronously, so each header line is awaited; on failure all
            // server output becomes the assertion message.
            Assert.True(WaitFor(l => l.StartsWith("Store header eib30gateway: 2001.2001.2001.2001")), string.Join("\n", output));
            Assert.True(WaitFor(l => l.StartsWith("StorePropertyObservations header eib30gateway: 2001.2001.2001.2001")), string.Join("\n", output));
            ((IDisposable)store).Dispose();
            // After Dispose, any call on the proxy must throw.
            Assert.ThrowsAny<Exception>(() => store.Query(new DeviceQuery()));
        }
    }
}
