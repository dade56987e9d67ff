// Stands in for the NModbus 1.x library, which is not available as a package here. This is a
// small working replacement written for this project, covering only what PMMSClient calls.

using System;

namespace Modbus.Device
{
    /// <summary>A Modbus master: the read and write functions 1, 2, 3, 4, 5, 6, 15 and 16.</summary>
    public interface IModbusMaster : IDisposable
    {
        /// <summary>Timeouts and retry count used for every request.</summary>
        ModbusTransport Transport { get; }

        bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value);

        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);

        void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data);

        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    /// <summary>A master talking Modbus RTU over a serial port.</summary>
    public interface IModbusSerialMaster : IModbusMaster
    {
    }
}
