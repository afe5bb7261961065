/*
 * A serializable data contract that holds query filter values and has no logic beyond field-backed
 * properties. It carries device and property identifiers and their "like" patterns, ordering,
 * Take/Skip paging, an After/Before time window, lists of type URIs, and optional exact result and
 * phenomenon times. The constructor sets a default time window. The other values stay at their
 * type defaults until a caller or the deserializer sets them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace IoT
{
    [DataContract]
    public class IoTStateObservationsQuery
    {
        /// <summary>
        /// After becomes today's local midnight minus 20 years and Before becomes today plus 20
        /// years, so a query built in code always has a wide window. Data contract deserialization
        /// does not run this constructor, so a deserialized query that lacks After or Before keeps
        /// DateTime.MinValue for that bound.
        /// </summary>
        public IoTStateObservationsQuery() {
            After = DateTime.Today.AddYears(-20);
            Before = DateTime.Today.AddYears(20);
        }
        private string _deviceId;
        [DataMember]
        public string DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        private string _deviceLike;
        [DataMember]
        public string DeviceLike
        {
            get { return _deviceLike; }
            set { _deviceLike = value; }
        }

        private string _propertyId;
        [DataMember]
        public string PropertyId
        {
            get { return _propertyId; }
            set { _propertyId = value; }
        }

        private string _propertyLike;
        [DataMember]
        public string PropertyLike
        {
            get { return _propertyLike; }
            set { _propertyLike = value; }
        }

        /// <summary>
        /// The initializer only restates the default of false, and deserialization skips field
        /// initializers anyway.
        /// </summary>
        private bool _orderByAscending = false;
        [DataMember]
        public bool OrderByAscending
        {
            get { return _orderByAscending; }
            set { _orderByAscending = value; }
        }

        /// <summary>
        /// Take and Skip default to 0 and are not range-checked here, so negative values are stored
        /// unchanged.
        /// </summary>
        private int _take;
        [DataMember]
        public int Take
        {
            get { return _take; }
            set { _take = value; }
        }

        private int _skip;
        [DataMember]
        public int Skip
        {
            get { return _skip; }
            set { _skip = value; }
        }

        private DateTime _after;
        [DataMember]
        public DateTime After
        {
            get { return _after; }
            set { _after = value; }
        }

        private DateTime _before;
        [DataMember]
        public DateTime Before
        {
            get { return _before; }
            set { _before = value; }
        }

        /// <summary>
        /// Uri of outcome class that must be defined in as class IoTStateObservations outcome PropertyState object.
        /// </summary>
        private List<string> _entityTypeOf;
        /// <summary>
        /// Left null unless assigned, so readers of this list and PropertyTypeOf must allow for
        /// null as well as empty.
        /// </summary>
        [DataMember]
        public List<string> EntityTypeOf
        {
            get { return _entityTypeOf; }
            set { _entityTypeOf = value; }
        }

        /// <summary>
        /// Uri of Property class that must be defined in as class IoTStateObservations outcome PropertyState object.
        /// </summary>
        private List<string> _propertyTypeOf;
        [DataMember]
        public List<string> PropertyTypeOf
        {
            get { return _propertyTypeOf; }
            set { _propertyTypeOf = value; }
        }

        /// <summary>
        /// Exact match filter.
        /// </summary>
        private DateTime? _resultTime;
        /// <summary>
        /// Nullable so that "not set" can be told apart from a real time, unlike the non-nullable
        /// After and Before, which always hold a value.
        /// </summary>
        [DataMember]
        public DateTime? ResultTime
        {
            get { return _resultTime; }
            set { _resultTime = value; }
        }

        /// <summary>
        /// Query final states only instead of all states.
        /// </summary>
        private bool _useLatestResultTime;
        [DataMember]
        public bool UseLatestResultTime
        {
            get { return _useLatestResultTime; }
            set { _useLatestResultTime = value; }
        }

        /// <summary>
        /// Exact match filter.
        /// </summary>
        private DateTime? _phenomenonTime;
        [DataMember]
        public DateTime? PhenomenonTime
        {
            get { return _phenomenonTime; }
            set { _phenomenonTime = value; }
        }
    }
}
