// MTCPConfigControl: the Modbus TCP panel of the "Connection Setting" tab.
using System.Windows.Forms;

namespace PowerMeterUtility.Controls
{
    public class MTCPConfigControl : MeterConfigControl
    {
        private readonly TextBox textUserIP = new TextBox();
        private readonly TextBox textPort = new TextBox { Text = "502" };
        private readonly TextBox textMbIP = new TextBox { ReadOnly = true, TabStop = false };
        private readonly TextBox textAlias = new TextBox { ReadOnly = true, TabStop = false };

        public MTCPConfigControl() : base(1500)
        {
            // Column 0: the link; column 1: the meter's settings; column 2: what the meter reports.
            AddField("IP Address:", textUserIP, 0, 0);
            AddField("Port:", textPort, 0, 1);
            AddField("Slave ID:", numID, 0, 2);
            AddField("Timeout (ms):", numTimeout, 0, 3);
            AddField("Meter IP:", textMbIP, 0, 4);
            AddField("Alias:", textAlias, 0, 5);
            AddMeterFields();
        }

        // The meter's address as typed; "" when the box is empty (the designer's "..." means empty).
        public string UserIP
        {
            get
            {
                string ip = textUserIP.Text.Trim();
                return ip == "..." ? "" : ip;
            }
            set { textUserIP.Text = value == "..." ? "" : value; }
        }

        public string Port
        {
            get { return textPort.Text.Trim(); }
            set { textPort.Text = value; }
        }

        // The connected meter's address and alias.
        public string MbIP
        {
            get { return textMbIP.Text; }
            set { textMbIP.Text = value; }
        }

        public string Alias
        {
            get { return textAlias.Text; }
            set { textAlias.Text = value; }
        }

        protected override void LockLinkFields(bool locked)
        {
            textUserIP.Enabled = !locked;
            textPort.Enabled = !locked;
        }
    }
}
