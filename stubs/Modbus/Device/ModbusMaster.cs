// Stands in for the NModbus 1.x library, which is not available as a package here. This is a
// small working replacement written for this project, covering only what PMMSClient calls.

using System;

namespace Modbus.Device
{
    /// <summary>Builds the request PDUs and decodes the replies; the transport does the framing.</summary>
    public abstract class ModbusMaster : IModbusMaster
    {
        private readonly ModbusTransport transport;

        internal ModbusMaster(ModbusTransport transport)
        {
            this.transport = transport;
        }

        public ModbusTransport Transport
        {
            get { return transport; }
        }

        public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(1, slaveAddress, startAddress, numberOfPoints);
        }

        public bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(2, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(3, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(4, slaveAddress, startAddress, numberOfPoints);
        }

        public void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value)
        {
            byte[] request = { 5, Hi(coilAddress), Lo(coilAddress), (byte)(value ? 0xFF : 0x00), 0x00 };
            transport.Request(slaveAddress, request, 5);
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            byte[] request = { 6, Hi(registerAddress), Lo(registerAddress), Hi(value), Lo(value) };
            transport.Request(slaveAddress, request, 5);
        }

        public void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            CheckCount(data.Length, 1968, "data");
            int byteCount = (data.Length + 7) / 8;
            byte[] request = new byte[6 + byteCount];
            FillHeader(request, 15, startAddress, (ushort)data.Length);
            request[5] = (byte)byteCount;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i])
                {
                    request[6 + i / 8] |= (byte)(1 << (i % 8));
                }
            }
            transport.Request(slaveAddress, request, 5);
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            CheckCount(data.Length, 123, "data");
            byte[] request = new byte[6 + 2 * data.Length];
            FillHeader(request, 16, startAddress, (ushort)data.Length);
            request[5] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                request[6 + 2 * i] = Hi(data[i]);
                request[7 + 2 * i] = Lo(data[i]);
            }
            transport.Request(slaveAddress, request, 5);
        }

        public void Dispose()
        {
            transport.Close();
        }

        private bool[] ReadBits(byte function, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            CheckCount(numberOfPoints, 2000, "numberOfPoints");
            byte[] request = new byte[5];
            FillHeader(request, function, startAddress, numberOfPoints);
            byte[] response = transport.Request(slaveAddress, request, 2 + (numberOfPoints + 7) / 8);

            // Bit-packed, least significant bit of the first data byte first.
            bool[] result = new bool[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                result[i] = (response[2 + i / 8] & (1 << (i % 8))) != 0;
            }
            return result;
        }

        private ushort[] ReadRegisters(byte function, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            CheckCount(numberOfPoints, 125, "numberOfPoints");
            byte[] request = new byte[5];
            FillHeader(request, function, startAddress, numberOfPoints);
            byte[] response = transport.Request(slaveAddress, request, 2 + 2 * numberOfPoints);

            // Registers are big-endian on the wire.
            ushort[] result = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                result[i] = (ushort)((response[2 + 2 * i] << 8) | response[3 + 2 * i]);
            }
            return result;
        }

        private static void FillHeader(byte[] request, byte function, ushort address, ushort quantity)
        {
            request[0] = function;
            request[1] = Hi(address);
            request[2] = Lo(address);
            request[3] = Hi(quantity);
            request[4] = Lo(quantity);
        }

        private static void CheckCount(int count, int max, string name)
        {
            if (count < 1 || count > max)
            {
                throw new ArgumentOutOfRangeException(name, count,
                    string.Format("The quantity must be between 1 and {0}.", max));
            }
        }

        private static byte Hi(ushort value)
        {
            return (byte)(value >> 8);
        }

        private static byte Lo(ushort value)
        {
            return (byte)(value & 0xFF);
        }
    }
}
