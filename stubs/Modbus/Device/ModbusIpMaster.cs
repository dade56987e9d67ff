// Stands in for the NModbus 1.x library, which is not available as a package here. This is a
// small working replacement written for this project, covering only what PMMSClient calls.

using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Modbus.Device
{
    /// <summary>A Modbus TCP master on a connected TcpClient.</summary>
    public sealed class ModbusIpMaster : ModbusMaster
    {
        private ModbusIpMaster(TcpClient tcpClient)
            : base(new ModbusIpTransport(tcpClient))
        {
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            if (tcpClient == null)
            {
                throw new ArgumentNullException("tcpClient");
            }
            return new ModbusIpMaster(tcpClient);
        }
    }

    /// <summary>
    /// Modbus TCP framing: MBAP header (transaction id, protocol 0, length, unit id), then the PDU.
    /// </summary>
    public sealed class ModbusIpTransport : ModbusTransport
    {
        private readonly TcpClient client;
        private ushort transactionId;

        internal ModbusIpTransport(TcpClient client)
        {
            this.client = client;
            ReadTimeout = 1000;
            WriteTimeout = 1000;
        }

        public override int ReadTimeout { get; set; }

        public override int WriteTimeout { get; set; }

        internal override byte[] Exchange(byte slaveAddress, byte[] request, int responseLength)
        {
            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = ReadTimeout > 0 ? ReadTimeout : Timeout.Infinite;
            stream.WriteTimeout = WriteTimeout > 0 ? WriteTimeout : Timeout.Infinite;

            // Drop anything left over, such as a late reply to a request that timed out.
            byte[] scratch = new byte[260];
            while (stream.DataAvailable)
            {
                stream.Read(scratch, 0, scratch.Length);
            }

            unchecked
            {
                transactionId++;
            }
            byte[] frame = new byte[7 + request.Length];
            frame[0] = (byte)(transactionId >> 8);
            frame[1] = (byte)transactionId;
            frame[4] = (byte)((request.Length + 1) >> 8);
            frame[5] = (byte)(request.Length + 1);
            frame[6] = slaveAddress;
            Buffer.BlockCopy(request, 0, frame, 7, request.Length);
            try
            {
                stream.Write(frame, 0, frame.Length);

                while (true)
                {
                    byte[] header = new byte[7];
                    ReadExactly(stream, header, 7);
                    int replyId = (header[0] << 8) | header[1];
                    int protocol = (header[2] << 8) | header[3];
                    int length = (header[4] << 8) | header[5];
                    if (protocol != 0 || length < 3 || length > 254)
                    {
                        throw new IOException("Reply has an invalid MBAP header.");
                    }
                    byte[] pdu = new byte[length - 1];
                    ReadExactly(stream, pdu, pdu.Length);
                    if (replyId != transactionId)
                    {
                        // A reply to an earlier request; wait for the one to this request.
                        continue;
                    }
                    if (header[6] != slaveAddress)
                    {
                        throw new IOException(string.Format(
                            "Reply is from unit {0}, expected {1}.", header[6], slaveAddress));
                    }
                    return pdu;
                }
            }
            catch (IOException ex) when (IsTimeout(ex))
            {
                throw new TimeoutException("The Modbus TCP slave did not answer in time.", ex);
            }
        }

        internal override void Close()
        {
            client.Close();
        }

        private static void ReadExactly(NetworkStream stream, byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    throw new IOException("The connection was closed by the Modbus TCP slave.");
                }
                offset += read;
            }
        }

        private static bool IsTimeout(IOException ex)
        {
            SocketException inner = ex.InnerException as SocketException;
            return inner != null
                && (inner.SocketErrorCode == SocketError.TimedOut || inner.SocketErrorCode == SocketError.WouldBlock);
        }
    }
}
