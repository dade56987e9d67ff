/*
 * Checks that the language radio buttons switch labels, the connection message and confirmation
 * boxes between English and the two Chinese texts while connected. The message carries the
 * StandIn's port.
 */
using System.Windows.Forms;
using Xunit;

namespace PowerMeterUtility.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void LanguageButtonsSwitchTheTexts()
        {
            using (StandIn meter = new StandIn("pm3133.map"))
            using (Ui ui = new Ui())
            {
                ui.ConnectTcp(meter);
                Ui.WaitFor(() => ui.Text("labelMessage").StartsWith("Connected: 127.0.0.1"));

                ui.Do(() => ui.Control<RadioButton>("Lang_zh_TW").Checked = true);
                Assert.Equal("A 相:", ui.Text("labelCh1"));
                Ui.WaitFor(() => ui.Text("labelMessage") == "已連線：127.0.0.1，連接埠 " + meter.Port);
                Assert.Equal("已連線", ui.Text("labelConnStatusStr"));
                // Modify's box is answered No, so nothing is written and the link stays up for the
                // later switches.
                ui.Click("buttonModify");
                Assert.Equal("要將新設定寫入電錶並重新連線嗎？", ui.Box(DialogResult.No));

                ui.Do(() => ui.Control<RadioButton>("Lang_zh_CN").Checked = true);
                Ui.WaitFor(() => ui.Text("labelMessage") == "已连接：127.0.0.1，端口 " + meter.Port);

                ui.Do(() => ui.Control<RadioButton>("Lang_en_US").Checked = true);
                Assert.Equal("Phase A:", ui.Text("labelCh1"));
                Ui.WaitFor(() => ui.Text("labelMessage").StartsWith("Connected: 127.0.0.1"));
            }
        }
    }
}
