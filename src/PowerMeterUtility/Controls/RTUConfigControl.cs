// RTUConfigControl: the Modbus RTU (serial) panel of the "Connection Setting" tab.
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace PowerMeterUtility.Controls
{
    public class RTUConfigControl : MeterConfigControl
    {
        private static readonly int[] BaudRates = { 9600, 19200, 38400, 115200 };

        private readonly ComboBox comboComPort = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
        private readonly ComboBox comboBaudRate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboParity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboStopBit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public RTUConfigControl() : base(1000)
        {
            comboComPort.Items.AddRange(SerialPort.GetPortNames());
            comboComPort.DropDown += (s, e) => FillComPorts();
            foreach (int baud in BaudRates)
            {
                comboBaudRate.Items.Add(baud.ToString());
            }
            comboBaudRate.SelectedIndex = 1;
            comboParity.Items.AddRange(new object[] { "None", "Odd", "Even" });
            comboParity.SelectedIndex = 0;
            comboStopBit.Items.AddRange(new object[] { "1", "2" });
            comboStopBit.SelectedIndex = 0;

            // Column 0: the link; column 1: the meter's settings; column 2: what the meter reports.
            AddField("COM Port:", comboComPort, 0, 0);
            AddField("Baud Rate:", comboBaudRate, 0, 1);
            AddField("Slave ID:", numID, 0, 2);
            AddField("Timeout (ms):", numTimeout, 0, 3);
            AddMeterFields(("Parity:", comboParity), ("Stop Bit:", comboStopBit));
        }

        public string ComPortNum
        {
            get { return comboComPort.Text; }
            set { comboComPort.Text = value; }
        }

        public int BaudRate
        {
            get { return comboBaudRate.SelectedIndex < 0 ? 0 : BaudRates[comboBaudRate.SelectedIndex]; }
            set { comboBaudRate.SelectedIndex = Array.IndexOf(BaudRates, value); }
        }

        // 0 None, 1 Odd, 2 Even.
        public byte Parity
        {
            get { return (byte)comboParity.SelectedIndex; }
            set { comboParity.SelectedIndex = value; }
        }

        // 1 or 2.
        public byte StopBit
        {
            get { return (byte)(comboStopBit.SelectedIndex + 1); }
            set { comboStopBit.SelectedIndex = value - 1; }
        }

        // The parity and stop bit the link was opened with.
        public byte ConnectParity { get; set; }

        public byte ConnectStopBit { get; set; } = 1;

        protected override void LockLinkFields(bool locked)
        {
            comboComPort.Enabled = !locked;
            comboBaudRate.Enabled = !locked;
        }

        private void FillComPorts()
        {
            string text = comboComPort.Text;
            comboComPort.Items.Clear();
            comboComPort.Items.AddRange(SerialPort.GetPortNames());
            comboComPort.Text = text;
        }
    }
}
