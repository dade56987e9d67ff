using System;
using System.IO.Ports;

namespace PowerMeterUtility.Action
{
    /// <summary>
    /// A SerialPort whose Open records a failure in OpenExceptionOccurred and Ex_Msg instead of
    /// throwing.
    /// </summary>
    public class DisposableSerialPort : SerialPort
    {
        public bool OpenExceptionOccurred;
        public string Ex_Msg;

        public DisposableSerialPort(string portName) : base(portName)
        {
        }

        public new void Open()
        {
            try
            {
                OpenExceptionOccurred = false;
                base.Open();
            }
            catch (Exception ex)
            {
                OpenExceptionOccurred = true;
                Ex_Msg = ex.Message;
            }
        }
    }
}
