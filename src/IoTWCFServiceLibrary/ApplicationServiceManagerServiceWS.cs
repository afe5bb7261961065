/*
 * Exposes the ApplicationServiceManager device's queries over WCF: each operation passes its
 * arguments unchanged to the matching ApplicationServiceManagerService_ method on the device and
 * returns that method's XML string. The device builds one instance in CreateWS, passing itself,
 * and Single instance mode keeps that object serving every call, so all requests share the device
 * and its resource catalogue.
 */
using System;

using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// Service impelementation class
    /// </summary>
    /// 
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ApplicationServiceManagerServiceWS : IIoTApplicationServiceManagerDevice_ApplicationServiceManagerServiceWSService
    {
        // Store a reference to the root device - must be a reference
        private IoT.ApplicationServiceManagerDevice m_applicationservicemanagerdevice;
        /// <summary>
        /// The device must be non-null, since every operation dereferences it without a check.
        /// </summary>
        public ApplicationServiceManagerServiceWS(IoT.ApplicationServiceManagerDevice theDevice)
        {
            this.m_applicationservicemanagerdevice = theDevice;
        }
        #region IIoTApplicationServiceManagerService Members

        public String GetServicesAtEndpoint(String endpoint)
        {
            return this.m_applicationservicemanagerdevice.ApplicationServiceManagerService_GetServicesAtEndpoint(endpoint);
        }

        public String GetServicesAtGateway(String gateway)
        {
            return this.m_applicationservicemanagerdevice.ApplicationServiceManagerService_GetServicesAtGateway(gateway);
        }

        public String GetServicesForDevices(String devicexpath)
        {
            return this.m_applicationservicemanagerdevice.ApplicationServiceManagerService_GetServicesForDevices(devicexpath);
        }

        /// <summary>
        /// Both strings are stored on the device as separate custom description fields before the
        /// result is read back.
        /// </summary>
        public String GetServicesForIoTProperty(String IoTProperty, String UsageType)
        {
            return this.m_applicationservicemanagerdevice.ApplicationServiceManagerService_GetServicesForIoTProperty(IoTProperty, UsageType);
        }

        public String GetServicesForResources(String resourcexpath)
        {
            return this.m_applicationservicemanagerdevice.ApplicationServiceManagerService_GetServicesForResources(resourcexpath);
        }

        /// <summary>
        /// The xpath is handed to the resource catalogue as given, so callers must supply a
        /// complete expression.
        /// </summary>
        public String GetServicesXPath(String xpath)
        {
            return this.m_applicationservicemanagerdevice.ApplicationServiceManagerService_GetServicesXPath(xpath);
        }
 
        #endregion

       
    }
}
