using System;
using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// Web service contract of the Application Service Manager: the service discovery actions of
    /// its UPnP service.
    /// </summary>
    [ServiceContract]
    public interface IIoTApplicationServiceManagerDevice_ApplicationServiceManagerServiceWSService
    {
        [OperationContract]
        String GetServicesAtEndpoint(String endpoint);

        [OperationContract]
        String GetServicesAtGateway(String gateway);

        [OperationContract]
        String GetServicesForDevices(String devicexpath);

        [OperationContract]
        String GetServicesForIoTProperty(String IoTProperty, String UsageType);

        [OperationContract]
        String GetServicesForResources(String resourcexpath);

        [OperationContract]
        String GetServicesXPath(String xpath);
    }
}
