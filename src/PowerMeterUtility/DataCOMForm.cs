// Modbus read log window: one row per RTU read, opened from the "Read: N ms" status label.
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace PowerMeterUtility
{
    /// <summary>
    /// Built once in a static field of MainForm, so the constructor does no handle work. Closing
    /// is expected to only hide it (MainForm.dcform_FormClosing).
    /// </summary>
    public partial class DataCOMForm : Form
    {
        private volatile bool logFlag = true;

        public DataCOMForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// State of the Log check box; read by the polling thread before each AddData.
        /// </summary>
        public bool LogFlag
        {
            get { return logFlag; }
        }

        public void ClearData()
        {
            listView_data.Items.Clear();
        }

        /// <summary>
        /// Adds one row for a read. Called from the polling thread, so the row goes to the form's
        /// thread with BeginInvoke. rawData is the reply as PMMSClient packs it (registers in host
        /// byte order, coils eight per byte, least significant bit first), or null when the read
        /// failed. Never throws: the caller's read would otherwise count as failed.
        /// </summary>
        public void AddData(byte modbusID, int funcNo, ushort startAddress, ushort length, byte[] rawData, long elapsedTime)
        {
            if (!IsHandleCreated)
            {
                return;
            }

            ListViewItem item = new ListViewItem(new string[]
            {
                DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture),
                modbusID.ToString(),
                funcNo.ToString(),
                startAddress.ToString(),
                length.ToString(),
                FormatData(funcNo, length, rawData),
                elapsedTime.ToString()
            });

            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)(() => AddRow(item)));
                }
                else
                {
                    AddRow(item);
                }
            }
            catch (Exception)
            {
                // The handle went away between the check and the call (program closing).
            }
        }

        private void AddRow(ListViewItem item)
        {
            listView_data.Items.Add(item);
            item.EnsureVisible();
        }

        private static string FormatData(int funcNo, ushort length, byte[] rawData)
        {
            if (rawData == null)
            {
                return "failed";
            }

            StringBuilder sb = new StringBuilder();
            if (funcNo == 1 || funcNo == 2)
            {
                int count = Math.Min((int)length, rawData.Length * 8);
                for (int i = 0; i < count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(' ');
                    }
                    sb.Append((rawData[i / 8] >> (i % 8)) & 1);
                }
            }
            else
            {
                for (int i = 0; i + 1 < rawData.Length; i += 2)
                {
                    if (i > 0)
                    {
                        sb.Append(' ');
                    }
                    // BitConverter reads in host order, the order Buffer.BlockCopy wrote.
                    sb.Append(BitConverter.ToUInt16(rawData, i).ToString("X4"));
                }
            }
            return sb.ToString();
        }

        private void checkBox_log_CheckedChanged(object sender, EventArgs e)
        {
            logFlag = checkBox_log.Checked;
        }
    }
}
