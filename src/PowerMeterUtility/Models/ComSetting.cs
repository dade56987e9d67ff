namespace PowerMeterUtility.Models
{
    /// <summary>
    /// Serial line settings. parity is an index into DefaultParity: 0 None, 1 Odd, 2 Even.
    /// </summary>
    public class ComSetting
    {
        public string comNo;
        public int baudRate;
        public int dataBit = 8;
        public byte stopBit = 1;
        public byte parity;
        public int timeout;
    }
}
