// Stands in for the NModbus 1.x library, which is not available as a package here. This is a
// small working replacement written for this project, covering only what PMMSClient calls.

using System;
using System.IO;

namespace Modbus.Device
{
    /// <summary>
    /// Sends one request PDU and returns the reply PDU, retrying after a timeout or I/O error.
    /// A PDU here is the function code followed by its data, without address, header or CRC.
    /// </summary>
    public abstract class ModbusTransport
    {
        internal ModbusTransport()
        {
            Retries = 1;
        }

        /// <summary>Reply timeout in milliseconds.</summary>
        public abstract int ReadTimeout { get; set; }

        /// <summary>Send timeout in milliseconds.</summary>
        public abstract int WriteTimeout { get; set; }

        /// <summary>How many more times a request is sent after a timeout or I/O error.</summary>
        public int Retries { get; set; }

        /// <summary>Sends the request and returns the checked reply PDU of the given length.</summary>
        internal byte[] Request(byte slaveAddress, byte[] request, int responseLength)
        {
            int attempt = 0;
            while (true)
            {
                try
                {
                    byte[] response = Exchange(slaveAddress, request, responseLength);
                    Check(request, response, responseLength);
                    return response;
                }
                catch (TimeoutException) when (attempt < Retries)
                {
                    attempt++;
                }
                catch (IOException) when (attempt < Retries)
                {
                    attempt++;
                }
            }
        }

        /// <summary>Frames and sends one request, then reads and unframes one reply.</summary>
        internal abstract byte[] Exchange(byte slaveAddress, byte[] request, int responseLength);

        /// <summary>Releases the serial port or TCP connection.</summary>
        internal abstract void Close();

        private static void Check(byte[] request, byte[] response, int responseLength)
        {
            byte function = request[0];
            if (response.Length >= 2 && response[0] == (function | 0x80))
            {
                throw new SlaveException(function, response[1]);
            }
            if (response[0] != function)
            {
                throw new IOException(string.Format(
                    "Reply has function code {0}, expected {1}.", response[0], function));
            }
            if (response.Length != responseLength)
            {
                throw new IOException(string.Format(
                    "Reply PDU is {0} bytes long, expected {1}.", response.Length, responseLength));
            }
            if (function <= 4)
            {
                // Reads: the byte count must match the quantity asked for.
                if (response[1] != responseLength - 2)
                {
                    throw new IOException(string.Format(
                        "Reply byte count is {0}, expected {1}.", response[1], responseLength - 2));
                }
            }
            else
            {
                // Writes (5, 6, 15, 16): the reply echoes the address and the value or quantity.
                for (int i = 1; i < 5; i++)
                {
                    if (response[i] != request[i])
                    {
                        throw new IOException("Write reply does not echo the request.");
                    }
                }
            }
        }
    }
}
