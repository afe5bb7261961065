/*
 * Wraps a deserialized IoT entity and reads live data for it over REST. The REST endpoint is found
 * by asking a new network manager from the factory for the entity's PID with ".REST" appended; an
 * HTTP GET asking for XML is then deserialized. GetEntityProxy builds a proxy from the entity
 * document at that base endpoint, and GetCurrentProperty reads one property below it, falling back
 * to the cached copy only when deserialization yields null.
 */
using LinkSmart;
using System;
using System.Linq;
using System.Net;
using System.IO;

namespace NetworkManager
{
    public class IotEntityProxy
    {
        IoT.IotEntity entity;

        public IotEntityProxy(IoT.IotEntity entity)
        {
            this.entity = entity;
        }

        public IoT.IotProperty GetCurrentProperty(string id)
        {
            // Cached property with the matching Id, or null if none matches; it is returned only
            // when the remote read deserializes to null.
            IoT.IotProperty res = entity.Properties.Where(p => p.Id.Equals(id)).FirstOrDefault();

            IIoTNetworkManager nm = NetworkManagerFactory.GetNetworkManager();
            // Example: Pid "abc" is looked up as description "abc.REST", and the request then goes
            // to that endpoint plus "/properties/" plus id.
            string endpoint = nm.GetEndpointForDescription(entity.Pid + ".REST");

            var httpWebRequest = WebRequest.Create(endpoint + "/properties/" + id) as HttpWebRequest;
            httpWebRequest.Accept = "text/xml";
            var response = httpWebRequest.GetResponse() as HttpWebResponse;

            IoT.IotProperty value = IoT.IotEntity.DeserializeXmlStream<IoT.IotProperty>(response.GetResponseStream());
            // Closed only after deserialization has read the stream; an exception thrown by
            // GetResponse is not caught here.
            response.Close();

            if (null != value)
            {
                res = value;
            }
             
            return res;
        }
        /// <summary>
        /// Fetches the whole entity from the base endpoint of "pid.REST"; returns null when the XML
        /// deserializes to null, and network errors propagate to the caller.
        /// </summary>
        public static IotEntityProxy GetEntityProxy(string pid)
        {
            IotEntityProxy res = null;

            IIoTNetworkManager nm = NetworkManagerFactory.GetNetworkManager();
            string endpoint = nm.GetEndpointForDescription(pid + ".REST");

            var httpWebRequest = WebRequest.Create(endpoint) as HttpWebRequest;
            httpWebRequest.Accept = "text/xml";
            var response = httpWebRequest.GetResponse() as HttpWebResponse;

            IoT.IotEntity value = IoT.IotEntity.DeserializeXmlStream<IoT.IotEntity>(response.GetResponseStream());
            response.Close();

            if (null != value)
            {
                res = new IotEntityProxy(value);
            }
            return res;
        }

    }
}
