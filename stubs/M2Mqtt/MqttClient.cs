// Stand-in for the M2Mqtt client library, which no package registry serves: a small MQTT 3.1.1
// client over TCP port 1883 with the members the program calls (CONNECT/CONNACK, SUBSCRIBE,
// PUBLISH at QoS 0 both ways, DISCONNECT). Keep-alive is off, so the broker never times it out.
// The constructor resolves the broker's host name and throws when it can't be resolved.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace uPLibrary.Networking.M2Mqtt
{
    public class MqttClient
    {
        public delegate void MqttMsgPublishEventHandler(object sender, Messages.MqttMsgPublishEventArgs e);
        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;

        private readonly IPAddress mBroker;
        private TcpClient mTcp;
        private NetworkStream mStream;
        private volatile bool mConnected;
        private ushort mPacketId;

        public MqttClient(string brokerHostName)
        {
            mBroker = Dns.GetHostAddresses(brokerHostName)[0];
        }

        public bool IsConnected
        {
            get { return mConnected; }
        }

        /// <summary>
        /// A refused connection closes the socket and throws an IOException that carries the return
        /// code. M2Mqtt instead returns the nonzero code and leaves IsConnected false.
        /// </summary>
        public byte Connect(string clientId, string username, string password)
        {
            mTcp = new TcpClient(mBroker.AddressFamily);
            mTcp.Connect(mBroker, 1883);
            mStream = mTcp.GetStream();
            MemoryStream body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4);                      //协议级别 3.1.1
            body.WriteByte(0xC2);                   //用户名, 密码, clean session
            body.WriteByte(0); body.WriteByte(0);   //keep alive 关闭
            WriteString(body, clientId);
            WriteString(body, username);
            WriteString(body, password);
            Send(0x10, body.ToArray());

            mStream.ReadTimeout = 5000;
            byte header;
            byte[] connack = ReadPacket(out header);
            if (header != 0x20 || connack[1] != 0)
            {
                mTcp.Close();
                throw new IOException("MQTT connect refused: " + connack[1]);
            }
            mStream.ReadTimeout = Timeout.Infinite;
            mConnected = true;
            Thread reader = new Thread(ReceiveLoop);
            reader.IsBackground = true;
            reader.Start();
            return connack[1];
        }

        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            MemoryStream body = new MemoryStream();
            ushort id = NextId();
            body.WriteByte((byte)(id >> 8)); body.WriteByte((byte)id);
            for (int i = 0; i < topics.Length; i++)
            {
                WriteString(body, topics[i]);
                body.WriteByte(qosLevels[i]);
            }
            Send(0x82, body.ToArray());
            return id;
        }

        /// <summary>
        /// qosLevel is ignored: the packet always goes out at QoS 0 with no packet ID, and the
        /// method returns 0. M2Mqtt sends at the requested QoS and returns the message ID.
        /// </summary>
        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            MemoryStream body = new MemoryStream();
            WriteString(body, topic);
            body.Write(message, 0, message.Length);
            Send((byte)(retain ? 0x31 : 0x30), body.ToArray());
            return 0;
        }

        public void Disconnect()
        {
            try
            {
                Send(0xE0, new byte[0]);
            }
            finally
            {
                mConnected = false;
                mTcp.Close();
            }
        }

        private void ReceiveLoop()
        {
            try
            {
                while (true)
                {
                    byte header;
                    byte[] body = ReadPacket(out header);
                    if ((header & 0xF0) != 0x30)
                        continue;                   //SUBACK 等
                    int topicLen = body[0] << 8 | body[1];
                    string topic = Encoding.UTF8.GetString(body, 2, topicLen);
                    int start = 2 + topicLen + ((header & 0x06) != 0 ? 2 : 0);   //QoS>0 时有报文ID
                    byte[] message = new byte[body.Length - start];
                    Array.Copy(body, start, message, 0, message.Length);
                    MqttMsgPublishEventHandler handler = MqttMsgPublishReceived;
                    if (handler != null)
                        handler(this, new Messages.MqttMsgPublishEventArgs(topic, message));
                }
            }
            catch
            {
            }
            mConnected = false;
        }

        //读取一个报文: 固定头的类型字节与剩余部分
        private byte[] ReadPacket(out byte header)
        {
            header = ReadByte();
            int length = 0, shift = 0;
            byte b;
            do
            {
                b = ReadByte();
                length |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            byte[] body = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = mStream.Read(body, read, length - read);
                if (n <= 0)
                    throw new IOException("MQTT connection closed");
                read += n;
            }
            return body;
        }

        private byte ReadByte()
        {
            int b = mStream.ReadByte();
            if (b < 0)
                throw new IOException("MQTT connection closed");
            return (byte)b;
        }

        private void Send(byte header, byte[] body)
        {
            MemoryStream packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(b | 0x80) : b);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            lock (this)
            {
                mStream.Write(packet.ToArray(), 0, (int)packet.Length);
            }
        }

        private static void WriteString(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.WriteByte((byte)(bytes.Length >> 8));
            stream.WriteByte((byte)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        private ushort NextId()
        {
            mPacketId = (ushort)(mPacketId % 65535 + 1);
            return mPacketId;
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public class MqttMsgBase
    {
        public const byte QOS_LEVEL_AT_MOST_ONCE = 0x00;
    }

    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(string topic, byte[] message)
        {
            Topic = topic;
            Message = message;
        }

        public string Topic { get; private set; }
        public byte[] Message { get; private set; }
    }
}
