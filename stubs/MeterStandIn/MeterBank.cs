// Register bank of the power meter stand-in: the four Modbus tables (holding registers, input
// registers, coils, discrete inputs, addresses 0-65535, all zero at start), the map file loader,
// the Modbus PDU handler shared by the TCP and RTU servers, and the datalog record window.
//
// Map file: one entry per line, '#' starts a comment, numbers are decimal or 0x hex.
//   HR 4099 100 1              holding registers 4099 = 100, 4100 = 1 (values go to consecutive addresses)
//   IR 4352 f 230.0 5.0        floats, two registers each, low word first (reg[n] = low 16 bits)
//   IR 5634 f 30*0.01          N*value repeats a value N times
//   CO 4096 1                  coils; DI for discrete inputs (0 or 1)
using System;
using System.Globalization;
using System.IO;

namespace MeterStandIn
{
    public class MeterBank
    {
        // Datalog record window: HR 4172-4173 selects a record by time (seconds since
        // 2000-01-01 00:00:00, low word first); HR 4174-4179 get its date/time. A read that
        // starts at HR 4174 goes on past them with its values, two registers per item slot of
        // HR 4180-4203 (24 floats, low word first); other reads of HR 4180.. see the item ids.
        public const int RecordSelect = 4172;
        public const int RecordTime = 4174;
        public const int RecordCountReg = 4150;
        public const int ItemCount = 24;
        public const int RecordCount = 5;
        private static readonly DateTime Epoch = new DateTime(2000, 1, 1, 0, 0, 0);
        private static readonly DateTime FirstRecord = new DateTime(2024, 1, 1, 0, 0, 0);

        public readonly ushort[] Holding = new ushort[65536];
        public readonly ushort[] Input = new ushort[65536];
        public readonly bool[] Coils = new bool[65536];
        public readonly bool[] Discrete = new bool[65536];
        public bool DatalogEnabled;
        private readonly ushort[] recordWindow = new ushort[65536];
        private readonly object sync = new object();

        public void LoadMap(string path)
        {
            string[] lines = File.ReadAllLines(path);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                int hash = line.IndexOf('#');
                if (hash >= 0)
                {
                    line = line.Substring(0, hash);
                }
                string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (t.Length == 0)
                {
                    continue;
                }
                try
                {
                    LoadLine(t);
                }
                catch (Exception ex)
                {
                    throw new FormatException(path + ":" + (n + 1) + ": " + ex.Message);
                }
            }
        }

        private void LoadLine(string[] t)
        {
            if (t.Length < 3)
            {
                throw new FormatException("expected TABLE ADDRESS [f] VALUE...");
            }
            string table = t[0].ToUpperInvariant();
            int addr = ParseInt(t[1]);
            bool isFloat = t[2] == "f";
            if (isFloat && table != "HR" && table != "IR")
            {
                throw new FormatException("floats only in HR or IR");
            }
            for (int i = isFloat ? 3 : 2; i < t.Length; i++)
            {
                string v = t[i];
                int repeat = 1;
                int star = v.IndexOf('*');
                if (star > 0)
                {
                    repeat = ParseInt(v.Substring(0, star));
                    v = v.Substring(star + 1);
                }
                for (int r = 0; r < repeat; r++)
                {
                    if (addr < 0 || addr + (isFloat ? 1 : 0) > 65535)
                    {
                        throw new FormatException("address out of range");
                    }
                    if (isFloat)
                    {
                        SetFloat(table == "HR" ? Holding : Input, addr, float.Parse(v, CultureInfo.InvariantCulture));
                        addr += 2;
                        continue;
                    }
                    int value = ParseInt(v);
                    switch (table)
                    {
                        case "HR": Holding[addr] = (ushort)value; break;
                        case "IR": Input[addr] = (ushort)value; break;
                        case "CO": Coils[addr] = value != 0; break;
                        case "DI": Discrete[addr] = value != 0; break;
                        default: throw new FormatException("unknown table " + table + " (HR, IR, CO, DI)");
                    }
                    addr++;
                }
            }
        }

        private static int ParseInt(string s)
        {
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return int.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(ushort[] regs, int addr, float value)
        {
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            regs[addr] = (ushort)(bits & 0xFFFF);
            regs[addr + 1] = (ushort)(bits >> 16);
        }

        public void StartDatalog()
        {
            lock (sync)
            {
                DatalogEnabled = true;
                Holding[RecordCountReg] = RecordCount;
                Holding[RecordCountReg + 1] = 0;
                FillRecord(0);
            }
        }

        private void SelectRecord(uint seconds)
        {
            int index = RecordCount - 1;
            for (int r = 0; r < RecordCount; r++)
            {
                if ((FirstRecord.AddMinutes(r) - Epoch).TotalSeconds >= seconds)
                {
                    index = r;
                    break;
                }
            }
            FillRecord(index);
        }

        // Record r (0-based) is at 2024-01-01 00:00:00 + r minutes; item i holds 100*(r+1) + i + 0.5.
        private void FillRecord(int r)
        {
            DateTime t = FirstRecord.AddMinutes(r);
            Holding[RecordTime] = (ushort)t.Year;
            Holding[RecordTime + 1] = (ushort)t.Month;
            Holding[RecordTime + 2] = (ushort)t.Day;
            Holding[RecordTime + 3] = (ushort)t.Hour;
            Holding[RecordTime + 4] = (ushort)t.Minute;
            Holding[RecordTime + 5] = (ushort)t.Second;
            Array.Copy(Holding, RecordTime, recordWindow, RecordTime, 6);
            for (int i = 0; i < ItemCount; i++)
            {
                SetFloat(recordWindow, RecordTime + 6 + 2 * i, 100f * (r + 1) + i + 0.5f);
            }
        }

        private void AfterHoldingWrite(int start, int count)
        {
            if (DatalogEnabled && start <= RecordSelect + 1 && start + count > RecordSelect)
            {
                SelectRecord((uint)(Holding[RecordSelect] | (Holding[RecordSelect + 1] << 16)));
            }
        }

        // Takes a request PDU (function code + data) and returns the response PDU.
        public byte[] Process(byte[] pdu)
        {
            lock (sync)
            {
                byte fc = pdu[0];
                switch (fc)
                {
                    case 1:
                    case 2:
                        return ReadBits(pdu, fc == 1 ? Coils : Discrete);
                    case 3:
                    case 4:
                        if (fc == 3 && DatalogEnabled && pdu.Length == 5 && U16(pdu, 1) == RecordTime)
                        {
                            return ReadRegisters(pdu, recordWindow);
                        }
                        return ReadRegisters(pdu, fc == 3 ? Holding : Input);
                    case 5:
                    {
                        if (pdu.Length != 5)
                        {
                            return Error(fc, 3);
                        }
                        int value = U16(pdu, 3);
                        if (value != 0xFF00 && value != 0)
                        {
                            return Error(fc, 3);
                        }
                        Coils[U16(pdu, 1)] = value == 0xFF00;
                        return pdu;
                    }
                    case 6:
                    {
                        if (pdu.Length != 5)
                        {
                            return Error(fc, 3);
                        }
                        Holding[U16(pdu, 1)] = (ushort)U16(pdu, 3);
                        AfterHoldingWrite(U16(pdu, 1), 1);
                        return pdu;
                    }
                    case 15:
                    case 16:
                        return WriteMultiple(pdu);
                    default:
                        return Error(fc, 1);
                }
            }
        }

        private static byte[] ReadBits(byte[] pdu, bool[] table)
        {
            if (pdu.Length != 5)
            {
                return Error(pdu[0], 3);
            }
            int start = U16(pdu, 1);
            int count = U16(pdu, 3);
            if (count < 1 || count > 2000)
            {
                return Error(pdu[0], 3);
            }
            if (start + count > 65536)
            {
                return Error(pdu[0], 2);
            }
            byte[] resp = new byte[2 + (count + 7) / 8];
            resp[0] = pdu[0];
            resp[1] = (byte)(resp.Length - 2);
            for (int i = 0; i < count; i++)
            {
                if (table[start + i])
                {
                    resp[2 + i / 8] |= (byte)(1 << (i % 8));
                }
            }
            return resp;
        }

        private static byte[] ReadRegisters(byte[] pdu, ushort[] table)
        {
            if (pdu.Length != 5)
            {
                return Error(pdu[0], 3);
            }
            int start = U16(pdu, 1);
            int count = U16(pdu, 3);
            if (count < 1 || count > 125)
            {
                return Error(pdu[0], 3);
            }
            if (start + count > 65536)
            {
                return Error(pdu[0], 2);
            }
            byte[] resp = new byte[2 + 2 * count];
            resp[0] = pdu[0];
            resp[1] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                resp[2 + 2 * i] = (byte)(table[start + i] >> 8);
                resp[3 + 2 * i] = (byte)table[start + i];
            }
            return resp;
        }

        private byte[] WriteMultiple(byte[] pdu)
        {
            byte fc = pdu[0];
            if (pdu.Length < 6)
            {
                return Error(fc, 3);
            }
            int start = U16(pdu, 1);
            int count = U16(pdu, 3);
            int bytes = pdu[5];
            bool coils = fc == 15;
            int max = coils ? 1968 : 123;
            int expectedBytes = coils ? (count + 7) / 8 : 2 * count;
            if (count < 1 || count > max || bytes != expectedBytes || pdu.Length != 6 + bytes)
            {
                return Error(fc, 3);
            }
            if (start + count > 65536)
            {
                return Error(fc, 2);
            }
            for (int i = 0; i < count; i++)
            {
                if (coils)
                {
                    Coils[start + i] = (pdu[6 + i / 8] & (1 << (i % 8))) != 0;
                }
                else
                {
                    Holding[start + i] = (ushort)U16(pdu, 6 + 2 * i);
                }
            }
            if (!coils)
            {
                AfterHoldingWrite(start, count);
            }
            byte[] resp = new byte[5];
            Array.Copy(pdu, resp, 5);
            return resp;
        }

        private static int U16(byte[] b, int i)
        {
            return (b[i] << 8) | b[i + 1];
        }

        private static byte[] Error(byte fc, byte code)
        {
            return new byte[] { (byte)(fc | 0x80), code };
        }
    }
}
