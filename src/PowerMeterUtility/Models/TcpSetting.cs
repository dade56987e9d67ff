namespace PowerMeterUtility.Models
{
    /// <summary>
    /// Modbus TCP link settings; devIP, devName and nickname also take the meter the UDP search
    /// chose.
    /// </summary>
    public class TcpSetting
    {
        public string devIP = string.Empty;
        public string devName;
        public string nickname;
        public string LocalClientIP;
        public int portNo;
        public int timeout;
    }
}
