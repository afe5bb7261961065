// Stand-in for the remote storage web service (a separate server the storage proxy calls).
// Hosts IRemoteStorageManager and IDataTarget on one BasicHttpBinding endpoint at
// http://127.0.0.1:<port>/ and stores through the project's SQLite store with the shared id
// "GlobalStorageManager". Prints the HTTP headers of every request it receives.
// Start: mono StorageServer.exe <port>   (stops on Enter or end of input)
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using IoT;

namespace StorageServer
{
    [ServiceContract(Namespace = "http://linksmart.org/IoTEntity/1.0"), XmlSerializerFormat]
    public interface IStorageService : IRemoteStorageManager, IDataTarget { }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class StorageService : IStorageService
    {
        readonly StorageManagerSqliteImplementation store = new StorageManagerSqliteImplementation("GlobalStorageManager");

        static void PrintHeaders(string operation)
        {
            var request = OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
            foreach (string name in request.Headers.AllKeys)
                Console.WriteLine(operation + " header " + name + ": " + request.Headers[name]);
        }

        public List<IotEntity> Query(DeviceQuery query) { PrintHeaders("Query"); return store.Query(query); }
        public void Store(IotEntity state) { PrintHeaders("Store"); store.Store(state); }
        public void StoreEvent(IotEventItem eventItem) { PrintHeaders("StoreEvent"); store.StoreEvent(eventItem); }
        public List<IotEventItem> QueryEvent(EventQuery query) { PrintHeaders("QueryEvent"); return store.QueryEvent(query); }
        public void Delete(IotEntity state) { PrintHeaders("Delete"); store.Delete(state); }
        public void DeleteObservations(IoTStateObservationsQuery query) { PrintHeaders("DeleteObservations"); store.DeleteObservations(query); }
        public void StoreObservations(IotEntity state) { PrintHeaders("StoreObservations"); store.StoreObservations(state); }
        public void StorePropertyObservations(string propertyId, IotStateObservation[] observations)
        {
            PrintHeaders("StorePropertyObservations");
            store.StorePropertyObservations(propertyId, observations);
        }
    }

    public static class Program
    {
        static void Main(string[] args)
        {
            string address = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
            var host = new ServiceHost(new StorageService());
            host.AddServiceEndpoint(typeof(IStorageService), new BasicHttpBinding(), address);
            host.Open();
            Console.WriteLine("Storage stand-in listening on " + address);
            Console.ReadLine();
            host.Close();
        }
    }
}
