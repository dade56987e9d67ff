/*
 * Checks the Datalog tab against a StandIn data logger: the clock, record count, status, mode and
 * items it shows, what Update, Sync and Reset write to the holding registers, how Add and Remove
 * edit the item list, and the CSV export. Every test goes through Open, which waits for all 24
 * items so that no later read sees a list still being filled. The item IDs sit one per item in
 * holding registers 4180 to 4203. The tests show ID 0 as V_a and ID 30 as Bi_Net_kWh.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PluginCore.Localization;
using Xunit;

namespace PowerMeterUtility.Tests
{
    /// <summary>The meter's data logger on the Datalog tab of a PM-3133-Log.</summary>
    public class DatalogTests
    {
        private static StandIn Logger()
        {
            // Every test here uses this --model option and waits for tabPageDatalog to be added at
            // identification.
            return new StandIn("pm3133.map", "--no-udp --model 31332");
        }

        /// <summary>Connects, selects the Datalog tab and waits for the logger table to be shown.</summary>
        private static void Open(Ui ui, StandIn meter)
        {
            ui.ConnectTcp(meter);
            Ui.WaitFor(() => ui.Tabs().Contains("tabPageDatalog"));
            ui.Do(() => ui.Control<TabControl>("tabControl2").SelectedTab = ui.Control<TabPage>("tabPageDatalog"));
            // 24 is the full item table. Items reads the entries on the UI thread as "n. name"
            // strings.
            Ui.WaitFor(() => ui.Get(() => ui.Control<ListBox>("ID_List_box").Items.Count) == 24);
        }

        private static string[] Items(Ui ui)
        {
            return ui.Get(() => ui.Control<ListBox>("ID_List_box").Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        [Fact]
        public void TabShowsTheLoggersClockCountStatusModeAndItems()
        {
            using (StandIn meter = Logger())
            using (Ui ui = new Ui())
            {
                Open(ui, meter);
                Assert.Equal(new DateTime(2024, 1, 15, 12, 0, 0), ui.Get(() => ui.Control<DateTimePicker>("RTCTime").Value));
                Assert.Equal("5", ui.Text("Records"));
                Assert.Equal("Stopped", ui.Text("Logger_Status"));
                Assert.True(ui.Get(() => ui.Control<RadioButton>("Stop_radioButton").Checked));
                Assert.Equal(Enumerable.Range(1, 24).Select(i => i + ". V_a"), Items(ui));

                // A changed item beside one past the table: the list is rebuilt whole, that one as "Error ID".
                meter.Write(4180, 1, 999);
                // A change in the first item shows that the rebuilt list has arrived.
                Ui.WaitFor(() => Items(ui)[0] != "1. V_a");
                Assert.Equal(24, Items(ui).Length);
                Assert.Equal("2. Error ID", Items(ui)[1]);
            }
        }

        [Fact]
        public void UpdateSettingWritesModePeriodAndItemsAndTheyReadBack()
        {
            using (StandIn meter = Logger())
            using (Ui ui = new Ui())
            {
                Open(ui, meter);
                // The block is posted rather than run with Do, so the test thread is free to read
                // the box that the update ends with.
                ui.Post(() =>
                {
                    ui.Control<RadioButton>("Interval_radioButton").Checked = true;
                    ui.Control<DateTimePicker>("PeriodStartDate").Value = new DateTime(2024, 2, 1);
                    ui.Control<DateTimePicker>("PeriodStartTime").Value = new DateTime(2024, 2, 1, 8, 0, 0);
                    ui.Control<DateTimePicker>("PeriodEndDate").Value = new DateTime(2024, 3, 1);
                    ui.Control<DateTimePicker>("PeriodEndTime").Value = new DateTime(2024, 3, 1, 18, 30, 0);
                    ui.Control<TextBox>("Sampling_Period_Hour").Text = "01";
                    ui.Control<TextBox>("Sampling_Period_Minute").Text = "02";
                    ui.Control<TextBox>("Sampling_Period_Second").Text = "03";
                    ListBox list = ui.Control<ListBox>("ID_List_box");
                    // Removing the first item leaves 23. With no selection, Add appends, so the
                    // new item (ID 30) becomes item 24.
                    list.SelectedIndex = 0;
                    ui.Control<Button>("Remove_button").PerformClick();
                    list.SelectedIndex = -1;
                    ui.Control<ComboBox>("Info_comboBox").SelectedIndex = 6;
                    ui.Control<ComboBox>("Category_comboBox").SelectedIndex = 6;
                    ui.Control<Button>("Add_button").PerformClick();
                    ui.Control<Button>("Datalogger_Update").PerformClick();
                });
                // Registers 4144 to 4149 still hold the logger's own time, not the PC's. From 4155
                // come two words, then the sampling period 1, 2, 3, then the period start and end
                // as year, month, day, hour, minute, second.
                Assert.Equal(TextHelper.GetString("Datalog.Info.UpdateSuccessed"), ui.Box());
                Assert.Equal(new ushort[] { 2024, 1, 15, 12, 0, 0 }, meter.Holding(4144, 6));
                Assert.Equal(new ushort[] { 2, 2, 1, 2, 3, 2024, 2, 1, 8, 0, 0, 2024, 3, 1, 18, 30, 0 }, meter.Holding(4155, 17));
                // The 23 remaining V_a items give 23 zeros, then comes 30 for the added item.
                Assert.Equal(Enumerable.Repeat((ushort)0, 23).Concat(new ushort[] { 30 }), meter.Holding(4180, 24));

                // A new connection fills the emptied list from the meter again.
                ui.Do(() => ui.Control<Button>("buttonDisconnect").PerformClick());
                Open(ui, meter);
                // The new connection reads the IDs back, and ID 30 shows as the last item.
                Assert.Equal("24. Bi_Net_kWh", Items(ui)[23]);

                // The meter gone: the writes fail, and so does the update.
                meter.Dispose();
                // With the meter gone, the writes fail and Update reports that.
                ui.Click("Datalogger_Update");
                Assert.Equal(TextHelper.GetString("Datalog.Info.UpdateFailed"), ui.Box());
            }
        }

        [Fact]
        public void SyncWritesThePcTime()
        {
            using (StandIn meter = Logger())
            using (Ui ui = new Ui())
            {
                Open(ui, meter);
                // Ticking Sync writes the PC clock with no Update. The 5 s window allows for the
                // round trip.
                ui.Do(() => ui.Control<CheckBox>("Sync_checkBox").Checked = true);
                ushort[] t = meter.Holding(4144, 6);
                Assert.InRange(DateTime.Now - new DateTime(t[0], t[1], t[2], t[3], t[4], t[5]), TimeSpan.Zero, TimeSpan.FromSeconds(5));
            }
        }

        [Fact]
        public void ResetWritesTheResetCode()
        {
            using (StandIn meter = Logger())
            using (Ui ui = new Ui())
            {
                Open(ui, meter);
                ui.Click("btn_ResetDL");
                Assert.Equal(TextHelper.GetString("Datalog.Info.ResetDeviceInfo"), ui.Box());
                // The reset code goes to 4155, the register that Update fills first.
                Assert.Equal(new ushort[] { 0x7297 }, meter.Holding(4155));

                // With the meter gone, the write fails and the box says so.
                meter.Dispose();
                ui.Click("btn_ResetDL");
                Assert.Equal(TextHelper.GetString("Info.WriteFailed"), ui.Box());
            }
        }

        [Fact]
        public void AddAndRemoveEditTheItemListUpTo24Items()
        {
            using (StandIn meter = Logger())
            using (Ui ui = new Ui())
            {
                Open(ui, meter);
                ui.Do(() =>
                {
                    ListBox list = ui.Control<ListBox>("ID_List_box");
                    // The first item is removed, then the new first item is selected before
                    // adding. With a selection, Add inserts after it, so I_b lands second. The
                    // second Add finds 24 items and adds nothing, which makes 24 the cap.
                    list.SelectedIndex = 0;
                    ui.Control<Button>("Remove_button").PerformClick();
                    list.SelectedIndex = 0;
                    ui.Control<ComboBox>("Info_comboBox").SelectedIndex = 1;
                    ui.Control<ComboBox>("Category_comboBox").SelectedIndex = 1;
                    ui.Control<Button>("Add_button").PerformClick();
                    ui.Control<Button>("Add_button").PerformClick();
                });
                string[] expected = Enumerable.Range(1, 24).Select(i => i + (i == 2 ? ". I_b" : ". V_a")).ToArray();
                Assert.Equal(expected, Items(ui));
            }
        }

        [Fact]
        public void FileExportWritesOneRowPerRecordBetweenTheChosenTimes()
        {
            // A unique temp name keeps runs from clashing. The file is deleted before the asserts
            // on its lines.
            string path = Path.Combine(Path.GetTempPath(), "datalog-" + Guid.NewGuid() + ".csv");
            using (StandIn meter = Logger())
            using (Ui ui = new Ui())
            {
                Open(ui, meter);
                ui.Click("Export");
                Form dialog = null;
                // The dialog is found in Application.OpenForms, so Export does not block. field
                // reads the private fields of whichever dialog the variable holds when it is
                // called, so after the reassignment below it reaches the new dialog.
                Ui.WaitFor(() => (dialog = ui.Get(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DatalogExportDialog"))) != null);
                Func<string, object> field = name => dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                // End time, file, export and close all run in one UI call, so the export is done
                // before the dialog closes.
                DateTime start = ui.Get(() =>
                {
                    DateTime first = ((DateTimePicker)field("startPicker")).Value;
                    ((DateTimePicker)field("endPicker")).Value = new DateTime(2024, 1, 1, 0, 3, 0);
                    ((TextBox)field("fileTextBox")).Text = path;
                    ((Button)field("exportButton")).PerformClick();
                    ((Button)field("closeButton")).PerformClick();
                    return first;
                });
                // The start picker opens at the first record's time, 2024-01-01 00:00.
                Assert.Equal(new DateTime(2024, 1, 1), start);

                // The meter gone, Export still opens the dialog, from the current time.
                meter.Dispose();
                Form used = dialog;
                ui.Click("Export");
                // The first dialog is excluded so that the wait cannot pick it up again.
                Ui.WaitFor(() => (dialog = ui.Get(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DatalogExportDialog" && f != used))) != null);
                Assert.InRange(DateTime.Now - ui.Get(() => ((DateTimePicker)field("startPicker")).Value), TimeSpan.Zero, TimeSpan.FromMinutes(1));
                ui.Do(() => ((Button)field("closeButton")).PerformClick());
                // The file is only read now, after the export made from the first dialog.
                string[] lines = File.ReadAllLines(path);
                File.Delete(path);
                Assert.Equal("Time," + string.Join(",", Enumerable.Repeat("V_a", 24)), lines[0]);
                // The file holds one header and four records. The end at 00:03 takes the records
                // at minutes 0 to 3, although the logger holds 5.
                Assert.Equal(5, lines.Length);
                for (int r = 0; r < 4; r++)
                {
                    // Item i of record r holds 100·(r+1)+i plus a half. The first row runs 100.5
                    // to 123.5 and the last runs 400.5 to 423.5.
                    Assert.Equal(new DateTime(2024, 1, 1, 0, r, 0).ToString("yyyy/MM/dd HH:mm:ss") + ","
                        + string.Join(",", Enumerable.Range(0, 24).Select(i => (100 * (r + 1) + i) + ".5")), lines[r + 1]);
                }
            }
        }
    }
}
