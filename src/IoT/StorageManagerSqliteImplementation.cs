/*
 * Persists IoT device data in a per-device SQLite database file and reads it back as entities,
 * properties, observations, events or XML documents. Each method opens its own pooled connection
 * whose file path comes from m_storageid, which SetStorageId sets; the constructors that take a
 * device id call it, and the parameterless one does not. Tables are created lazily by the
 * CreateXxxIfNotExists helpers just before most writes and queries. Store writes each observation
 * twice: into the shared VariableChanged table keyed by device, name and namespace, and into a
 * per-variable table named after the sanitized property id. Queries merge both sources, and a
 * marker string in TypeOf tells properties known only from a per-variable table, and the
 * placeholder entity, apart from rows registered in IotProperty and IotEntity.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

namespace IoT
{
    /// <summary>
    /// One SQLite-backed store behind four storage interfaces. It holds no open connection between
    /// calls, so each public method stands alone once the storage id is set.
    /// </summary>
    public class StorageManagerSqliteImplementation : ILocalStorageManager, IOGCLocalStorageManager, IRemoteStorageManager, ITimeSeries
    {
        /// <summary>
        /// Device name used by every overload that takes no device argument. It keeps the id
        /// exactly as passed to SetStorageId, before file-name characters are replaced.
        /// </summary>
        private string deviceId;
        private string databaseFolder;
        private string p;
        /// <summary>
        /// Folder placed in front of the database file name. It is read from the DeviceDBPath app
        /// setting or given to a constructor, and it only takes effect when SetStorageId runs
        /// afterwards.
        /// </summary>
        private string path = null;
        /// <summary>
        /// Database file path without its extension; every connection string appends ".db3" to it.
        /// It stays empty until SetStorageId runs.
        /// </summary>
        private string m_storageid = "";


        #region OGC



        /// <summary>
        /// Creates a resource table with a fixed column set when no table of that name exists yet.
        /// The existence test is a parameterized lookup in sqlite_master, so the name is matched as
        /// given, without the slash and dot replacement the Save methods apply. SQLite accepts
        /// foreign keys that point at tables which do not exist yet, so creation does not depend on
        /// the referenced tables.
        /// </summary>
        private void CreateResourceTableIfNotExists(string variablename)
        {
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();
                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name=@TableName;";
                    AddParameter(comm, "@TableName", DbType.String, variablename);
                    // ExecuteScalar returns SQLite's integer count as a 64-bit value, so it is
                    // converted before the zero test.
                    int count = System.Convert.ToInt32(comm.ExecuteScalar());
                    // Clears @TableName so the CREATE statement that reuses this command carries
                    // no leftover parameter.
                    comm.Parameters.Clear();
                    if (0 == count)
                    {
                        try
                        {
                            // A table name cannot be bound as a parameter, so it is spliced into
                            // the text and QuoteIdentifier protects embedded double quotes.
                            comm.CommandText = " CREATE TABLE " + QuoteIdentifier(variablename) + " (Resourceid nvarchar(50) primary key, type nvarchar(50), entityid nvarchar(50), Locationpos nvarchar(100), Postalcode nvarchar(200), Address nvarchar(200), Thingid nvarchar(50), Entitydescription nvarchar(1000), Datastreams nvarchar(500), Observedproperties nvarchar(500), Metadata nvarchar(2000), Time nvarchar(100), FOREIGN KEY(entityid) REFERENCES IoTEntity_WasteBin(entityid),FOREIGN KEY(thingid) REFERENCES Things(thingid));";

                            comm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // Creation failures are printed and swallowed, so a caller goes on to
                            // its insert and sees that failure instead.
                            Console.WriteLine("CreateResourceTableIfNotExists exception:" + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a table from a caller-supplied column list when it is missing. The column text
        /// is raw SQL, and an existing table is left as it is even when its columns differ from the
        /// list passed now.
        /// </summary>
        private void CreateOGCTableIfNotExists(string tablename, string columns)
        {
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();
                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name=@TableName;";
                    AddParameter(comm, "@TableName", DbType.String, tablename);
                    int count = System.Convert.ToInt32(comm.ExecuteScalar());
                    comm.Parameters.Clear();
                    if (0 == count)
                    {
                        try
                        {
                            // The column list goes inside the parentheses verbatim, so a typo in
                            // it only shows up as the printed exception below.
                            comm.CommandText = " CREATE TABLE " + QuoteIdentifier(tablename) + "(" + columns + ")";

                            comm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("CreateOGCTableIfNotExists:" + tablename + " exception:" + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds six CREATE INDEX statements into one command text and runs them in a single
        /// ExecuteNonQuery. The statements have no IF NOT EXISTS, so a second call fails on the
        /// first index, which then exists. A missing table fails the same way. In both cases the
        /// exception is printed, and the statements after the failing one do not run.
        /// </summary>
        public void CreateOGCIndexes()
        {
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();
                using (DbCommand comm = conn.CreateCommand())
                {
                    try
                    {
                        // The table names here are the ones callers pass to the Save methods
                        // below, after sanitizing, so those tables must exist before the indexes
                        // can be built.
                        comm.CommandText = "CREATE INDEX [IDX_DATASTREAMS_] ON [Datastreams] ([Datastreamid]  ASC,[Thingid]  ASC);";
                        comm.CommandText += "CREATE INDEX [IDX_IOTRESOURCES_] ON [IoTResources]([Resourceid] ASC,[entityid] ASC,[Thingid] ASC);";
                        comm.CommandText += "CREATE INDEX [IDX_IOTENTITIES_] ON [IoTEntities]([Entityid]  ASC,[Type]  ASC,[Subtype]  ASC,[Address] ASC,[Postalcode] ASC);";
                        comm.CommandText += "CREATE INDEX [IDX_LOCATIONS_] ON [Locations]([Thingid] ASC);";
                        comm.CommandText += "CREATE INDEX [IDX_PROPERTIES_] ON [Properties]([Propertyid]  ASC,[Datastreamid] ASC);";
                        comm.CommandText += "CREATE INDEX [IDX_THINGS_] ON [Things]([Thingid]  ASC)";
                        comm.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("CreateOGCIndexes exception:" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one resource row into a table whose name the caller chooses, creating the table
        /// first if needed. Resourceid is the primary key, so storing the same id twice raises a
        /// constraint error. That error is printed and the second row is dropped, not merged.
        /// </summary>
        public virtual void SaveToResourceTable(string tablename, string resourceid, string entityid, string thingid,
            DateTime theTime)
        {
            // Turns the caller's name into a table name. For example, "city/bins.v1" becomes
            // "city_bins_v1", the same mapping SaveToVarTable and PopulateObservationsFromVarTable
            // use.
            tablename = tablename.Replace("/", "_").Replace(".", "_");
            CreateOGCTableIfNotExists(tablename, "Resourceid nvarchar(50) primary key, Entityid nvarchar(50), Thingid nvarchar(50), Time nvarchar(100), FOREIGN KEY(entityid) REFERENCES IoTEntities(entityid),FOREIGN KEY(thingid) REFERENCES Things(thingid)");
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                // Only the table name is concatenated into the text; every value goes through a
                // named parameter.
                sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + " ([Resourceid], [Entityid], [Thingid], [Time]) \r\n" +
                           "                                    VALUES(@Resourceid,@Entityid,@Thingid,@Time); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@Resourceid", DbType.String, resourceid);
                AddParameter(ref comm, "@Entityid", DbType.String,entityid);
                AddParameter(ref comm, "@Thingid", DbType.String,thingid);
                // Times are stored as text: four-digit year, month, day, a literal T, then 24-hour
                // time with no fraction or zone. Text order therefore equals time order, which the
                // string comparisons in the query methods rely on.
                AddParameter(ref comm, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Inserts one entity row keyed by Entityid into a caller-named table. A repeated Entityid
        /// raises a primary key error, which is printed and swallowed.
        /// </summary>
        public virtual void SaveToEntityTable(string tablename, string entityid, string entitydescription,
            string entitytype, string entitysubtype, string address, string postalcode, string locationpos,
            DateTime theTime)
        {
            tablename = tablename.Replace("/", "_").Replace(".", "_");
            // SQLite does not enforce declared lengths such as nvarchar(10), so a longer postal
            // code is stored whole.
            CreateOGCTableIfNotExists(tablename, "Entityid nvarchar(50) primary key, Description nvarchar(1000), Type nvarchar(200), Subtype nvarchar(200), Address nvarchar(300), Postalcode nvarchar(10), Location nvarchar(100), Time nvarchar(100)");
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + " ([Entityid], [Description], [Type], [Subtype], [Address], [Postalcode], [Location],[Time]) \r\n" +
                           "                                    VALUES(@Entityid,@Description, @Type,@Subtype,@Address,@Postalcode,@Location, @Time); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@Entityid", DbType.String, entityid);
                AddParameter(ref comm, "@Description", DbType.String, entitydescription);
                AddParameter(ref comm, "@Type", DbType.String, entitytype);
                AddParameter(ref comm, "@Subtype", DbType.String, entitysubtype);
                AddParameter(ref comm, "@Address", DbType.String, address);
                AddParameter(ref comm, "@Postalcode", DbType.String,postalcode);
                AddParameter(ref comm, "@Location", DbType.String,locationpos);

                AddParameter(ref comm, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Inserts one thing row keyed by Thingid into a caller-named table. A duplicate id is
        /// printed and dropped.
        /// </summary>
        public virtual void SaveToThingsTable(string tablename, string thingid, string description, string metadataURL, string metadataOGC, DateTime theTime)
        {
            tablename = tablename.Replace("/", "_").Replace(".", "_");
            CreateOGCTableIfNotExists(tablename, "Thingid nvarchar(50) primary key, Description nvarchar(1000), MetadataURL nvarchar(200), MetadataOGC nvarchar(2000), Time nvarchar(100)");
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();

                sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + " ([Thingid], [Description], [MetadataURL], [MetadataOGC], [Time]) \r\n" +
                          "                                    VALUES(@Thingid,@Description, @MetadataURL,@MetadataOGC,@Time); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@Thingid", DbType.String, thingid);
                AddParameter(ref comm, "@Description", DbType.String, description);
                AddParameter(ref comm, "@MetadataURL", DbType.String, metadataURL);
                AddParameter(ref comm, "@MetadataOGC", DbType.String, metadataOGC);
                AddParameter(ref comm, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Inserts one datastream row keyed by Datastreamid and linked to a thing id. A duplicate
        /// id is printed and dropped.
        /// </summary>
        public virtual void SaveToDatastreamTable(string tablename, string datastreamid,  string thingid, DateTime theTime)
        {
            tablename = tablename.Replace("/", "_").Replace(".", "_");
            CreateOGCTableIfNotExists(tablename, "Datastreamid nvarchar(50) primary key, Thingid nvarchar(1000), Time nvarchar(100), FOREIGN KEY(thingid) REFERENCES Things(thingid)");
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();

                sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + " ([Datastreamid], [Thingid],[Time]) \r\n" +
                           "                                    VALUES(@Datastreamid, @Thingid,@Time); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@Datastreamid", DbType.String, datastreamid);
                AddParameter(ref comm, "@Thingid", DbType.String, thingid);
                AddParameter(ref comm, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Inserts one observed-property row keyed by Propertyid with its URI, unit and datastream
        /// link. A duplicate id is printed and dropped.
        /// </summary>
        public virtual void SaveToPropertyTable(string tablename, string propertyid, string URI,
            string unitOfMeasurement, string datastreamid, DateTime theTime)
        {
            tablename = tablename.Replace("/", "_").Replace(".", "_");
            CreateOGCTableIfNotExists(tablename, "Propertyid nvarchar(50) primary key, URI nvarchar(200), UnitOfMeasurement nvarchar(200), Datastreamid nvarchar(200), Time nvarchar(100), FOREIGN KEY(datastreamid) REFERENCES Datastreams(datastreamid)");
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();

                sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + " ([Propertyid], [URI],[UnitOfMeasurement],[Datastreamid],[Time]) \r\n" +
                           "                                    VALUES(@Propertyid,@URI,@UnitOfMeasurement,@Datastreamid,@Time); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@Propertyid", DbType.String, propertyid);
                // Parameters bind by name, so adding @Datastreamid before @URI, unlike their order
                // in the SQL text, has no effect on the row.
                AddParameter(ref comm, "@Datastreamid", DbType.String, datastreamid);
                AddParameter(ref comm, "@URI", DbType.String, URI);
                AddParameter(ref comm, "@UnitOfMeasurement", DbType.String, unitOfMeasurement);
                AddParameter(ref comm, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }



        /// <summary>
        /// Inserts one location row. Its primary key is the LocationTime text, so two locations
        /// given the same time string collide, and the second is printed as an error and dropped.
        /// </summary>
        public virtual void SaveToLocationTable(string tablename, string locationtime, string coordinates, string latitude, string longitude, string thingid, DateTime theTime)
        {
            tablename = tablename.Replace("/", "_").Replace(".", "_");
            CreateOGCTableIfNotExists(tablename, "LocationTime nvarchar(100) primary key, Coordinates nvarchar(200), Latitude nvarchar(50), Longitude nvarchar(50), Thingid nvarchar(50), Time nvarchar(100), FOREIGN KEY(thingid) REFERENCES Things(thingid)");
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + " ([LocationTime], [Coordinates],[Latitude],[Longitude],[Thingid],[Time]) \r\n" +
                           "                                    VALUES(@LocationTime,@Coordinates,@Latitude,@Longitude,@Thingid,@Time); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@LocationTime", DbType.String,locationtime);
                AddParameter(ref comm, "@Coordinates", DbType.String,coordinates);
                AddParameter(ref comm, "@Latitude", DbType.String,latitude);
                AddParameter(ref comm, "@Longitude", DbType.String,longitude);
                AddParameter(ref comm, "@Thingid", DbType.String, thingid);
                AddParameter(ref comm, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Inserts one geometry row. The table's key is an autoincrement id, so identical
        /// geometries are all kept as separate rows.
        /// </summary>
        public virtual void SaveToGeometryTable(string tablename, string type, string coordinates, string locationid, DateTime theTime)
        {
            tablename = tablename.Replace("/", "_").Replace(".", "_");
            CreateOGCTableIfNotExists(tablename, "id integer primary key autoincrement, Type nvarchar(50), Coordinates nvarchar(200),Locationid nvarchar(50), Time nvarchar(100)");
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO " + QuoteIdentifier(tablename) + " ([Type], [Coordinates],[Locationid],[Time]) \r\n" +
                           "                                    VALUES(@Type,@Coordinates,@Locationid,@Time); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@Type", DbType.String,type);
                AddParameter(ref comm, "@Coordinates", DbType.String,coordinates);
                AddParameter(ref comm, "@Locationid", DbType.String,locationid);
                AddParameter(ref comm, "@Time", DbType.String,theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        #region Metadata

        /// <summary>
        /// Retrieves iot resourceid, entityid
        /// </summary>
        /// <returns></returns>
        public List<string[]> GetIoTResourceMetaData(string sqlquery)
        {
            // Runs the caller's SQL text unchanged and keeps the first two columns of each row as
            // strings, looked up by column name. DBNull becomes an empty string through ToString.
            // Any failure, including a result with fewer than two columns, is swallowed, and the
            // rows collected so far are returned.
            List<string[]> result = new List<string[]>();
            try
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    using (DbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = sqlquery;
                        DbDataReader reader = comm.ExecuteReader();
                        int count = reader.VisibleFieldCount;
                        string[] fieldnames = new string[count];
                        for (int n = 0; n < count; n++)
                            fieldnames[n] = reader.GetName(n);
                        while (reader.Read())
                        {
                            string[] row = new string[2];

                            row[0] = reader[fieldnames[0]].ToString();
                            row[1] = reader[fieldnames[1]].ToString();

                            result.Add(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        }


        #endregion



        #endregion

        #region Setup
        /// <summary>
        /// Reads the folder from the DeviceDBPath app setting and leaves m_storageid empty, so
        /// SetStorageId must be called before any storage method is used.
        /// </summary>
        public StorageManagerSqliteImplementation()
        {
            path = System.Configuration.ConfigurationSettings.AppSettings["DeviceDBPath"];
            AssemblyResolver.HandleUnresovledAssemblies();
        }

        /// <summary>
        /// Chains to the parameterless constructor, reads the same setting again, then derives the
        /// database path from the device id.
        /// </summary>
        public StorageManagerSqliteImplementation(string deviceId)
            : this()
        {
            path = System.Configuration.ConfigurationSettings.AppSettings["DeviceDBPath"];
            SetStorageId(deviceId);
        }

        /// <summary>
        /// The chained constructor reads the app setting first, then this assignment overrides it
        /// with the given folder, so the folder argument wins. A null or empty folder makes
        /// SetStorageId use the bare id, so the file is resolved against the working directory.
        /// </summary>
        public StorageManagerSqliteImplementation(string databaseFolder, string deviceId)
            : this()
        {
            path = databaseFolder;
            SetStorageId(deviceId);
        }

        /// <summary>
        /// Picks the ADO.NET provider invariant name by testing for the Mono.Runtime type.
        /// GetFactory throws for whichever name is chosen if that provider is not registered in
        /// configuration.
        /// </summary>
        private static string SelectDBDriver()
        {
            if (Type.GetType("Mono.Runtime") != null)
                return "Mono.Data.SQLite";
            else
                return "System.Data.SQLite";
        }

        /// <summary>
        /// Stores the raw id in deviceId, then builds the file path from a copy with every invalid
        /// file-name character replaced by an underscore. For example, "room/7" with path "data"
        /// gives "data" + separator + "room_7", so the connections open "room_7.db3" in that
        /// folder. A null id throws at Replace after deviceId has already been set.
        /// </summary>
        public void SetStorageId(string id)
        {
            deviceId = id;
            //Remove stuff from the ID that SQLite will not be happy with when used as filename
            char[] invalids = Path.GetInvalidFileNameChars();
            // The invalid set comes from the running platform, so the same id can map to different
            // file names on different operating systems; the slash is replaced everywhere.
            foreach (char c in invalids)
            {
                id = id.Replace(c, '_');
            }
            if (!string.IsNullOrEmpty(path))
            {
                m_storageid = path + System.IO.Path.DirectorySeparatorChar + id;
            }
            else
            {
                m_storageid = id;
            }

            Console.WriteLine("m_storageid [" + m_storageid + "]");

        }
        private string GetStorageId()
        {
            return m_storageid;
        }
        #endregion

        /// <summary>
        /// Returns every VariableChanged row that matches both name and namespace exactly, as an
        /// XML document. It has a devicetable root and one row element per record, with one child
        /// element per column. The table is not created here, so on a fresh file the query fails
        /// and the document stays empty.
        /// </summary>
        public System.Xml.XmlDocument RetrieveTable(string propertyName, string ns)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            string xml = "<devicetable>";
            try
            {
                System.Data.Common.DbProviderFactory fact = System.Data.Common.DbProviderFactories.GetFactory(SelectDBDriver());
                using (System.Data.Common.DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    using (System.Data.Common.DbCommand comm = conn.CreateCommand())
                    {
                        // Name and namespace are bound parameters, so they need no escaping; only
                        // the stored values land in the XML as raw text.
                        comm.CommandText = "select * from VariableChanged where [Name]=@Name and  [Namespace]=@Namespace;";
                        AddParameter(comm, "@Name", DbType.String, propertyName);
                        AddParameter(comm, "@Namespace", DbType.String, ns);
                        System.Data.Common.DbDataReader reader = comm.ExecuteReader();
                        int count = reader.VisibleFieldCount;
                        string[] fieldnames = new string[count];
                        for (int n = 0; n < count; n++)
                            fieldnames[n] = reader.GetName(n);
                        while (reader.Read())
                        {
                            xml += "<row>";
                            for (int n = 0; n < count; n++)
                            {
                                string strfieldname = fieldnames[n];
                                // Column names become element names, and parentheses are not
                                // allowed in those, so "count(x)" is turned into "count_x".
                                strfieldname = strfieldname.Replace("(", "_");
                                strfieldname = strfieldname.Replace(")", "");
                                xml += "<" + strfieldname + ">" + reader[fieldnames[n]] + "</" + strfieldname + ">";
                            }
                            xml += "</row>";
                        }
                    }
                }
                // Strips any XML declaration text that a stored value carried, because a
                // declaration is only allowed at the very start of a document and LoadXml would
                // reject it mid-text.
                xml = xml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                xml += "</devicetable>";
                // Values are inserted as raw text, not escaped. On any error the returned document
                // is empty and the error is printed.
                doc.LoadXml(xml);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("RetrieveTable failed:" + ex.Message);
            }
            return doc;
        }

        /// <summary>
        /// Same XML shaping as the overload above, but for any SQL the caller supplies. An
        /// aggregate column such as "max(Value)" with no alias becomes the element "max_Value". The
        /// method is virtual, so a subclass can replace the whole query path.
        /// </summary>
        public virtual System.Xml.XmlDocument RetrieveTable(string query)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            string xml = "<devicetable>";
            try
            {
                System.Data.Common.DbProviderFactory fact = System.Data.Common.DbProviderFactories.GetFactory(SelectDBDriver());
                using (System.Data.Common.DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    using (System.Data.Common.DbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = query;
                        System.Data.Common.DbDataReader reader = comm.ExecuteReader();
                        int count = reader.VisibleFieldCount;
                        string[] fieldnames = new string[count];
                        for (int n = 0; n < count; n++)
                            fieldnames[n] = reader.GetName(n);
                        while (reader.Read())
                        {
                            xml += "<row>";
                            for (int n = 0; n < count; n++)
                            {
                                string strfieldname = fieldnames[n];
                                strfieldname = strfieldname.Replace("(", "_");
                                strfieldname = strfieldname.Replace(")", "");
                                xml += "<" + strfieldname + ">" + reader[fieldnames[n]] + "</" + strfieldname + ">";
                            }
                            xml += "</row>";
                        }
                    }
                }
                xml = xml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                xml += "</devicetable>";
                doc.LoadXml(xml);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("RetrieveTable failed:" + ex.Message);
            }
            return doc;
        }

        /// <summary>
        /// Records an event for this instance's device, stamped with the current local time.
        /// </summary>
        public void SaveEvent(string localEventState, string subscription, string eventContent)
        {
            SaveEventWithTime(deviceId, localEventState, subscription, eventContent, System.DateTime.Now);
        }

        /// <summary>
        /// Records an event for the named device, stamped with the current local time.
        /// </summary>
        public void SaveEvent(string localDeviceName, string localEventState, string subscription, string eventContent)
        {
            SaveEventWithTime(localDeviceName, localEventState, subscription, eventContent, System.DateTime.Now);
        }

        /// <summary>
        /// Records an event for this instance's device at the given time.
        /// </summary>
        public void SaveEventWithTime(string localEventState, string subscription, string eventContent, System.DateTime timestamp)
        {
            SaveEventWithTime(deviceId, localEventState, subscription, eventContent, timestamp);
        }

        /// <summary>
        /// Events share the VariableChanged table. The subscription goes into Name, the content
        /// into Value, and the namespace is a fixed prefix plus the device name, "/events/" and the
        /// lowercased state. A null or empty state falls back to "RECIEVED", so such events end up
        /// under ".../events/recieved". QueryEvent rebuilds the same namespace to find them, so any
        /// change here has to be mirrored there.
        /// </summary>
        public void SaveEventWithTime(string localDeviceName, string localEventState, string subscription, string eventContent, System.DateTime timestamp)
        {
            string eventnspace = "http://iot.example/" + localDeviceName + "/events";
            localEventState = string.IsNullOrEmpty(localEventState) ? "RECIEVED" : localEventState;
            eventnspace = eventnspace + "/" + localEventState.ToLower();
            // This overload sets ObservationTime to the current time and Time to the given
            // timestamp.
            SaveToVariableChangedWithTime(localDeviceName, subscription, eventnspace, eventContent, timestamp);
        }

        /// <summary>
        /// Creates VariableChanged when it is missing, then tries to add the ObservationTime column
        /// on every call. That way a file made before the column existed gets upgraded. On an
        /// up-to-date table the ALTER fails and the error is ignored. Each call opens a connection,
        /// so every save built on it pays for this check.
        /// </summary>
        private void CreateVariableChangeTableIfNotExists()
        {
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();
                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name='VariableChanged';";
                    int count = System.Convert.ToInt32(comm.ExecuteScalar());
                    if (0 == count)
                    {
                        try
                        {
                            comm.CommandText = " CREATE TABLE VariableChanged (" +
                           "DeviceName nvarchar(500)" +
                        ", Time nvarchar(100)" +
                        ", ObservationTime nvarchar(100)" +
                        ", Name nvarchar(100)" +
                        ", Namespace nvarchar(100)" +
                        ", Value nvarchar(100)" +
                        ", id integer primary key  autoincrement);";

                            comm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("CreateVariableChangeTableIfNotExists Exception:" + ex.Message);
                        }
                    }
                }


                // "ObservationTime" was not part of Version 1, the new column needs to be added
                try
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "ALTER TABLE VariableChanged ADD COLUMN [ObservationTime] nvarchar(100);";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch
                {
                    /* This can be ignored
                     * Since SQLite has no "ADD COLUMN IF NOT EXISTS" this API expect that the command will fail if column already exists
                     */
                }
            }


        }

        /// <summary>
        /// Saves a variable change for this instance's device, with both times set to now.
        /// </summary>
        public void SaveToVariableChanged(string name, string nspace, string value)
        {
            SaveToVariableChanged(deviceId, name, nspace, value);
        }

        /// <summary>
        /// Saves a variable change for this instance's device at the given time.
        /// </summary>
        public void SaveToVariableChangedWithTime(string name, string nspace, string value, System.DateTime timestamp)
        {
            SaveToVariableChangedWithTime(deviceId, name, nspace, value, timestamp);
        }

        /// <summary>
        /// Saves a variable change for the named device, using the current time for both Time and
        /// ObservationTime.
        /// </summary>
        public void SaveToVariableChanged(string devicename, string name, string nspace, string value)
        {
            SaveToVariableChangedWithTime(devicename,name,nspace,value,System.DateTime.Now);
        }
        /// <summary>
        /// Time is taken from the caller and ObservationTime is set to the moment of saving.
        /// </summary>
        public void SaveToVariableChangedWithTime(string devicename, string name, string nspace, string value, System.DateTime timestamp)
        {
            SaveToVariableChangedWithTime(devicename, name, nspace, value, timestamp, System.DateTime.Now);
        }
        /// <summary>
        /// Inserts one VariableChanged row, with Time holding the phenomenon timestamp and
        /// ObservationTime the time the value was recorded. Both go through the same text format,
        /// so they compare as strings. Every failure, opening the connection included, is printed
        /// and swallowed, so callers such as Store continue with the next observation.
        /// </summary>
        public void SaveToVariableChangedWithTime(string devicename, string name, string nspace, string value, System.DateTime timestamp, System.DateTime observationTime)
        {
            CreateVariableChangeTableIfNotExists();
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection()) 
            {
                try
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
					conn.Open();

					StringBuilder sb = new StringBuilder();
					sb.Append("INSERT INTO VariableChanged ([DeviceName], [Time], [ObservationTime], [Name], [Namespace], [Value]) \r\n" +
							   "                                    VALUES(@DeviceName,@Time,@ObservationTime,@Name,@Namespace,@Value); ");
					DbCommand comm = conn.CreateCommand();
					comm.CommandText = sb.ToString();
					AddParameter(ref comm, "@DeviceName", DbType.String, devicename);
					AddParameter(ref comm, "@Time", DbType.String, timestamp.ToString("yyyy-MM-ddTHH:mm:ss"));
					AddParameter(ref comm, "@ObservationTime", DbType.String, observationTime.ToString("yyyy-MM-ddTHH:mm:ss"));
					AddParameter(ref comm, "@Name", DbType.String, name);
					AddParameter(ref comm, "@Namespace", DbType.String, nspace);
					AddParameter(ref comm, "@Value", DbType.String, value);
					comm.ExecuteNonQuery();
				}
                catch (Exception ex)
                {
                    Console.WriteLine("SaveToVariableChangedWithTime failed:" + ex.Message);
                }
            }
		}
		

        /// <summary>
        /// Deletes this device's rows for the named variable whose ObservationTime is older than
        /// now minus the given span. Errors are not caught here, so they reach the caller.
        /// </summary>
        public void DeleteFromVariableChangedWithTime(string devicename, string name, string nspace, long timespanInMilliSeconds)
        {
            // Converts milliseconds to ticks, at 10,000 ticks per millisecond. For example, 60,000
            // ms becomes 600,000,000 ticks, so rows observed more than one minute ago are deleted.
            var olderThan = DateTime.Now.Subtract(new TimeSpan(timespanInMilliSeconds * TimeSpan.TicksPerMillisecond));
            CreateVariableChangeTableIfNotExists();
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                // The cutoff is written into the text in the stored time format, so the less-than
                // test is a string comparison that follows time order.
                sb.Append("DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name AND [ObservationTime]<'" + olderThan.ToString("yyyy-MM-ddTHH:mm:ss") + "';");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@DeviceName", DbType.String, devicename);
                AddParameter(ref comm, "@Name", DbType.String, name);
                comm.ExecuteNonQuery();
            }
        }




        /// <summary>
        /// Appends one time and value pair to the per-variable table named after the sanitized
        /// variable name, creating the table on first use. Rows have an autoincrement id, so
        /// repeated values at the same time are all kept. Insert errors are printed and swallowed.
        /// The method is virtual.
        /// </summary>
        public virtual void SaveToVarTable(string variablename, string value, System.DateTime theTime)
        {
            variablename = variablename.Replace("/", "_").Replace(".", "_");
            CreateVarTableIfNotExists(variablename);
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO " + QuoteIdentifier(variablename) + " ([Time], [Value]) \r\n" +
                           "                                    VALUES(@Time,@Value); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                AddParameter(ref comm, "@Value", DbType.String, value);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Treats every table in the database file as a per-variable table, except the fixed list
        /// of bookkeeping names below. Tables made by the OGC Save methods or any other caller are
        /// therefore listed too. Each table's name is used as both Id and Name, so these entries
        /// carry the sanitized form, with underscores where the original id had slashes or dots.
        /// </summary>
        private List<IotProperty> ListPropertiesFromVarTable()
        {
            List<IotProperty> result = new List<IotProperty>();
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();


                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT distinct name FROM sqlite_master WHERE type='table' ;";

                    DbDataReader reader = comm.ExecuteReader();
                    while (reader.Read())
                    {
                        string name = reader["name"] as string;
                        // The comparison is done in lower case, so a table named "IotProperty" or
                        // "VariableChanged" is skipped whatever its case.
                        string checkName = name.ToLower();

                        if (
                            checkName.Equals("log") ||
                            checkName.Equals("sqlite_sequence") ||
                            checkName.Equals("reading") ||
                            checkName.Equals("variablechanged") ||
                            checkName.Equals("iotentity") ||
                            checkName.Equals("status") ||
                            checkName.Equals("iotproperty"))
                        {
                            // skip this table
                        }
                        else
                        {
                            // Tables found this way carry the "syralio:sabatadgisart" marker.
                            // Later code uses it to tell them apart from properties defined in
                            // IotProperty.
                            result.Add(new IotProperty()
                            {
                                Id = name,
                                Name = name,
                                TypeOf = new List<string> { "syralio:sabatadgisart" }
                            });
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a per-variable table with Time, Value and an autoincrement id when none of that
        /// name exists. The existence test is a parameterized name lookup, and creation errors are
        /// printed and swallowed.
        /// </summary>
        private void CreateVarTableIfNotExists(string variablename)
        {
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();
                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name=@TableName;";
                    AddParameter(comm, "@TableName", DbType.String, variablename);
                    int count = System.Convert.ToInt32(comm.ExecuteScalar());
                    comm.Parameters.Clear();
                    if (0 == count)
                    {
                        try
                        {
                            comm.CommandText = " CREATE TABLE " + QuoteIdentifier(variablename) + " (Time nvarchar(100), Value nvarchar(500), id integer primary key autoincrement);";

                            comm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("CreateVarTableIfNotExists exception:" + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates IotProperty with its full column set, then runs three ADD COLUMN upgrades on
        /// every call. On a new table all three fail and are ignored. On a file made before those
        /// columns existed they add DeviceName, which holds NULL in old rows, and the two window
        /// columns, whose old rows get -1. GetPropertyConfiguration reads -1 as "no window".
        /// </summary>
        private void CreatePropertyTableIfNotExists()
        {
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();
                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name='IotProperty';";
                    int count = System.Convert.ToInt32(comm.ExecuteScalar());
                    if (0 == count)
                    {
                        try
                        {
                            comm.CommandText = " CREATE TABLE IotProperty (" +
                            "[DeviceName] nvarchar(500) ," +
                            "[ValidTo] nvarchar(100)," +
                            "[ValidFrom] nvarchar(100)," +
                            "[PropertyId] nvarchar(500)," +
                            "[Namespace] nvarchar(500)," +
                            "[Description] nvarchar(500)," +
                            "[TypeReference] nvarchar(100)," +
                            "[DataType] nvarchar(100)," +
                            "[Unit] nvarchar(100)," +
                            "[Meta_DataStorageWindowInMilliseconds] integer," +
                            "[Meta_DataStorageWindowInRows] integer," +
                            "id integer primary key  autoincrement);";

                            comm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("CreatePropertyTableIfNotExists exception:" + ex.Message);
                        }
                    }
                }
                // "DeviceName" was not part of Version 1, the new column needs to be added
                try
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "ALTER TABLE IotProperty ADD COLUMN [DeviceName] nvarchar(500);";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch
                {
                    /* This can be ignored
                     * Since SQLite has no "ADD COLUMN IF NOT EXISTS" this API expect that the command will fail if column already exists
                     */
                }

                try
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "ALTER TABLE IotProperty ADD COLUMN [Meta_DataStorageWindowInMilliseconds] integer default -1;";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch
                {
                    /* This can be ignored
                     * Since SQLite has no "ADD COLUMN IF NOT EXISTS" this API expect that the command will fail if column already exists
                     */
                }
                try
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "ALTER TABLE IotProperty ADD COLUMN [Meta_DataStorageWindowInRows] integer default -1;";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch
                {
                    /* This can be ignored
                     * Since SQLite has no "ADD COLUMN IF NOT EXISTS" this API expect that the command will fail if column already exists
                     */
                }
            }
        }

        /// <summary>
        /// Creates IotEntity with validity range, device name, display name, description, a
        /// space-separated type list and an autoincrement id. It does not touch an existing table.
        /// </summary>
        private void CreateEntityTableIfNotExists()
        {
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();
                    using (DbCommand comm = conn.CreateCommand())
                    {

                        comm.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name='IotEntity';";
                        int count = System.Convert.ToInt32(comm.ExecuteScalar());
                        if (0 == count)
                        {
                            try
                            {
                                comm.CommandText = " CREATE TABLE IotEntity (" +
                                "[ValidTo] nvarchar(100)," +
                                "[ValidFrom] nvarchar(100)," +
                                "[DeviceName] nvarchar(500)," +
                                "[Name] nvarchar(500)," +
                                "[Description] nvarchar(500)," +
                                "[Type] nvarchar(500)," +

                                "id integer primary key  autoincrement);";

                                comm.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("CreateEntityTableIfNotExists exception:" + ex.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one named, typed parameter to the command. The ref modifier has no effect because
        /// the command is never reassigned. The method is protected, so subclasses can use it.
        /// </summary>
        protected void AddParameter(ref DbCommand dbcommand, string paramenterName, DbType dbType, object value)
        {
            DbParameter param = dbcommand.CreateParameter();
            param.ParameterName = paramenterName;
            param.DbType = dbType;
            param.Value = value;
            dbcommand.Parameters.Add(param);
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside it, so a"b becomes "a""b" and
        /// can be used as an SQLite table name.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Same as the protected overload, taking the command by value.
        /// </summary>
        private void AddParameter(DbCommand dbcommand, string paramenterName, DbType dbType, object value)
        {
            DbParameter param = dbcommand.CreateParameter();
            param.ParameterName = paramenterName;
            param.DbType = dbType;
            param.Value = value;
            dbcommand.Parameters.Add(param);
        }



        /// <summary>
        /// Dumps every row of the EventLog table into the same XML shape as RetrieveTable. This
        /// method does not create that table, so if it is absent the error is printed and an empty
        /// document comes back.
        /// </summary>
        public System.Xml.XmlDocument RetrieveEventLog()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            string xml = "<devicetable>";
            try
            {
                System.Data.Common.DbProviderFactory fact = System.Data.Common.DbProviderFactories.GetFactory(SelectDBDriver());
                using (System.Data.Common.DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    using (System.Data.Common.DbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = "select * from EventLog;";
                        System.Data.Common.DbDataReader reader = comm.ExecuteReader();
                        int count = reader.VisibleFieldCount;
                        string[] fieldnames = new string[count];
                        for (int n = 0; n < count; n++)
                            fieldnames[n] = reader.GetName(n);
                        while (reader.Read())
                        {
                            xml += "<row>";
                            for (int n = 0; n < count; n++)
                            {
                                string strfieldname = fieldnames[n];
                                strfieldname = strfieldname.Replace("(", "_");
                                strfieldname = strfieldname.Replace(")", "");
                                xml += "<" + strfieldname + ">" + reader[fieldnames[n]] + "</" + strfieldname + ">";
                            }
                            xml += "</row>";
                        }
                    }
                }
                xml = xml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                xml += "</devicetable>";
                doc.LoadXml(xml);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("RetrieveEventLog failed:" + ex.Message);
            }
            return doc;
        }

        /// <summary>
        /// Makes sure the three core tables exist, then sends the query one of two ways. A device
        /// id returns that device's observations through GetSpecificDevice; an empty one returns
        /// the entity list with properties through ListDevices.
        /// </summary>
        public List<IotEntity> Query(DeviceQuery observationQuery)
        {
            Console.WriteLine("Query( " + observationQuery.DeviceId + " )");
            CreateEntityTableIfNotExists();
            CreatePropertyTableIfNotExists();
            CreateVariableChangeTableIfNotExists();
            List<IotEntity> entities = new List<IotEntity>();
            if (!string.IsNullOrEmpty(observationQuery.DeviceId))
            {
                Console.WriteLine("GetSpecificDevice");
                return GetSpecificDevice(observationQuery);
            }
            else
            {
                Console.WriteLine("ListDevices");
                return ListDevices(observationQuery);
            }
        }

        /// <summary>
        /// Reduces a query to one number. With a device id, only the first entity's first property
        /// counts: Count gives its number of observations, and Average, Max and Min run over the
        /// values parsed by AsDouble. For example, "2", "x" and "7" average to (2 + 0 + 7) / 3 = 3.
        /// An empty observation list makes Average, Max and Min throw. Without a device id, only
        /// Count is supported, and it returns the number of entities.
        /// </summary>
        public double ScalarQuery(DeviceQuery observationQuery, ScalarResult scalar)
        {
            CreateEntityTableIfNotExists();
            CreatePropertyTableIfNotExists();
            CreateVariableChangeTableIfNotExists();
            List<IotEntity> entities = new List<IotEntity>();
            if (!string.IsNullOrEmpty(observationQuery.DeviceId))
            {
                entities = GetSpecificDevice(observationQuery);
                var e = entities.FirstOrDefault();
                if (null != e)
                {
                    var p = e.Properties.FirstOrDefault();
                    if (null != p)
                    {
                        switch (scalar)
                        {
                            case ScalarResult.Count:
                                return p.Observations.Count;
                            case ScalarResult.Average:
                                // Text that does not parse counts as 0, so it pulls the average
                                // down instead of being skipped.
                                return p.Observations.Average(o => AsDouble(o.Value));
                            case ScalarResult.Max:
                                return p.Observations.Max(o => AsDouble(o.Value));
                            case ScalarResult.Min:
                                return p.Observations.Min(o => AsDouble(o.Value));
                            default:
                                return 0;
                        }
                    }
                }
            }
            else
            {
                // since if device id is empty it will be simpler to query it using the list
                entities = ListDevices(observationQuery);
                switch (scalar)
                {
                    case ScalarResult.Count:
                        return entities.Count;
                    default:
                        return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Parses with the current culture, so whether "1.5" or "1,5" is read as a decimal depends
        /// on the machine's settings; any failure gives 0.
        /// </summary>
        private double AsDouble(string text)
        {
            double d = 0;
            if (double.TryParse(text, out d))
            {
                return d;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Lists IotEntity rows, filtered by the query's time bounds, sorted by device name and
        /// optionally capped by Take. When no row matches, it substitutes a bare entity for this
        /// instance's device, then attaches each entity's properties through
        /// ListIotPropertiesForDevice. The query's Skip is not applied here.
        /// </summary>
        private List<IotEntity> ListDevices(DeviceQuery observationQuery)
        {
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            List<IotEntity> result = new List<IotEntity>();
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                //Read data
                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT ";
                    comm.CommandText +=
                        "  e.[ValidTo],\r\n" +
                        "                e.[ValidFrom] ,\r\n" +
                        "                e.[DeviceName] ,\r\n" +
                        "                e.[Name] ,\r\n" +
                        "                e.[Description] ,\r\n" +
                        "                e.[Type] ";
                    comm.CommandText += " FROM [IotEntity] e WHERE 1=1 ";

                    // A bound of default(DateTime) means "not set". An entity passes the After
                    // test when either ValidFrom or ValidTo is later. SaveEntity writes validity
                    // from 1000 years ago to 1000 years ahead, so stored entities pass any
                    // ordinary After or Before.
                    if (!observationQuery.After.Equals(default(DateTime)))
                    {
                        comm.CommandText += " and (e.[ValidFrom]>'" + observationQuery.After.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        comm.CommandText += " or e.[ValidTo]>'" + observationQuery.After.ToString("yyyy-MM-ddTHH:mm:ss") + "') ";
                    }
                    if (!observationQuery.Before.Equals(default(DateTime)))
                    {
                        comm.CommandText += " and (e.[ValidFrom]<'" + observationQuery.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        comm.CommandText += " or e.[ValidTo]<'" + observationQuery.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "') ";
                    }
                    if (observationQuery.OrderByAscending)
                    {
                        comm.CommandText += " order by e.[DeviceName] asc ";
                    }
                    else
                    {
                        comm.CommandText += " order by e.[DeviceName] desc ";
                    }
                    if (observationQuery.Take > 0)
                    {
                        // Take is an int written straight into the text, so only digits reach the
                        // SQL.
                        comm.CommandText += " LIMIT " + observationQuery.Take.ToString() + " ";
                    }
                    DbDataReader reader = comm.ExecuteReader();

                    while (reader.Read())
                    {
                        string deviceId = reader["DeviceName"] as string;
                        string entityname = reader["Name"] as string;
                        string entitydesc = reader["Description"] as string;
                        // SaveEntity stores TypeOf joined by spaces. For example,
                        // ["sensor","pump"] is stored as "sensor pump", and this split restores
                        // it; an empty string becomes an empty list.
                        string types = reader["Type"] as string;

                        var d = new IotEntity()
                        {
                            Pid = deviceId,
                            Description = entitydesc,
                            Name = entityname,
                            TypeOf = types.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList()
                        };
                        result.Add(d);
                    }
                }
            }
            // Unlike ListIotEntities, this placeholder gets no TypeOf marker, so callers of
            // ListDevices cannot tell it apart from a stored entity by type.
            if (result == null || result.Count == 0)
            {
                result = new List<IotEntity> { 
                new IotEntity() { 
                    Pid = deviceId,
                    Name = deviceId }
                };
            }

            foreach (IotEntity ent in result)
            {
                // Each entity, the bare one too, gets the properties of its own device.
                ent.Properties = ListIotPropertiesForDevice(ent.Pid);
            }

            return result;
        }

        private List<IotEntity> GetSpecificDevice(DeviceQuery observationQuery)
        {
            // Starts from the de-duplicated entity list. When IotEntity is empty, ListIotEntities
            // returns a placeholder for this instance's device, which survives this filter only if
            // the query names that device.
            List<IotEntity> result = ListIotEntities().Where(e => e.Pid.Equals(observationQuery.DeviceId)).ToList();

            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            // A given PropertyId becomes a single property with only Id set. Its Nspace is null
            // and it has no TypeOf, so it is searched in VariableChanged under any namespace and
            // never in a per-variable table.
            List<IotProperty> propertyList = new List<IotProperty>() { new IotProperty() { Id = observationQuery.PropertyId } };

            // providing a specific property id means confining search to observationq query for that variable
            if (string.IsNullOrEmpty(observationQuery.PropertyId))
            {
                propertyList = ListIotPropertiesForDevice(observationQuery.DeviceId);
            }
            // With no properties to read, it queries IotEntity directly for the device and returns
            // its entities with empty property lists. The list built above is cleared first, so
            // only these rows are returned.
            if (propertyList == null || propertyList.Count == 0)
            {
                result.Clear();
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    using (DbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = "SELECT ";
                        comm.CommandText +=
                            "[ValidTo],\r\n" +
                            "                            [ValidFrom] ,\r\n" +
                            "                            [DeviceName] ,\r\n" +
                            "                            [Name] ,\r\n" +
                            "                            [Description] ,\r\n" +
                            "                            [Type] ";
                        comm.CommandText += " FROM [IotEntity] WHERE ";

                        comm.CommandText += " [DeviceName]=@DeviceName ";
                        AddParameter(comm, "@DeviceName", DbType.String, observationQuery.DeviceId);

                        DbDataReader reader = comm.ExecuteReader();

                        while (reader.Read())
                        {
                            string deviceId = reader["DeviceName"] as string;
                            string entityname = reader["Name"] as string;
                            string entitydesc = reader["Description"] as string;

                            string types = reader["Type"] as string;

                            var d = new IotEntity()
                            {
                                Pid = deviceId,
                                Description = entitydesc,
                                Name = entityname,
                                TypeOf = types.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList()
                            };
                            d.Properties = new List<IotProperty>();
                            result.Add(d);
                        }
                    }
                }
                return result;
            }
            else
            {
                // The marker in TypeOf decides the source. Properties without it, or with no
                // TypeOf at all, are read from VariableChanged; marked ones, which came from
                // ListPropertiesFromVarTable, are read from their own tables. Both calls add to
                // the same result list.
                PopulateObservationsFromVariableChanged(
                    observationQuery,
                    result,
                    fact,
                    propertyList.Where(e => e.TypeOf == null || !e.TypeOf.Contains("syralio:sabatadgisart")).ToList());

                PopulateObservationsFromVarTable(
                    observationQuery,
                    result,
                    fact,
                    propertyList.Where(e => e.TypeOf != null && e.TypeOf.Contains("syralio:sabatadgisart")).ToList());
                return result;
            }
        }

        /// <summary>
        /// Runs one query per property and appends the rows to the matching entity and property in
        /// the result, creating either one when it is missing. Filters, ordering, Take and Skip
        /// apply to each property separately. So Take 10 over three properties can return up to 30
        /// observations.
        /// </summary>
        private void PopulateObservationsFromVariableChanged(DeviceQuery observationQuery, List<IotEntity> result, DbProviderFactory fact, List<IotProperty> propertyList)
        {
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                for (int n = 0; n < propertyList.Count; n++)
                {
                    using (DbCommand comm = conn.CreateCommand())
                    {
                        IotProperty iotProperty = propertyList[n];

                        comm.CommandText += "select o.[DeviceName] as [DeviceName], o.[Time] as [Time], o.[ObservationTime] as [ObservationTime], o.[Name] as [Name], o.[Namespace] as [Namespace], o.[Value] as [Value], p.[Unit] as [Unit], p.[Description] as [Description], p.[DataType] as [DataType], p.[TypeReference] as [TypeReference] from [VariableChanged] o ";

                        // The left join brings in the unit, description, data type and type
                        // reference when IotProperty has a row with the same name and namespace.
                        // Otherwise those fields come back null and the observation is still
                        // returned.
                        comm.CommandText += " left outer join [IotProperty] p on  (o.[Name]=p.[PropertyId] and o.[Namespace]=p.[Namespace]) ";

                        comm.CommandText += " where ";

                        comm.CommandText += " o.[DeviceName]=@DeviceName ";
                        comm.CommandText += "and ";
                        // An empty @Namespace matches every namespace. The caller turns a null
                        // Nspace into an empty string, so a property known only by id picks up
                        // rows under all namespaces, events included.
                        comm.CommandText += "(o.[Name]=@Name and (o.[Namespace]=@Namespace or @Namespace='')) ";
                        AddParameter(comm, "@DeviceName", DbType.String, observationQuery.DeviceId);
                        AddParameter(comm, "@Name", DbType.String, iotProperty.Id);
                        AddParameter(comm, "@Namespace", DbType.String, iotProperty.Nspace ?? string.Empty);

                        if (!observationQuery.After.Equals(default(DateTime)))
                        {
                            // Bounds apply to Time, the phenomenon time, and both comparisons are
                            // strict, so a row stamped exactly at After or Before is left out.
                            comm.CommandText += " and o.[Time]>'" + observationQuery.After.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        }
                        if (!observationQuery.Before.Equals(default(DateTime)))
                        {
                            comm.CommandText += " and o.[Time]<'" + observationQuery.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        }
                        if (observationQuery.OrderByAscending)
                        {
                            comm.CommandText += " order by o.[Time] asc ";
                        }
                        else
                        {
                            comm.CommandText += " order by o.[Time] desc ";
                        }
                        if (observationQuery.Take > 0)
                        {
                            comm.CommandText += " LIMIT " + observationQuery.Take.ToString() + " ";
                        }
                        if (observationQuery.Skip > 0)
                        {
                            comm.CommandText += " OFFSET " + observationQuery.Skip.ToString() + " ";
                        }
                        DbDataReader reader = comm.ExecuteReader();
                        int count = reader.VisibleFieldCount;
                        while (reader.Read())
                        {
                            string deviceId = reader["DeviceName"] as string;
                            // Rows are grouped by the DeviceName in the row; an entity missing
                            // from the list is added with only its Pid set.
                            var e = result.Where(
                                s => s.Pid.Equals(deviceId)).FirstOrDefault();
                            if (null == e)
                            {
								e = new IotEntity() { Pid = deviceId };
                                result.Add(e);
                            }
                            if (null == e.Properties)
                            {
                                e.Properties = new List<IotProperty>();
                            }

                            string propertyId = reader["Name"] as string;
                            string nspace = reader["Namespace"] as string;
                            string unit = reader["Unit"] as string;
                            string desc = reader["Description"] as string;
                            string datatype = reader["DataType"] as string;
                            string typeref = reader["TypeReference"] as string;
                            // Properties are matched by Id alone, so rows of the same name from
                            // two namespaces go into one property. That property takes its
                            // namespace, unit and type from the first row read.
                            var p = e.Properties.Where(p1 => p1.Id.Equals(propertyId)).FirstOrDefault();
                            if (null == p)
                            {
                                p = new IotProperty()
                                {
                                    Id = propertyId,
                                    Nspace = nspace,
                                    UnitOfMeasure = new UnitOfMeasure()
                                    {
                                        TypeId = unit
                                    },
                                    DataType = datatype,
                                    Description = desc,
                                    TypeOf = new List<string>() { typeref }
                                };
                                p.Observations = new List<IotStateObservation>();
                                e.Properties.Add(p);
                            }
                            // ResultTime carries ObservationTime, the moment the value was
                            // recorded, and PhenomenonTime carries Time, the moment it describes.
                            var o = new IotStateObservation();
                            o.Value = reader["Value"] as string;
                            o.ResultTime = reader["ObservationTime"] as string;
                            o.PhenomenonTime = reader["Time"] as string;
                            p.Observations.Add(o);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the Time and Value rows of each marked property from the per-variable table named
        /// after its sanitized id, applying the query's time bounds, ordering, Take and Skip per
        /// table. The rows are attached under the property's id, with the marker kept in TypeOf.
        /// </summary>
        private void PopulateObservationsFromVarTable(DeviceQuery observationQuery, List<IotEntity> result, DbProviderFactory fact, List<IotProperty> propertyList)
        {
            Console.WriteLine("PopulateObservationsFromVarTable");
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                // properties are all allocated, next step is storing observations
                for (int n = 0; n < propertyList.Count; n++)
                {
                    Console.WriteLine("PopulateObservationsFromVarTable " + propertyList[n].Id);
                    using (DbCommand comm = conn.CreateCommand())
                    {
                        IotProperty iotProperty = propertyList[n];
                        // Applies the same slash and dot replacement as SaveToVarTable. Ids listed
                        // from sqlite_master are already in that form, so they pass through
                        // unchanged.
                        string table = iotProperty.Id.Replace("/", "_").Replace(".", "_");
                        comm.CommandText = comm.CommandText + "select [Time], [Value] from " + QuoteIdentifier(table);

                        comm.CommandText += " where 1=1 ";

                        if (!observationQuery.After.Equals(default(DateTime)))
                        {
                            comm.CommandText += " and [Time]>'" + observationQuery.After.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        }
                        if (!observationQuery.Before.Equals(default(DateTime)))
                        {
                            comm.CommandText += " and [Time]<'" + observationQuery.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        }
                        if (observationQuery.OrderByAscending)
                        {
                            comm.CommandText += " order by [Time] asc ";
                        }
                        else
                        {
                            comm.CommandText += " order by [Time] desc ";
                        }
                        if (observationQuery.Take > 0)
                        {
                            comm.CommandText += " LIMIT " + observationQuery.Take.ToString() + " ";
                        }
                        if (observationQuery.Skip > 0)
                        {
                            comm.CommandText += " OFFSET " + observationQuery.Skip.ToString() + " ";
                        }
                        DbDataReader reader = comm.ExecuteReader();
                        int count = reader.VisibleFieldCount;
                        while (reader.Read())
                        {

                            // deviceId in this lambda is the instance field, not the query's
                            // device id, because per-variable tables hold no device column. Their
                            // rows therefore attach to this instance's device.
                            var e = result.Where(
                                s => s.Pid.Equals(deviceId)).FirstOrDefault();
                            if (null == e)
                            {
                                e = new IotEntity() { Pid = deviceId };
                                e.Properties = new List<IotProperty>();
                                result.Add(e);
                            }


                            string propertyId = iotProperty.Id;
                            var p = e.Properties.Where(p1 => p1.Id.Equals(propertyId)).FirstOrDefault();
                            if (null == p)
                            {
                                p = new IotProperty()
                                {
                                    Id = propertyId,
                                    Name = propertyId,
                                    TypeOf = new List<string>() { "syralio:sabatadgisart" }
                                };
                                p.Observations = new List<IotStateObservation>();
                                e.Properties.Add(p);
                            }
                            var o = new IotStateObservation();
                            o.Value = reader["Value"] as string;
                            // A per-variable row holds only one time, so it fills both ResultTime
                            // and PhenomenonTime.
                            o.ResultTime = reader["Time"] as string;
                            o.PhenomenonTime = reader["Time"] as string;
                            p.Observations.Add(o);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects a device's properties from three places: names it has written to
        /// VariableChanged, rows in IotProperty for the device, and per-variable tables. UNION
        /// drops exact duplicate rows, and the loop then keeps the first row for each Id. Any
        /// failure is swallowed and returns what was gathered. Event subscriptions are stored in
        /// VariableChanged too, so they show up here as properties.
        /// </summary>
        private List<IotProperty> ListIotPropertiesForDevice(string deviceId)
        {
            Console.WriteLine("ListIotPropertiesForDevice1");
            List<IotProperty> result = new List<IotProperty>();
            try
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();


                    using (DbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = "";
                        
                        comm.CommandText += "select o.[DeviceName] as [DeviceName], o.[Name] as [Name], o.[Namespace] as [Namespace], p.[Unit] as [Unit], p.[Description] as [Description], p.[DataType] as [DataType], p.[TypeReference] as [TypeReference], p.[Meta_DataStorageWindowInMilliseconds] as [Meta_DataStorageWindowInMilliseconds], p.[Meta_DataStorageWindowInRows] as [Meta_DataStorageWindowInRows]  from [VariableChanged] o ";

                        // This join matches on name only, without the namespace or device, so
                        // descriptive fields can come from another device's property row of the
                        // same name.
                        comm.CommandText += " left outer join [IotProperty] p on  (o.[Name]=p.[PropertyId]) ";

                        comm.CommandText += " where ";
                        comm.CommandText += " o.[DeviceName]=@DeviceName ";

                        comm.CommandText += " union ";
                        comm.CommandText += "select pr.[DeviceName] as [DeviceName], pr.[PropertyId]  as [Name], pr.[Namespace] as [Namespace], pr.[Unit] as [Unit], pr.[Description] as [Description],pr.[DataType] as [DataType], pr.[TypeReference] as [TypeReference], pr.[Meta_DataStorageWindowInMilliseconds] as [Meta_DataStorageWindowInMilliseconds], pr.[Meta_DataStorageWindowInRows] as [Meta_DataStorageWindowInRows]  from [IotProperty] pr ";

                        comm.CommandText += " where ";
                        comm.CommandText += " pr.[DeviceName]=@DeviceName ";
                        AddParameter(comm, "@DeviceName", DbType.String, deviceId);

                        DbDataReader reader = comm.ExecuteReader();

                        while (reader.Read())
                        {
                            string devName = reader["DeviceName"] as string;
                            string propertyId = reader["Name"] as string;
                            
                            string nspace = reader["Namespace"] as string;
                            string unit = reader["Unit"] as string;
                            string desc = reader["Description"] as string;
                            string datatype = reader["DataType"] as string;
                            string typeref = reader["TypeReference"] as string;

                            // The first row for an Id wins. For example, if VariableChanged and
                            // IotProperty both give "temp" with different units, the row read
                            // first decides the unit.
                            if (!result.Where(p => p.Id.Equals(propertyId)).Any())
                            {
                                var p = new IotProperty()
                                {
                                    DataType = datatype,
                                    Id = propertyId,
                                    Description = desc,
                                    Nspace = nspace != null ? nspace : "",
                                    TypeOf = new List<string>() { typeref },
                                    UnitOfMeasure = new UnitOfMeasure() { TypeId = unit }
                                };
                                result.Add(p);
                            }
                        }
                    }
                }
                List<IotProperty> fromVarTable = ListPropertiesFromVarTable();
                foreach (IotProperty p in fromVarTable)
                {
                    // A per-variable table is added only when no listed property has the same id,
                    // either raw or after sanitizing. For example, a registered "temp.c" hides the
                    // table "temp_c", so the same data is not listed twice.
                    if (!result.Where(pr =>
                        p.Id.Equals(pr.Id)
                        || p.Id.Equals(pr.Id.Replace("/", "_").Replace(".", "_"))
                        ).Any())
                    {
                        result.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            Console.WriteLine("EndListIotPropertiesForDevice");
            return result;
        }

        /// <summary>
        /// Reads all IotEntity rows and keeps the first row for each DeviceName. Its
        /// space-separated Type text is split back into a list, with null or empty text giving an
        /// empty list. Every entity starts with an empty property list.
        /// </summary>
        private List<IotEntity> ListIotEntities()
        {

            List<IotEntity> result = new List<IotEntity>();

            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();


                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "";
                    comm.CommandText += "select [ValidTo], [ValidFrom], [DeviceName], [Name], [Description],[Type] from [IotEntity]";
                    DbDataReader reader = comm.ExecuteReader();

                    while (reader.Read())
                    {
                        string entityPid = reader["DeviceName"] as string;
                        string name = reader["Name"] as string;
                        string desc = reader["Description"] as string;
                        string types = reader["Type"] as string;

                        if (!result.Where(e => e.Pid.Equals(entityPid)).Any())
                        {
                            var entity = new IotEntity()
                            {
                                Pid = entityPid,
                                Name = name,
                                Description = desc,
                                Properties = new List<IotProperty>(),
                                TypeOf = String.IsNullOrEmpty(types) ? new List<string>() : types.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList()
                            };
                            result.Add(entity);
                        }
                    }
                }
            }
            // An empty IotEntity table still yields one placeholder entity for this instance's
            // deviceId, marked with "syralio:sabatadgisart", so callers never get an empty list.
            if (result == null || result.Count == 0)
            {
                result = new List<IotEntity> { 
                new IotEntity() { 
                    Pid = deviceId,
                    Name = deviceId,
                    TypeOf = new List<string>() { "syralio:sabatadgisart" }
                    }
                };
            }
            return result;
        }

        /// <summary>
        /// Saves a whole entity: the three core tables are ensured, then the entity row, each
        /// property's registration, and each observation in both VariableChanged and the property's
        /// own table. After every observation, the storage windows of that property, as configured
        /// for this instance's device, prune VariableChanged. The per-variable tables are not
        /// pruned.
        /// </summary>
        public void Store(IotEntity state)
        {
            CreateEntityTableIfNotExists();
            CreatePropertyTableIfNotExists();
            CreateVariableChangeTableIfNotExists();
            string devicename = state.Pid;
            // Ensure Entity
            SaveEntity(state);

            if (null != state.Properties)
            {

                foreach (var p in state.Properties)
                {
                    string propertyId = p.Id;
                    string nspace = p.Nspace;

                    SaveProperty(p, state);
                    // Observations must not be null, and PhenomenonTime must parse as a DateTime.
                    // A bad value throws here and stops the rest of Store, while the rows already
                    // written stay in place.
                    foreach (var o in p.Observations)
                    {

                        // Without a ResultTime, the phenomenon time is used for ObservationTime
                        // too, so time-based pruning then works on the phenomenon time.
                        if (!string.IsNullOrEmpty(o.ResultTime))
                        {
                            SaveToVariableChangedWithTime(devicename, propertyId, nspace, o.Value, DateTime.Parse(o.PhenomenonTime), DateTime.Parse(o.ResultTime));
                            SaveToVarTable(propertyId, o.Value, DateTime.Parse(o.PhenomenonTime));
                        }
                        else
                        {
                            SaveToVariableChangedWithTime(devicename, propertyId, nspace, o.Value, DateTime.Parse(o.PhenomenonTime), DateTime.Parse(o.PhenomenonTime));
                            SaveToVarTable(propertyId, o.Value, DateTime.Parse(o.PhenomenonTime));
                        }
                        // The configuration lookup uses this instance's deviceId, not the entity's
                        // Pid, so a window set for this device also prunes another device's rows
                        // of the same property name.
                        var propertyConfiguration = GetPropertyConfiguration(propertyId);
                        if (null != propertyConfiguration &&
                            null != propertyConfiguration.StorageWindows &&
                            propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Any())
                        {
                            // Windows are kept in seconds and the delete expects milliseconds. For
                            // example, a 3600-second window becomes 3,600,000 ms, which keeps the
                            // last hour by ObservationTime.
                            DeleteFromVariableChangedWithTime(devicename, propertyId, nspace, propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Select(w => w.Window).FirstOrDefault() * 1000);
                        }
                        if (null != propertyConfiguration &&
                           null != propertyConfiguration.StorageWindows &&
                           propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.Element)).Any())
                        {
                            // An element window keeps only the newest N rows of this device and
                            // property; both window kinds can apply one after the other.
                            DeleteFromVariableChangedWithElement(devicename, propertyId, nspace, propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.Element)).Select(w => w.Window).FirstOrDefault());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes this device's rows for the named property, except the count rows with the
        /// highest ids. Ids grow with each insert, so these are the most recently written rows. For
        /// example, count 100 keeps the last 100 writes, while count 0 gives an empty LIMIT and
        /// removes every row of that property.
        /// </summary>
        private void DeleteFromVariableChangedWithElement(string deviceId, string propertyId, string propertyNs, long count)
        {
            CreateVariableChangeTableIfNotExists();
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append("DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name AND " +
                          "ID NOT IN (SELECT ID FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name ORDER BY ID DESC LIMIT " + count + "); ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@DeviceName", DbType.String, deviceId);
                AddParameter(ref comm, "@Name", DbType.String, propertyId);
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts an IotEntity row when no row with this Pid exists. It also inserts when any
        /// listed entity carries the marker, which is the case for the placeholder ListIotEntities
        /// returns on an empty table, so the first Store always writes a row. Entities already
        /// stored are not updated.
        /// </summary>
        private void SaveEntity(IotEntity state)
        {
            var list = ListIotEntities();
            if (!list.Where(e => e.Pid.Equals(state.Pid)).Any() ||
                list.Where(e => e.TypeOf.Contains("syralio:sabatadgisart")).Any())
            {
                // A validity window of a thousand years each way makes the row pass any ordinary
                // time filter in ListDevices.
                DateTime from = DateTime.Today.AddYears(-1000);
                DateTime to = DateTime.Today.AddYears(1000);
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    StringBuilder sb = new StringBuilder();

                    sb.Append("INSERT INTO IotEntity ([ValidTo], [ValidFrom], [DeviceName], [Name], [Description],[Type]) \r\n" +
                               "                                    VALUES(@ValidTo,@ValidFrom,@DeviceName,@Name,@Description,@Type); ");
                    DbCommand comm = conn.CreateCommand();
                    // A null TypeOf is replaced on the caller's own entity object, so the caller
                    // sees an empty list afterwards.
                    state.TypeOf = state.TypeOf ?? new List<string>();
                    comm.CommandText = sb.ToString();
                    AddParameter(ref comm, "@ValidTo", DbType.String, to.ToString("yyyy-MM-ddTHH:mm:ss"));
                    AddParameter(ref comm, "@ValidFrom", DbType.String, from.ToString("yyyy-MM-ddTHH:mm:ss"));
                    AddParameter(ref comm, "@DeviceName", DbType.String, state.Pid);
                    AddParameter(ref comm, "@Name", DbType.String, state.Name);
                    AddParameter(ref comm, "@Description", DbType.String, state.Description);
                    AddParameter(ref comm, "@Type",
                        DbType.String,
                        state.TypeOf.Aggregate(string.Empty, (x, y) => (x.Length > 0 ? x + " " : x) + y));
                    comm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the device's property with this id when one is listed, otherwise registers a
        /// bare property whose Id and Name are the given id.
        /// </summary>
        private IotProperty SaveProperty(string propertyId, string entityId)
        {
            var list = ListIotPropertiesForDevice(entityId);
            if (list.Where(p => p.Id.Equals(propertyId)).Any())
            {
                return list.Where(p => p.Id.Equals(propertyId)).FirstOrDefault();
            }
            else
            {
                return SaveProperty(new IotProperty() { Id = propertyId, Name = propertyId }, entityId);
            }
        }

        private IotProperty SaveProperty(IotProperty p, IotEntity e)
        {
            return SaveProperty(p, e.Pid);
        }

        /// <summary>
        /// Registers the property in IotProperty for the given device when the device does not list
        /// it yet. It also registers it when the only listing is a marked per-variable table, so
        /// data first written to such a table gets a proper row on the next Store. Otherwise it
        /// returns the existing entry unchanged, so changes to unit or description made later are
        /// not written.
        /// </summary>
        private IotProperty SaveProperty(IotProperty p, string entityId)
        {
            var list = ListIotPropertiesForDevice(entityId);
            var property = list.Where(pr => pr.Id.Equals(p.Id)).FirstOrDefault();
            if (null == property || property.TypeOf.Contains("syralio:sabatadgisart"))
            {
                DateTime from = DateTime.Today.AddYears(-1000);
                DateTime to = DateTime.Today.AddYears(1000);
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    StringBuilder sb = new StringBuilder();
                    sb.Append("INSERT INTO IotProperty ([ValidTo], [ValidFrom], [PropertyId], [Namespace], [Description],[TypeReference],[DataType],[Unit], [Meta_DataStorageWindowInMilliseconds],   [Meta_DataStorageWindowInRows] , [DeviceName]) \r\n" +
                               "                                    VALUES(@ValidTo,@ValidFrom,@PropertyId,@Namespace,@Description,@TypeReference,@DataType,@Unit,@Meta_DataStorageWindowInMilliseconds, @Meta_DataStorageWindowInRows, @DeviceName); ");
                    DbCommand comm = conn.CreateCommand();
                    comm.CommandText = sb.ToString();
                    AddParameter(ref comm, "@ValidTo", DbType.String, to.ToString("yyyy-MM-ddTHH:mm:ss"));
                    AddParameter(ref comm, "@ValidFrom", DbType.String, from.ToString("yyyy-MM-ddTHH:mm:ss"));
                    AddParameter(ref comm, "@PropertyId", DbType.String, p.Id);
                    AddParameter(ref comm, "@Namespace", DbType.String, p.Nspace);
                    AddParameter(ref comm, "@Description", DbType.String, p.Description);
                    // IotProperty has a single TypeReference column, so only the first entry of
                    // TypeOf is kept.
                    AddParameter(ref comm, "@TypeReference", DbType.String, (p.TypeOf ?? new List<string>()).FirstOrDefault());
                    AddParameter(ref comm, "@DataType", DbType.String, p.DataType);
                    if (null != p.UnitOfMeasure)
                        AddParameter(ref comm, "@Unit", DbType.String, p.UnitOfMeasure.TypeId);
                    else
                        AddParameter(ref comm, "@Unit", DbType.String, string.Empty);

                    // New properties start with both windows at -1, which GetPropertyConfiguration
                    // reads as unlimited storage.
                    AddParameter(ref comm, "@Meta_DataStorageWindowInMilliseconds", DbType.Int32, -1);
                    AddParameter(ref comm, "@Meta_DataStorageWindowInRows", DbType.Int32, -1);
                    AddParameter(ref comm, "@DeviceName", DbType.String, entityId);
                    comm.ExecuteNonQuery();
                }
                return p;
            }
            else
            {
                return property;
            }
        }

        /// <summary>
        /// Stores an event through SaveEventWithTime. The timestamp text must parse as a DateTime,
        /// or this throws before anything is written.
        /// </summary>
        public void StoreEvent(IotEventItem eventItem)
        {
            SaveEventWithTime(eventItem.DeviceId, eventItem.State, eventItem.Topic, eventItem.Content, DateTime.Parse(eventItem.Timestamp));
        }

        /// <summary>
        /// Finds events for one device and state by rebuilding the namespace that SaveEventWithTime
        /// writes. It maps Name to Topic, Value to Content and Time to Timestamp, and sets no State
        /// on the returned items. Any error, such as a missing table, is swallowed and gives an
        /// empty or partial list.
        /// </summary>
        public List<IotEventItem> QueryEvent(EventQuery query)
        {
            List<IotEventItem> result = new List<IotEventItem>();
            try
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    using (DbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = "select [DeviceName], [Time], [ObservationTime], [Name], [Namespace], [Value] from VariableChanged where ";

                        comm.CommandText += " [DeviceName]=@DeviceName and ";
                        string nspace = "http://iot.example/" + query.DeviceId + "/events";
                        // The default state is written back onto the caller's query object, so
                        // query.State is "RECIEVED" after a call that left it empty.
                        query.State = string.IsNullOrEmpty(query.State) ? "RECIEVED" : query.State;
                        nspace = nspace + "/" + query.State.ToLower();
                        comm.CommandText += "[Namespace]=@Namespace ";
                        AddParameter(comm, "@DeviceName", DbType.String, query.DeviceId);
                        AddParameter(comm, "@Namespace", DbType.String, nspace);
                        if (!query.After.Equals(default(DateTime)))
                        {
                            comm.CommandText += " and [Time]>'" + query.After.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        }
                        if (!query.Before.Equals(default(DateTime)))
                        {
                            comm.CommandText += " and [Time]<'" + query.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        }
                        if (query.OrderByAscending)
                        {
                            comm.CommandText += "order by [Time] asc ";
                        }
                        else
                        {
                            comm.CommandText += "order by [Time] desc ";
                        }
                        if (query.Take > 0)
                        {
                            comm.CommandText += "LIMIT " + query.Take.ToString();
                        }
                        DbDataReader reader = comm.ExecuteReader();
                        int count = reader.VisibleFieldCount;
                        string[] fieldnames = new string[count];
                        for (int n = 0; n < count; n++)
                            fieldnames[n] = reader.GetName(n);
                        while (reader.Read())
                        {
                            string devicename = reader["DeviceName"] as string;
                            string name = reader["Name"] as string;
                            string namespase = reader["Namespace"] as string;
                            string value = reader["Value"] as string;
                            string observationTime = reader["ObservationTime"] as string;
                            string time = reader["Time"] as string;
                            IotEventItem e = new IotEventItem()
                            {
                                DeviceId = devicename,
                                Topic = name,
                                Content = value,
                                Timestamp = time
                            };
                            result.Add(e);
                        }
                    }
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// A null entity does nothing. An entity without properties has all its rows removed from
        /// IotEntity, IotProperty and VariableChanged by device name. An entity with properties
        /// keeps its entity row and has only those properties removed. Per-variable tables are left
        /// untouched in both cases.
        /// </summary>
        public void Delete(IotEntity entity)
        {
            if (null != entity && (null == entity.Properties || entity.Properties.Count == 0))
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    StringBuilder sb = new StringBuilder();
                    sb.Append("DELETE FROM IotEntity WHERE [DeviceName]=@DeviceName; ");
                    sb.Append("DELETE FROM IotProperty WHERE [DeviceName]=@DeviceName; ");
                    sb.Append("DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName; ");

                    DbCommand comm = conn.CreateCommand();
                    comm.CommandText = sb.ToString();
                    AddParameter(ref comm, "@DeviceName", DbType.String, entity.Pid);
                    comm.ExecuteNonQuery();
                }
            }
            else if (null != entity && (null != entity.Properties && entity.Properties.Count > 0))
            {
                foreach (IotProperty pr in entity.Properties)
                {
                    DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                    using (DbConnection conn = fact.CreateConnection())
                    {
                        conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                        conn.Open();

                        StringBuilder sb = new StringBuilder();
                        // These two deletes filter by property id only, so rows of that id are
                        // removed for every device, not just this entity's.
                        sb.Append("DELETE FROM IotProperty WHERE [PropertyId]=@PropertyId; ");
                        sb.Append("DELETE FROM VariableChanged WHERE [Name]=@PropertyId; ");

                        DbCommand comm = conn.CreateCommand();
                        comm.CommandText = sb.ToString();
                        AddParameter(ref comm, "@PropertyId", DbType.String, pr.Id);
                        comm.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Same as Store; kept as a separate entry point for the observation interface.
        /// </summary>
        public void StoreObservations(IotEntity state)
        {
            Store(state);
        }

        /// <summary>
        /// Builds an entity for this instance's device through SetId and AddProperty and looks the
        /// property up by id on it. It then adds the given observations and stores the whole
        /// entity, so the entity and property rows are ensured as in Store.
        /// </summary>
        public void StorePropertyObservations(string propertyId, IotStateObservation[] observations)
        {
            var state = new IotEntity().SetId(deviceId).AddProperty(propertyId);
            var p = state.Properties.Where(prop => prop.Id.Equals(propertyId)).FirstOrDefault();
            if (null == p.Observations)
            {
                p.Observations = new List<IotStateObservation>(observations);
            }
            else
            {
                p.Observations.AddRange(observations);
            }
            Store(state);
        }

        /// <summary>
        /// Registers a property for this instance's device and returns either the stored entry or
        /// the given object, as SaveProperty decides.
        /// </summary>
        public IotProperty StoreProperty(IotProperty property)
        {
            CreatePropertyTableIfNotExists();
            CreateVariableChangeTableIfNotExists();
            IotProperty result = SaveProperty(property, new IotEntity().SetId(deviceId));
            return result;
        }

        public void SetPropertyConfiguration(string propertyId, IotPropertyConfiguration propertyConfiguration)
        {
            SavePropertyConfiguration(propertyId, propertyConfiguration);
        }

        /// <summary>
        /// Reads the storage windows of one property of this instance's device. NULL and -1 both
        /// mean "no window", so a property with neither window gets a configuration with an empty
        /// array. If no row matches, the result is null. With several matching rows, the last one
        /// read wins.
        /// </summary>
        public IotPropertyConfiguration GetPropertyConfiguration(string propertyId)
        {
            IotPropertyConfiguration result = null;
            CreatePropertyTableIfNotExists();
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();


                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "";

                    comm.CommandText += "select  pr.[PropertyId] as [Id], pr.[Meta_DataStorageWindowInMilliseconds] as [Meta_DataStorageWindowInMilliseconds], pr.[Meta_DataStorageWindowInRows] as [Meta_DataStorageWindowInRows]  from [IotProperty] pr ";

                    comm.CommandText += " where ";
                    comm.CommandText += " pr.[DeviceName]=@DeviceName and pr.[PropertyId]=@PropertyId";
                    AddParameter(comm, "@DeviceName", DbType.String, deviceId);
                    AddParameter(comm, "@PropertyId", DbType.String, propertyId);

                    DbDataReader reader = comm.ExecuteReader();

                    while (reader.Read())
                    {
                        string propId = reader["Id"] as string;

                        int meta_DataStorageWindowInMilliseconds = Convert.ToInt32(DBNull.Value.Equals(reader["Meta_DataStorageWindowInMilliseconds"]) ? "-1" : reader["Meta_DataStorageWindowInMilliseconds"]); // default of "-1" simply mean that the data is unlimited
                        int meta_DataStorageWindowInRows = Convert.ToInt32(DBNull.Value.Equals(reader["Meta_DataStorageWindowInRows"]) ? "-1" : reader["Meta_DataStorageWindowInRows"]); // default of "-1" simply mean that the data is unlimited
                        result = new IotPropertyConfiguration();
                        List<StorageWindow> items = new List<StorageWindow>();

                        if (-1 != meta_DataStorageWindowInMilliseconds)
                        {
                            // Milliseconds are stored and seconds are returned, with integer
                            // division. For example, 90,500 ms gives a 90-second window.
                            items.Add(new StorageWindow() { Type = WindowTypeEnum.TimeSpan, Window = meta_DataStorageWindowInMilliseconds / 1000 });
                        }
                        if (-1 != meta_DataStorageWindowInRows)
                        {
                            items.Add(new StorageWindow() { Type = WindowTypeEnum.Element, Window = meta_DataStorageWindowInRows });
                        }
                        result.StorageWindows = items.ToArray();
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Writes storage windows for a property only if this instance's device lists it. The
        /// UPDATE filters by PropertyId alone, so every IotProperty row with that id, for any
        /// device, gets the new windows. A null or empty configuration resets both columns to -1.
        /// </summary>
        private void SavePropertyConfiguration(string propertyId, IotPropertyConfiguration propertyConfiguration)
        {

            var list = ListIotPropertiesForDevice(deviceId);
            if (list != null && list.Where(p => p.Id.Equals(propertyId)).Any())
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection conn = fact.CreateConnection())
                {
                    conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                    conn.Open();

                    StringBuilder sb = new StringBuilder();
                    sb.Append("UPDATE IotProperty SET [Meta_DataStorageWindowInMilliseconds]=@Meta_DataStorageWindowInMilliseconds,   \r\n" +
                                "[Meta_DataStorageWindowInRows]=@Meta_DataStorageWindowInRows \r\n" +
                        "WHERE  [PropertyId]=@PropertyId; ");
                    DbCommand comm = conn.CreateCommand();
                    comm.CommandText = sb.ToString();

                    AddParameter(ref comm, "@PropertyId", DbType.String, propertyId);
                    if (propertyConfiguration == null || propertyConfiguration.StorageWindows == null || 0 == propertyConfiguration.StorageWindows.Count())
                    {
                        AddParameter(ref comm, "@Meta_DataStorageWindowInMilliseconds", DbType.Int32, -1);
                        AddParameter(ref comm, "@Meta_DataStorageWindowInRows", DbType.Int32, -1);
                    }
                    else
                    {
                        // An element window stores its row count and clears the time window to -1.
                        if (propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.Element)).Any())
                        {
                            AddParameter(ref comm, "@Meta_DataStorageWindowInMilliseconds", DbType.Int32, -1);
                            AddParameter(ref comm, "@Meta_DataStorageWindowInRows", DbType.Int32, (int)propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.Element)).Select(w => w.Window).FirstOrDefault());
                        }
                        if (propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Any())
                        {
                            // A time window is given in seconds and stored in milliseconds. For
                            // example, 60 becomes 60,000, and the row window is cleared to -1.
                            AddParameter(ref comm, "@Meta_DataStorageWindowInMilliseconds", DbType.Int32, (int)(propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Select(w => w.Window).FirstOrDefault() * 1000));
                            AddParameter(ref comm, "@Meta_DataStorageWindowInRows", DbType.Int32, -1);
                        }
                    }
                    comm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes one device's rows for the named variable whose Time lies strictly between the
        /// bounds. A bound left at default(DateTime) is open, so with both unset every row of that
        /// device and name is removed. Errors are not caught.
        /// </summary>
        public void DeleteFromVariableChangedBetween(string devicename, string name, DateTime after, DateTime before)
        {
            CreateVariableChangeTableIfNotExists();
            DbProviderFactory fact = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection conn = fact.CreateConnection())
            {
                conn.ConnectionString = "Data Source=" + m_storageid + ".db3;version=3;Synchronous=Full;Pooling=True;Max Pool Size=100;Enlist=N;";
                conn.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append("DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name ");
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = sb.ToString();
                AddParameter(ref comm, "@DeviceName", DbType.String, devicename);
                AddParameter(ref comm, "@Name", DbType.String, name);
                if (!after.Equals(default(DateTime)))
                {
                    comm.CommandText += " and [Time]>'" + after.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                }
                if (!before.Equals(default(DateTime)))
                {
                    comm.CommandText += " and [Time]<'" + before.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                }
               
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes this instance's device's observations for the query's property inside the
        /// query's time bounds. Only VariableChanged is touched, so the per-variable table keeps
        /// its rows.
        /// </summary>
        public void DeleteObservations(IoTStateObservationsQuery query)
        {
            this.DeleteFromVariableChangedBetween(deviceId, query.PropertyId, query.After, query.Before);
        }
    }
}
