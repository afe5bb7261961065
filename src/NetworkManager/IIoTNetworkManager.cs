namespace NetworkManager
{
    /// <summary>
    /// What NetworkManagerFactory hands out: registration and lookup of services by description.
    /// </summary>
    public interface IIoTNetworkManager
    {
        string RegisterWithDescription(string description, string localAddress);

        string GetEndpointForDescription(string description);

        void DeRegisterDescription(string description);

        IotEntityProxy GetEntityProxy(string iotEntityId);
    }
}
