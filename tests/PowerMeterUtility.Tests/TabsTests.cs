/*
 * Drives the main window through the Ui helper against a StandIn meter loaded from pm3133.map over
 * TCP, and checks what each measurement tab shows and what it writes back to the meter. Each test
 * opens the window connected and switches tabControl2 to one page. It then alternates between
 * setting controls through Ui.Do, clicking buttons, and polling with Ui.WaitFor until the UI text
 * or the meter's holding registers and coils reach the expected values. The Realtime Log test also
 * reads a temporary CSV file while the logger may still hold it open.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PluginCore.Localization;
using Xunit;

namespace PowerMeterUtility.Tests
{
    /// <summary>The measurement tabs and the Realtime Log, against the PM-3133 stand-in over TCP.</summary>
    public class TabsTests
    {
        /// <summary>
        /// Waits until the page name appears in ui.Tabs() before selecting it, because the
        /// measurement pages only exist once a connection is up (disconnected, only
        /// tabPageRealtimeMeasure is listed). The caller owns and disposes the returned Ui.
        /// </summary>
        private static Ui Open(StandIn meter, string tab)
        {
            Ui ui = new Ui();
            ui.ConnectTcp(meter);
            Ui.WaitFor(() => ui.Tabs().Contains(tab));
            ui.Do(() => ui.Control<TabControl>("tabControl2").SelectedTab = ui.Control<TabPage>(tab));
            return ui;
        }

        private static void Set(Ui ui, string name, string text)
        {
            ui.Do(() => ui.Control<Control>(name).Text = text);
        }

        /// <summary>
        /// Setting SelectedIndex in code raises the combo's SelectedIndexChanged, so the form
        /// reacts as it would to a user's pick.
        /// </summary>
        private static void Pick(Ui ui, string combo, int index)
        {
            ui.Do(() => ui.Control<ComboBox>(combo).SelectedIndex = index);
        }

        /// <summary>
        /// FileShare.ReadWrite lets the file be read while the logger still has it open.
        /// FileMode.Open needs the file to exist, and dropping empty entries means an empty file
        /// gives a zero-length array.
        /// </summary>
        private static string[] Lines(string path)
        {
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void AnalysisTabShowsAnglesAndThdAndWritesThePhaseSelect()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = Open(meter, "tabPageAnalysisInformation"))
            {
                // Harmonic unit index 0 shows THD as a fraction to four places: 0.0210 for voltage
                // and 0.0350 for current.
                Pick(ui, "comboBoxHarmonicUnit2", 0);
                Ui.WaitFor(() => ui.Text("textBoxVTHD") == "0.0210");
                Assert.Equal("0.0350", ui.Text("textBoxITHD"));
                Assert.Equal(new[] { "120", "120", "240", "120", "120", "240", "30", "30", "30" },
                    new[] { "VAngleAB", "VAngleBC", "VAngleAC", "IAngleAB", "IAngleBC", "IAngleAC", "PAngleA", "PAngleB", "PAngleC" }
                    .Select(n => ui.Text("textBox" + n)));
                Chart chart = ui.Control<Chart>("chartAngle");
                Assert.Equal(new double[] { 0, 120, 240, 30, 150, 270 },
                    ui.Get(() => new[] { "VA", "VB", "VC", "IA", "IB", "IC" }.Select(s => chart.Series[s].Points[1].XValue).ToArray()));
                Assert.Equal(50, ui.Get(() => chart.Series["IC"].Points[1].YValues[0]));

                // Register 4114 is preset to 7, so the final check of 4113..4114 shows the
                // phase-select write changed only 4113 (to 3) and left 4114 alone.
                meter.Write(4114, 7);
                Pick(ui, "comboBoxSelect", 3);
                ui.Click("buttonSelectModify");
                // The wait is on the Harmonics tab's comboBoxSelect2, so it shows the new
                // selection reached the other tab too; index 3 displays as "C".
                Ui.WaitFor(() => ui.Get(() => ui.Control<ComboBox>("comboBoxSelect2").SelectedIndex) == 3);
                Assert.Equal(new ushort[] { 3, 7 }, meter.Holding(4113, 2));
                Assert.Equal("C", ui.Text("comboBoxSelect"));
            }
        }

        [Fact]
        public void HarmonicsTabShowsTheChosenTableAndWritesThePhaseSelect()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = Open(meter, "tabPageHarmonics"))
            {
                Chart chart = ui.Control<Chart>("HarmonicChart");
                Pick(ui, "comboBoxHarmonicUnit", 0);
                // Unit 0 with comboBoxIVTHD index 0 shows the voltage THD fraction, the same
                // 0.0210 as the Analysis tab.
                Pick(ui, "comboBoxIVTHD", 0);
                Ui.WaitFor(() => ui.Text("textBoxTHD") == "0.0210");
                Series series = ui.Get(() => chart.Series["HarmonicSeries"]);
                DataPoint[] points = ui.Get(() => Enumerable.Range(0, 30).Select(i => series.Points[i]).ToArray());
                // Enumerable.Range(2, 30) yields 2 through 31, so the 30 points are harmonic
                // orders 2 to 31, each at 0.01.
                Assert.Equal(Enumerable.Range(2, 30).Select(i => (double)i), points.Select(p => p.XValue));
                Assert.All(points, p => Assert.Equal(0.01, p.YValues[0], 6));

                Pick(ui, "comboBoxIVTHD", 1);
                Pick(ui, "comboBoxHarmonicUnit", 1);
                // The expected text is built with "f2" under the current culture, so it becomes
                // "3.50%" where the decimal separator is a dot, matching the current THD of 0.0350
                // shown in percent.
                Ui.WaitFor(() => ui.Text("textBoxTHD") == (3.5f).ToString("f2") + "%");
                Assert.Equal(1.0, ui.Get(() => series.Points[29].YValues[0]), 6);
                Assert.Equal(100, ui.Get(() => chart.ChartAreas["ChartArea1"].AxisY.Maximum));

                Pick(ui, "comboBoxSelect2", 2);
                ui.Click("buttonSelectModify2");
                Ui.WaitFor(() => ui.Get(() => ui.Control<ComboBox>("comboBoxSelect").SelectedIndex) == 2);
                // 4114 reads 0 here because this test does not preset it.
                Assert.Equal(new ushort[] { 2, 0 }, meter.Holding(4113, 2));
            }
        }

        [Fact]
        public void DipSwellTabShowsWritesAndResets()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = Open(meter, "tabPageVoltageDipSwell"))
            {
                Assert.Equal(new[] { "10", "10", "220" }, new[] { "VoltageDipLimit", "VoltageSwellLimit", "BaseVoltageDipSwell" }.Select(n => ui.Text("textBox" + n)));
                Ui.WaitFor(() => ui.Text("labelDipA_AccumValue") == "2");

                Set(ui, "textBoxVoltageDipLimit", "15");
                Set(ui, "textBoxVoltageSwellLimit", "12");
                Set(ui, "textBoxBaseVoltageDipSwell", "230");
                ui.Click("buttonModifyVoltageDipSwell");
                // The three boxes land in holding registers 4117, 4118 and 4119, in the order dip
                // limit, swell limit, base voltage.
                Ui.WaitFor(() => meter.Holding(4117, 3).SequenceEqual(new ushort[] { 15, 12, 230 }));

                ui.Click("buttonVolDipSwellDisable");
                Ui.WaitFor(() => meter.Holding(4117, 3).SequenceEqual(new ushort[] { 0, 0, 0 }));
                Assert.Equal("0", ui.Text("textBoxBaseVoltageDipSwell"));

                ui.Click("buttonResetDipCounts");
                ui.Click("buttonResetSwellCounts");
                // Each reset button writes 0x55 to one of registers 4115 and 4116. One wait covers
                // both clicks.
                Ui.WaitFor(() => meter.Holding(4115, 2).SequenceEqual(new ushort[] { 0x55, 0x55 }));
            }
        }

        [Fact]
        public void RegisterTabPollsAndWrites()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = Open(meter, "tabPageRegister"))
            {
                // fc is the 1-based function number, so the combo index is fc - 1. Polling is
                // stopped before the function and address change and is started again afterwards.
                // The returned label is the reference: prefix 0, 1, 4 or 3 for functions 1 to 4,
                // then the address padded to four digits, so 4096 gives "04096" and 514 gives
                // "30514".
                Func<int, string, string, string> poll = (fc, address, expected) =>
                {
                    ui.Click("StopPollingButton");
                    Pick(ui, "ReadFunctionComboBox", fc - 1);
                    Set(ui, "ReadAddressTextBox", address);
                    ui.Click("StartPollingButton");
                    Ui.WaitFor(() => ui.Text("PollingValueTextBox") == expected);
                    return ui.Text("PollingAddressLabel");
                };
                Assert.Equal("04096", poll(1, "4096", "1"));
                Assert.Equal("10000", poll(2, "0", "0"));
                Assert.Equal("44099", poll(3, "4099", "100"));
                Assert.Equal("30514", poll(4, "514", "3133"));
                ui.Do(() => ui.Control<RadioButton>("HexRadioButton").Checked = true);
                // Hex mode re-shows the last polled input register, 3133, as 0x0C3D.
                Ui.WaitFor(() => ui.Text("PollingValueTextBox") == "0C3D");

                Pick(ui, "WriteFunctionComboBox", 1);
                Set(ui, "WriteAddressTextBox", "100");
                // Typed as ABCD, the value ends up in register 100 as 0xABCD, and the poll, still
                // in hex mode, shows it back as ABCD.
                Set(ui, "WriteValueTextBox", "ABCD");
                ui.Click("WriteRegisterButton");
                poll(3, "100", "ABCD");
                Assert.Equal(0xABCD, meter.Holding(100)[0]);

                // Write function index 0 writes a coil, and "1" sets coil 4097.
                Pick(ui, "WriteFunctionComboBox", 0);
                Set(ui, "WriteAddressTextBox", "4097");
                Set(ui, "WriteValueTextBox", "1");
                ui.Click("WriteRegisterButton");
                poll(1, "4097", "1");
                Assert.True(meter.Coils(4097)[0]);

                // A coil value of 2 brings up the WritingFailed message, and coil 4097 keeps its
                // earlier set state.
                Set(ui, "WriteValueTextBox", "2");
                ui.Click("WriteRegisterButton");
                Assert.Equal(TextHelper.GetString("PollingRegister.Info.WritingFailed"), ui.Box());
                Assert.True(meter.Coils(4097)[0]);
            }
        }

        [Fact]
        public void RealtimeLogAppendsLiveRowsAtItsRate()
        {
            string path = Path.Combine(Path.GetTempPath(), "pmu-log-" + Guid.NewGuid().ToString("N") + ".csv");
            // The file is created empty first because Lines opens it with FileMode.Open, which the
            // first wait would otherwise fail on.
            File.WriteAllText(path, "");
            try
            {
                using (StandIn meter = new StandIn("pm3133.map"))
                using (Ui ui = Open(meter, "tabPageRealtimeMeasure"))
                {
                    ui.Click("btn_StartLog");
                    Assert.Equal(TextHelper.GetString("Info.EmptyLogFilePath"), ui.Box());

                    Set(ui, "tb_logFilePath", path);
                    Set(ui, "tBLogRateSec", "2");
                    ui.Click("btn_StartLog");
                    Ui.WaitFor(() => Lines(path).Length >= 3);
                    ui.Click("btn_StopLog");
                    // Sleeping 2.5 s, longer than the 2 s rate, gives any row still due time to
                    // appear, so exactly 3 lines (header plus two rows) shows nothing was written
                    // after the stop.
                    Thread.Sleep(2500);

                    string[] lines = Lines(path);
                    Assert.Equal(3, lines.Length);
                    Assert.StartsWith("DateTime,V_a,I_a,", lines[0]);
                    string[][] rows = lines.Skip(1).Select(l => l.Split(',')).ToArray();
                    Assert.All(rows, r => Assert.Equal(lines[0].Split(',').Length, r.Length));
                    // Every row has as many fields as the header. V_a and I_a are written with
                    // five decimals.
                    Assert.All(rows, r => Assert.Equal(new[] { "230.00000", "5.00000" }, r.Skip(1).Take(2)));
                    DateTime[] times = rows.Select(r => DateTime.ParseExact(r[0], "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)).ToArray();
                    // Timestamps have whole-second resolution, so rows logged at a 2 s rate must
                    // be at least 2 s apart.
                    Assert.True((times[1] - times[0]).TotalSeconds >= 2);
                }
            }
            finally
            {
                // The using blocks have already disposed the meter and the window, and the file is
                // deleted even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
