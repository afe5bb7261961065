/*
 * Serializable record of one observation, holding a PID, a name, a value kept as a string and a
 * timestamp. Each is exposed as a DataMember property over a private field, with no checks on get
 * or set.
 */
using System;
using System.Runtime.Serialization;

namespace IoT
    {
    [DataContract]
    public class BasicObservation
        {
        private string pid;
        private string name;
        private string value;
        private DateTime timestamp;

        [DataMember]
        public string PID
            {
            get { return pid; }
            set { pid = value; }
            }

        [DataMember]
        public string Name
            {
            get { return name; }
            set { name = value; }
            }

        [DataMember]
        public string Value
            {
            get { return value; }
            // The parameter named value hides the field, so this.value is needed to write the
            // field.
            set { this.value = value; }
            }

        [DataMember]
        public DateTime Timestamp
            {
            get { return timestamp; }
            set { timestamp = value; }
            }

        }

    }
