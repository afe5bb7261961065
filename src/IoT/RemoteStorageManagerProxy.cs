/*
 * Client for a remote IRemoteStorageManager service over basic HTTP, which also serves as an
 * IDataTarget. The constructor picks the binding from the endpoint, opens one shared channel and
 * reads extra HTTP headers from settings. Every forwarded call then wraps itself in HeaderScope,
 * so those headers go out with the request. StorePropertyObservations differs by opening a
 * short-lived IDataTarget channel per call instead of using the shared one. Dispose aborts the
 * shared channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

namespace IoT
    {
    public class RemoteStorageManagerProxy : IRemoteStorageManager, IDataTarget, IDisposable
		{
        private string endpoint;
        IRemoteStorageManager channel;
        BasicHttpBinding binding;
        /// <summary>
        /// One header set is built in the constructor and attached to every outgoing call, through
        /// either channel.
        /// </summary>
        HttpRequestMessageProperty reqHeaderProperties = new HttpRequestMessageProperty();

        public string Endpoint {
            get { return endpoint; }
        }

	    public RemoteStorageManagerProxy( string endpoint )
            {
	        this.endpoint = endpoint;
            binding = new BasicHttpBinding();
            binding.Name = "BasicHttpBinding_IRemoteStorageManager";
            // The test ignores case and looks for "https:" anywhere in the address. On a match,
            // the binding is replaced by one with transport security under the same name.
            if (this.endpoint.ToLower().Contains("https:"))
                {
                binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                binding.Name = "BasicHttpBinding_IRemoteStorageManager";
                }
            // The shared channel is built once on the chosen binding and is used by every call
            // except StorePropertyObservations.
            this.channel = ChannelFactory< IRemoteStorageManager >.CreateChannel( binding, new EndpointAddress( endpoint ) );
            try {

               if ( !string.IsNullOrEmpty( StorageManager.Properties.Settings.Default.HttpHeaders ) ) 
                   {
                    // The setting holds key=value pairs split on ';', with empty entries dropped,
                    // so "a=1;b=2;" adds headers a: 1 and b: 2.
                    string[] headerArray = StorageManager.Properties.Settings.Default.HttpHeaders.Split( new string[ ] { ";" }, StringSplitOptions.RemoveEmptyEntries );
                    if ( headerArray != null )
                        {
                        foreach ( var header in headerArray )
                            {
                            // An entry with no value, such as "a=", splits to one element, so
                            // indexing [1] throws and the catch ends parsing. Any '=' parts past
                            // the second are ignored.
                            var keynValue = header.Split( new string[ ] { "=" }, StringSplitOptions.RemoveEmptyEntries );
                            reqHeaderProperties.Headers.Add( keynValue[ 0 ], keynValue[ 1 ] );
                            }
                        }
                    }
                } catch ( Exception httpException ) {
                Console.WriteLine( "Remote Storagre Manger HTTP Header: " + httpException.ToRecursiveErrorString( ) );
                }
	        }

        // Each call opens its own scope on its channel (this proxy's unless another is given), so
        // the header property set here goes with the call on whatever thread it runs. It is set
        // even when parsing failed, and then it carries only the headers added so far.
        OperationContextScope HeaderScope(IContextChannel channel = null)
            {
            OperationContextScope scope = new OperationContextScope(channel ?? (IContextChannel)this.channel);
            OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = reqHeaderProperties;
            return scope;
            }

        /// <summary>
        /// Abort closes the shared channel at once without a graceful close, and calls made after
        /// this fail.
        /// </summary>
        public void Dispose()
            {
            ((IClientChannel)this.channel).Abort();
            }


        #region IRemoteStorageManager Members


        public List<IotEntity> Query(DeviceQuery query)
            {
            using (HeaderScope())
                return this.channel.Query(query);
            }

        public void Store(IotEntity state)
            {
            using (HeaderScope())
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
            using (HeaderScope())
                this.channel.DeleteObservations(query);
            }

        public void StoreObservations(IotEntity state)
            {
            // Sends the state through the remote Store operation; there is no separate observation
            // operation on this channel.
            using (HeaderScope())
                this.channel.Store(state);
            }

        public void StorePropertyObservations(string propertyId, IotStateObservation[] observations)
            {
            // A new IDataTarget channel is built for each call on the constructor's binding, so
            // https gets transport security, carries the headers in its own scope, and is released
            // after the call.
            IDataTarget channel = ChannelFactory<IDataTarget>.CreateChannel(this.binding, new EndpointAddress(this.endpoint));
            try
                {
                using (HeaderScope((IContextChannel)channel))
                    channel.StorePropertyObservations(propertyId, observations);
                }
            finally
                {
                ((IClientChannel)channel).Abort();
                }
            }


        }
    }
