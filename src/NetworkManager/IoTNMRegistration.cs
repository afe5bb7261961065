using System;
using System.Linq;
using System.Threading;

namespace NetworkManager
{
    /// <summary>
    /// Starts NM registration in an own thread, monitors NM if running and registers again if restarted.
    /// </summary>
    public class IoTNMRegistration
    {
        
        /// <summary>
        /// Virtual address string from the last successful registration; null before registering
        /// and after unregistering.
        /// </summary>
        public string HID
        {
            get { return _HID; }
        }

        /// <summary>
        /// Value of the first attribute whose key is exactly "DESCRIPTION", or null. The monitor
        /// looks up the registration by this value.
        /// </summary>
        public string Description
        {
            get
            {
                foreach (var item in Attributes)
                    if (item.key == "DESCRIPTION")
                        return item.value;
                return null;
            }
        }

        private string _HID;
        public string PID { get { return _PID; } } // service description
        public string _PID;
        public NetworkManager20WebReference.Part[] _Attributes;
        public NetworkManager20WebReference.Part[] Attributes { get { return _Attributes; } }

        public string _EndPoint;
        public string EndPoint { get { return _EndPoint; } } // service SOAP endpoint

        public string Protocol { get { return _Protocol; } } // service protocol

        /// <summary>
        /// Default backbone protocol; the three-argument constructor replaces it.
        /// </summary>
        private string _Protocol = "eu.linksmart.network.backbone.impl.soap.BackboneSOAPImpl";


        /// <summary>
        /// Set by register/unregister and cleared by the monitor when the manager no longer lists
        /// this service; the monitor re-registers whenever it is false.
        /// </summary>
        bool isRegistered = false;
        Thread monitorThread = null;

        NetworkManager20WebReference.Registration nmReg = null;

        public IoTNMRegistration(string EndPoint, NetworkManager20WebReference.Part[] Attributes)
        {
            this._EndPoint = EndPoint;
            this._Attributes = Attributes;
        }

        public IoTNMRegistration(string endPoint, NetworkManager20WebReference.Part[] Attributes, string Protocol)
        {
            this._EndPoint = endPoint;
            this._Attributes = Attributes;
            this._Protocol = Protocol;
        }


        public delegate void NewVirtualAddress(string oldVA, string newVA);
        /// <summary>
        /// Deregister IoT device at network manager. The IoT device is removed form the NM and will not
        /// be considered in future calls to getService().
        /// </summary>
        /// <returns>Registration successfull or not.</returns>
        public bool UnregisterService()
        {
            // The monitor is stopped first, or its next round would register the service again.
            StopMonitoring();
            try
            {
                NetworkManager20WebReference.NetworkManager nmService = new NetworkManager20WebReference.NetworkManager();
                nmService.removeService(nmReg.virtualAddress);
                Console.WriteLine("Unegistered end point:{0} at NM2.0: {1}", EndPoint, nmReg.virtualAddressAsString);
                this._HID = null;
                isRegistered = false;
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed to Unegistered end point:{0} at NM2.0: {1}", EndPoint, e.Message);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Register IoT service at network manager.
        /// </summary>
        /// <returns>Registration successfull or not.</returns>
        public bool RegisterServiceOnce()
        {
            try
            {
                NetworkManager20WebReference.NetworkManager nmService = new NetworkManager20WebReference.NetworkManager();
                // Each call creates a new registration and overwrites nmReg, so an earlier
                // registration is no longer tracked here.
                nmReg = nmService.registerService(Attributes, EndPoint, Protocol);
                Console.WriteLine("Registered end point:{0} at NM2.0: {1}", EndPoint, nmReg.virtualAddressAsString);
                this._HID = nmReg.virtualAddressAsString;
                isRegistered = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed to register end point:{0} at NM2.0: {1}", EndPoint, e.Message);
                return false;
            }


            

            return true;
        }



        /// <summary>
        /// Register the IoT service at NM. Create an own thread that checks if the NM is running in itervals. When the NM is not
        /// responing it tries to register again.
        /// </summary>
        public bool RegistererServiceAndStartMonitoring()
        {

            bool registered = RegisterServiceOnce();

            // create a thread that monitors the NM and registers the service if not present at the NM
            ThreadStart ts = new ThreadStart(this.RunMonitor);
            monitorThread = new Thread(ts);
            monitorThread.Start();

            return registered;
        }


        /// <summary>
        /// Blocks until the monitor thread ends. Calling it again after it has stopped is harmless,
        /// but monitorThread is never reset.
        /// </summary>
        public bool StopMonitoring()
        {
            if (monitorThread != null)
            {
                monitorThread.Abort();
                monitorThread.Join();
            }
            return true;
        }

        /// <summary>
        /// Polls once a minute until aborted. Per-cycle exceptions are swallowed so one failed
        /// check or registration does not end the loop.
        /// </summary>
        void RunMonitor()
        {
            try
            {
                while (true)
                {
                    try
                    {
                        this.CheckNetworkmanager();
                        if (!isRegistered)
                            RegisterServiceOnce();
                    }
                    catch (Exception)
                    {
                    }

                    System.Threading.Thread.Sleep(60000);
                }
            }
            catch (ThreadAbortException)
            {

            }
        }


        /// <summary>
        /// Only queries the manager while registered. An empty lookup result is read as a manager
        /// restart, while an unreachable manager leaves isRegistered true, so no re-registration is
        /// tried until the manager answers again. Always returns true.
        /// </summary>
        private bool CheckNetworkmanager()
        {
            try
            {

                if (this.isRegistered)
                {
                    try
                    {
                        NetworkManager20WebReference.NetworkManager nmService = new NetworkManager20WebReference.NetworkManager();
                        // Keeps one probe short inside the minute-long polling interval.
                        nmService.Timeout = 5000; // 5 sec

                        NetworkManager20WebReference.Registration[] registrations = nmService.getServiceByDescription(Description);
                        if (registrations.Count() < 1)
                        {
                            this.isRegistered = false;
                            Console.WriteLine("Network Manager has been restarted.");
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Network Manager not avaliable: {0}", e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Network Manager monitoring: " + e.Message);
            }

            return true;
        }
    }
}
