/*
 * Exposes the resource catalogue as a WCF service: each contract operation forwards its argument
 * unchanged to one catalogue method and returns that method's string as is. A single service
 * object, holding the catalogue given to its constructor, serves every call. Exceptions thrown by
 * the catalogue reach clients as faults that carry their details.
 */
using System;
using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// Web service contract of the Application IoT Resource Manager: the catalogue queries that
    /// the resource catalogue answers.
    /// </summary>
    [ServiceContract]
    public interface IApplicationDeviceManager
    {
        [OperationContract]
        String GetAllGateways();

        [OperationContract]
        String GetErrorIoTResources();

        [OperationContract]
        String GetIoTResource(String resourceId);

        [OperationContract]
        String GetIoTResourcesAtGateway(String gateway);

        [OperationContract]
        String GetIoTResourcesEndpoints();

        [OperationContract]
        String GetIoTResourceEndpoint(String resourceId);

        [OperationContract]
        String GetNumberOfIoTResources();
    }

    /// <summary>
    /// Service implementation: every operation is answered by the resource catalogue.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ApplicationDeviceManager : IApplicationDeviceManager
    {
        /// <summary>
        /// Shared by all clients, because InstanceContextMode.Single keeps one instance; with the
        /// default concurrency mode WCF runs their calls one at a time.
        /// </summary>
        private IoT.IoTResourceCatalogue m_resourcecatalogue;

        /// <summary>
        /// Because this constructor needs an argument, the host must be handed this ready-made
        /// object, and WCF allows that only in single-instance mode.
        /// </summary>
        public ApplicationDeviceManager(IoT.IoTResourceCatalogue resourcecatalogue)
        {
            this.m_resourcecatalogue = resourcecatalogue;
        }

        public String GetAllGateways()
        {
            return m_resourcecatalogue.GetAllGateways();
        }

        public String GetErrorIoTResources()
        {
            // The contract's error query is answered by the catalogue's list of error endpoints.
            return m_resourcecatalogue.GetErrorResourcesEndpoints();
        }

        public String GetIoTResource(String resourceId)
        {
            return m_resourcecatalogue.GetIoTResource(resourceId);
        }

        public String GetIoTResourcesAtGateway(String gateway)
        {
            // The resources at a gateway come from the catalogue's GetIoTDevices.
            return m_resourcecatalogue.GetIoTDevices(gateway);
        }

        public String GetIoTResourcesEndpoints()
        {
            return m_resourcecatalogue.GetIoTResourcesEndpoints();
        }

        public String GetIoTResourceEndpoint(String resourceId)
        {
            return m_resourcecatalogue.GetIoTResourceEndpoint(resourceId);
        }

        public String GetNumberOfIoTResources()
        {
            return m_resourcecatalogue.GetNumberOfIoTResources();
        }
    }
}
