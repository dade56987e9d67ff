/*
 * Checks the read log that opens from the read-time label. It must list the live reads, add no
 * rows once logging is unticked, and come back empty when reopened after closing. The click goes
 * through Control's protected OnClick by reflection, and the log's list and checkbox are taken
 * from DataCOMForm's private fields.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PowerMeterUtility.Tests
{
    public class DataComTests
    {
        [Fact]
        public void ReadTimeLabelOpensALogOfEachRead()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui())
            {
                ui.ConnectTcp(meter);
                Label readTime = ui.Control<Label>("labelRtuReadTime");
                MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                ui.Do(() => onClick.Invoke(readTime, new object[] { EventArgs.Empty }));
                DataCOMForm log = MainForm.dcform;
                ListView rows = (ListView)typeof(DataCOMForm).GetField("listView_data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(log);
                Func<int> count = () => ui.Get(() => rows.Items.Count);
                // The live block: V a 230.0 is the float (0x0000, 0x4366).
                Ui.WaitFor(() => ui.Get(() => rows.Items.Cast<ListViewItem>().Any(r => r.SubItems[3].Text == "4352" && r.SubItems[5].Text.StartsWith("0000 4366"))));

                ui.Do(() => ((CheckBox)typeof(DataCOMForm).GetField("checkBox_log", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(log)).Checked = false);
                // The first sleep lets a read already under way add its row. The count must then
                // stay the same over 2.5 s of polling.
                Thread.Sleep(500);
                int stopped = count();
                Thread.Sleep(2500);
                Assert.Equal(stopped, count());

                // Close only hides the form: the next click shows the same dcform again, with its
                // list emptied.
                ui.Do(() => log.Close());
                Assert.False(ui.Get(() => log.Visible));
                ui.Do(() => onClick.Invoke(readTime, new object[] { EventArgs.Empty }));
                Assert.True(ui.Get(() => log.Visible));
                Assert.Equal(0, count());
                ui.Do(() => log.Hide());
            }
        }
    }
}
