/*
 * Each call returns a new NetworkManagerImplementation, so no proxy state is shared.
 */
namespace NetworkManager
{
    public class NetworkManagerFactory
    {


        public static IIoTNetworkManager GetNetworkManager()
        {
           

            return new NetworkManagerImplementation();
        }
    }
}
