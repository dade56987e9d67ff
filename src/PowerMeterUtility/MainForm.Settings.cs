/*
 * Handles the settings and datalogger controls of the main form: each handler reads values from
 * text boxes, combo boxes or pickers, packs them into ushort arrays and sends them to the meter as
 * Modbus register writes through pmmsClient. Every call reuses the shared mArgs object, so its
 * function number, start address and length are set again right before each call. Some handlers
 * wait a second and read the same register back to refresh the display. The CSV logging handlers
 * pick a file, append a header row whose columns depend on strMeterType and on which frequency
 * panels are visible, and turn enableLog on or off. The datalogger export and update handlers stop
 * updateTimer and clear Reload_Datalogger_Flag while they talk to the meter, then set the flag and
 * start the timer again afterward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Configuration.Install;

using Modbus.Device;

using PluginCore;
using PluginCore.Localization;
using PluginCore.Utilities;
using PluginCore.Helpers;

using PowerMeterUtility;
using PowerMeterUtility.Actions;
using PowerMeterUtility.Dialogs;
using PowerMeterUtility.Datalogger;

namespace PowerMeterUtility
{
    public partial class MainForm : Form
    {

        #region Methods: Control Event Handle
        /// <summary>
        /// Maps combo index 0, 1 and 2 to 85, 100 and 120. With any other index, such as -1 when
        /// nothing is selected, param stays 0 and 0 is what gets written. Nothing is sent unless
        /// the user answers Yes to the warning, and afterward the user is told to power the meter
        /// off and on again.
        /// </summary>
        private void btSetFreq_Click(object sender, EventArgs e)
        {
            ushort param = 0;
            ushort regadd = 0;

            if (comboBoxSetFreq.SelectedIndex == 0)
            {
                param = 85;    // 0x55
            }
            else if (comboBoxSetFreq.SelectedIndex == 1)
            {
                param = 100;
            }
            else if (comboBoxSetFreq.SelectedIndex == 2)
            {
                param = 120;
            }
            string caption = TextHelper.GetString("Title.ConfirmDialog");
            string info = TextHelper.GetString("Label.SetFreqMsg");

            if (MessageBox.Show(this, info, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Only these three type strings, matched exactly, use register 0x1009. Every other
                // type uses 0x100D, including suffixed variants of the same names.
                if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
                {
                    regadd = 0x1009;
                }
                else
                {
                    regadd = 0x100D;
                }
                Write_SysParam(regadd, param, true);
                MessageBox.Show(this, TextHelper.GetString("Label.RePowerOn"), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The port is written to register 0x100E only when the text parses as a ushort (0–65535).
        /// Otherwise nothing is sent and no message is shown. After a write, the local connection
        /// control is given the same port text so the next connection uses the new port.
        /// </summary>
        private void btSetSlavePort_Click(object sender, EventArgs e)
        {
            ushort param = 0;
            string caption = TextHelper.GetString("Title.ConfirmDialog");
            string info = TextHelper.GetString("Label.SetSlavePortMsg");

            if (MessageBox.Show(this, info, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (ushort.TryParse(tbSlavePort.Text, out param))
                {
                    Write_SysParam(0x100E, param, false);
                    MessageBox.Show(this, TextHelper.GetString("Label.ReConnect"), "", MessageBoxButtons.OK);
                    mtcpConfigControl1.Port = tbSlavePort.Text;
                }
            }
        }

        private void btSetSalveTO_Click(object sender, EventArgs e)
        {
            ushort param = 0;
            string caption = TextHelper.GetString("Title.ConfirmDialog");
            string info = TextHelper.GetString("Label.SetSlaveTOMsg");

            if (MessageBox.Show(this, info, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Values under 10 and text that does not parse are dropped without a message. For
                // example, "5" or "abc" send nothing and "10" is written to 0x100F.
                if (ushort.TryParse(tBSlaveTO.Text, out param) && param >= 10)
                {
                    Write_SysParam(0x100F, param, true);
                }
            }
        }

        /// <summary>
        /// OverwritePrompt is off because the chosen file is never replaced: saveLogFileHeader
        /// appends to it. Picking an existing file therefore adds one more header row at its end.
        /// Cancelling leaves strLogFilePath unchanged.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.CheckPathExists = true;
            dialog.OverwritePrompt = false;
            dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                strLogFilePath = dialog.FileName;
                saveLogFileHeader(strLogFilePath);
            }
        }

        /// <summary>
        /// Builds one CSV header line, and every column name ends with a comma, so the line has a
        /// trailing comma. For example, a type in the first group with panel_grpCh4 visible gets
        /// DateTime, 36 phase and total columns and 4 frequency columns, which is 41 names.
        /// </summary>
        private void saveLogFileHeader(string filePath)
        {
            string header = "DateTime,";
            // Contains is used here rather than equality, so type strings that carry extra text
            // after these model names also get the phase a/b/c plus average/total layout.
            if (strMeterType.Contains("PM-2133") || strMeterType.Contains("PM-3133") || strMeterType.Contains("PM-3033") || strMeterType.Contains("I-8033W-PM") || strMeterType.Contains("PM-4324") || strMeterType.Contains("PM-4312") || strMeterType.Contains("PM-5133"))
            {
                header += ("V_a,I_a,kW_a,kVAR_a,kVA_a,PF_a,kWh_a,kVARh_a,kVAh_a,"
                        + "V_b,I_b,kW_b,kVAR_b,kVA_b,PF_b,kWh_b,kVARh_b,kVAh_b,"
                        + "V_c,I_c,kW_c,kVAR_c,kVA_c,PF_c,kWh_c,kVARh_c,kVAh_c,"
                        + "V_avg,I_avg,kW_tot,kVAR_tot,kVA_tot,PF_tot,kWh_tot,kVARh_tot,kVAh_tot,");
                if (panel_grpCh4.Visible)
                {
                    header += ("Freq_a,Freq_b,Freq_c,Freq_Max,");
                }
            }
            else
            {
                // Other types always get channel a. Types named in the next two tests add b, or b,
                // c and d. For example, "PM-2134" ends up with 36 channel columns and "PM-3112"
                // with 18.
                header += ("V_a,I_a,kW_a,kVAR_a,kVA_a,PF_a,kWh_a,kVARh_a,kVAh_a,");
                if (strMeterType == "PM-2134" || strMeterType == "PM-3112" || strMeterType == "PM-3114")
                {
                    header += ("V_b,I_b,kW_b,kVAR_b,kVA_b,PF_b,kWh_b,kVARh_b,kVAh_b,");
                }
                if (strMeterType == "PM-2134" || strMeterType == "PM-3114")
                {
                    header += ("V_c,I_c,kW_c,kVAR_c,kVA_c,PF_c,kWh_c,kVARh_c,kVAh_c,"
                            + "V_d,I_d,kW_d,kVAR_d,kVA_d,PF_d,kWh_d,kVARh_d,kVAh_d,");
                }
                // The frequency columns follow panel visibility, not the meter type: panel_grpCh5
                // adds the a/b pair and panel_grpCh4 adds the c/d pair.
                if (panel_grpCh5.Visible)
                {
                    header += ("Freq_a,Freq_b,");
                }
                if (panel_grpCh4.Visible)
                {
                    header += ("Freq_c,Freq_d,");
                }
            }
            try
            {
                // Opened in append mode, so existing log rows are kept. Any I/O failure is
                // swallowed, which leaves the file without a header and the user without a
                // message.
                using (StreamWriter sw = new StreamWriter(filePath, true))
                {
                    sw.WriteLine(header);
                }
            }
            catch { }
        }

        /// <summary>
        /// Reuses the picker handler, then shows the resulting path. On cancel, the text box shows
        /// the previous strLogFilePath.
        /// </summary>
        private void btn_savePath_Click(object sender, EventArgs e)
        {
            btnSelectFolder_Click(sender, e);
            tb_logFilePath.Text = strLogFilePath;
        }

        private void btn_StartLog_Click(object sender, EventArgs e)
        {
            // logRateSecs is a field that TryParse fills before validation. A rejected entry such
            // as "0" or "x" can therefore still leave it changed when the handler returns.
            if (!int.TryParse(tBLogRateSec.Text, out logRateSecs) || logRateSecs <= 0)
            {
                MessageBox.Show(TextHelper.GetString("Info.InvalidLogRateSetting"));
                return;
            }

            tb_logFilePath.Text = tb_logFilePath.Text.Trim();
            if (String.IsNullOrEmpty(tb_logFilePath.Text))
            {
                MessageBox.Show(TextHelper.GetString("Info.EmptyLogFilePath"));
                return;
            }
            else if (!File.Exists(tb_logFilePath.Text))
            {
                MessageBox.Show(TextHelper.GetString("Title.UnExistPath"));
                return;
            }

            // The rate, path and picker controls are locked while logging runs, so the logged
            // settings cannot change mid-run. btn_StopLog_Click unlocks them.
            btn_StartLog.Enabled = false;
            tBLogRateSec.Enabled = false;
            btn_StopLog.Enabled = true;

            try
            {
                // A header is written only when the path differs from the last one used. Stopping
                // and restarting on the same file does not add another header row.
                if (strLogFilePath != tb_logFilePath.Text)
                {
                    strLogFilePath = tb_logFilePath.Text;

                    string logDirPath = Path.GetDirectoryName(strLogFilePath);
                    // A bare file name with no directory part is placed under the application
                    // directory, and the text box is updated to show the full path.
                    if (string.IsNullOrEmpty(logDirPath))
                    {
                        logDirPath = PathHelper.AppDir;
                        strLogFilePath = Path.Combine(logDirPath, strLogFilePath);
                        tb_logFilePath.Text = strLogFilePath;
                    }
                    else
                    {
                        if (!Directory.Exists(logDirPath)) Directory.CreateDirectory(logDirPath);
                    }
                    saveLogFileHeader(strLogFilePath);
                }
            }
            catch { }

            tb_logFilePath.Enabled = false;
            btn_savePath.Enabled = false;


            // counter_lograte restarts at 0 so the rate count begins fresh with each start.
            enableLog = true;
            counter_lograte = 0;
        }

        /// <summary>
        /// Puts every control back the way btn_StopLog_Click's counterpart found it and turns
        /// enableLog off. strLogFilePath is kept, so a restart on the same file writes no new
        /// header.
        /// </summary>
        private void btn_StopLog_Click(object sender, EventArgs e)
        {
            btn_StopLog.Enabled = false;
            btn_StartLog.Enabled = true;
            tBLogRateSec.Enabled = true;
            tb_logFilePath.Enabled = true;
            btn_savePath.Enabled = true;
            enableLog = false;
        }

        /// <summary>
        /// Records the new channel, raises IsChangeChannel, then calls the meter-type text handler
        /// directly with null event args so that handler runs again with the new channel state in
        /// place.
        /// </summary>
        private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsChangeChannel = true;
            ChannelSelectIndex = comboBoxChannel.SelectedIndex;
            textBoxMeterType_TextChanged(this, null);
        }

        /// <summary>
        /// Control.Invoke runs the lambda on the UI thread and waits for it. From a click handler
        /// it runs inline, so the one-second sleep below freezes the form for that second.
        /// </summary>
        private void buttonSelectModify_Click(object sender, EventArgs e)
        {
            HarmonicSelectIndex = comboBoxSelect.SelectedIndex;
            Invoke(new MethodInvoker(() =>
            {
                ushort[] writeval = new ushort[1];
                writeval[0] = (ushort)(comboBoxSelect.SelectedIndex);
                mArgs.funcNo = 16;
                if (strMeterType == "PM-3133" || strMeterType == ("PM-3133-Log" ) || strMeterType == "PM-3033" || strMeterType == ("PM-3033-Log" ) || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                {
                    mArgs.startAddress = 4113;
                }
                else
                {
                    // Types without their own single address use one register per channel. For
                    // example, ChannelSelectIndex 2 gives 4113 + 2 = 4115.
                    mArgs.startAddress = (ushort)(4113 + ChannelSelectIndex);
                }
                mArgs.length = 1;
                try
                {
                    // The write sends one register. After writing, the code waits one second
                    // before reading the register back, so the display shows what the meter
                    // accepted.
                    pmmsClient.RTU_Write(mArgs, writeval);
                    Thread.Sleep(1000);
                    // Function 3 reads holding registers, and the address is chosen again by the
                    // same rule as the write, so the read hits the register that was just written.
                    mArgs.funcNo = 3;
                    if (strMeterType == "PM-3033" || strMeterType == ("PM-3033-Log" ) || strMeterType == "PM-3133" || strMeterType == ("PM-3133-Log" ) || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                    {
                        mArgs.startAddress = 4113;
                    }
                    else
                    {
                        mArgs.startAddress = (ushort)(4113 + ChannelSelectIndex);
                    }
                    mArgs.length = 1;
                    object obj;
                    pmmsClient.RTU_Read(mArgs, out obj);
                    // A reply that is not a ushort array becomes null and the display is left
                    // alone. Communication exceptions are swallowed by the catch below.
                    ushort[] valuebuffer_select = obj as ushort[];
                    if (valuebuffer_select != null)
                    {
                        setHarmonicSelectValue(valuebuffer_select);
                    }
                }
                catch { }
            }));
        }

        /// <summary>
        /// Sends the three dip/swell values as three one-register writes to 4117, 4118 and 4119,
        /// each in its own try, so a failed write does not stop the next. Convert.ToInt16 runs
        /// outside those tries, so empty or non-numeric text throws out of the Invoke call before
        /// or between writes.
        /// </summary>
        private void buttonModifyVoltageDipSwell_Click(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                ushort[] writeval = new ushort[3];
                writeval[0] = (ushort)Convert.ToInt16(textBoxVoltageDipLimit.Text);
                writeval[1] = (ushort)Convert.ToInt16(textBoxVoltageSwellLimit.Text);
                writeval[2] = (ushort)Convert.ToInt16(textBoxBaseVoltageDipSwell.Text);

                writeval = new ushort[1];
                // The ushort cast wraps negative Int16 values, for example -1 becomes 65535. The
                // focus-loss handlers keep these boxes at 0–20 and the base box at 0 or 10–500.
                writeval[0] = (ushort)Convert.ToInt16(textBoxVoltageDipLimit.Text);
                mArgs.funcNo = 16;
                mArgs.startAddress = 4117;
                mArgs.length = 1;
                try
                {
                    pmmsClient.RTU_Write(mArgs, writeval);
                }
                catch { }


                writeval = new ushort[1];
                writeval[0] = (ushort)Convert.ToInt16(textBoxVoltageSwellLimit.Text);
                mArgs.funcNo = 16;
                mArgs.startAddress = 4118;
                mArgs.length = 1;
                try
                {
                    pmmsClient.RTU_Write(mArgs, writeval);
                }
                catch { }

                writeval = new ushort[1];
                writeval[0] = (ushort)Convert.ToInt16(textBoxBaseVoltageDipSwell.Text);
                mArgs.funcNo = 16;
                mArgs.startAddress = 4119;
                mArgs.length = 1;
                try
                {
                    pmmsClient.RTU_Write(mArgs, writeval);
                }
                catch { }
            }));

        }

        /// <summary>
        /// Writes 0x55 to register 4115 directly on the UI thread without Invoke. Errors are
        /// swallowed, so the user gets no feedback either way.
        /// </summary>
        private void buttonResetSagCounts_Click(object sender, EventArgs e)
        {
            ushort[] writeval = new ushort[1];

            writeval[0] = 0x55;
            mArgs.funcNo = 16;
            mArgs.startAddress = 4115;
            mArgs.length = 1;
            try
            {
                pmmsClient.RTU_Write(mArgs, writeval);
            }
            catch { }


        }

        /// <summary>
        /// Same pattern as the sag reset, but the 0x55 goes to register 4116.
        /// </summary>
        private void buttonResetOVCounts_Click(object sender, EventArgs e)
        {
            ushort[] writeval = new ushort[1];
            writeval[0] = 0x55;
            mArgs.funcNo = 16;
            mArgs.startAddress = 4116;
            mArgs.length = 1;
            try
            {
                pmmsClient.RTU_Write(mArgs, writeval);
            }
            catch { }
        }

        /// <summary>
        /// Same write, wait and read-back sequence as buttonSelectModify_Click and the same address
        /// rule, but the value written is comboBoxSelect2's index.
        /// </summary>
        private void buttonSelectModify2_Click(object sender, EventArgs e)
        {
            HarmonicSelectIndex = comboBoxSelect.SelectedIndex;
            Invoke(new MethodInvoker(() =>
            {
                ushort[] writeval = new ushort[1];
                writeval[0] = (ushort)(comboBoxSelect2.SelectedIndex);
                mArgs.funcNo = 16;
                if (strMeterType == "PM-3133" || strMeterType == ("PM-3133-Log" ) || strMeterType == "PM-3033" || strMeterType == ("PM-3033-Log" ) || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                {
                    mArgs.startAddress = 4113;
                }
                else
                {
                    mArgs.startAddress = (ushort)(4113 + ChannelSelectIndex);
                }
                mArgs.length = 1;
                try
                {
                    pmmsClient.RTU_Write(mArgs, writeval);
                    Thread.Sleep(1000);
                    mArgs.funcNo = 3;
                    if (strMeterType == "PM-3033" || strMeterType == ("PM-3033-Log" ) || strMeterType == "PM-3133" || strMeterType == ("PM-3133-Log" ) || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                    {
                        mArgs.startAddress = 4113;
                    }
                    else
                    {
                        mArgs.startAddress = (ushort)(4113 + ChannelSelectIndex);
                    }
                    mArgs.length = 1;
                    object obj;
                    pmmsClient.RTU_Read(mArgs, out obj);
                    ushort[] valuebuffer_select = obj as ushort[];
                    if (valuebuffer_select != null)
                    {
                        setHarmonicSelectValue(valuebuffer_select);
                    }
                }
                catch { }
            }));
        }

        /// <summary>
        /// On focus loss, empty text becomes "0" and values above 20 become "20". A digit string
        /// beyond 32767 makes Convert.ToInt16 throw an OverflowException here.
        /// </summary>
        private void textBoxVoltageDipLimit_LostFocus(object sender, EventArgs e)
        {
            if (textBoxVoltageDipLimit.Text == "" || Convert.ToInt16(textBoxVoltageDipLimit.Text) < 0)
                textBoxVoltageDipLimit.Text = "0";
            else if (Convert.ToInt16(textBoxVoltageDipLimit.Text) > 20)
                textBoxVoltageDipLimit.Text = "20";
        }

        private void textBoxVoltageSwellLimit_LostFocus(object sender, EventArgs e)
        {
            if (textBoxVoltageSwellLimit.Text == "" || Convert.ToInt16(textBoxVoltageSwellLimit.Text) < 0)
                textBoxVoltageSwellLimit.Text = "0";
            else if (Convert.ToInt16(textBoxVoltageSwellLimit.Text) > 20)
                textBoxVoltageSwellLimit.Text = "20";
        }

        /// <summary>
        /// Only digits and backspace (char 8) are accepted; minus signs, decimal points and every
        /// other key are swallowed.
        /// </summary>
        private void VoltageDipSwellKeyPressSet(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == 8)        /* Backspace */
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Values below 10 become 0, not 10, and values above 500 become 500. For example, "5"
        /// becomes "0", "600" becomes "500" and "230" stays.
        /// </summary>
        private void textBoxBaseVoltageDipSwell_Leave(object sender, EventArgs e)
        {
            if (textBoxBaseVoltageDipSwell.Text == "" || Convert.ToDecimal(textBoxBaseVoltageDipSwell.Text) < 10)
                textBoxBaseVoltageDipSwell.Text = "0";
            else if (Convert.ToDecimal(textBoxBaseVoltageDipSwell.Text) > 500)
                textBoxBaseVoltageDipSwell.Text = "500";
        }

        /// <summary>
        /// Sets all three boxes to "0" first and then writes each box's value. The meter receives 0
        /// at 4117, 4118 and 4119 while the screen shows the same zeros. Each write's failure is
        /// ignored separately.
        /// </summary>
        private void buttonVolDipSwellDisable_Click(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                ushort[] writeval = null;
                textBoxVoltageDipLimit.Text = "0";
                textBoxVoltageSwellLimit.Text = "0";
                textBoxBaseVoltageDipSwell.Text = "0";
                writeval = new ushort[1];
                writeval[0] = (ushort)Convert.ToInt16(textBoxVoltageDipLimit.Text);
                mArgs.funcNo = 16;
                mArgs.startAddress = 4117;
                mArgs.length = 1;
                try
                {
                    pmmsClient.RTU_Write(mArgs, writeval);
                }
                catch { }


                writeval = new ushort[1];
                writeval[0] = (ushort)Convert.ToInt16(textBoxVoltageSwellLimit.Text);
                mArgs.funcNo = 16;
                mArgs.startAddress = 4118;
                mArgs.length = 1;
                try
                {
                    pmmsClient.RTU_Write(mArgs, writeval);
                }
                catch { }

                writeval = new ushort[1];
                writeval[0] = (ushort)Convert.ToInt16(textBoxBaseVoltageDipSwell.Text);
                mArgs.funcNo = 16;
                mArgs.startAddress = 4119;
                mArgs.length = 1;
                try
                {
                    pmmsClient.RTU_Write(mArgs, writeval);
                }
                catch { }
            }));
        }

        /// <summary>
        /// Swallows every key, so a combo box using this handler cannot be typed into and only
        /// changes through its list.
        /// </summary>
        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void comboBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Replaces the combo box's context menu with a new, empty ContextMenuStrip on each
            // right-click, so no edit menu appears. A fresh strip is created on every right-click.
            if (e.Button == MouseButtons.Right)
            {
                (sender as ComboBox).ContextMenuStrip = new ContextMenuStrip();
            }
        }
        #endregion

        /// <summary>
        /// Clears the shared dcform's data before showing it, so each opening starts empty.
        /// </summary>
        private void labelRtuReadTime_Click(object sender, EventArgs e)
        {
            dcform.ClearData();
            dcform.Show();
        }
        /// <summary>
        /// Cancelling the close and hiding keeps the single dcform instance alive for
        /// labelRtuReadTime_Click to show again. A closed form would be disposed, and Show would
        /// then throw ObjectDisposedException.
        /// </summary>
        private void dcform_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            dcform.Hide();
        }

        #region Data specification
        /// <summary>
        /// Stops and disposes the polling timer so it does not send requests while the export
        /// dialog uses the link. Export_FormClosed builds a new timer when the dialog closes.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            DateTime First_Time = DateTime.Now;
            Reload_Datalogger_Flag = false;
            if (updateTimer != null)
            {
                updateTimer.Stop();
                updateTimer.Dispose();
            }

            Invoke(new MethodInvoker(() =>
            {
                // Convert_up stays 0, so both words written to 4172–4173 are 0.
                uint Convert_up = 0;
                ushort[] Set_time = new ushort[2];

                // Splits a 32-bit value into low word then high word. For example, 0x00012345
                // would become [0x2345, 0x0001].
                Set_time[0] = (ushort)(Convert_up & 0xffff);
                Set_time[1] = (ushort)((Convert_up & 0xffff0000) >> 16);
                mArgs.funcNo = 16;
                mArgs.startAddress = 4172;
                mArgs.length = (ushort)Set_time.Length;
                pmmsClient.RTU_Write(mArgs, Set_time);

                mArgs.funcNo = 3;
                mArgs.startAddress = 4174;
                mArgs.length = 6;
                object obj;
                pmmsClient.RTU_Read(mArgs, out obj);

                // The six registers read from 4174 are taken as year, month, day, hour, minute and
                // second. A null reply, or values outside the DateTime ranges, leave First_Time at
                // the current time.
                ushort[] Read_First_Time = obj as ushort[];
                try
                {
                    First_Time = new DateTime(Read_First_Time[0], Read_First_Time[1], Read_First_Time[2], Read_First_Time[3], Read_First_Time[4], Read_First_Time[5]);
                }
                catch { }
            }));

            // The dialog receives this form and the shared mArgs. Its start time defaults to the
            // meter's first record time when that could be read, otherwise to now.
            dlExform = new DatalogExportDialog(this, mArgs);
            dlExform.Text = TextHelper.GetString("Datalog.Label.FileExport");
            dlExform.StartDateTimeValue = First_Time;

            // The close handler is attached before ShowDialog, which blocks until the dialog
            // closes. Polling therefore restarts only after the export dialog is gone.
            dlExform.FormClosed += new FormClosedEventHandler(Export_FormClosed);
            dlExform.ShowDialog();
            ActiveControl = null;
        }
        /// <summary>
        /// Any existing timer is stopped and disposed before a new ComTimer is made with
        /// updatePowerMeter36Tags and devNode, so only one timer is left running. It starts with
        /// 100 and 1000, while the update handler restarts with 1000 and 1000.
        /// </summary>
        private void Export_FormClosed(object sender, FormClosedEventArgs e)
        {
            Reload_Datalogger_Flag = true;
            if (updateTimer != null)
            {
                updateTimer.Stop();
                updateTimer.Dispose();
            }

            updateTimer = new ComTimer(new TimerCallback(updatePowerMeter36Tags), devNode);
            updateTimer.Param = devNode;
            updateTimer.Start(100, 1000);
        }

        /// <summary>
        /// Writes the whole datalogger setup in this order: clock at 4144–4149, mode at 4156,
        /// sampling period at 4157–4159, address list from 4180, and finally the run condition at
        /// 4155. The timer is only stopped here, not disposed, and the same instance is restarted
        /// at the end.
        /// </summary>
        private void Datalogger_Update_Click(object sender, EventArgs e)
        {
            bool Update_Result = true; //初始動作為True
            Reload_Datalogger_Flag = false;
            updateTimer.Stop();

            try
            {
                #region Set Synchronous Now Time
                ushort[] SynNow_time = new ushort[6];
                // With the sync box checked, the PC's current time is sent. Otherwise the date
                // comes from RTCDate and the time of day from RTCTime.
                if (Sync_checkBox.Checked)
                {
                    DateTime now = DateTime.Now;
                    SynNow_time[0] = (ushort)now.Year;
                    SynNow_time[1] = (ushort)now.Month;
                    SynNow_time[2] = (ushort)now.Day;
                    SynNow_time[3] = (ushort)now.Hour;
                    SynNow_time[4] = (ushort)now.Minute;
                    SynNow_time[5] = (ushort)now.Second;
                }
                else
                {
                    SynNow_time[0] = (ushort)RTCDate.Value.Year;
                    SynNow_time[1] = (ushort)RTCDate.Value.Month;
                    SynNow_time[2] = (ushort)RTCDate.Value.Day;
                    SynNow_time[3] = (ushort)RTCTime.Value.Hour;
                    SynNow_time[4] = (ushort)RTCTime.Value.Minute;
                    SynNow_time[5] = (ushort)RTCTime.Value.Second;
                }
                mArgs.funcNo = 16;
                mArgs.startAddress = 4144;
                mArgs.length = (ushort)SynNow_time.Length;
                // Update_Result turns false for each write the meter refuses, and for exceptions
                // thrown outside these inner tries, such as a bad number in the sampling period
                // boxes or a malformed list entry.
                try
                {
                    Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, SynNow_time));
                }
                catch { }
                #endregion Set Synchronous Now Time

                #region Setup Datalogger Mode
                ushort[] Mode_Setup = new ushort[1];
                // Builds a two-bit binary string with Loop_recording as the high bit and
                // Time_alignment as the low bit. For example, loop on and alignment off gives
                // "10", which is 2, and both on give 3.
                string Mode = Loop_recording.Checked ? "1" : "0";
                Mode += Time_alignment.Checked ? "1" : "0" ;
                Mode_Setup[0] = (ushort)Convert.ToInt32(Mode, 2);

                mArgs.funcNo = 16;
                mArgs.startAddress = 4156;
                mArgs.length = (ushort)Mode_Setup.Length;
                try
                {
                    Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, Mode_Setup));
                }
                catch { }
                #endregion Setup Datalogger Mode

                #region Setup Sampling period
                ushort[] Scan_Sec_Setup = new ushort[3];
                // int.Parse throws on empty or non-numeric text. The outer catch then skips every
                // later step, so the address list and run condition are not sent.
                Scan_Sec_Setup[0] = (ushort)int.Parse(Sampling_Period_Hour.Text); 
                Scan_Sec_Setup[1] = (ushort)int.Parse(Sampling_Period_Minute.Text);
                Scan_Sec_Setup[2] = (ushort)int.Parse(Sampling_Period_Second.Text);

                mArgs.funcNo = 16;
                mArgs.startAddress = 4157;
                mArgs.length = (ushort)Scan_Sec_Setup.Length;

                try
                {
                    Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, Scan_Sec_Setup));
                }
                catch { }
                #endregion Setup Sampling period

                #region Setup modbus address list
                //Empty the list contents
                ushort[] ID_Location_Clear = new ushort[ID_Number];
                Array.Clear(ID_Location_Clear, 0, (int)ID_Number);
                ushort[] ID_Setup = new ushort[ID_Number];

                //Clear Modbus address ID
                mArgs.funcNo = 16;
                // The list range is written twice: first all zeros, then the real list, both over
                // ID_Number registers starting at 4180.
                mArgs.startAddress = 4180;
                mArgs.length = (ushort)ID_Location_Clear.Length;
                try
                {
                    Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, ID_Location_Clear));
                }
                catch { }

                //Set Modbus address ID
                int i = 0;
                // Each list entry is expected to look like "number. name". The text after the
                // first '.' is trimmed and its position in ID_Table becomes the register value;
                // for example, "3. kW_a" writes the index of "kW_a". An entry without '.', or more
                // entries than ID_Number, throws into the outer catch.
                for (i = 0; i < ID_List_box.Items.Count; i++)
                {
                    string[] splitstr = ID_List_box.Items[i].ToString().Split('.');
                    int id_index = ID_Table.IndexOf(splitstr[1].Trim());
                    ID_Setup[i] = (ushort)id_index;
                }
                // Slots after the last list entry are filled with 0. For example, with 3 entries,
                // every slot from index 3 onward is sent as 0.
                for (; i < ID_Number; i++)
                {
                    ID_Setup[i] = 0;
                }
                mArgs.funcNo = 16;
                mArgs.startAddress = 4180;
                mArgs.length = (ushort)ID_Setup.Length;
                try
                {
                    Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, ID_Setup));
                }
                catch { }
                #endregion Setup modbus address list

                #region Setup Datalogger Run
                //Condition: Whether the start / stop / interval conditions are selected
                ushort[] Cond_Setting = new ushort[1];

                //Stop area
                if (Stop_radioButton.Checked)
                {
                    Cond_Setting[0] = 0;
                    mArgs.funcNo = 16;
                    mArgs.startAddress = 4155;
                    mArgs.length = (ushort)Cond_Setting.Length;
                    try
                    {
                        Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, Cond_Setting));
                    }
                    catch
                    {
                    }                    
                }
                //Run area
                else if (Run_radioButton.Checked)
                {
                    Cond_Setting[0] = 1;
                    mArgs.funcNo = 16;
                    mArgs.startAddress = 4155;
                    mArgs.length = (ushort)Cond_Setting.Length;
                    try
                    {
                        Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, Cond_Setting));
                    }
                    catch
                    {
                    }                    
                }
                //Interval area
                else if (Interval_radioButton.Checked)
                {
                    #region DateTime set
                    //DateTime Period Start
                    ushort[] Start = new ushort[6];
                    Start[0] = (ushort)PeriodStartDate.Value.Year;
                    Start[1] = (ushort)PeriodStartDate.Value.Month;
                    Start[2] = (ushort)PeriodStartDate.Value.Day;
                    Start[3] = (ushort)PeriodStartTime.Value.Hour;
                    Start[4] = (ushort)PeriodStartTime.Value.Minute;
                    Start[5] = (ushort)PeriodStartTime.Value.Second;
                    mArgs.funcNo = 16;
                    mArgs.startAddress = 4160;
                    mArgs.length = (ushort)Start.Length;
                    try
                    {
                        Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, Start));
                    }
                    catch { }

                    //DateTime Period End
                    ushort[] End = new ushort[6];
                    End[0] = (ushort)PeriodEndDate.Value.Year;
                    End[1] = (ushort)PeriodEndDate.Value.Month;
                    End[2] = (ushort)PeriodEndDate.Value.Day;
                    End[3] = (ushort)PeriodEndTime.Value.Hour;
                    End[4] = (ushort)PeriodEndTime.Value.Minute;
                    End[5] = (ushort)PeriodEndTime.Value.Second;
                    mArgs.funcNo = 16;
                    mArgs.startAddress = 4166;
                    mArgs.length = (ushort)End.Length;
                    try
                    {
                        Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, End));
                    }
                    catch { }

                    Cond_Setting[0] = 2;
                    mArgs.funcNo = 16;
                    mArgs.startAddress = 4155;
                    mArgs.length = (ushort)Cond_Setting.Length;
                    try
                    {
                        Update_Result &= HRESULTS.Succeeded(pmmsClient.RTU_Write(mArgs, Cond_Setting));
                    }
                    catch { }
                    #endregion DateTime set
                }
                #endregion Setup Datalogger Run
            }
            catch (Exception)
            {
                Update_Result = false;  //有錯誤發生
            }

            // Waits a second after the last write before reporting and restarting polling. Like
            // the rest of this handler, the wait runs on the UI thread.
            System.Threading.Thread.Sleep(1000);
            if (Update_Result)
            {
                MessageBox.Show(TextHelper.GetString("Datalog.Info.UpdateSuccessed"), "");
            }
            else
            {
                MessageBox.Show(TextHelper.GetString("Datalog.Info.UpdateFailed"), "");
            }
            ActiveControl = null;

            Reload_Datalogger_Flag = true;
            updateTimer.Start(1000, 1000);
        }
        #endregion Data specification

        #region The Datalogger_MultCMD  
        /// <summary>
        /// Categories 0–2 get the 9 per-phase items, 3 the 7 total items and 4 the 2 average items;
        /// any other index empties the list. The list is rebuilt only when its count differs from
        /// the target count, so a list that already has the right size keeps its items and
        /// selection.
        /// </summary>
        private void Category_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Category_comboBox.SelectedIndex < 3) /* Power item */
            {
                if (Info_comboBox.Items.Count > 0 && Info_comboBox.Items.Count != 9)
                {
                    Info_comboBox.Items.Clear();
                    Info_comboBox.ResetText();
                }
                if (Info_comboBox.Items.Count == 0)
                {
                    string[] strings = { "V", "I", "kW", "kVAR", "kVA", "PF", "kWh", "kVARh", "kVAh" };
                    Info_comboBox.Items.AddRange(strings);
                    Info_comboBox.SelectedIndex = 0;
                }               
            }
            else if (Category_comboBox.SelectedIndex == 3) /* Total item */
            {
                if (Info_comboBox.Items.Count > 0 && Info_comboBox.Items.Count != 7)
                {
                    Info_comboBox.Items.Clear();
                    Info_comboBox.ResetText();
                }

                if (Info_comboBox.Items.Count == 0)
                {
                    string[] strings = { "kW", "kVAR", "kVA", "PF", "kWh", "kVARh", "kVAh" };
                    Info_comboBox.Items.AddRange(strings);
                    Info_comboBox.SelectedIndex = 0;
                }               
            }
            else if (Category_comboBox.SelectedIndex == 4) /* Average item */
            {
                if (Info_comboBox.Items.Count > 0 && Info_comboBox.Items.Count != 2)
                {
                    Info_comboBox.Items.Clear();
                    Info_comboBox.ResetText();
                }
                
                if (Info_comboBox.Items.Count == 0)
                {
                    string[] strings = { "V", "I" };
                    Info_comboBox.Items.AddRange(strings);
                    Info_comboBox.SelectedIndex = 0;
                }
            }
            else /* Frequency item */
            {
                Info_comboBox.Items.Clear();
                Info_comboBox.ResetText();
            }
        }

        /// <summary>
        /// Chooses the second list from the selected quantity's index in the 9-item order. V and I
        /// (0–1) give an avg entry, kW through PF and kVARh/kVAh give a tot entry, kWh (6) adds the
        /// four bidirectional entries, index 9 gives max, and anything else, such as -1, leaves the
        /// list empty.
        /// </summary>
        private void Info_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Info_comboBox.SelectedIndex < 2)
            {
                Category_comboBox.Items.Clear();
                Category_comboBox.ResetText();
                if (Category_comboBox.Items.Count == 0)
                {
                    string[] strings = { "a", "b", "c", "avg" };
                    Category_comboBox.Items.AddRange(strings);
                    Category_comboBox.SelectedIndex = 0;
                }
            }
            else if ((Info_comboBox.SelectedIndex >= 2 && Info_comboBox.SelectedIndex < 6) || (Info_comboBox.SelectedIndex >= 7 && Info_comboBox.SelectedIndex < 9))
            {
                Category_comboBox.Items.Clear();
                Category_comboBox.ResetText();
                if (Category_comboBox.Items.Count == 0)
                {
                    string[] strings = { "a", "b", "c", "tot" };
                    Category_comboBox.Items.AddRange(strings);
                    Category_comboBox.SelectedIndex = 0;
                }
            }
            else if (Info_comboBox.SelectedIndex == 6) /* kWh */
            {
                Category_comboBox.Items.Clear();
                Category_comboBox.ResetText();
                if (Category_comboBox.Items.Count == 0)
                {
                    string[] strings = { "a", "b", "c", "tot", "Bi_Positive", "Bi_Negitive", "Bi_Net", "Bi_Total" };
                    Category_comboBox.Items.AddRange(strings);
                    Category_comboBox.SelectedIndex = 0;
                }
            }
            else if (Info_comboBox.SelectedIndex == 9) /* HZ */
            {
                Category_comboBox.Items.Clear();
                Category_comboBox.ResetText();
                if (Category_comboBox.Items.Count == 0)
                {
                    string[] strings = { "a", "b", "c", "max" };
                    Category_comboBox.Items.AddRange(strings);
                    Category_comboBox.SelectedIndex = 0;
                }
            }
            else
            {
                Category_comboBox.Items.Clear();
                Category_comboBox.ResetText();
            }
        }

        /* Input numeric limit */
        private void Readback_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits and control characters such as backspace, and drops everything
            // else.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
        private void Sampling_Period_Hour_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
        /// <summary>
        /// Caps the hour at 24, so "30" becomes "24". Setting Text raises TextChanged again, and
        /// that second pass sees 24 and changes nothing. A digit string too large for int fails
        /// TryParse, reads as 0 and is left as it is.
        /// </summary>
        private void Sampling_Period_Hour_TextChanged(object sender, EventArgs e)
        {
            int result = 0;
            int.TryParse(Sampling_Period_Hour.Text, out result);

            if (result > 24 && Sampling_Period_Hour.Text != "")
                Sampling_Period_Hour.Text = "24";
        }
        private void Sampling_Period_Minute_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
        /// <summary>
        /// Caps the minute at 59 in the same way, so "75" becomes "59" and empty text is left as it
        /// is.
        /// </summary>
        private void Sampling_Period_Minute_TextChanged(object sender, EventArgs e)
        {
            int result = 0;
            int.TryParse(Sampling_Period_Minute.Text, out result);

            if (result > 59 && Sampling_Period_Minute.Text != "")
                Sampling_Period_Minute.Text = "59";
        }

        #endregion    

    }
}
