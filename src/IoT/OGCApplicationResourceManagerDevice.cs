using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Threading;
using System.Net;
using System.Xml;
using GenericSoapCaller;
using OpenSource.UPnP;
using OpenSource.Utilities;

using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;


namespace IoT
{
    public class OGCApplicationResourceManagerDevice : ApplicationResourceManagerDevice
    {
        // extend the AppliationResourceManager to also support OGC services

        /// <summary>
        /// the OGC dataaccess server will call this method with the requests it receives
        /// </summary>
        /// <param name="GetWhat"></param>
        /// <param name="local"></param>
        /// <returns>a HTTPresponse message</returns>
        public override HTTPMessage IoTGet(string GetWhat, IPEndPoint local)
        {
            HTTPMessage response = null;

            // first unescape the URI as it may have special characters in it
            GetWhat = Uri.UnescapeDataString(GetWhat);

            if (!GetWhat.ToLower().StartsWith("/ogc"))
            {
                // this is a normal REST request, let the base class handle it. it will split in IoTResource request or iotservice callback
                response = base.IoTGet(GetWhat, local);
            }
            else
            {
                // OGC mode, parse the path and the query part. the query part follow OGC REST API 2.0 https://github.com/opengeospatial/sta/blob/STA2.0/part2-sta-api/REST-API.adoc
                string[] pathAndQualifiers;
                string path;
                List<string[]> theQualifiers;
                string answer;

                // check if path and qualifiers or just path
                if (GetWhat.ToLower().StartsWith("/ogc") && GetWhat.Contains("?"))
                {
                    pathAndQualifiers = GetWhat.Split('?');
                    path = pathAndQualifiers[0];

                    theQualifiers = ExtractOGCQualifiers(pathAndQualifiers[1]);

                    // get the qualifiers
                    // get path below the ogc endpoint
                    path = path.ToLower().Replace("/ogc/", "");


                    answer  = ParseOGC(path, theQualifiers);
                    response = GetIoTResourceSuccessResponse(answer);
                }
                // OCG test - might be test for Things resource
                else if (GetWhat.ToLower() == "/ogc/things")
                {
                    answer = OGCService_GetThings("id," + "*" + ",,,,<thing><id>$_$_$</id></thing>");
                    response = GetIoTResourceSuccessResponse(answer);
                }
                // OCG test - might be test for Things
                else if (GetWhat.ToLower() == "/ogc/things/")
                {
                    answer = OGCService_GetThings("id," + "*" + ",,,,<thing><id>$_$_$</id></thing>");
                    response = GetIoTResourceSuccessResponse(answer);
                }
                // OCG test - typical OGC usage for filter things query
                else if (GetWhat.ToLower().StartsWith("/ogc/things?$filter="))
                {
                    answer = "";                    
                    
                    String baseESAPIQuery = GetWhat.Replace("/ogc/things?$filter=", "");
                    string[] splitconstraints = baseESAPIQuery.Split(new string[] { " and " }, StringSplitOptions.None);
                    foreach (string currentconstraint in splitconstraints)
                    {
                        if (answer == "")
                            answer = GetXPathConstraint(currentconstraint);
                        else
                        {
                            if (answer.StartsWith("IoT:"))
                                answer += GetXPathConstraint(currentconstraint);
                            else
                                answer = GetXPathConstraint(currentconstraint) + answer;
                        }
                    }

                    answer = OGCService_GetThings("id,*,,,//*[" + answer + "],//*[name()='id' or name()='AddressLine' or name()='fillLevel']");
                    response = GetIoTResourceSuccessResponse(answer);
                }
                // OCG test - might be test for assetmanagement application that is using location based search
                else if (GetWhat.ToLower().StartsWith("/ogc/location?$filter=geo.distance(geometry,"))
                {
                    answer = OGCService_GetThings("id," + "*" + ",,,,<thing><id>$_$_$</id></thing>");
                    response = GetIoTResourceSuccessResponse(answer);
                }
            }

            return response;
        }

        /// <summary>
        /// parse the ogc api request and return a JSON/XML in return
        /// </summary>
        /// <param name="path"></param>
        /// <param name="theQualifiers"></param>
        /// <returns></returns>
        public string ParseOGC(string path, List<string[]> theQualifiers)       
        {
            if (path.ToLower().StartsWith("things"))
                return GetOGCThings(path, theQualifiers);
            else if (path.ToLower().StartsWith("location"))
                return GetOGCLocation(path, theQualifiers);
            else if (path.ToLower().StartsWith("datastreams"))
                return GetOGCDataStreams(path, theQualifiers);
            else if (path.ToLower().StartsWith("featureofinterest"))
                return GetOGCFOI(path, theQualifiers);
            else if (path.ToLower().StartsWith("observations"))
                return GetOGCObservations(path, theQualifiers);
            else if (path.ToLower().StartsWith("observedproperties"))
                return GetOGCObservedProperties(path, theQualifiers);
            else
                return "";
        }

        /// <summary>
        /// split the constraint expression into pieces
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public String[] GetSplitConstraints(String filter)
        {// just assume for now that && and || and = has not been tamperred with.

            String[] splitconstraints = filter.Split(new string[] { " and " }, StringSplitOptions.None);

            String query = "";
            String select = "";
            String expand = "";

            if (filter == "")
            {
                // no filter specified, get all
                splitconstraints[0] = "id" + " " + "*" + " " + "*";
            }


            return splitconstraints;
        }

        /// <summary>
        /// get multiple query qualifiers, for example $filter=query, $select=attribute(s), $expand=attribute(s)
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public List<string[]> ExtractOGCQualifiers(string expression)
        {
            List<string[]> theOGCQualifiers = new List<string[]>();

            // find all qualifiers
            string filter = GetOGCQualifierString("filter", expression);
            string select = GetOGCQualifierString("select", expression);
            string expand = GetOGCQualifierString("expand", expression);
            string orderby = GetOGCQualifierString("orderby", expression);
            string top = GetOGCQualifierString("top", expression);
            string skip = GetOGCQualifierString("skip", expression);
            string count = GetOGCQualifierString("count", expression);
            string xpath = GetOGCQualifierString("xpath", expression);

            // add the qualifiers to the list, in a specific order (filter, select, expand)
            string[] theQualifier;

            if (filter != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "filter";
                theQualifier[1] = filter;
                theOGCQualifiers.Add(theQualifier);
            }
            if (select != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "select";
                theQualifier[1] = select;
                theOGCQualifiers.Add(theQualifier);
            }
            if (expand != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "expand";
                theQualifier[1] = expand;
                theOGCQualifiers.Add(theQualifier);
            }
            if (orderby != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "orderby";
                theQualifier[1] = orderby;
                theOGCQualifiers.Add(theQualifier);
            }
            if (top != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "top";
                theQualifier[1] = top;
                theOGCQualifiers.Add(theQualifier);
            }
            if (skip != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "skip";
                theQualifier[1] = skip;
                theOGCQualifiers.Add(theQualifier);
            }
            if (count != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "count";
                theQualifier[1] = count;
                theOGCQualifiers.Add(theQualifier);
            }
            if (xpath != "")
            {
                theQualifier = new string[2];
                theQualifier[0] = "xpath";
                theQualifier[1] = xpath;
                theOGCQualifiers.Add(theQualifier);
            }

            return theOGCQualifiers;
        }

        /// <summary>
        /// find the qualifier in the given expression
        /// </summary>
        /// <param name="qualifier"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public String GetOGCQualifierString(string qualifier, string expression)
        {
            string theQualifierString = "";

            // find qualifier
            int index = expression.IndexOf("$" + qualifier);

            // not found, return empty string
            if (index < 0)
                return "";

            // found, get all chars until eof or next $
            int theLength = qualifier.Length;

            int nextindex = expression.IndexOf('$', index + 1);
            if (nextindex < 0)
            {
                nextindex = expression.Length;
            }

            theQualifierString = expression.Substring(index, nextindex - index);

            // remove qualifier name
            int equalsindex = theQualifierString.IndexOf("=");
            theQualifierString = theQualifierString.Substring(equalsindex + 1);

            theQualifierString = theQualifierString.Trim(' ', '&');


            return theQualifierString;
        }
        /// <summary>
        /// Lookup a XPATH from the given OGC constraint, return empty string if not found
        /// </summary>
        /// <param name="theconstraint"></param>
        /// <returns></returns>
        public string GetXPathConstraint(string theconstraint)
        {
            string xpathconstraint = "";

            String[] splitconstraints = new string[3];
            splitconstraints = theconstraint.Split(new char[] { ' ' }, 3);

            if (splitconstraints[0].ToLower() == "datastream/observedproperties/urn")
            {
                if (splitconstraints[1] == "eq")
                    xpathconstraint = "IoT:" + splitconstraints[2];
            }
            else if (splitconstraints[0].ToLower() == "observation/resultvalue")
            {
                string newoperator = MapOGCOperatorToXPathOperator(splitconstraints[1]);
                if (newoperator != "")
                    xpathconstraint = newoperator + splitconstraints[2];
            }

            return xpathconstraint;
        }
        /// <summary>
        /// Map OGC < > >= etc operators into XPATH operators
        /// </summary>
        public string MapOGCOperatorToXPathOperator(string OGCoperator)
        {
            if (OGCoperator == "eq")
                return "=";
            else if (OGCoperator == "gt")
                return ">";
            else if (OGCoperator == "lt")
                return "<";
            else if (OGCoperator == "ge")
                return ">=";
            else if (OGCoperator == "le")
                return "<=";
            else if (OGCoperator == "ne")
                return "!=";
            else if (OGCoperator == "startswith")
                return "startswith";
            else if (OGCoperator == "endswith")
                return "endswith";
            else if (OGCoperator == "contains")
                return "contains";
            else if (OGCoperator == "geo.distance")
                return "within";
            else if (OGCoperator == "*")
                return "*";
            else
                return "";
        }

        /// <summary>
        /// Update the query, if remote properties. get these from the remote OGC source
        /// </summary>
        /// <param name="resourceids"></param>
        /// <param name="updatemetadataproperties"></param>
        public void UpdateMetaDataProperties(List<string[]> resourceids, String updatemetadataproperties)
        {
            // should we update remote properties
            string maxdatastreamids = ConfigurationSettings.AppSettings["querymaxdatastreamids"];
            int maxperthreadcounter = 200;
            if (maxdatastreamids != null && maxdatastreamids != "")
                maxperthreadcounter = Convert.ToInt32(maxdatastreamids);

            if (updatemetadataproperties == "")
                updatemetadataproperties = ConfigurationSettings.AppSettings["updatemetadataproperties"];

            string[] updatestrings = updatemetadataproperties.Split(',');

            // update all the requested properties
            foreach (string currentproperty in updatestrings)
            {
                UpdateMetaDataProperty(resourceids, currentproperty, maxperthreadcounter);

                lock (m_datastreamlock)
                {
                    m_storageanswers.Clear();
                }
            }
        }


        /// <summary>
        /// Update the query, if remote properties. get these from the remote OGC source
        /// </summary>
        /// <param name="resourceids"></param>
        /// <param name="property"></param>
        /// <param name="maxperthreadcounter"></param>
        public void UpdateMetaDataProperty(List<string[]> resourceids, String property, int maxperthreadcounter)
        {

            DateTime oldtime = System.DateTime.Now;

            // create threads and wait until the threads have completed or max trys achived
            string querywaitloops = ConfigurationSettings.AppSettings["querywaitloops"];
            string querythreadsleep = ConfigurationSettings.AppSettings["querythreadsleep"];
            int maxtrys = 50;
            if (querywaitloops != null && querywaitloops != "")
                maxtrys = Convert.ToInt32(querywaitloops);
            int threadsleep = 200;
            if (querythreadsleep != null && querythreadsleep != "")
                threadsleep = Convert.ToInt32(querythreadsleep);

            // create threads
            int threadcounter = CreateQueryThreads(resourceids, property, maxperthreadcounter);

            // wait for threads to complete
            int trys = WaitForAnswers(threadcounter, maxtrys, threadsleep);

            // wait for all the threads to complete, might be times whela the signals are not complete but all the threads have exited
            int fetchedanswers = 0;

            lock (m_datastreamlock)
            {
                fetchedanswers = m_storageanswers.Count;
            }

            // debug, test to see how long it takes to do this
            DateTime newtime = System.DateTime.Now;
            TimeSpan diff = newtime - oldtime;
            int elapsedMS = Convert.ToInt32(diff.TotalMilliseconds);
            OutputToConsole("Query fetched:" + fetchedanswers + " results, elapsed time:" + elapsedMS + "  ms, numberof retrys:" + trys);
        }

        /// <summary>
        /// use parallel threads to get all the datastreams for a thing
        /// </summary>
        /// <param name="resourceids"></param>
        /// <param name="property"></param>
        /// <param name="maxperthreadcounter"></param>
        /// <returns></returns>
        public int CreateQueryThreads(List<string[]> resourceids, String property, int maxperthreadcounter)
        {

            List<string[]> currentids = new List<string[]>();
            int threadcounter = 0;
            int internalthreadcounter = 0;
            int itemcounter = 0;

            // for each entry create a query thread and wait for the threads to complete
            foreach (string[] currentid in resourceids)
            {
                try
                {

                    // create threads with a limited number of things per thread to avoid race conditions
                    currentids.Add(currentid);
                    if (internalthreadcounter == maxperthreadcounter || resourceids.Count == itemcounter + 1)
                    {
                        // create a thread for the search
                        Thread workthread = new Thread(DataStreamMultiSearch);
                        string[] theProperty = new string[1];
                        theProperty[0] = property;
                        currentids.Add(theProperty);
                        workthread.Start(currentids);

                        // create
                        currentids = new List<string[]>();
                        internalthreadcounter = 0;
                        itemcounter++;
                        threadcounter++;
                    }
                    else
                    {
                        internalthreadcounter++;
                        itemcounter++;
                    }

                }
                catch (Exception)
                {
                }
            }

            return threadcounter;
        }

        /// <summary>
        /// wait for threads to complete in time
        /// </summary>
        /// <param name="nrofanswers"></param>
        /// <param name="maxtrys"></param>
        /// <param name="threadsleep"></param>
        /// <returns></returns>
        public int WaitForAnswers(int nrofanswers, int maxtrys, int threadsleep)
        {
            int fetchedanswers = 0;
            int trys = 0;

            // wait for threads to complete
            while (fetchedanswers < nrofanswers && trys < maxtrys)
            {
                trys++;

                lock (m_datastreamlock)
                {
                    fetchedanswers = m_storageanswers.Count;
                }


                if (fetchedanswers == nrofanswers)
                {
                    break;
                }
                else
                {
                    Thread.Sleep(threadsleep);
                }

            }

            return trys;
        }
        /// <summary>
        /// get all answers in one string, concat
        /// </summary>
        /// <param name="theanswers"></param>
        /// <returns></returns>
        public string GetAnswers(Dictionary<string, string> theanswers)
        {
            string datastreamanswer = "";
            IDictionaryEnumerator myEnumerator = theanswers.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                try
                {
                    if (myEnumerator.Value != null)
                    {
                        if (datastreamanswer == "")
                        {
                            datastreamanswer = myEnumerator.Value.ToString();
                        }
                        else
                        {
                            datastreamanswer = datastreamanswer + "," + myEnumerator.Value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string error = ex.Message;
                    ReportError("Exception putting result together:" + error);
                }
            }

            return datastreamanswer;
        }

        /// <summary>
        /// Get the current values from multiple datastreams at once
        /// http://localhost:8082/LatestObservations(datastreams=52_wastelevel,8_wastelevel)
        /// </summary>
        public string GetDatastreamMultipleValues(string datastreamids, string index)
        {
            string ogcstorage = ConfigurationSettings.AppSettings["remoteogcstorageendpoint"];

            string thecall = ogcstorage + "/" + "LatestObservations(datastreams=" + datastreamids + ")";

            HttpHandler myHandler = new HttpHandler();
            myHandler.Init();
            if (myHandler.Execute("GET", thecall))
            {
                StreamReader reader = new StreamReader(myHandler.httpResponse.GetResponseStream());
                string retstring = "";
                try
                {
                    // parse as JSObject
                    JsonTextReader jsonreader = new JsonTextReader(reader);
                    JObject o = JObject.Load(jsonreader);
                    retstring = o.ToString();

                    // sort results into different pages in dictionary
                    RootObject obj = JsonConvert.DeserializeObject<RootObject>(retstring);

                    // get mapping between datastream and metadata
                    var reverseddatastream = new Dictionary<string, string>();
                    var metadata = new Dictionary<string, string>();

                    if (m_manualindex.TryGetValue("reverseddatastream", out reverseddatastream) && m_manualindex.TryGetValue("metadata", out metadata))
                    {
                        retstring = "";

                        foreach (Observation currentobs in obj.Observations)
                        {
                            var datastreamid = currentobs.Datastream.id;
                            var datastreamvalue = currentobs.ResultValue;
                            var datastreamtime = currentobs.Time;
                            string metadataid;
                            if (reverseddatastream.TryGetValue(datastreamid, out metadataid))
                            {
                                // find whar entry in metadata this datastream belongs to
                                var metadatastring = metadata[metadataid];
                                Thing currentmetadata = JsonConvert.DeserializeObject<Thing>(metadatastring);

                                // copy this datastream to the metadata
                                foreach (Datastream currentstream in currentmetadata.Datastreams)
                                {
                                    var currentmetadataid = currentstream.id;
                                    if (datastreamid == currentmetadataid)
                                    {
                                        if (currentstream.Observations == null)
                                            currentstream.Observations = new List<Observation>();

                                        currentstream.Observations.Clear();
                                        currentstream.Observations.Add(currentobs);
                                    }
                                }

                                // update metadata in the index
                                string updated = JsonConvert.SerializeObject(currentmetadata);
                                metadata[metadataid] = updated;

                                // update the index
                                UpdateManualIndexValue(index, metadataid, datastreamvalue);


                                if (retstring == "")
                                    retstring = updated;
                                else
                                    retstring += "," + updated;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    ReportError("Reading the observations of " + thecall + " failed:" + ex.Message);
                }

                // return it
                return retstring;

            }

            return "error calling:" + thecall;
        }

        /// <summary>
        /// get 1 datastream using DI
        /// </summary>
        /// <param name="datastreamid"></param>
        /// <returns></returns>
        public string GetDatastreamCurrentValue(string datastreamid)
        {
            string ogcstorage = ConfigurationSettings.AppSettings["remoteogcstorageendpoint"];

            string thecall = ogcstorage + "/" + "DataStreams(" + datastreamid + ")/" + "Observations/" + "$current";

            HttpHandler myHandler = new HttpHandler();
            myHandler.Init();
            if (myHandler.Execute("GET", thecall))
            {
                StreamReader reader = new StreamReader(myHandler.httpResponse.GetResponseStream());
                JsonTextReader jsonreader = new JsonTextReader(reader);
                JObject o = JObject.Load(jsonreader);
                var retstring = o.ToString();

                if (o.Property("ResultValue") != null)
                    retstring = o.Property("ResultValue").Value.ToString();
                else
                    retstring = "unknown";

                // return it
                return retstring;
            }
            return "error calling:" + thecall;
        }
        /// <summary>
        /// Get all datastreams that have specified property
        /// </summary>
        public void DataStreamSearch(object data)
        {
            string[] splitdata = (string[])data;

            string resource = splitdata[0];
            try
            {


                // get all datastreams that has wastelevels
                var thedictionary = new Dictionary<string, string>();
                m_manualindex.TryGetValue("metadata", out thedictionary);

                // get the metadata
                var value = "";
                try
                {
                    if (thedictionary.TryGetValue(resource, out value))
                    {
                        // get all datastreams with wastebinlevels
                        Thing currentmetadata = JsonConvert.DeserializeObject<Thing>(value);
                        foreach (Datastream currentstream in currentmetadata.Datastreams)
                        {
                            if (currentstream.ObservedProperty.URI != null && currentstream.ObservedProperty.URI.Contains("FillLevel"))
                            {
                                // get the value for the datastream and store the result
                                var datastreamid = currentstream.id;
                                string theresult = GetDatastreamCurrentValue(datastreamid);


                                lock (m_datastreamlock)
                                {
                                    m_storageanswers[resource] = theresult;
                                }
                            }
                        }


                    }
                }
                catch (Exception ex)
                {
                    string error = ex.Message;
                }
            }
            catch (Exception err)
            {
                string error = err.Message;
            }
        }


        /// <summary>
        /// Get all datastreams that have specified property
        /// </summary>
        public void DataStreamMultiSearch(object data)
        {
            // go through the whole tree locally

            string thedatastreamids = "";

            List<string[]> splitdata = (List<string[]>)data;
            int totalsize = splitdata.Count;

            string[] theProperty = splitdata[totalsize - 1];

            // remove the last entry since ig represents the property argument
            splitdata.RemoveAt(totalsize - 1);

            string resources = "";
            try
            {


                // get all datastreams that has wastelevels
                var thedictionary = new Dictionary<string, string>();
                m_manualindex.TryGetValue("metadata", out thedictionary);

                // check all resource
                foreach (string[] currentresource in splitdata)
                {

                    // get the metadata
                    var value = "";
                    if (resources == "")
                      resources = currentresource[0];
                    else
                        resources = resources + "," + currentresource[0];

                    try
                    {
                        if (thedictionary.TryGetValue(currentresource[0], out value))
                        {
                            // get all datastreams with wastebinlevels
                            Thing currentmetadata = JsonConvert.DeserializeObject<Thing>(value);
                            foreach (Datastream currentstream in currentmetadata.Datastreams)
                            {
                                if (currentstream.ObservedProperty.URI != null && currentstream.ObservedProperty.URI.Contains(theProperty[0]))
                                {
                                    // get the value for the datastream and store the result
                                    var datastreamid = currentstream.id;
                                    
                                    if (thedatastreamids == "")
                                    {
                                        thedatastreamids = datastreamid;
                                    }
                                    else
                                    {
                                        thedatastreamids = thedatastreamids + "," + datastreamid;
                                    }

                                }
                            }


                        }
                    }
                    catch (Exception ex)
                    {
                        string error = ex.Message;
                    }
                }

                lock (m_datastreamlock)
                {
                    m_storageanswers[resources] = GetDatastreamMultipleValues(thedatastreamids, theProperty[0]);
                }


            }
            catch (Exception err)
            {
                string error = err.Message;
                // an empty answer, so the caller need not wait for this batch
                lock (m_datastreamlock)
                {
                    m_storageanswers[resources] = null;
                }
            }
        }

        /// <summary>
        /// answer GetCapabilities
        /// </summary>
        /// <returns></returns>
        public string OGCService_GetCapabilities()
        {
            Console.WriteLine("OGCService_GetCapabilities");
            return "";
        }
        /// <summary>
        /// get the dataStreams answer OGC style, query all datastreams in base
        /// </summary>
        /// <param name="searchpattern"></param>
        /// <returns></returns>
        public string OGCService_GetDataStreams(string searchpattern)
        {
            Console.WriteLine("OGCService_GetDataStreams: " + searchpattern);

            // chop in tow if there is a qualifier
            List<string[]> qualifiers = ExtractOGCQualifiers(searchpattern);

            // searchpattern is a xpath query
            List<string[]> resources = GetOGCIoTResourceIds("", qualifiers);

            // dumb query,wait for all
            int rescount = 0;
            if (resources != null)
            {
                rescount = resources.Count;
            }


            // get metadata
            var metadata = new Dictionary<string, string>();
            string datastreamanswer = "";
            if (m_manualindex.TryGetValue("metadata", out metadata))
            {
            }


            
            // used for debugging to see how long it take
            
            DateTime oldtime = System.DateTime.Now;
            
            // do the searching in a background thread to see if we can get it faster

            int threadcounter = 0;
            int internalthreadcounter = 0;
            int itemcounter = 0;

            lock (m_datastreamlock)
            {
                m_storageanswers.Clear();
            }
            List<string[]> currentids = new List<string[]>();
            foreach (string[] currentid in resources ?? new List<string[]>())
            {
                try
                {
                    // create threads with max 200 things per thread to avoid race conditions
                    currentids.Add(currentid);
                    if (internalthreadcounter == 200 || resources.Count == itemcounter + 1)
                    {
                        // create a thread for the search
                        Thread workthread = new Thread(DataStreamMultiSearch);                        
                        currentids.Add(new string[] { ConfigurationSettings.AppSettings["updatemetadataproperties"] });
                        workthread.Start(currentids);

                        // create
                        currentids = new List<string[]>();
                        internalthreadcounter = 0;
                        itemcounter++;
                        threadcounter++;
                    }
                    else
                    {
                        internalthreadcounter++;
                        itemcounter++;
                    }
                    
                }
                catch (Exception)
                {
                }
            }

            int fetchedanswers = 0;
            int trys = 0;

            // wait for threads to complete
            while (fetchedanswers < threadcounter && trys < 50)
            {
                trys++;

                lock (m_datastreamlock)
                {                   
                    fetchedanswers = m_storageanswers.Count;
                }


                if (fetchedanswers == threadcounter)
                {
                    break;
                }
                else
                {
                    Thread.Sleep(200);
                }

            }

            // used for debugging to see how long it take
            DateTime newtime = System.DateTime.Now;
            TimeSpan diff = newtime - oldtime;
            int elapsedMS = Convert.ToInt32(diff.TotalMilliseconds);
            OutputToConsole("Query fetched:" + fetchedanswers + " results, elapsed time:" + elapsedMS + "  ms, numberof retrys:" + trys);
            

            // get all answers in one string
            lock (m_datastreamlock)
            {
                IDictionaryEnumerator myEnumerator = m_storageanswers.GetEnumerator(); 
                       
                while (myEnumerator.MoveNext())
                {
                    try
                    {
                        if (myEnumerator.Value != null)
                        {
                            if (datastreamanswer == "")
                            {
                                datastreamanswer = myEnumerator.Value.ToString();
                            }
                            else
                            {
                                datastreamanswer = datastreamanswer + "," + myEnumerator.Value;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string error = ex.Message;
                        ReportError("Exception putting result together:" + error);
                    }
                }

                m_storageanswers.Clear();
            }

            return datastreamanswer;

        }

        public string OGCService_GetFeatureOfInterest(string searchpattern)
        {
            Console.WriteLine("OGCService_GetFeatureOfInterest");   
            return "";
        }

        public string OGCService_GetObservableProperty(string searchpattern)
        {
            Console.WriteLine("OGCService_GetObservableProperty");
            return "";
        }

        public string OGCService_GetObservation(string searchpattern)
        {
            Console.WriteLine("OGCService_GetObservation");
            return "";
        }

        public string OGCService_GetSensors(string searchpattern)
        {
            Console.WriteLine("OGCService_GetSensors");
            return "";
        }

        public string OGCService_GetThings(string searchpattern)
        {
            Console.WriteLine("OGCService_GetThings");
            
            string[] query = new string[6];
            query = searchpattern.Split(',');
            List<string[]> foundthings = GetIoTResourceIdFromIndexValue(null, query[0], query[1], query[2], query[3]);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(IoTCatalogueService_GetManualIoTResourcesFromXpath(foundthings, query[4], query[5]));
            
            return doc.OuterXml;
        }
        #region OGCfunctionality

        public Dictionary<string, string> m_storageanswers = null;

        /// <summary>
        /// iotcatalogueservice needs to introdue a different OGCserver
        /// </summary>
        /// <param name="IoTID"></param>
        /// <param name="name"></param>
        /// <param name="vendor"></param>
        /// <param name="deviceURN"></param>
        public OGCApplicationResourceManagerDevice(String IoTID, String name, String vendor, String deviceURN)
            : base(IoTID, name, vendor, deviceURN)
        {

            // this is a ordinary RM but with the added capability of an ogc server
            // change the devices defaults
            this.FriendlyName = "OGCApplicationIoTResourceManager";
            this.Manufacturer = "SyraLio";
            this.ManufacturerURL = "http://www.syralio.se";
            this.ModelName = "OGC Application IoT Resource Manager";
            this.ModelDescription = "OGC Application IoT Resource Manager";
            this.ModelNumber = "X1";
            this.DeviceURN = "urn:schemas-upnp-org:IoTdevice:OGCapplicationIoTresourcemanager:1";

            // add the ogchandler
            IoTOGCService.DvOGCService ogcservice = new IoTOGCService.DvOGCService();
            ogcservice.External_GetCapabilities = new IoTOGCService.DvOGCService.Delegate_GetCapabilities(OGCService_GetCapabilities);
            ogcservice.External_GetDataStreams = new IoTOGCService.DvOGCService.Delegate_GetDataStreams(OGCService_GetDataStreams);
            ogcservice.External_GetFeatureOfInterest = new IoTOGCService.DvOGCService.Delegate_GetFeatureOfInterest(OGCService_GetFeatureOfInterest);
            ogcservice.External_GetObservableProperty = new IoTOGCService.DvOGCService.Delegate_GetObservableProperty(OGCService_GetObservableProperty);
            ogcservice.External_GetObservation = new IoTOGCService.DvOGCService.Delegate_GetObservation(OGCService_GetObservation);
            ogcservice.External_GetSensors = new IoTOGCService.DvOGCService.Delegate_GetSensors(OGCService_GetSensors);
            ogcservice.External_GetThings = new IoTOGCService.DvOGCService.Delegate_GetThings(OGCService_GetThings);
            

            AddService(ogcservice);

            // preload the resources, if any
            string loadresources = ConfigurationSettings.AppSettings["resourcesloaded"];

            // create a database to store the manual resources, even if not actually using them
            m_ogcstoragemanager = new StorageManagerSqliteImplementation(FriendlyName);

            if (loadresources != "yes")
            {
                string resourceloadingpath = ConfigurationSettings.AppSettings["resourceloadingpath"];
                string resourceloadingextension = ConfigurationSettings.AppSettings["resourceloadingextension"];
                LoadManualIoTResources(resourceloadingpath, resourceloadingextension, "");
                

                // check if should use DB or memory datastructures
                String useogcdatabase = ConfigurationSettings.AppSettings["useogcdatabase"];
                if (useogcdatabase == "yes")
                {
                    // create the OGC indexes in the DB
                    m_ogcstoragemanager.CreateOGCIndexes();
                }
            }

            // store for query results
            m_storageanswers = new Dictionary<string, string>();
        }

        /// <summary>
        /// override any new resource registration if the resource is indexed for OGC queries REST and SCPD
        /// overrided to inject OGC indexes when a resource has been registered
        /// </summary>
        /// <param name="SCPDendpoint"></param>
        /// <param name="RESTendpoint"></param>
        public override void IoTCatalogueService_RegisterResource(String SCPDendpoint, String RESTendpoint)
        {
            Console.WriteLine("IoTCatalogueService_RegisterResource(" + SCPDendpoint.ToString() + RESTendpoint.ToString() + ")");

            try
            {
                // create all common index getter functions
                // at the moment we do not require that all index creator things are present
                string useogcdatabase = ConfigurationSettings.AppSettings["useogcdatabase"];
                XmlDocument doc = new XmlDocument();
                if (SCPDendpoint != "" && RESTendpoint != "")
                {

                    // add to the base list
                    CheckSCPDPath(SCPDendpoint);
                    doc.Load(SCPDendpoint);
                    string resourceid = "";
                    // get resource id
                    XmlNode node = doc.SelectSingleNode("/*/*/IoT:IoTresourceid", GetIoTNameSpaceManager(doc));
                    if (node != null)
                        resourceid = node.InnerText;

                    // save the scpd and restendpoint
                    string[] endpoints = new string[2];
                    endpoints[0] = SCPDendpoint;
                    endpoints[1] = RESTendpoint;
                    m_manualendpoints.Add(resourceid, endpoints);

                    // create all indexes for this resource
                    XmlNodeList indexnodes = doc.SelectNodes("/*/*/IoT:*", GetIoTNameSpaceManager(doc));

                    // structure to gather all information about a resource
                    string thetype = "";
                    string id = "";
                    string location = "";
                    string postalcode = "";
                    string address = "";
                    string thingid = "";
                    string entitydescription = "";
                    string datastreams = "";
                    string observedproperties = "";
                    string metadata = "";


                    // iterate over all indexnodes and create a index manager for this
                    foreach (XmlNode currenttype in indexnodes)
                    {

                        string theName = currenttype.Name;
                        string theValue = "";

                        if (theName == "type")
                            thetype = currenttype.InnerText;
                        if (theName == "id")
                            id = currenttype.InnerText;
                        if (theName == "location")
                        {
                            XmlNode LocationNode = doc.SelectSingleNode("//IoT:location/IoT:location", GetIoTNameSpaceManager(doc));
                            if (LocationNode != null)
                            {
                                string[] theLocation = new string[2];
                                theValue = LocationNode.InnerText;
                                theLocation = theValue.Split(' ');
                                theValue = theLocation[1] + " " + theLocation[0];
                                location = theValue;
                            }
                        }
                        else
                            theValue = currenttype.InnerText;

                        AddManualIndexValue(theName, resourceid, theValue);

                        // add to global list for checking which resources that are indexed ON ID
                        if (theName == "id")
                        {
                            AddManualIndexValue("entityid", resourceid, theValue);
                        }
                        if (theName == "metadata")
                        {
                            metadata = theValue.Trim();

                            try
                            {
                                
                                Thing currentmetadata = JsonConvert.DeserializeObject<Thing>(theValue);
                           
                                if (currentmetadata != null)
                                {
                                thingid = currentmetadata.id;
                                AddManualIndexValue("thingid", resourceid, currentmetadata.id);
                                var result = currentmetadata.Description;
                                entitydescription = result;
                                if(result != "")
                                    AddManualIndexValue("entitydescription", resourceid, result);

                                // also create a reverse search to allow the geo search to progress faster
                                string datastreamids = "";
                                string obstring = "";
                              foreach (Datastream currentstream in currentmetadata.Datastreams)
                              {
                                    if (datastreamids != "")
                                          datastreamids = datastreamids + "," + currentstream.id;
                                      else
                                          datastreamids = currentstream.id;

                                      AddManualIndexValue("reverseddatastream", currentstream.id, resourceid);

                                      // add global observationproperties
                                      var theprop = currentstream.ObservedProperty;
                                      if (theprop != null)
                                      {
                                          if (obstring != "")
                                              obstring = obstring + "," + theprop.id;
                                          else
                                              obstring = theprop.id;
                                      }

                                  }

                                  datastreams = datastreamids;
                                if(datastreamids != "")
                                        AddManualIndexValue("datastreams", resourceid, datastreamids);

                                  observedproperties = obstring;
                                if(obstring != "")
                                     AddManualIndexValue("observedproperties", resourceid, obstring);

                                  // update metadata in the database if this is a OGC valid thing
                                  try
                                  {
                                      
                                      XmlNode PostalCodeNode = doc.SelectSingleNode("//*[name()='PostalCode']", GetIoTNameSpaceManager(doc));
                                      XmlNode AddressNode = doc.SelectSingleNode("//*[name()='AddressLine']", GetIoTNameSpaceManager(doc));
                                      XmlNode IDNode = doc.SelectSingleNode("//*[name()='id']", GetIoTNameSpaceManager(doc));
                                      string entityid = "";
                                      if (IDNode != null)
                                          entityid = IDNode.InnerText;

                                      if (PostalCodeNode != null)
                                      {
                                       theName = "postalcode";
                                       theValue = PostalCodeNode.InnerText;
                                       postalcode = theValue;
                                       AddManualIndexValue(theName, resourceid, theValue);
                                      }

                                      if (AddressNode != null)
                                      {
                                          theName = "address";
                                          theValue = AddressNode.InnerText;
                                          address = theValue;
                                          AddManualIndexValue(theName, resourceid, theValue);
                                      }


                                      // add these to the OGC metodata data table
                                      try
                                      {

                                          Datastream addressstream = new Datastream();
                                          addressstream.id = entityid + "_address";
                                          addressstream.SetObservedProperty("Address", "http://www.syralio.se/webhybrismeta/wastebindb/wastebin#address", "");
                                          // inline this as a hack around json
                                          address = EncodeJSONXML(address);
                                          addressstream.AddObservation(address, System.DateTime.Now.ToString());
                                          if (currentmetadata.Datastreams == null)
                                              currentmetadata.Datastreams = new List<Datastream>();
                                          currentmetadata.Datastreams.Add(addressstream);


                                          Datastream postalcodestream = new Datastream();
                                          postalcodestream.id = entityid + "_postalcode";
                                          postalcodestream.SetObservedProperty("Postalcode", "http://www.syralio.se/webhybrismeta/wastebindb/wastebin#postalcode", "");
                                          postalcodestream.AddObservation(postalcode, System.DateTime.Now.ToString());   
                                          if (currentmetadata.Datastreams == null)
                                              currentmetadata.Datastreams = new List<Datastream>();
                                          currentmetadata.Datastreams.Add(postalcodestream);
                                      }
                                      catch (Exception dd)
                                      {
                                          string error = dd.Message;
                                          ReportError("Exception creating addresses:" + error);
                                      }

                                      string updated = JsonConvert.SerializeObject(currentmetadata);
                                      UpdateManualIndexValue("metadata", resourceid, updated);

                                  }
                                  catch (Exception de)
                                  {
                                      string error = de.Message;
                                      ReportError("Exception in address parsing:" + error);
                                  }
                              }

                                // update in global thing database
                                if (useogcdatabase == "yes")
                                {
                                    currentmetadata.Save(m_ogcstoragemanager);
                                }
                            }
                            catch (Exception ex)
                            {
                                string error = ex.Message;
                            }
                        }
                    }

                    // add this resource to the database if so indicated
                    if (useogcdatabase == "yes")
                    {
                        AddManualResourceToDB(resourceid, thetype, id, location, postalcode, address, thingid, entitydescription, datastreams, observedproperties, metadata);
                    }

                }
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                OutputToConsole("Failed to register manual resource, scpd:" + SCPDendpoint + " RESTendpoint:" + RESTendpoint + " message:" + ex.Message);
            }

        }

        /// <summary>
        /// get all the resource ids that are catched by the seacrh
        /// </summary>
        /// <returns></returns>
        public List<string[]> GetOGCIoTResourceIds(String path, List<string[]> theQualifiers)
        {
            // path ignored right now

            // loop through theQualifiers and handle those that we still use below for compatibility reasons
            string filter = "";
            List<string[]> foundthings = null;

            foreach (string[] theQualifier in theQualifiers)
            {
                if (theQualifier.Length == 2)
                {
                    if (theQualifier[0] == "filter")
                    {
                        filter = theQualifier[1];
                    }
                }
            }


            // well also split the expression into pieces since due to how our xpath constraints works right now it can only handle
            // up to <x> contraints at one time
            String[] splitconstraints = GetSplitConstraints(filter);

            // check which database implementation to use
            string useogcdatabase = ConfigurationSettings.AppSettings["useogcdatabase"];
            if (useogcdatabase == "yes")
                foundthings = GetIoTResourceIdFromQuery(filter);
            else
            {
                // go through indexes of the resources and combine results
                foundthings = GetIoTResourcesFromIndexes(splitconstraints);
            }

            return foundthings;
        }


        /// <summary>
        /// get all things that are specified by the query
        /// </summary>
        /// <param name="path"></param>
        /// <param name="theQualifiers"></param>
        /// <returns></returns>
        public string GetOGCThings(String path, List<string[]> theQualifiers)
        {
            // path ignored right now

            // select is important to find out what to return
            string selects = "";
            // loop through theQualifiers and handle those that we still use below for compatibility reasons
            foreach (string[] theQualifier in theQualifiers)
            {
                if (theQualifier.Length == 2)
                {
                    if (theQualifier[0] == "xpath")
                    {
                        selects = theQualifier[1];
                    }
                }
            }

            // find which ids that matches the query
            List<string[]> foundthings = null;

            // get list of all things
            foundthings = GetOGCIoTResourceIds(path, theQualifiers) ?? new List<string[]>();

            // update meta data if needed
            // since it can be expensive to update a lot of properties, update them in tow, Location,observationtime,resultvalue

            // clear of old data
            lock (m_datastreamlock)
            {
                m_storageanswers.Clear();
            }

            UpdateMetaDataProperties(foundthings, "");

            // remove resources that do not match the restricted select operator, then return result
            if (selects != "")
            {
                List<string[]> newthings = new List<string[]>();
                foreach (string[] currentthing in foundthings)
                {
                    string theanswer = GetOGCIoTResource(currentthing[0], theQualifiers);
                    if (theanswer != "")
                    {
                        string[] newthing = new string[2];
                        newthing[0] = currentthing[0];
                        newthing[1] = theanswer;
                        newthings.Add(newthing);
                    }
                }
                foundthings = newthings;
            }

            // return result in a JSON OGC aware formatt
            // need to do this to make valid json formated_string

            StringBuilder answer = new StringBuilder("<JSON>{\"Thing\":[", 200000);
            int count = foundthings.Count;
            int counter = 0;
            foreach (string[] currentthing in foundthings)
            {
                // check if it was a valid result
               if(currentthing.Length==2)
               {
                // get result   
                string theanswer = GetOGCIoTResourceAsOGC(currentthing[0]);
                theanswer = theanswer.Trim();

                // add the result
                answer.Append(theanswer);
                counter++;

                // add , betwen all well inside dataset
                if (counter < count)
                    answer.Append(", ");
            }
        }

            // finalize
            answer.Append("]}</JSON>");

            // return result
            return answer.ToString();
        }


        /// <summary>
        /// search the different indexes, this will be really heavy since the index will need to be searched in a serial way
        /// this is a dumb way to do this but since the exising implementation is like this:
        /// the query 2 XPATH queries might return very large lists of things that needs to be narrowed down
        /// instead of finding the location index in the 
        /// how can it be done faster? one limitation is that the IoTresource that are representing Datastreams only supports the query "WHERE x <operator> y" 
        /// </summary>
        /// <returns></returns>
        public List<string[]> GetIoTResourcesFromIndexes(String[] splitconstraints)
        {
            List<string[]> foundthings = null;

            // go through query and find possible indexes
            foreach (string currentconstraint in splitconstraints)
            {
                // create a list of the foundthings
                String[] splitconstraint = new string[3];
                splitconstraint = currentconstraint.Split(new char[] { ' ' }, 3);
                string theProperty = "";
                string theOperator = "";
                string theComparison = "";

                if (splitconstraint.Length == 3)
                {
                    theProperty = splitconstraint[0];
                    theOperator = splitconstraint[1];
                    theComparison = splitconstraint[2];

                    // remove the '
                    theComparison = theComparison.Replace("'", "");

                    // check if we have this index
                    var thedictionary = new Dictionary<string, string>();
                    if (m_manualindex.TryGetValue(theProperty.ToLower(), out thedictionary))
                    {
                        // check which metadata type it is
                        string thetype = "string";
                        if (theOperator == "geo.distance")
                            thetype = "location";

                        // get all resource ids from an index/operator/value pair
                        foundthings = GetIoTResourceIdFromIndexValue(foundthings, theProperty.ToLower(), MapOGCOperatorToXPathOperator(theOperator), theComparison, thetype);
                    }
                }
            }
            return foundthings;
        }
        /// <summary>
        /// get all things that are specified by the query
        /// </summary>
        /// <param name="path"></param>
        /// <param name="theQualifiers"></param>
        /// <returns></returns>
        public string GetOGCLocation(String path, List<string[]> theQualifiers)
        {
            return "";
        }

        /// <summary>
        /// get the datastreams matching the query
        /// </summary>
        /// <param name="path"></param>
        /// <param name="theQualifiers"></param>
        /// <returns></returns>
        public string GetOGCDataStreams(String path, List<string[]> theQualifiers)
        {
            return "";
        }

        /// <summary>
        /// get all featureofinterst that matches the query
        /// </summary>
        /// <param name="path"></param>
        /// <param name="theQualifiers"></param>
        /// <returns></returns>
        public string GetOGCFOI(String path, List<string[]> theQualifiers)
        {
            return "";
        }

        /// <summary>
        /// get all observations that matches the query
        /// </summary>
        /// <param name="path"></param>
        /// <param name="theQualifiers"></param>
        /// <returns></returns>
        public string GetOGCObservations(String path, List<string[]> theQualifiers)
        {
            return "";
        }

        /// <summary>
        /// get all observed properties that matches the query
        /// </summary>
        /// <param name="path"></param>
        /// <param name="theQualifiers"></param>
        /// <returns></returns>
        public string GetOGCObservedProperties(String path, List<string[]> theQualifiers)
        {
            return "";
        }
        #endregion



        /// <summary>
        /// get /ogc/things/<resourceid - get metadata from this resource
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetOGCIoTResourceAsOGC(string value)
        {
            string answer = "";
            var thedictionary = new Dictionary<string, string>();
            if (m_manualindex.TryGetValue("metadata", out thedictionary))
            {
                // get metadata from resource
                string metadata = "";
                if (thedictionary.TryGetValue(value, out metadata))
                    answer = metadata;
            }

            return answer;
        }

        /// <summary>
        /// get /ogc/things/<resourceid - get metadata from this resource
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetOGCIoTResource(string value, List<string[]> theQualifiers)
        {
            string answer = "";

            string[] pathparts;
            if (m_manualendpoints.TryGetValue(value, out pathparts))
            {
                string select = "";
                string xpath = "";
                foreach (string[] theQualifier in theQualifiers)
                {
                    if (theQualifier.Length == 2)
                    {
                        if (theQualifier[0] == "select")
                        {
                            select = theQualifier[1];
                        }
                        if (theQualifier[0] == "xpath")
                        {
                            xpath = theQualifier[1];
                        }
                    }
                }


                
                string RESTendpoint = pathparts[1];
                
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(RESTendpoint);


                    if (xpath != "")
                    {
                        // see if this contraint matches        
                        XmlNode found = doc.SelectSingleNode(xpath, GetIoTNameSpaceManager(doc));

                        // no match, return empty name to indicate match
                        if (found == null)
                            return "";

                    }

                    // return only the attributes requested
                    String[] theSelects = select.Split(',');
                    xpath = "";
                    foreach (string theSelect in theSelects)
                    {
                        if (xpath != "")
                            xpath = xpath + " or ";

                        xpath = xpath + "name()='" + theSelect.Trim() + "'";
                    }
                    xpath = "//*[" + xpath + "]";

                    XmlNodeList found2 = doc.SelectNodes(xpath, GetIoTNameSpaceManager(doc));


                    // reconstruct a XML document with the selected attributes for the result
                    XmlNode node;
                    StringBuilder thereply = new StringBuilder("<thing>", 200000);
                    foreach (var t in found2)
                    {
                        node = (XmlNode)t;
                        thereply.Append(node.OuterXml);
                    }


                    thereply.Append("</thing>");

                    answer = thereply.ToString();

                }
                catch (Exception ex)
                {
                    string error = ex.Message;
                    ReportError("Selecting from " + RESTendpoint + " failed:" + error);
                }
            }

            return answer;
        }


        #region helperfunctions
        /// <summary>
        /// encode strings for JSON
        /// </summary>
        /// <param name="thestring"></param>
        /// <returns></returns>
        public string EncodeJSONXML(string thestring)
        {
            thestring = thestring.Replace("&", "&amp;");
            thestring = thestring.Replace(">", "&gt;");
            thestring = thestring.Replace("<", "&lt;");
            thestring = thestring.Replace("\"", "\\\"");
            thestring = thestring.Replace("'", "\\'");
            thestring = thestring.Replace(">", "&gt;");
            thestring = thestring.Replace("<", "&lt;");
            return thestring;
        }
        #endregion
    }
}
