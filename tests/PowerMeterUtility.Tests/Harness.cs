using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Modbus.Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerMeterUtility.Tests
{
    /// <summary>
    /// The meter stand-in of stubs/MeterStandIn in its own process, with a Modbus TCP master of
    /// the test's own to look at what the meter holds.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        private readonly Process process;
        private IModbusMaster master;
        // A port the system has just found free, at 40000 or above: the fixed ports of the former
        // scheme (20000-39999) met those of test runs in other worktrees.
        public readonly int Port = FreePort();

        public StandIn(string map, string options = "--no-udp")
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeterStandIn.exe");
            string mapPath = Path.Combine(Root, "stubs", "MeterStandIn", map);
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --map \"" + mapPath + "\" --tcp " + Port + " " + options)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            process.OutputDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            Ui.WaitFor(() =>
            {
                Assert.False(process.HasExited, "the stand-in exited");
                try
                {
                    master = ModbusIpMaster.CreateIp(new TcpClient("127.0.0.1", Port));
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            });
        }

        public ushort[] Holding(ushort address, ushort count = 1)
        {
            lock (this)
            {
                return master.ReadHoldingRegisters(1, address, count);
            }
        }

        public void Write(ushort address, params ushort[] values)
        {
            lock (this)
            {
                master.WriteMultipleRegisters(1, address, values);
            }
        }

        public bool[] Coils(ushort address, ushort count = 1)
        {
            lock (this)
            {
                return master.ReadCoils(1, address, count);
            }
        }

        public void Dispose()
        {
            master.Dispose();
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        private static int FreePort()
        {
            while (true)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                if (port >= 40000)
                {
                    return port;
                }
            }
        }

        private static string FindRoot(string dir)
        {
            while (!Directory.Exists(Path.Combine(dir, "stubs", "MeterStandIn")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }

    /// <summary>
    /// The program's main window on the tests' UI thread, shown as Program.Main shows it. The
    /// window is left open at the end (only disconnected): the UDP searcher keeps the first
    /// window's log for the whole process.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public MainForm Form;

        // One UI thread for every window of the process: Mono's X11 driver lets a second thread's
        // message loop take the events that the first one waits for, and the window hangs.
        private static Control uiThread;

        public Ui(bool expertMode = false)
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            UiThread().Invoke((System.Action)(() =>
            {
                Form = new MainForm(expertMode);
                Form.Shown += (sender, e) => shown.Set();
                Form.Show();
            }));
            Assert.True(shown.WaitOne(30000), "the main window did not show");
        }

        private static Control UiThread()
        {
            lock (typeof(Ui))
            {
                if (uiThread == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        uiThread = new Control();
                        uiThread.Handle.ToString();
                        ready.Set();
                        Application.Run();
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    ready.WaitOne();
                }
                return uiThread;
            }
        }

        public static void WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
                Thread.Sleep(100);
            }
        }

        public T Get<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void Do(System.Action action)
        {
            Form.Invoke(action);
        }

        /// <summary>Runs an action on the UI thread without waiting, for one that opens a box.</summary>
        public void Post(System.Action action)
        {
            Form.BeginInvoke(action);
        }

        /// <summary>Hands a window message to a control's WndProc, as the system does; on the UI thread.</summary>
        public static void Send(Control control, int msg, IntPtr wParam, IntPtr lParam)
        {
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { Message.Create(control.Handle, msg, wParam, lParam) });
        }

        public T Control<T>(string name)
        {
            return (T)Field(name);
        }

        public object Field(string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public string Text(string name)
        {
            return Get(() => Control<Control>(name).Text);
        }

        public void Click(string name)
        {
            Post(() => Control<Button>(name).PerformClick());
        }

        public string[] Tabs()
        {
            return Get(() => Control<TabControl>("tabControl2").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray());
        }

        /// <summary>Waits for a message box, answers it and gives its text.</summary>
        public string Box(DialogResult answer = DialogResult.OK)
        {
            Form box = null;
            WaitFor(() => (box = Get(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None))) != null);
            return Get(() =>
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                box.DialogResult = answer;
                return text;
            });
        }

        public bool BoxShown()
        {
            return Get(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"));
        }

        /// <summary>Types a meter address into the TCP control, connects and waits for the meter's type.</summary>
        public void ConnectTcp(StandIn meter)
        {
            Do(() =>
            {
                Control<RadioButton>("radioButton_tcp").Checked = true;
                Controls.MTCPConfigControl tcp = Control<Controls.MTCPConfigControl>("mtcpConfigControl1");
                tcp.UserIP = "127.0.0.1";
                tcp.Port = meter.Port.ToString();
            });
            Click("buttonConnect");
            WaitFor(() => Get(() => Control<Controls.MTCPConfigControl>("mtcpConfigControl1").MeterType) != "");
        }

        public void Dispose()
        {
            Do(() =>
            {
                Button disconnect = Control<Button>("buttonDisconnect");
                if (disconnect.Visible && disconnect.Enabled)
                {
                    disconnect.PerformClick();
                }
                Form.Hide();
            });
        }
    }
}
