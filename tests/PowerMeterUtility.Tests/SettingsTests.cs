/*
 * Checks the settings buttons on a TCP connection: Modify, Default, energy reset, the channel of a
 * multi-meter model and the DO relays. Each is judged by the holding registers or coils it leaves
 * in the StandIn and by what the window shows after any reconnect. Connected builds the meter and
 * window for each test. ConfirmAndReconnect answers a confirmation and waits for the new
 * connection. WaitReady holds the test until an edit made next can no longer be overwritten by the
 * first poll.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PluginCore.Localization;
using PowerMeterUtility.Controls;
using Xunit;

namespace PowerMeterUtility.Tests
{
    public class SettingsTests
    {
        // Connects over TCP, waits for the settings buttons and hands the meter, window and TCP control to the body.
        private static void Connected(string map, System.Action<StandIn, Ui, MTCPConfigControl> body, System.Action<StandIn> before = null, string options = "--no-udp")
        {
            using (StandIn meter = new StandIn(map, options))
            using (Ui ui = new Ui())
            {
                // before runs ahead of the connect, so the values it writes are what
                // identification reads. Default uses this to start from non-default settings.
                before?.Invoke(meter);
                ui.ConnectTcp(meter);
                WaitReady(ui);
                body(meter, ui, ui.Control<MTCPConfigControl>("mtcpConfigControl1"));
            }
        }

        // Answers the confirmation with Yes and waits for the reconnect (a new timer) to identify the meter again.
        private static void ConfirmAndReconnect(Ui ui, string button, string key)
        {
            // The timer object is taken before the click. A different object afterwards means the
            // window has reconnected.
            object timer = ui.Get(() => ui.Field("updateTimer"));
            ui.Click(button);
            Assert.Equal(TextHelper.GetString(key), ui.Box(DialogResult.Yes));
            Ui.WaitFor(() => ui.Get(() => ui.Field("updateTimer")) != timer);
            WaitReady(ui);
        }

        // Identified (the register tab is back) and past the first cycle's display-voltage read, which would overwrite an edit.
        private static void WaitReady(Ui ui)
        {
            Ui.WaitFor(() => ui.Get(() => ui.Control<Button>("buttonModify").Enabled && ui.Tabs().Contains("tabPageRegister")
                && (string)ui.Field("regWiringType") != "" && !(bool)ui.Field("IsUpdateWiringType")));
        }

        [Fact]
        public void ModifyWritesTheSettingsAndShowsThemAfterTheReconnect()
        {
            Connected("pm3133.map", (meter, ui, tcp) =>
            {
                // PT 200 and CT 5 are expected in 4099 and 4100.
                ui.Do(() => { tcp.PTRatio = 200; tcp.CTRatio = 5; });
                // One key typed over the selected display voltage: WM_CHAR, as the system hands it to the box's text field.
                NumericUpDown voltage = (NumericUpDown)typeof(MeterConfigControl).GetField("numDisplayVoltage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tcp);
                ui.Do(() =>
                {
                    // Selecting the whole text first makes the one key replace the value, so Text
                    // reads "3" before the value is committed.
                    TextBox text = voltage.Controls.OfType<TextBox>().Single();
                    text.SelectAll();
                    Ui.Send(text, 0x0102, (IntPtr)'3', IntPtr.Zero);
                });
                Assert.Equal("3", ui.Get(() => voltage.Text));
                ConfirmAndReconnect(ui, "buttonModify", "Label.ModifyMsg");
                Assert.Equal(new ushort[] { 200, 5 }, meter.Holding(4099, 2));
                // The typed 3 reaches 4114, so Modify takes the text as typed.
                Assert.Equal(3, meter.Holding(4114)[0]);
                Assert.Equal(new[] { 200, 5, 3 }, ui.Get(() => new[] { tcp.PTRatio, tcp.CTRatio, tcp.DisplayVoltage }));

                // A new wiring mode is written; the display voltage only goes with an unchanged one.
                ui.Do(() => { tcp.WiringMode = "3P3W-3CT"; tcp.DisplayVoltage = 7; });
                ConfirmAndReconnect(ui, "buttonModify", "Label.ModifyMsg");
                // 3P3W-3CT is written to 4106 as 4, while 4114 keeps 3 rather than 7. After the
                // reconnect the control shows the meter's 3 again.
                Assert.Equal(new ushort[] { 4, 3 }, new[] { meter.Holding(4106)[0], meter.Holding(4114)[0] });
                Assert.Equal("3P3W-3CT", ui.Get(() => tcp.WiringMode));
                Ui.WaitFor(() => ui.Get(() => tcp.DisplayVoltage) == 3);
            });
        }

        [Fact]
        public void ModifyRejectsPtZeroAndWritesNothing()
        {
            Connected("pm3133.map", (meter, ui, tcp) =>
            {
                // PT 0 gets past the confirmation and is rejected only after it. 4099 and 4100
                // keep the map's 100 and 1.
                ui.Do(() => { tcp.PTRatio = 0; tcp.CTRatio = 5; });
                ui.Click("buttonModify");
                ui.Box(DialogResult.Yes);
                Assert.Equal(TextHelper.GetString("Info.PTCTValueError"), ui.Box());
                Assert.Equal(new ushort[] { 100, 1 }, meter.Holding(4099, 2));
            });
        }

        [Fact]
        public void DefaultWritesTheFactorySettings()
        {
            // The before argument seeds 200, 5, wiring 4 and voltage 3. Default must write 100, 1,
            // wiring 5 and voltage 0, and the wiring is then shown as 3P4W-3CT.
            Connected("pm3133.map", (meter, ui, tcp) =>
            {
                ConfirmAndReconnect(ui, "buttonReset", "Label.ReloadDefaultMsg");
                Assert.Equal(new ushort[] { 100, 1 }, meter.Holding(4099, 2));
                Assert.Equal(new ushort[] { 5, 0 }, new[] { meter.Holding(4106)[0], meter.Holding(4114)[0] });
                Assert.Equal(new[] { "100", "1", "3P4W-3CT" }, ui.Get(() => new[] { tcp.PTRatio.ToString(), tcp.CTRatio.ToString(), tcp.WiringMode }));
            }, meter => { meter.Write(4099, 200, 5); meter.Write(4106, 4); meter.Write(4114, 3); });
        }

        [Fact]
        public void ResetEnergyWritesTheResetCode()
        {
            Connected("pm3133.map", (meter, ui, tcp) =>
            {
                ConfirmAndReconnect(ui, "btnResetEnergy", "Label.ResetEnergyMsg");
                // Resetting energy writes 0x55 to 4107.
                Assert.Equal(0x55, meter.Holding(4107)[0]);
            });
        }

        [Fact]
        public void ChannelChangeShowsTheOtherSubMeter()
        {
            // This test uses pm4324.map with the --model option passed at the end. Channel 2 shows
            // a V_a starting 232 and a CT ratio of 3, so both the live values and the settings
            // follow the channel.
            Connected("pm4324.map", (meter, ui, tcp) =>
            {
                Ui.WaitFor(() => ui.Text("TB_V_a").StartsWith("230"));
                ui.Do(() => ui.Control<ComboBox>("comboBoxChannel").SelectedIndex = 2);
                Ui.WaitFor(() => ui.Text("TB_V_a").StartsWith("232"));
                Assert.Equal(3, ui.Get(() => tcp.CTRatio));

                // The meter gone as the channel changes: the cycle that takes the change goes on to its failed live read.
                meter.Dispose();
                // The meter is already gone when the channel changes. IsChangeChannel is cleared
                // once the cycle that takes the change has run.
                ui.Do(() => ui.Control<ComboBox>("comboBoxChannel").SelectedIndex = 3);
                Ui.WaitFor(() => !(bool)ui.Get(() => ui.Field("IsChangeChannel")));
                // Clearing the label makes the wait need a newly written Disconnected. No box may
                // be shown for this failure.
                ui.Do(() => ui.Control<Label>("labelConnStatusStr").Text = "");
                Ui.WaitFor(() => ui.Text("labelConnStatusStr") == TextHelper.GetString("Label.Disconnected"));
                Assert.False(ui.BoxShown());
            }, options: "--no-udp --model 43240");
        }

        [Fact]
        public void DoButtonsToggleTheCoils()
        {
            Connected("pm3133.map", (meter, ui, tcp) =>
            {
                ui.Do(() => ui.Control<TabControl>("tabControl2").SelectedTab = ui.Control<TabPage>("tabPageDoRelay"));
                string[] boxes = { "textBox_DO1", "textBox_DO2", "textBox_PwrOn1", "textBox_PwrOn2" };
                // DO1 starts at 1. Each click flips one output, so the other three must start at 0
                // to end at 1.
                Ui.WaitFor(() => ui.Text("textBox_DO1") == "1");
                foreach (string button in new[] { "btn_DO1", "btn_DO2", "btn_PwrOn1", "btn_PwrOn2" })
                {
                    ui.Click(button);
                }
                // DO1 and DO2 are coils 4096 and 4097, and the power-on pair is coils 4112 and
                // 4113.
                Ui.WaitFor(() => meter.Coils(4096, 2).Concat(meter.Coils(4112, 2)).SequenceEqual(new[] { false, true, true, true }));
                Ui.WaitFor(() => string.Join("", boxes.Select(ui.Text)) == "0111");
                // btn_DO1 reads OFF once DO1 is 0.
                Assert.Equal("OFF", ui.Text("btn_DO1"));
            });
        }
    }
}
