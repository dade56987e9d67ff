namespace PowerMeterUtility.Actions
{
    public enum CommInterfaceType
    {
        Modbus_RTU = 0,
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
