// Small replacement for the UPnP device stack used by the project (namespace OpenSource.UPnP),
// written from the project's calls: services with state variables and actions bound to the public
// methods of a target object, SCPD documents, SOAP control, and the HTTP message types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Xml;

namespace OpenSource.UPnP
{
    /// <summary>A generated service wrapper: hands out the service it built.</summary>
    public interface IUPnPService
    {
        UPnPService GetUPnPService();
    }

    /// <summary>Names the output argument that carries a method's return value.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ReturnArgumentAttribute : Attribute
    {
        public ReturnArgumentAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>A UPnP error thrown by an action; sent to the caller as a UPnPError fault.</summary>
    public class UPnPCustomException : Exception
    {
        public UPnPCustomException(int code, string message) : base(message) { ErrorCode = code; }
        public int ErrorCode { get; private set; }
    }

    public class UPnPStateVariable
    {
        public delegate void ModifiedHandler(UPnPStateVariable sender, object NewValue);
        /// <summary>Raised on every set of the value (SetStateVariable or Value).</summary>
        public event ModifiedHandler OnModified;

        private readonly List<string[]> associations = new List<string[]>();
        private object value;
        private bool hasValue;

        public UPnPStateVariable(string name, Type type, bool sendEvent)
        {
            Name = name;
            ValueType = type;
            SendEvent = sendEvent;
        }

        public string Name { get; private set; }
        public Type ValueType { get; private set; }
        /// <summary>UPnP data type of ValueType (string, boolean, i4, ...).</summary>
        public string ValType { get { return UPnPTypes.Name(ValueType); } }
        public bool SendEvent { get; private set; }
        public object DefaultValue { get; set; }

        /// <summary>The last value set; before any set, DefaultValue (or the type's default).</summary>
        public object Value
        {
            get
            {
                lock (associations)
                {
                    if (hasValue) return value;
                }
                if (DefaultValue != null) return DefaultValue;
                return ValueType.IsValueType ? Activator.CreateInstance(ValueType) : null;
            }
            // In this stub a set only stores the value and raises OnModified, and no event message
            // goes out to subscribers even when SendEvent is true; a UPnP device stack sends
            // evented state variables to its subscribers when they change.
            set
            {
                lock (associations)
                {
                    this.value = value;
                    hasValue = true;
                }
                ModifiedHandler h = OnModified;
                if (h != null) h(this, value);
            }
        }

        /// <summary>Ties this variable to argument argumentName of action actionName.</summary>
        public void AddAssociation(string actionName, string argumentName)
        {
            lock (associations) associations.Add(new string[] { actionName, argumentName });
        }

        internal bool IsAssociated(string actionName, string argumentName)
        {
            lock (associations)
            {
                foreach (string[] a in associations)
                    if (a[0] == actionName && a[1] == argumentName) return true;
            }
            return false;
        }
    }

    /// <summary>A state variable with moderation settings (kept as plain properties).</summary>
    public class UPnPModeratedStateVariable : UPnPStateVariable
    {
        public interface IAccumulator
        {
        }

        public UPnPModeratedStateVariable(string name, Type type, bool sendEvent) : base(name, type, sendEvent) { }

        /// <summary>
        /// The stub only stores Accumulator and ModerationPeriod and nothing in it reads them, so
        /// changes are not delayed or combined; in the UPnP stack these settings limit how often
        /// changes to the variable are sent as events.
        /// </summary>
        public IAccumulator Accumulator { get; set; }
        public double ModerationPeriod { get; set; }
    }

    public class UPnPArgument
    {
        internal UPnPArgument(string name, string direction, UPnPStateVariable related, bool isReturnValue)
        {
            Name = name;
            Direction = direction;
            RelatedStateVariable = related;
            IsReturnValue = isReturnValue;
        }
        public string Name { get; private set; }
        /// <summary>"in" or "out".</summary>
        public string Direction { get; private set; }
        public UPnPStateVariable RelatedStateVariable { get; private set; }
        public bool IsReturnValue { get; private set; }
    }

    public class UPnPAction
    {
        internal UPnPAction(string name, MethodInfo method, UPnPArgument[] arguments)
        {
            Name = name;
            Method = method;
            Arguments = arguments;
        }
        public string Name { get; private set; }
        public UPnPArgument[] Arguments { get; private set; }
        internal MethodInfo Method { get; private set; }
    }

    public class UPnPService
    {
        [ThreadStatic] private static IPEndPoint caller;
        [ThreadStatic] private static IPEndPoint receiver;
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly object target;
        private readonly List<UPnPStateVariable> variables = new List<UPnPStateVariable>();
        private readonly List<UPnPAction> actions = new List<UPnPAction>();
        private readonly string remoteScpd, remoteControl, remoteEvent;
        internal string path; // "/upnp/<name>/" once added to a local device

        /// <summary>A local service; actions are the public methods of target named in AddMethod.</summary>
        public UPnPService(double version, string serviceId, string serviceType, bool standard, object target)
        {
            Version = version.ToString(CultureInfo.InvariantCulture);
            ServiceID = serviceId;
            ServiceURN = serviceType;
            this.target = target;
        }

        // A service of a remote device, read from its description.
        internal UPnPService(string serviceId, string serviceType, string scpdUrl, string controlUrl, string eventUrl)
        {
            ServiceID = serviceId;
            ServiceURN = serviceType;
            int c = serviceType == null ? -1 : serviceType.LastIndexOf(':');
            Version = c < 0 ? "" : serviceType.Substring(c + 1);
            remoteScpd = scpdUrl;
            remoteControl = controlUrl;
            remoteEvent = eventUrl;
            IsRemote = true;
        }

        public string ServiceID { get; set; }
        /// <summary>The service type, e.g. urn:schemas-upnp-org:service:catalogueservice::1.</summary>
        public string ServiceURN { get; private set; }
        /// <summary>Version as text ("1" for 1.0), parseable in any culture.</summary>
        public string Version { get; private set; }
        public bool IsRemote { get; private set; }
        public UPnPDevice ParentDevice { get; internal set; }

        /// <summary>Name used in this service's local URLs: the last non-numeric part of ServiceID.</summary>
        public string ServiceName
        {
            get
            {
                string[] parts = (ServiceID ?? "").Split(':');
                for (int i = parts.Length - 1; i >= 0; i--)
                {
                    int n;
                    if (parts[i] != "" && !int.TryParse(parts[i], out n)) return parts[i];
                }
                return "service";
            }
        }

        /// <summary>Remote: absolute URL from the description. Local: path on the device, absolute once the device is started.</summary>
        public string SCPDURL { get { return IsRemote ? remoteScpd : LocalUrl("scpd.xml"); } }
        public string ControlURL { get { return IsRemote ? remoteControl : LocalUrl("control"); } }
        public string EventURL { get { return IsRemote ? remoteEvent : LocalUrl("event"); } }

        private string LocalUrl(string leaf)
        {
            if (path == null) return null;
            string loc = ParentDevice == null ? null : ParentDevice.LocationURL;
            return loc == null ? path + leaf : loc.TrimEnd('/') + path + leaf;
        }

        public UPnPStateVariable[] GetStateVariables()
        {
            lock (variables) return variables.ToArray();
        }

        public UPnPAction[] Actions
        {
            get { lock (actions) return actions.ToArray(); }
        }

        public void AddStateVariable(UPnPStateVariable v)
        {
            lock (variables)
            {
                variables.RemoveAll(x => x.Name == v.Name);
                variables.Add(v);
            }
        }

        public void RemoveStateVariable(UPnPStateVariable v)
        {
            if (v == null) return;
            lock (variables) variables.Remove(v);
        }

        /// <summary>The variable of that name, or null.</summary>
        public UPnPStateVariable GetStateVariableObject(string name)
        {
            lock (variables) return variables.Find(x => x.Name == name);
        }

        public void SetStateVariable(string name, object value)
        {
            UPnPStateVariable v = GetStateVariableObject(name);
            if (v == null) throw new ArgumentException("No state variable " + name);
            v.Value = value;
        }

        public object GetStateVariable(string name)
        {
            UPnPStateVariable v = GetStateVariableObject(name);
            if (v == null) throw new ArgumentException("No state variable " + name);
            return v.Value;
        }

        /// <summary>
        /// Adds the target's public method methodName as an action: in-arguments from its parameters,
        /// one out-argument (named by [ReturnArgument], else "ReturnValue") for a non-void return.
        /// Each argument's state variable is the one associated with (action, argument).
        /// </summary>
        public void AddMethod(string methodName)
        {
            MethodInfo m = target == null ? null : target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
            if (m == null) throw new ArgumentException("No public method " + methodName + " on the service target");
            List<UPnPArgument> args = new List<UPnPArgument>();
            foreach (ParameterInfo p in m.GetParameters())
                args.Add(new UPnPArgument(p.Name, "in", Related(methodName, p.Name, p.ParameterType), false));
            if (m.ReturnType != typeof(void))
            {
                ReturnArgumentAttribute ra = (ReturnArgumentAttribute)Attribute.GetCustomAttribute(m, typeof(ReturnArgumentAttribute));
                string name = ra != null ? ra.Name : "ReturnValue";
                args.Add(new UPnPArgument(name, "out", Related(methodName, name, m.ReturnType), true));
            }
            lock (actions)
            {
                actions.RemoveAll(a => a.Name == methodName);
                actions.Add(new UPnPAction(methodName, m, args.ToArray()));
            }
        }

        // The associated variable; an argument without one gets its own A_ARG_TYPE_ variable.
        private UPnPStateVariable Related(string action, string arg, Type type)
        {
            lock (variables)
            {
                UPnPStateVariable v = variables.Find(x => x.IsAssociated(action, arg));
                if (v != null) return v;
            }
            UPnPStateVariable nv = GetStateVariableObject("A_ARG_TYPE_" + arg);
            if (nv == null)
            {
                nv = new UPnPStateVariable("A_ARG_TYPE_" + arg, type, false);
                AddStateVariable(nv);
            }
            nv.AddAssociation(action, arg);
            return nv;
        }

        public void RemoveMethod(string methodName)
        {
            lock (actions) actions.RemoveAll(a => a.Name == methodName);
        }

        public UPnPAction GetAction(string name)
        {
            lock (actions)
            {
                return actions.Find(a => a.Name == name)
                    ?? actions.Find(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>Remote end of the SOAP call running on this thread (null outside a call).</summary>
        public IPEndPoint GetCaller() { return caller; }
        /// <summary>Local end of the SOAP call running on this thread (null outside a call).</summary>
        public IPEndPoint GetReceiver() { return receiver; }

        /// <summary>
        /// Calls action actionName (case-insensitive fallback) with arguments by name (exact, then
        /// case-insensitive), converted to the parameter types. Returns the method's return value.
        /// Throws UPnPCustomException 401 (no such action), 402 (missing/invalid argument), or
        /// whatever the method throws (unwrapped).
        /// </summary>
        public object InvokeAction(string actionName, IDictionary<string, string> args)
        {
            UPnPAction a = IsRemote ? null : GetAction(actionName);
            if (a == null) throw new UPnPCustomException(401, "Invalid Action: " + actionName);
            ParameterInfo[] ps = a.Method.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                string text = null;
                if (args != null && !args.TryGetValue(ps[i].Name, out text))
                {
                    foreach (KeyValuePair<string, string> kv in args)
                        if (string.Equals(kv.Key, ps[i].Name, StringComparison.OrdinalIgnoreCase)) text = kv.Value;
                }
                if (text == null) throw new UPnPCustomException(402, "Invalid Args: missing " + ps[i].Name);
                try { values[i] = UPnPTypes.Parse(text, ps[i].ParameterType); }
                catch (Exception) { throw new UPnPCustomException(402, "Invalid Args: " + ps[i].Name); }
            }
            try
            {
                return a.Method.Invoke(target, values);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>SCPD document: built from the actions and variables (local) or fetched by HTTP GET (remote; throws on failure).</summary>
        public byte[] GetSCPDXml()
        {
            if (IsRemote) return UPnPHttp.Get(remoteScpd);
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                const string ns = "urn:schemas-upnp-org:service-1-0";
                w.WriteStartElement("scpd", ns);
                w.WriteStartElement("specVersion", ns);
                w.WriteElementString("major", ns, "1");
                w.WriteElementString("minor", ns, "0");
                w.WriteEndElement();
                w.WriteStartElement("actionList", ns);
                foreach (UPnPAction a in Actions)
                {
                    w.WriteStartElement("action", ns);
                    w.WriteElementString("name", ns, a.Name);
                    w.WriteStartElement("argumentList", ns);
                    foreach (UPnPArgument arg in a.Arguments)
                    {
                        w.WriteStartElement("argument", ns);
                        w.WriteElementString("name", ns, arg.Name);
                        w.WriteElementString("direction", ns, arg.Direction);
                        if (arg.IsReturnValue) w.WriteElementString("retval", ns, "");
                        w.WriteElementString("relatedStateVariable", ns, arg.RelatedStateVariable.Name);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("serviceStateTable", ns);
                foreach (UPnPStateVariable v in GetStateVariables())
                {
                    w.WriteStartElement("stateVariable", ns);
                    w.WriteAttributeString("sendEvents", v.SendEvent ? "yes" : "no");
                    w.WriteElementString("name", ns, v.Name);
                    w.WriteElementString("dataType", ns, v.ValType);
                    if (v.DefaultValue != null) w.WriteElementString("defaultValue", ns, UPnPTypes.Format(v.DefaultValue));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return ms.ToArray();
        }

        // Answers a SOAP control request: the action is the first element of the SOAP body.
        internal HTTPMessage Control(string body, IPEndPoint remote, IPEndPoint local)
        {
            string actionName;
            Dictionary<string, string> args = new Dictionary<string, string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(body);
                XmlNode bodyNode = doc.GetElementsByTagName("Body", SoapNs)[0];
                XmlElement call = null;
                foreach (XmlNode n in bodyNode.ChildNodes) if (call == null) call = n as XmlElement;
                actionName = call.LocalName;
                foreach (XmlNode n in call.ChildNodes)
                    if (n is XmlElement) args[n.LocalName] = n.InnerText;
            }
            catch (Exception)
            {
                return Fault(401, "Invalid Action");
            }
            caller = remote;
            receiver = local;
            try
            {
                object ret = InvokeAction(actionName, args);
                StringBuilder sb = new StringBuilder();
                sb.Append("<u:").Append(actionName).Append("Response xmlns:u=\"").Append(SecurityElement.Escape(ServiceURN)).Append("\">");
                UPnPAction a = GetAction(actionName);
                foreach (UPnPArgument arg in a.Arguments)
                    if (arg.IsReturnValue)
                        sb.Append('<').Append(arg.Name).Append('>').Append(SecurityElement.Escape(UPnPTypes.Format(ret))).Append("</").Append(arg.Name).Append('>');
                sb.Append("</u:").Append(actionName).Append("Response>");
                return Envelope(200, "OK", sb.ToString());
            }
            catch (UPnPCustomException e)
            {
                return Fault(e.ErrorCode, e.Message);
            }
            catch (Exception e)
            {
                return Fault(501, e.Message);
            }
            finally
            {
                caller = null;
                receiver = null;
            }
        }

        private static HTTPMessage Fault(int code, string message)
        {
            return Envelope(500, "Internal Server Error",
                "<s:Fault><faultcode>s:Client</faultcode><faultstring>UPnPError</faultstring><detail>" +
                "<UPnPError xmlns=\"urn:schemas-upnp-org:control-1-0\"><errorCode>" + code + "</errorCode><errorDescription>" +
                SecurityElement.Escape(message ?? "") + "</errorDescription></UPnPError></detail></s:Fault>");
        }

        private static HTTPMessage Envelope(int status, string reason, string inner)
        {
            HTTPMessage m = new HTTPMessage();
            m.StatusCode = status;
            m.StatusData = reason;
            m.AddTag("Content-Type", "text/xml; charset=\"utf-8\"");
            m.AddTag("EXT", "");
            m.StringBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"" + SoapNs +
                "\" s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><s:Body>" + inner + "</s:Body></s:Envelope>";
            return m;
        }
    }

    // CLR type <-> UPnP data type and text.
    internal static class UPnPTypes
    {
        private static readonly Dictionary<Type, string> names = new Dictionary<Type, string>
        {
            { typeof(string), "string" }, { typeof(bool), "boolean" }, { typeof(sbyte), "i1" }, { typeof(short), "i2" },
            { typeof(int), "i4" }, { typeof(long), "i8" }, { typeof(byte), "ui1" }, { typeof(ushort), "ui2" },
            { typeof(uint), "ui4" }, { typeof(ulong), "ui8" }, { typeof(float), "r4" }, { typeof(double), "r8" },
            { typeof(decimal), "number" }, { typeof(char), "char" }, { typeof(DateTime), "dateTime" },
            { typeof(byte[]), "bin.base64" }, { typeof(Uri), "uri" }, { typeof(Guid), "uuid" }
        };

        internal static string Name(Type t)
        {
            string n;
            return t != null && names.TryGetValue(t, out n) ? n : "string";
        }

        internal static object Parse(string s, Type t)
        {
            if (t == typeof(string) || t == typeof(object)) return s;
            if (t == typeof(bool))
            {
                string b = s.Trim().ToLowerInvariant();
                if (b == "1" || b == "true" || b == "yes") return true;
                if (b == "0" || b == "false" || b == "no") return false;
                throw new FormatException("not a boolean: " + s);
            }
            if (t == typeof(byte[])) return Convert.FromBase64String(s);
            if (t == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (t == typeof(Guid)) return new Guid(s);
            if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.InvariantCulture);
            return Convert.ChangeType(s.Trim(), t, CultureInfo.InvariantCulture);
        }

        internal static string Format(object v)
        {
            if (v == null) return "";
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is byte[]) return Convert.ToBase64String((byte[])v);
            if (v is DateTime) return ((DateTime)v).ToString("s", CultureInfo.InvariantCulture);
            IFormattable f = v as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString();
        }
    }

    /// <summary>An HTTP response (status, headers, body) as returned by a device's request hooks.</summary>
    public class HTTPMessage
    {
        private readonly List<KeyValuePair<string, string>> tags = new List<KeyValuePair<string, string>>();

        public HTTPMessage()
        {
            StatusCode = 200;
            StatusData = "OK";
            BodyBuffer = new byte[0];
        }

        public int StatusCode { get; set; }
        public string StatusData { get; set; }
        public byte[] BodyBuffer { get; set; }

        /// <summary>The body as UTF-8 text.</summary>
        public string StringBuffer
        {
            get { return Encoding.UTF8.GetString(BodyBuffer ?? new byte[0]); }
            set { BodyBuffer = Encoding.UTF8.GetBytes(value ?? ""); }
        }

        /// <summary>Sets (or replaces) header name.</summary>
        public void AddTag(string name, string value)
        {
            lock (tags)
            {
                tags.RemoveAll(t => string.Equals(t.Key, name, StringComparison.OrdinalIgnoreCase));
                tags.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        /// <summary>Header value, or null if missing (case-insensitive name).</summary>
        internal KeyValuePair<string, string>[] Tags
        {
            get { lock (tags) return tags.ToArray(); }
        }
    }

    /// <summary>The connection an HTTP request came in on.</summary>
    public class HTTPSession
    {
        public HTTPSession(IPEndPoint local, IPEndPoint remote)
        {
            Local = local;
            Remote = remote;
        }
        public IPEndPoint Local { get; private set; }
        public IPEndPoint Remote { get; private set; }
    }
}

namespace OpenSource.Utilities
{
    // The project names this namespace in using directives only.
    internal static class UtilitiesNamespace
    {
    }
}
