using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Device.Location;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using OpenSource.UPnP;
using OpenSource.Utilities;
using OpenSource.DeviceBuilder;
using System.Web.Services;
using System.Web.Services.Description;
using System.CodeDom.Compiler;
using System.Net.Sockets;
using System.Text.RegularExpressions;

using IoTWCFServiceLibrary;
using NetworkManager;
using NetworkManager.NetworkManager20WebReference;
using IoTResource;

using uPLibrary.Networking.M2Mqtt;

namespace IoT
{
	/// <summary>
    /// The Application IoT Resource Manager that acts like a physical MRM but is running as a application in this PC.
    /// This is the main class for managing the IoTResources.
	/// </summary>

    public class ApplicationResourceManagerDevice : IoTResource
	{
        /// <summary>
        /// Catalogue of discovered resources, null until SetResourceCatalogue runs. A few methods
        /// check it for null first, but most pass calls straight to it and throw
        /// NullReferenceException while it is unset.
        /// </summary>
        public IoTResourceCatalogue m_resourcecatalogue;
        /// <summary>
        /// Entity catalogue created in the constructor, which also points it back at this instance
        /// through m_IoTresource; every IoTEntityCatalogue_ method and the /iotentities routes in
        /// IoTGet go through it.
        /// </summary>
        private CIoTEntityCataloguePhysicalResourceManager m_entityCatalogue;

        #region --- ICatalogue methodes ---
        // Manually register IoT-resources
        private bool m_rescan = false;
        public Dictionary<string, string[]> m_manualendpoints = null;
        /// <summary>
        /// Manual index: the index name maps to a dictionary from resource id to the value as text.
        /// Values stay strings and are converted only when CompareValue is asked for a typed
        /// comparison.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> m_manualindex = null;
        /// <summary>
        /// Guards every answers dictionary that XPathSearch threads fill and
        /// IoTCatalogueService_GetIoTResourcesFromXpath reads; one lock object is shared by all
        /// concurrent searches.
        /// </summary>
        public object m_xpathlock = new object();
        public object m_datastreamlock = new object();
        /// <summary>
        /// Together with m_xpathsearchretrys this bounds the wait for XPathSearch threads to retrys
        /// × interval, here 1 × 1000 = 1000 ms, after which devices without an answer are reported
        /// as noanswer.
        /// </summary>
        private int m_xpathsearchsleepinterval = 1000;
        private int m_xpathsearchretrys = 1;
        /// <summary>
        /// Set only in CreateWS when network-manager registration is enabled; Stop uses a non-null
        /// value to stop monitoring and unregister.
        /// </summary>
        private NetworkManager.IoTNMRegistration m_nmregistration = null;
        /// <summary>
        /// The constructor leaves this null, so it must be assigned before AddManualResourceToDB or
        /// GetIoTResourceIdFromQuery is called.
        /// </summary>
        public IOGCLocalStorageManager m_ogcstoragemanager = null;
        /// <summary>
        /// Created by a field initializer, so the configured MQTT server address is parsed when the
        /// object is built, before the constructor body runs, and IPAddress.Parse throws on an
        /// unparsable setting. The constructor opens the connection only when SendMQTTEvents is on,
        /// and NotifyNewDevice and NotifyRemoveDevice send through this client.
        /// </summary>
        MqttClient mqttclient = new MqttClient(IPAddress.Parse(IoT.Properties.Settings.Default.MQTTServerAddress));
        
        // Saves a manually added IoT-resources metadata to StorageManager in IoTResources and IoTEntities tables 
        public void AddManualResourceToDB(string resourceid, string type, string entityid, string locationpos, string postalcode, string address, string thingid, string entitydescription, string datastreams, string observedproperties, string metadata)
        {
            // One timestamp is taken so that the resource row and the entity row record the same
            // save time. The entity subtype is not passed in but derived from the entity id.
            DateTime savetime = DateTime.Now; 
            m_ogcstoragemanager.SaveToResourceTable("IoTResources",resourceid, entityid, thingid, savetime);
            m_ogcstoragemanager.SaveToEntityTable("IoTEntities",entityid, entitydescription, type, GetEntitySubtype(entityid), address, postalcode, locationpos, savetime);
        }

        // Gets entity subtype from entityid. 
        public string GetEntitySubtype(string entityid)
        {
            // Checks the substrings in a fixed order and returns the first one the id contains,
            // case-sensitively; for example, an id such as bin_Plastica_7 yields Plastica. An id
            // containing none of them gives an empty subtype.
            if (entityid.Contains("Organico")) return "Organico";
            else if (entityid.Contains("VetroLattine")) return "VetroLattine";
            else if (entityid.Contains("Plastica")) return "Plastica";
            else if (entityid.Contains("Carta")) return "Carta";
            else if (entityid.Contains("NonRecuperabile")) return "NonRecuperabile";
            else return ""; 
        }

        // Gets IoTResourceID(s) from StorageManager using OGC-query (SQL-based filter).
        // ogcfilters: E.g "PostalCode eq '20131' and CorrespondenceAddress eq '1234-D5' and Type eq 'fillingLevel'"  
        public List<string[]> GetIoTResourceIdFromQuery(string ogcfilters)
        {
            string m_select = "Resourceid, Metadata";
            string m_where = ogcfilters;
            
            // The subquery joins resources to entities on Entityid and to things on Thingid and
            // exposes MetadataOGC as Metadata. The filter can therefore name any entity column,
            // and every row returns a resource id with its OGC metadata.
            string m_from = "(SELECT Resourceid, Thingid, MetadataOGC AS Metadata, IoTEntities.* FROM IoTResources JOIN IoTEntities USING (Entityid) JOIN Things USING (Thingid))";        
            string m_query = "";

            // Replace all OGC-sign with SQL equivalence
            m_where = m_where.Replace(" eq ", " = ");
            // Operators are replaced only when there is a space on each side. For example, Level
            // gt 5 and Type ne 'x' become Level > 5 and Type <> 'x', while gt inside a word or
            // next to a parenthesis is left as it is.
            m_where = m_where.Replace(" gt ", " > ");
            m_where = m_where.Replace(" ge ", " >= ");
            m_where = m_where.Replace(" lt ", " < ");
            m_where = m_where.Replace(" le ", " <= ");
            m_where = m_where.Replace(" gt ", " > ");
            m_where = m_where.Replace(" ne ", " <> ");
            m_where = DoLIKEMap(m_where);

            // Create query
            m_query = "SELECT " + m_select + "\n";
            // The final text is SELECT list, newline, FROM subquery, newline, WHERE filter and a
            // semicolon; the filter is inserted exactly as it stands after the operator mapping.
            m_query = m_query + "FROM " + m_from + "\n";
            m_query = m_query + "WHERE " + m_where + ";";

           
            // The storage manager runs the built query and its rows come back as a list of string
            // arrays.
            return m_ogcstoragemanager.GetIoTResourceMetaData(m_query);
        }

        public string DoLIKEMap(string sqlwhere)
        {
            return sqlwhere;
        }

        /*
         * Add a value that is indexed manually to IoT-resource register 
        */ 
        public void AddManualIndexValue(string indexname, string resourceid, string indexvalue)
        {
            Dictionary<string, string> index = null;
            // Creates the named index on first use. Dictionary.Add throws ArgumentException when
            // the resource already has a value in an existing index; UpdateManualIndexValue
            // overwrites instead.
            if (m_manualindex.TryGetValue(indexname, out index))
            {
                index.Add(resourceid, indexvalue);
            }
            else
            {
                index = new Dictionary<string, string>();
                index.Add(resourceid, indexvalue);
                m_manualindex.Add(indexname, index);
            }
        } 


        /*
         * Update a value that is indexed manually
        */
        public void UpdateManualIndexValue(string indexname, string resourceid, string indexvalue)
        {
            Dictionary<string, string> index = null;
            if (m_manualindex.TryGetValue(indexname, out index))
            {
                 // Overwrites an existing value or adds a missing one, so unlike
                 // AddManualIndexValue a repeated resource id does not throw here.
                 if (index.ContainsKey(resourceid)) index[resourceid] = indexvalue; else index.Add(resourceid, indexvalue);
            }
            else
            {
                index = new Dictionary<string, string>();
                index.Add(resourceid, indexvalue);
                m_manualindex.Add(indexname, index);
            }
        }

        /*
         * Compare a value that is indexed manually
        */
        public bool CompareValue(string indexvalue, string compoperator, string value, string datatype)
        { 
            // ret stays false and is returned only from the location branch, when parsing a
            // coordinate fails.
            bool ret = false;
            // Equality and inequality compare the raw strings whatever the datatype, so 5 and 5.0
            // are unequal. Every other operator needs a matching datatype, and any pair that is
            // not handled falls through to false.
            if (compoperator == "=") return (indexvalue == value);
            else if (compoperator == "<>" || compoperator == "!=") return (indexvalue != value);
            else
            {
                if (compoperator == ">")
                {
                    // int, double and decimal parse with Convert, which throws FormatException on
                    // unparsable text; these exceptions are not caught here and reach the caller.
                    if (datatype == "int") return Convert.ToInt32(indexvalue) > Convert.ToInt32(value);
                    if (datatype == "double") return Convert.ToDouble(indexvalue) > Convert.ToDouble(value);
                    if (datatype == "decimal") return Convert.ToDecimal(indexvalue) > Convert.ToDecimal(value);
                    if (datatype == "string")
                    {
                        // With datatype string the ordered operators still compare as decimals,
                        // after every dot becomes a comma. Convert.ToDecimal uses the current
                        // culture, so 12.5 becomes 12,5 and reads as twelve and a half only where
                        // the comma is the decimal separator.
                        indexvalue = indexvalue.Replace(".", ",");
                        value = value.Replace(".", ",");
                        return Convert.ToDecimal(indexvalue) > Convert.ToDecimal(value);
                    }
                }
                // >=, < and <= repeat the per-datatype parsing used for >, including the
                // dot-to-comma rewrite for string.
                if (compoperator == ">=")
                {
                    if (datatype == "int") return Convert.ToInt32(indexvalue) >= Convert.ToInt32(value);
                    if (datatype == "double") return Convert.ToDouble(indexvalue) >= Convert.ToDouble(value);
                    if (datatype == "decimal") return Convert.ToDecimal(indexvalue) >= Convert.ToDecimal(value);
                    if (datatype == "string")
                    {
                        indexvalue = indexvalue.Replace(".", ",");
                        value = value.Replace(".", ",");
                        return Convert.ToDecimal(indexvalue) >= Convert.ToDecimal(value);
                    }
                }
                if (compoperator == "<")
                {
                    if (datatype == "int") return Convert.ToInt32(indexvalue) < Convert.ToInt32(value);
                    if (datatype == "double") return Convert.ToDouble(indexvalue) < Convert.ToDouble(value);
                    if (datatype == "decimal") return Convert.ToDecimal(indexvalue) < Convert.ToDecimal(value);
                    if (datatype == "string")
                    {
                        indexvalue = indexvalue.Replace(".", ",");
                        value = value.Replace(".", ",");
                        return Convert.ToDecimal(indexvalue) < Convert.ToDecimal(value);
                    }
                }
                if (compoperator == "<=")
                {
                    if (datatype == "int") return Convert.ToInt32(indexvalue) <= Convert.ToInt32(value);
                    if (datatype == "double") return Convert.ToDouble(indexvalue) <= Convert.ToDouble(value);
                    if (datatype == "decimal") return Convert.ToDecimal(indexvalue) <= Convert.ToDecimal(value);
                    if (datatype == "string")
                    {
                        indexvalue = indexvalue.Replace(".", ",");
                        value = value.Replace(".", ",");
                        return Convert.ToDecimal(indexvalue) <= Convert.ToDecimal(value);
                    }
                }
                // These substring tests are case-sensitive and apply only when the datatype is
                // string; for example, contains with value Carta matches the index value CartaBlu.
                if (datatype == "string")
                {
                    if (compoperator == "contains") return indexvalue.Contains(value);
                    if (compoperator == "startswith") return indexvalue.StartsWith(value);
                    if (compoperator == "endswith") return indexvalue.EndsWith(value);
                }
                // Dates are parsed by Convert.ToDateTime with the current culture. before means
                // strictly earlier and after means strictly later, so equal dates give false for
                // both.
                if (datatype == "date")
                {
                    //eg \\"2012-12-01\\" before \\"2012-12-12\\"
                    if (compoperator == "before") return (Convert.ToDateTime(indexvalue).CompareTo(Convert.ToDateTime(value)) < 0);
                    if (compoperator == "after") return (Convert.ToDateTime(indexvalue).CompareTo(Convert.ToDateTime(value)) > 0);
                }
                if (datatype == "location")
                {
                    //eg distance \\"60.33 18.11\\" within \\"60.34 18.21\\"
                    if (compoperator == "within")
                    {
                        // value holds three space-separated tokens (distance, then latitude, then
                        // longitude), and the index value holds latitude then longitude. If value
                        // has fewer than three tokens, an IndexOutOfRangeException is thrown here,
                        // outside the try.
                        string[] tokens = new string[3];
                        tokens = value.Split(' ');
                        string distance = tokens[0];
                        string latp = tokens[1];
                        string longp = tokens[2];
                        string[] indextokens = new string[2];
                        indextokens = tokens[1].Split(' ');
                        indextokens = indexvalue.Split(' ');
                        string lati = indextokens[0];
                        string longi = indextokens[1];
                        try
                        {
                            // For example, value 500 60.33 18.11 against index value 60.34 18.21:
                            // both points are built and GetDistanceTo returns metres, so the
                            // result is true only if they are less than 500 metres apart. Any
                            // parse error or out-of-range coordinate is caught and gives false.
                            GeoCoordinate p = new GeoCoordinate(Convert.ToDouble(latp.Replace(".", ",")), Convert.ToDouble(longp.Replace(".", ",")));
                            GeoCoordinate i = new GeoCoordinate(Convert.ToDouble(lati.Replace(".", ",")), Convert.ToDouble(longi.Replace(".", ",")));
                            return p.GetDistanceTo(i) < Convert.ToDouble(distance);
                        }
                        catch (Exception ex)
                        {
                        }
                    
                        return ret;
                    }
                }
                
                // Reached for operator and datatype pairs that are not handled, for example before
                // with datatype int.
                return false;
            }
        }

        /*
         * Finds the manually registered devices whose index value matches and
         * applies the specified xpath to them. A XML-document including those answers is returned.
        */
        public string IoTCatalogueService_GetIndexedManualIoTResourcesFromXpath(string index, string compoperator, string value, string datatype, string xpath, string outputelements)
        {
            string strRet = "";
            // Passing null scans the whole index. With an empty xpath the index values themselves
            // fill outputelements, so no SCPD is loaded. If the index does not exist, its single
            // marker row is passed on like any other row.
            List<string[]> resourcelist = GetIoTResourceIdFromIndexValue(null, index,compoperator,value,datatype);
            strRet = IoTCatalogueService_GetManualIoTResourcesFromXpath(resourcelist, xpath, outputelements);
            
            return strRet;
        }

        /// <summary>
        /// Returns rows of [resource id, index value] whose value satisfies the comparison; *
        /// accepts every value. When resources is given, only their ids (element 0 of each array)
        /// are looked up, and ids absent from the index are skipped. When it is null, every entry
        /// of the index is tested. A missing index yields one row holding the not-found text and
        /// the index name instead of an empty list.
        /// </summary>
        public List<string[]> GetIoTResourceIdFromIndexValue(List<string[]> resources, string index, string compoperator, string value, string datatype)
        {
            Dictionary<string, string> idx = null;
            List<string[]> ret = new List<string[]>();
            if (m_manualindex.TryGetValue(index, out idx))
            {
                if (resources != null )
                {
                    foreach (string[] resource in resources)
                    {
                        string id = resource[0];
                        string indexvalue = "";
                        if (!idx.TryGetValue(id, out indexvalue))
                        {
                        }
                        else
                        {
                            if (compoperator == "*" || CompareValue(indexvalue, compoperator, value, datatype))
                            {
                                string[] row = new string[2];
                                row[0] = id;
                                row[1] = indexvalue;
                                ret.Add(row);
                            }
                        }
                    }
                }
                else
                {
                    // Rows come back in the dictionary's enumeration order, which is not
                    // guaranteed to match insertion or sort order.
                    IDictionaryEnumerator e = idx.GetEnumerator();
                    while (e.MoveNext())
                    {
                        string id = e.Key.ToString();
                        string indexvalue = e.Value.ToString();
                        if (compoperator == "*" || CompareValue(indexvalue, compoperator, value, datatype))
                        {                       
                            string[] row = new string[2];
                            row[0] = id;
                            row[1] = indexvalue;
                            ret.Add(row);
                        }
                    }
                }
            }
            else
            {
                string[] row = new string[2];
                row[0] = "index not found:" ;
                row[1] = index;
                ret.Add(row);
            }
            return ret;
        }


        /// <summary>
        /// Returns the stored value, or a message string when the index or the resource is missing.
        /// No null or exception signals absence, so callers can tell a message from a real value
        /// only by its text.
        /// </summary>
        public string GetIoTResourceIndexValue(string index, string resourceid)
        {
            Dictionary<string, string> idx = null;
            if (m_manualindex.TryGetValue(index, out idx))
            {
                string retval = null;
                if (idx.TryGetValue(resourceid, out retval))
                {
                    return retval;
                }
                else
                {
                    return "resourceid:" + resourceid + " not in index";
                }
            }
            else
                return "no such index:" + index;
        }


        // Returns all gateways.
        public string IoTCatalogueService_GetAllGateways()
        {
            Console.WriteLine("IoTCatalogueService_GetAllGateways()");
            // The gateway list comes straight from the catalogue; with no catalogue set this
            // throws NullReferenceException.
            string ret = m_resourcecatalogue.GetAllGateways();
            return ret;
        }

        // Returns all IoTdeviceurls for devices with invalid SCPD.
        public string IoTCatalogueService_GetErrorIoTResources()
        {
            Console.WriteLine("IoTCatalogueService_GetErrorIoTResources()");
            return m_resourcecatalogue.GetErrorResourcesEndpoints();
        }

        // Returns the device description depending on which type of resourceId that is used.
        public string IoTCatalogueService_GetIoTResource(string resourceId)
        {
            Console.WriteLine("IoTCatalogueService_GetIoTResource(" + resourceId.ToString() + ")");
            string ret = "";
            // Unlike most pass-throughs here, this one tolerates an unset catalogue and returns an
            // empty string, although resourceId.ToString in the log line still throws on a null
            // id.
            if (m_resourcecatalogue != null) ret = m_resourcecatalogue.GetIoTResource(resourceId);
            
            return ret;
        }

        // Returns the description for all the devices represented by a specified gateway
        public string IoTCatalogueService_GetIoTResourcesAtGateway(string gateway)
        {
            // gateway.ToString throws NullReferenceException on a null argument before the
            // catalogue is reached.
            Console.WriteLine("IoTCatalogueService_GetIoTResourcesAtGateway(" + gateway.ToString() + ")");

            return m_resourcecatalogue.GetIoTDevices(gateway);
        }

        // Returns all IoTResenpoints. 
        public string IoTCatalogueService_GetIoTResourcesEndpoints()
        {
            Console.WriteLine("IoTCatalogueService_GetIoTResourcesEndpoints()");
            return m_resourcecatalogue.GetIoTResourcesEndpoints();
        }

        // Not supported, returns an empty string.
        public string IoTCatalogueService_GetIoTResourcesEndpointsFromXpath(string xpath)
        {
            Console.WriteLine("IoTCatalogueService_GetIoTResourcesEndpointsFromXpath(" + xpath.ToString() + ")");
            string strRet = "";
            return strRet;
        }

        // Performs a get on all devices and find devices with answer that maches
        // specified xpath. A XML-document including those answers is returned.
        public string IoTCatalogueService_GetIoTResourcesFromXpath(string xpath)
        {
            Console.WriteLine("IoTCatalogueService_GetIoTDevicesFromXpath(" + xpath.ToString() + ")");
            string strRet = "";
            
            // Only devices known to the resource catalogue get a search thread; manually
            // registered resources are searched synchronously further down, if configuration
            // allows it.
            UPnPDevice[] devices = m_resourcecatalogue.GetIoTResources();
            bool answer = false;
            // Wait no longer then 1 seconds

            // Each search collects into its own answers, so late or concurrent searches don't mix
            Dictionary<string, string> answers = new Dictionary<string, string>();
            DateTime searchstarttime = DateTime.Now;
            // Create a thread for each and start it with search information
            foreach (UPnPDevice dev in devices)
            {
                // One thread per device, none of them joined. Each runs XPathSearch with the
                // device's description URL, the xpath, the friendly name, the IoTresourceid and
                // gateway custom fields, includesource false, and this search's answers
                // dictionary. Threads still running after the wait go on writing into that
                // dictionary, but nothing reads it any more.
                Thread searchthread = new Thread(XPathSearch);
                string[] searchdata = { dev.LocationURL, xpath, dev.FriendlyName, dev.GetCustomFieldFromDescription("IoTresourceid","IoT"), dev.GetCustomFieldFromDescription("gateway","IoT"), "false" };
                searchthread.Start(new object[] { searchdata, answers });
            }
            int numberofresources = devices.Length;
            int numberofanswers = 0;
            // Counted under m_xpathlock because XPathSearch threads may be adding entries at the
            // same moment.
            Monitor.Enter(m_xpathlock);
            numberofanswers = answers.Count;
            Monitor.Exit(m_xpathlock);
            int numberoftrys = 0;
            // Traced with the field defaults: on the first pass numberoftrys 0 is below 1, so it
            // becomes 1, the loop sleeps 1000 ms and counts again; the next pass breaks. So at
            // most one sleep happens, and none if every device answered before the first count.
            while (numberofanswers < numberofresources )
            {
                if (numberoftrys >= m_xpathsearchretrys || numberoftrys >= m_xpathsearchretrys) break;
                numberoftrys++;
                Thread.Sleep(m_xpathsearchsleepinterval);
                Monitor.Enter(m_xpathlock);
                numberofanswers = answers.Count;
                Monitor.Exit(m_xpathlock);
            }

            // Answers are joined in dictionary order while the lock is held, so no thread can
            // change the dictionary during the enumeration.
            Monitor.Enter(m_xpathlock);
            IDictionaryEnumerator e = answers.GetEnumerator();
            while (e.MoveNext())
            {
                strRet += e.Value;
            }
            Monitor.Exit(m_xpathlock);
            // Check for resource with no answer
            if (numberofanswers < numberofresources)
            {
                foreach (UPnPDevice dev in devices)
                {
                    string resourceid = dev.GetCustomFieldFromDescription("IoTresourceid", "IoT");
                    string gatewayname = dev.GetCustomFieldFromDescription("gateway", "IoT");
                    bool resourcenotfound = false;
                    try
                    {
                        Monitor.Enter(m_xpathlock);
                        resourcenotfound = !answers.ContainsKey(resourceid + "_" + gatewayname);
                    }
                    finally
                    {
                        Monitor.Exit(m_xpathlock);
                    }
                    if (resourcenotfound) strRet = strRet +"<noanswer><IoTresourceid>" + resourceid + "</IoTresourceid><gateway>" + gatewayname + "</gateway></noanswer>";
                }

            }

            
            // Find manually registered resources
            string allowxpath = System.Configuration.ConfigurationSettings.AppSettings["allowxpathformanual"];

            // Use xpath only for manually registered resources
            if (allowxpath == "yes")
            {
                // Runs only when appSettings allowxpathformanual is exactly yes. Each manual SCPD
                // is loaded and tested in turn; on a match its whole root element is appended with
                // the REST endpoint placed right after the opening device element, and
                // numberofresources is raised so the summary counts manual hits.
                IDictionaryEnumerator m = m_manualendpoints.GetEnumerator();
                while (m.MoveNext())
                {
                    string[] endpoints = (string[])m.Value ;
                    string scpdendpoint = endpoints[0];
                    string restendpoint = endpoints[1];
                    XmlDocument searchdoc = new XmlDocument();

                    try
                    {
                        searchdoc.Load(scpdendpoint);
                        XmlNode match = searchdoc.SelectSingleNode(xpath, GetIoTNameSpaceManager(searchdoc));
                        if (match != null)
                        {
                            XmlNode root = searchdoc.SelectSingleNode("*");
                            if (root != null)
                            {
                                string description = root.OuterXml;
                                // The insertion depends on </specVersion> being directly followed
                                // by <device> in the serialized XML; without that exact sequence
                                // the description is appended unchanged.
                                description = description.Replace("</specVersion><device>", "</specVersion><device><resourceendpoint xmlns=\"IoT\">" + restendpoint + "</resourceendpoint>");
                                strRet += description;
                                numberofresources++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A load or XPath failure becomes an IoTError element in the result, and
                        // the loop continues with the next manual resource.
                        strRet += "<IoTError><IoTResource>" + scpdendpoint + "</IoTResource><resourceendpoint>" + restendpoint + "</resourceendpoint><message>" + ex.Message + "</message></IoTError>";
                        ReportError(strRet);
                    }

                }
            }
            DateTime searchendtime = DateTime.Now;
            // The summary records wall-clock start and end, the total of devices plus manual hits,
            // the answer count taken before collecting, and how many waits were made.
            strRet = strRet + "<searchinfo><start>" + searchstarttime.ToString() + "</start><end>" + searchendtime.ToString() + "</end>";
            strRet = strRet + "<numberofresources>" + numberofresources.ToString() + "</numberofresources><numberofanswers>" + numberofanswers.ToString() + "</numberofanswers>";
            strRet = strRet + "<numberoftrys>" + numberoftrys.ToString() + "</numberoftrys></searchinfo>";
            

            return "<IoTdevices>" + strRet + "</IoTdevices>";
        }
        
        // Returns the description for all the manually registerd devices
        public string IoTCatalogueService_GetManualIoTResources()
        {
            Console.WriteLine("IoTCatalogueService_GetManualIoTResources()");
            // Lists every hand-registered entry as id, SCPD and REST endpoint, in the dictionary's
            // enumeration order; nothing is loaded or checked.
            string ret = "<IoTResources>";
            IDictionaryEnumerator e = m_manualendpoints.GetEnumerator();
            while (e.MoveNext())
            {
                string devid = e.Key.ToString();
                string[] endpoints = (string[])e.Value;
                string scpdendpoint = endpoints[0];
                string restendpoint = endpoints[1];
                ret = ret + "<IoTResource><IoTresourceid>" + devid + "</IoTresourceid><SCPDendpoint>" + scpdendpoint + "</SCPDendpoint><RESTendpoint>" + restendpoint + "</RESTendpoint></IoTResource>";
            }
            ret = ret + "</IoTResources>";
            return ret;
        }

        // Returns the total amount of resources in the catalogue.

        public string IoTCatalogueService_GetNumberOfIoTResources()
        {
            Console.WriteLine("IoTCatalogueService_GetNumberOfIoTResources()");
            // The catalogue returns the count as text, which is wrapped in a single element.
            string ret = m_resourcecatalogue.GetNumberOfIoTResources();
            return "<NumberOfIoTResources>" + ret + "</NumberOfIoTResources>";
        }

        // Placeholder for the unresolved devices at a specified gateway, returns a sample string
        public string IoTCatalogueService_GetUnresolvedIoTResources(string gateway)
        {
            Console.WriteLine("IoTCatalogueService_GetUnresolvedIoTResources(" + gateway.ToString() + ")");
            return "Sample String";
        }

        // An SCPD named by a request is read from an http(s) URL or from a file inside the
        // resource loading folder; any other path is refused.
        protected static void CheckSCPDPath(string scpdendpoint)
        {
            // http and https locations are accepted without a check.
            if (scpdendpoint.StartsWith("http://") || scpdendpoint.StartsWith("https://")) return;
            // For any other location, both the configured folder and the endpoint are made
            // absolute, which resolves .. segments, and the folder ends in exactly one separator.
            // That keeps a sibling folder whose name merely starts with the same text out: a
            // folder C:\res accepts C:\res\a.scpd but not C:\res2\a.scpd. The prefix test is
            // case-sensitive.
            string folder = Path.GetFullPath(ConfigurationSettings.AppSettings["resourceloadingpath"]).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(scpdendpoint).StartsWith(folder))
                throw new ArgumentException("SCPD outside " + folder + ": " + scpdendpoint);
        }

        // Registers a manually added resource from its SCPD and REST endpoints
        public virtual void IoTCatalogueService_RegisterResource(string SCPDendpoint, string RESTendpoint)
        {
            Console.WriteLine("IoTCatalogueService_RegisterResource(" + SCPDendpoint.ToString() + RESTendpoint.ToString() + ")");
            try
            {
                string useogcdatabase = System.Configuration.ConfigurationSettings.AppSettings["useogcdatabase"];
              
                XmlDocument doc = new XmlDocument();
                // With no XmlResolver, external references inside the SCPD, such as a DTD, are not
                // fetched while it is parsed.
                doc.XmlResolver = null;
                // Nothing happens when either endpoint is empty. A rejected path, a load error or
                // a duplicate id is passed only to ReportError by the catch below and is never
                // rethrown.
                if (SCPDendpoint != "" && RESTendpoint != "")
                {
                    CheckSCPDPath(SCPDendpoint);
                    doc.Load(SCPDendpoint);
                    string resourceid = "";
                    // The id is the text of the first IoT:IoTresourceid element two levels below
                    // the root; without one, the key is the empty string.
                    XmlNode idnode = doc.SelectSingleNode("/*/*/IoT:IoTresourceid", GetIoTNameSpaceManager(doc));
                    if (idnode != null) resourceid = idnode.InnerText;

                    string[] endpoints = new string[2];
                    endpoints[0] = SCPDendpoint;
                    endpoints[1] = RESTendpoint;
                    // Dictionary.Add throws on an id that is already registered, and the existing
                    // entry stays in place.
                    m_manualendpoints.Add(resourceid, endpoints);
                }
            }
            catch (Exception e)
            {
                ReportError("Exception registering manual resource:" + e.Message + "\nSCPD:" + SCPDendpoint + "\nRESTendpoint" + RESTendpoint);
            }
        }

        /// <summary>
        /// Registers a hand-made resource and builds its manual index from every IoT-namespace
        /// element two levels below the root. A location element is geocoded, the result is merged
        /// into the document, and the document is saved as savepath\resourceid.xml; if that file
        /// already exists, a later call returns early before registering anything. On any failure
        /// the error is logged and the SCPD is copied under the resource id to a fixed folder for
        /// failed files; the id is empty if the failure came before it was read.
        /// </summary>
        public void IoTCatalogueService_RegisterResourceWithLocation(string SCPDendpoint, string RESTendpoint, string savepath)
        {
            Console.WriteLine("IoTCatalogueService_RegisterResource(" + SCPDendpoint.ToString() + RESTendpoint.ToString() + ")");
            string resourceid = "";
            try
            {
                if (SCPDendpoint != "" && RESTendpoint != "")
                {
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        // If loading the location as a URL or file fails, the file is read as
                        // UTF-8 text and parsed again; a failure there goes to the outer catch.
                        doc.Load(SCPDendpoint);
                    }
                    catch (Exception e) 
                    {
                        string content = File.ReadAllText(SCPDendpoint, Encoding.UTF8);
                        doc.LoadXml(content);
                    }
                    
                    XmlNode idnode = doc.SelectSingleNode("/*/*/IoT:IoTresourceid", GetIoTNameSpaceManager(doc));
                    if (idnode != null) resourceid = idnode.InnerText;

                    // A saved output file means this resource was already processed by an earlier
                    // call, so it is skipped entirely, including endpoint and index registration.
                    if (File.Exists(savepath + "\\" + resourceid + ".xml"))
                        return;

                    string[] endpoints = new string[2];
                    endpoints[0] = SCPDendpoint;
                    endpoints[1] = RESTendpoint;
                    // The endpoint is registered before indexing, so a failure during indexing
                    // leaves it registered with only part of its index.
                    m_manualendpoints.Add(resourceid, endpoints);

                    // Add manual index
                    XmlNodeList indexNodes = doc.SelectNodes("/*/*/IoT:*", GetIoTNameSpaceManager(doc));
                    // Each matching element becomes one index entry named by the element's Name
                    // and holding its inner text. For example, an SCPD with fillLevel 70 adds the
                    // pair resource id → 70 to the fillLevel index.
                    foreach (XmlNode indexNode in indexNodes)
                    {
                        Dictionary<string, string> index = null;
                        string indexname = indexNode.Name;
                        string indexvalue = indexNode.InnerText;
                        // <IoTResourceServicesTemplate.Location> <LocationMessageType Version="1.0"> <Location>
                        // shall include this
                        // <MapReference> <SRSName Authority="Google">  
                       // <PostalCode>
                        if (indexname == "location")
                        {
                            // GetAddressFromLocation has to return XML with a Location element, or
                            // LoadXml and the following steps throw into the outer catch. The
                            // children of that element are merged into the document's first
                            // location element, and the document is then saved to savepath.
                            string geocodedxml = GetAddressFromLocation(indexvalue);
                            XmlDocument geocodeddoc = new XmlDocument();
                            geocodeddoc.LoadXml(geocodedxml);

                            XmlNode geocodednode = geocodeddoc.SelectSingleNode("//*[name()='Location']");
                            // Get current location element
                            XmlNode locnode = doc.SelectSingleNode("//*[name()='location']");
                            if (locnode != null)
                            {
                                // The element's content is replaced by a nested location element
                                // carrying the original text, followed by the geocoded children.
                                locnode.InnerXml = "<location xmlns=\"IoT\">" + indexvalue + "</location>" + geocodednode.InnerXml;
                                doc.Save(savepath + "\\" + resourceid + ".xml");
                            }
                        }


                        // Same create-or-add as AddManualIndexValue; a resource id already in this
                        // index throws and sends the rest of the registration to the outer catch.
                        if (m_manualindex.TryGetValue(indexname, out index))
                        {
                            index.Add(resourceid, indexvalue);
                        }
                        else
                        {
                            index = new Dictionary<string, string>();
                            index.Add(resourceid, indexvalue);
                            m_manualindex.Add(indexname, index);
                        }

                        if (indexname == "location")
                        {
                            // After the merge, PostalCode and AddressLine can be present in the
                            // document; their text is also indexed under postalcode and address,
                            // so GetIoTResourceIdFromIndexValue can filter on them.
                            XmlNode postnode = doc.SelectSingleNode("//*[name()='PostalCode']", GetIoTNameSpaceManager(doc));
                            XmlNode addrnode = doc.SelectSingleNode("//*[name()='AddressLine']", GetIoTNameSpaceManager(doc));
                            if (postnode != null)
                            {
                                indexname = "postalcode";
                                indexvalue = postnode.InnerText;
                                if (m_manualindex.TryGetValue(indexname, out index))
                                {
                                    index.Add(resourceid, indexvalue);
                                }
                                else
                                {
                                    index = new Dictionary<string, string>();
                                    index.Add(resourceid, indexvalue);
                                    m_manualindex.Add(indexname, index);
                                }
                            }
                            if (addrnode!= null)
                            {
                                indexname = "address";
                                indexvalue = addrnode.InnerText;
                                if (m_manualindex.TryGetValue(indexname, out index))
                                {
                                    index.Add(resourceid, indexvalue);
                                }
                                else
                                {
                                    index = new Dictionary<string, string>();
                                    index.Add(resourceid, indexvalue);
                                    m_manualindex.Add(indexname, index);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                OutputToConsole("Failed to register manual resource, scpd:" + SCPDendpoint + " RESTendpoint:" + RESTendpoint + " message:" + e.Message);
                try
                {
                    // resourceid is whatever was read before the failure, possibly empty.
                    // File.Copy does not overwrite, so a second failure for the same id only logs
                    // the copy error.
                    File.Copy(SCPDendpoint, "c:\\LinkSmart\\AlmanacWasteBinsFailed\\" + resourceid + ".xml");
                }
                catch (Exception copyerror)
                {
                    OutputToConsole("Failed to keep the failed scpd:" + copyerror.Message);
                }
            }
        }


        // Removes all devices in the error map
        public void IoTCatalogueService_RemoveErrorIoTResources()
        {
            Console.WriteLine("IoTCatalogueService_RemoveErrorIoTResources()");
            m_resourcecatalogue.RemoveErrorIoTResources();
        }
        
        // Rescans the devices.
        public void IoTCatalogueService_ReScan()
        {
            Console.WriteLine("IoTCatalogueService_ReScan()");
            // Rescans at once and is skipped silently while no catalogue is set; DeviceTick has
            // its own deferred path through m_rescan.
            if (m_resourcecatalogue != null) m_resourcecatalogue.Rescan();
        }
        
        // ReStarts the catalogue including both IoTGateway discovery and dance discovery.
        public void IoTCatalogueService_ReStartCatalogue()
        {
            Console.WriteLine("IoTCatalogueService_ReStartCatalogue()");
            if (m_resourcecatalogue != null)
            {
                // Managed memory is printed before the restart and again after a forced full
                // collection, as a rough measure of what the restart released.
                long mem = GC.GetTotalMemory(false);
                Console.WriteLine("Total:" + mem.ToString());
                m_resourcecatalogue.RestartCatalogue();
                GC.Collect();
                mem = GC.GetTotalMemory(false);
                Console.WriteLine("Total:" + mem.ToString());
                
            }
        }
        #endregion

        #region --- IIoTEntityCatalogue methodes ---
        // Entity catalogue methodes

        public bool IoTEntityCatalogue_AddIoTEntityAsChild(string ParentIoTEntityId, string ChildIoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
        {
            // Each entity-catalogue method logs its name, forwards its arguments unchanged to
            // m_entityCatalogue and returns that result; the constructor binds these same methods
            // to the UPnP entity service.
            Console.WriteLine("IoTEntityCatalogue_AddIoTEntityAsChild");
            return m_entityCatalogue.AddIoTEntityAsChild(ParentIoTEntityId,ChildIoTEntityId,IoTEntityFriendlyName,IoTEntityType);
        }

        public bool IoTEntityCatalogue_AddIoTPropertyAsChild(string IoTEntityId, string IoTPropertyId, string IoTPropertyFriendlyName)
        {
            Console.WriteLine("IoTEntityCatalogue_AddIoTPropertyAsChild");
            return m_entityCatalogue.AddIoTPropertyAsChild(IoTEntityId, IoTPropertyId, IoTPropertyFriendlyName);
        }

        public bool IoTEntityCatalogue_AddIoTResourceAsChild(string IoTPropertyId, string IoTResourceId, string IoTResourceEndPoint)
        {
            Console.WriteLine("IoTEntityCatalogue_AddIoTResourceAsChild");
            return m_entityCatalogue.AddIoTResourceAsChild(IoTPropertyId, IoTResourceId, IoTResourceEndPoint);
        }

        public bool IoTEntityCatalogue_DeleteIoTEntity(string IoTEntityId)
        {
            Console.WriteLine("IoTEntityCatalogue_DeleteIoTEntity");
            return m_entityCatalogue.DeleteIoTEntity(IoTEntityId);
        }

        public bool IoTEntityCatalogue_DeleteIoTProperty(string IoTPropertyId)
        {
            Console.WriteLine("IoTEntityCatalogue_DeleteIoTProperty");
            return m_entityCatalogue.DeleteIoTProperty(IoTPropertyId);
        }

        public bool IoTEntityCatalogue_DeleteIoTResource(string IoTResourceId)
        {
            Console.WriteLine("IoTEntityCatalogue_DeleteIoTResource");
            return m_entityCatalogue.DeleteIoTResource(IoTResourceId);
        }

        public bool IoTEntityCatalogue_UpdateIoTEntity(string IoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
        {
            Console.WriteLine("IoTEntityCatalogue_UpdateIoTEntity");
            return m_entityCatalogue.UpdateIoTEntity(IoTEntityId,IoTEntityFriendlyName,IoTEntityType);
        }
        public bool IoTEntityCatalogue_UpdateIoTProperty(string IoTPropertyId, string IoTPropertyFriendlyName)
        {
            Console.WriteLine("IoTEntityCatalogue_UpdateIoTProperty");
            return m_entityCatalogue.UpdateIoTProperty(IoTPropertyId, IoTPropertyFriendlyName);
        }
        public bool IoTEntityCatalogue_UpdateIoTResource(string IoTResourceId, string IoTResourceEndPoint)
        {
            Console.WriteLine("IoTEntityCatalogue_UpdateIoTResource");
            return m_entityCatalogue.UpdateIoTResource(IoTResourceId, IoTResourceEndPoint);
        }

        public string IoTEntityCatalogue_CreateNewID()
        {
            Console.WriteLine("IoTEntityCatalogue_CreateNewID");
            return m_entityCatalogue.CreateNewID();
        }

        public string IoTEntityCatalogue_GetIoTEntities(string xpath, bool deep)
        {
            Console.WriteLine("IoTEntityCatalogue_GetIoTEntities");
            return m_entityCatalogue.GetIoTEntities(xpath,deep);
        }

        #endregion

        #region --- IApplicationResourceManager methodes ---
        // Register manual resources with the given endpoints
        public void LoadManualIoTResources(string loadpath)
        {
            // Parse scpd files in folder
            DirectoryInfo m_dir = new DirectoryInfo(loadpath);
            // Each *.scpd file is registered with a REST endpoint built from a fixed base URL and
            // the file name without its extension. RegisterResource applies CheckSCPDPath, so
            // files outside the resourceloadingpath folder are refused and only reported. The
            // registry key comes from the file's IoTresourceid element, not from its name.
            FileInfo[] files = m_dir.GetFiles("*.scpd");
            foreach (FileInfo file in files)
	        {
                // Replace removes every .scpd occurrence, so bin7.scpd gives bin7.
                string resourceid = file.Name.Replace(".scpd","");
                string scpd = file.FullName;
                IoTCatalogueService_RegisterResource(scpd, "http://resources.example:8080/scral/devices/" + resourceid+"/scpd");
	        }
        }


        public void LoadManualIoTResources(string loadpath, string extension, string savepath)
        {
            try
            {
                // Parse scpd files in folder
                DirectoryInfo m_dir = new DirectoryInfo(loadpath);
                // The REST endpoint is the configured resourceloadingpath, then the file name with
                // the extension removed, then resourceloadingextension. RegisterResource catches
                // its own failures, so one bad file does not stop the loop; this catch covers
                // errors while listing the folder.
                FileInfo[] files = m_dir.GetFiles("*" + extension);
                foreach (FileInfo file in files)
                {
                    // resourceid
                    string resourceid = file.Name.Replace(extension, "");
                    string scpd = file.FullName;
                    string loadingpath = System.Configuration.ConfigurationSettings.AppSettings["resourceloadingpath"];
                    string loadingextension = System.Configuration.ConfigurationSettings.AppSettings["resourceloadingextension"];

                    IoTCatalogueService_RegisterResource(scpd, loadingpath + resourceid + loadingextension);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error Loading Manual IoTResource:" + e.Message);
            }
        }

        public void CreateManualIoTResources(string loadpath, string savepath)
        {
            // Save all scpd descriptions in separate files by resourceid
            XmlDocument doc = new XmlDocument();
            try
            {
                // Splits one combined document into a file per resource: every upnp:root child of
                // the top element is written to savepath/<IoTresourceid>.xml, where the id is read
                // from an IoT:IoTresourceid grandchild. Roots without an id, or with an empty one,
                // are skipped. Any exception ends the whole split with only a console message and
                // leaves the files already written in place.
                doc.Load(loadpath);
                XmlNodeList devices = doc.SelectNodes("/*/upnp:root", GetIoTNameSpaceManager(doc));
                foreach (XmlNode device in devices)
                {
                    XmlNode udnNode = device.SelectSingleNode("*/IoT:IoTresourceid", GetIoTNameSpaceManager(doc));

                    if (udnNode != null)
                    {
                        XmlDocument newdoc = new XmlDocument();
                        string xmldata = device.OuterXml;
                        string udn = udnNode.InnerText;

                        if (udn != "")
                        {
                            newdoc.LoadXml(xmldata);
                            newdoc.Save(savepath + "/" + udn + ".xml");
                        }


                    }

                }
            }
            catch (Exception e)
            {
                OutputToConsole("Failed to create manual resources");
            }
        }

        // Applies the xpath to the given manually registered resources and returns the
        // output elements of those that match, together with search time and number of hits
        public string IoTCatalogueService_GetManualIoTResourcesFromXpath(List<string[]> resourceids, string xpath, string outputelements)
        {
            Console.WriteLine("IoTCatalogueService_GetManualIoTResources()");
            // The builder starts with room for 200000 characters so large result sets do not force
            // repeated growth.
            StringBuilder result = new StringBuilder("<IoTResources>", 200000);
            DateTime searchStarttime = DateTime.Now;
            int numberofhits = 0;
            foreach (string[] resource in resourceids)
            {
                string[] endpoints = null;
                // With an empty xpath and a two-element index row, no SCPD is read. The index
                // value is escaped for XML, ampersand first so the entities added next are not
                // escaped twice, and replaces every $_$_$ in outputelements; for example,
                // <v>$_$_$</v> with value 70 gives <v>70</v>.
                if (xpath == "" && resource.Length == 2)
                {
                    string indexvalue = resource[1].Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                    result.Append(outputelements.Replace("$_$_$", indexvalue));
                    numberofhits++;
                }
                else if (m_manualendpoints.TryGetValue(resource[0], out endpoints))
                {
                    // Otherwise the row's id must be a manual endpoint key, and ids that are not
                    // registered are skipped without output. On a match, every node that
                    // outputelements selects, used here as an XPath, goes into one thing element.
                    string scpdendpoint = endpoints[0];
                    string restendpoint = endpoints[1];
                    XmlDocument searchdoc = new XmlDocument();
                    try
                    {
                        searchdoc.Load(scpdendpoint);
                        XmlNode match = searchdoc.SelectSingleNode(xpath, GetIoTNameSpaceManager(searchdoc));
                        if (match != null)
                        {
                            numberofhits++;
                            XmlNodeList outputnodes = searchdoc.SelectNodes(outputelements, GetIoTNameSpaceManager(searchdoc));
                            result.Append("<thing>");
                            foreach (XmlNode outputnode in outputnodes)
                            {
                                result.Append(outputnode.OuterXml);
                            }
                            result.Append("</thing>");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing SCPD adds an IoTError element to the result and is also
                        // reported, and the loop goes on to the next row.
                        string error = "<IoTError><IoTResource>" + scpdendpoint + "</IoTResource><resourceendpoint>" + restendpoint + "</resourceendpoint><message>" + ex.Message + "</message></IoTError>";
                        result.Append(error);
                        ReportError(error);
                    }
                }
            }
            DateTime searchEndtime = DateTime.Now;
            TimeSpan interval = searchEndtime - searchStarttime;
            // Convert.ToInt32 rounds the elapsed time to whole milliseconds.
            int intval = Convert.ToInt32(interval.TotalMilliseconds);
            result.Append("</IoTResources>");
            // 14 is the length of the opening <IoTResources> tag, so the search time and hit count
            // become its first children.
            result.Insert(14, "<searchtime>" + intval.ToString() + "</searchtime><numberofhits>" + numberofhits.ToString() + "</numberofhits>");
            return result.ToString();
        }
           
        #endregion


        public void Debug_PerformanceTest()
        {
            // Loads a fixed remote catalogue query and counts upnp:root nodes and fillLevel nodes
            // above 50. The counts stay in locals, so the method's only effect is the network load
            // and the XPath work.
            XmlDocument doc = new XmlDocument();
            doc.Load("http://showcase.example:8000/iot360/resource-catalog/*/*/IoT:fillLevel[.>70]");
            XmlNodeList root = doc.SelectNodes("//upnp:root", GetIoTNameSpaceManager(doc));
            int rc = root.Count;
            XmlNodeList resourceendpoints = doc.SelectNodes("//IoT:fillLevel[.>50]", GetIoTNameSpaceManager(doc));
            int ec = resourceendpoints.Count;
        }

        /// <summary>
        /// Constructor will set some default attributes.  It's important to
        /// set (at least) the UPnP device type. It will also call the base class that will init
        /// all the devices and services of the product.
        /// </summary>
        /// <param name="IoTID">Identity of the IoT resource.</param>
        /// <param name="name">Friendly name human readable.</param>
        /// <param name="vendor">Vendor name.</param>
        /// <param name="deviceURN">Device URN.</param>

        public ApplicationResourceManagerDevice(string IoTID, string name, string vendor, string deviceURN)
            : base(IoTID, name, vendor, deviceURN)
		{
            // Connect uses a new GUID as the MQTT client id, so every instance shows up as a
            // separate client; with SendMQTTEvents off, the client is never connected.
            if (IoT.Properties.Settings.Default.SendMQTTEvents)
                this.mqttclient.Connect(Guid.NewGuid().ToString());

			// These description fields get fixed values after the base constructor has run, ending
			// with a fixed DeviceURN that replaces the deviceURN argument passed to the base.
			FriendlyName = "ApplicationIoTResourceManager";
            Manufacturer = "SyraLio";
            ManufacturerURL = "http://www.syralio.example";
            ModelName = "Application IoT Resource Manager";
            ModelDescription = "Application IoT Resource Manager";
            ModelNumber = "X1";
            base.DeviceURN = "urn:schemas-upnp-org:IoTdevice:applicationIoTresourcemanager:1"; 

			// Each catalogue action of the UPnP service is bound to the matching
			// IoTCatalogueService_ method, so UPnP callers and direct callers share one
			// implementation.
			OpenSource.DeviceBuilder.DvIoTCatalogueService service = new OpenSource.DeviceBuilder.DvIoTCatalogueService();

            service.External_GetAllGateways = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetAllGateways(IoTCatalogueService_GetAllGateways);
            service.External_GetErrorIoTResources = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetErrorIoTResources(IoTCatalogueService_GetErrorIoTResources);
            service.External_GetIoTResource = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetIoTResource(IoTCatalogueService_GetIoTResource);
            service.External_GetIoTResourcesAtGateway = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetIoTResourcesAtGateway(IoTCatalogueService_GetIoTResourcesAtGateway);
            service.External_GetIoTResourcesEndpoints = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetIoTResourcesEndpoints(IoTCatalogueService_GetIoTResourcesEndpoints);
            service.External_GetIoTResourcesEndpointsFromXpath = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetIoTResourcesEndpointsFromXpath(IoTCatalogueService_GetIoTResourcesEndpointsFromXpath);
            service.External_GetIoTResourcesFromXpath = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetIoTResourcesFromXpath(IoTCatalogueService_GetIoTResourcesFromXpath);
            service.External_GetManualIoTResources = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetManualIoTResources(IoTCatalogueService_GetManualIoTResources);
            service.External_GetNumberOfIoTResources = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetNumberOfIoTResources(IoTCatalogueService_GetNumberOfIoTResources);
            service.External_GetUnresolvedIoTResources = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_GetUnresolvedIoTResources(IoTCatalogueService_GetUnresolvedIoTResources);
            service.External_RegisterResource = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_RegisterResource(IoTCatalogueService_RegisterResource);
            service.External_RemoveErrorIoTResources = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_RemoveErrorIoTResources(IoTCatalogueService_RemoveErrorIoTResources);
            service.External_ReScan = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_ReScan(IoTCatalogueService_ReScan);
            service.External_ReStartCatalogue = new OpenSource.DeviceBuilder.DvIoTCatalogueService.Delegate_ReStartCatalogue(IoTCatalogueService_ReStartCatalogue);


			AddService (service);



            
            // Entity catalogue service 
            // Create UPnP-Service
            DvIoTEntityCatalogue entityservice = new DvIoTEntityCatalogue();
            
            // Create entity catalogue 
            this.m_entityCatalogue = new CIoTEntityCataloguePhysicalResourceManager();
            // This back reference lets the entity catalogue reach this device.
            this.m_entityCatalogue.m_IoTresource = this;

            // Set delegates for UPnP calls
            entityservice.External_AddIoTEntityAsChild = new DvIoTEntityCatalogue.Delegate_AddIoTEntityAsChild(this.IoTEntityCatalogue_AddIoTEntityAsChild);
            entityservice.External_AddIoTPropertyAsChild = new DvIoTEntityCatalogue.Delegate_AddIoTPropertyAsChild(this.IoTEntityCatalogue_AddIoTPropertyAsChild);
            entityservice.External_AddIoTResourceAsChild = new DvIoTEntityCatalogue.Delegate_AddIoTResourceAsChild(this.IoTEntityCatalogue_AddIoTResourceAsChild);
            entityservice.External_DeleteIoTEntity = new DvIoTEntityCatalogue.Delegate_DeleteIoTEntity(this.IoTEntityCatalogue_DeleteIoTEntity);
            entityservice.External_DeleteIoTProperty = new DvIoTEntityCatalogue.Delegate_DeleteIoTProperty(this.IoTEntityCatalogue_DeleteIoTProperty);
            entityservice.External_DeleteIoTResource = new DvIoTEntityCatalogue.Delegate_DeleteIoTResource(this.IoTEntityCatalogue_DeleteIoTResource);
            entityservice.External_UpdateIoTEntity = new DvIoTEntityCatalogue.Delegate_UpdateIoTEntity(this.IoTEntityCatalogue_UpdateIoTEntity);
            entityservice.External_UpdateIoTProperty = new DvIoTEntityCatalogue.Delegate_UpdateIoTProperty(this.IoTEntityCatalogue_UpdateIoTProperty);
            entityservice.External_UpdateIoTResource = new DvIoTEntityCatalogue.Delegate_UpdateIoTResource(this.IoTEntityCatalogue_UpdateIoTResource);
            entityservice.External_CreateNewID = new DvIoTEntityCatalogue.Delegate_CreateNewID(this.IoTEntityCatalogue_CreateNewID);
            entityservice.External_GetIoTEntities = new DvIoTEntityCatalogue.Delegate_GetIoTEntities(this.IoTEntityCatalogue_GetIoTEntities);

            // Add service to Device
            AddService(entityservice);
            
            AddIoTService();


            // The manual registries are created at the end of the constructor; every
            // manual-registration, index and search method depends on them being non-null.
            m_manualendpoints = new Dictionary<string,string[]>();
            m_manualindex = new Dictionary<string, Dictionary<string, string>>();
		}

        #region --- Device and services support methods ---
        // These routines help the application device manager to manage (register) MRMs
        // by providing the function "start()" that are called by the application device manager.
        // The application device manager is in this way treated as a DeviceContainer similar to the
        // physical device manager.


        // Sets the resource catalogue used by this IoTResource
        public void SetResourceCatalogue(IoTResourceCatalogue rc)
        {
            // Links both ways, since the catalogue is given this manager too. Call this before
            // Start or CreateWS so they can pass the web-service endpoint on to the catalogue.
            m_resourcecatalogue = rc;
            m_resourcecatalogue.SetApplicationResourceManager(this);
        }

        // Start the applicationIoTresourcemanager
        public override void Start()
        {
            // Starts the base device with a fixed argument; the catalogue receives m_wsendpoint
            // only if it was set beforehand.
            base.StartDevice(44441);
            if (m_resourcecatalogue != null) m_resourcecatalogue.SetDACEndpoint(m_wsendpoint);
        }
        
		/// <summary>
		/// This method is called once every second.
		/// Please return as rapidly as possible.
		/// </summary>
		/// <param name="obj"></param>
		public override void DeviceTick(Object obj)
		{
            // Move error urls to new map error.
            if (m_resourcecatalogue != null) m_resourcecatalogue.CheckErrorDevices();

            // m_rescan is cleared only when a catalogue exists, so a requested rescan stays
            // pending across ticks until one is set.
            if (m_rescan)
            {
                if (m_resourcecatalogue != null)
                {
                    m_rescan = false;
                    m_resourcecatalogue.Rescan();
                }
            }
        }

        /// <summary>
        /// Stops the device.  Call StopDevice() in the base class to do the rest.
        /// </summary>
        public override void Stop()
		{
            // Network-manager cleanup follows the base stop and runs only if CreateWS registered
            // the service.
            base.StopDevice();
            if (this.m_nmregistration != null)
            {
                this.m_nmregistration.StopMonitoring();
                this.m_nmregistration.UnregisterService();
            }
		}
        #endregion

        #region --- Web service support methods ---
        
        public override string CreateWS()
        {
            Console.WriteLine("IoTService_CreateWS_ApplicationDeviceManager");
            // The WCF service object receives the catalogue reference as it stands now, so it is
            // null if SetResourceCatalogue has not been called.
            IoTWCFServiceLibrary.ApplicationDeviceManager localService = new IoTWCFServiceLibrary.ApplicationDeviceManager(m_resourcecatalogue);
            InitiateWebService(localService, "IoTWCFServiceLibrary.IApplicationDeviceManager", "ApplicationDeviceManager");
            if (m_resourcecatalogue != null) m_resourcecatalogue.SetDACEndpoint(m_wsendpoint);
            
            // Registration happens only when appSettings RegisterInNetworkManager equals true,
            // ignoring case; the key must exist, because ToUpper on a missing setting throws
            // NullReferenceException.
            string registerInNetworkManager = System.Configuration.ConfigurationManager.AppSettings["RegisterInNetworkManager"];
            if (registerInNetworkManager.ToUpper() == "TRUE")
            {
                // The registration carries two key/value parts: a description built from
                // FriendlyName and a fixed service id.
                Part descriptionpart = new Part();
                descriptionpart.key = "DESCRIPTION";
                descriptionpart.value = FriendlyName + ":StaticWS";

                Part sidpart = new Part();
                sidpart.key = "SID";
                sidpart.value = "urn:schemas-upnp-org:service:LinkSmart:iotresourecemanager::1";

                Part[] serviceparts = new Part[2];
                serviceparts[0] = descriptionpart;
                serviceparts[1] = sidpart;

                // Monitoring started here is stopped, and the service unregistered, in Stop.
                this.m_nmregistration = new NetworkManager.IoTNMRegistration(m_wsendpoint, serviceparts);
                this.m_nmregistration.RegistererServiceAndStartMonitoring();
            }
            // Returns m_wsendpoint as it stands after InitiateWebService.
            return m_wsendpoint;
        }
        #endregion

        // Search for XPath expression in source document and return a XML-fragment
        //  containing the result. Result is added to the answers of its search
        public void XPathSearch(object data)
        {

            // data is the object[] built by IoTCatalogueService_GetIoTResourcesFromXpath. Element
            // 0 is a string[6] of URL, xpath, friendly name, resource id, gateway and
            // includesource; element 1 is that search's answers dictionary.
            string[] searchdata = (string[])((object[])data)[0];
            Dictionary<string, string> answers = (Dictionary<string, string>)((object[])data)[1];
            string url = searchdata[0];
            string xpath = searchdata[1];
            string friendlyname = searchdata[2];
            string resourceid = searchdata[3];
            string gateway = searchdata[4];
            string includesource = searchdata[5];

            DateTime searchStarttime = DateTime.Now;
            try
            {
                XmlDocument searchdoc = new XmlDocument();

                if (xpath == "*" || xpath == "/*") searchdoc.Load(url); else searchdoc.Load(url + "Match?xpath=" + xpath);
                XmlNode root = searchdoc.SelectSingleNode("*");

                DateTime searchEndtime = DateTime.Now;
                TimeSpan interval = searchEndtime - searchStarttime;
                // The elapsed time covers only the fetch and parse of the device's reply.
                int intval = Convert.ToInt32(interval.TotalMilliseconds);

                if (root != null)
                {
                    string searchresult = "";
                    searchresult = root.OuterXml;
                    // The endpoint and timing elements go right after the opening device element;
                    // a reply without that exact sequence, such as <nomatch />, is stored
                    // unchanged. The next line rewrites one vendor-specific device namespace to
                    // the standard UPnP device-1-0 namespace.
                    searchresult = searchresult.Replace("</specVersion><device>", "</specVersion><device><resourceendpoint xmlns=\"IoT\">" + url + "</resourceendpoint><startsearch xmlns=\"IoT\">" + searchStarttime.ToLongTimeString() + "</startsearch><endsearch xmlns=\"IoT\">" + searchEndtime.ToLongTimeString() + "</endsearch><elapsedmilliseconds>"+intval.ToString() + "</elapsedmilliseconds>");
                    searchresult = searchresult.Replace("xmlns=\"urn:Belkin:device-1-0\"", "xmlns=\"urn:schemas-upnp-org:device-1-0\"");

                    // The expanded nomatch details need includesource true. The caller in this
                    // class passes false, so a non-matching device is stored as the bare <nomatch
                    // /> answer.
                    if (searchresult == "<nomatch />" && includesource == "true") 
                    {
                        searchresult = "<nomatch><friendlyName>" + friendlyname + "</friendlyName>";
                        searchresult = searchresult + "<IoTresourceid>" + resourceid + "</IoTresourceid>";
                        searchresult = searchresult + "<url>" + url + "</url>";
                        searchresult = searchresult + "<xpath>" + xpath + "</xpath>";
                        searchresult = searchresult + "<startsearch xmlns=\"IoT\">" + searchStarttime.ToLongTimeString() + "</startsearch><endsearch xmlns=\"IoT\">" + searchEndtime.ToLongTimeString() + "</endsearch><elapsedmilliseconds>"+intval.ToString() + "</elapsedmilliseconds></nomatch>";
                    }

                    try
                    {
                        Monitor.Enter(m_xpathlock);
                        // Indexer assignment rather than Add, so a repeated resourceid_gateway
                        // pair overwrites instead of throwing. Any failure before this point,
                        // including a load error, is swallowed, and the caller then reports the
                        // device as noanswer.
                        answers[resourceid + "_" + gateway] = searchresult;
                    }
                    finally
                    {
                        Monitor.Exit(m_xpathlock);
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        public override HTTPMessage IoTPost(string MethodData, string XML, string SOAPACTION, HTTPSession WebSession)
        {
            // Check if XML contains desired information
            if (XML != "")
            {
                // Seek for XPaths
                char[] splitter0 = { '&' };
                // Turns a form-style body with exactly two name=value pairs into a GET path: the
                // values of xpath and action (names in either order and any case) are unescaped
                // and appended as MethodData + xpath + / + action. For example, body
                // action=get&xpath=//a with MethodData /x gives /x//a/get. Any other body leaves
                // MethodData unchanged.
                string[] xpathquery = XML.Split(splitter0);
                if (xpathquery.GetLength(0) == 2)
                {
                    // Seek for parameter name in query
                    char[] splitter = { '=' };
                    string[] firstnameAndValue = xpathquery[0].Split(splitter);
                    string[] secondnameAndValue = xpathquery[1].Split(splitter);


                    string xpath = "";
                    string action = "";
                    // A value containing its own = splits into three parts, and then neither pair
                    // is used.
                    if (firstnameAndValue.GetLength(0) == 2 && secondnameAndValue.GetLength(0) == 2)
                    {
                        if (firstnameAndValue[0].ToLower() == "xpath") xpath = firstnameAndValue[1];
                        if (firstnameAndValue[0].ToLower() == "action") action = firstnameAndValue[1];
                        if (secondnameAndValue[0].ToLower() == "xpath") xpath = secondnameAndValue[1];
                        if (secondnameAndValue[0].ToLower() == "action") action = secondnameAndValue[1];
                    }

                    // Values are unescaped only after splitting, so an escaped & or = inside them
                    // does not affect the split.
                    xpath = System.Uri.UnescapeDataString(xpath);
                    action = System.Uri.UnescapeDataString(action);

                    // use this for simulated xpath
                    MethodData = MethodData + xpath + "/" + action;

                }
            }
            return IoTGet(MethodData, null);
        }

        public override HTTPMessage IoTGet(string GetWhat, IPEndPoint local)
        {

            HTTPMessage response = null;
            // Routing works on the lower-cased path. Register and deregister actions are always
            // handled here; otherwise wsdl requests, the root path and any other /services path go
            // to the base web service. The path is unescaped first, so %26 and %3D in values turn
            // into real & and = before the query is split.
            GetWhat = System.Uri.UnescapeDataString(GetWhat);

            // 180214: Handle GetIoTResourcesFromXpath because of close connection that lead to webinterface shutdown

            if ((!GetWhat.ToLower().Contains("/services/catalogue/actions/registerresource") && !GetWhat.ToLower().Contains("/services/catalogue/actions/deregisterresource")) 
                    && (GetWhat.ToLower().Contains("?wsdl") || GetWhat.ToLower() == "/" || GetWhat.ToLower().StartsWith("/services") ))
            {
                // Work normally with standard web services and web interface
                response = base.IoTGet(GetWhat, local);
            }
            else
            {

                // Both /iotentities forms ask the entity catalogue for the iotentities view;
                // longer paths pass the path without its leading slash, so /iotentities/a/b
                // becomes iotentities/a/b.
                if (GetWhat.ToLower() == "/iotentities")
                {
                    string result = m_entityCatalogue.GetIoTEntities("iotentities");
                    response = GetIoTResourceSuccessResponse(result);
                }
                else if (GetWhat.ToLower() == "/iotentities/")
                {
                    string result = m_entityCatalogue.GetIoTEntities("iotentities");
                    response = GetIoTResourceSuccessResponse(result);
                }
                else if (GetWhat.ToLower().StartsWith("/iotentities"))
                {
                    string result = m_entityCatalogue.GetIoTEntities(GetWhat.Substring(1));
                    response = GetIoTResourceSuccessResponse(result);
                }
                else if (GetWhat.ToLower() == "/iotresources")
                {
                    // Exact /iotresources lists the discovered resources by friendly name.
                    string result = m_resourcecatalogue.GetIoTResourcesFriendlyName();
                    response = GetIoTResourceSuccessResponse(result);
                }
                else if (GetWhat.ToLower().StartsWith("/iotresources"))
                {
                    // 14 is the length of /iotresources/. For example, with
                    // /iotresources/Bin7/services/level, splitting the lower-cased rest on
                    // /services gives bin7 and /level, so remlength is 4. resourceid keeps its
                    // original case as Bin7, and restpath starts at 14 + 4 + 1 = 19, giving
                    // services/level. If /services is absent or occurs twice, response stays null.
                    string gwhat = GetWhat.Substring(14);
                    string resourceid = "";

                    // For /services remove it
                    string[] spl = { "/services" };
                    string[] parts = gwhat.ToLower().Split(spl, StringSplitOptions.None);
                    if (parts.Length == 2)
                    {
                        resourceid = parts[0];
                        int remlength = resourceid.Length;

                        resourceid = GetWhat.Substring(14).Remove(remlength);
                        string restpath = GetWhat.Substring(14 + remlength + 1);
                        // Get resource endpoint for specified resource
                        string resourceendpoint = GetIoTResourceEndpoint(resourceid);
                        // A resource with no known endpoint leaves response null.
                        if (resourceendpoint != null && resourceendpoint != "")
                        {
                            // Make chain request to resource
                            string result = GetRESTResult(resourceendpoint, restpath);
                            response = GetIoTResourceSuccessResponse(result);
                        }
                    }

                }
                else 
                if ((GetWhat.ToLower().Contains("/favicon.ico")))
                {

                }
                // Handle ISCP templates starting with _urn and containing _scpd
                else if (GetWhat.ToLower().StartsWith("_urn") && GetWhat.ToLower().Contains("_scpd"))
                {
                    // Template paths starting with _urn and containing _scpd are served by the
                    // base class's Get.
                    response = base.Get(GetWhat, local);
                }
                else if ((GetWhat.ToLower().Contains("/services/catalogue/actions/deregisterresource")))
                {
                    // Takes everything after the first ?; with no ?, IndexOf gives -1 and the
                    // whole path is used. Exactly one parameter is accepted, resourceid in any
                    // case, and its value must equal the registry key as registration stored it.
                    string restpath = GetWhat.Substring(Math.Min(GetWhat.IndexOf('?') + 1, GetWhat.Length));
                    string[] separator = { "&" };
                    string[] queryparts = restpath.Split(separator, StringSplitOptions.None);
                    if (queryparts.Length == 1)
                    {
                        string resource_id = "";
                        foreach (string str in queryparts)
                        {

                            // Seek for parameter name in query
                            char[] splitter = { '=' };
                            string[] nameAndValue = str.Split(splitter);
                            if (nameAndValue.Length == 2)
                            {
                                string name = nameAndValue[0];
                                string value = nameAndValue[1];
                                if (name.ToLower() == "resourceid") resource_id = value;
                            }

                        }
                        if (resource_id != "")
                        {

                            try
                            {
                                // An unknown id gets a failure element; a known one is removed and
                                // an MQTT removal event is sent before the reply.
                                if (!m_manualendpoints.ContainsKey(resource_id))
                                {
                                    response = GetIoTResourceSuccessResponse("<IoTresourceDeRegisteredFailed><IoTresourceid>" + resource_id + "</IoTresourceid></IoTresourceDeRegisteredFailed>");
                                }
                                else
                                {
                                    m_manualendpoints.Remove(resource_id);
                                    NotifyRemoveDevice(resource_id);
                                    response = GetIoTResourceSuccessResponse("<IoTresourceDeRegistered><IoTresourceid>" + resource_id + "</IoTresourceid></IoTresourceDeRegistered>");
                                }
                            }
                            catch (Exception ex)
                            {
                                // After an exception, response stays null.
                                ReportError("Manual registration SCPD error:" + ex.Message);
                            }

                        }
                    }
                }
                else if ((GetWhat.ToLower().Contains("/services/catalogue/actions/registerresource")))
                {
                    // Exactly two parameters, named scpd and restendpoint in lower case and given
                    // in either order, are required; anything else leaves response null.
                    string restpath = GetWhat.Substring(Math.Min(GetWhat.IndexOf('?') + 1, GetWhat.Length));
                    string[] separator = { "&" };
                    string[] queryparts = restpath.Split(separator, StringSplitOptions.None);
                    if (queryparts.Length == 2)
                    {
                        string scpdendpoint = "";
                        string restendpoint = "";
                        foreach (string str in queryparts)
                        {

                            // Seek for parameter name in query
                            char[] splitter = { '=' };
                            string[] nameAndValue = str.Split(splitter);
                            if (nameAndValue.Length == 2)
                            {
                                string name = nameAndValue[0];
                                string value = nameAndValue[1];
                                if (name == "scpd") scpdendpoint = value;
                                if (name == "restendpoint") restendpoint = value;
                            }

                        }
                        if (scpdendpoint != "" && restendpoint != "")
                        {

                            try
                            {
                                XmlDocument doc = new XmlDocument();
                                doc.XmlResolver = null;
                                // As in IoTCatalogueService_RegisterResource, the SCPD location
                                // must pass CheckSCPDPath and is parsed without an XML resolver.
                                CheckSCPDPath(scpdendpoint);
                                doc.Load(scpdendpoint);
                                string resource_id = "";
                                XmlNode idnode = doc.SelectSingleNode("/*/*/IoT:IoTresourceid", GetIoTNameSpaceManager(doc));
                                if (idnode != null) resource_id = idnode.InnerText;
                                string gw = "8.8.8.8";
                                XmlNode gatewaynode = doc.SelectSingleNode("//IoT:gateway", GetIoTNameSpaceManager(doc));
                                if (gatewaynode != null) gw = gatewaynode.InnerText;
                                resource_id = "http://" + gw + "/" + resource_id;

                                // Add friendlyname and type and endpoints to main structures
                                string friendlyname = "";
                                // The friendly name and Type are used only for the MQTT
                                // new-resource event; Type falls back to unknown.
                                XmlNode friendlynamenode = doc.SelectSingleNode("//upnp:friendlyName", GetIoTNameSpaceManager(doc));
                                if (friendlynamenode != null) friendlyname = friendlynamenode.InnerText;
                                string typename = "unknown";
                                XmlNode typenode = doc.SelectSingleNode("//IoT:Type", GetIoTNameSpaceManager(doc));
                                if (typenode != null) typename = typenode.InnerText;


                                string[] endpoints = new string[2];
                                endpoints[0] = scpdendpoint;
                                endpoints[1] = restendpoint;
                                // A key already present is not replaced; the reply says already
                                // registered and no event is sent.
                                if (!m_manualendpoints.ContainsKey(resource_id))
                                {
                                    m_manualendpoints.Add(resource_id, endpoints);
                                    NotifyNewDevice(friendlyname, typename, resource_id);
                                    response = GetIoTResourceSuccessResponse("<IoTresourceRegistered><IoTresourceid>" + resource_id + "</IoTresourceid><scpd>" + scpdendpoint + "</scpd><endpoint>" + restendpoint + "</endpoint></IoTresourceRegistered>");
                                }
                                else
                                {
                                    response = GetIoTResourceSuccessResponse("<IoTresourceAlreadyRegistered><IoTresourceid>" + resource_id + "</IoTresourceid><scpd>" + scpdendpoint + "</scpd><endpoint>" + restendpoint + "</endpoint></IoTresourceAlreadyRegistered>");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from the path check, the load or the event send
                                // ends here, and response stays null.
                                ReportError("Manual registration SCPD error:" + ex.Message);
                            }

                        }
                    }
                }
                else
                {
                    // Can be directly to any IoTResource with /services but also simple xpath directly to the ApplicationResourceManager
                    // Find IoTResources to make request to
                    string iotresourceid = "";
                    // The remaining paths are treated as an XPath over the catalogue, optionally
                    // followed by /services and a REST path that is forwarded to every match.
                    string rest = "";
                    // For /services remove it
                    if (GetWhat.ToLower().Contains("/services"))
                    {
                        string[] spl = { "/services" };
                        string[] parts = GetWhat.ToLower().Split(spl, StringSplitOptions.None);
                        // For example, /a/services/b: the lower-cased split gives /a and /b,
                        // remlength is 2, the xpath keeps its original case as /a, and rest is
                        // services plus the text after the 9-character /services, giving
                        // services/b. If /services occurs twice there are three parts, and neither
                        // value is set.
                        if (parts.Length == 2)
                        {
                            iotresourceid = parts[0];
                            int remlength = iotresourceid.Length;
                            iotresourceid = GetWhat.Remove(remlength);
                            rest = "services" + GetWhat.Substring(remlength + 9);
                        }
                    }
                    else if(GetWhat.ToLower().Contains("/match?xpath"))
                    {
                        
                        // Match queries go to the base handler and leave iotresourceid empty, so
                        // no catalogue search runs.
                        response = base.IoTGet(GetWhat, local);
                    }
                    else iotresourceid = GetWhat; // Assume xpath is sent to ApplicationResourceManager
                    if (iotresourceid != "")
                    {
                    // Get resource endpoints from xpath
                    string resources = IoTCatalogueService_GetIoTResourcesFromXpath(iotresourceid);
                    
                    // Without a REST part, the combined search result is returned as it is.
                    if (resources != null && rest=="")
                    {
                        response = GetIoTResourceSuccessResponse(resources);
                    }
                    else
                    {
                        XmlDocument resourcedoc = new XmlDocument();
                        resourcedoc.LoadXml(resources);
                        // Resource endpoints were inserted into answers by XPathSearch and by the
                        // manual branch of the search, so each matched description that received
                        // one gets the REST path, and the replies are gathered under IoTResources.
                        XmlNodeList resourceendpoints = resourcedoc.SelectNodes("//IoT:resourceendpoint", GetIoTNameSpaceManager(resourcedoc));

                        string results = "<IoTResources>";
                        foreach (XmlNode resourceendpoint in resourceendpoints)
                        {
                            string restendpoint = resourceendpoint.InnerText;
                            results = results + GetRESTResult(restendpoint, rest);
                        }
                        results = results + "</IoTResources>";
                        response = GetIoTResourceSuccessResponse(results);
                    }
                    }
                }
            }
            // Routes that produce nothing, such as favicon.ico, return null.
            return response;
        }

        // NotifyNewDevice MQTT event
        private bool NotifyNewDevice(string friendlyName, String type, string resourceID)
        {
            // Builds the notification with a one-element type list and publishes it on the
            // configured new-resource topic through the shared client; true is returned once the
            // send call returns.
            IoTMQTTNotification.IoTResourceNotification unit = new IoTMQTTNotification.IoTResourceNotification();
            unit.friendlyName = friendlyName;
            List<String> list = new List<string>();
            list.Add(type);
            unit.type = list;
            unit.resourceId = resourceID;

            IoTMQTTNotification.MQTTHelper.SendMQTTEvent(IoT.Properties.Settings.Default.MQTTTopicNewIoTResource, unit,this.mqttclient);
            return true;
        }

        // NotifyRemoveDevice MQTT event
        private bool NotifyRemoveDevice(string resourceid)
        {
            // The removal notification carries only the resource id and goes to the configured
            // removed-resource topic.
            IoTMQTTNotification.IoTRemovedResourceNotification unit = new IoTMQTTNotification.IoTRemovedResourceNotification();
            unit.resourceId = resourceid;
            IoTMQTTNotification.MQTTHelper.SendMQTTEvent(IoT.Properties.Settings.Default.MQTTTopicRemovedIoTResource, unit, this.mqttclient);
            return true;
        }

        /*
         * Gets the endpoint for IoT-resource specified by the unique IoTresourceid 
         * Checks both manually and automatically detected IoT-resources
        */
        public string GetIoTResourceEndpoint(string resourceid)
        {
            // Manual registrations take precedence: element 1 of the stored pair, the REST
            // endpoint, is returned. Otherwise the catalogue is asked, which throws
            // NullReferenceException if none is set.
            string[] endpoints = null;
            // First check manual registration of resource
            if (m_manualendpoints.TryGetValue(resourceid, out endpoints))
            {
                return endpoints[1];
            }
            else
            {
                return m_resourcecatalogue.GetIoTResourceEndpoint(resourceid);
            }
        }

        /*
         * Gets the result from a request to the specific endpoint for RESTparams.
         * */
        public string GetRESTResult(string endpoint, string RESTParams)
        {
            XmlDocument doc = new XmlDocument();
            string result = "";
            try
            {
                // endpoint and RESTParams are joined with no separator, so the endpoint needs a
                // trailing / when the params are a relative path such as services/level.
                doc.Load(endpoint + RESTParams);
                XmlNode root = doc.SelectSingleNode("*");
                // Only the root's inner XML is kept; a load failure puts the exception message
                // into value instead, so callers always get a result element.
                if (root != null) result = root.InnerXml;
            }
            catch (Exception ex)
            {
                result = ex.Message; 
            }
            // Ampersands are escaped first so the &gt; and &lt; added next are not escaped a
            // second time.
            string escapedparams = RESTParams.Replace("&", "&amp;");
            escapedparams = escapedparams.Replace(">", "&gt;");
            escapedparams = escapedparams.Replace("<", "&lt;");
            return "<result><endpoint>" + endpoint + escapedparams + "</endpoint><value>" + result + "</value></result>";

        }

        // Get a device depending on identity type and content
        internal UPnPDevice GetDeviceInternal(string deviceid, string idtype)
        {
            UPnPDevice ret = null;
            // Each idtype is tested on its own line; an unknown idtype returns null, and the HID
            // and IoTUDN lookups pass false as their second argument.
            if (idtype == "UDN") ret = m_resourcecatalogue.GetIoTDeviceByUDN(deviceid);
            if (idtype == "FriendlyName") ret = m_resourcecatalogue.GetIoTDeviceByFriendlyName(deviceid);
            if (idtype == "HID") ret = m_resourcecatalogue.GetIoTDeviceByHID(deviceid, false);
            if (idtype == "IoTUDN") ret = m_resourcecatalogue.GetIoTDeviceByIoTUDN(deviceid, false);

            return ret;
        }

        // Return the XML description of a devices as a XML document
        public XmlDocument GetDeviceXML(UPnPDevice thedevice)
        {
            XmlDocument doc = new XmlDocument();

            try
            {
                // A null device gives a placeholder devicenotfound document with empty fields, and
                // a load failure gives an error document holding the exception message, so the
                // method never returns null.
                if (thedevice != null)
                {
                    doc.Load(thedevice.LocationURL);
                }
                else doc.LoadXml("<devicenotfound><friendlyname></friendlyname><UDN></UDN></devicenotfound>");
            }
            catch (Exception ex)
            {
                doc.LoadXml("<error><devicenotfound>" + ex.Message + "</devicenotfound></error>");
            }

            return doc;
        }
	}

   

}
