/*
 * Implements IIoTNetworkManager by delegating to one NetworkManagerProxy per instance, created on
 * first use by whichever method runs first. Registration state lives in that proxy, so
 * deregistering only has an effect on the same instance that registered before.
 */
using LinkSmart;
using NetworkManager.NetworkManager20ServiceReference;

namespace NetworkManager
{
    /// <summary>
    /// Interface to the NM. Contains implementations for 1.3 and 2.0
    /// </summary>
    public class NetworkManagerImplementation : IIoTNetworkManager
    {
        /// <summary>
        /// Created lazily; it keeps the Registration and registered flag between calls on this
        /// instance.
        /// </summary>
        NetworkManagerProxy nmp = null;

        public void DeRegisterDescription(string description)
        {
            if (nmp == null)
            {
                nmp = new NetworkManagerProxy();
            }

            nmp.DeregisterAtNetworkManager(description);
        }

        public IotEntityProxy GetEntityProxy(string iotEntityId)
        {
            if (nmp == null)
            {
                nmp = new NetworkManagerProxy();
            }

            // Resolved through IotEntityProxy's static lookup, which fetches a separate manager
            // from the factory for the endpoint.
            return IotEntityProxy.GetEntityProxy(iotEntityId);
        }


        public string GetEndpointForDescription(string description)
        {
            if (nmp == null)
            {
                nmp = new NetworkManagerProxy();
            }
            
            return nmp.GetNetworkManagerLocalEndpointForDescription(description);
        }

        public string RegisterWithDescription(string description, string localAddress)
        {
            if (nmp == null)
            {
                nmp = new NetworkManagerProxy();
            }
            
            // Returns the virtual address string, or null when registration fails or the
            // configured version is not "2.0".
            return nmp.RegisterDescriptionAtNetworkManager(description, localAddress);
        }
    }
}
