/*
 * Exercises the UDP search dialog, which opens when Connect is pressed in TCP mode with no IP
 * typed, against StandIn meters created with an empty second argument. UdpSearcher.SearchAddress
 * is set to loopback so the search reaches the local meter. Part reads the dialogs' private
 * controls by reflection. Clicks that open another form or a message box go through ui.Post rather
 * than ui.Do, and the test then waits for the resulting form.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PowerMeterUtility.Controls;
using PowerMeterUtility.Dialogs;
using PowerMeterUtility.Helps;
using Xunit;

namespace PowerMeterUtility.Tests
{
    public class UdpSearchTests
    {
        private static T Part<T>(Form form, string name)
        {
            // GetField returns null for a wrong name, so that case throws NullReferenceException,
            // and a wrong T throws InvalidCastException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Connect in TCP mode with no address typed, and wait for the search to list the stand-in (and to end).</summary>
        private static Form OpenSearch(Ui ui, StandIn meter, bool ended = true)
        {
            // SearchAddress is static, so the loopback setting stays in effect for any later test
            // in the same process.
            UdpSearcher.SearchAddress = "127.0.0.1";
            ui.Do(() =>
            {
                ui.Control<RadioButton>("radioButton_tcp").Checked = true;
                ui.Control<MTCPConfigControl>("mtcpConfigControl1").UserIP = "";
                ui.Control<MTCPConfigControl>("mtcpConfigControl1").Port = meter.Port.ToString();
            });
            ui.Click("buttonConnect");
            Form search = null;
            // The dialog is captured inside the wait lambda, keeping the first non-null result
            // found.
            Ui.WaitFor(() => (search = ui.Get(() => Application.OpenForms.OfType<UdpSearchDialog>().FirstOrDefault())) != null);
            // With ended true, it also waits for btn_Search to be enabled again, taken as the
            // search having finished. With false it returns as soon as one row is listed.
            Ui.WaitFor(() => ui.Get(() => Part<ListView>(search, "listView_udp").Items.Count > 0 && (Part<Button>(search, "btn_Search").Enabled || !ended)));
            return search;
        }

        private static string[] Row(Ui ui, Form search)
        {
            // The sub-items observed here are, in order, model, alias and IP.
            return ui.Get(() => Part<ListView>(search, "listView_udp").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
        }

        /// <summary>Opens the configuration of the first module found and sends a new alias.</summary>
        private static Form Configure(Ui ui, Form search, string alias)
        {
            ui.Do(() => Part<ListView>(search, "listView_udp").Items[0].Selected = true);
            ui.Post(() => Part<Button>(search, "btn_configuration").PerformClick());
            Form config = null;
            Ui.WaitFor(() => (config = ui.Get(() => Application.OpenForms.OfType<ConfigServerDialog>().FirstOrDefault())) != null);
            ui.Post(() =>
            {
                Part<TextBox>(config, "textBox_alias").Text = alias;
                Part<Button>(config, "btn_OK").PerformClick();
            });
            return config;
        }

        [Fact]
        public void SearchListsTheMeterAndOkConnectsToIt()
        {
            using (StandIn meter = new StandIn("pm3133.map", ""))
            using (Ui ui = new Ui())
            {
                Form search = OpenSearch(ui, meter);
                // The first row lists the model PM-3133, the alias StandIn and the loopback
                // address.
                Assert.Equal(new[] { "PM-3133", "StandIn", "127.0.0.1" }, Row(ui, search).Take(3));
                ui.Do(() => Part<ListView>(search, "listView_udp").Items[0].Selected = true);
                ui.Post(() => Part<Button>(search, "btn_OK").PerformClick());
                // OK connects to the chosen module: realtime V_a starts showing 230, and the
                // listed alias is copied into mtcpConfigControl1.
                Ui.WaitFor(() => ui.Text("TB_V_a").StartsWith("230"));
                Assert.Equal("StandIn", ui.Get(() => ui.Control<MTCPConfigControl>("mtcpConfigControl1").Alias));
            }
        }

        [Fact]
        public void ConfigurationChangesTheAliasAndCancelStaysDisconnected()
        {
            using (StandIn meter = new StandIn("pm3133.map", ""))
            using (Ui ui = new Ui())
            {
                // Configured while the search still listens: the configuration waits for it, then takes its own reply.
                Form search = OpenSearch(ui, meter, false);
                Form config = Configure(ui, search, "Renamed");
                // ui.Box() reads the message shown after the configuration's OK.
                string answer = ui.Box();
                Assert.True(answer.StartsWith("OK"), answer);
                // Once the search has listed again and finished, the row shows the new alias.
                Ui.WaitFor(() => ui.Get(() => Part<ListView>(search, "listView_udp").Items.Count > 0 && Part<Button>(search, "btn_Search").Enabled));
                Assert.Equal("Renamed", Row(ui, search)[1]);

                // The meter gone, the earlier OK is not taken for its reply.
                meter.Dispose();
                config = Configure(ui, search, "Again");
                Assert.StartsWith("No reply from the module.", ui.Box());
                ui.Post(() => config.Close());
                Ui.WaitFor(() => ui.Get(() => !config.Visible));

                ui.Post(() => Part<Button>(search, "btn_Cancel").PerformClick());
                Ui.WaitFor(() => ui.Get(() => !search.Visible));
                // Cancelling the search shows no message, leaves Connect visible and lists only
                // the realtime page, so no connection was made.
                Assert.False(ui.BoxShown());
                Assert.True(ui.Get(() => ui.Control<Button>("buttonConnect").Visible));
                Assert.Equal(new[] { "tabPageRealtimeMeasure" }, ui.Tabs());
            }
        }
    }
}
