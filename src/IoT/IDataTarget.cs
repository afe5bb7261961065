/*
 * WCF contract, using XML serialization, for pushing observations: either a whole entity's state
 * or an array of observations for one property id.
 */
using System.ServiceModel;

namespace IoT
    {
    [ServiceContract( Namespace = "http://linksmart.org/IoTEntity/1.0" ), XmlSerializerFormat]
    public interface IDataTarget
        {
        [OperationContract]
        void StoreObservations(IotEntity state);

        [OperationContract]
        void StorePropertyObservations(string propertyId, IotStateObservation[] observations);
        }
    }
