/*
 * Static helpers that hand out StorageManagerSqliteImplementation instances, either for a device
 * id or under the fixed id "GlobalStorageManager" for the remote interface.
 */
namespace IoT
    {
    public class DeviceStorageManager
        {
        private static ILocalStorageManager instance;

        private static ILocalStorageManager GetDeviceStorageManager()
            {
            // Each call replaces the shared static instance with a new one.
            instance = new StorageManagerSqliteImplementation();
            return instance;
            }

        public static ILocalStorageManager GetDeviceStorageManager(string deviceId)
            {
            // Builds a fresh instance on every call, and nothing is cached.
            return new StorageManagerSqliteImplementation(deviceId);
            }

        public static IRemoteStorageManager GetRemoteStorageManager()
            {
            return new StorageManagerSqliteImplementation("GlobalStorageManager");
            }

        }
    }
