// MeterConfigControl: the part the RTU and TCP panels share (slave id, timeout, meter settings, meter info).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerMeterUtility.Controls
{
    public abstract class MeterConfigControl : UserControl
    {
        private static readonly string[] WiringModes = { "1P2W-1CT", "1P3W-2CT", "3P3W-2CT", "3P3W-3CT", "3P4W-3CT" };

        protected readonly TypedNumericUpDown numID = new TypedNumericUpDown { Minimum = 1, Maximum = 247, Value = 1 };
        protected readonly TypedNumericUpDown numTimeout = new TypedNumericUpDown { Maximum = 60000, Increment = 100 };
        private readonly TypedNumericUpDown numPT = new TypedNumericUpDown { Maximum = 65535, Value = 1 };
        private readonly TypedNumericUpDown numCT = new TypedNumericUpDown { Maximum = 65535, Value = 1 };
        private readonly ComboBox comboWiringMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TypedNumericUpDown numDisplayVoltage = new TypedNumericUpDown { Maximum = 65535 };
        private readonly TextBox textMeterType = new TextBox { ReadOnly = true, TabStop = false };
        private readonly TextBox textFirmwareVer = new TextBox { ReadOnly = true, TabStop = false };
        private readonly TextBox textWiringType = new TextBox { ReadOnly = true, TabStop = false };
        private readonly TextBox textPhaseSequence = new TextBox { ReadOnly = true, TabStop = false };
        private Label labelDisplayVoltage;
        private Label labelPhaseSequence;
        private Control[] extraSettings;

        private bool enableDisplayVoltage = true;
        private bool enableDisplayPhaseSequence = true;
        private bool enablePMInfo = true;
        private bool connectedStatus;

        // A NumericUpDown whose Value takes the typed text first: Mono's does not count a single keystroke
        // after its text was set as an edit, and would keep the old number.
        protected sealed class TypedNumericUpDown : NumericUpDown
        {
            public new decimal Value
            {
                get { ValidateEditText(); return base.Value; }
                set { base.Value = value; }
            }
        }

        protected MeterConfigControl(int defaultTimeout)
        {
            AutoScaleMode = AutoScaleMode.None;
            Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Size = new Size(846, 174);

            numTimeout.Value = defaultTimeout;
            comboWiringMode.Items.AddRange(WiringModes);
        }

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

        // The meter's own settings (column 1, with the extra ones) are editable only while this is true.
        public bool EnablePMInfo
        {
            get { return enablePMInfo; }
            set
            {
                enablePMInfo = value;
                numPT.Enabled = value;
                numCT.Enabled = value;
                comboWiringMode.Enabled = value;
                foreach (Control field in extraSettings)
                {
                    field.Enabled = value;
                }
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
                LockLinkFields(value);
                numID.Enabled = !value;
            }
        }

        // Locks (or frees) the control's own link fields; the slave id is locked by ConnectedStatus.
        protected abstract void LockLinkFields(bool locked);

        // Lays out column 1 (PT, CT, wiring mode, the extra settings, display voltage) and column 2
        // (what the meter reports); called after column 0, the link, is laid out.
        protected void AddMeterFields(params (string Text, Control Field)[] extra)
        {
            AddField("PT Ratio:", numPT, 1, 0);
            AddField("CT Ratio:", numCT, 1, 1);
            AddField("Wiring Mode:", comboWiringMode, 1, 2);
            extraSettings = new Control[extra.Length];
            for (int i = 0; i < extra.Length; i++)
            {
                AddField(extra[i].Text, extra[i].Field, 1, 3 + i);
                extraSettings[i] = extra[i].Field;
            }
            labelDisplayVoltage = AddField("Display Voltage:", numDisplayVoltage, 1, 3 + extra.Length);
            AddField("Meter Type:", textMeterType, 2, 0);
            AddField("Firmware:", textFirmwareVer, 2, 1);
            AddField("Wiring Type:", textWiringType, 2, 2);
            labelPhaseSequence = AddField("Phase Sequence:", textPhaseSequence, 2, 3);
        }

        protected Label AddField(string text, Control field, int column, int row)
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
    }
}
