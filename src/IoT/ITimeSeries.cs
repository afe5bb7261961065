/*
 * WCF contract for a time-series service. It has the two observation-storing operations of
 * IDataTarget, plus deleting observations by query, storing a property, and setting or reading a
 * property's configuration by property id.
 */
using System.ServiceModel;

namespace IoT
    {
    [ServiceContract( Namespace = "http://linksmart.org/IoTEntity/1.0") , XmlSerializerFormat]
    public interface ITimeSeries
        {
        [OperationContract]
        void StoreObservations(IotEntity state);

        [OperationContract]
        void StorePropertyObservations(string propertyId, IotStateObservation[] observations);

        [OperationContract]
        void DeleteObservations(IoTStateObservationsQuery query);

        [OperationContract]
        IotProperty StoreProperty(IotProperty property);

        [OperationContract]
        void SetPropertyConfiguration(string propertyId, IotPropertyConfiguration propertyConfiguration);

        [OperationContract]
        IotPropertyConfiguration GetPropertyConfiguration(string propertyId);
        }
    }
