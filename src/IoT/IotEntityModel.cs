/*
 * Defines the data contracts that carry devices, their properties and readings, device and event
 * queries, and event items, plus two small helpers: an assembly resolver and an exception
 * formatter. An entity is built by chaining SetId and AddProperty, which both change and return
 * the same instance. Every contract shares one XML namespace so that serialized data stays in a
 * single namespace. DeserializeXmlStream uses XmlSerializer, which ignores the DataContract
 * attributes and matches elements by the public property names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace IoT
{
    /// <summary>
    /// A device (entity) with its properties; Pid is the device id the stores key on.
    /// </summary>
    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class IotEntity
    {
        [DataMember] public string Pid { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public List<string> TypeOf { get; set; }
        [DataMember] public List<IotProperty> Properties { get; set; }

        /// <summary>
        /// Returns this so calls chain, e.g. new IotEntity().SetId("d1").AddProperty("temp") yields
        /// Pid "d1" with one property.
        /// </summary>
        public IotEntity SetId(string pid)
        {
            Pid = pid;
            return this;
        }

        public IotEntity AddProperty(string propertyId)
        {
            // The list is created on first use, and ids are not checked for duplicates, so adding
            // "temp" twice gives two entries.
            if (Properties == null) Properties = new List<IotProperty>();
            // The property's name starts out equal to its id and can be changed afterwards.
            Properties.Add(new IotProperty { Id = propertyId, Name = propertyId });
            return this;
        }

        public static T DeserializeXmlStream<T>(Stream stream)
        {
            // T must have the XML shape XmlSerializer expects for it; when the stream does not
            // match, Deserialize throws InvalidOperationException.
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }

    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class IotProperty
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string DataType { get; set; }
        [DataMember] public string Nspace { get; set; }
        [DataMember] public List<string> TypeOf { get; set; }
        [DataMember] public UnitOfMeasure UnitOfMeasure { get; set; }
        [DataMember] public List<IotStateObservation> Observations { get; set; }
    }

    /// <summary>
    /// One reading; times are kept as text, as the stores write and parse them.
    /// </summary>
    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class IotStateObservation
    {
        [DataMember] public string Value { get; set; }
        [DataMember] public string PhenomenonTime { get; set; }
        [DataMember] public string ResultTime { get; set; }
    }

    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class UnitOfMeasure
    {
        [DataMember] public string TypeId { get; set; }
    }

    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class Meta
    {
    }

    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class DeviceQuery
    {
        [DataMember] public string DeviceId { get; set; }
        [DataMember] public string DeviceIdLike { get; set; }
        [DataMember] public string PropertyId { get; set; }
        /// <summary>
        /// After and Before are non-nullable, so a query that leaves them unset carries
        /// DateTime.MinValue; Take and Skip default to 0.
        /// </summary>
        [DataMember] public DateTime After { get; set; }
        [DataMember] public DateTime Before { get; set; }
        [DataMember] public bool OrderByAscending { get; set; }
        [DataMember] public int Take { get; set; }
        [DataMember] public int Skip { get; set; }
    }

    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class EventQuery
    {
        [DataMember] public string DeviceId { get; set; }
        [DataMember] public string State { get; set; }
        [DataMember] public DateTime After { get; set; }
        [DataMember] public DateTime Before { get; set; }
        [DataMember] public bool OrderByAscending { get; set; }
        [DataMember] public int Take { get; set; }
    }

    [DataContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public class IotEventItem
    {
        [DataMember] public string DeviceId { get; set; }
        [DataMember] public string State { get; set; }
        [DataMember] public string Topic { get; set; }
        [DataMember] public string Content { get; set; }
        [DataMember] public string Timestamp { get; set; }
    }

    public static class AssemblyResolver
    {
        /// <summary>
        /// Resolves an assembly that failed to load by name from the folder of this assembly.
        /// </summary>
        public static void HandleUnresovledAssemblies()
        {
            // Removing the handler before adding it keeps exactly one registration however often
            // this is called; removing a handler that is not registered does nothing.
            AppDomain.CurrentDomain.AssemblyResolve -= Resolve;
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        }

        private static System.Reflection.Assembly Resolve(object sender, ResolveEventArgs args)
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(AssemblyResolver).Assembly.Location),
                new System.Reflection.AssemblyName(args.Name).Name + ".dll");
            // Returning null leaves the load failure to the runtime, which reports it as usual.
            return File.Exists(file) ? System.Reflection.Assembly.LoadFrom(file) : null;
        }
    }

    public static class ExceptionExtensions
    {
        /// <summary>
        /// The message of the exception and of each inner exception, outermost first.
        /// </summary>
        public static string ToRecursiveErrorString(this Exception ex)
        {
            string result = "";
            // An ArgumentException "a" wrapping an IOException "b" gives "ArgumentException: a ->
            // IOException: b"; a null exception gives "".
            for (Exception e = ex; e != null; e = e.InnerException)
                result += (result == "" ? "" : " -> ") + e.GetType().Name + ": " + e.Message;
            return result;
        }
    }
}

namespace LinkSmart
{
}
