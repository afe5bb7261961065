/*
 * WCF contract, using XML serialization, for storing, querying and deleting entities and events.
 * RemoteStorageManagerProxy calls it over HTTP, and RemoteSqlLiteStorageManagerImplementation
 * serves it from per-device .db3 files.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace IoT
    {
    [ServiceContract( Namespace = "http://linksmart.org/IoTEntity/1.0"), XmlSerializerFormat]
    public interface IRemoteStorageManager
        {
        [OperationContract]
        List<IotEntity> Query(DeviceQuery query);

        [OperationContract]
        void Store(IotEntity state);

        [OperationContract]
        void StoreEvent(IotEventItem eventItem);

        [OperationContract]
        List<IotEventItem> QueryEvent(EventQuery query);

        [OperationContract]
        void Delete(IotEntity state);

        [OperationContract]
        void DeleteObservations(IoTStateObservationsQuery query);
        }
    }
