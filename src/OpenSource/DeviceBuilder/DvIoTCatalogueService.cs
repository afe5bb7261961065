/*
 * Publishes a UPnP catalogue service. A nested class builds a UPnPService with fifteen moderated
 * string state variables and fourteen named actions, and the public class wraps it with typed
 * accessors, events and removal helpers. An incoming action reaches the matching method of the
 * nested class. That method calls the outer External_ delegate when one is set, and otherwise the
 * Sink_ delegate, which the outer constructor points at the outer method of the same name. State
 * variable reads and writes pass through the nested class to the UPnPService, and each variable's
 * OnModified is re-raised as its own OnStateVariableModified_ event. The outer constructor builds
 * the nested class before it subscribes or binds anything, because every lookup goes through the
 * service that class creates.
 */
namespace OpenSource.DeviceBuilder
{
	using System;
	using System.Net;
	using OpenSource.UPnP;
	/// <summary>
	/// Facade over the nested builder. All of its state variable, accessor and removal members look
	/// things up by string name in the one UPnPService the nested class owns.
	/// </summary>
	public class DvIoTCatalogueService : IUPnPService
	{
		/// <summary>
		/// Handlers get only the service instance, not the new value. A subscriber reads the
		/// matching typed property to learn what changed.
		/// </summary>
		public delegate void OnStateVariableModifiedHandler(DvIoTCatalogueService sender);
		/// <summary>
		/// Owns the UPnPService and carries the methods whose names are registered as actions. Each
		/// action method forwards to an outer delegate, so the behaviour can be swapped without
		/// touching this class.
		/// </summary>
		private class _DvIoTCatalogueService
		{
			/// <summary>
			/// Fallback targets used whenever the matching External_ field on the outer object is
			/// null. They stay null until the outer constructor assigns them, so an action must not
			/// be dispatched before construction finishes.
			/// </summary>
			public Delegate_GetAllGateways Sink_GetAllGateways;
			public Delegate_GetErrorIoTResources Sink_GetErrorIoTResources;
			public Delegate_GetIoTResource Sink_GetIoTResource;
			public Delegate_GetIoTResourcesAtGateway Sink_GetIoTResourcesAtGateway;
			public Delegate_GetIoTResourcesEndpoints Sink_GetIoTResourcesEndpoints;
			public Delegate_GetIoTResourcesEndpointsFromXpath Sink_GetIoTResourcesEndpointsFromXpath;
			public Delegate_GetIoTResourcesFromXpath Sink_GetIoTResourcesFromXpath;
			public Delegate_GetManualIoTResources Sink_GetManualIoTResources;
			public Delegate_GetNumberOfIoTResources Sink_GetNumberOfIoTResources;
			public Delegate_GetUnresolvedIoTResources Sink_GetUnresolvedIoTResources;
			public Delegate_RegisterResource Sink_RegisterResource;
			public Delegate_RemoveErrorIoTResources Sink_RemoveErrorIoTResources;
			public Delegate_ReScan Sink_ReScan;
			public Delegate_ReStartCatalogue Sink_ReStartCatalogue;
			/// <summary>
			/// Built once in the constructor and never replaced. Every getter, setter and removal
			/// call on the outer class goes through this instance.
			/// </summary>
			private OpenSource.UPnP.UPnPService S;
			/// <summary>
			/// Back-reference that the action methods read on every call to see whether an
			/// External_ override is present.
			/// </summary>
			private DvIoTCatalogueService Outer = null;
			/// <summary>
			/// The service is built here, so GetUPnPService returns a ready service as soon as the
			/// outer constructor has a reference to this object.
			/// </summary>
			internal _DvIoTCatalogueService(DvIoTCatalogueService n)
			{
				this.Outer = n;
				this.S = this.BuildUPnPService();
			}

			public OpenSource.UPnP.UPnPService GetUPnPService()
			{
				return(this.S);
			}
			public void SetStateVariable(string VarName, object VarValue)
			{
				this.S.SetStateVariable(VarName, VarValue);
			}
			public object GetStateVariable(string VarName)
			{
				return(this.S.GetStateVariable(VarName));
			}

			/// <summary>
			/// Declares each state variable, links it to the action arguments it types, then
			/// registers the actions. An association pairs an action name with an argument name,
			/// and the argument name is spelled exactly as the parameter or the ReturnArgument
			/// attribute on this class's method.
			/// </summary>
			protected UPnPService BuildUPnPService()
			{
				OpenSource.UPnP.UPnPStateVariable[] stateVars = new OpenSource.UPnP.UPnPStateVariable[15];
				// The IoTResource variable types the output of GetIoTResource; the same name
				// appears in that method's ReturnArgument attribute.
				stateVars[0] = new OpenSource.UPnP.UPnPModeratedStateVariable("IoTResource", typeof(string), false);
				stateVars[0].AddAssociation("GetIoTResource", "IoTResource");
				// EndpointType, DeviceList and Endpoint get no associations, so they exist only as
				// state variables and type no action argument.
				stateVars[1] = new OpenSource.UPnP.UPnPModeratedStateVariable("EndpointType", typeof(string), false);
				// One variable can type arguments of several actions. Endpointlist types the
				// output of both endpoint queries, and each argument name is written as in the
				// ReturnArgument attribute of its method.
				stateVars[2] = new OpenSource.UPnP.UPnPModeratedStateVariable("Endpointlist", typeof(string), false);
				stateVars[2].AddAssociation("GetIoTResourcesEndpoints", "IoTResourceEndpoints");
				stateVars[2].AddAssociation("GetIoTResourcesEndpointsFromXpath", "IoTresourceEndpoints");
				// RegisterResource's two inputs are typed by two separate variables, SCPD and
				// RESTendpoint. The argument names match the method's parameter names SCPDendpoint
				// and RESTendpoint.
				stateVars[3] = new OpenSource.UPnP.UPnPModeratedStateVariable("SCPD", typeof(string), false);
				stateVars[3].AddAssociation("RegisterResource", "SCPDendpoint");
				stateVars[4] = new OpenSource.UPnP.UPnPModeratedStateVariable("RESTendpoint", typeof(string), false);
				stateVars[4].AddAssociation("RegisterResource", "RESTendpoint");
				// Gateway types the gateway input of two actions: listing resources at a gateway
				// and listing unresolved ones.
				stateVars[5] = new OpenSource.UPnP.UPnPModeratedStateVariable("Gateway", typeof(string), false);
				stateVars[5].AddAssociation("GetIoTResourcesAtGateway", "gateway");
				stateVars[5].AddAssociation("GetUnresolvedIoTResources", "gateway");
				// ReturnDeviceXML types the output of three actions. Each argument name is spelled
				// as in the ReturnArgument attribute of its method, so the three differ.
				stateVars[6] = new OpenSource.UPnP.UPnPModeratedStateVariable("ReturnDeviceXML", typeof(string), false);
				stateVars[6].AddAssociation("GetIoTResourcesAtGateway", "returnResource");
				stateVars[6].AddAssociation("GetIoTResourcesFromXpath", "resourcelist");
				stateVars[6].AddAssociation("GetUnresolvedIoTResources", "returrnresourcelist");
				// NumberOfResources is a string variable, so GetNumberOfIoTResources returns its
				// count as a string, not a number.
				stateVars[7] = new OpenSource.UPnP.UPnPModeratedStateVariable("NumberOfResources", typeof(string), false);
				stateVars[7].AddAssociation("GetNumberOfIoTResources", "numberofresources");
				stateVars[8] = new OpenSource.UPnP.UPnPModeratedStateVariable("ErrorIoTResources", typeof(string), false);
				stateVars[8].AddAssociation("GetErrorIoTResources", "errorIoTResources");
				stateVars[9] = new OpenSource.UPnP.UPnPModeratedStateVariable("Gateways", typeof(string), false);
				stateVars[9].AddAssociation("GetAllGateways", "gateways");
				stateVars[10] = new OpenSource.UPnP.UPnPModeratedStateVariable("DeviceList", typeof(string), false);
				// IoTResourceId types the resourceId input of GetIoTResource, which is separate
				// from the IoTResource variable that types its output.
				stateVars[11] = new OpenSource.UPnP.UPnPModeratedStateVariable("IoTResourceId", typeof(string), false);
				stateVars[11].AddAssociation("GetIoTResource", "resourceId");
				// XPath types the xpath input of both xpath-based queries.
				stateVars[12] = new OpenSource.UPnP.UPnPModeratedStateVariable("XPath", typeof(string), false);
				stateVars[12].AddAssociation("GetIoTResourcesEndpointsFromXpath", "xpath");
				stateVars[12].AddAssociation("GetIoTResourcesFromXpath", "xpath");
				stateVars[13] = new OpenSource.UPnP.UPnPModeratedStateVariable("Endpoint", typeof(string), false);
				stateVars[14] = new OpenSource.UPnP.UPnPModeratedStateVariable("ManualIoTResources", typeof(string), false);
				stateVars[14].AddAssociation("GetManualIoTResources", "manualIoTResources");
				// Built with version 1.0, a fixed service id and the static URN. It is passed this
				// nested object, whose public methods carry the names given to AddMethod below.
				// The ID constructor of the outer class later overwrites the service id.
				OpenSource.UPnP.UPnPService S = new OpenSource.UPnP.UPnPService(1.0, "urn:upnp-org:serviceId:catalogueservice:1", DvIoTCatalogueService.URN, true, this);
				// Every slot from 0 to 14 is filled above, so the loop hands AddStateVariable
				// fifteen variables. Adding a variable means enlarging the array as well as
				// filling the new slot.
				for(int i=0; i<stateVars.Length; ++i) {S.AddStateVariable(stateVars[i]);}
				// Each name here equals a public method of this class with the same parameters;
				// registering a name without such a method leaves nothing behind it.
				S.AddMethod("GetAllGateways");
				S.AddMethod("GetErrorIoTResources");
				S.AddMethod("GetIoTResource");
				S.AddMethod("GetIoTResourcesAtGateway");
				S.AddMethod("GetIoTResourcesEndpoints");
				S.AddMethod("GetIoTResourcesEndpointsFromXpath");
				S.AddMethod("GetIoTResourcesFromXpath");
				S.AddMethod("GetManualIoTResources");
				S.AddMethod("GetNumberOfIoTResources");
				S.AddMethod("GetUnresolvedIoTResources");
				S.AddMethod("RegisterResource");
				S.AddMethod("RemoveErrorIoTResources");
				S.AddMethod("ReScan");
				S.AddMethod("ReStartCatalogue");
				return(S);
			}

			/// <summary>
			/// Dispatch rule shared by every action below: the External_ field is checked on each
			/// call, so an override can be set or cleared at any time after construction and takes
			/// effect on the next invocation. Only when it is null does the Sink_ delegate run.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("gateways")]
			public string GetAllGateways()
			{
				// The result is held as object and cast to string at the end; a null from either
				// delegate comes back as a null string.
				object ReturnValue = null;
				if(this.Outer.External_GetAllGateways != null)
				{
					ReturnValue = this.Outer.External_GetAllGateways();
				}
				else
				{
					ReturnValue = this.Sink_GetAllGateways();
				}
				return (string)(ReturnValue);
			}
			[OpenSource.UPnP.ReturnArgument("errorIoTResources")]
			public string GetErrorIoTResources()
			{
				object ReturnValue = null;
				if(this.Outer.External_GetErrorIoTResources != null)
				{
					ReturnValue = this.Outer.External_GetErrorIoTResources();
				}
				else
				{
					ReturnValue = this.Sink_GetErrorIoTResources();
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// The resourceId input is typed by the IoTResourceId variable, and the output by
			/// IoTResource.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("IoTResource")]
			public string GetIoTResource(string resourceId)
			{
				object ReturnValue = null;
				if(this.Outer.External_GetIoTResource != null)
				{
					ReturnValue = this.Outer.External_GetIoTResource(resourceId);
				}
				else
				{
					ReturnValue = this.Sink_GetIoTResource(resourceId);
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// The gateway input is typed by the Gateway variable, and the returned string by
			/// ReturnDeviceXML under the argument name in this attribute.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("returnResource")]
			public string GetIoTResourcesAtGateway(string gateway)
			{
				object ReturnValue = null;
				if(this.Outer.External_GetIoTResourcesAtGateway != null)
				{
					ReturnValue = this.Outer.External_GetIoTResourcesAtGateway(gateway);
				}
				else
				{
					ReturnValue = this.Sink_GetIoTResourcesAtGateway(gateway);
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// Takes no input and returns the string that the chosen delegate produces, typed by
			/// Endpointlist.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("IoTResourceEndpoints")]
			public string GetIoTResourcesEndpoints()
			{
				object ReturnValue = null;
				if(this.Outer.External_GetIoTResourcesEndpoints != null)
				{
					ReturnValue = this.Outer.External_GetIoTResourcesEndpoints();
				}
				else
				{
					ReturnValue = this.Sink_GetIoTResourcesEndpoints();
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// The xpath string is forwarded unchanged to the chosen delegate; this class parses or
			/// checks nothing.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("IoTresourceEndpoints")]
			public string GetIoTResourcesEndpointsFromXpath(string xpath)
			{
				object ReturnValue = null;
				if(this.Outer.External_GetIoTResourcesEndpointsFromXpath != null)
				{
					ReturnValue = this.Outer.External_GetIoTResourcesEndpointsFromXpath(xpath);
				}
				else
				{
					ReturnValue = this.Sink_GetIoTResourcesEndpointsFromXpath(xpath);
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// Same xpath input as the endpoints query, but its output argument is typed by
			/// ReturnDeviceXML rather than Endpointlist.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("resourcelist")]
			public string GetIoTResourcesFromXpath(string xpath)
			{
				object ReturnValue = null;
				if(this.Outer.External_GetIoTResourcesFromXpath != null)
				{
					ReturnValue = this.Outer.External_GetIoTResourcesFromXpath(xpath);
				}
				else
				{
					ReturnValue = this.Sink_GetIoTResourcesFromXpath(xpath);
				}
				return (string)(ReturnValue);
			}
			[OpenSource.UPnP.ReturnArgument("manualIoTResources")]
			public string GetManualIoTResources()
			{
				object ReturnValue = null;
				if(this.Outer.External_GetManualIoTResources != null)
				{
					ReturnValue = this.Outer.External_GetManualIoTResources();
				}
				else
				{
					ReturnValue = this.Sink_GetManualIoTResources();
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// The count is returned as a string because NumberOfResources is declared with type
			/// string.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("numberofresources")]
			public string GetNumberOfIoTResources()
			{
				object ReturnValue = null;
				if(this.Outer.External_GetNumberOfIoTResources != null)
				{
					ReturnValue = this.Outer.External_GetNumberOfIoTResources();
				}
				else
				{
					ReturnValue = this.Sink_GetNumberOfIoTResources();
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// The ReturnArgument name here must stay identical to the name in the ReturnDeviceXML
			/// association for this action.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("returrnresourcelist")]
			public string GetUnresolvedIoTResources(string gateway)
			{
				object ReturnValue = null;
				if(this.Outer.External_GetUnresolvedIoTResources != null)
				{
					ReturnValue = this.Outer.External_GetUnresolvedIoTResources(gateway);
				}
				else
				{
					ReturnValue = this.Sink_GetUnresolvedIoTResources(gateway);
				}
				return (string)(ReturnValue);
			}
			/// <summary>
			/// Void actions have no ReturnArgument. Both endpoints are passed to the chosen
			/// delegate in declaration order, SCPD first.
			/// </summary>
			public void RegisterResource(string SCPDendpoint, string RESTendpoint)
			{
				if(this.Outer.External_RegisterResource != null)
				{
					this.Outer.External_RegisterResource(SCPDendpoint, RESTendpoint);
				}
				else
				{
					this.Sink_RegisterResource(SCPDendpoint, RESTendpoint);
				}
			}
			/// <summary>
			/// Same dispatch with no arguments and no result; any exception from the delegate
			/// propagates to the caller.
			/// </summary>
			public void RemoveErrorIoTResources()
			{
				if(this.Outer.External_RemoveErrorIoTResources != null)
				{
					this.Outer.External_RemoveErrorIoTResources();
				}
				else
				{
					this.Sink_RemoveErrorIoTResources();
				}
			}
			/// <summary>
			/// Same override-then-fallback dispatch as the other void actions.
			/// </summary>
			public void ReScan()
			{
				if(this.Outer.External_ReScan != null)
				{
					this.Outer.External_ReScan();
				}
				else
				{
					this.Sink_ReScan();
				}
			}
			/// <summary>
			/// Last of the registered actions; same dispatch as the other void actions.
			/// </summary>
			public void ReStartCatalogue()
			{
				if(this.Outer.External_ReStartCatalogue != null)
				{
					this.Outer.External_ReStartCatalogue();
				}
				else
				{
					this.Sink_ReStartCatalogue();
				}
			}
		}
		/// <summary>
		/// Reads the version that was given to the UPnPService constructor back from its string
		/// form with double.Parse.
		/// </summary>
		public double VERSION
		{
			get{return(double.Parse(this.S.GetUPnPService().Version));}
		}
		/// <summary>
		/// One event per state variable. Each is raised by the matching OnModifiedSink_ method,
		/// which the constructor attaches to that variable's OnModified.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_IoTResource;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_EndpointType;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_Endpointlist;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_SCPD;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_RESTendpoint;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_Gateway;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_ReturnDeviceXML;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_NumberOfResources;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_ErrorIoTResources;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_Gateways;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_DeviceList;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_IoTResourceId;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_XPath;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_Endpoint;
		public  event OnStateVariableModifiedHandler OnStateVariableModified_ManualIoTResources;
		/// <summary>
		/// Typed view over the state variable of the same name. The string key is the only link to
		/// the declaration in BuildUPnPService, so the two spellings must match. The getter casts
		/// the stored object to string.
		/// </summary>
		public string IoTResource
		{
			get{return((string)this.S.GetStateVariable("IoTResource"));}
			set{this.S.SetStateVariable("IoTResource", value);}
		}
		public string EndpointType
		{
			get{return((string)this.S.GetStateVariable("EndpointType"));}
			set{this.S.SetStateVariable("EndpointType", value);}
		}
		public string Endpointlist
		{
			get{return((string)this.S.GetStateVariable("Endpointlist"));}
			set{this.S.SetStateVariable("Endpointlist", value);}
		}
		public string SCPD
		{
			get{return((string)this.S.GetStateVariable("SCPD"));}
			set{this.S.SetStateVariable("SCPD", value);}
		}
		public string RESTendpoint
		{
			get{return((string)this.S.GetStateVariable("RESTendpoint"));}
			set{this.S.SetStateVariable("RESTendpoint", value);}
		}
		public string Gateway
		{
			get{return((string)this.S.GetStateVariable("Gateway"));}
			set{this.S.SetStateVariable("Gateway", value);}
		}
		public string ReturnDeviceXML
		{
			get{return((string)this.S.GetStateVariable("ReturnDeviceXML"));}
			set{this.S.SetStateVariable("ReturnDeviceXML", value);}
		}
		/// <summary>
		/// Holds the count as a string, matching the variable's declared type, so callers parse it
		/// themselves.
		/// </summary>
		public string NumberOfResources
		{
			get{return((string)this.S.GetStateVariable("NumberOfResources"));}
			set{this.S.SetStateVariable("NumberOfResources", value);}
		}
		public string ErrorIoTResources
		{
			get{return((string)this.S.GetStateVariable("ErrorIoTResources"));}
			set{this.S.SetStateVariable("ErrorIoTResources", value);}
		}
		public string Gateways
		{
			get{return((string)this.S.GetStateVariable("Gateways"));}
			set{this.S.SetStateVariable("Gateways", value);}
		}
		public string DeviceList
		{
			get{return((string)this.S.GetStateVariable("DeviceList"));}
			set{this.S.SetStateVariable("DeviceList", value);}
		}
		public string IoTResourceId
		{
			get{return((string)this.S.GetStateVariable("IoTResourceId"));}
			set{this.S.SetStateVariable("IoTResourceId", value);}
		}
		public string XPath
		{
			get{return((string)this.S.GetStateVariable("XPath"));}
			set{this.S.SetStateVariable("XPath", value);}
		}
		public string Endpoint
		{
			get{return((string)this.S.GetStateVariable("Endpoint"));}
			set{this.S.SetStateVariable("Endpoint", value);}
		}
		public string ManualIoTResources
		{
			get{return((string)this.S.GetStateVariable("ManualIoTResources"));}
			set{this.S.SetStateVariable("ManualIoTResources", value);}
		}
		
		/// <summary>
		/// Fetches the variable object by name and casts it to UPnPModeratedStateVariable. The cast
		/// holds because every variable in BuildUPnPService is created as that type. The lookup is
		/// repeated on every get and set, not cached.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTResource
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResource")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResource")).Accumulator = value;}
		}
		/// <summary>
		/// Reads or replaces the moderation period of the same variable object, using the same
		/// by-name lookup and cast as the accumulator accessor above.
		/// </summary>
		public double ModerationDuration_IoTResource
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResource")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResource")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_EndpointType
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("EndpointType")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("EndpointType")).Accumulator = value;}
		}
		public double ModerationDuration_EndpointType
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("EndpointType")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("EndpointType")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_Endpointlist
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpointlist")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpointlist")).Accumulator = value;}
		}
		public double ModerationDuration_Endpointlist
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpointlist")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpointlist")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_SCPD
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("SCPD")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("SCPD")).Accumulator = value;}
		}
		public double ModerationDuration_SCPD
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("SCPD")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("SCPD")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_RESTendpoint
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("RESTendpoint")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("RESTendpoint")).Accumulator = value;}
		}
		public double ModerationDuration_RESTendpoint
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("RESTendpoint")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("RESTendpoint")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_Gateway
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateway")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateway")).Accumulator = value;}
		}
		public double ModerationDuration_Gateway
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateway")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateway")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_ReturnDeviceXML
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ReturnDeviceXML")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ReturnDeviceXML")).Accumulator = value;}
		}
		public double ModerationDuration_ReturnDeviceXML
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ReturnDeviceXML")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ReturnDeviceXML")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_NumberOfResources
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("NumberOfResources")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("NumberOfResources")).Accumulator = value;}
		}
		public double ModerationDuration_NumberOfResources
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("NumberOfResources")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("NumberOfResources")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_ErrorIoTResources
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ErrorIoTResources")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ErrorIoTResources")).Accumulator = value;}
		}
		public double ModerationDuration_ErrorIoTResources
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ErrorIoTResources")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ErrorIoTResources")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_Gateways
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateways")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateways")).Accumulator = value;}
		}
		public double ModerationDuration_Gateways
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateways")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Gateways")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_DeviceList
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("DeviceList")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("DeviceList")).Accumulator = value;}
		}
		public double ModerationDuration_DeviceList
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("DeviceList")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("DeviceList")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTResourceId
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResourceId")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResourceId")).Accumulator = value;}
		}
		public double ModerationDuration_IoTResourceId
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResourceId")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("IoTResourceId")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_XPath
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("XPath")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("XPath")).Accumulator = value;}
		}
		public double ModerationDuration_XPath
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("XPath")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("XPath")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_Endpoint
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpoint")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpoint")).Accumulator = value;}
		}
		public double ModerationDuration_Endpoint
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpoint")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("Endpoint")).ModerationPeriod = value;}
		}
		public UPnPModeratedStateVariable.IAccumulator Accumulator_ManualIoTResources
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ManualIoTResources")).Accumulator);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ManualIoTResources")).Accumulator = value;}
		}
		public double ModerationDuration_ManualIoTResources
		{
			get{return(((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ManualIoTResources")).ModerationPeriod);}
			set{((UPnPModeratedStateVariable)this.S.GetUPnPService().GetStateVariableObject("ManualIoTResources")).ModerationPeriod = value;}
		}
		/// <summary>
		/// Looks the variable up by name and hands that object to RemoveStateVariable. The typed
		/// property and the accumulator and moderation accessors for the same name all rely on that
		/// same lookup.
		/// </summary>
		public void RemoveStateVariable_IoTResource()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("IoTResource"));
		}
		public void RemoveStateVariable_EndpointType()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("EndpointType"));
		}
		public void RemoveStateVariable_Endpointlist()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("Endpointlist"));
		}
		public void RemoveStateVariable_SCPD()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("SCPD"));
		}
		public void RemoveStateVariable_RESTendpoint()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("RESTendpoint"));
		}
		public void RemoveStateVariable_Gateway()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("Gateway"));
		}
		public void RemoveStateVariable_ReturnDeviceXML()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("ReturnDeviceXML"));
		}
		public void RemoveStateVariable_NumberOfResources()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("NumberOfResources"));
		}
		public void RemoveStateVariable_ErrorIoTResources()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("ErrorIoTResources"));
		}
		public void RemoveStateVariable_Gateways()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("Gateways"));
		}
		public void RemoveStateVariable_DeviceList()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("DeviceList"));
		}
		public void RemoveStateVariable_IoTResourceId()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("IoTResourceId"));
		}
		public void RemoveStateVariable_XPath()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("XPath"));
		}
		public void RemoveStateVariable_Endpoint()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("Endpoint"));
		}
		public void RemoveStateVariable_ManualIoTResources()
		{
			this.S.GetUPnPService().RemoveStateVariable(this.S.GetUPnPService().GetStateVariableObject("ManualIoTResources"));
		}

		/// <summary>
		/// Removes the action by name only; the nested method and the External_ and Sink_ delegates
		/// for it stay in place.
		/// </summary>
		public void RemoveAction_GetAllGateways()
		{
			this.S.GetUPnPService().RemoveMethod("GetAllGateways");
		}
		public void RemoveAction_GetErrorIoTResources()
		{
			this.S.GetUPnPService().RemoveMethod("GetErrorIoTResources");
		}
		public void RemoveAction_GetIoTResource()
		{
			this.S.GetUPnPService().RemoveMethod("GetIoTResource");
		}
		public void RemoveAction_GetIoTResourcesAtGateway()
		{
			this.S.GetUPnPService().RemoveMethod("GetIoTResourcesAtGateway");
		}
		public void RemoveAction_GetIoTResourcesEndpoints()
		{
			this.S.GetUPnPService().RemoveMethod("GetIoTResourcesEndpoints");
		}
		public void RemoveAction_GetIoTResourcesEndpointsFromXpath()
		{
			this.S.GetUPnPService().RemoveMethod("GetIoTResourcesEndpointsFromXpath");
		}
		public void RemoveAction_GetIoTResourcesFromXpath()
		{
			this.S.GetUPnPService().RemoveMethod("GetIoTResourcesFromXpath");
		}
		public void RemoveAction_GetManualIoTResources()
		{
			this.S.GetUPnPService().RemoveMethod("GetManualIoTResources");
		}
		public void RemoveAction_GetNumberOfIoTResources()
		{
			this.S.GetUPnPService().RemoveMethod("GetNumberOfIoTResources");
		}
		public void RemoveAction_GetUnresolvedIoTResources()
		{
			this.S.GetUPnPService().RemoveMethod("GetUnresolvedIoTResources");
		}
		public void RemoveAction_RegisterResource()
		{
			this.S.GetUPnPService().RemoveMethod("RegisterResource");
		}
		public void RemoveAction_RemoveErrorIoTResources()
		{
			this.S.GetUPnPService().RemoveMethod("RemoveErrorIoTResources");
		}
		public void RemoveAction_ReScan()
		{
			this.S.GetUPnPService().RemoveMethod("ReScan");
		}
		public void RemoveAction_ReStartCatalogue()
		{
			this.S.GetUPnPService().RemoveMethod("ReStartCatalogue");
		}


		/// <summary>
		/// Forwards to the underlying service; the endpoint returned is whatever the UPnP library
		/// reports for the current call.
		/// </summary>
		public IPEndPoint GetCaller()
		{
			return(this.S.GetUPnPService().GetCaller());
		}
		/// <summary>
		/// Forwards to the underlying service in the same way as GetCaller.
		/// </summary>
		public IPEndPoint GetReceiver()
		{
			return(this.S.GetUPnPService().GetReceiver());
		}
		/// <summary>
		/// Public override hooks, null by default. When one is set, the nested action method calls
		/// it instead of the Sink_ default, with the same arguments and return type.
		/// </summary>
		public Delegate_GetAllGateways External_GetAllGateways = null;
		public Delegate_GetErrorIoTResources External_GetErrorIoTResources = null;
		public Delegate_GetIoTResource External_GetIoTResource = null;
		public Delegate_GetIoTResourcesAtGateway External_GetIoTResourcesAtGateway = null;
		public Delegate_GetIoTResourcesEndpoints External_GetIoTResourcesEndpoints = null;
		public Delegate_GetIoTResourcesEndpointsFromXpath External_GetIoTResourcesEndpointsFromXpath = null;
		public Delegate_GetIoTResourcesFromXpath External_GetIoTResourcesFromXpath = null;
		public Delegate_GetManualIoTResources External_GetManualIoTResources = null;
		public Delegate_GetNumberOfIoTResources External_GetNumberOfIoTResources = null;
		public Delegate_GetUnresolvedIoTResources External_GetUnresolvedIoTResources = null;
		/// <summary>
		/// Overrides for the four void actions; when set, they replace the default for that action.
		/// </summary>
		public Delegate_RegisterResource External_RegisterResource = null;
		public Delegate_RemoveErrorIoTResources External_RemoveErrorIoTResources = null;
		public Delegate_ReScan External_ReScan = null;
		public Delegate_ReStartCatalogue External_ReStartCatalogue = null;

		/// <summary>
		/// The nested builder, shared by every accessor; it is assigned first in the constructor.
		/// </summary>
		_DvIoTCatalogueService S;
		/// <summary>
		/// Order matters: the nested object must exist before any GetStateVariableObject lookup.
		/// Every action Sink_ is bound to this object's default method before the constructor
		/// returns.
		/// </summary>
		public DvIoTCatalogueService()
		{
			this.S = new _DvIoTCatalogueService(this);
			// Subscribes to OnModified on each variable object so that a change surfaces as the
			// matching public event. The names must match those declared in BuildUPnPService.
			this.S.GetUPnPService().GetStateVariableObject("IoTResource").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_IoTResource);
			this.S.GetUPnPService().GetStateVariableObject("EndpointType").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_EndpointType);
			this.S.GetUPnPService().GetStateVariableObject("Endpointlist").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_Endpointlist);
			this.S.GetUPnPService().GetStateVariableObject("SCPD").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_SCPD);
			this.S.GetUPnPService().GetStateVariableObject("RESTendpoint").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_RESTendpoint);
			this.S.GetUPnPService().GetStateVariableObject("Gateway").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_Gateway);
			this.S.GetUPnPService().GetStateVariableObject("ReturnDeviceXML").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_ReturnDeviceXML);
			this.S.GetUPnPService().GetStateVariableObject("NumberOfResources").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_NumberOfResources);
			this.S.GetUPnPService().GetStateVariableObject("ErrorIoTResources").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_ErrorIoTResources);
			this.S.GetUPnPService().GetStateVariableObject("Gateways").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_Gateways);
			this.S.GetUPnPService().GetStateVariableObject("DeviceList").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_DeviceList);
			this.S.GetUPnPService().GetStateVariableObject("IoTResourceId").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_IoTResourceId);
			this.S.GetUPnPService().GetStateVariableObject("XPath").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_XPath);
			this.S.GetUPnPService().GetStateVariableObject("Endpoint").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_Endpoint);
			this.S.GetUPnPService().GetStateVariableObject("ManualIoTResources").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_ManualIoTResources);
			// Points each fallback at this class's own method of the same name. External_ fields
			// still win whenever they are set.
			this.S.Sink_GetAllGateways = new Delegate_GetAllGateways(this.GetAllGateways);
			this.S.Sink_GetErrorIoTResources = new Delegate_GetErrorIoTResources(this.GetErrorIoTResources);
			this.S.Sink_GetIoTResource = new Delegate_GetIoTResource(this.GetIoTResource);
			this.S.Sink_GetIoTResourcesAtGateway = new Delegate_GetIoTResourcesAtGateway(this.GetIoTResourcesAtGateway);
			this.S.Sink_GetIoTResourcesEndpoints = new Delegate_GetIoTResourcesEndpoints(this.GetIoTResourcesEndpoints);
			this.S.Sink_GetIoTResourcesEndpointsFromXpath = new Delegate_GetIoTResourcesEndpointsFromXpath(this.GetIoTResourcesEndpointsFromXpath);
			this.S.Sink_GetIoTResourcesFromXpath = new Delegate_GetIoTResourcesFromXpath(this.GetIoTResourcesFromXpath);
			this.S.Sink_GetManualIoTResources = new Delegate_GetManualIoTResources(this.GetManualIoTResources);
			this.S.Sink_GetNumberOfIoTResources = new Delegate_GetNumberOfIoTResources(this.GetNumberOfIoTResources);
			this.S.Sink_GetUnresolvedIoTResources = new Delegate_GetUnresolvedIoTResources(this.GetUnresolvedIoTResources);
			this.S.Sink_RegisterResource = new Delegate_RegisterResource(this.RegisterResource);
			this.S.Sink_RemoveErrorIoTResources = new Delegate_RemoveErrorIoTResources(this.RemoveErrorIoTResources);
			this.S.Sink_ReScan = new Delegate_ReScan(this.ReScan);
			this.S.Sink_ReStartCatalogue = new Delegate_ReStartCatalogue(this.ReStartCatalogue);
		}
		/// <summary>
		/// Chains to the parameterless constructor, so the service is fully built and wired before
		/// its service id is replaced with the one given.
		/// </summary>
		public DvIoTCatalogueService(string ID) : this()
		{
			this.S.GetUPnPService().ServiceID = ID;
		}
		/// <summary>
		/// Returns the UPnPService built by the nested class, which is the same object every
		/// accessor here reads from.
		/// </summary>
		public OpenSource.UPnP.UPnPService GetUPnPService()
		{
			return(this.S.GetUPnPService());
		}
		/// <summary>
		/// Copying the event to a local before the null check means a subscriber removed between
		/// the check and the call cannot turn the invocation into a null call. NewValue is dropped;
		/// only the service is passed on.
		/// </summary>
		private void OnModifiedSink_IoTResource(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_IoTResource;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_EndpointType(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_EndpointType;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_Endpointlist(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_Endpointlist;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_SCPD(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_SCPD;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_RESTendpoint(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_RESTendpoint;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_Gateway(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_Gateway;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_ReturnDeviceXML(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_ReturnDeviceXML;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_NumberOfResources(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_NumberOfResources;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_ErrorIoTResources(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_ErrorIoTResources;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_Gateways(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_Gateways;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_DeviceList(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_DeviceList;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_IoTResourceId(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_IoTResourceId;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_XPath(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_XPath;
			if(H!=null) H(this);
		}
		private void OnModifiedSink_Endpoint(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_Endpoint;
			if(H!=null) H(this);
		}
		/// <summary>
		/// Last of the per-variable forwarders; it follows the same copy, check and invoke pattern.
		/// </summary>
		private void OnModifiedSink_ManualIoTResources(UPnPStateVariable sender, object NewValue)
		{
			OnStateVariableModifiedHandler H;
			H = this.OnStateVariableModified_ManualIoTResources;
			if(H!=null) H(this);
		}
		/// <summary>
		/// Default target of Sink_GetAllGateways, reached only while External_GetAllGateways is
		/// null. It throws UPnPCustomException with code 800 and the given message instead of
		/// returning a value.
		/// </summary>
		public string GetAllGateways()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetErrorIoTResources()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetIoTResource(string resourceId)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetIoTResourcesAtGateway(string gateway)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetIoTResourcesEndpoints()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetIoTResourcesEndpointsFromXpath(string xpath)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetIoTResourcesFromXpath(string xpath)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetManualIoTResources()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetNumberOfIoTResources()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public string GetUnresolvedIoTResources(string gateway)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		/// <summary>
		/// Default target of Sink_RegisterResource, reached only while External_RegisterResource is
		/// null. It throws UPnPCustomException with code 800.
		/// </summary>
		public void RegisterResource(string SCPDendpoint, string RESTendpoint)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void RemoveErrorIoTResources()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void ReScan()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void ReStartCatalogue()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		/// <summary>
		/// Static and read by BuildUPnPService during construction. Changing it affects only
		/// instances created afterwards, not services already built.
		/// </summary>
		public static string URN = "urn:schemas-upnp-org:service:catalogueservice::1";
		/// <summary>
		/// Each delegate mirrors one nested action method's signature; the External_ and Sink_
		/// fields for that action share this type.
		/// </summary>
		public delegate string Delegate_GetAllGateways();
		public delegate string Delegate_GetErrorIoTResources();
		public delegate string Delegate_GetIoTResource(string resourceId);
		public delegate string Delegate_GetIoTResourcesAtGateway(string gateway);
		public delegate string Delegate_GetIoTResourcesEndpoints();
		public delegate string Delegate_GetIoTResourcesEndpointsFromXpath(string xpath);
		public delegate string Delegate_GetIoTResourcesFromXpath(string xpath);
		public delegate string Delegate_GetManualIoTResources();
		public delegate string Delegate_GetNumberOfIoTResources();
		public delegate string Delegate_GetUnresolvedIoTResources(string gateway);
		/// <summary>
		/// Void action delegates, used by the ReScan, ReStartCatalogue, RegisterResource and
		/// RemoveErrorIoTResources hooks and fallbacks.
		/// </summary>
		public delegate void Delegate_ReScan();
		public delegate void Delegate_ReStartCatalogue();
		public delegate void Delegate_RegisterResource(string SCPDendpoint, string RESTendpoint);
		public delegate void Delegate_RemoveErrorIoTResources();
	}
}
