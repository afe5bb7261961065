/*
 * Defines the message bodies that the catalogue manager fills in after a successful add or delete
 * in the entity mapping file, then passes with a topic from settings to MQTTHelper.SendMQTTEvent.
 * Each class is a data contract whose public properties are its serialized members; the backing
 * fields carry no attribute, so they are not written separately. Each DataMember Name contains a
 * space, such as "entity id", so the payload keys differ from the C# property names, and renaming
 * a property leaves the payload unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace IoTMQTTNotification
{
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IoTResourceNotification : object
    {
        private string resourceIdField;

        /// <summary>
        /// Here type is a list, so under the "type" key it serializes as an array, while
        /// IoTEntityNotification's type is a single string. A reader of both messages therefore
        /// sees two shapes under one key.
        /// </summary>
        private System.Collections.Generic.List<string> typeField;

        private string friendlyNameField;

        /// <summary>
        /// Changing a Name changes the key every subscriber reads. EmitDefaultValue is left at its
        /// default, so a null member is still written, as null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name ="resource id")]
        public string resourceId
        {
            get
            {
                return this.resourceIdField;
            }
            set
            {
                this.resourceIdField = value;
            }
        }


        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
        public System.Collections.Generic.List<string> type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }


        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "friendly name")]
        public string friendlyName
        {
            get
            {
                return this.friendlyNameField;
            }
            set
            {
                this.friendlyNameField = value;
            }
        }
    }

    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IoTRemovedResourceNotification : object
    {
        private string resourceIdField;

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "resource id")]
        public string resourceId
        {
            get
            {
                return this.resourceIdField;
            }
            set
            {
                this.resourceIdField = value;
            }
        }

    }
    /// <summary>
    /// Sent by DeleteIoTEntity with the id argument as given. Removing an entity also removes its
    /// nested entities, properties and resources from the file, yet only this one id is sent.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IoTRemovedEntityNotification : object
    {
        private string entityIdField;

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "entity id")]
        public string entityId
        {
            get
            {
                return this.entityIdField;
            }
            set
            {
                this.entityIdField = value;
            }
        }

    }
    /// <summary>
    /// Sent by DeleteIoTProperty, not by DeleteIoTResource. entityId is the removed property's
    /// parent id, and resourceId is the id of the first IoTValue/value/IoTResource under it. Either
    /// stays "" when that attribute or node is missing; for example, a property holding a stored
    /// value and no resource yields resourceId "".
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IoTRemovedAssocitionNotification : object
    {
        private string entityIdField;

        private string resourceIdField;

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "entity id")]
        public string entityId
        {
            get
            {
                return this.entityIdField;
            }
            set
            {
                this.entityIdField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "resource id")]
        public string resourceId
        {
            get
            {
                return this.resourceIdField;
            }
            set
            {
                this.resourceIdField = value;
            }
        }
    }
    /// <summary>
    /// Sent by AddIoTEntityAsChild, with type and friendlyName set to the trimmed values written to
    /// the file. The parent id is not part of the message.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IoTEntityNotification : object
    {
        private string entityIdField;

        private string typeField;

        private string friendlyNameField;

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "entity id")]
        public string entityId
        {
            get
            {
                return this.entityIdField;
            }
            set
            {
                this.entityIdField = value;
            }
        }



        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }


        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "friendly name")]
        public string friendlyName
        {
            get
            {
                return this.friendlyNameField;
            }
            set
            {
                this.friendlyNameField = value;
            }
        }
    }

    /// <summary>
    /// Sent by AddIoTResourceAsChild. entityId is the id attribute of the property's parent
    /// element, and each field stays "" when its source attribute is absent; resourceId is the
    /// argument as passed.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IoTAssociation : object
    {
        private string resourceIdField;

        private string entityIdField;

        private string descriptionField;

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "resource id")]
        public string resourceId
        {
            get
            {
                return this.resourceIdField;
            }
            set
            {
                this.resourceIdField = value;
            }
        }


        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "entity id")]
        public string entityId
        {
            get
            {
                return this.entityIdField;
            }
            set
            {
                this.entityIdField = value;
            }
        }

        /// <summary>
        /// Holds the property's friendlyName attribute, not text supplied by the caller.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "description")]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

    }
}
