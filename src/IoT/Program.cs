/*
 * Builds one shared resource catalogue, hands it to both managers, starts each one and prints the
 * web service endpoint it creates, then blocks until Enter or Ctrl+C and stops both. Each manager
 * gets the catalogue before its Start runs.
 */
using System;
using System.Threading;

namespace IoT
{
    /// <summary>
    /// Starts the OGC Application Resource Manager (port 44441) and the Application Service
    /// Manager (port 44442) on one resource catalogue, and stops them at Enter or Ctrl+C.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            IoTResourceCatalogue catalogue = new IoTResourceCatalogue();
            OGCApplicationResourceManagerDevice resourcemanager = new OGCApplicationResourceManagerDevice("ApplicationIoTResourceManager", "OGCApplicationIoTResourceManager", "SyraLio", "urn:schemas-upnp-org:IoTdevice:OGCapplicationIoTresourcemanager:1");
            ApplicationServiceManagerDevice servicemanager = new ApplicationServiceManagerDevice("ApplicationServiceManager", "ApplicationServiceManager", "Vendor Labs", "urn:schemas-upnp-org:IoTdevice:applicationservicemanager:1");
            resourcemanager.SetResourceCatalogue(catalogue);
            servicemanager.SetResourceCatalogue(catalogue);
            resourcemanager.Start();
            // CreateWS runs after Start, and its return value is printed as the endpoint.
            Console.WriteLine("Resource manager web service: " + resourcemanager.CreateWS());
            servicemanager.Start();
            Console.WriteLine("Service manager web service: " + servicemanager.CreateWS());

            ManualResetEvent stop = new ManualResetEvent(false);
            // Setting Cancel keeps Ctrl+C from killing the process, so the Stop calls after
            // WaitOne still run.
            Console.CancelKeyPress += delegate (object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
            // ReadLine returns null at end of input, as with redirected input; then only Ctrl+C
            // stops. A background thread does not keep the process alive after Main returns.
            Thread enter = new Thread(delegate () { if (Console.ReadLine() != null) stop.Set(); });
            enter.IsBackground = true;
            enter.Start();
            Console.WriteLine("Running; press Enter or Ctrl+C to stop.");
            stop.WaitOne();
            resourcemanager.Stop();
            servicemanager.Stop();
        }
    }
}
