// RTUConfigControl: the Modbus RTU (serial) panel of the "Connection Setting" tab. It holds the
// link settings (port, baud rate, slave id, timeout), the meter's own settings (PT, CT, wiring mode,
// parity, stop bit, display voltage) and the meter's read-only information.
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace PowerMeterUtility.Controls
{
    public class RTUConfigControl : UserControl
    {
        private static readonly int[] BaudRates = { 9600, 19200, 38400, 115200 };
        private static readonly string[] WiringModes = { "1P2W-1CT", "1P3W-2CT", "3P3W-2CT", "3P3W-3CT", "3P4W-3CT" };

        private readonly ComboBox comboComPort = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
        private readonly ComboBox comboBaudRate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numID = new NumericUpDown { Minimum = 1, Maximum = 247, Value = 1 };
        private readonly NumericUpDown numTimeout = new NumericUpDown { Maximum = 60000, Increment = 100, Value = 1000 };
        private readonly NumericUpDown numPT = new NumericUpDown { Maximum = 65535, Value = 1 };
        private readonly NumericUpDown numCT = new NumericUpDown { Maximum = 65535, Value = 1 };
        private readonly ComboBox comboWiringMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboParity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboStopBit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numDisplayVoltage = new NumericUpDown { Maximum = 65535 };
        private readonly TextBox textMeterType = new TextBox { ReadOnly = true, TabStop = false };
        private readonly TextBox textFirmwareVer = new TextBox { ReadOnly = true, TabStop = false };
        private readonly TextBox textWiringType = new TextBox { ReadOnly = true, TabStop = false };
        private readonly TextBox textPhaseSequence = new TextBox { ReadOnly = true, TabStop = false };
        private readonly Label labelDisplayVoltage;
        private readonly Label labelPhaseSequence;

        private bool enableDisplayVoltage = true;
        private bool enableDisplayPhaseSequence = true;
        private bool enablePMInfo = true;
        private bool connectedStatus;

        public RTUConfigControl()
        {
            AutoScaleMode = AutoScaleMode.None;
            Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Size = new Size(846, 174);

            comboComPort.Items.AddRange(SerialPort.GetPortNames());
            comboComPort.DropDown += (s, e) => FillComPorts();
            foreach (int baud in BaudRates)
            {
                comboBaudRate.Items.Add(baud.ToString());
            }
            comboBaudRate.SelectedIndex = 1;
            comboWiringMode.Items.AddRange(WiringModes);
            comboParity.Items.AddRange(new object[] { "None", "Odd", "Even" });
            comboParity.SelectedIndex = 0;
            comboStopBit.Items.AddRange(new object[] { "1", "2" });
            comboStopBit.SelectedIndex = 0;

            // Column 0: the link; column 1: the meter's settings; column 2: what the meter reports.
            AddField("COM Port:", comboComPort, 0, 0);
            AddField("Baud Rate:", comboBaudRate, 0, 1);
            AddField("Slave ID:", numID, 0, 2);
            AddField("Timeout (ms):", numTimeout, 0, 3);
            AddField("PT Ratio:", numPT, 1, 0);
            AddField("CT Ratio:", numCT, 1, 1);
            AddField("Wiring Mode:", comboWiringMode, 1, 2);
            AddField("Parity:", comboParity, 1, 3);
            AddField("Stop Bit:", comboStopBit, 1, 4);
            labelDisplayVoltage = AddField("Display Voltage:", numDisplayVoltage, 1, 5);
            AddField("Meter Type:", textMeterType, 2, 0);
            AddField("Firmware:", textFirmwareVer, 2, 1);
            AddField("Wiring Type:", textWiringType, 2, 2);
            labelPhaseSequence = AddField("Phase Sequence:", textPhaseSequence, 2, 3);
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

        public int ID
        {
            get { return (int)numID.Value; }
            set { numID.Value = value; }
        }

        public int Timeout
        {
            get { return (int)numTimeout.Value; }
            set { numTimeout.Value = value; }
        }

        public int PTRatio
        {
            get { return (int)numPT.Value; }
            set { numPT.Value = value; }
        }

        public int CTRatio
        {
            get { return (int)numCT.Value; }
            set { numCT.Value = value; }
        }

        // One of WiringModes; any other value (e.g. "" or "Other(7)") is shown as an extra entry.
        public string WiringMode
        {
            get { return comboWiringMode.SelectedItem as string ?? ""; }
            set
            {
                string mode = value ?? "";
                if (comboWiringMode.Items.Count > WiringModes.Length)
                {
                    comboWiringMode.Items.RemoveAt(WiringModes.Length);
                }
                if (Array.IndexOf(WiringModes, mode) < 0)
                {
                    comboWiringMode.Items.Add(mode);
                }
                comboWiringMode.SelectedItem = mode;
            }
        }

        public int DisplayVoltage
        {
            get { return (int)numDisplayVoltage.Value; }
            set { numDisplayVoltage.Value = value; }
        }

        public string MeterType
        {
            get { return textMeterType.Text; }
            set { textMeterType.Text = value; }
        }

        public string FirmwareVer
        {
            get { return textFirmwareVer.Text; }
            set { textFirmwareVer.Text = value; }
        }

        public string WiringType
        {
            get { return textWiringType.Text; }
            set { textWiringType.Text = value; }
        }

        public string PhaseSequence
        {
            get { return textPhaseSequence.Text; }
            set { textPhaseSequence.Text = value; }
        }

        public bool EnableDisplayVoltage
        {
            get { return enableDisplayVoltage; }
            set
            {
                enableDisplayVoltage = value;
                labelDisplayVoltage.Visible = value;
                numDisplayVoltage.Visible = value;
            }
        }

        public bool EnableDisplayPhaseSequence
        {
            get { return enableDisplayPhaseSequence; }
            set
            {
                enableDisplayPhaseSequence = value;
                labelPhaseSequence.Visible = value;
                textPhaseSequence.Visible = value;
            }
        }

        // The meter's own settings are editable only while this is true.
        public bool EnablePMInfo
        {
            get { return enablePMInfo; }
            set
            {
                enablePMInfo = value;
                numPT.Enabled = value;
                numCT.Enabled = value;
                comboWiringMode.Enabled = value;
                comboParity.Enabled = value;
                comboStopBit.Enabled = value;
                numDisplayVoltage.Enabled = value;
            }
        }

        // While connected the link fields are locked.
        public bool ConnectedStatus
        {
            get { return connectedStatus; }
            set
            {
                connectedStatus = value;
                comboComPort.Enabled = !value;
                comboBaudRate.Enabled = !value;
                numID.Enabled = !value;
            }
        }

        private Label AddField(string text, Control field, int column, int row)
        {
            int x = 8 + column * 244;
            int y = 6 + row * 28;
            Label label = new Label { Text = text, Location = new Point(x, y + 3), Size = new Size(108, 18) };
            field.Location = new Point(x + 110, y);
            field.Width = 116;
            Controls.Add(label);
            Controls.Add(field);
            return label;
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
