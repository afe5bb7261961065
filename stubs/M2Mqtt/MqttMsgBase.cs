// Replacement stub for M2Mqtt's uPLibrary.Networking.M2Mqtt.Messages.MqttMsgBase:
// only the QoS constant the IoT code uses (MQTTHelper publishes with QoS 2).
namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public class MqttMsgBase
    {
        public const byte QOS_LEVEL_EXACTLY_ONCE = 0x02;
    }
}
