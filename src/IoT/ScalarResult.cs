/*
 * Selects the aggregate that ILocalStorageManager.ScalarQuery returns: none, count, max, min or
 * average.
 */
using System.Runtime.Serialization;

namespace IoT
    {
    [DataContract]
    public enum ScalarResult
        {
        [EnumMember]
        NoScalar = 0,
        [EnumMember]
        Count = 1,
        [EnumMember]
        Max = 2,
        [EnumMember]
        Min = 3,
        [EnumMember]
        Average = 4
        }
    }
