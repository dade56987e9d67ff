/*
 * Checks the Expert tab that an -expert window adds once the meter is identified. It covers the
 * versions, build date and frequency shown, the frequency, slave port and timeout settings with
 * their reconnects, the diagnostic words and the factory reset. Settings that reconnect show a
 * confirmation that is answered Yes, and the tests then wait for the tab to come back, which marks
 * the reconnect as done.
 */
using System.Linq;
using System.Windows.Forms;
using PluginCore.Localization;
using PowerMeterUtility.Controls;
using Xunit;

namespace PowerMeterUtility.Tests
{
    /// <summary>The Expert tab of a window started with -expert, against a PM-3133 over TCP.</summary>
    public class ExpertTests
    {
        /// <summary>Connects and selects the Expert tab once identification has added it.</summary>
        private static void Open(Ui ui, StandIn meter)
        {
            ui.ConnectTcp(meter);
            // The tab exists only after identification, so the test waits for it before selecting
            // it.
            Ui.WaitFor(() => ui.Tabs().Contains("tabPageExpertMode"));
            ui.Do(() => ui.Control<TabControl>("tabControl2").SelectedTab = ui.Control<TabPage>("tabPageExpertMode"));
        }

        [Fact]
        public void ExpertTabShowsVersionsBuildDateAndFrequencySetting()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui(expertMode: true))
            {
                Open(ui, meter);
                Assert.Equal("0001000200030004", ui.Text("tBLoopVer"));
                Assert.Equal("0105", ui.Text("tBSubVer"));
                Assert.Equal("20240115", ui.Text("tBBuildDate"));
                Assert.Equal("50", ui.Text("tBReadedFreq"));
                Assert.Equal("Auto", ui.Text("comboBoxSetFreq"));
            }
        }

        [Fact]
        public void SetFrequencyWritesTheSettingAndReconnects()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui(expertMode: true))
            {
                Open(ui, meter);
                // Index 2 is written to 4109 as 120 and shows as 60 after the reconnect.
                ui.Do(() => ui.Control<ComboBox>("comboBoxSetFreq").SelectedIndex = 2);
                ui.Click("btSetFreq");
                Assert.Equal(TextHelper.GetString("Label.SetFreqMsg"), ui.Box(DialogResult.Yes));
                Assert.Equal(TextHelper.GetString("Label.RePowerOn"), ui.Box());
                Assert.Equal(new ushort[] { 120 }, meter.Holding(4109));
                // Once the tab is back, the combo box shows the setting read back from the meter.
                Ui.WaitFor(() => ui.Tabs().Contains("tabPageExpertMode"));
                Assert.Equal("60", ui.Text("comboBoxSetFreq"));
            }
        }

        [Fact]
        public void DiagnosticShowsTheWordsOfIr256()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui(expertMode: true))
            {
                Open(ui, meter);
                ui.Do(() => ui.Control<CheckBox>("cBEnDiagnostic").Checked = true);
                string words = string.Concat(Enumerable.Range(1, 21).Select(w => "0x" + w.ToString("X4") + ","));
                // The expected text is 21 words, each as "0x", four hex digits and a comma, with
                // nothing between them: "0x0001,0x0002,…0x0015,".
                Ui.WaitFor(() => ui.Text("tBDiagMsg") == words);
            }
        }

        [Fact]
        public void SlavePortAndTimeoutAreShownAndSet()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui(expertMode: true))
            {
                Open(ui, meter);
                Assert.Equal("502", ui.Text("tbSlavePort"));
                Assert.Equal("60", ui.Text("tBSlaveTO"));

                // A timeout of 9 is confirmed but not written: 4111 still holds 60 after the box
                // has gone.
                ui.Do(() => ui.Control<TextBox>("tBSlaveTO").Text = "9");
                ui.Click("btSetSalveTO");
                ui.Box(DialogResult.Yes);
                Ui.WaitFor(() => !ui.BoxShown());
                Assert.Equal(new ushort[] { 60 }, meter.Holding(4111));

                ui.Do(() => ui.Control<TextBox>("tBSlaveTO").Text = "30");
                ui.Click("btSetSalveTO");
                ui.Box(DialogResult.Yes);
                // 30 is written and the window reconnects, so the value then shown comes from the
                // meter.
                Ui.WaitFor(() => meter.Holding(4111)[0] == 30);
                Ui.WaitFor(() => ui.Tabs().Contains("tabPageExpertMode"));
                Assert.Equal("30", ui.Text("tBSlaveTO"));

                // The Expert tab is selected again after the reconnect, before the port is edited.
                ui.Do(() => ui.Control<TabControl>("tabControl2").SelectedTab = ui.Control<TabPage>("tabPageExpertMode"));
                ui.Do(() => ui.Control<TextBox>("tbSlavePort").Text = "1502");
                ui.Click("btSetSlavePort");
                ui.Box(DialogResult.Yes);
                Assert.Equal(TextHelper.GetString("Label.ReConnect"), ui.Box());
                // The new port goes to 4110 and also into the TCP control's Port.
                Assert.Equal(new ushort[] { 1502 }, meter.Holding(4110));
                Assert.Equal("1502", ui.Get(() => ui.Control<MTCPConfigControl>("mtcpConfigControl1").Port));
            }
        }

        [Fact]
        public void DefaultFactoryWritesTheFactoryRegistersAndDisconnects()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui(expertMode: true))
            {
                Open(ui, meter);
                ui.Click("btnDefaultFactory");
                Assert.Equal(TextHelper.GetString("Label.DefaultFactoryMsg"), ui.Box(DialogResult.Yes));
                Assert.Equal(TextHelper.GetString("Label.RePowerOn"), ui.Box());
                // The reset writes three words from 0x32 and one at 0x100C. The window then
                // disconnects and keeps only the realtime tab.
                Assert.Equal(new ushort[] { 0, 0, 0x55 }, meter.Holding(0x32, 3));
                Assert.Equal(new ushort[] { 0x55 }, meter.Holding(0x100C));
                Assert.Equal(new[] { "tabPageRealtimeMeasure" }, ui.Tabs());
                // Set once the box has closed, which the reads above may come before.
                Ui.WaitFor(() => ui.Get(() => ui.Control<MTCPConfigControl>("mtcpConfigControl1").UserIP) == "192.168.255.1");
            }
        }
    }
}
