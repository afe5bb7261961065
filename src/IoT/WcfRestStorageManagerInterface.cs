/*
 * REST contract that exposes IoT entities as a resource tree: IotEntities/{deviceid}, then its
 * properties, then each property's observations, plus each device's events. Most operations take
 * and return a raw WCF Message, so the implementation builds and parses bodies itself. Only the
 * two event operations use typed values.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.Xml.Schema;

namespace IoT
    {
    /// <summary>
    /// Declares these types to the serializer, so they can appear where the contract's own
    /// signatures don't name them.
    /// </summary>
    [ServiceKnownType( typeof( IotStateObservation ) )]
    [ServiceKnownType( typeof( IotEntity ) )]
    [ServiceKnownType( typeof( IotProperty ) )]
    [ServiceKnownType( typeof( IoT.Meta ) )]
    [ServiceContract( Namespace = "http://linksmart.org/IoTEntity/1.0" )]
    public interface WcfRestStorageManagerInterface 
        {
        [WebGet( UriTemplate = "IoTClasses" )]
        Message GetClassCollection( );

        [WebGet( UriTemplate = "IotEntities" )]
        Message GetInstanceCollection( );

        [WebInvoke( Method = "POST", UriTemplate = "IotEntities" )]
        Message CreateInstance( System.ServiceModel.Channels.Message instance);

        [WebGet( UriTemplate = "IotEntities/{deviceid}" )]
        Message GetInstance( string deviceid);

        /// <summary>
        /// Uses the same URI as GetInstance, and the HTTP method picks the operation.
        /// </summary>
        [WebInvoke( Method = "DELETE", UriTemplate = "IotEntities/{deviceid}" )]
        Message DeleteInstance( string deviceid );

        [WebGet( UriTemplate = "IotEntities/{deviceid}/properties" )]
        Message GetPropertyCollection( string deviceid );

        [WebGet( UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}" )]
        Message GetProperty( string deviceid, string propertyid );

        [WebInvoke( Method = "DELETE", UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}" )]
        Message DeleteProperty( string deviceid, string propertyid );

        [WebGet( UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}/observations" )]
        Message GetObservations( string deviceid, string propertyid );

        [WebGet( UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}/observations/latest" )]
        Message GetLatestObservation( string deviceid, string propertyid );

        /// <summary>
        /// This is a POST on the GetObservations path. The observation comes from the request body,
        /// since it is not in the template.
        /// </summary>
        [WebInvoke( Method = "POST", UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}/observations" )]
        Message AddObservation( string deviceid, string propertyid, IotStateObservation observation );

        /// <summary>
        /// Takes the event from the body and returns an IotEventItem. GetEvents lists a device's
        /// events on the same path with GET.
        /// </summary>
        [WebInvoke( Method="POST", UriTemplate="IotEntities/{deviceid}/events" )]
        IotEventItem SaveEvent( string deviceid, IotEventItem eventItem );

        [WebGet( UriTemplate="IotEntities/{deviceid}/events" )]
        List<IotEventItem> GetEvents( string deviceid);

        }
    }
