/*
 * Exposes an IoT entity catalogue as a device-side UPnP service built on OpenSource.UPnP. A
 * private nested object builds the UPnPService with fifteen moderated state variables and eleven
 * actions, and it is the object that receives each remote action call. Each action first tries the
 * host's External_ delegate of the same name and otherwise falls back to a Sink_ delegate, which
 * the constructors point at this class's default methods. Changes to state variables are relayed
 * from the library's OnModified callbacks to per-variable C# events. The typed properties,
 * moderation accessors and Remove methods all reach the same UPnPService by looking up state
 * variables or actions by their string names, so those names must stay identical everywhere in the
 * class.
 */
using System.ComponentModel;
using OpenSource.UPnP;

namespace IoT 
{
/// <summary>
/// Implements IUPnPService so a device can host the service returned by GetUPnPService. A host
/// changes behaviour by assigning the public External_ fields and subscribing to the
/// OnStateVariableModified_ events. The nested object reads each External_ field on every incoming
/// call, so assigning one after construction affects all calls from then on, and setting it back to
/// null restores the fallback to the default method.
/// </summary>
public class DvIoTEntityCatalogue: IUPnPService
{
    /// <summary>
    /// Assigned only in the two constructors and never replaced afterwards. Every other member goes
    /// through this one instance, so the service, its state variables and the action dispatch all
    /// share a single UPnPService object for the lifetime of this wrapper.
    /// </summary>
    private _DvIoTEntityCatalogue _S;
    /// <summary>
    /// Reads the Version text of the built service and parses it with Double.Parse on every access,
    /// so a text of "1" yields 1.0. A text that is not a number makes this getter throw instead of
    /// returning a value.
    /// </summary>
    public double VERSION{get {return System.Double.Parse(_S.GetUPnPService().Version);}}
    /// <summary>
    /// The parameter order matches the nested AddIoTEntityAsChild action, which passes its four
    /// arguments straight through. The bool returned becomes the action's "success" output
    /// argument.
    /// </summary>
    public delegate bool Delegate_AddIoTEntityAsChild(string ParentIoTEntityId, string ChildIoTEntityId, string IoTEntityFriendlyName, string IoTEntityType);
    /// <summary>
    /// Left null, the nested action calls Sink_AddIoTEntityAsChild instead, and the constructors
    /// bind that to this class's default method. Assign a method with this signature to handle the
    /// action.
    /// </summary>
    public Delegate_AddIoTEntityAsChild External_AddIoTEntityAsChild = null;
    /// <summary>
    /// Same pattern with three strings. The value returned is reported to the remote caller as
    /// "success".
    /// </summary>
    public delegate bool Delegate_AddIoTPropertyAsChild(string IoTEntityId, string IoTPropertyId, string IoTPropertyFriendlyName);
    public Delegate_AddIoTPropertyAsChild External_AddIoTPropertyAsChild = null;
    /// <summary>
    /// The third string is the resource end point, which is tied to the IoTResourceEndPoint state
    /// variable in BuildUPnPService.
    /// </summary>
    public delegate bool Delegate_AddIoTResourceAsChild(string IoTPropertyId, string IoTResourceId, string IoTResourceEndPoint);
    public Delegate_AddIoTResourceAsChild External_AddIoTResourceAsChild = null;
    /// <summary>
    /// The three delete delegates each take one id and return the "success" flag. Their single
    /// arguments are tied to the IoTEntityId, IoTPropertyId and IoTResourceId variables
    /// respectively.
    /// </summary>
    public delegate bool Delegate_DeleteIoTEntity(string IoTEntityId);
    public Delegate_DeleteIoTEntity External_DeleteIoTEntity = null;
    public delegate bool Delegate_DeleteIoTProperty(string IoTPropertyId);
    public Delegate_DeleteIoTProperty External_DeleteIoTProperty = null;
    public delegate bool Delegate_DeleteIoTResource(string IoTResourceId);
    public Delegate_DeleteIoTResource External_DeleteIoTResource = null;
    /// <summary>
    /// The update delegates carry the id plus the fields to replace. Each one is dispatched exactly
    /// like the add and delete actions.
    /// </summary>
    public delegate bool Delegate_UpdateIoTEntity(string IoTEntityId, string IoTEntityFriendlyName, string IoTEntityType);
    public Delegate_UpdateIoTEntity External_UpdateIoTEntity = null;
    public delegate bool Delegate_UpdateIoTProperty(string IoTPropertyId, string IoTPropertyFriendlyName);
    public Delegate_UpdateIoTProperty External_UpdateIoTProperty = null;
    public delegate bool Delegate_UpdateIoTResource(string IoTResourceId, string IoTResourceEndPoint);
    public Delegate_UpdateIoTResource External_UpdateIoTResource = null;
    /// <summary>
    /// Takes no input. The string it returns becomes the "newGuid" output argument, which is tied
    /// to the "guid" state variable rather than to a variable of the same name.
    /// </summary>
    public delegate string Delegate_CreateNewID();
    public Delegate_CreateNewID External_CreateNewID = null;
    /// <summary>
    /// Both inputs are passed through unchanged from the remote caller. The string returned is sent
    /// back as the "IoTEntities" output argument.
    /// </summary>
    public delegate string Delegate_GetIoTEntities(string xpath, bool deep);
    public Delegate_GetIoTEntities External_GetIoTEntities = null;
    
    /// <summary>
    /// Handlers receive only the wrapper and not the new value, so a subscriber reads the matching
    /// typed property (for example success or IoTEntities) to see what changed.
    /// </summary>
    public delegate void OnStateVariableModifiedHandler(DvIoTEntityCatalogue sender);
    
    /// <summary>
    /// There is one event per state variable, fifteen in all, each named after its variable. Each
    /// is raised only by its matching OnModifiedSink_ method below, and only while it has at least
    /// one subscriber.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified__IoTResourceMetaData_;
    public event OnStateVariableModifiedHandler OnStateVariableModified_success;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTPropertyId;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTEntityFriendlyName;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTResourceEndPoint;
    public event OnStateVariableModifiedHandler OnStateVariableModified__IoTActionMetaData_;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTResourceId;
    public event OnStateVariableModifiedHandler OnStateVariableModified__IoTStateVariableMetaData_;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTPropertyFriendlyName;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTEntityType;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTEntityId;
    public event OnStateVariableModifiedHandler OnStateVariableModified_guid;
    public event OnStateVariableModifiedHandler OnStateVariableModified_deep;
    public event OnStateVariableModifiedHandler OnStateVariableModified_xpath;
    public event OnStateVariableModifiedHandler OnStateVariableModified_IoTEntities;
    

    /// <summary>
    /// Creating _S builds the whole service, so the state variables exist before the OnModified
    /// subscriptions below look them up by name. The Sink_ delegates are assigned last, and until
    /// then the nested action methods have no fallback to call. The service id keeps the value
    /// given in BuildUPnPService.
    /// </summary>
    public DvIoTEntityCatalogue()
    {
        _S = new _DvIoTEntityCatalogue(this);
        // GetStateVariableObject looks the variable up by the exact name used in BuildUPnPService.
        // Renaming a variable there without changing this string breaks the subscription on that
        // line.
        _S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_").OnModified += OnModifiedSink__IoTResourceMetaData_;
        _S.GetUPnPService().GetStateVariableObject("success").OnModified += OnModifiedSink_success;
        _S.GetUPnPService().GetStateVariableObject("IoTPropertyId").OnModified += OnModifiedSink_IoTPropertyId;
        _S.GetUPnPService().GetStateVariableObject("IoTEntityFriendlyName").OnModified += OnModifiedSink_IoTEntityFriendlyName;
        _S.GetUPnPService().GetStateVariableObject("IoTResourceEndPoint").OnModified += OnModifiedSink_IoTResourceEndPoint;
        _S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_").OnModified += OnModifiedSink__IoTActionMetaData_;
        _S.GetUPnPService().GetStateVariableObject("IoTResourceId").OnModified += OnModifiedSink_IoTResourceId;
        _S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_").OnModified += OnModifiedSink__IoTStateVariableMetaData_;
        _S.GetUPnPService().GetStateVariableObject("IoTPropertyFriendlyName").OnModified += OnModifiedSink_IoTPropertyFriendlyName;
        _S.GetUPnPService().GetStateVariableObject("IoTEntityType").OnModified += OnModifiedSink_IoTEntityType;
        _S.GetUPnPService().GetStateVariableObject("IoTEntityId").OnModified += OnModifiedSink_IoTEntityId;
        _S.GetUPnPService().GetStateVariableObject("guid").OnModified += OnModifiedSink_guid;
        _S.GetUPnPService().GetStateVariableObject("deep").OnModified += OnModifiedSink_deep;
        _S.GetUPnPService().GetStateVariableObject("xpath").OnModified += OnModifiedSink_xpath;
        _S.GetUPnPService().GetStateVariableObject("IoTEntities").OnModified += OnModifiedSink_IoTEntities;
        // Each Sink_ is bound to this instance's public default method. A call with no External_
        // set therefore ends in that method, which throws the code 800 exception.
        _S.Sink_AddIoTEntityAsChild = new Delegate_AddIoTEntityAsChild(AddIoTEntityAsChild);
        _S.Sink_AddIoTPropertyAsChild = new Delegate_AddIoTPropertyAsChild(AddIoTPropertyAsChild);
        _S.Sink_AddIoTResourceAsChild = new Delegate_AddIoTResourceAsChild(AddIoTResourceAsChild);
        _S.Sink_DeleteIoTEntity = new Delegate_DeleteIoTEntity(DeleteIoTEntity);
        _S.Sink_DeleteIoTProperty = new Delegate_DeleteIoTProperty(DeleteIoTProperty);
        _S.Sink_DeleteIoTResource = new Delegate_DeleteIoTResource(DeleteIoTResource);
        _S.Sink_UpdateIoTEntity = new Delegate_UpdateIoTEntity(UpdateIoTEntity);
        _S.Sink_UpdateIoTProperty = new Delegate_UpdateIoTProperty(UpdateIoTProperty);
        _S.Sink_UpdateIoTResource = new Delegate_UpdateIoTResource(UpdateIoTResource);
        _S.Sink_CreateNewID = new Delegate_CreateNewID(CreateNewID);
        _S.Sink_GetIoTEntities = new Delegate_GetIoTEntities(GetIoTEntities);
    }

    /// <summary>
    /// Identical to the parameterless constructor, except that the service id built in
    /// BuildUPnPService is overwritten with ID before any event wiring, so two instances can be
    /// hosted under different ids.
    /// </summary>
    public DvIoTEntityCatalogue(System.String ID)
    {
        _S = new _DvIoTEntityCatalogue(this);
        // Assigned right after the service is built and before any subscription, so every later
        // step and every remote caller sees the new id.
        _S.GetUPnPService().ServiceID = ID;
        
        _S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_").OnModified += OnModifiedSink__IoTResourceMetaData_;
        _S.GetUPnPService().GetStateVariableObject("success").OnModified += OnModifiedSink_success;
        _S.GetUPnPService().GetStateVariableObject("IoTPropertyId").OnModified += OnModifiedSink_IoTPropertyId;
        _S.GetUPnPService().GetStateVariableObject("IoTEntityFriendlyName").OnModified += OnModifiedSink_IoTEntityFriendlyName;
        _S.GetUPnPService().GetStateVariableObject("IoTResourceEndPoint").OnModified += OnModifiedSink_IoTResourceEndPoint;
        _S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_").OnModified += OnModifiedSink__IoTActionMetaData_;
        _S.GetUPnPService().GetStateVariableObject("IoTResourceId").OnModified += OnModifiedSink_IoTResourceId;
        _S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_").OnModified += OnModifiedSink__IoTStateVariableMetaData_;
        _S.GetUPnPService().GetStateVariableObject("IoTPropertyFriendlyName").OnModified += OnModifiedSink_IoTPropertyFriendlyName;
        _S.GetUPnPService().GetStateVariableObject("IoTEntityType").OnModified += OnModifiedSink_IoTEntityType;
        _S.GetUPnPService().GetStateVariableObject("IoTEntityId").OnModified += OnModifiedSink_IoTEntityId;
        _S.GetUPnPService().GetStateVariableObject("guid").OnModified += OnModifiedSink_guid;
        _S.GetUPnPService().GetStateVariableObject("deep").OnModified += OnModifiedSink_deep;
        _S.GetUPnPService().GetStateVariableObject("xpath").OnModified += OnModifiedSink_xpath;
        _S.GetUPnPService().GetStateVariableObject("IoTEntities").OnModified += OnModifiedSink_IoTEntities;
        _S.Sink_AddIoTEntityAsChild = new Delegate_AddIoTEntityAsChild(AddIoTEntityAsChild);
        _S.Sink_AddIoTPropertyAsChild = new Delegate_AddIoTPropertyAsChild(AddIoTPropertyAsChild);
        _S.Sink_AddIoTResourceAsChild = new Delegate_AddIoTResourceAsChild(AddIoTResourceAsChild);
        _S.Sink_DeleteIoTEntity = new Delegate_DeleteIoTEntity(DeleteIoTEntity);
        _S.Sink_DeleteIoTProperty = new Delegate_DeleteIoTProperty(DeleteIoTProperty);
        _S.Sink_DeleteIoTResource = new Delegate_DeleteIoTResource(DeleteIoTResource);
        _S.Sink_UpdateIoTEntity = new Delegate_UpdateIoTEntity(UpdateIoTEntity);
        _S.Sink_UpdateIoTProperty = new Delegate_UpdateIoTProperty(UpdateIoTProperty);
        _S.Sink_UpdateIoTResource = new Delegate_UpdateIoTResource(UpdateIoTResource);
        _S.Sink_CreateNewID = new Delegate_CreateNewID(CreateNewID);
        _S.Sink_GetIoTEntities = new Delegate_GetIoTEntities(GetIoTEntities);
    }

    /// <summary>
    /// Returns the single service object created by _S, the same instance on every call. A device
    /// adds this object to expose the catalogue.
    /// </summary>
    public UPnPService GetUPnPService()
    {
         return(_S.GetUPnPService());
    }

    // State Variable Modified Sinks
    private void OnModifiedSink__IoTResourceMetaData_(UPnPStateVariable Sender, object NewValue)
    {
        // Forwards the library callback to the matching C# event and discards NewValue and Sender.
        // With no subscribers the null check means nothing happens.
        if (OnStateVariableModified__IoTResourceMetaData_ != null) OnStateVariableModified__IoTResourceMetaData_(this);
    }
    private void OnModifiedSink_success(UPnPStateVariable Sender, object NewValue)
    {
        // Pattern shared by all fifteen sinks: each is attached in the constructors to the one
        // variable whose name it carries, so the event raised always corresponds to that variable.
        if (OnStateVariableModified_success != null) OnStateVariableModified_success(this);
    }
    private void OnModifiedSink_IoTPropertyId(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_IoTPropertyId != null) OnStateVariableModified_IoTPropertyId(this);
    }
    private void OnModifiedSink_IoTEntityFriendlyName(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_IoTEntityFriendlyName != null) OnStateVariableModified_IoTEntityFriendlyName(this);
    }
    private void OnModifiedSink_IoTResourceEndPoint(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_IoTResourceEndPoint != null) OnStateVariableModified_IoTResourceEndPoint(this);
    }
    private void OnModifiedSink__IoTActionMetaData_(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified__IoTActionMetaData_ != null) OnStateVariableModified__IoTActionMetaData_(this);
    }
    private void OnModifiedSink_IoTResourceId(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_IoTResourceId != null) OnStateVariableModified_IoTResourceId(this);
    }
    private void OnModifiedSink__IoTStateVariableMetaData_(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified__IoTStateVariableMetaData_ != null) OnStateVariableModified__IoTStateVariableMetaData_(this);
    }
    private void OnModifiedSink_IoTPropertyFriendlyName(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_IoTPropertyFriendlyName != null) OnStateVariableModified_IoTPropertyFriendlyName(this);
    }
    private void OnModifiedSink_IoTEntityType(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_IoTEntityType != null) OnStateVariableModified_IoTEntityType(this);
    }
    private void OnModifiedSink_IoTEntityId(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_IoTEntityId != null) OnStateVariableModified_IoTEntityId(this);
    }
    private void OnModifiedSink_guid(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_guid != null) OnStateVariableModified_guid(this);
    }
    private void OnModifiedSink_deep(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_deep != null) OnStateVariableModified_deep(this);
    }
    private void OnModifiedSink_xpath(UPnPStateVariable Sender, object NewValue)
    {
        if (OnStateVariableModified_xpath != null) OnStateVariableModified_xpath(this);
    }
    private void OnModifiedSink_IoTEntities(UPnPStateVariable Sender, object NewValue)
    {
        // IoTEntities is the variable related to the GetIoTEntities output, so this event follows
        // changes to that variable.
        if (OnStateVariableModified_IoTEntities != null) OnStateVariableModified_IoTEntities(this);
    }

    // Default action implementations, used when no External_ delegate is set
    public bool AddIoTEntityAsChild(string ParentIoTEntityId, string ChildIoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
    {
        // Reached only through Sink_AddIoTEntityAsChild when External_AddIoTEntityAsChild is null.
        // It always throws UPnPCustomException with code 800, so the remote call gets that error
        // instead of a success value.
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool AddIoTPropertyAsChild(string IoTEntityId, string IoTPropertyId, string IoTPropertyFriendlyName)
    {
        // Same behaviour for the property variant. Assigning External_AddIoTPropertyAsChild is
        // what lets this action return a value.
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool AddIoTResourceAsChild(string IoTPropertyId, string IoTResourceId, string IoTResourceEndPoint)
    {
        // Throws code 800 unconditionally. IoTPropertyId here is the parent of the resource being
        // added.
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool DeleteIoTEntity(string IoTEntityId)
    {
        // The delete defaults behave the same way: they throw code 800 before any bool result
        // exists.
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool DeleteIoTProperty(string IoTPropertyId)
    {
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool DeleteIoTResource(string IoTResourceId)
    {
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool UpdateIoTEntity(string IoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
    {
        // Update defaults follow the same rule. The host's External_UpdateIoTEntity takes over
        // once assigned.
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool UpdateIoTProperty(string IoTPropertyId, string IoTPropertyFriendlyName)
    {
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public bool UpdateIoTResource(string IoTResourceId, string IoTResourceEndPoint)
    {
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public string CreateNewID()
    {
        // Has no inputs and no return path other than the exception. A host that needs newGuid
        // must set External_CreateNewID.
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    public string GetIoTEntities(string xpath, bool deep)
    {
        // The xpath and deep arguments are ignored here, and the code 800 exception is thrown for
        // every call.
        throw new UPnPCustomException(800, "This method has not been completely implemented...");
    }
    
    /// <summary>
    /// The object handed to the UPnPService constructor. Its public methods carry the
    /// ReturnArgument attribute and share names with the actions added in BuildUPnPService. It
    /// keeps a reference to the outer wrapper so each call can check the current External_ field.
    /// </summary>
    private class _DvIoTEntityCatalogue
    {
        /// <summary>
        /// Set once from BuildUPnPService in the constructor. All lookups by name go through this
        /// instance.
        /// </summary>
        private UPnPService S;
        /// <summary>
        /// These Sink_ fields stay null until the outer constructor assigns them after this object
        /// has been built. They are read only when the matching External_ field is null.
        /// </summary>
        public Delegate_AddIoTEntityAsChild Sink_AddIoTEntityAsChild;
        public Delegate_AddIoTPropertyAsChild Sink_AddIoTPropertyAsChild;
        public Delegate_AddIoTResourceAsChild Sink_AddIoTResourceAsChild;
        public Delegate_DeleteIoTEntity Sink_DeleteIoTEntity;
        public Delegate_DeleteIoTProperty Sink_DeleteIoTProperty;
        public Delegate_DeleteIoTResource Sink_DeleteIoTResource;
        public Delegate_UpdateIoTEntity Sink_UpdateIoTEntity;
        public Delegate_UpdateIoTProperty Sink_UpdateIoTProperty;
        public Delegate_UpdateIoTResource Sink_UpdateIoTResource;
        public Delegate_CreateNewID Sink_CreateNewID;
        public Delegate_GetIoTEntities Sink_GetIoTEntities;
        
        /// <summary>
        /// Gives each action access to the outer wrapper's External_ fields. It is assigned before
        /// BuildUPnPService runs.
        /// </summary>
        private DvIoTEntityCatalogue Outer = null;
        /// <summary>
        /// Sets Outer first and then builds the service, passing this object into the UPnPService.
        /// That way the action methods are reachable as soon as the service exists.
        /// </summary>
        internal _DvIoTEntityCatalogue(DvIoTEntityCatalogue n)
        {
            Outer = n;
            S = BuildUPnPService();

        }
        
        public UPnPService GetUPnPService()
        {
            return(S);
        }

        /// <summary>
        /// Passes the name and value straight to the service. The outer typed property setters are
        /// the only callers in this class.
        /// </summary>
        public void SetStateVariable(string VarName, object VarValue)
        {
            S.SetStateVariable(VarName, VarValue);
        }

        /// <summary>
        /// Returns the stored value as object. The outer getters cast it to string or bool
        /// according to the type each variable was declared with.
        /// </summary>
        public object GetStateVariable(string VarName)
        {
            return(S.GetStateVariable(VarName));
        }
                
        /// <summary>
        /// Creates all fifteen variables, sets their default values and action-argument
        /// associations, then creates the service and registers variables before actions. The
        /// result becomes S for the life of this object.
        /// </summary>
        protected UPnPService BuildUPnPService()
        {
            
            // Must build bottom-up, because the state variables must exist before we create the actions


			// Construct State Variables
			UPnPStateVariable[] TmpVars = new UPnPStateVariable[15];
			// Every variable is a UPnPModeratedStateVariable. That is what allows the outer
			// Accumulator_ and ModerationDuration_ accessors to cast each looked-up variable to
			// that type.
			TmpVars[0] = new UPnPModeratedStateVariable("_IoTResourceMetaData_", typeof(string), false);
			// A fixed XML text stored as the variable's starting value. No code in this class
			// reads or parses it.
			TmpVars[0].DefaultValue = "<?xml version=\"1.0\" encoding=\"utf-8\"?><serviceAnnotations xmlns=\"IoT\"><name>IoTEntityCatalogue</name><version>1</version><date>00:00</date><shortDescription></shortDescription><longDescription></longDescription><referenceUrl></referenceUrl></serviceAnnotations>";
			// Declared as bool and associated with the "success" output of nine actions, every
			// action except CreateNewID and GetIoTEntities. That matches the
			// ReturnArgument("success") on those nine methods.
			TmpVars[1] = new UPnPModeratedStateVariable("success", typeof(bool), false);
			TmpVars[1].AddAssociation("AddIoTEntityAsChild", "success");
			TmpVars[1].AddAssociation("AddIoTPropertyAsChild", "success");
			TmpVars[1].AddAssociation("AddIoTResourceAsChild", "success");
			TmpVars[1].AddAssociation("DeleteIoTEntity", "success");
			TmpVars[1].AddAssociation("DeleteIoTProperty", "success");
			TmpVars[1].AddAssociation("DeleteIoTResource", "success");
			TmpVars[1].AddAssociation("UpdateIoTEntity", "success");
			TmpVars[1].AddAssociation("UpdateIoTProperty", "success");
			TmpVars[1].AddAssociation("UpdateIoTResource", "success");
			// Associated with four arguments across the add, delete and update actions. Each
			// AddAssociation takes an action name and an argument name, and both must match the
			// method and parameter names below.
			TmpVars[2] = new UPnPModeratedStateVariable("IoTPropertyId", typeof(string), false);
			TmpVars[2].AddAssociation("AddIoTPropertyAsChild", "IoTPropertyId");
			TmpVars[2].AddAssociation("AddIoTResourceAsChild", "IoTPropertyId");
			TmpVars[2].AddAssociation("DeleteIoTProperty", "IoTPropertyId");
			TmpVars[2].AddAssociation("UpdateIoTProperty", "IoTPropertyId");
			// Serves both the add and the update entity actions through their
			// IoTEntityFriendlyName parameters.
			TmpVars[3] = new UPnPModeratedStateVariable("IoTEntityFriendlyName", typeof(string), false);
			TmpVars[3].AddAssociation("AddIoTEntityAsChild", "IoTEntityFriendlyName");
			TmpVars[3].AddAssociation("UpdateIoTEntity", "IoTEntityFriendlyName");
			// Associated with the end point parameter of AddIoTResourceAsChild and
			// UpdateIoTResource.
			TmpVars[4] = new UPnPModeratedStateVariable("IoTResourceEndPoint", typeof(string), false);
			TmpVars[4].AddAssociation("AddIoTResourceAsChild", "IoTResourceEndPoint");
			TmpVars[4].AddAssociation("UpdateIoTResource", "IoTResourceEndPoint");
			TmpVars[5] = new UPnPModeratedStateVariable("_IoTActionMetaData_", typeof(string), false);
			// Another fixed XML text kept only as a default value. It is not consulted when the
			// actions are registered.
			TmpVars[5].DefaultValue = "<?xml version=\"1.0\" encoding=\"utf-8\"?><actionmetadata xmlns=\"IoT\"><actionList><action name=\"_template_\"><description></description><referenceUrl></referenceUrl><effects><effect><stateVariable></stateVariable><description></description><referenceUrl></referenceUrl></effect></effects></action><action name=\"NewIoTEntity\"><description>Adds new IoTEntity</description><referenceUrl></referenceUrl><effects></effects></action><action name=\"AddIoTEntityAsChild\"><description></description><referenceUrl></referenceUrl><effects></effects></action><action name=\"NewIoTProperty\"><description>Create New IoTProperty</description><referenceUrl></referenceUrl><effects></effects></action><action name=\"AddIoTPropertyAsChild\"><description>Add child.</description><referenceUrl></referenceUrl><effects></effects></action><action name=\"NewIoTResource\"><description>Create New IoTResource</description><referenceUrl></referenceUrl><effects></effects></action><action name=\"AddIoTResourceAsChild\"><description></description><referenceUrl></referenceUrl><effects></effects></action><action name=\"DeleteIoTEntity\"><description></description><referenceUrl></referenceUrl><effects></effects></action><action name=\"DeleteIoTResource\"><description></description><referenceUrl></referenceUrl><effects></effects></action><action name=\"DeleteIoTProperty\"><description></description><referenceUrl></referenceUrl><effects></effects></action><action name=\"UpdateIoTResource\"><description>Update the IoTResource</description><referenceUrl></referenceUrl><effects></effects></action><action name=\"UpdateIoTEntity\"><description></description><referenceUrl></referenceUrl><effects></effects></action><action name=\"UpdateIoTProperty\"><description>Update</description><referenceUrl></referenceUrl><effects></effects></action></actionList></actionmetadata>";
			// Covers the resource id argument in the add, delete and update resource actions.
			TmpVars[6] = new UPnPModeratedStateVariable("IoTResourceId", typeof(string), false);
			TmpVars[6].AddAssociation("AddIoTResourceAsChild", "IoTResourceId");
			TmpVars[6].AddAssociation("DeleteIoTResource", "IoTResourceId");
			TmpVars[6].AddAssociation("UpdateIoTResource", "IoTResourceId");
			TmpVars[7] = new UPnPModeratedStateVariable("_IoTStateVariableMetaData_", typeof(string), false);
			// Fixed XML text stored as a default, like the two metadata variables above. Nothing
			// in this class interprets it.
			TmpVars[7].DefaultValue = "<?xml version=\"1.0\" encoding=\"utf-8\"?><statevariablemetadata xmlns=\"IoT\"><statevariableList><statevariable name=\"_template_\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description>IDA Indoor Air Quality according to DIN 13779</description><referenceUrl>http://de.wikipedia.org/wiki/EN_13779</referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IoTEntityFriendlyName\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description>The FriendlyName of an IoTEntity.</description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IoTEntityId\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description>The ID of an IoTEntity</description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IoTEntityType\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description>The entity type eg. House rt c.</description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IoTPropertyFriendlyName\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IoTPropertyId\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IoTResourceId\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IotResourceEndPoint\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"IoTResourceEndPoint\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable><statevariable name=\"succes\"><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset><value code=\"IDA1\">HIGH :  CO2 PPM &lt; 400</value><value code=\"IDA2\">MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</value></valueset></statevariable></statevariableList></statevariablemetadata>";
			TmpVars[8] = new UPnPModeratedStateVariable("IoTPropertyFriendlyName", typeof(string), false);
			TmpVars[8].AddAssociation("AddIoTPropertyAsChild", "IoTPropertyFriendlyName");
			TmpVars[8].AddAssociation("UpdateIoTProperty", "IoTPropertyFriendlyName");
			// Associated with the type parameter of the add and update entity actions.
			TmpVars[9] = new UPnPModeratedStateVariable("IoTEntityType", typeof(string), false);
			TmpVars[9].AddAssociation("AddIoTEntityAsChild", "IoTEntityType");
			TmpVars[9].AddAssociation("UpdateIoTEntity", "IoTEntityType");
			// One variable serves three differently named arguments: ParentIoTEntityId and
			// ChildIoTEntityId of AddIoTEntityAsChild, plus IoTEntityId of three other actions.
			// All of them take their string type from it.
			TmpVars[10] = new UPnPModeratedStateVariable("IoTEntityId", typeof(string), false);
			TmpVars[10].AddAssociation("AddIoTEntityAsChild", "ParentIoTEntityId");
			TmpVars[10].AddAssociation("AddIoTEntityAsChild", "ChildIoTEntityId");
			TmpVars[10].AddAssociation("AddIoTPropertyAsChild", "IoTEntityId");
			TmpVars[10].AddAssociation("DeleteIoTEntity", "IoTEntityId");
			TmpVars[10].AddAssociation("UpdateIoTEntity", "IoTEntityId");
			// The argument name "newGuid" differs from the variable name. It must match the
			// ReturnArgument("newGuid") on CreateNewID, not the variable.
			TmpVars[11] = new UPnPModeratedStateVariable("guid", typeof(string), false);
			TmpVars[11].AddAssociation("CreateNewID", "newGuid");
			// A bool variable, so the deep argument of GetIoTEntities is typed as bool to match
			// the method's bool parameter.
			TmpVars[12] = new UPnPModeratedStateVariable("deep", typeof(bool), false);
			TmpVars[12].AddAssociation("GetIoTEntities", "deep");
			TmpVars[13] = new UPnPModeratedStateVariable("xpath", typeof(string), false);
			TmpVars[13].AddAssociation("GetIoTEntities", "xpath");
			// Related to the GetIoTEntities output, which is named by
			// ReturnArgument("IoTEntities").
			TmpVars[14] = new UPnPModeratedStateVariable("IoTEntities", typeof(string), false);
			TmpVars[14].AddAssociation("GetIoTEntities", "IoTEntities");
			// The service type string is the same text as the public URN field at the end of the
			// class. The last argument hands this nested object to the service as the target of
			// its actions.
			UPnPService Tmp = new UPnPService(1,"urn:upnp-org:serviceId:IoTEntityCatalogue","urn:schemas-upnp-org:service:IoTEntityCatalogue::1", true, this);
			// The array length of 15 must equal the number of slots filled above. An unfilled slot
			// would be null when it is added here.
			for(int i=0;i<TmpVars.Length;++i)
				Tmp.AddStateVariable(TmpVars[i]);			
			// Actions are added by name and must match public methods of this nested class. Each
			// name also appears in the associations above and in the outer RemoveAction_ methods.
			Tmp.AddMethod("AddIoTEntityAsChild");
			Tmp.AddMethod("AddIoTPropertyAsChild");
			Tmp.AddMethod("AddIoTResourceAsChild");
			Tmp.AddMethod("DeleteIoTEntity");
			Tmp.AddMethod("DeleteIoTProperty");
			Tmp.AddMethod("DeleteIoTResource");
			Tmp.AddMethod("UpdateIoTEntity");
			Tmp.AddMethod("UpdateIoTProperty");
			Tmp.AddMethod("UpdateIoTResource");
			Tmp.AddMethod("CreateNewID");
			Tmp.AddMethod("GetIoTEntities");
            return Tmp;
        }

            
        // Actions:
            [ReturnArgument("success")]
            public  bool AddIoTEntityAsChild(string ParentIoTEntityId, string ChildIoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
            {
                // Holds the result as object so both branches can share the final cast.
                object TmpOut;
                // Checked on every call, so the host's current External_ delegate wins. For
                // example, a lambda returning true makes the remote caller receive success=true.
                // Otherwise the Sink_ fallback runs the outer default, which throws code 800.
                if(Outer.External_AddIoTEntityAsChild != null)
                {
                	TmpOut=Outer.External_AddIoTEntityAsChild(ParentIoTEntityId, ChildIoTEntityId, IoTEntityFriendlyName, IoTEntityType);
                }
				else
				{
					// Sink_AddIoTEntityAsChild was set by the outer constructor. If the
					// constructor has not yet reached that assignment, this invocation has no
					// target.
					TmpOut=Sink_AddIoTEntityAsChild(ParentIoTEntityId, ChildIoTEntityId, IoTEntityFriendlyName, IoTEntityType);
                }
				// Unboxes the bool that either delegate returned. That value becomes the "success"
				// output.
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool AddIoTPropertyAsChild(string IoTEntityId, string IoTPropertyId, string IoTPropertyFriendlyName)
            {
                object TmpOut;
                // Same dispatch order as above: the host delegate first, then the Sink_ fallback.
                if(Outer.External_AddIoTPropertyAsChild != null)
                {
                	TmpOut=Outer.External_AddIoTPropertyAsChild(IoTEntityId, IoTPropertyId, IoTPropertyFriendlyName);
                }
				else
				{
					TmpOut=Sink_AddIoTPropertyAsChild(IoTEntityId, IoTPropertyId, IoTPropertyFriendlyName);
                }
				// The unboxed bool is the "success" value reported for the property add.
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool AddIoTResourceAsChild(string IoTPropertyId, string IoTResourceId, string IoTResourceEndPoint)
            {
                object TmpOut;
                // The parent here is a property id, not an entity id. It is passed to the host
                // unchanged.
                if(Outer.External_AddIoTResourceAsChild != null)
                {
                	TmpOut=Outer.External_AddIoTResourceAsChild(IoTPropertyId, IoTResourceId, IoTResourceEndPoint);
                }
				else
				{
					TmpOut=Sink_AddIoTResourceAsChild(IoTPropertyId, IoTResourceId, IoTResourceEndPoint);
                }
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool DeleteIoTEntity(string IoTEntityId)
            {
                object TmpOut;
                // The single entity id is forwarded as given. No check is made on its content
                // before dispatch.
                if(Outer.External_DeleteIoTEntity != null)
                {
                	TmpOut=Outer.External_DeleteIoTEntity(IoTEntityId);
                }
				else
				{
					TmpOut=Sink_DeleteIoTEntity(IoTEntityId);
                }
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool DeleteIoTProperty(string IoTPropertyId)
            {
                object TmpOut;
                // Dispatch for property deletion follows the same two-branch rule.
                if(Outer.External_DeleteIoTProperty != null)
                {
                	TmpOut=Outer.External_DeleteIoTProperty(IoTPropertyId);
                }
				else
				{
					TmpOut=Sink_DeleteIoTProperty(IoTPropertyId);
                }
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool DeleteIoTResource(string IoTResourceId)
            {
                object TmpOut;
                // Resource deletion uses the same fallback chain, ending in the code 800 default
                // when no host delegate is set.
                if(Outer.External_DeleteIoTResource != null)
                {
                	TmpOut=Outer.External_DeleteIoTResource(IoTResourceId);
                }
				else
				{
					TmpOut=Sink_DeleteIoTResource(IoTResourceId);
                }
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool UpdateIoTEntity(string IoTEntityId, string IoTEntityFriendlyName, string IoTEntityType)
            {
                object TmpOut;
                // The host receives the id together with the new friendly name and type, in that
                // order.
                if(Outer.External_UpdateIoTEntity != null)
                {
                	TmpOut=Outer.External_UpdateIoTEntity(IoTEntityId, IoTEntityFriendlyName, IoTEntityType);
                }
				else
				{
					TmpOut=Sink_UpdateIoTEntity(IoTEntityId, IoTEntityFriendlyName, IoTEntityType);
                }
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool UpdateIoTProperty(string IoTPropertyId, string IoTPropertyFriendlyName)
            {
                object TmpOut;
                // Only the friendly name can be changed through this action.
                if(Outer.External_UpdateIoTProperty != null)
                {
                	TmpOut=Outer.External_UpdateIoTProperty(IoTPropertyId, IoTPropertyFriendlyName);
                }
				else
				{
					TmpOut=Sink_UpdateIoTProperty(IoTPropertyId, IoTPropertyFriendlyName);
                }
				return (bool)TmpOut;            }
            [ReturnArgument("success")]
            public  bool UpdateIoTResource(string IoTResourceId, string IoTResourceEndPoint)
            {
                object TmpOut;
                // Only the end point is passed as the new value for the resource.
                if(Outer.External_UpdateIoTResource != null)
                {
                	TmpOut=Outer.External_UpdateIoTResource(IoTResourceId, IoTResourceEndPoint);
                }
				else
				{
					TmpOut=Sink_UpdateIoTResource(IoTResourceId, IoTResourceEndPoint);
                }
				return (bool)TmpOut;            }
            /// <summary>
            /// Names the output "newGuid" so it lines up with the association on the guid variable
            /// made in BuildUPnPService.
            /// </summary>
            [ReturnArgument("newGuid")]
            public  string CreateNewID()
            {
                object TmpOut;
                // With no inputs, the only choice here is which delegate produces the id string.
                if(Outer.External_CreateNewID != null)
                {
                	TmpOut=Outer.External_CreateNewID();
                }
				else
				{
					TmpOut=Sink_CreateNewID();
                }
				// A reference cast, so a null returned by the host delegate passes through as a
				// null newGuid.
				return (string)TmpOut;            }
            [ReturnArgument("IoTEntities")]
            public  string GetIoTEntities(string xpath, bool deep)
            {
                object TmpOut;
                // xpath and deep reach the host exactly as the remote caller sent them. This class
                // does no filtering of its own.
                if(Outer.External_GetIoTEntities != null)
                {
                	TmpOut=Outer.External_GetIoTEntities(xpath, deep);
                }
				else
				{
					TmpOut=Sink_GetIoTEntities(xpath, deep);
                }
				// The string returned, possibly null, becomes the "IoTEntities" output argument.
				return (string)TmpOut;            }

    }
    // Service Accesors
    public UPnPModeratedStateVariable.IAccumulator Accumulator__IoTResourceMetaData_
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).Accumulator); }}
    
    /// <summary>
    /// Each Accumulator_ and ModerationDuration_ pair looks the variable up by name on every get
    /// and set. The cast through object succeeds because BuildUPnPService created every variable as
    /// UPnPModeratedStateVariable.
    /// </summary>
    public double ModerationDuration__IoTResourceMetaData_
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).ModerationPeriod); }}
    
    
    /// <summary>
    /// Both members of this pair act on the success variable, which is shared by nine actions, so a
    /// setting made here applies to that one variable object.
    /// </summary>
    public UPnPModeratedStateVariable.IAccumulator Accumulator_success
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("success")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("success")).Accumulator); }}
    
    /// <summary>
    /// Reads or writes ModerationPeriod on the success variable itself. No value is stored in the
    /// wrapper.
    /// </summary>
    public double ModerationDuration_success
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("success")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("success")).ModerationPeriod); }}
    
    
    /// <summary>
    /// Same name-based lookup as the pairs above, applied to IoTPropertyId.
    /// </summary>
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTPropertyId
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyId")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyId")).Accumulator); }}
    
    public double ModerationDuration_IoTPropertyId
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyId")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyId")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTEntityFriendlyName
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityFriendlyName")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityFriendlyName")).Accumulator); }}
    
    public double ModerationDuration_IoTEntityFriendlyName
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityFriendlyName")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityFriendlyName")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTResourceEndPoint
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceEndPoint")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceEndPoint")).Accumulator); }}
    
    /// <summary>
    /// The value passes straight into the variable's ModerationPeriod property without any range
    /// check here.
    /// </summary>
    public double ModerationDuration_IoTResourceEndPoint
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceEndPoint")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceEndPoint")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator__IoTActionMetaData_
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).Accumulator); }}
    
    public double ModerationDuration__IoTActionMetaData_
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTResourceId
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceId")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceId")).Accumulator); }}
    
    public double ModerationDuration_IoTResourceId
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceId")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTResourceId")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator__IoTStateVariableMetaData_
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).Accumulator); }}
    
    public double ModerationDuration__IoTStateVariableMetaData_
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTPropertyFriendlyName
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyFriendlyName")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyFriendlyName")).Accumulator); }}
    
    public double ModerationDuration_IoTPropertyFriendlyName
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyFriendlyName")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTPropertyFriendlyName")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTEntityType
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityType")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityType")).Accumulator); }}
    
    public double ModerationDuration_IoTEntityType
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityType")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityType")).ModerationPeriod); }}
    
    
    /// <summary>
    /// IoTEntityId serves three differently named action arguments, so its Accumulator setting
    /// applies to one shared variable.
    /// </summary>
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTEntityId
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityId")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityId")).Accumulator); }}
    
    public double ModerationDuration_IoTEntityId
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityId")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntityId")).ModerationPeriod); }}
    
    
    /// <summary>
    /// The guid pair acts on the variable related to the newGuid output of CreateNewID.
    /// </summary>
    public UPnPModeratedStateVariable.IAccumulator Accumulator_guid
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("guid")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("guid")).Accumulator); }}
    
    public double ModerationDuration_guid
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("guid")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("guid")).ModerationPeriod); }}
    
    
    /// <summary>
    /// deep is the only variable here besides success declared as bool, and its moderation settings
    /// are handled the same way.
    /// </summary>
    public UPnPModeratedStateVariable.IAccumulator Accumulator_deep
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("deep")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("deep")).Accumulator); }}
    
    public double ModerationDuration_deep
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("deep")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("deep")).ModerationPeriod); }}
    
    
    public UPnPModeratedStateVariable.IAccumulator Accumulator_xpath
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("xpath")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("xpath")).Accumulator); }}
    
    public double ModerationDuration_xpath
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("xpath")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("xpath")).ModerationPeriod); }}
    
    
    /// <summary>
    /// IoTEntities is tied to the GetIoTEntities output, and its accessors follow the same
    /// lookup-and-cast pattern.
    /// </summary>
    public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTEntities
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntities")).Accumulator = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntities")).Accumulator); }}
    
    public double ModerationDuration_IoTEntities
    {set {((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntities")).ModerationPeriod = value; }get { return(((UPnPModeratedStateVariable)(object)_S.GetUPnPService().GetStateVariableObject("IoTEntities")).ModerationPeriod); }}
    
    
    /// <summary>
    /// Every typed property reads and writes through _S by variable name. The getter casts the
    /// stored object to the declared type, and the setter hands the value to the library's
    /// SetStateVariable.
    /// </summary>
    public string _IoTResourceMetaData_
     {
         get
         {
             return ((string)_S.GetStateVariable("_IoTResourceMetaData_"));
         }
         set
         {
             // Any OnModified callback the library raises for this write reaches the
             // OnStateVariableModified__IoTResourceMetaData_ event through the sink wired in the
             // constructor.
             _S.SetStateVariable("_IoTResourceMetaData_", value);
         }
     }
    /// <summary>
    /// Unboxes to bool, so the stored value must be a boxed bool for this getter to return.
    /// </summary>
    public bool success
     {
         get
         {
             // The string behind this property is whatever the library currently holds for
             // success.
             return ((bool)_S.GetStateVariable("success"));
         }
         set
         {
             _S.SetStateVariable("success", value);
         }
     }
    /// <summary>
    /// String property. A reference cast lets a null stored value come back as null.
    /// </summary>
    public string IoTPropertyId
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTPropertyId"));
         }
         set
         {
             _S.SetStateVariable("IoTPropertyId", value);
         }
     }
    /// <summary>
    /// Reads and writes the variable shared by the add and update entity actions.
    /// </summary>
    public string IoTEntityFriendlyName
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTEntityFriendlyName"));
         }
         set
         {
             _S.SetStateVariable("IoTEntityFriendlyName", value);
         }
     }
    public string IoTResourceEndPoint
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTResourceEndPoint"));
         }
         set
         {
             _S.SetStateVariable("IoTResourceEndPoint", value);
         }
     }
    public string _IoTActionMetaData_
     {
         get
         {
             return ((string)_S.GetStateVariable("_IoTActionMetaData_"));
         }
         set
         {
             _S.SetStateVariable("_IoTActionMetaData_", value);
         }
     }
    /// <summary>
    /// Backed by the variable related to all three resource-id arguments.
    /// </summary>
    public string IoTResourceId
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTResourceId"));
         }
         set
         {
             _S.SetStateVariable("IoTResourceId", value);
         }
     }
    public string _IoTStateVariableMetaData_
     {
         get
         {
             return ((string)_S.GetStateVariable("_IoTStateVariableMetaData_"));
         }
         set
         {
             _S.SetStateVariable("_IoTStateVariableMetaData_", value);
         }
     }
    public string IoTPropertyFriendlyName
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTPropertyFriendlyName"));
         }
         set
         {
             _S.SetStateVariable("IoTPropertyFriendlyName", value);
         }
     }
    public string IoTEntityType
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTEntityType"));
         }
         set
         {
             _S.SetStateVariable("IoTEntityType", value);
         }
     }
    /// <summary>
    /// One variable backs ParentIoTEntityId, ChildIoTEntityId and IoTEntityId, so this property
    /// shows the single value they share.
    /// </summary>
    public string IoTEntityId
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTEntityId"));
         }
         set
         {
             _S.SetStateVariable("IoTEntityId", value);
         }
     }
    /// <summary>
    /// Backed by the variable related to CreateNewID's newGuid output.
    /// </summary>
    public string guid
     {
         get
         {
             return ((string)_S.GetStateVariable("guid"));
         }
         set
         {
             _S.SetStateVariable("guid", value);
         }
     }
    /// <summary>
    /// Unboxes to bool like success, so the stored value must be a boxed bool.
    /// </summary>
    public bool deep
     {
         get
         {
             return ((bool)_S.GetStateVariable("deep"));
         }
         set
         {
             _S.SetStateVariable("deep", value);
         }
     }
    /// <summary>
    /// Holds the variable related to the xpath input of GetIoTEntities.
    /// </summary>
    public string xpath
     {
         get
         {
             return ((string)_S.GetStateVariable("xpath"));
         }
         set
         {
             _S.SetStateVariable("xpath", value);
         }
     }
    /// <summary>
    /// Holds the variable related to the IoTEntities output.
    /// </summary>
    public string IoTEntities
     {
         get
         {
             return ((string)_S.GetStateVariable("IoTEntities"));
         }
         set
         {
             _S.SetStateVariable("IoTEntities", value);
         }
     }
    

        /// <summary>
        /// The same text passed as the service type in BuildUPnPService. Anything matching on this
        /// field compares against that string.
        /// </summary>
        public static System.String URN = "urn:schemas-upnp-org:service:IoTEntityCatalogue::1";
        // State Variable Removal Mechanism
        public void RemoveStateVariable__IoTResourceMetaData_()
        {
            // Removes the object that the name lookup returns from the service. The OnModified
            // subscription added in the constructor stays attached to that object.
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_"));
        }
        public void RemoveStateVariable_success()
        {
            // success is related to nine action arguments, and removing it leaves all nine
            // associations as they were set up in BuildUPnPService.
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("success"));
        }
        public void RemoveStateVariable_IoTPropertyId()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTPropertyId"));
        }
        public void RemoveStateVariable_IoTEntityFriendlyName()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTEntityFriendlyName"));
        }
        public void RemoveStateVariable_IoTResourceEndPoint()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTResourceEndPoint"));
        }
        public void RemoveStateVariable__IoTActionMetaData_()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_"));
        }
        public void RemoveStateVariable_IoTResourceId()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTResourceId"));
        }
        public void RemoveStateVariable__IoTStateVariableMetaData_()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_"));
        }
        public void RemoveStateVariable_IoTPropertyFriendlyName()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTPropertyFriendlyName"));
        }
        public void RemoveStateVariable_IoTEntityType()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTEntityType"));
        }
        public void RemoveStateVariable_IoTEntityId()
        {
            // Removes the variable backing three differently named arguments across five actions
            // in a single call.
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTEntityId"));
        }
        public void RemoveStateVariable_guid()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("guid"));
        }
        public void RemoveStateVariable_deep()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("deep"));
        }
        public void RemoveStateVariable_xpath()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("xpath"));
        }
        public void RemoveStateVariable_IoTEntities()
        {
            _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTEntities"));
        }

        // Action Removal Mechanism
        public void RemoveAction_AddIoTEntityAsChild()
        {
            // Only the service's action entry named here is removed. The External_ field, the
            // default method and the nested action method in this class are left as they are.
            _S.GetUPnPService().RemoveMethod("AddIoTEntityAsChild");
        }
        public void RemoveAction_AddIoTPropertyAsChild()
        {
            _S.GetUPnPService().RemoveMethod("AddIoTPropertyAsChild");
        }
        public void RemoveAction_AddIoTResourceAsChild()
        {
            _S.GetUPnPService().RemoveMethod("AddIoTResourceAsChild");
        }
        public void RemoveAction_DeleteIoTEntity()
        {
            _S.GetUPnPService().RemoveMethod("DeleteIoTEntity");
        }
        public void RemoveAction_DeleteIoTProperty()
        {
            _S.GetUPnPService().RemoveMethod("DeleteIoTProperty");
        }
        public void RemoveAction_DeleteIoTResource()
        {
            _S.GetUPnPService().RemoveMethod("DeleteIoTResource");
        }
        public void RemoveAction_UpdateIoTEntity()
        {
            _S.GetUPnPService().RemoveMethod("UpdateIoTEntity");
        }
        public void RemoveAction_UpdateIoTProperty()
        {
            _S.GetUPnPService().RemoveMethod("UpdateIoTProperty");
        }
        public void RemoveAction_UpdateIoTResource()
        {
            _S.GetUPnPService().RemoveMethod("UpdateIoTResource");
        }
        public void RemoveAction_CreateNewID()
        {
            // Removes CreateNewID from the service by name. The guid variable related to it is not
            // touched here.
            _S.GetUPnPService().RemoveMethod("CreateNewID");
        }
        public void RemoveAction_GetIoTEntities()
        {
            // Removes GetIoTEntities by name. The xpath, deep and IoTEntities variables stay
            // unless removed through their own methods above.
            _S.GetUPnPService().RemoveMethod("GetIoTEntities");
        }
}
}
