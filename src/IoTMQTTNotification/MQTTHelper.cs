/*
 * Publishes IoT notification objects to an MQTT broker as UTF-8 JSON. Each typed overload
 * serializes its argument with a DataContractJsonSerializer built for that exact type, logs the
 * topic and payload to the console, and passes the bytes to the byte-array overload. Only that
 * overload checks the SendMQTTEvents setting, so the JSON is still built and logged when
 * publishing is turned off. The caller supplies and owns the MQTT client.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
namespace IoTMQTTNotification
{
    public class MQTTHelper
    {
        /// <summary>
        /// Errors from reading the setting or from publishing are caught and written to the
        /// console, so callers are never told that a message was dropped.
        /// </summary>
        public static void SendMQTTEvent(string topic, byte[] payload, MqttClient client)
        {
            try
            {
                // The setting is read on every call, so a change applies to the next message; when
                // it is false, nothing is sent and nothing is logged here.
                if (IoT.Properties.Settings.Default.SendMQTTEvents)
                    client.Publish(topic, payload, MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE, false);

            }
            catch (System.Exception ex)
            {
              
                Console.WriteLine("SendMQTTEvent Failed:"+ex.Message+" Topic:"+topic);
            }
        }
        public static void SendMQTTEvent(string topic, IoTResourceNotification not, MqttClient client)
        {
            // A new serializer is created on each call, keyed to the declared type rather than to
            // the runtime type of the argument.
            DataContractJsonSerializer jsonSerialiser = new DataContractJsonSerializer(typeof(IoTResourceNotification));
            MemoryStream memStream = new MemoryStream();
            // Serialization runs outside the byte overload's try block, so a failure here
            // propagates to the caller instead of being logged.
            jsonSerialiser.WriteObject(memStream, not);
            // The bytes are decoded to a string for the log line and re-encoded below, which
            // yields the same UTF-8 payload.
            string json = Encoding.UTF8.GetString(memStream.ToArray());
            Console.WriteLine("Topic:" + topic+" PL:"+json);
            byte[] buffer = Encoding.UTF8.GetBytes(json);
            SendMQTTEvent(topic,buffer, client);
        }
        /// <summary>
        /// Same steps as the overload above, for removed-resource notifications.
        /// </summary>
        public static void SendMQTTEvent(string topic, IoTRemovedResourceNotification not, MqttClient client)
        {
            DataContractJsonSerializer jsonSerialiser = new DataContractJsonSerializer(typeof(IoTRemovedResourceNotification));
            MemoryStream memStream = new MemoryStream();
            jsonSerialiser.WriteObject(memStream, not);
            string json = Encoding.UTF8.GetString(memStream.ToArray());
            Console.WriteLine("Topic:" + topic + " PL:" + json);
            byte[] buffer = Encoding.UTF8.GetBytes(json);
            SendMQTTEvent(topic, buffer, client);
        }
        public static void SendMQTTEvent(string topic, IoTRemovedEntityNotification not, MqttClient client)
        {
            DataContractJsonSerializer jsonSerialiser = new DataContractJsonSerializer(typeof(IoTRemovedEntityNotification));
            MemoryStream memStream = new MemoryStream();
            jsonSerialiser.WriteObject(memStream, not);
            string json = Encoding.UTF8.GetString(memStream.ToArray());
            Console.WriteLine("Topic:" + topic + " PL:" + json);
            byte[] buffer = Encoding.UTF8.GetBytes(json);
            SendMQTTEvent(topic, buffer, client);
        }
        public static void SendMQTTEvent(string topic, IoTEntityNotification not, MqttClient client)
        {
            DataContractJsonSerializer jsonSerialiser = new DataContractJsonSerializer(typeof(IoTEntityNotification));
            MemoryStream memStream = new MemoryStream();
            jsonSerialiser.WriteObject(memStream, not);
            string json = Encoding.UTF8.GetString(memStream.ToArray());
            Console.WriteLine("Topic:" + topic + " PL:" + json);
            byte[] buffer = Encoding.UTF8.GetBytes(json);
            SendMQTTEvent(topic, buffer, client);
        }
        /// <summary>
        /// Publishes the association object itself as the payload.
        /// </summary>
        public static void SendMQTTEvent(string topic, IoTAssociation not, MqttClient client)
        {
            DataContractJsonSerializer jsonSerialiser = new DataContractJsonSerializer(typeof(IoTAssociation));
            MemoryStream memStream = new MemoryStream();
            jsonSerialiser.WriteObject(memStream, not);
            string json = Encoding.UTF8.GetString(memStream.ToArray());
            Console.WriteLine("Topic:" + topic + " PL:" + json);
            byte[] buffer = Encoding.UTF8.GetBytes(json);
            SendMQTTEvent(topic, buffer, client);
        }
        /// <summary>
        /// Same serialize, log and publish sequence as the other typed overloads.
        /// </summary>
        public static void SendMQTTEvent(string topic, IoTRemovedAssocitionNotification not, MqttClient client)
        {
            DataContractJsonSerializer jsonSerialiser = new DataContractJsonSerializer(typeof(IoTRemovedAssocitionNotification));
            MemoryStream memStream = new MemoryStream();
            jsonSerialiser.WriteObject(memStream, not);
            string json = Encoding.UTF8.GetString(memStream.ToArray());
            Console.WriteLine("Topic:" + topic + " PL:" + json);
            byte[] buffer = Encoding.UTF8.GetBytes(json);
            SendMQTTEvent(topic, buffer, client);
        }

    }
}
