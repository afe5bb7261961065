using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

namespace IoT
    {
    /// <summary>
    /// SOAP client for the remote storage contract over basic HTTP, which also sends property
    /// observations to the same endpoint as a data target.
    /// </summary>
    public class RemoteStorageManagerProxy : IRemoteStorageManager, IDataTarget
		{
        private string endpoint;
        IRemoteStorageManager channel;

        public string Endpoint {
            get { return endpoint; }
        }

	    public RemoteStorageManagerProxy( string endpoint )
            {
	        this.endpoint = endpoint;
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.Name = "BasicHttpBinding_IRemoteStorageManager";
            // Any endpoint containing "https:" switches to transport security, and the name is set
            // again because the new binding replaces the first one.
            if (this.endpoint.ToLower().Contains("https:"))
                {
                binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                binding.Name = "BasicHttpBinding_IRemoteStorageManager";
                var binding2 = new WSHttpBinding(SecurityMode.Transport);
                }
            this.channel = ChannelFactory< IRemoteStorageManager >.CreateChannel( binding, new EndpointAddress( endpoint ) );
            // The scope makes this channel's context current, so the header property set below
            // applies to the outgoing calls on this thread.
            OperationContextScope scope = new OperationContextScope((IContextChannel)this.channel);
            var reqHeaderProperties = new HttpRequestMessageProperty();
            try {

               if ( !string.IsNullOrEmpty( StorageManager.Properties.Settings.Default.HttpHeaders ) ) 
                   {
                    // HttpHeaders is a semicolon list of name=value pairs, and empty entries are
                    // dropped.
                    string[] headerArray = StorageManager.Properties.Settings.Default.HttpHeaders.Split( new string[ ] { ";" }, StringSplitOptions.RemoveEmptyEntries );
                    if ( headerArray != null )
                        {
                        foreach ( var header in headerArray )
                            {
                            var keynValue = header.Split( new string[ ] { "=" }, StringSplitOptions.RemoveEmptyEntries );
                            // An entry without a value throws here, and the catch below logs it
                            // and skips the remaining entries while keeping the headers already
                            // added.
                            reqHeaderProperties.Headers.Add( keynValue[ 0 ], keynValue[ 1 ] );
                            }
                        }
                    }
                } catch ( Exception httpException ) {
                Console.WriteLine( "Remote Storagre Manger HTTP Header: " + httpException.ToRecursiveErrorString( ) );
                }
            // This is set even when parsing failed, and then it carries only the headers added so
            // far.
            OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = reqHeaderProperties;
	        }


        #region IRemoteStorageManager Members


        public List<IotEntity> Query(DeviceQuery query)
            {
            BasicHttpBinding binding = new BasicHttpBinding();
            return this.channel.Query(query);
            }

        public void Store(IotEntity state)
            {
            BasicHttpBinding binding = new BasicHttpBinding();
            this.channel.Store(state);
            }

        public void StoreEvent(IotEventItem eventItem)
            {
            throw new NotImplementedException();
            }

        public List<IotEventItem> QueryEvent(EventQuery query)
            {
            throw new NotImplementedException();
            }

        public void Delete(IotEntity state)
            {
            throw new NotImplementedException();
            }

        #endregion

        public void DeleteObservations(IoTStateObservationsQuery query)
            {
            this.channel.DeleteObservations(query);
            }

        public void StoreObservations(IotEntity state)
            {
            // Observations are forwarded as an ordinary Store of the entity.
            this.channel.Store(state);
            }

        public void StorePropertyObservations(string propertyId, IotStateObservation[] observations)
            {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.Name = "BasicHttpBinding_IRemoteStorageManager";

            // A new IDataTarget channel is built for each call on a plain basic HTTP binding,
            // whatever the endpoint scheme.
            IDataTarget channel = ChannelFactory<IDataTarget>.CreateChannel(binding, new EndpointAddress(this.endpoint));
            channel.StorePropertyObservations(propertyId, observations);
            }


        }
    }
