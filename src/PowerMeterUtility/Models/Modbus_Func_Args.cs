namespace PowerMeterUtility.Models
{
    /// <summary>
    /// One Modbus request: the link it goes through (port name or device IP), the slave and the
    /// function with its start address and length.
    /// </summary>
    public class Modbus_Func_Args
    {
        public string comNo;
        public byte modbusID;
        public int funcNo;
        public ushort startAddress;
        public ushort length;
    }
}
