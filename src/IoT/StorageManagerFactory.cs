/*
 * Creates storage managers in three ways: a fixed default, a named class loaded through
 * reflection, or a choice made from an endpoint string. Reflection failures are written to the
 * console and rethrown wrapped in ApplicationException. GetDeviceStorageManager builds on
 * GetLocalStorageManager by setting the storage id on the loaded instance.
 */
using System;
using System.Reflection;
using LinkSmart;
using System.Text.RegularExpressions;

namespace IoT
    {
    public class StorageManagerFactory
        {

        public static IRemoteStorageManager GetStorageManager()
            {
            // This is the same global id that DeviceStorageManager.GetRemoteStorageManager uses.
            return new StorageManagerSqliteImplementation( "GlobalStorageManager" );
            }

        public static IRemoteStorageManager GetStorageManager( string assemblyName, string className )
            {
            try
                {
                Assembly assembly = Assembly.Load( assemblyName );
                // The full type name is assemblyName + "." + className, so ("Acme.Store",
                // "SqlManager") looks up Acme.Store.SqlManager. The type needs a public
                // parameterless constructor, and an unknown type yields null rather than an
                // exception.
                object instance = assembly.CreateInstance( assemblyName + "." + className );
                // A type that does not implement the interface fails the cast and is wrapped like
                // a load failure. A null instance passes through as null.
                return ( IRemoteStorageManager )instance;
                }
            catch( Exception ex )
                {
                Console.WriteLine( ex.Message );
                throw new ApplicationException( "Storage Manager assembly failed to load. ", ex );
                }
            }

        public static ILocalStorageManager GetLocalStorageManager( string assemblyName, string className )
            {
            try
                {
                Assembly assembly = Assembly.Load( assemblyName );
                object instance = assembly.CreateInstance( assemblyName + "." + className );
                return ( ILocalStorageManager )instance;
                }
            catch( Exception ex )
                {
                Console.WriteLine( ex.Message );
                throw new ApplicationException( "Local Storage Manager assembly failed to load. ", ex );
                }
            }



        public static ILocalStorageManager GetDeviceStorageManager( string assemblyName, string className, string deviceId )
            {
            ILocalStorageManager storageManager;
            try
                {
                // Any failure in loading or configuring the named manager throws, and on success
                // the result is that manager, set to deviceId.
                storageManager = GetLocalStorageManager( assemblyName, className );
                // If the load returned null, this call throws, and the exception is wrapped below.
                storageManager.SetStorageId( deviceId );
                }
            catch( Exception ex )
                {
                Console.WriteLine( ex.Message );
                throw new ApplicationException( "GetDeviceStorageManager" + assemblyName + "," + className + "," + deviceId + " failed. Using StorageManagerSqliteImplementation.", ex );
                }

            return storageManager;
            }

        public static IRemoteStorageManager GetRemoteStorageManager( string endpoint )
            {
            IRemoteStorageManager storageManager = null;
            if ( new Regex( @"^\w:\\\w+" ).IsMatch( endpoint ) ) {
                Console.WriteLine( "RemoteSqlLiteStorageManagerImplementation " + endpoint );
                storageManager = new RemoteSqlLiteStorageManagerImplementation( endpoint );
                }
            else
                {
                Console.WriteLine( "RemoteStorageManagerProxy " + endpoint );
                storageManager = new RemoteStorageManagerProxy( endpoint );
                }
            return storageManager;
            }
        }
    }
