/*
 * Contract for writing entity, thing, datastream, property, location, geometry and resource rows.
 * Each save goes into a table named by the caller and is stamped with a DateTime. Every value
 * except the time is passed as a string, and CreateOGCIndexes takes no arguments.
 */
using System;
using System.Collections.Generic;

namespace IoT
    {
    public interface IOGCLocalStorageManager
        {
        void SaveToResourceTable( string tablename, string resourceid, string entityid, string thingid, DateTime theTime );

        void SaveToEntityTable( string tablename, string entityid, string entitydescription, string entitytype, string entitysubtype,
            string address, string postalcode, string locationpos, DateTime theTime );

        void SaveToThingsTable( string tablename, string thingid, string description, string metadataURL, string metadataOGC, DateTime theTime );

        void SaveToDatastreamTable( string tablename, string datastreamid, string thingid, DateTime theTime );

        void SaveToPropertyTable( string tablename, string propertyid, string URI, string unitOfMeasurement, 
            string datastreamid, DateTime theTime );

        void SaveToLocationTable( string tablename, string locationtime, string coordinates, string latitude,
            string longitude, string thingid, DateTime theTime );

        void SaveToGeometryTable( string tablename, string type, string coordinates, string locationid, DateTime theTime );
      
        void CreateOGCIndexes();

        /// <summary>
        /// The caller passes the full SQL text, and each row of the result comes back as one string
        /// array.
        /// </summary>
        List<string[]> GetIoTResourceMetaData(string sqlquery);
        }
    }
