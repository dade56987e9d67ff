using System.Windows.Forms;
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
                ui.ConnectTcp(meter);
                Controls.MTCPConfigControl tcp = ui.Control<Controls.MTCPConfigControl>("mtcpConfigControl1");
                Assert.Equal("PM-3133", ui.Get(() => tcp.MeterType));
                Assert.Equal("2.01", ui.Get(() => tcp.FirmwareVer));
                Ui.WaitFor(() => ui.Text("TB_V_a").StartsWith("230"));
                Assert.Contains("tabPageRegister", ui.Tabs());
                Assert.Contains("ms", ui.Text("labelRtuReadTime"));

                ui.Do(() => ui.Control<Button>("buttonDisconnect").PerformClick());
                Assert.Equal(new[] { "tabPageRealtimeMeasure" }, ui.Tabs());
            }
        }
    }
}
