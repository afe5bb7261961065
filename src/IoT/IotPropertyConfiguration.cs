/*
 * Serializable settings for how one property's observations are stored: an array of storage
 * windows plus a small-change compacting switch with a maximum value difference and a maximum
 * interval in seconds. It only stores the values and checks no ranges.
 */
using System.Runtime.Serialization;

namespace IoT
{
    [DataContract]
    public class IotPropertyConfiguration
    {
        private StorageWindow[] _storageWindows;
        /// <summary>
        /// The backing field name differs from its property, and the serialized member name is
        /// UseCompactingOnSmallChanges because DataMember sits on the property.
        /// </summary>
        private bool _compactingOnSmallChanges;
        private double _compactingOnSmallChangesMaxDifference;
        /// <summary>
        /// A plain count of seconds as a long, with no conversion to TimeSpan here.
        /// </summary>
        private long _compactingOnSmallChangesMaxIntervalInSeconds;

        [DataMember]
        public StorageWindow[] StorageWindows
        {
            get { return _storageWindows; }
            set { _storageWindows = value; }
        }

        [DataMember]
        public bool UseCompactingOnSmallChanges
        {
            get { return _compactingOnSmallChanges; }
            set { _compactingOnSmallChanges = value; }
        }

        [DataMember]
        public double CompactingOnSmallChangesMaxDifference
        {
            get { return _compactingOnSmallChangesMaxDifference; }
            set { _compactingOnSmallChangesMaxDifference = value; }
        }

        [DataMember]
        public long CompactingOnSmallChangesMaxIntervalInSeconds
        {
            get { return _compactingOnSmallChangesMaxIntervalInSeconds; }
            set { _compactingOnSmallChangesMaxIntervalInSeconds = value; }
        }
    }
}
