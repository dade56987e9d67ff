// Stand-in for the power meter device (PM-3133, PM-4324, ...) that Power Meter Utility
// talks to. It serves a register bank loaded from a map file over Modbus TCP (127.0.0.1),
// Modbus RTU (a pty path, see stubs/serial-line/start.sh) and answers the UDP search
// ("LANNOTRA7188E,00") and configure ("LANNOTRA7188E,01,TO=<mac>,...") requests.
//
// Usage: mono MeterStandIn.exe --map FILE [--model N] [--tcp PORT] [--rtu PATH]
//            [--no-udp] [--alias TEXT] [--mac MAC] [-v]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeterStandIn
{
    public static class Program
    {
        private const string UdpHead = "LANNOTRA7188E";
        private static readonly MeterBank Bank = new MeterBank();
        private static bool verbose;
        private static string alias = "StandIn";
        private static string mac = "00:0D:E0:00:00:01";
        private static string ip = "127.0.0.1";
        private static string mask = "255.0.0.0";
        private static string gateway = "0.0.0.0";
        private static string dhcp = "0";

        public static int Main(string[] args)
        {
            string map = null;
            string rtu = null;
            int tcp = 502;
            int model = -1;
            bool udp = true;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--map": map = args[++i]; break;
                        case "--model": model = int.Parse(args[++i]); break;
                        case "--tcp": tcp = int.Parse(args[++i]); break;
                        case "--rtu": rtu = args[++i]; break;
                        case "--udp": udp = true; break;
                        case "--no-udp": udp = false; break;
                        case "--alias": alias = args[++i]; break;
                        case "--mac": mac = args[++i]; break;
                        case "-v": verbose = true; break;
                        default: throw new ArgumentException("unknown option " + args[i]);
                    }
                }
                if (map == null)
                {
                    throw new ArgumentException("--map FILE is required");
                }
                Bank.LoadMap(map);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("usage: MeterStandIn.exe --map FILE [--model N] [--tcp PORT (0: off)] [--rtu PATH] [--no-udp] [--alias TEXT] [--mac MAC] [-v]");
                return 2;
            }
            if (model >= 0)
            {
                Bank.Input[514] = (ushort)model;
            }
            int code = Bank.Input[514];
            if (code == 30332 || code == 31332 || code == 5133)
            {
                Bank.StartDatalog();
            }
            Console.WriteLine("meter stand-in: map " + map + ", model " + code + " (" + ModelName() + ")"
                + (Bank.DatalogEnabled ? ", datalog records" : ""));

            if (tcp > 0)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, tcp);
                listener.Start();
                Console.WriteLine("Modbus TCP on 127.0.0.1:" + tcp);
                Start(() => AcceptLoop(listener));
            }
            if (rtu != null)
            {
                Console.WriteLine("Modbus RTU on " + rtu);
                Start(() => RtuLoop(rtu));
            }
            if (udp)
            {
                UdpClient socket = new UdpClient();
                socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                socket.Client.Bind(new IPEndPoint(IPAddress.Any, 57188));
                Console.WriteLine("UDP search on 0.0.0.0:57188, replies to <sender>:54321, MAC " + mac);
                Start(() => UdpLoop(socket));
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void Start(ThreadStart body)
        {
            Thread thread = new Thread(body);
            thread.IsBackground = true;
            thread.Start();
        }

        private static void Log(string text)
        {
            if (verbose)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
            }
        }

        // ---------------- Modbus TCP ----------------

        private static void AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Log("TCP client " + client.Client.RemoteEndPoint);
                Start(() => ServeTcp(client));
            }
        }

        private static void ServeTcp(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    byte[] head = new byte[7];
                    while (ReadFully(stream, head, 7))
                    {
                        int length = (head[4] << 8) | head[5];
                        if (head[2] != 0 || head[3] != 0 || length < 2 || length > 254)
                        {
                            break;
                        }
                        byte[] pdu = new byte[length - 1];
                        if (!ReadFully(stream, pdu, pdu.Length))
                        {
                            break;
                        }
                        byte[] resp = Handle("TCP", head[6], pdu);
                        byte[] frame = new byte[7 + resp.Length];
                        Array.Copy(head, frame, 4);
                        frame[4] = (byte)((resp.Length + 1) >> 8);
                        frame[5] = (byte)(resp.Length + 1);
                        frame[6] = head[6];
                        Array.Copy(resp, 0, frame, 7, resp.Length);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Log("TCP client: " + ex.Message);
            }
            Log("TCP client closed");
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                {
                    return false;
                }
                done += n;
            }
            return true;
        }

        /// <summary>
        /// Only the PDU goes to Bank.Process and the unit id is used just for logging, so every
        /// unit address over TCP or RTU reaches the same register bank. Every nonzero RTU address
        /// gets a reply, unlike a Modbus RTU slave, which answers only frames carrying its own
        /// address.
        /// </summary>
        private static byte[] Handle(string via, int unit, byte[] pdu)
        {
            byte[] resp = Bank.Process(pdu);
            Log(via + " unit " + unit + " req " + BitConverter.ToString(pdu) + " -> " + BitConverter.ToString(resp));
            return resp;
        }

        // ---------------- Modbus RTU ----------------

        // Reads the pty as a plain file; frames are cut by the length their function code
        // implies and kept only when the CRC matches. Unit 0 (broadcast) is executed without a reply.
        private static void RtuLoop(string path)
        {
            string lastError = null;
            while (true)
            {
                try
                {
                    using (FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                    using (FileStream output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                    {
                        List<byte> buffer = new List<byte>();
                        byte[] chunk = new byte[512];
                        while (true)
                        {
                            int n = input.Read(chunk, 0, chunk.Length);
                            if (n <= 0)
                            {
                                break;
                            }
                            for (int i = 0; i < n; i++)
                            {
                                buffer.Add(chunk[i]);
                            }
                            byte[] frame;
                            while ((frame = TakeFrame(buffer)) != null)
                            {
                                byte[] pdu = new byte[frame.Length - 3];
                                Array.Copy(frame, 1, pdu, 0, pdu.Length);
                                byte[] resp = Handle("RTU", frame[0], pdu);
                                if (frame[0] == 0)
                                {
                                    continue;
                                }
                                byte[] reply = new byte[resp.Length + 3];
                                reply[0] = frame[0];
                                Array.Copy(resp, 0, reply, 1, resp.Length);
                                ushort crc = Crc(reply, reply.Length - 2);
                                reply[reply.Length - 2] = (byte)crc;
                                reply[reply.Length - 1] = (byte)(crc >> 8);
                                output.Write(reply, 0, reply.Length);
                                output.Flush();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message != lastError)
                    {
                        Console.WriteLine("RTU " + path + ": " + ex.Message + " (retrying every second)");
                    }
                    lastError = ex.Message;
                }
                Thread.Sleep(1000);
            }
        }

        // Returns the first complete frame with a good CRC and removes it (and any junk before
        // it) from the buffer, or null when more bytes are needed.
        private static byte[] TakeFrame(List<byte> buffer)
        {
            while (buffer.Count >= 4)
            {
                int fc = buffer[1];
                int length = 0;
                // Frames are separated by the length their function code implies plus a matching
                // CRC, whatever the timing between bytes. Modbus RTU instead marks frame ends by a
                // silent interval of 3.5 character times, so bytes that arrive back to back can
                // still form two frames here.
                if (fc >= 1 && fc <= 6)
                {
                    length = 8;
                }
                else if (fc == 15 || fc == 16)
                {
                    if (buffer.Count < 7)
                    {
                        return null;
                    }
                    length = 9 + buffer[6];
                }
                else
                {
                    // Unknown function: accept the shortest span ending in a valid CRC.
                    for (int n = 4; n <= buffer.Count && n <= 256; n++)
                    {
                        if (CrcOk(buffer, n))
                        {
                            length = n;
                            break;
                        }
                    }
                    if (length == 0)
                    {
                        if (buffer.Count < 8)
                        {
                            return null;
                        }
                        buffer.RemoveAt(0);
                        continue;
                    }
                }
                if (buffer.Count < length)
                {
                    return null;
                }
                if (CrcOk(buffer, length))
                {
                    byte[] frame = buffer.GetRange(0, length).ToArray();
                    buffer.RemoveRange(0, length);
                    return frame;
                }
                Log("RTU bad CRC, skipping a byte");
                buffer.RemoveAt(0);
            }
            return null;
        }

        private static bool CrcOk(List<byte> buffer, int length)
        {
            byte[] frame = buffer.GetRange(0, length).ToArray();
            ushort crc = Crc(frame, length - 2);
            return frame[length - 2] == (byte)crc && frame[length - 1] == (byte)(crc >> 8);
        }

        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        // ---------------- UDP search ----------------

        private static string ModelName()
        {
            switch (Bank.Input[514])
            {
                case 3111: return "PM-3111";
                case 3112: return "PM-3112";
                case 3114: return "PM-3114";
                case 3133: return "PM-3133";
                case 3033: return "PM-3033";
                case 8033: return "I-8033W-PM";
                case 21330: return "PM-2133D";
                case 31331: return "PM-3133i";
                case 30332: return "PM-3033-Log";
                case 31332: return "PM-3133-Log";
                case 4324: return "PM-4324";
                case 43240: return "PM-4324A";
                case 4312: return "PM-4312";
                case 5133: return "PM-5133";
                default: return Bank.Input[512] == 6 ? "PM-2134" : "PM-2133";
            }
        }

        private static void UdpLoop(UdpClient socket)
        {
            while (true)
            {
                try
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = socket.Receive(ref from);
                    string request = Encoding.ASCII.GetString(data).Trim('\r', '\n', '\0', ' ');
                    string reply = null;
                    if (request == UdpHead + ",00")
                    {
                        reply = UdpHead + ",81,NAME=" + ModelName() + ",ALIAS=" + alias + ",IP=" + ip + ",MASK=" + mask
                            + ",GATEWAY=" + gateway + ",MAC=" + mac + ",DHCP=" + dhcp;
                    }
                    else if (request.StartsWith(UdpHead + ",01,"))
                    {
                        reply = Configure(request.Split(','));
                    }
                    Log("UDP from " + from + ": " + request + (reply == null ? " (ignored)" : " -> " + reply));
                    if (reply != null)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        socket.Send(bytes, bytes.Length, new IPEndPoint(from.Address, 54321));
                    }
                }
                catch (Exception ex)
                {
                    Log("UDP: " + ex.Message);
                    Thread.Sleep(100);
                }
            }
        }

        // fields: LANNOTRA7188E, 01, TO=<mac>, KEY=value... Returns null when addressed to another MAC.
        private static string Configure(string[] fields)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 2; i < fields.Length; i++)
            {
                int eq = fields[i].IndexOf('=');
                if (eq > 0)
                {
                    values[fields[i].Substring(0, eq)] = fields[i].Substring(eq + 1);
                }
            }
            string to;
            if (!values.TryGetValue("TO", out to) || !string.Equals(to, mac, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string newIp = Get(values, "IP", ip);
            string newMask = Get(values, "MASK", mask);
            string newGateway = Get(values, "GATEWAY", gateway);
            string newDhcp = Get(values, "DHCP", dhcp);
            IPAddress parsed;
            if (!IPAddress.TryParse(newIp, out parsed) || !IPAddress.TryParse(newMask, out parsed)
                || !IPAddress.TryParse(newGateway, out parsed) || (newDhcp != "0" && newDhcp != "1"))
            {
                return UdpHead + ",81,MAC=" + mac + ",ERROR";
            }
            alias = Get(values, "ALIAS", alias);
            ip = newIp;
            mask = newMask;
            gateway = newGateway;
            dhcp = newDhcp;
            return UdpHead + ",81,MAC=" + mac + ",OK";
        }

        private static string Get(Dictionary<string, string> values, string key, string current)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : current;
        }
    }
}
