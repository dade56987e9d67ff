namespace PowerMeterUtility.Actions
{
    /// <summary>
    /// The code names the serial link Modbus_COM, Modbus_RTU and RTU: they are one value.
    /// </summary>
    public enum CommInterfaceType
    {
        Modbus_COM = 0,
        Modbus_RTU = 0,
        RTU = 0,
        Modbus_TCP = 1
    }

    public enum MeterConnectState
    {
        INIT,
        SUCCESS,
        RETRY,
        FAILED
    }

    public static class HRESULTS
    {
        public static bool Succeeded(int hr)
        {
            return hr >= 0;
        }
    }
}
