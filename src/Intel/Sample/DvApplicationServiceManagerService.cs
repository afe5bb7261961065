/*
 * Exposes a UPnP service with eight query actions and seventeen string state variables, split
 * between a public wrapper and a private nested host. The host builds the UPnPService and
 * registers every variable and action. It answers each incoming action by calling the wrapper's
 * matching External_ delegate when one is assigned, or otherwise its Sink_ delegate. The wrapper's
 * constructor points each Sink_ delegate at a default handler that throws UPnPCustomException 800.
 * That constructor works in a fixed order: create the host, subscribe to each variable's
 * OnModified, then fill the Sink_ fields. Typed properties, moderation accessors and removal
 * methods all reach the live service through the host by variable or action name.
 */
using System;
using OpenSource.UPnP;

namespace Intel.Sample
{
    /// <summary>
    /// UPnP device-side implementation of the application service manager service.
    /// </summary>
    public class DvApplicationServiceManagerService : IUPnPService
    {
        /// <summary>
        /// The service type that BuildUPnPService registers.
        /// </summary>
        public static string URN = "urn:schemas-upnp-org:service:applicationservicemanagerservice::1";

        /// <summary>
        /// Handlers receive only the wrapper, not the new value, so a subscriber reads the value
        /// back through the property of the same name.
        /// </summary>
        public delegate void OnStateVariableModifiedHandler(DvApplicationServiceManagerService sender);

        /// <summary>
        /// Each delegate type mirrors one action's signature: string inputs in, one string result
        /// out. The External_ fields and the host's Sink_ fields both use these types. Changing an
        /// action's arguments therefore means changing its delegate, its default handler, its host
        /// method and its associations in BuildUPnPService together.
        /// </summary>
        public delegate string Delegate_GetActions(string actionxpath);
        public delegate string Delegate_GetResources(string serviceid);
        public delegate string Delegate_GetServicesAtEndpoint(string endpoint);
        public delegate string Delegate_GetServicesAtGateway(string gateway);
        public delegate string Delegate_GetServicesForDevices(string devicexpath);
        /// <summary>
        /// The only action with two inputs; every hop forwards them in the same order, IoTProperty
        /// first, then UsageType.
        /// </summary>
        public delegate string Delegate_GetServicesForIoTProperty(string IoTProperty, string UsageType);
        public delegate string Delegate_GetServicesForResources(string resourcexpath);
        public delegate string Delegate_GetServicesXPath(string xpath);

        /// <summary>
        /// The single host that owns the UPnPService. Every property, moderation setting, removal
        /// and event hook in this class goes through it, so the constructor assigns it before doing
        /// anything else.
        /// </summary>
        private _DvApplicationServiceManagerService _S;

        /// <summary>
        /// Optional overrides, one per action. Assigning one makes the host route that action here
        /// instead of to the throwing default handler; null, the initial value, keeps the default.
        /// The host checks the field on every call, so a delegate can be assigned or cleared while
        /// the service is running.
        /// </summary>
        public Delegate_GetActions External_GetActions = null;
        public Delegate_GetResources External_GetResources = null;
        public Delegate_GetServicesAtEndpoint External_GetServicesAtEndpoint = null;
        public Delegate_GetServicesAtGateway External_GetServicesAtGateway = null;
        public Delegate_GetServicesForDevices External_GetServicesForDevices = null;
        public Delegate_GetServicesForIoTProperty External_GetServicesForIoTProperty = null;
        public Delegate_GetServicesForResources External_GetServicesForResources = null;
        public Delegate_GetServicesXPath External_GetServicesXPath = null;

        /// <summary>
        /// Parses the built service's version string to a double; BuildUPnPService creates the
        /// service with 1d as its version number.
        /// </summary>
        public double VERSION
        {
            get { return double.Parse(_S.GetUPnPService().Version); }
        }

        #region State variable events
        /// <summary>
        /// One event per state variable, each raised by the private sink that the constructor
        /// subscribes to that variable's OnModified.
        /// </summary>
        public event OnStateVariableModifiedHandler OnStateVariableModified_EndpointServices;
        public event OnStateVariableModifiedHandler OnStateVariableModified_Endpoint;
        public event OnStateVariableModifiedHandler OnStateVariableModified_IoTPropertyServices;
        public event OnStateVariableModifiedHandler OnStateVariableModified_ResourceServices;
        public event OnStateVariableModifiedHandler OnStateVariableModified_ActionDevices;
        public event OnStateVariableModifiedHandler OnStateVariableModified_Resource;
        public event OnStateVariableModifiedHandler OnStateVariableModified_XPathServices;
        public event OnStateVariableModifiedHandler OnStateVariableModified_IoTProperty;
        public event OnStateVariableModifiedHandler OnStateVariableModified_DeviceServices;
        public event OnStateVariableModifiedHandler OnStateVariableModified_GatewayServices;
        public event OnStateVariableModifiedHandler OnStateVariableModified_ServiceResources;
        public event OnStateVariableModifiedHandler OnStateVariableModified_Actions;
        public event OnStateVariableModifiedHandler OnStateVariableModified_device;
        public event OnStateVariableModifiedHandler OnStateVariableModified_UsageType;
        public event OnStateVariableModifiedHandler OnStateVariableModified_Servicequery;
        public event OnStateVariableModifiedHandler OnStateVariableModified_Gateway;
        public event OnStateVariableModifiedHandler OnStateVariableModified_ResourcesServiceId;
        #endregion

        #region State variables
        /// <summary>
        /// Each property reads or writes the variable of the same name through the host. The getter
        /// casts to string, which matches the string type every variable is given in
        /// BuildUPnPService. The name here must match the one there exactly, including case.
        /// </summary>
        public string EndpointServices
        {
            get { return (string)_S.GetStateVariable("EndpointServices"); }
            set { _S.SetStateVariable("EndpointServices", value); }
        }
        public string Endpoint
        {
            get { return (string)_S.GetStateVariable("Endpoint"); }
            set { _S.SetStateVariable("Endpoint", value); }
        }
        public string IoTPropertyServices
        {
            get { return (string)_S.GetStateVariable("IoTPropertyServices"); }
            set { _S.SetStateVariable("IoTPropertyServices", value); }
        }
        public string ResourceServices
        {
            get { return (string)_S.GetStateVariable("ResourceServices"); }
            set { _S.SetStateVariable("ResourceServices", value); }
        }
        public string ActionDevices
        {
            get { return (string)_S.GetStateVariable("ActionDevices"); }
            set { _S.SetStateVariable("ActionDevices", value); }
        }
        public string Resource
        {
            get { return (string)_S.GetStateVariable("Resource"); }
            set { _S.SetStateVariable("Resource", value); }
        }
        public string XPathServices
        {
            get { return (string)_S.GetStateVariable("XPathServices"); }
            set { _S.SetStateVariable("XPathServices", value); }
        }
        public string IoTProperty
        {
            get { return (string)_S.GetStateVariable("IoTProperty"); }
            set { _S.SetStateVariable("IoTProperty", value); }
        }
        public string DeviceServices
        {
            get { return (string)_S.GetStateVariable("DeviceServices"); }
            set { _S.SetStateVariable("DeviceServices", value); }
        }
        public string GatewayServices
        {
            get { return (string)_S.GetStateVariable("GatewayServices"); }
            set { _S.SetStateVariable("GatewayServices", value); }
        }
        public string ServiceResources
        {
            get { return (string)_S.GetStateVariable("ServiceResources"); }
            set { _S.SetStateVariable("ServiceResources", value); }
        }
        public string Actions
        {
            get { return (string)_S.GetStateVariable("Actions"); }
            set { _S.SetStateVariable("Actions", value); }
        }
        /// <summary>
        /// This variable name is lowercase both here and in BuildUPnPService, and the two must stay
        /// identical.
        /// </summary>
        public string device
        {
            get { return (string)_S.GetStateVariable("device"); }
            set { _S.SetStateVariable("device", value); }
        }
        public string UsageType
        {
            get { return (string)_S.GetStateVariable("UsageType"); }
            set { _S.SetStateVariable("UsageType", value); }
        }
        /// <summary>
        /// Servicequery, with its lowercase q, is the variable that BuildUPnPService ties to the
        /// xpath input of GetServicesXPath.
        /// </summary>
        public string Servicequery
        {
            get { return (string)_S.GetStateVariable("Servicequery"); }
            set { _S.SetStateVariable("Servicequery", value); }
        }
        public string Gateway
        {
            get { return (string)_S.GetStateVariable("Gateway"); }
            set { _S.SetStateVariable("Gateway", value); }
        }
        public string ResourcesServiceId
        {
            get { return (string)_S.GetStateVariable("ResourcesServiceId"); }
            set { _S.SetStateVariable("ResourcesServiceId", value); }
        }
        #endregion

        #region Moderation
        /// <summary>
        /// Looks up a variable object by name and casts it to UPnPModeratedStateVariable; the cast
        /// holds because BuildUPnPService creates all seventeen variables as that type. The
        /// moderation accessors call this on every get and set, so they cache no reference and
        /// always act on the object the service currently holds.
        /// </summary>
        private UPnPModeratedStateVariable _Moderated(string name)
        {
            return (UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject(name);
        }

        /// <summary>
        /// An Accumulator and ModerationDuration pair exists for each of the seventeen variables.
        /// Each getter returns the value stored on that variable's object, and each setter replaces
        /// it there, so a setting affects one variable only.
        /// </summary>
        public UPnPModeratedStateVariable.IAccumulator Accumulator_EndpointServices
        {
            get { return _Moderated("EndpointServices").Accumulator; }
            set { _Moderated("EndpointServices").Accumulator = value; }
        }
        /// <summary>
        /// ModerationDuration maps straight onto the variable's ModerationPeriod, with the double
        /// passed through unchanged in both directions.
        /// </summary>
        public double ModerationDuration_EndpointServices
        {
            get { return _Moderated("EndpointServices").ModerationPeriod; }
            set { _Moderated("EndpointServices").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_Endpoint
        {
            get { return _Moderated("Endpoint").Accumulator; }
            set { _Moderated("Endpoint").Accumulator = value; }
        }
        public double ModerationDuration_Endpoint
        {
            get { return _Moderated("Endpoint").ModerationPeriod; }
            set { _Moderated("Endpoint").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTPropertyServices
        {
            get { return _Moderated("IoTPropertyServices").Accumulator; }
            set { _Moderated("IoTPropertyServices").Accumulator = value; }
        }
        public double ModerationDuration_IoTPropertyServices
        {
            get { return _Moderated("IoTPropertyServices").ModerationPeriod; }
            set { _Moderated("IoTPropertyServices").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_ResourceServices
        {
            get { return _Moderated("ResourceServices").Accumulator; }
            set { _Moderated("ResourceServices").Accumulator = value; }
        }
        public double ModerationDuration_ResourceServices
        {
            get { return _Moderated("ResourceServices").ModerationPeriod; }
            set { _Moderated("ResourceServices").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_ActionDevices
        {
            get { return _Moderated("ActionDevices").Accumulator; }
            set { _Moderated("ActionDevices").Accumulator = value; }
        }
        public double ModerationDuration_ActionDevices
        {
            get { return _Moderated("ActionDevices").ModerationPeriod; }
            set { _Moderated("ActionDevices").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_Resource
        {
            get { return _Moderated("Resource").Accumulator; }
            set { _Moderated("Resource").Accumulator = value; }
        }
        public double ModerationDuration_Resource
        {
            get { return _Moderated("Resource").ModerationPeriod; }
            set { _Moderated("Resource").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_XPathServices
        {
            get { return _Moderated("XPathServices").Accumulator; }
            set { _Moderated("XPathServices").Accumulator = value; }
        }
        public double ModerationDuration_XPathServices
        {
            get { return _Moderated("XPathServices").ModerationPeriod; }
            set { _Moderated("XPathServices").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTProperty
        {
            get { return _Moderated("IoTProperty").Accumulator; }
            set { _Moderated("IoTProperty").Accumulator = value; }
        }
        public double ModerationDuration_IoTProperty
        {
            get { return _Moderated("IoTProperty").ModerationPeriod; }
            set { _Moderated("IoTProperty").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_DeviceServices
        {
            get { return _Moderated("DeviceServices").Accumulator; }
            set { _Moderated("DeviceServices").Accumulator = value; }
        }
        public double ModerationDuration_DeviceServices
        {
            get { return _Moderated("DeviceServices").ModerationPeriod; }
            set { _Moderated("DeviceServices").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_GatewayServices
        {
            get { return _Moderated("GatewayServices").Accumulator; }
            set { _Moderated("GatewayServices").Accumulator = value; }
        }
        public double ModerationDuration_GatewayServices
        {
            get { return _Moderated("GatewayServices").ModerationPeriod; }
            set { _Moderated("GatewayServices").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_ServiceResources
        {
            get { return _Moderated("ServiceResources").Accumulator; }
            set { _Moderated("ServiceResources").Accumulator = value; }
        }
        public double ModerationDuration_ServiceResources
        {
            get { return _Moderated("ServiceResources").ModerationPeriod; }
            set { _Moderated("ServiceResources").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_Actions
        {
            get { return _Moderated("Actions").Accumulator; }
            set { _Moderated("Actions").Accumulator = value; }
        }
        public double ModerationDuration_Actions
        {
            get { return _Moderated("Actions").ModerationPeriod; }
            set { _Moderated("Actions").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_device
        {
            get { return _Moderated("device").Accumulator; }
            set { _Moderated("device").Accumulator = value; }
        }
        public double ModerationDuration_device
        {
            get { return _Moderated("device").ModerationPeriod; }
            set { _Moderated("device").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_UsageType
        {
            get { return _Moderated("UsageType").Accumulator; }
            set { _Moderated("UsageType").Accumulator = value; }
        }
        public double ModerationDuration_UsageType
        {
            get { return _Moderated("UsageType").ModerationPeriod; }
            set { _Moderated("UsageType").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_Servicequery
        {
            get { return _Moderated("Servicequery").Accumulator; }
            set { _Moderated("Servicequery").Accumulator = value; }
        }
        public double ModerationDuration_Servicequery
        {
            get { return _Moderated("Servicequery").ModerationPeriod; }
            set { _Moderated("Servicequery").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_Gateway
        {
            get { return _Moderated("Gateway").Accumulator; }
            set { _Moderated("Gateway").Accumulator = value; }
        }
        public double ModerationDuration_Gateway
        {
            get { return _Moderated("Gateway").ModerationPeriod; }
            set { _Moderated("Gateway").ModerationPeriod = value; }
        }
        public UPnPModeratedStateVariable.IAccumulator Accumulator_ResourcesServiceId
        {
            get { return _Moderated("ResourcesServiceId").Accumulator; }
            set { _Moderated("ResourcesServiceId").Accumulator = value; }
        }
        public double ModerationDuration_ResourcesServiceId
        {
            get { return _Moderated("ResourcesServiceId").ModerationPeriod; }
            set { _Moderated("ResourcesServiceId").ModerationPeriod = value; }
        }
        #endregion

        #region Removal
        /// <summary>
        /// Fetches the variable object by name and hands that object, not its name, to
        /// RemoveStateVariable. After removal, this class still has the property and moderation
        /// accessors for that name, but they refer to a variable the service no longer contains.
        /// </summary>
        private void _RemoveStateVariable(string name)
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject(name));
        }

        /// <summary>
        /// One removal method per state variable, each passing its own name to the shared helper
        /// above.
        /// </summary>
        public void RemoveStateVariable_EndpointServices() { _RemoveStateVariable("EndpointServices"); }
        public void RemoveStateVariable_Endpoint() { _RemoveStateVariable("Endpoint"); }
        public void RemoveStateVariable_IoTPropertyServices() { _RemoveStateVariable("IoTPropertyServices"); }
        public void RemoveStateVariable_ResourceServices() { _RemoveStateVariable("ResourceServices"); }
        public void RemoveStateVariable_ActionDevices() { _RemoveStateVariable("ActionDevices"); }
        public void RemoveStateVariable_Resource() { _RemoveStateVariable("Resource"); }
        public void RemoveStateVariable_XPathServices() { _RemoveStateVariable("XPathServices"); }
        public void RemoveStateVariable_IoTProperty() { _RemoveStateVariable("IoTProperty"); }
        public void RemoveStateVariable_DeviceServices() { _RemoveStateVariable("DeviceServices"); }
        public void RemoveStateVariable_GatewayServices() { _RemoveStateVariable("GatewayServices"); }
        public void RemoveStateVariable_ServiceResources() { _RemoveStateVariable("ServiceResources"); }
        public void RemoveStateVariable_Actions() { _RemoveStateVariable("Actions"); }
        public void RemoveStateVariable_device() { _RemoveStateVariable("device"); }
        public void RemoveStateVariable_UsageType() { _RemoveStateVariable("UsageType"); }
        public void RemoveStateVariable_Servicequery() { _RemoveStateVariable("Servicequery"); }
        public void RemoveStateVariable_Gateway() { _RemoveStateVariable("Gateway"); }
        public void RemoveStateVariable_ResourcesServiceId() { _RemoveStateVariable("ResourcesServiceId"); }

        /// <summary>
        /// Unlike variables, actions are removed by name directly on the service. The host method
        /// and any External_ delegate for a removed action stay on their objects.
        /// </summary>
        public void RemoveAction_GetActions() { _S.GetUPnPService().RemoveMethod("GetActions"); }
        public void RemoveAction_GetResources() { _S.GetUPnPService().RemoveMethod("GetResources"); }
        public void RemoveAction_GetServicesAtEndpoint() { _S.GetUPnPService().RemoveMethod("GetServicesAtEndpoint"); }
        public void RemoveAction_GetServicesAtGateway() { _S.GetUPnPService().RemoveMethod("GetServicesAtGateway"); }
        public void RemoveAction_GetServicesForDevices() { _S.GetUPnPService().RemoveMethod("GetServicesForDevices"); }
        public void RemoveAction_GetServicesForIoTProperty() { _S.GetUPnPService().RemoveMethod("GetServicesForIoTProperty"); }
        public void RemoveAction_GetServicesForResources() { _S.GetUPnPService().RemoveMethod("GetServicesForResources"); }
        public void RemoveAction_GetServicesXPath() { _S.GetUPnPService().RemoveMethod("GetServicesXPath"); }
        #endregion

        /// <summary>
        /// Forwards to the underlying service object and returns its endpoint unchanged;
        /// GetReceiver below works the same way.
        /// </summary>
        public System.Net.IPEndPoint GetCaller()
        {
            return _S.GetUPnPService().GetCaller();
        }

        public System.Net.IPEndPoint GetReceiver()
        {
            return _S.GetUPnPService().GetReceiver();
        }

        /// <summary>
        /// Builds the host, which creates the UPnPService, then attaches a private sink to each
        /// variable's OnModified, and finally points every Sink_ field at this class's default
        /// handlers. The hooks must come after the host exists, because _S.GetUPnPService returns
        /// the service the host built. The Sink_ fields must be set because the host calls them
        /// whenever the matching External_ field is null.
        /// </summary>
        public DvApplicationServiceManagerService()
        {
            // The host receives this wrapper so that its action methods can read the External_
            // fields later.
            _S = new _DvApplicationServiceManagerService(this);
            UPnPService service = _S.GetUPnPService();
            // Each variable gets its own sink, so a change to one variable raises only the event
            // of the same name.
            service.GetStateVariableObject("EndpointServices").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_EndpointServices);
            service.GetStateVariableObject("Endpoint").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_Endpoint);
            service.GetStateVariableObject("IoTPropertyServices").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_IoTPropertyServices);
            service.GetStateVariableObject("ResourceServices").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_ResourceServices);
            service.GetStateVariableObject("ActionDevices").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_ActionDevices);
            service.GetStateVariableObject("Resource").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_Resource);
            service.GetStateVariableObject("XPathServices").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_XPathServices);
            service.GetStateVariableObject("IoTProperty").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_IoTProperty);
            service.GetStateVariableObject("DeviceServices").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_DeviceServices);
            service.GetStateVariableObject("GatewayServices").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_GatewayServices);
            service.GetStateVariableObject("ServiceResources").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_ServiceResources);
            service.GetStateVariableObject("Actions").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_Actions);
            service.GetStateVariableObject("device").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_device);
            service.GetStateVariableObject("UsageType").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_UsageType);
            service.GetStateVariableObject("Servicequery").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_Servicequery);
            service.GetStateVariableObject("Gateway").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_Gateway);
            service.GetStateVariableObject("ResourcesServiceId").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_ResourcesServiceId);
            // These bindings point at the public default handlers below. Callers change an
            // action's behaviour by assigning an External_ delegate, which the host checks first,
            // rather than by touching these fields, which sit on the private host.
            _S.Sink_GetActions = new Delegate_GetActions(GetActions);
            _S.Sink_GetResources = new Delegate_GetResources(GetResources);
            _S.Sink_GetServicesAtEndpoint = new Delegate_GetServicesAtEndpoint(GetServicesAtEndpoint);
            _S.Sink_GetServicesAtGateway = new Delegate_GetServicesAtGateway(GetServicesAtGateway);
            _S.Sink_GetServicesForDevices = new Delegate_GetServicesForDevices(GetServicesForDevices);
            // The two-argument delegate keeps the IoTProperty, UsageType order used everywhere
            // else.
            _S.Sink_GetServicesForIoTProperty = new Delegate_GetServicesForIoTProperty(GetServicesForIoTProperty);
            _S.Sink_GetServicesForResources = new Delegate_GetServicesForResources(GetServicesForResources);
            _S.Sink_GetServicesXPath = new Delegate_GetServicesXPath(GetServicesXPath);
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the service, hooks and sinks already exist,
        /// then replaces the service ID set in BuildUPnPService with the one given.
        /// </summary>
        public DvApplicationServiceManagerService(string ID) : this()
        {
            _S.GetUPnPService().ServiceID = ID;
        }

        /// <summary>
        /// Hands out the same service object that every accessor in this class reads and writes, so
        /// changes made through it are seen here as well.
        /// </summary>
        public UPnPService GetUPnPService()
        {
            return _S.GetUPnPService();
        }

        #region Modified sinks
        /// <summary>
        /// Ignores both arguments and raises the wrapper-level event with this wrapper as sender,
        /// but only when it has subscribers; every sink below follows the same pattern.
        /// </summary>
        private void OnModifiedSink_EndpointServices(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_EndpointServices != null) OnStateVariableModified_EndpointServices(this);
        }
        private void OnModifiedSink_Endpoint(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_Endpoint != null) OnStateVariableModified_Endpoint(this);
        }
        private void OnModifiedSink_IoTPropertyServices(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_IoTPropertyServices != null) OnStateVariableModified_IoTPropertyServices(this);
        }
        private void OnModifiedSink_ResourceServices(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_ResourceServices != null) OnStateVariableModified_ResourceServices(this);
        }
        private void OnModifiedSink_ActionDevices(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_ActionDevices != null) OnStateVariableModified_ActionDevices(this);
        }
        private void OnModifiedSink_Resource(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_Resource != null) OnStateVariableModified_Resource(this);
        }
        private void OnModifiedSink_XPathServices(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_XPathServices != null) OnStateVariableModified_XPathServices(this);
        }
        private void OnModifiedSink_IoTProperty(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_IoTProperty != null) OnStateVariableModified_IoTProperty(this);
        }
        private void OnModifiedSink_DeviceServices(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_DeviceServices != null) OnStateVariableModified_DeviceServices(this);
        }
        private void OnModifiedSink_GatewayServices(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_GatewayServices != null) OnStateVariableModified_GatewayServices(this);
        }
        private void OnModifiedSink_ServiceResources(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_ServiceResources != null) OnStateVariableModified_ServiceResources(this);
        }
        private void OnModifiedSink_Actions(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_Actions != null) OnStateVariableModified_Actions(this);
        }
        private void OnModifiedSink_device(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_device != null) OnStateVariableModified_device(this);
        }
        private void OnModifiedSink_UsageType(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_UsageType != null) OnStateVariableModified_UsageType(this);
        }
        private void OnModifiedSink_Servicequery(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_Servicequery != null) OnStateVariableModified_Servicequery(this);
        }
        private void OnModifiedSink_Gateway(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_Gateway != null) OnStateVariableModified_Gateway(this);
        }
        private void OnModifiedSink_ResourcesServiceId(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_ResourcesServiceId != null) OnStateVariableModified_ResourcesServiceId(this);
        }
        #endregion

        #region Default action handlers
        /// <summary>
        /// Default handlers, reached through the Sink_ fields when no External_ delegate is set.
        /// Each throws UPnPCustomException with code 800 and a fixed message, so the action reports
        /// that error instead of returning a value.
        /// </summary>
        public string GetActions(string actionxpath)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        public string GetResources(string serviceid)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        public string GetServicesAtEndpoint(string endpoint)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        public string GetServicesAtGateway(string gateway)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        public string GetServicesForDevices(string devicexpath)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Takes the same two arguments in the same order as the host's GetServicesForIoTProperty,
        /// which passes them through unchanged.
        /// </summary>
        public string GetServicesForIoTProperty(string IoTProperty, string UsageType)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        public string GetServicesForResources(string resourcexpath)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        public string GetServicesXPath(string xpath)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        #endregion

        /// <summary>
        /// Hosts the UPnP service object and dispatches each action either to an external handler or to the default sink.
        /// </summary>
        private class _DvApplicationServiceManagerService
        {
            /// <summary>
            /// Built once in the constructor and never replaced, so every call to GetUPnPService
            /// returns the same object.
            /// </summary>
            private UPnPService S;
            /// <summary>
            /// Back-reference through which each action call reads the wrapper's External_ fields
            /// at call time.
            /// </summary>
            private DvApplicationServiceManagerService Outer = null;

            /// <summary>
            /// Fallback handlers, filled in by the wrapper's constructor right after it creates
            /// this host.
            /// </summary>
            public Delegate_GetActions Sink_GetActions;
            public Delegate_GetResources Sink_GetResources;
            public Delegate_GetServicesAtEndpoint Sink_GetServicesAtEndpoint;
            public Delegate_GetServicesAtGateway Sink_GetServicesAtGateway;
            public Delegate_GetServicesForDevices Sink_GetServicesForDevices;
            public Delegate_GetServicesForIoTProperty Sink_GetServicesForIoTProperty;
            public Delegate_GetServicesForResources Sink_GetServicesForResources;
            public Delegate_GetServicesXPath Sink_GetServicesXPath;

            /// <summary>
            /// Stores the wrapper before building the service, so Outer is already set by the time
            /// the new service holds a reference to this object.
            /// </summary>
            internal _DvApplicationServiceManagerService(DvApplicationServiceManagerService outer)
            {
                Outer = outer;
                S = BuildUPnPService();
            }

            /// <summary>
            /// Returns the service built in the constructor; the wrapper's GetUPnPService, removal
            /// methods and moderation accessors all go through here.
            /// </summary>
            public UPnPService GetUPnPService()
            {
                return S;
            }

            /// <summary>
            /// Forwarders used by the wrapper's typed properties; names and values pass through to
            /// the service unchanged, and GetStateVariable below does the same.
            /// </summary>
            public void SetStateVariable(string VarName, object VarValue)
            {
                S.SetStateVariable(VarName, VarValue);
            }

            public object GetStateVariable(string VarName)
            {
                return S.GetStateVariable(VarName);
            }

            /// <summary>
            /// Creates seventeen moderated string variables, links each to one action argument, and
            /// then registers them along with eight actions on a new service. Eight variables hold
            /// action results and nine hold inputs: seven actions take one input each and
            /// GetServicesForIoTProperty takes two, so 8 + 9 = 17, which is the array size.
            /// </summary>
            protected UPnPService BuildUPnPService()
            {
                // The size must equal the number of variables assigned below. Adding a variable
                // without growing the array makes its assignment throw IndexOutOfRangeException.
                UPnPStateVariable[] variables = new UPnPStateVariable[17];
                variables[0] = new UPnPModeratedStateVariable("EndpointServices", typeof(string), false);
                // The association pairs the variable with an action and an argument name. Input
                // names equal the host method's parameter names, and result names equal the text
                // in that method's ReturnArgument attribute. Here endpointservices is the result
                // of GetServicesAtEndpoint, and on the next association endpoint is its input.
                variables[0].AddAssociation("GetServicesAtEndpoint", "endpointservices");
                variables[1] = new UPnPModeratedStateVariable("Endpoint", typeof(string), false);
                variables[1].AddAssociation("GetServicesAtEndpoint", "endpoint");
                variables[2] = new UPnPModeratedStateVariable("IoTPropertyServices", typeof(string), false);
                variables[2].AddAssociation("GetServicesForIoTProperty", "IoTPropertyServices");
                variables[3] = new UPnPModeratedStateVariable("ResourceServices", typeof(string), false);
                variables[3].AddAssociation("GetServicesForResources", "resourceservices");
                variables[4] = new UPnPModeratedStateVariable("ActionDevices", typeof(string), false);
                variables[4].AddAssociation("GetActions", "actiondevices");
                variables[5] = new UPnPModeratedStateVariable("Resource", typeof(string), false);
                // The variable is named Resource but serves the resourcexpath input; a variable's
                // name and its argument's name do not have to match.
                variables[5].AddAssociation("GetServicesForResources", "resourcexpath");
                variables[6] = new UPnPModeratedStateVariable("XPathServices", typeof(string), false);
                variables[6].AddAssociation("GetServicesXPath", "xpathservices");
                variables[7] = new UPnPModeratedStateVariable("IoTProperty", typeof(string), false);
                variables[7].AddAssociation("GetServicesForIoTProperty", "IoTProperty");
                variables[8] = new UPnPModeratedStateVariable("DeviceServices", typeof(string), false);
                variables[8].AddAssociation("GetServicesForDevices", "deviceservices");
                variables[9] = new UPnPModeratedStateVariable("GatewayServices", typeof(string), false);
                variables[9].AddAssociation("GetServicesAtGateway", "gatewayservices");
                variables[10] = new UPnPModeratedStateVariable("ServiceResources", typeof(string), false);
                variables[10].AddAssociation("GetResources", "serviceresources");
                variables[11] = new UPnPModeratedStateVariable("Actions", typeof(string), false);
                // GetActions draws its input from Actions and its result from ActionDevices, so
                // the two variables map in the opposite way to what their names might suggest.
                variables[11].AddAssociation("GetActions", "actionxpath");
                variables[12] = new UPnPModeratedStateVariable("device", typeof(string), false);
                variables[12].AddAssociation("GetServicesForDevices", "devicexpath");
                variables[13] = new UPnPModeratedStateVariable("UsageType", typeof(string), false);
                variables[13].AddAssociation("GetServicesForIoTProperty", "UsageType");
                variables[14] = new UPnPModeratedStateVariable("Servicequery", typeof(string), false);
                variables[14].AddAssociation("GetServicesXPath", "xpath");
                variables[15] = new UPnPModeratedStateVariable("Gateway", typeof(string), false);
                variables[15].AddAssociation("GetServicesAtGateway", "gateway");
                variables[16] = new UPnPModeratedStateVariable("ResourcesServiceId", typeof(string), false);
                variables[16].AddAssociation("GetResources", "serviceid");

                // The service receives this host object together with the version, service ID and
                // service type. The type string repeats the wrapper's URN value as a literal, so
                // assigning URN at run time does not change what is registered here.
                UPnPService service = new UPnPService(1d, "urn:upnp-org:serviceId:applicationservicemanagerservice:1", "urn:schemas-upnp-org:service:applicationservicemanagerservice::1", true, this);
                // Adds every variable in array order before any action is registered.
                for (int i = 0; i < variables.Length; i++)
                {
                    service.AddStateVariable(variables[i]);
                }
                // Each action is registered by name. The names match this class's public methods
                // that carry a ReturnArgument attribute, and the wrapper's RemoveAction_ methods
                // remove them by the same names.
                service.AddMethod("GetActions");
                service.AddMethod("GetResources");
                service.AddMethod("GetServicesAtEndpoint");
                service.AddMethod("GetServicesAtGateway");
                service.AddMethod("GetServicesForDevices");
                service.AddMethod("GetServicesForIoTProperty");
                service.AddMethod("GetServicesForResources");
                service.AddMethod("GetServicesXPath");
                return service;
            }

            /// <summary>
            /// Every action method follows one rule: read the wrapper's External_ field at call
            /// time; if it is set, return its result, otherwise return the Sink_ result. For
            /// example, with External_GetActions null, a call ends in the wrapper's default
            /// GetActions and fails with code 800. Once a delegate is assigned, the next call
            /// returns whatever that delegate returns.
            /// </summary>
            [ReturnArgument("actiondevices")]
            public string GetActions(string actionxpath)
            {
                if (Outer.External_GetActions != null)
                    return Outer.External_GetActions(actionxpath);
                // Nothing here catches exceptions, so whatever the sink or an External_ delegate
                // throws, including the default UPnPCustomException, leaves this method unchanged.
                return Sink_GetActions(actionxpath);
            }

            /// <summary>
            /// serviceresources is tied to the ServiceResources variable, and the serviceid input
            /// to ResourcesServiceId.
            /// </summary>
            [ReturnArgument("serviceresources")]
            public string GetResources(string serviceid)
            {
                if (Outer.External_GetResources != null)
                    return Outer.External_GetResources(serviceid);
                return Sink_GetResources(serviceid);
            }

            [ReturnArgument("endpointservices")]
            public string GetServicesAtEndpoint(string endpoint)
            {
                if (Outer.External_GetServicesAtEndpoint != null)
                    return Outer.External_GetServicesAtEndpoint(endpoint);
                return Sink_GetServicesAtEndpoint(endpoint);
            }

            /// <summary>
            /// gatewayservices is tied to GatewayServices, and the gateway input to the Gateway
            /// variable.
            /// </summary>
            [ReturnArgument("gatewayservices")]
            public string GetServicesAtGateway(string gateway)
            {
                if (Outer.External_GetServicesAtGateway != null)
                    return Outer.External_GetServicesAtGateway(gateway);
                return Sink_GetServicesAtGateway(gateway);
            }

            /// <summary>
            /// deviceservices is tied to DeviceServices, and the devicexpath input to the lowercase
            /// device variable.
            /// </summary>
            [ReturnArgument("deviceservices")]
            public string GetServicesForDevices(string devicexpath)
            {
                if (Outer.External_GetServicesForDevices != null)
                    return Outer.External_GetServicesForDevices(devicexpath);
                return Sink_GetServicesForDevices(devicexpath);
            }

            /// <summary>
            /// The result name IoTPropertyServices keeps its capitals, as do both input names,
            /// matching the associations in BuildUPnPService.
            /// </summary>
            [ReturnArgument("IoTPropertyServices")]
            public string GetServicesForIoTProperty(string IoTProperty, string UsageType)
            {
                if (Outer.External_GetServicesForIoTProperty != null)
                    return Outer.External_GetServicesForIoTProperty(IoTProperty, UsageType);
                return Sink_GetServicesForIoTProperty(IoTProperty, UsageType);
            }

            /// <summary>
            /// resourceservices is tied to ResourceServices, and the resourcexpath input to the
            /// Resource variable.
            /// </summary>
            [ReturnArgument("resourceservices")]
            public string GetServicesForResources(string resourcexpath)
            {
                if (Outer.External_GetServicesForResources != null)
                    return Outer.External_GetServicesForResources(resourcexpath);
                return Sink_GetServicesForResources(resourcexpath);
            }

            /// <summary>
            /// xpathservices is tied to XPathServices, and the xpath input to the Servicequery
            /// variable.
            /// </summary>
            [ReturnArgument("xpathservices")]
            public string GetServicesXPath(string xpath)
            {
                if (Outer.External_GetServicesXPath != null)
                    return Outer.External_GetServicesXPath(xpath);
                return Sink_GetServicesXPath(xpath);
            }
        }
    }
}
