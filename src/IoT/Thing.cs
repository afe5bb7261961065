/*
 * Models a sensor Thing with its Locations, Datastreams and ObservedProperty, and writes the whole
 * tree to local storage through IOGCLocalStorageManager. Thing.Save writes the Thing's own row
 * first, then walks its Datastreams (each writes its row, then its ObservedProperty row) and then
 * its Locations (only Point geometries are written). Each child receives its parent's id as the
 * key that links its row to the parent. Every row is stamped with DateTime.Now at the moment it is
 * written, so rows from one save can carry slightly different times.
 */
using System;
using System.Collections.Generic;
using IoT;
using Newtonsoft.Json;
using System.Runtime.Serialization;

///<summary>Thing ObjectType type definition</summary>

namespace IoT
{
    public class Geometry
    {
        private string __type = null;
        private List<string> __coordinates = null;

        public string type { get { return __type; } set { __type = value; } }
        public List<string> coordinates { get { return __coordinates; } set { __coordinates = value; } }

        public void Save(IoT.IOGCLocalStorageManager theMgr, string locationid)
        {
            SaveProperties(theMgr, locationid);
        }

        /// <summary>
        /// Only the geometry type and the location key reach storage here; the coordinates list is
        /// not passed to SaveToGeometryTable.
        /// </summary>
        public void SaveProperties(IoT.IOGCLocalStorageManager theMgr, string locationid)
        {
            string aux = "";
            theMgr.SaveToGeometryTable("Geometry", type, aux, locationid, DateTime.Now);
            return;
        }
    }


        
    public class Location
    {
        private string __time = null;
        private Geometry __Geometry = null;

        public string Time { get { return __time; } set { __time = value; } }
        public Geometry Geometry { get { return __Geometry; } set { __Geometry = value; } }

        /// <summary>
        /// The type check is a case-sensitive string comparison, so a Location whose Geometry.type
        /// is not exactly "Point" writes nothing. Geometry must be set, or reading its type throws.
        /// </summary>
        public void Save(IoT.IOGCLocalStorageManager theMgr, string thingid)
        {
            if (Geometry.type == "Point")
                SavePropertiesCoordinates(theMgr, thingid);
        }

        /// <summary>
        /// The first coordinate becomes lat, and every later one overwrites lng and is appended
        /// after a space. For example, ["41,38", "2,17"] gives lat "41.38", lng "2.17" and
        /// latlngAll "41.38 2.17". With three entries, lng holds the third value while latlngAll
        /// holds all three. Commas are turned into dots so a comma decimal separator becomes a dot.
        /// </summary>
        public void SavePropertiesCoordinates(IoT.IOGCLocalStorageManager theMgr, string thingid)
        {
            List<string> coordinates = Geometry.coordinates;
            string latlngAll = "";
            string lat = "";
            string lng = "";

            foreach (string pos in coordinates)
            {
                if (latlngAll != "")
                {
                    lng = pos.Replace(",", ".");
                    latlngAll = latlngAll + " " + lng;
                }
                else
                {
                    lat = pos.Replace(",", ".");
                    latlngAll = lat;
                }
            }

            theMgr.SaveToLocationTable("Locations", Time, latlngAll, lat, lng, thingid, DateTime.Now);
            return;
        }

        /// <summary>
        /// Save does not call this method. The geometry key joins the thing id and Time with an
        /// underscore, for example "t1" and "T0" give "t1_T0".
        /// </summary>
        public void SaveObjects(IoT.IOGCLocalStorageManager theMgr, string thingid)
        {
            Geometry.Save(theMgr, thingid + "_" + Time);
        }
    }
}

namespace IoT
{
    [DataContract]
    public class ObservedProperty
    {
        private string __id = null;

        private string __URI = null;

        private string __UnitOfMeasurement = null;

        [DataMember(Name = "id", IsRequired = true, EmitDefaultValue = false)]
        public string id { get { return __id; } set { __id = value; } }

        [DataMember(Name = "URI", IsRequired = false, EmitDefaultValue = false)]
        public string URI { get { return __URI; } set { __URI = value; } }

        [DataMember(Name = "UnitOfMeasurement", IsRequired = false, EmitDefaultValue = false)]
        public string UnitOfMeasurement { get { return __UnitOfMeasurement; } set { __UnitOfMeasurement = value; } }


        public void Save(IoT.IOGCLocalStorageManager theMgr, string datastreamid)
        {
            SaveProperties(theMgr, datastreamid);
        }

        /// <summary>
        /// Writes a single property row, keyed by the id of the owning datastream.
        /// </summary>
        public void SaveProperties(IoT.IOGCLocalStorageManager theMgr, string datastreamid)
        {
            theMgr.SaveToPropertyTable("Properties", id, URI, UnitOfMeasurement, datastreamid, DateTime.Now);
            return;
        }
    }

    [DataContract]
    public class Datastream
    {
        private string __id = null;

        private ObservedProperty __ObservedProperty = null;

        [DataMember(Name = "Observations", IsRequired = false, EmitDefaultValue = false)]
        public List<Observation> Observations;

        [DataMember(Name = "id", IsRequired = true, EmitDefaultValue = false)]
        public string id { get { return __id; } set { __id = value; } }

        [DataMember(Name = "ObservedProperty", IsRequired = false, EmitDefaultValue = false)]
        public ObservedProperty ObservedProperty { get { return __ObservedProperty; } set { __ObservedProperty = value; } }


        /// <summary>
        /// The datastream row is written before the ObservedProperty row. ObservedProperty must be
        /// set, for example through SetObservedProperty, or SaveObjects throws. Observations are
        /// not written by this method.
        /// </summary>
        public void Save(IoT.IOGCLocalStorageManager theMgr, string thingid)
        {
            SaveProperties(theMgr, thingid);
            SaveObjects(theMgr);
        }

        public void SetObservedProperty(string id, string URI, string UnitofMeasurement)
        {
            ObservedProperty obs = new ObservedProperty();
            obs.id = id;
            obs.URI = URI;
            obs.UnitOfMeasurement = UnitofMeasurement;
            ObservedProperty = obs;
        }

        /// <summary>
        /// Each observation gets a new Datastream that carries only this datastream's id, so the
        /// observation holds no reference back to this instance. The list is created on the first
        /// call.
        /// </summary>
        public void AddObservation(string resultvalue, string time)
        {
            Observation newobs = new Observation();
            newobs.Datastream = new Datastream();
            newobs.Datastream.id = id;
            newobs.ResultValue = resultvalue;
            newobs.Time = time;

            if (Observations == null)
                Observations = new List<Observation>();

            Observations.Add(newobs);
        }

        public void SaveProperties(IoT.IOGCLocalStorageManager theMgr, string thingid)
        {
            theMgr.SaveToDatastreamTable("Datastreams", id, thingid, DateTime.Now);
            return;
        }

        public void SaveObjects(IoT.IOGCLocalStorageManager theMgr)
        {
            ObservedProperty.Save(theMgr, id);
        }
    }

    [DataContract]
    public class Thing
    {
        private string __id = null;
        private string __Description = null;
        private string __Metadata = null;
        private List<Location> __Locations = null;
        private List<Datastream> __Datastreams = null;

        [DataMember(Name = "id", IsRequired = true, EmitDefaultValue = false)]
        public string id { get { return __id; } set { __id = value; } }

        [DataMember(Name = "Description", IsRequired = false, EmitDefaultValue = false)]
        public string Description { get { return __Description; } set { __Description = value; } }

        [DataMember(Name = "Metadata", IsRequired = false, EmitDefaultValue = false)]
        public string Metadata { get { return __Metadata; } set { __Metadata = value; } }

        [DataMember(Name = "locations", IsRequired = false, EmitDefaultValue = false)]
        public List<Location> Locations { get { return __Locations; } set { __Locations = value; } }

        [DataMember(Name = "Datastreams", IsRequired = false, EmitDefaultValue = false)]
        public List<Datastream> Datastreams { get { return __Datastreams; } set { __Datastreams = value; } }


        public void Save(IoT.IOGCLocalStorageManager theMgr)
        {
            SaveProperties(theMgr);
            SaveObjects(theMgr);
        }

        /// <summary>
        /// Json.NET serializes the whole Thing, nested Locations and Datastreams included. Because
        /// the class is a DataContract, the JSON uses the DataMember names, such as "locations".
        /// That JSON is stored alongside the separate id, Description and Metadata columns.
        /// </summary>
        public void SaveProperties(IoT.IOGCLocalStorageManager theMgr)
        {
            string aux = JsonConvert.SerializeObject(this);
            theMgr.SaveToThingsTable("Things", id, Description, Metadata, aux, DateTime.Now);
            return;
        }

        /// <summary>
        /// Datastreams and Locations must both be non-null, since a foreach over a null list
        /// throws. Datastreams are saved before Locations, and each child receives this Thing's id
        /// as its parent key.
        /// </summary>
        public void SaveObjects(IoT.IOGCLocalStorageManager theMgr)
        {
            foreach (Datastream datastream in Datastreams)
            {
                datastream.Save(theMgr, id);
            }

            foreach (Location location in Locations)
            {
                location.Save(theMgr, id);
            }

        }
    }

}
