using System.Runtime.Serialization;

namespace IoT
    {
    /// <summary>
    /// Selects the aggregate that ScalarQuery returns, and NoScalar is the default value 0.
    /// </summary>
    [DataContract]
    public enum ScalarResult
        {
        [DataMember]
        NoScalar = 0,
        [DataMember]
        Count = 1,
        [DataMember]
        Max = 2,
        [DataMember]
        Min = 3,
        [DataMember]
        Average = 4
        }
    }
