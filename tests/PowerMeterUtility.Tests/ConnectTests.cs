/*
 * Drives the main window against a StandIn meter to check connecting over TCP and over a serial
 * line, reopening a serial port after its line comes back, and the boxes shown when a connect
 * fails. Each test builds a StandIn from a register map and a Ui around a fresh window. The using
 * blocks dispose both, so no meter or window outlives its test. The serial tests first run the
 * serial-line script. That script must leave /dev/ttyUSB7 joined to /tmp/meter-pty, because the
 * window opens the first and the StandIn answers on the second.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using PluginCore.Localization;
using PowerMeterUtility.Controls;
using Xunit;

namespace PowerMeterUtility.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void TcpConnectIdentifiesTheMeterAndPolls()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui())
            {
                // The type and firmware are asserted without waiting, so ConnectTcp must return
                // only once the meter is identified. The live voltage, the register tab and the
                // read time come from polling, and those checks come after the voltage wait.
                ui.ConnectTcp(meter);
                MTCPConfigControl tcp = ui.Control<MTCPConfigControl>("mtcpConfigControl1");
                Assert.Equal("PM-3133", ui.Get(() => tcp.MeterType));
                Assert.Equal("2.01", ui.Get(() => tcp.FirmwareVer));
                Ui.WaitFor(() => ui.Text("TB_V_a").StartsWith("230"));
                Assert.Contains("tabPageRegister", ui.Tabs());
                Assert.Contains("ms", ui.Text("labelRtuReadTime"));

                // Disconnecting drops every tab that identification added and leaves only the
                // realtime tab, with the Connect button shown again.
                ui.Do(() => ui.Control<Button>("buttonDisconnect").PerformClick());
                Assert.Equal(new[] { "tabPageRealtimeMeasure" }, ui.Tabs());
                Assert.True(ui.Get(() => ui.Control<Button>("buttonConnect").Visible));
            }
        }

        [Fact]
        public void RtuConnectOverTheSerialLineIdentifiesTheMeter()
        {
            // WaitForExit makes sure the line exists before the StandIn opens its end of it.
            Process.Start("sh", Path.Combine(StandIn.Root, "stubs", "serial-line", "start.sh")).WaitForExit();
            using (StandIn meter = new StandIn("pm3133.map", "--no-udp --rtu /tmp/meter-pty"))
            using (Ui ui = new Ui())
            {
                RTUConfigControl rtu = ui.Control<RTUConfigControl>("rtuConfigControl1");
                // Nothing here selects the RTU link, unlike the TCP radio button in the failure
                // test, so RTU is the link a fresh window uses.
                ui.Do(() => rtu.ComPortNum = "/dev/ttyUSB7");
                ui.Click("buttonConnect");
                Ui.WaitFor(() => ui.Get(() => rtu.MeterType) == "PM-3133");
                Assert.Equal("2.01", ui.Get(() => rtu.FirmwareVer));
                // A phase b voltage starting 231 shows that polling runs over the serial line.
                Ui.WaitFor(() => ui.Text("TB_V_b").StartsWith("231"));
            }
        }

        [Fact]
        public void PortArrivalReopensTheRtuPortAfterTheLineRestarts()
        {
            string line = Path.Combine(StandIn.Root, "stubs", "serial-line", "start.sh");
            Process.Start("sh", line).WaitForExit();
            using (StandIn meter = new StandIn("pm3133.map", "--no-udp --rtu /tmp/meter-pty"))
            using (Ui ui = new Ui())
            {
                ui.Do(() =>
                {
                    ui.Control<RTUConfigControl>("rtuConfigControl1").ComPortNum = "/dev/ttyUSB7";
                    // Parity 1 is what the last assert expects to find as Parity.Odd on the
                    // reopened port.
                    ui.Control<RTUConfigControl>("rtuConfigControl1").Parity = 1;
                });
                ui.Click("buttonConnect");
                Ui.WaitFor(() => ui.Text("TB_V_b").StartsWith("231"));

                // The adapter pulled and put back: the line is new, and the old port fails its reads.
                Process.Start("sh", line + " stop").WaitForExit();
                Process.Start("sh", line).WaitForExit();
                // The old port's failing reads must bring the status to Disconnected before the
                // arrival is sent.
                Ui.WaitFor(() => ui.Text("labelConnStatusStr") == TextHelper.GetString("Label.Disconnected"));
                // With the box cleared, the later wait for 231 can pass only on a read made after
                // the reopen.
                ui.Do(() => ui.Control<TextBox>("TB_V_b").Text = "");

                // The system's port arrival: a DEV_BROADCAST_PORT of type port, the name after its header.
                byte[] name = Encoding.Unicode.GetBytes("/dev/ttyUSB7\0");
                // The header is three 32-bit ints: size, device type 3 and a reserved zero. The
                // UTF-16 name with its null follows. For "/dev/ttyUSB7\0", 13 chars give 26 bytes,
                // so the size is 38.
                IntPtr broadcast = Marshal.AllocHGlobal(12 + name.Length);
                Marshal.WriteInt32(broadcast, 0, 12 + name.Length);
                Marshal.WriteInt32(broadcast, 4, 3);
                Marshal.WriteInt32(broadcast, 8, 0);
                Marshal.Copy(name, 0, broadcast + 12, name.Length);
                // This is sent to the form as WM_DEVICECHANGE with DBT_DEVICEARRIVAL as wParam and
                // the buffer as lParam. The buffer is freed right after, so the window must read
                // it while handling the message.
                ui.Do(() => Ui.Send(ui.Form, 0x0219, (IntPtr)0x8000, broadcast));
                Marshal.FreeHGlobal(broadcast);

                Ui.WaitFor(() => ui.Text("TB_V_b").StartsWith("231"));
                Ui.WaitFor(() => ui.Text("labelConnStatusStr") == TextHelper.GetString("Label.Connected"));
                // The reopened port keeps the odd parity the link was opened with.
                object ports = typeof(PowerMeterUtility.Actions.PMMSClient).GetField("comMap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui.Field("pmmsClient"));
                Assert.Equal(Parity.Odd, ((Dictionary<string, PowerMeterUtility.Action.DisposableSerialPort>)ports)["/dev/ttyUSB7"].Parity);
            }
        }

        [Fact]
        public void ConnectFailuresShowTheirBoxAndLeaveTheProgramUsable()
        {
            using (Ui ui = new Ui())
            {
                // A port that does not exist fails on opening. The box text begins with
                // InitialComError formatted with the port name.
                ui.Do(() => ui.Control<RTUConfigControl>("rtuConfigControl1").ComPortNum = "/dev/ttyNoSuchPort");
                ui.Click("buttonConnect");
                Assert.StartsWith(string.Format(TextHelper.GetString("Label.InitialComError"), "/dev/ttyNoSuchPort"), ui.Box());

                ui.Do(() =>
                {
                    ui.Control<RadioButton>("radioButton_tcp").Checked = true;
                    ui.Control<MTCPConfigControl>("mtcpConfigControl1").UserIP = "127.0.0.1";
                    // Port 1 on the loopback is expected to refuse the connection, which gives the
                    // TCP error box with the address.
                    ui.Control<MTCPConfigControl>("mtcpConfigControl1").Port = "1";
                });
                ui.Click("buttonConnect");
                Assert.StartsWith(string.Format(TextHelper.GetString("Label.InitialTcpError"), "127.0.0.1"), ui.Box());

                // An empty port fails the same way instead of ending the program.
                ui.Do(() => ui.Control<MTCPConfigControl>("mtcpConfigControl1").Port = "");
                ui.Click("buttonConnect");
                Assert.StartsWith(string.Format(TextHelper.GetString("Label.InitialTcpError"), "127.0.0.1"), ui.Box());
                // Once the last box has closed, the window must be back in its disconnected state,
                // with Connect usable and only the realtime tab.
                Ui.WaitFor(() => !ui.BoxShown());
                Assert.True(ui.Get(() => ui.Control<Button>("buttonConnect").Visible && ui.Control<Button>("buttonConnect").Enabled));
                Assert.Equal(new[] { "tabPageRealtimeMeasure" }, ui.Tabs());
            }
        }
    }
}
