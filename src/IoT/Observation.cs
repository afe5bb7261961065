using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IoT
{
    /// <summary>
    /// One observation of a datastream, as the OGC observation store answers it.
    /// </summary>
    [DataContract]
    public class Observation
    {
        [DataMember(Name = "Datastream", IsRequired = false, EmitDefaultValue = false)]
        public Datastream Datastream { get; set; }

        [DataMember(Name = "ResultValue", IsRequired = false, EmitDefaultValue = false)]
        public string ResultValue { get; set; }

        [DataMember(Name = "Time", IsRequired = false, EmitDefaultValue = false)]
        public string Time { get; set; }
    }

    /// <summary>
    /// The answer of LatestObservations(datastreams=...): the newest observation of each datastream.
    /// </summary>
    [DataContract]
    public class RootObject
    {
        [DataMember(Name = "Observations")]
        public List<Observation> Observations { get; set; }
    }
}
