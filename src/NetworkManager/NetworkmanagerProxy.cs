/*
 * Talks to the network manager through its 2.0 SOAP client: registers a description with an
 * address, looks up registrations by description, and removes them. Lookups turn the first
 * matching virtual address into a local SOAP tunneling URL by filling the endpoint template. A
 * successful RegisterAtNetworkManager stores Registration and sets IsRegisteredAtNetworkManager,
 * which deregistration and duplicate removal then read, so registration must succeed first on the
 * same instance. Most methods log failures to the console instead of throwing, and when the
 * version setting is not "2.0" most of them do nothing or fall back to an empty virtual address.
 */
using LinkSmart;
using NetworkManager.NetworkManager20ServiceReference;
using NetworkManager.NetworkManager20WebReference;
using System;
using System.Linq;
using System.Timers;


namespace NetworkManager
{
    public class NetworkManagerProxy
    {
        private string SoapTunnelingEndpoint = NetworkManager.Properties.Settings.Default.SOAPTunnelingEndpointTemplate ?? "http://127.0.0.1:8082/SOAPTunneling/0/{0}/0/";

        private Timer m_timer = null;
        private string _hid = string.Empty;
        private string _address = string.Empty;

        /// <summary>
        /// Set true by a successful registration; cleared by a successful removal or when
        /// CheckNetworkmanager finds no match or cannot reach the manager.
        /// </summary>
        public bool IsRegisteredAtNetworkManager = false;

        public string Hid
        {
            get { return _hid; }
            set { _hid = value; }
        }

        public string Address
        {
            get { return _address; }
            // Every assignment raises AddressChanged, even when the value is unchanged.
            set
            {
                _address = value;
                this.OnAddressChange(new EmAddressEventArgs { WsEndpoint = value });
            }
        }

        private void OnAddressChange(EmAddressEventArgs e)
        {
            // Handlers receive a null sender; the new address is carried only in WsEndpoint.
            if (AddressChanged != null)
                this.AddressChanged(null, e);
        }

        public event EventHandler<EmAddressEventArgs> AddressChanged;
        public string GetNetworkManagerLocalEndpointForHid(string hid)
        {
            return string.Format(SoapTunnelingEndpoint, hid);
        }

        public class EmAddressEventArgs : EventArgs
        {
            public string WsEndpoint;
        }

        /// <summary>
        /// Returns an empty string only when the lookup throws; no match, or a version other than
        /// "2.0", still returns the template filled with an empty hid.
        /// </summary>
        public string GetNetworkManagerLocalEndpointForDescription(string description)
        {
            string localAddress = string.Empty;

            try
            {
                if (NetworkManager.Properties.Settings.Default.NetworkManagerVersion.Equals("2.0"))
                {
                    NetworkManager20ServiceReference.NetworkManagerPortTypeClient nm_2_0 = new NetworkManagerPortTypeClient();
                    NetworkManager20ServiceReference.Registration[] result = nm_2_0.getServiceByDescription(description);
                    // The result is already a materialized array, so closing the client before
                    // reading it is fine.
                    nm_2_0.Close();
                    // When several registrations share the description, only the first one
                    // returned is used.
                    localAddress = GetNetworkManagerLocalEndpointForHid(result != null && result.Count() > 0 ? result[0].virtualAddressAsString : string.Empty);
                }
                else
                {
                    localAddress = GetNetworkManagerLocalEndpointForHid(string.Empty);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Subscription description->hid lookup at Network Manager failed: {0}", e.Message);
            }

            return localAddress;
        }
        //GetService from description
        public string GetServiceByAttributes(string description)
        {
            // The 2.0 path is the same as in GetNetworkManagerLocalEndpointForDescription.
            string localAddress = string.Empty;

            try
            {
                if (NetworkManager.Properties.Settings.Default.NetworkManagerVersion.Equals("2.0"))
                {
                    NetworkManager20ServiceReference.NetworkManagerPortTypeClient nm_2_0 = new NetworkManagerPortTypeClient();
                    NetworkManager20ServiceReference.Registration[] result = nm_2_0.getServiceByDescription(description);
                    nm_2_0.Close();
                    localAddress = GetNetworkManagerLocalEndpointForHid(result != null && result.Count() > 0 ? result[0].virtualAddressAsString : string.Empty);
                }
                else
                {
                    string hid = string.Empty;

                    string[] hids = new string[4];
                    // The new array holds four nulls, so hid becomes null, and string.Format
                    // renders null as empty, giving the same URL as the empty-hid case.
                    hid = hids != null && hids.Count() > 0 ? hids.FirstOrDefault() : string.Empty;

                    localAddress = GetNetworkManagerLocalEndpointForHid(hid);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Subscription description->hid lookup at Network Manager failed: {0}", e.Message);
            }

            return localAddress;
        }

        /// <summary>
        /// Removes every registration found for the description except this proxy's own, compared
        /// by virtualAddressAsString, so Registration must already be set. A failure of the lookup
        /// itself is not caught here; failures for a single item are logged and the loop moves on.
        /// </summary>
        public void DeregisterOtherDescriptionsAtNetworkManager()
        {
            Console.WriteLine("Removing other registered HIDs for {0} at Network Manager", "MY_PID_HERE");

            if (NetworkManager.Properties.Settings.Default.NetworkManagerVersion.Equals("2.0"))
            {
                NetworkManager20ServiceReference.NetworkManagerPortTypeClient nm_2_0 = new NetworkManagerPortTypeClient();
                NetworkManager20ServiceReference.Registration[] result = nm_2_0.getServiceByDescription("MY_PID_HERE");

                foreach (NetworkManager20ServiceReference.Registration hidReg in result)
                {
                    try
                    {
                        if (!hidReg.virtualAddressAsString.Equals(this.Registration.virtualAddressAsString))
                        {
                            nm_2_0.removeService(hidReg.virtualAddress);
                            Console.WriteLine("VirtualAddress removed: {0}", hidReg.virtualAddressAsString);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Deregister VirtualAddress at Network Manager failed: {0}", e.Message);
                    }
                }
                // Closed once, after all removals have been attempted.
                nm_2_0.Close();
            }
        }


        public void DeregisterAtNetworkManager(string HID)
        {
                
            // Passes straight through; the removal targets the Registration stored by this
            // instance.
            DeregisterHidAtNetworkManager(HID);
        }

        //Unregister from NM

        private void DeregisterHidAtNetworkManager(string hid)
        {
            try
            {
                // Does nothing unless IsRegisteredAtNetworkManager is true, which a successful
                // RegisterAtNetworkManager sets.
                if (this.IsRegisteredAtNetworkManager)
                {
                    if (NetworkManager.Properties.Settings.Default.NetworkManagerVersion.Equals("2.0"))
                    {
                        NetworkManager20ServiceReference.NetworkManagerPortTypeClient nm_2_0 = new NetworkManagerPortTypeClient();

                        try
                        {
                            // Removes the address stored at registration; the flag is reset only
                            // if this call succeeds, so a failed removal leaves the instance
                            // registered and it can be tried again.
                            nm_2_0.removeService(this.Registration.virtualAddress);
                            nm_2_0.Close();
                            this.IsRegisteredAtNetworkManager = false;
                            Console.WriteLine("VirtualAddress removed: {0}", this.Registration.virtualAddressAsString);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Deregister VirtualAddress at Network Manager failed: {0}", e.Message);
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Deregister HID at Network Manager failed: {0}", ex.Message);
            }
        }


        /// <summary>
        /// Registers two attributes, DESCRIPTION set to pid and IotDevice set to "1.0", with the
        /// SOAP backbone protocol. Returns the new virtual address string, or null when the version
        /// is not "2.0" or the call throws. A later success overwrites Registration.
        /// </summary>
        public string RegisterAtNetworkManager(string pid, string address)
        {
            try
            {
                if (NetworkManager.Properties.Settings.Default.NetworkManagerVersion.Equals("2.0"))
                {

                    NetworkManager20ServiceReference.NetworkManagerPortTypeClient nm_2_0 = new NetworkManagerPortTypeClient();
                    NetworkManager20ServiceReference.Part part = new NetworkManager20ServiceReference.Part();
                    part.key = "DESCRIPTION";
                    part.value = pid;

                    NetworkManager20ServiceReference.Part devicePart = new NetworkManager20ServiceReference.Part();
                    devicePart.key = "IotDevice";
                    devicePart.value = "1.0";

                    // Attribute order is description first, then device marker.
                    NetworkManager20ServiceReference.Part[] parts = new NetworkManager20ServiceReference.Part[2];

                    parts[0] = part;
                    parts[1] = devicePart;

                    // Same protocol string that IoTNMRegistration uses as its default Protocol.
                    this.Registration = nm_2_0.registerService(parts, address, "eu.linksmart.network.backbone.impl.soap.BackboneSOAPImpl");
                    nm_2_0.Close();
                    Console.WriteLine("Registered at NM2.0: {0}", this.Registration.virtualAddressAsString);
                    this.IsRegisteredAtNetworkManager = true;
                    return this.Registration.virtualAddressAsString;
                }
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine("Register at Network Manager failed: {0}", e.Message);
                return null;
            }
        }

        private void StartNetworkManagerMonitoring()
        {
            // Writes a start message and does nothing else.
            Console.WriteLine("Network Manager monitoring process started.");
        }

        /// <summary>
        /// Asks for registrations matching the literal description and clears
        /// IsRegisteredAtNetworkManager when none come back or the call throws. It only clears the
        /// flag and logs; no registration call is made here.
        /// </summary>
        private void CheckNetworkmanager(object obj)
        {
            try
            {
                try
                {
                    if (NetworkManager.Properties.Settings.Default.NetworkManagerVersion.Equals("2.0"))
                    {
                        NetworkManager20ServiceReference.NetworkManagerPortTypeClient nm_2_0 = new NetworkManagerPortTypeClient();

                        NetworkManager20ServiceReference.Registration[] result = nm_2_0.getServiceByDescription("MY_PID_HERE");
                        nm_2_0.Close();

                        // A null result would make Count() throw, which the inner catch also
                        // treats as the manager being unavailable.
                        if (result.Count() < 1)
                        {
                            this.IsRegisteredAtNetworkManager = false;

                            Console.WriteLine("Network Manager has been restarted.");

                            Console.WriteLine("Trying to register at Network Manager.");
                        }
                    }
                }
                catch (Exception e)
                {
                    this.IsRegisteredAtNetworkManager = false;
                    Console.WriteLine("Network Manager not avaliable: {0}", e.Message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Network Manager monitoring: " + e.Message);
            }
        }

        /// <summary>
        /// Written by RegisterAtNetworkManager; read by deregistration and duplicate removal, which
        /// both depend on it being non-null.
        /// </summary>
        public NetworkManager.NetworkManager20ServiceReference.Registration Registration { get; set; }


        internal string RegisterDescriptionAtNetworkManager(string description, string localAddress)
        {
            
            // Internal entry used by NetworkManagerImplementation.RegisterWithDescription; the
            // description becomes the DESCRIPTION attribute.
            return RegisterAtNetworkManager(description, localAddress);
        }
    }
}
