using System;
using System.Linq;
using System.Xml;

namespace IoT
{
    using IoTMQTTNotification;

    public class CIoTEntityCataloguePhysicalResourceManager
    {
        public void init()
        { 
        }

        uPLibrary.Networking.M2Mqtt.MqttClient mqttclient = new uPLibrary.Networking.M2Mqtt.MqttClient(System.Net.IPAddress.Parse(Properties.Settings.Default.MQTTServerAddress));

		public 

						




         IoTResource m_IoTresource  = null;

        public CIoTEntityCataloguePhysicalResourceManager()
        {
            if (Properties.Settings.Default.SendMQTTEvents)
                mqttclient.Connect(Guid.NewGuid().ToString());
        }

        /*
         * Initialize device state variables to defaults if they don't
         * already exist.
         */
        public void initStateVariables()
        {

             
            m_IoTresource.AddCustomFieldInDescription("success", "false", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTPropertyId", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTEntityFriendlyName", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTResourceEndPoint", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTResourceId", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTPropertyFriendlyName", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTEntityType", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTEntityId", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("guid", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("deep", "false", "IoT");
            m_IoTresource.AddCustomFieldInDescription("xpath", "Sample String", "IoT");
            m_IoTresource.AddCustomFieldInDescription("IoTEntities", "Sample String", "IoT");
        }

        public bool AddIoTEntityAsChild(string ParentIoTEntityId,string ChildIoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
        {
			bool retval = true;
            lock (this)
            {
		    try
            { 
                /////////////////////////////
                // UPDATE THE TABLE FOR THIS ENTITY AND ADD A NEW CHILD ENTITY
                
                        // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the parent node
                        XmlNode entitynode =doc.SelectSingleNode("//IoTEntity[@id=" + XPathLiteral(ParentIoTEntityId.Trim()) + "]");
                        if(null==entitynode) return false;

                        // Create a new instance of IoTEntity element
                        XmlElement newIoTEntity = doc.CreateElement("IoTEntity");

                        // Create a new Id attribute
                        XmlAttribute Idattribute = doc.CreateAttribute("id");
                        // Set the Id attribute value
                        Idattribute.Value = ChildIoTEntityId.Trim();
                        // Append id the IoTEntity element
                        newIoTEntity.Attributes.Append(Idattribute);

                        // Create a frienlyname attribute
                        XmlAttribute friendlyNameAttribute = doc.CreateAttribute("friendlyName");
                        // Set the friendlyname attribute value
                        friendlyNameAttribute.Value = IoTEntityFriendlyName.Trim();
                        // Append friendlyname the IoTEntity element
                        newIoTEntity.Attributes.Append(friendlyNameAttribute);

                        // Create a new instance of type of element
                        XmlElement newIoTEntityType = doc.CreateElement("IoTEntityType");

                        //add value to type
                        newIoTEntityType.InnerText = IoTEntityType.Trim();

                        //add element type to entity node
                        newIoTEntity.AppendChild(newIoTEntityType);
                        
                        //add node entity to parent node
                        entitynode.AppendChild(newIoTEntity);

                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddIoTEntityAsChild:" + ex.Message);
                retval = false;
            }
            }

            if (retval) NotifyAddEntity(ParentIoTEntityId,ChildIoTEntityId,IoTEntityFriendlyName.Trim(), IoTEntityType.Trim());
            //call MQTT event
            return retval;

        }

        private bool NotifyAddEntity(string ParentIoTEntityId, string ChildIoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
        {
            IoTMQTTNotification.IoTEntityNotification ev = new IoTEntityNotification();
            ev.entityId = ChildIoTEntityId;
            ev.type = IoTEntityType;
            ev.friendlyName = IoTEntityFriendlyName;

                IoTMQTTNotification. MQTTHelper.SendMQTTEvent(Properties.Settings.Default.MQTTTopicNewIoTEntity, ev, mqttclient);

            return true;
        }

        public bool AddIoTPropertyAsChild(string IoTEntityId,string IoTPropertyId, string IoTPropertyFriendlyName)
        {
            bool retval = true;
            lock (this)
            {
            try
            { 
                /////////////////////////////
                // UPDATE THE TABLE FOR THIS ENTITY AND ADD A NEW CHILD PROPERTY
                  // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the entity node
                        XmlNode entitynode =doc.SelectSingleNode("//IoTEntity[@id=" + XPathLiteral(IoTEntityId.Trim()) + "]");
                        if(null==entitynode) return false;

                        // Create a new instance of IoTProperty element
                        XmlElement ioTProperty = doc.CreateElement("IoTProperty");

                        // Create a new Id attribute
                        XmlAttribute Idattribute = doc.CreateAttribute("id");
                        // Set the Id attribute value
                        Idattribute.Value = IoTPropertyId.Trim();
                        // Append id the IoTProperty element
                        ioTProperty.Attributes.Append(Idattribute);

                        // Create a frienlyname attribute
                        XmlAttribute friendlyNameAttribute = doc.CreateAttribute("friendlyName");
                        // Set the friendlyname attribute value
                        friendlyNameAttribute.Value = IoTPropertyFriendlyName.Trim();
                        // Append friendlyname the IoTProperty element
                        ioTProperty.Attributes.Append(friendlyNameAttribute);
                        
                        //add node IoTPropoerty to entity node
                        entitynode.AppendChild(ioTProperty);

                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                            
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddIoTPropertyAsChild:" + ex.Message);
                retval = false;
            }
            }

            return retval;

        }



        public bool AddIoTResourceAsChild(string IoTPropertyId, string IoTResourceId, string IoTResourceEndPoint)
        {
            string EntityId = "";
            string description= "";
            bool retval = true;
            lock (this)
            {
            try
            { 
                /////////////////////////////
                // UPDATE THE TABLE FOR THIS PROPERTY AND ADD A NEW CHILD RESOURCE
                  // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the property node
                        XmlNode propertynode =doc.SelectSingleNode("//IoTProperty[@id=" + XPathLiteral(IoTPropertyId.Trim()) + "]");
                        if(null==propertynode) return false;

                        // Create a new instance of IoTResource element
                        XmlElement ioTResource = doc.CreateElement("IoTResource");

                        // Create a new Id attribute
                        XmlAttribute Idattribute = doc.CreateAttribute("id");
                        // Set the Id attribute value
                        Idattribute.Value = IoTResourceId.Trim();
                        // Append id the IoTResource element
                        ioTResource.Attributes.Append(Idattribute);

                        XmlNode EntityNode = propertynode.ParentNode;
                        XmlAttribute EntityIdattribute = EntityNode.Attributes["id"];
                        if (EntityIdattribute !=null )
                        EntityId = EntityIdattribute.Value;
                        XmlAttribute friendlyNameAttribute = propertynode.Attributes["friendlyName"];
                        if (friendlyNameAttribute != null)
                            description = friendlyNameAttribute.Value;

                        // Create a new instance of endpoint element
                        XmlElement ioTEndPoint = doc.CreateElement("endpoint");

                        //add endpoint value
                        ioTEndPoint.InnerText = IoTResourceEndPoint.Trim();

                        //add element endpoint to value node
                        ioTResource.AppendChild(ioTEndPoint);
                        
                        //add node resource to the value node of the property, where the property's value is read from
                        XmlNode valuenode = propertynode.SelectSingleNode("IoTValue/value");
                        if (valuenode == null)
                            valuenode = (propertynode.SelectSingleNode("IoTValue") ?? propertynode.AppendChild(doc.CreateElement("IoTValue"))).AppendChild(doc.CreateElement("value"));
                        valuenode.AppendChild(ioTResource);

                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddIoTResourceAsChild:" + ex.Message);
                retval = false;
            }
            }

            if (retval) NotifyAddAssociation(EntityId,IoTResourceId,description);
            //add notify event

            return retval;

        }

        private bool NotifyAddAssociation(string ParentIoTEntityId, string ChildIoTResourceId, string description)
        {
            IoTMQTTNotification.IoTAssociation ev = new IoTAssociation();
            ev.description = description;
            ev.resourceId = ChildIoTResourceId;
            ev.entityId = ParentIoTEntityId;
                IoTMQTTNotification. MQTTHelper.SendMQTTEvent(Properties.Settings.Default.MQTTTopicNewIoTAssociation, ev, mqttclient);
            return true;
        }

        public bool DeleteIoTEntity(string IoTEntityId)
        {
            bool retval = true;
            lock (this)
            {
            try
            {
                /////////////////////////////
                // UPDATE THE TABLE, REMOVE  THE ENTITY, ITS RESOURCES AND ALL CHILDREN
                // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the entity node
                        XmlNode entitynode =doc.SelectSingleNode("//IoTEntity[@id=" + XPathLiteral(IoTEntityId.Trim()) + "]");
                        if(null==entitynode) return false;
                                                
                        //remvove entity
                        entitynode.ParentNode.RemoveChild(entitynode);

                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeleteIoTEntity:" + ex.Message);
                retval = false;
            }
            }

            if (retval) NotifyDeleteEntity(IoTEntityId);
            //call MQTT event
            return retval;

        }


        private bool NotifyDeleteEntity(string IoTEntityId)
        {
             IoTMQTTNotification. IoTRemovedEntityNotification ev = new IoTRemovedEntityNotification();
             ev.entityId = IoTEntityId;
                 IoTMQTTNotification.MQTTHelper.SendMQTTEvent(Properties.Settings.Default.MQTTTopicRemovedIoTEntity, ev, mqttclient);
            return true;
        }

        public bool DeleteIoTProperty(string IoTPropertyId)
        {
            string IoTEntityId = "";
            string IoTResourceId = "";
            bool retval = true;
            lock (this)
            {
            try
            {
                /////////////////////////////
                // UPDATE THE TABLE AND REMOVE THE PROPERTY AND ALL ITS CHILDREN
                  // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);

                        //find the property node
                        XmlNode propertynode = doc.SelectSingleNode("//IoTProperty[@id=" + XPathLiteral(IoTPropertyId.Trim()) + "]");
                        if(null==propertynode) return false;
                        XmlNode EntityNode = propertynode.ParentNode;
                        XmlAttribute EntityIdattribute = EntityNode.Attributes["id"];
                        if (EntityIdattribute != null)
                            IoTEntityId = EntityIdattribute.Value;

                         XmlNode ResourceNode = propertynode.SelectSingleNode("IoTValue/value/IoTResource");
                         if (ResourceNode != null)
                         {
                             XmlAttribute ResourceIdattribute = ResourceNode.Attributes["id"];
                             if (ResourceIdattribute != null)
                                 IoTResourceId = ResourceIdattribute.Value;

                         }
                        //remove property
                        propertynode.ParentNode.RemoveChild(propertynode);

                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeleteIoTProperty:" + ex.Message);
                retval = false;
            }
            }
            if (retval) NotifyDeleteAssociation(IoTEntityId,IoTResourceId);

            return retval;

        }
        private bool NotifyDeleteAssociation(string IoTEntityId, string IoTResourceId)
        {
            IoTMQTTNotification. IoTRemovedAssocitionNotification ev = new IoTRemovedAssocitionNotification();
            ev.entityId = IoTEntityId;
            ev.resourceId = IoTResourceId;
                IoTMQTTNotification.MQTTHelper.SendMQTTEvent(Properties.Settings.Default.MQTTObsoleteAssociation, ev, mqttclient);

            return true;

        }

        public bool DeleteIoTResource(string IoTResourceId)
        {
            bool retval = true;
            lock (this)
            {
            try
            {
                /////////////////////////////
                // UPDATE THE TABLE 
                // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the resource node
                        XmlNode resourcenode =doc.SelectSingleNode("//IoTResource[@id=" + XPathLiteral(IoTResourceId.Trim()) + "]");
                        if(null==resourcenode) return false;
                                                
                        //remove resource
                        resourcenode.ParentNode.RemoveChild(resourcenode);

                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeleteIoTResource:" + ex.Message);
                retval = false;
            }
            }
            
            return retval;

        }

        public bool UpdateIoTEntity(string IoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
        {
            bool retval = true;
            lock (this)
            {
            try
            {
                /////////////////////////////
                // UPDATE THE TABLE WITH NEW ENTITY DATA
                // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the entity node
                        XmlNode entitynode =doc.SelectSingleNode("//IoTEntity[@id=" + XPathLiteral(IoTEntityId.Trim()) + "]");
                        if(null==entitynode) return false;
                        XmlAttribute friendlyname =  entitynode.Attributes["friendlyName"];
                        friendlyname.Value = IoTEntityFriendlyName.Trim();

                        XmlNode entitytypenode = entitynode.SelectSingleNode("./IoTEntityType");
                        entitytypenode.InnerText = IoTEntityType.Trim();

                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateIoTEntity:" + ex.Message);
                retval = false;
            }
            }

            return retval;

        }

        public bool UpdateIoTProperty(string IoTPropertyId, string IoTPropertyFriendlyName)
        {
            bool retval = true;
            lock (this)
            {
            try
            { 
                /////////////////////////////
                // UPDATE THE TABLE WITH NEW PROPERTY DATA
                // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the property node
                        XmlNode propertynode =doc.SelectSingleNode("//IoTProperty[@id=" + XPathLiteral(IoTPropertyId.Trim()) + "]");
                        if(null==propertynode) return false;
                        XmlAttribute friendlyname =  propertynode.Attributes["friendlyName"];
                        friendlyname.Value = IoTPropertyFriendlyName.Trim();
                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateIoTProperty:" + ex.Message);
                retval = false;
            }
            }

            return retval;

        }


        public bool UpdateIoTResource(string IoTResourceId, string IoTResourceEndPoint)
        {
            bool retval = true;
            lock (this)
            {
            try
            { 
                /////////////////////////////
                // UPDATE THE TABLE WITH NEW RESOURCE DATA
                // Initialize a new empty XmlDocument
                        XmlDocument doc = new XmlDocument();

                        // load the XML file
                        doc.Load(Properties.Settings.Default.entitymappingfile);
                   
                        //find the resource node
                        XmlNode resourcenode =doc.SelectSingleNode("//IoTResource[@id=" + XPathLiteral(IoTResourceId.Trim()) + "]");
                        if(null==resourcenode) return false;

                        // find the endpoint element
                        XmlNode ioTEndPoint = resourcenode.SelectSingleNode("./endpoint");

                        //add endpoint value
                        ioTEndPoint.InnerText = IoTResourceEndPoint.Trim();
                        
                        // Save the result
                        doc.Save(Properties.Settings.Default.entitymappingfile);
                
                /////////////////////////////
                
                retval = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateIoTResource:" + ex.Message);
                retval = false;
            }
            }

            return retval;

        }
         
        public string CreateNewID()
        {
         return System.Guid.NewGuid().ToString();
        }

        private static string XPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0) return "'" + value + "'";
            if (value.IndexOf('"') < 0) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }


        public string GetIoTEntities(string xpath, bool deep)
        {
            // Initialize a new empty XmlDocument
            XmlDocument doc = new XmlDocument();
            string result = "";
            try
            {
                // load the XML file
                doc.Load(Properties.Settings.Default.entitymappingfile);

                if (xpath == "")
                {
                    result = doc.OuterXml;
                }
                else
                {
                   XmlNodeList nodelist = doc.SelectNodes(xpath);

                    // add all of the matching elements to the output string
                    foreach (XmlNode node in nodelist)
                    {
                        if (!deep)
                        {
                            //remove the child entities
                            XmlNodeList nodeentitieslist = node.SelectNodes("./IoTEntity");
                            foreach (XmlNode nodeentity in nodeentitieslist)
                            {
                                node.RemoveChild(nodeentity);
                            }
                        }

                        result += node.OuterXml;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetIoTEntities:" + ex.Message);
            }

            result = result.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
            result = "<IoTEntities>" + result + "</IoTEntities>";
            return result;

        }

        public string RestEntityParse(string[] rest, int pos, XmlNode theNode)
        {
            string result = "";
            int arraysize = rest.GetLength(0);

            if (pos >= arraysize)
                return ""; // we are too deep in recursion


            string action = rest[pos];

            //if we have IoTEntities at the end we return the presentation of all the children entities
            if ((action.ToLower() == "iotentities") &&(pos == arraysize-1))
            {
                

                // if we have an entity with children we present the children
                XmlNodeList childentities = theNode.SelectNodes("IoTEntity");
                result = "<IoTEntities>";

                foreach (XmlNode ioTEntity in childentities)
                {
                    result += GetIoTEntityPresentation(ioTEntity);
                }
                result += "</IoTEntities>";


            }

            else if (action.ToLower() == "iotproperties")
            {
                //this entity has the properties and one of them is asked to return
                // /IoTEntities/Room388/IoTProperties/RoomThermometer/A1801

                string propertyname = pos + 1 < arraysize ? rest[pos + 1] : ""; // the name of the property that we would like to return
                XmlNode ioTProperty = theNode.SelectSingleNode("IoTProperty[@id=" + XPathLiteral(propertyname) + "]");

                result = "<IoTEntities>" + GetIoTEntityPresentation(theNode); //decorate the result with the enitity context
                bool propertyopened = false; // the IoTProperty element is closed only where it was opened

                if (ioTProperty != null)
                {
                    //locate the resource address for the property and add it to the result
                    

                    XmlNode resourceAttribute = ioTProperty.SelectSingleNode("IoTValue/value/IoTResource/@id");

                    if (resourceAttribute != null)
                    {
                        XmlNode resourceEndpointNode = ioTProperty.SelectSingleNode("IoTValue/value/IoTResource/endpoint");
                        string resourceId = "";
                        string endpointsuffix = "";

                        resourceId = resourceAttribute.Value;

                        if (resourceEndpointNode != null) endpointsuffix = resourceEndpointNode.InnerText;


                        //locate resource -->
                        string endpoint = ((ApplicationResourceManagerDevice)m_IoTresource).m_resourcecatalogue.GetIoTResourceEndpoint(resourceId);

                        try
                        {
                            // call the URI
                            XmlDocument docresource = new XmlDocument();
                            XmlReaderSettings readerSettings = new XmlReaderSettings();
                            readerSettings.DtdProcessing = DtdProcessing.Ignore;
                            using (XmlReader reader = XmlReader.Create(endpoint + endpointsuffix, readerSettings))
                            {
                                docresource.Load(reader);
                            }

                            XmlNode context = docresource.SelectSingleNode("*");

                            result = result + "<IoTProperty>" + GetIoTPropertyPresentation(ioTProperty);
                            propertyopened = true;

                            if (context != null)
                            {
                                //replace the xml with the response from the resource
                                XmlNode ioTValueV = ioTProperty.SelectSingleNode("./IoTValue/value");
                                if (ioTValueV != null) ioTValueV.InnerXml = context.InnerXml;

                                //a service must return a context xml
                                result += ioTProperty.SelectSingleNode("IoTValue").OuterXml;

                            }



                        }
                        catch (Exception ex)
                        {
                            result = result + "<error>" + ex.Message + "</error>";
                        }
                    }
                    else
                    {
                        //or the value itself is kept into the IoT catalogue
                        XmlNode ioTValue = ioTProperty.SelectSingleNode("IoTValue");
                        if (ioTValue != null)
                        {
                            //a service must return a context xml
                            result += "<IoTProperty>" + GetIoTPropertyPresentation(ioTProperty);
                            propertyopened = true;


                            result += ioTProperty.InnerXml;
                        }

                    }




                }

                result += (propertyopened ? "</IoTProperty>" : "") + "</IoTEntities>";

            }

            else if ((action.ToLower() == "iotentities")&&(pos == arraysize-2))
            {

                string entityid = rest[pos+1];

                //the search will return all of the children until the last level
                //	if the last level is an entity we return all of the properties of the entity

                //	if the last level is a id of property we return the properties and the resource or the values

                XmlNode entitynode = theNode.SelectSingleNode(".//IoTEntity[@id=" + XPathLiteral(entityid) + "]");

                if (entitynode == null)
                    return "<error>" + entityid + " not found</error>";

                // if we have an entity with children we present the children
                XmlNodeList childproperties = entitynode.SelectNodes("IoTProperty");
                
                //decorate the result with the enitity context
                result = result + "<IoTEntity>" + GetIoTEntityPresentation(entitynode);


                foreach (XmlNode ioTProperty in childproperties)
                {

                    result += GetIoTPropertyPresentation(ioTProperty);
                }


                result += "</IoTEntity>";

            }

            else
                if (action.ToLower() == "iotentities")
                {

                    string entityid = rest[pos + 1];

                    //the search will return all of the children until the last level
                    //	if the last level is an entity we return all of the properties of the entity

                    //	if the last level is a id of property we return the properties and the resource or the values

                    XmlNode entitynode = theNode.SelectSingleNode(".//IoTEntity[@id=" + XPathLiteral(entityid) + "]");

                    if(entitynode !=null)
                    result = "<IoTEntity>" + GetIoTEntityPresentation(entitynode) + RestEntityParse(rest, pos + 2, entitynode) + "</IoTEntity>";
                    else
                        result = "<error>"+entityid+" not found</error>";
                }



            return result;

        }




        public string GetIoTEntities( string entitystring)
        {
            // Initialize a new empty XmlDocument
            XmlDocument doc = new XmlDocument();
            doc.Load(Properties.Settings.Default.entitymappingfile);
            char[] splitter = { '/' };

            // split the path
            string[] splitedentitystring = entitystring.Split(splitter);
            
            return RestEntityParse(splitedentitystring, 0,doc);

        }

        public string GetIoTEntityPresentation( XmlNode theNode)
        {
            string IoTEntityPresentation = "";

            IoTEntityPresentation = "<IoTEntity><id>" + theNode.Attributes.GetNamedItem("id").Value + "</id><friendlyName>" + System.Security.SecurityElement.Escape(theNode.Attributes.GetNamedItem("friendlyName").Value) + "</friendlyName></IoTEntity>";

            return IoTEntityPresentation;
        }

        public string GetIoTPropertyPresentation(XmlNode theNode)
        {
            string IoTPropertyPresentation = "";

            IoTPropertyPresentation = "<IoTProperty><id>" + theNode.Attributes.GetNamedItem("id").Value + "</id><friendlyName>" + System.Security.SecurityElement.Escape(theNode.Attributes.GetNamedItem("friendlyName").Value) + "</friendlyName></IoTProperty>";


            return IoTPropertyPresentation;
        }

    }


}
