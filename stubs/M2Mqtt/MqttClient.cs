// Replacement stub for M2Mqtt's uPLibrary.Networking.M2Mqtt.MqttClient: a small synchronous
// MQTT 3.1.1 client over TCP with only what the IoT code calls (constructor, Connect, Publish).
// CONNECT uses a clean session and keep-alive 0, so the broker never drops an idle connection;
// PUBLISH supports QoS 0, 1 (PUBACK) and 2 (PUBREC/PUBREL/PUBCOMP), acks are read inline.
// One lock serialises all traffic, so a client may be shared between threads.
// Errors surface as exceptions; after a failure the client is disconnected.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace uPLibrary.Networking.M2Mqtt
{
    public class MqttClient
    {
        const int Port = 1883;
        const int ReadTimeoutMs = 10000;

        readonly IPAddress address;
        readonly object sync = new object();
        TcpClient tcp;
        NetworkStream stream;
        ushort lastPacketId;

        public MqttClient(IPAddress brokerIpAddress)
        {
            address = brokerIpAddress;
        }

        /// <summary>
        /// Returns nothing and throws an IOException when the CONNACK return code is not zero,
        /// whereas M2Mqtt's Connect returns that code as a byte for the caller to check.
        /// </summary>
        public void Connect(string clientId)
        {
            lock (sync)
            {
                Close();
                try
                {
                    tcp = new TcpClient(address.AddressFamily);
                    tcp.NoDelay = true;
                    tcp.Connect(address, Port);
                    tcp.ReceiveTimeout = ReadTimeoutMs;
                    tcp.SendTimeout = ReadTimeoutMs;
                    stream = tcp.GetStream();

                    MemoryStream body = new MemoryStream();
                    WriteString(body, "MQTT");
                    body.WriteByte(4);                      // protocol level 3.1.1
                    body.WriteByte(0x02);                   // clean session
                    // Keep-alive 0 turns off the idle timeout, while M2Mqtt's Connect sends a
                    // non-zero keep-alive period by default and pings the broker to keep the
                    // session open.
                    WriteUShort(body, 0);                   // no keep-alive
                    WriteString(body, clientId);
                    Send(0x10, body.ToArray());

                    byte[] ack = Expect(0x20, 2);
                    if (ack[1] != 0)
                        throw new IOException("MQTT connection refused by broker, return code " + ack[1]);
                }
                catch
                {
                    Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Blocks until the QoS 1 or 2 handshake completes and throws on any failure, whereas
        /// M2Mqtt's Publish queues the message, returns its id at once and handles acknowledgements
        /// on a background thread.
        /// </summary>
        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            lock (sync)
            {
                if (stream == null)
                    throw new InvalidOperationException("MQTT client is not connected");
                try
                {
                    ushort id = 0;
                    MemoryStream body = new MemoryStream();
                    WriteString(body, topic);
                    if (qosLevel > 0)
                    {
                        id = NextPacketId();
                        WriteUShort(body, id);
                    }
                    if (message != null)
                        body.Write(message, 0, message.Length);
                    Send((byte)(0x30 | (qosLevel << 1) | (retain ? 1 : 0)), body.ToArray());

                    if (qosLevel == 1)
                    {
                        CheckId(Expect(0x40, 2), id, "PUBACK");
                    }
                    else if (qosLevel == 2)
                    {
                        CheckId(Expect(0x50, 2), id, "PUBREC");
                        Send(0x62, new byte[] { (byte)(id >> 8), (byte)id });
                        CheckId(Expect(0x70, 2), id, "PUBCOMP");
                    }
                    return id;
                }
                catch
                {
                    Close();
                    throw;
                }
            }
        }

        ushort NextPacketId()
        {
            lastPacketId = (ushort)(lastPacketId == ushort.MaxValue ? 1 : lastPacketId + 1);
            return lastPacketId;
        }

        void Close()
        {
            if (tcp != null)
                tcp.Close();
            tcp = null;
            stream = null;
        }

        void Send(byte header, byte[] body)
        {
            MemoryStream packet = new MemoryStream();
            packet.WriteByte(header);
            int len = body.Length;
            do
            {
                byte b = (byte)(len % 128);
                len /= 128;
                if (len > 0)
                    b |= 0x80;
                packet.WriteByte(b);
            } while (len > 0);
            packet.Write(body, 0, body.Length);
            byte[] bytes = packet.ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }

        // Reads one packet and checks its fixed header byte and body length.
        byte[] Expect(byte header, int length)
        {
            int got = ReadByte();
            int len = 0, shift = 0, b;
            do
            {
                if (shift > 21)
                    throw new IOException("MQTT malformed remaining length");
                b = ReadByte();
                len |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            byte[] body = new byte[len];
            for (int read = 0; read < len; )
            {
                int n = stream.Read(body, read, len - read);
                if (n <= 0)
                    throw new IOException("MQTT connection closed by broker");
                read += n;
            }
            if (got != header || len != length)
                throw new IOException("MQTT unexpected packet 0x" + got.ToString("X2") + " (expected 0x" + header.ToString("X2") + ")");
            return body;
        }

        int ReadByte()
        {
            int b = stream.ReadByte();
            if (b < 0)
                throw new IOException("MQTT connection closed by broker");
            return b;
        }

        static void CheckId(byte[] body, ushort id, string name)
        {
            if (((body[0] << 8) | body[1]) != id)
                throw new IOException("MQTT " + name + " for wrong packet id");
        }

        static void WriteUShort(Stream s, int value)
        {
            s.WriteByte((byte)(value >> 8));
            s.WriteByte((byte)value);
        }

        static void WriteString(Stream s, string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            WriteUShort(s, bytes.Length);
            s.Write(bytes, 0, bytes.Length);
        }
    }
}
