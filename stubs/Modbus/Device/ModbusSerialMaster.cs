// Stands in for the NModbus 1.x library, which is not available as a package here. This is a
// small working replacement written for this project, covering only what PMMSClient calls.

using System;
using System.IO;
using System.IO.Ports;
using Modbus.Utility;

namespace Modbus.Device
{
    /// <summary>A Modbus RTU master on a serial port.</summary>
    public sealed class ModbusSerialMaster : ModbusMaster, IModbusSerialMaster
    {
        private ModbusSerialMaster(SerialPort serialPort)
            : base(new ModbusRtuTransport(serialPort))
        {
        }

        /// <summary>
        /// Creates an RTU master on the port. The port may be closed, re-configured and reopened
        /// later; each request uses it as it is at that moment.
        /// </summary>
        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            if (serialPort == null)
            {
                throw new ArgumentNullException("serialPort");
            }
            return new ModbusSerialMaster(serialPort);
        }
    }

    /// <summary>
    /// RTU framing: slave address, PDU, CRC-16 low byte first. Timeouts are the port's own.
    /// </summary>
    public sealed class ModbusRtuTransport : ModbusTransport
    {
        private readonly SerialPort port;

        internal ModbusRtuTransport(SerialPort port)
        {
            this.port = port;
        }

        public override int ReadTimeout
        {
            get { return port.ReadTimeout; }
            set { port.ReadTimeout = value; }
        }

        public override int WriteTimeout
        {
            get { return port.WriteTimeout; }
            set { port.WriteTimeout = value; }
        }

        internal override byte[] Exchange(byte slaveAddress, byte[] request, int responseLength)
        {
            byte[] frame = new byte[request.Length + 3];
            frame[0] = slaveAddress;
            Buffer.BlockCopy(request, 0, frame, 1, request.Length);
            AppendCrc(frame);

            port.DiscardInBuffer();
            port.Write(frame, 0, frame.Length);

            // Address and function code first; an exception reply is 5 bytes in all.
            byte[] head = new byte[2];
            ReadExactly(head, 0, 2);
            if (head[0] != slaveAddress)
            {
                throw new IOException(string.Format(
                    "Reply is from slave {0}, expected {1}.", head[0], slaveAddress));
            }
            if ((head[1] & 0x7F) != request[0])
            {
                throw new IOException(string.Format(
                    "Reply has function code {0}, expected {1}.", head[1], request[0]));
            }
            int total = (head[1] & 0x80) != 0 ? 5 : responseLength + 3;
            byte[] reply = new byte[total];
            reply[0] = head[0];
            reply[1] = head[1];
            ReadExactly(reply, 2, total - 2);

            ushort crc = ModbusCrc.Compute(reply, 0, total - 2);
            if (reply[total - 2] != (byte)(crc & 0xFF) || reply[total - 1] != (byte)(crc >> 8))
            {
                throw new IOException("Reply CRC check failed.");
            }

            byte[] pdu = new byte[total - 3];
            Buffer.BlockCopy(reply, 1, pdu, 0, pdu.Length);
            return pdu;
        }

        internal override void Close()
        {
            port.Dispose();
        }

        private static void AppendCrc(byte[] frame)
        {
            ushort crc = ModbusCrc.Compute(frame, 0, frame.Length - 2);
            frame[frame.Length - 2] = (byte)(crc & 0xFF);
            frame[frame.Length - 1] = (byte)(crc >> 8);
        }

        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            // SerialPort.Read waits up to ReadTimeout for at least one byte, then throws
            // TimeoutException.
            while (count > 0)
            {
                int read = port.Read(buffer, offset, count);
                if (read <= 0)
                {
                    throw new IOException("The serial port returned no data.");
                }
                offset += read;
                count -= read;
            }
        }
    }
}
