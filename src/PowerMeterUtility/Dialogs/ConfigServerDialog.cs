// Dialog that edits one UDP-found module's network settings (alias, IP, mask, gateway, DHCP).
using System;
using System.Windows.Forms;
using PowerMeterUtility.Helps;

namespace PowerMeterUtility.Dialogs
{
    public partial class ConfigServerDialog : Form
    {
        private int moduleIndex = -1;
        private string originalDhcp = string.Empty;

        public ConfigServerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True once UdpSearcher.USearch_ConfigModule has returned 0, so the caller searches again.
        /// </summary>
        public bool PropertiesChanged { get; private set; }

        /// <summary>
        /// Fills the fields from UdpSearcher's search results. index is the module's 1-based
        /// number there. OK stays disabled until a known index is set.
        /// </summary>
        public void SetModule(int index)
        {
            string name = string.Empty;
            string alias = string.Empty;
            string ip = string.Empty;
            string mask = string.Empty;
            string gateway = string.Empty;
            string mac = string.Empty;
            string dhcp = string.Empty;

            moduleIndex = index;
            if (index < 1 || UdpSearcher.USearch_GetModuleInfo(index, ref name, ref alias, ref ip, ref mask, ref gateway, ref mac, ref dhcp) != 0)
            {
                btn_OK.Enabled = false;
                return;
            }

            textBox_name.Text = name;
            textBox_mac.Text = mac;
            textBox_alias.Text = alias;
            textBox_ip.Text = ip;
            textBox_mask.Text = mask;
            textBox_gateway.Text = gateway;
            checkBox_dhcp.Checked = dhcp == "ON";
            originalDhcp = dhcp;
            btn_OK.Enabled = true;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // UdpSearcher keeps DHCP as "ON" or "OFF" (empty if the reply had none); an untouched
            // box sends the stored text back so it does not count as a change.
            string dhcp = checkBox_dhcp.Checked ? "ON" : "OFF";
            if (checkBox_dhcp.Checked == (originalDhcp == "ON"))
            {
                dhcp = originalDhcp;
            }

            // USearch_ConfigModule blocks until the module replies or the search timeout passes.
            int code;
            Cursor = Cursors.WaitCursor;
            try
            {
                code = UdpSearcher.USearch_ConfigModule(moduleIndex, textBox_ip.Text, textBox_mask.Text, textBox_gateway.Text, textBox_mac.Text, dhcp, textBox_alias.Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            string text;
            MessageBoxIcon icon = MessageBoxIcon.Error;
            switch (code)
            {
                case 0:
                    text = "OK: the module accepted the new settings.";
                    icon = MessageBoxIcon.Information;
                    break;
                case 1:
                    text = "ERROR: the module rejected the new settings.";
                    break;
                case -2:
                    text = "No reply from the module.";
                    break;
                case -9:
                    text = "Nothing changed, so nothing was sent.";
                    icon = MessageBoxIcon.Information;
                    break;
                default:
                    text = "Configuration failed (code " + code + ").";
                    break;
            }
            // Any send clears UdpSearcher's results, so after a failed one a retry here would only
            // report -9: OK stays off until the module is found again.
            if (code != 0 && code != -9)
            {
                text += " Search again to retry.";
                btn_OK.Enabled = false;
            }
            MessageBox.Show(this, text, this.Text, MessageBoxButtons.OK, icon);

            if (code == 0)
            {
                PropertiesChanged = true;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
