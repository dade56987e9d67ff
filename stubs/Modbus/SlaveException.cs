// Stands in for the NModbus 1.x library, which is not available as a package here. This is a
// small working replacement written for this project, covering only what PMMSClient calls.

using System;

namespace Modbus
{
    /// <summary>Thrown when the slave answers a request with a Modbus exception response.</summary>
    public class SlaveException : Exception
    {
        public SlaveException()
        {
        }

        public SlaveException(string message)
            : base(message)
        {
        }

        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base(string.Format("Function code {0} returned slave exception code {1} ({2}).",
                functionCode, slaveExceptionCode, Describe(slaveExceptionCode)))
        {
            FunctionCode = functionCode;
            SlaveExceptionCode = slaveExceptionCode;
        }

        /// <summary>The function code of the request (without the 0x80 error bit).</summary>
        public byte FunctionCode { get; private set; }

        /// <summary>The exception code the slave returned.</summary>
        public byte SlaveExceptionCode { get; private set; }

        private static string Describe(byte code)
        {
            switch (code)
            {
                case 1: return "illegal function";
                case 2: return "illegal data address";
                case 3: return "illegal data value";
                case 4: return "slave device failure";
                case 5: return "acknowledge";
                case 6: return "slave device busy";
                case 8: return "memory parity error";
                case 10: return "gateway path unavailable";
                case 11: return "gateway target device failed to respond";
                default: return "unknown";
            }
        }
    }
}
