/*
 * Serves IRemoteStorageManager from a folder that holds one .db3 database per device, where the
 * file name is the device Pid. Each call lists or names the files it needs and opens a new
 * StorageManagerSqliteImplementation for the folder and Pid. Every operation on a device therefore
 * goes to that device's own database, and nothing stays open between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Messaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace IoT
    {
    public class RemoteSqlLiteStorageManagerImplementation :IRemoteStorageManager
        {
        /// <summary>
        /// Set once in a constructor, and every per-device store is created over this same folder.
        /// </summary>
        private string databaseFolder;

        public RemoteSqlLiteStorageManagerImplementation( ) 
            {
            // Read from the DeviceDBPath appSettings entry; a missing key leaves the folder null.
            this.databaseFolder = ConfigurationSettings.AppSettings[ "DeviceDBPath" ];
            }

        public RemoteSqlLiteStorageManagerImplementation( string deviceDBPath )
            {
            this.databaseFolder = deviceDBPath;
            }

        private List<string > GetEntityPids() 
        {
          // Strips the .db3 or .DB3 extension and the exact folder-plus-separator prefix, so with
          // folder "C:\db" the file "C:\db\lamp1.db3" gives Pid "lamp1".
          var res = Directory.EnumerateFiles(this.databaseFolder, "*.db3").Select(f => f.Replace(".db3", "").Replace(".DB3", "").Replace(this.databaseFolder + Path.DirectorySeparatorChar, "")).ToList();
          return res;
        } 

        public List< IotEntity > Query( DeviceQuery query )
            {
            List<IotEntity> resultset = new List<IotEntity>();
            var list = this.GetEntityPids().Select(pid => new IotEntity() { Pid = pid }).ToList();
            foreach( var device in list) { 
                // The pattern is a .NET regex matched anywhere in the Pid, so "lamp" matches both
                // "lamp1" and "streetlamp2". An invalid pattern throws from the Regex constructor.
                bool isDeviceLikeMatched = !string.IsNullOrEmpty(query.DeviceIdLike) && new Regex(query.DeviceIdLike).IsMatch(device.Pid);
                // A device is queried if the pattern matches, if DeviceId equals its Pid ignoring
                // case, or if both filters are empty, which selects every device. With DeviceId
                // "Lamp1" and no pattern, only lamp1.db3 is queried.
                if (isDeviceLikeMatched
                    || ( query.DeviceId != null && device.Pid.ToLower().Equals(query.DeviceId.ToLower()) )
                    || ( string.IsNullOrEmpty(query.DeviceId) && string.IsNullOrEmpty(query.DeviceIdLike) ) )
                    {
                        Console.WriteLine("Query Sqlite " + device.Pid +".");
                        var storageManager = new StorageManagerSqliteImplementation(this.databaseFolder, device.Pid); 
                        // Results from each device are appended in the order the files were
                        // enumerated.
                        resultset.AddRange(storageManager.Query(query));
                    } 
                }
            return resultset;
            }

        public void Store( IotEntity state )
            {
            // The target database is chosen by state.Pid.
            var sqliteStorage = new StorageManagerSqliteImplementation( this.databaseFolder, state.Pid );
            sqliteStorage.Store( state );

            }

        public void StoreEvent(IotEventItem eventItem)
            {
            throw new NotImplementedException();
            }

        public List<IotEventItem> QueryEvent(EventQuery query)
            {
            throw new NotImplementedException();
            }

        public void Delete( IotEntity state )
            {
            var sqliteStorage = new StorageManagerSqliteImplementation(this.databaseFolder, state.Pid);
            sqliteStorage.Delete(state);
            }

        public void DeleteObservations(IoTStateObservationsQuery query)
            {
            var list = this.GetEntityPids().Select(pid => new IotEntity() { Pid = pid }).ToList();
            foreach (var device in list)
                {
                // Here the Pid comparison is case-sensitive. An empty or null DeviceId passes the
                // query to every device's database.
                if (device.Pid.Equals(query.DeviceId) || string.IsNullOrEmpty(query.DeviceId))
                    {
                    var storageManager = new StorageManagerSqliteImplementation(this.databaseFolder, device.Pid);
                    storageManager.DeleteObservations(query);
                    }
                }
            }
        }
    }
