/*
 * Drives the data logger tab and the manual Modbus register tab of the main form. Button and
 * checkbox handlers build Modbus requests in the shared mArgs object and send them through
 * pmmsClient.RTU_Write, passing each reply to WriteSucceeded. SetDataLogValue takes a block of
 * holding registers read from the meter and copies it into the logger controls on the UI thread.
 * The shared EditFlag, set while focus is inside the data log panel, makes that refresh skip the
 * fields the user may be editing. Reload_Datalogger_Flag is raised only while the data log tab is
 * shown and is lowered for the length of each write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using PowerMeterUtility.Actions;
using PluginCore.Utilities;

using System.Runtime.InteropServices;
using System.Timers;
using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PowerMeterUtility
{
    public partial class MainForm : Form
    {
        #region Event handler
        
        /// <summary>
        /// Lets through only digits and control keys such as Backspace, so the seconds box never
        /// receives letters or signs from the keyboard.
        /// </summary>
        private void Sampling_Period_Second_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only force input numeric character
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        //防呆
        private void Sampling_Period_Second_TextChanged(object sender, EventArgs e)
        {
            // A failed parse leaves input_value at 0, so text that is not a number is never
            // clamped here.
            int input_value = 0;
            int.TryParse(Sampling_Period_Second.Text, out input_value);
            // Caps the seconds at 59, since the minutes box holds the larger part; for example
            // typing "75" is replaced by "59", and setting Text raises this handler again, which
            // then finds 59 and stops.
            if (input_value > 59 && Sampling_Period_Second.Text != "")
            {
                Sampling_Period_Second.Text = "59";
            }
        }
        /// <summary>
        /// Builds a sensor ID from the two combo boxes and adds it to the numbered list, either
        /// after the selected entry or at the end.
        /// </summary>
        private void Add_button_Click(object sender, EventArgs e)
        {
            string sensorID = "";

            // The list never grows past ID_Number entries, which is the number of ID registers
            // SetDataLogValue reads back from the meter.
            if (ID_List_box.Items.Count >= ID_Number)
            {
                return;
            }

            // For info index 6 the order of the two parts depends on the category: category
            // indexes 0 to 3 put the info text first, higher indexes put the category text first.
            if (Info_comboBox.SelectedIndex != 6)
            {
                sensorID = Info_comboBox.Text + "_" + Category_comboBox.Text;
            }
            else
            {
                if (Category_comboBox.SelectedIndex < 4)
                {
                    sensorID = Info_comboBox.Text + "_" + Category_comboBox.Text;
                }
                else
                {
                    sensorID = Category_comboBox.Text + "_" + Info_comboBox.Text;
                }
            }
            // With an entry selected, the new entry goes directly below it and every entry from
            // there down is renumbered.
            if (ID_List_box.SelectedIndex != -1)
            {
                // The new entry is given the selected number plus one, and the loop below then
                // adds one to it along with the rest; with "1. A" selected and "2. B" below,
                // inserting X gives "1. X", then "2. X" and "3. B".
                ID_List_box.Items.Insert(ID_List_box.SelectedIndex + 1, (ID_List_box.SelectedIndex + 1).ToString() + ". " + sensorID.Trim());

                for (int i = ID_List_box.SelectedIndex + 1; i < ID_List_box.Items.Count; i++)
                {
                    string[] split_str = ID_List_box.Items[i].ToString().Split(new char[] { '.' });
                    // Splitting on '.' keeps the space after the dot in split_str[1], so the
                    // rebuilt text keeps the "N. name" form.
                    ID_List_box.Items[i] = (int.Parse(split_str[0]) + 1).ToString() + "." + split_str[1];
                }
            }
            else
            {
                // With nothing selected the entry is appended and numbered one past the current
                // count.
                ID_List_box.Items.Add((ID_List_box.Items.Count + 1).ToString() + ". " + sensorID.Trim());
            }
        }

        /// <summary>
        /// Renumbers every entry below the selected one down by one before removing the selected
        /// entry, so with "1. A", "2. B", "3. C" and B selected the result is "1. A", "2. C".
        /// </summary>
        private void Remove_button_Click(object sender, EventArgs e)
        {
            if (ID_List_box.SelectedIndex != -1)
            {
                for (int i = ID_List_box.SelectedIndex + 1; i < ID_List_box.Items.Count; i++)
                {
                    string[] split_str = ID_List_box.Items[i].ToString().Split(new char[] { '.' });
                    ID_List_box.Items[i] = (int.Parse(split_str[0]) - 1).ToString() + "." + split_str[1];
                }
                ID_List_box.Items.Remove(ID_List_box.Items[ID_List_box.SelectedIndex]);
            }
        }

        /// <summary>
        /// Entering the data log panel sets EditFlag, which SetDataLogValue reads to stop
        /// overwriting the configuration fields, and gives the update button a red flat border as a
        /// visible edit mode.
        /// </summary>
        private void panelDatalog_Enter(object sender, EventArgs e)
        {
            EditFlag = true;
            if (EditFlag)
            {
                Datalogger_Update.FlatStyle = FlatStyle.Flat;
                Datalogger_Update.FlatAppearance.BorderColor = Color.Red;
                Datalogger_Update.FlatAppearance.BorderSize = 1;
            }
        }

        /// <summary>
        /// Leaving the panel clears EditFlag so the next refresh rewrites every field from the
        /// meter, and puts the update button back to its standard look.
        /// </summary>
        private void panelDatalog_Leave(object sender, EventArgs e)
        {
            EditFlag = false;
            Datalogger_Update.FlatStyle = FlatStyle.Standard;
            Datalogger_Update.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            Datalogger_Update.FlatAppearance.BorderSize = 1;
        }


        /// <summary>
        /// The start and end date and time pickers can be used only in Interval mode.
        /// </summary>
        private void Interval_radioButton_CheckedChanged(object sender, EventArgs e)
        {

            if (Interval_radioButton.Checked)
            {
                PeriodStartDate.Enabled = true;
                PeriodStartTime.Enabled = true;
                PeriodEndDate.Enabled = true;
                PeriodEndTime.Enabled = true;
            }
            else
            {
                PeriodStartDate.Enabled = false;
                PeriodStartTime.Enabled = false;
                PeriodEndDate.Enabled = false;
                PeriodEndTime.Enabled = false;
            }
        }

        /// <summary>
        /// When checked, shows the PC clock in the RTC pickers, locks them and writes the same time
        /// into the meter; when unchecked, unlocks the pickers.
        /// </summary>
        private void Sync_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Sync_checkBox.Checked)
            {
                RTCDate.Value = DateTime.Now;
                RTCTime.Value = DateTime.Now;

                RTCDate.Enabled = false;
                RTCTime.Enabled = false;
                
                // Lowered while the write runs and raised again once it is done, matching the
                // value set when the data log tab is selected.
                Reload_Datalogger_Flag = false;
                try
                {
                    // Each field is cast to ushort, so each fits one 16-bit register; the year
                    // goes in whole, for example 2000 rather than 00.
                    ushort[] values = new ushort[6];
                    DateTime now = DateTime.Now;
                    values[0] = (ushort)now.Year;
                    values[1] = (ushort)now.Month;
                    values[2] = (ushort)now.Day;
                    values[3] = (ushort)now.Hour;
                    values[4] = (ushort)now.Minute;
                    values[5] = (ushort)now.Second;

                    // Function 0x10 writes six consecutive registers from 0x1030 in the order
                    // year, month, day, hour, minute, second. A refused write is shown to the
                    // user and unchecks the box.
                    mArgs.funcNo = 0x10;
                    mArgs.startAddress = 0x1030;
                    mArgs.length = (ushort)values.Length;
                  
                    try
                    {
                        if (!WriteSucceeded(pmmsClient.RTU_Write(mArgs, values)))
                        {
                            // Unchecking from code raises this handler again on the else branch,
                            // which unlocks the RTC pickers for manual entry.
                            Sync_checkBox.Checked = false;
                        }
                    }
                    catch
                    {
                    }

                }
                catch (Exception)
                {
                }

                // Clearing ActiveControl takes focus away from the checkbox.
                this.ActiveControl = null;
                Reload_Datalogger_Flag = true;
            }
            else
            {
                RTCDate.Enabled = true;
                RTCTime.Enabled = true;

                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// Lines up the RTC row and the sampling interval row from left to right, starting just
        /// after each row's label so a wider label pushes the controls along.
        /// </summary>
        private void correctDatalogEleLocation()
        {
            int labelLen = this.RTCtime_Label.Width;

            // Example: with the label at X = 10 and 60 pixels wide, RTCDate goes to 78; if RTCDate
            // is 100 wide, RTCTime goes to 184.
            int setupPos = this.RTCtime_Label.Location.X + labelLen + 8;

            RTCDate.Location = new Point(setupPos, RTCDate.Location.Y);
            setupPos += RTCDate.Width + 6;

            RTCTime.Location = new Point(setupPos, RTCTime.Location.Y);
            setupPos += RTCTime.Width + 6;

            Sync_checkBox.Location = new Point(setupPos, Sync_checkBox.Location.Y);

            //=============================================================
            labelLen = this.Sampling_Interval_Label.Width;

            // The sampling row uses a 3 pixel gap between the hour, separator, minute, separator
            // and second controls, against 6 in the RTC row, because the separators sit between
            // the fields.
            setupPos = this.Sampling_Interval_Label.Location.X + labelLen + 8;

            Sampling_Period_Hour.Location = new Point(setupPos, Sampling_Period_Hour.Location.Y);
            setupPos += Sampling_Period_Hour.Width + 3;

            Period_Split_Label1.Location = new Point(setupPos, Period_Split_Label1.Location.Y);
            setupPos += Period_Split_Label1.Width + 3;

            Sampling_Period_Minute.Location = new Point(setupPos, Sampling_Period_Minute.Location.Y);
            setupPos += Sampling_Period_Minute.Width + 3;

            Period_Split_Label2.Location = new Point(setupPos, Period_Split_Label2.Location.Y);
            setupPos += Period_Split_Label2.Width + 3;

            Sampling_Period_Second.Location = new Point(setupPos, Sampling_Period_Second.Location.Y);
        }

        /// <summary>
        /// Writes the single value 0x7297 into register 0x103B with function 0x10 and, only if
        /// WriteSucceeded accepts the reply, shows the reset message.
        /// </summary>
        private void btn_ResetDL_Click(object sender, EventArgs e)
        {
            // The message below is shown only when the meter took the write; a refused write is
            // shown as such.
            bool reset = false;
            // Lowered during the write and raised again at the end, as in
            // Sync_checkBox_CheckedChanged.
            Reload_Datalogger_Flag = false;

            try
            {
                ushort[] values = new ushort[1];
                values[0] = 0x7297;

                mArgs.funcNo = 0x10;
                mArgs.startAddress = 0x103B;
                mArgs.length = (ushort)values.Length;
                try
                {
                    // If RTU_Write throws, reset keeps its false value, so no message is shown.
                    reset = WriteSucceeded(pmmsClient.RTU_Write(mArgs, values));
                }
                catch
                {
                }

            }
            catch (Exception)
            {
            }
            if (reset)
                MessageBox.Show(PluginCore.Localization.TextHelper.GetString("Datalog.Info.ResetDeviceInfo"), PluginCore.Localization.TextHelper.GetString("Datalog.Info.ResetDevice"));
            this.ActiveControl = null;
            Reload_Datalogger_Flag = true;
        }
        #endregion

        #region Function Program
        /// <summary>
        /// Unpacks a register block from the meter into the logger controls, using pos as the read
        /// offset and moving it forward after each field.
        /// </summary>
        private void SetDataLogValue(ushort[] Modbus_Table)
        {
            // Invoke runs the body on the UI thread and waits for it, so this method can be called
            // from a non-UI thread that reads the meter.
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                try
                {
                    // Returning inside the lambda only ends the delegate; a null table leaves
                    // every control as it was.
                    if (Modbus_Table == null)
                    {
                        return;
                    }

                    int pos = 0;

                    // While the user is editing, only the record count and logger status are
                    // refreshed; the clock, mode, options, period, dates and ID list are left as
                    // typed.
                    if (EditFlag)
                    {
                        if (Sync_checkBox.Checked)
                        {
                            RTCDate.Value = DateTime.Now;
                            RTCTime.Value = DateTime.Now;
                        }

                        // Skips the six clock registers at offsets 0 to 5, which are read only
                        // outside edit mode.
                        pos += 6;

                        ushort[] tempRecord = new ushort[2];
                        Array.Copy(Modbus_Table, pos, tempRecord, 0, tempRecord.Length);
                        pos += tempRecord.Length;

                        // The record count spans two registers with the low word first; for
                        // example registers 0x0010 and 0x0001 give 0x00010010, which is 65552.
                        int recordCount = (tempRecord[1] << 16) | tempRecord[0];
                        Records.Text = recordCount.ToString();
                        // Skips two more registers, offsets 8 and 9, so the status is read from
                        // offset 10 on both branches.
                        pos += 2;

                        ushort[] tempLogStatus = new ushort[1];
                        Array.Copy(Modbus_Table, pos, tempLogStatus, 0, tempLogStatus.Length);
                        pos += tempLogStatus.Length;

                        // While the logger runs the ID list controls are locked so the
                        // configuration can't be changed under it; any status other than 0 or 1 is
                        // shown as a raw code and leaves the locks as they were.
                        if (tempLogStatus[0] == 0)    //0 ==> Stop
                        {
                            Logger_Status.Text = "Stopped";
                            Category_comboBox.Enabled = true;
                            Info_comboBox.Enabled = true;
                            Add_button.Enabled = true;
                            Remove_button.Enabled = true;
                        }
                        else if (tempLogStatus[0] == 1)    //1 ==> Run
                        {
                            Logger_Status.Text = "Running";
                            Category_comboBox.Enabled = false;
                            Info_comboBox.Enabled = false;
                            Add_button.Enabled = false;
                            Remove_button.Enabled = false;
                        }
                        else
                        {
                            Logger_Status.Text = "Code: [ " + tempLogStatus[0].ToString() + " ] ";
                        }
                    }
                    else
                    {
                        // Offsets 0 to 5 hold year, month, day, hour, minute and second, in the
                        // same order Sync_checkBox_CheckedChanged writes them.
                        ushort[] tempDateTime = new ushort[6];
                        Array.Copy(Modbus_Table, pos, tempDateTime, 0, tempDateTime.Length);
                        pos += tempDateTime.Length;

                        if (Sync_checkBox.Checked)
                        {
                            RTCDate.Value = DateTime.Now;
                            RTCTime.Value = DateTime.Now;
                        }
                        else
                        {
                            try
                            {
                                // new DateTime throws on values such as month 0; the inner catch
                                // then leaves both RTC pickers unchanged and the rest of the block
                                // is still read.
                                RTCDate.Value = new DateTime(tempDateTime[0], tempDateTime[1], tempDateTime[2],
                                                          tempDateTime[3], tempDateTime[4], tempDateTime[5]);

                                RTCTime.Value = new DateTime(tempDateTime[0], tempDateTime[1], tempDateTime[2],
                                                          tempDateTime[3], tempDateTime[4], tempDateTime[5]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        //===================================================================================

                        ushort[] tempRecord = new ushort[2];
                        Array.Copy(Modbus_Table, pos, tempRecord, 0, tempRecord.Length);
                        pos += tempRecord.Length;

                        int recordCount = (tempRecord[1] << 16) | tempRecord[0];
                        Records.Text = recordCount.ToString();
                        pos += 2;

                        //===================================================================================

                        ushort[] tempLogStatus = new ushort[1];
                        Array.Copy(Modbus_Table, pos, tempLogStatus, 0, tempLogStatus.Length);
                        pos += tempLogStatus.Length;

                        if (tempLogStatus[0] == 0)    //0 ==> Stop
                        {
                            Logger_Status.Text = "Stopped";
                            // Outside edit mode a running logger also locks the whole parameter
                            // group.
                            Parameter_groupBox.Enabled = true;
                            Category_comboBox.Enabled = true;
                            Info_comboBox.Enabled = true;
                            Add_button.Enabled = true;
                            Remove_button.Enabled = true;
                        }
                        else if (tempLogStatus[0] == 1)    //1 ==> Run
                        {
                            Logger_Status.Text = "Running";
                            Parameter_groupBox.Enabled = false;

                            Category_comboBox.Enabled = false;
                            Info_comboBox.Enabled = false;
                            Add_button.Enabled = false;
                            Remove_button.Enabled = false;
                        }
                        else
                        {
                            Logger_Status.Text = "Code: [ " + tempLogStatus[0].ToString() + " ] ";
                        }
                        //============================================================================================
                        ushort[] tempLogMode = new ushort[1];
                        Array.Copy(Modbus_Table, pos, tempLogMode, 0, tempLogMode.Length);
                        pos += tempLogMode.Length;

                        if (tempLogMode[0] == 0)      //0 ==> Stop
                        {
                            Stop_radioButton.Checked = true;
                        }
                        else if (tempLogMode[0] == 1)  //1 ==> Run
                        {
                            Run_radioButton.Checked = true;
                        }
                        else if (tempLogMode[0] == 2)  //2 ==> Interval
                        {
                            Interval_radioButton.Checked = true;
                        }
                        //============================================================================================
                        ushort[] tempLogcfg = new ushort[1];
                        Array.Copy(Modbus_Table, pos, tempLogcfg, 0, tempLogcfg.Length);
                        pos += tempLogcfg.Length;

                        // Offset 12 is shown as a binary string of at least two digits and only
                        // its first two characters are read; value 1 gives "01", loop off and
                        // alignment on, and value 2 gives "10", loop on and alignment off.
                        string log_cfg_string = Convert.ToString(tempLogcfg[0], 2).PadLeft(2, '0');                        

                        Loop_recording.Checked = log_cfg_string[0] == '1';
                        Time_alignment.Checked = log_cfg_string[1] == '1';
                        //============================================================================================
                        ushort[] tempLogPeriod = new ushort[3];
                        Array.Copy(Modbus_Table, pos, tempLogPeriod, 0, tempLogPeriod.Length);
                        pos += tempLogPeriod.Length;

                        Sampling_Period_Hour.Text = tempLogPeriod[0].ToString().PadLeft(2, '0');
                        Sampling_Period_Minute.Text = tempLogPeriod[1].ToString().PadLeft(2, '0');
                        Sampling_Period_Second.Text = tempLogPeriod[2].ToString().PadLeft(2, '0');
                        //============================================================================================
                        ushort[] tempLog_Sdts = new ushort[6];
                        Array.Copy(Modbus_Table, pos, tempLog_Sdts, 0, tempLog_Sdts.Length);
                        pos += tempLog_Sdts.Length;

                        PeriodStartDate.Value = new DateTime(tempLog_Sdts[0], tempLog_Sdts[1], tempLog_Sdts[2],
                                                             tempLog_Sdts[3], tempLog_Sdts[4], tempLog_Sdts[5]);

                        PeriodStartTime.Value = new DateTime(tempLog_Sdts[0], tempLog_Sdts[1], tempLog_Sdts[2],
                                                             tempLog_Sdts[3], tempLog_Sdts[4], tempLog_Sdts[5]);
                        //============================================================================================
                        ushort[] tempLog_Edts = new ushort[6];
                        Array.Copy(Modbus_Table, pos, tempLog_Edts, 0, tempLog_Edts.Length);
                        pos += tempLog_Edts.Length;

                        PeriodEndDate.Value = new DateTime(tempLog_Edts[0], tempLog_Edts[1], tempLog_Edts[2],
                                                            tempLog_Edts[3], tempLog_Edts[4], tempLog_Edts[5]);

                        PeriodEndTime.Value = new DateTime(tempLog_Edts[0], tempLog_Edts[1], tempLog_Edts[2],
                                                            tempLog_Edts[3], tempLog_Edts[4], tempLog_Edts[5]);

                        // Offsets 28 to 35 are skipped, so the sensor ID registers start at offset
                        // 36 and fill ID_Number registers.
                        pos += 8; //reserve
                        //=====================================================================================================
                        ushort[] all_ID_num = new ushort[ID_Number];
                        Array.Copy(Modbus_Table, pos, all_ID_num, 0, all_ID_num.Length);
                        pos += all_ID_num.Length;

                        // An empty list is filled straight from the meter, with each register used
                        // as an index into ID_Table and shown as "Error ID" when it is past the
                        // table's end.
                        if (ID_List_box.Items.Count == 0)
                        {
                            for (int i = 0; i < all_ID_num.Length; i++)
                            {
                                if (all_ID_num[i] > (ID_Table.Count - 1))
                                {
                                    ID_List_box.Items.Add((i + 1).ToString() + ". Error ID");
                                }
                                else
                                {
                                    ID_List_box.Items.Add((i + 1).ToString() + ". " + ID_Table[all_ID_num[i]].Trim());
                                }
                            }
                        }
                        else
                        {
                            // A filled list is rebuilt only when it disagrees with the meter, so a
                            // list the user has arranged is kept for as long as it matches what
                            // the meter reports.
                            bool ID_Check_Flag = true;
                            for (int i = 0; i < ID_Number; i++)
                            {
                                // Positions past the end of the list are compared as index 0, so a
                                // short list still matches when the meter holds 0 in those slots.
                                int findIndx;
                                if (i < ID_List_box.Items.Count)
                                {
                                    string[] str = ID_List_box.Items[i].ToString().Split(new char[] { '.' });
                                    // IndexOf returns -1 for a name not found in ID_Table, which
                                    // never equals a register value and so counts as a mismatch.
                                    findIndx = ID_Table.IndexOf(str[1].Trim());
                                }
                                else
                                {
                                    findIndx = 0;
                                }
                                // Register values past the end of ID_Table are left out of the
                                // comparison, since they can only be shown as "Error ID".
                                if (findIndx != all_ID_num[i] && all_ID_num[i] <= (ID_Table.Count - 1))
                                {
                                    ID_Check_Flag = false;
                                    break;
                                }
                            }
                            if (!ID_Check_Flag)
                            {
                                // On the first mismatch the whole list is replaced with the
                                // meter's order, using the same "Error ID" rule as the first fill.
                                ID_List_box.Items.Clear();
                                for (int i = 0; i < all_ID_num.Length; i++)
                                {
                                    ID_List_box.Items.Add((i + 1).ToString() + ". " + (all_ID_num[i] > (ID_Table.Count - 1) ? "Error ID" : ID_Table[all_ID_num[i]].Trim()));
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }));
        }
        #endregion

        #region Modbus Setting

        /// <summary>
        /// Reload_Datalogger_Flag is true only while the data log tab is the selected tab of
        /// tabControl2.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab == tabPageDatalog)
            {
                Reload_Datalogger_Flag = true;
            }
            else
            {
                Reload_Datalogger_Flag = false;
            }
        }


        /// <summary>
        /// Checks the read settings, then starts single-register polling by setting
        /// Read_Single_Register_Flag and locking the inputs so they can't change while it runs.
        /// </summary>
        private void StartPollingButton_Click(object sender, EventArgs e)
        {
            ushort readAddress = 0;
            // ushort.TryParse accepts only whole numbers from 0 to 65535, so a negative or too
            // large address is rejected here with the failure message.
            if ((ReadFunctionComboBox.SelectedIndex == -1) || !ushort.TryParse(ReadAddressTextBox.Text, out readAddress))
            {
                MessageBox.Show(PluginCore.Localization.TextHelper.GetString("PollingRegister.Info.PollingFailed"), PluginCore.Localization.TextHelper.GetString("PollingRegister.Title.Failed"));
                this.ActiveControl = null;
                return;
            }
            if (readAddress < 0 && readAddress > 65535)
            {
                MessageBox.Show(PluginCore.Localization.TextHelper.GetString("PollingRegister.Info.PollingFailed"), PluginCore.Localization.TextHelper.GetString("PollingRegister.Title.Failed"));
                this.ActiveControl = null;
                return;
            }
            // Swapping the button visibility means only Stop can be clicked until polling ends.
            StartPollingButton.Visible = false;
            StopPollingButton.Visible = true;
            Read_Single_Register_Flag = true;

            ReadFunctionComboBox.Enabled = false;
            ReadAddressTextBox.Enabled = false;
        }

        /// <summary>
        /// Undoes StartPollingButton_Click: clears the polling flag, puts the Start button back and
        /// unlocks the read inputs.
        /// </summary>
        private void StopPollingButton_Click(object sender, EventArgs e)
        {
            StartPollingButton.Visible = true;
            StopPollingButton.Visible = false;
            Read_Single_Register_Flag = false;

            ReadFunctionComboBox.Enabled = true;
            ReadAddressTextBox.Enabled = true;
        }

        /// <summary>
        /// Sends one manual write: combo index 0 forces a single coil with function 0x05 and index
        /// 1 writes one holding register with function 0x06.
        /// </summary>
        private void WriteRegisterButton_Click(object sender, EventArgs e)
        {
            ushort WriteAddress = 0;
            ushort WriteValue = 0;
            bool bWriteValue = false;
            if (WriteFunctionComboBox.SelectedIndex == 0)//Force coil
            {
                if (!ushort.TryParse(WriteAddressTextBox.Text, out WriteAddress) || !ushort.TryParse(WriteValueTextBox.Text, out WriteValue))
                {
                    MessageBox.Show(PluginCore.Localization.TextHelper.GetString("PollingRegister.Info.PollingFailed"), PluginCore.Localization.TextHelper.GetString("PollingRegister.Title.Error"));
                    this.ActiveControl = null;
                    return;
                }
                // A coil takes only 0 for off or 1 for on; any other number is refused before
                // anything is sent.
                if (WriteValue == 0)
                {
                    bWriteValue = false;
                }
                else if (WriteValue == 1)
                {
                    bWriteValue = true;
                }
                else
                {
                    MessageBox.Show(PluginCore.Localization.TextHelper.GetString("PollingRegister.Info.WritingFailed"), PluginCore.Localization.TextHelper.GetString("PollingRegister.Title.Error"));
                    this.ActiveControl = null;
                    return;
                }
                try
                {
                    bool[] values = new bool[1];
                    values[0] = bWriteValue;

                    // The coil value goes as a one-element bool array, so this RTU_Write call
                    // takes coil values rather than registers.
                    mArgs.funcNo = 0x05;
                    mArgs.startAddress = WriteAddress;
                    mArgs.length = (ushort)values.Length;

                    try
                    {
                        WriteSucceeded(pmmsClient.RTU_Write(mArgs, values));
                    }
                    catch
                    {
                    }

                }
                catch (Exception)
                {
                }
            }
            else if (WriteFunctionComboBox.SelectedIndex == 1)//Preset single register
            {
                // In unsigned mode the value is read as a decimal number from 0 to 65535.
                if (UnsignedRadioButton.Checked)
                {
                    if (!ushort.TryParse(WriteAddressTextBox.Text, out WriteAddress) || !ushort.TryParse(WriteValueTextBox.Text, out WriteValue))
                    {
                        MessageBox.Show(PluginCore.Localization.TextHelper.GetString("PollingRegister.Info.PollingFailed"), PluginCore.Localization.TextHelper.GetString("PollingRegister.Title.Error"));
                        this.ActiveControl = null;
                        return;
                    }
                }
                else if (HexRadioButton.Checked)
                {
                    // In hex mode the address is still decimal and the value is read as
                    // hexadecimal digits without a prefix, so "1A" gives 26 and "0x1A" is refused.
                    if (!ushort.TryParse(WriteAddressTextBox.Text, out WriteAddress) || !ushort.TryParse(WriteValueTextBox.Text, System.Globalization.NumberStyles.HexNumber,
                                                 System.Globalization.CultureInfo.InvariantCulture, out WriteValue))
                    {
                        MessageBox.Show(PluginCore.Localization.TextHelper.GetString("PollingRegister.Info.PollingFailed"), PluginCore.Localization.TextHelper.GetString("PollingRegister.Title.Error"));
                        this.ActiveControl = null;
                        return;
                    }

                }
                try
                {
                    ushort[] values = new ushort[1];
                    values[0] = WriteValue;

                    mArgs.funcNo = 0x06;
                    mArgs.startAddress = WriteAddress;
                    mArgs.length = (ushort)values.Length;

                    try
                    {
                        WriteSucceeded(pmmsClient.RTU_Write(mArgs, values));
                    }
                    catch
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Any other write function index, including no selection, is refused with the
                // error message.
                MessageBox.Show(PluginCore.Localization.TextHelper.GetString("PollingRegister.Info.PollingFailed"), PluginCore.Localization.TextHelper.GetString("PollingRegister.Title.Error"));
                this.ActiveControl = null;
                return;
            }
        }

        /// <summary>
        /// Unsigned mode hides both hex hints.
        /// </summary>
        private void UnsignedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (UnsignedRadioButton.Checked)
            {
                HexLabel1.Visible = false;
                HexLabel2.Visible = false;
            }
        }

        /// <summary>
        /// Shows each hex hint only where the selected function carries register values: read
        /// functions other than indexes 0 and 1, and write functions other than index 0. This
        /// handler never hides them; hiding is left to UnsignedRadioButton_CheckedChanged.
        /// </summary>
        private void HexRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            bool hexChecked = HexRadioButton.Checked;
            if (hexChecked && ReadFunctionComboBox.SelectedIndex != 0
                && ReadFunctionComboBox.SelectedIndex != 1)
            {
                HexLabel1.Visible = true;
            }
            if (hexChecked && WriteFunctionComboBox.SelectedIndex != 0)
            {
                HexLabel2.Visible = true;
            }
        }

        /// <summary>
        /// Re-checks the read-side hex hint whenever the read function changes, using the same
        /// index rule as HexRadioButton_CheckedChanged.
        /// </summary>
        private void ReadFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HexRadioButton.Checked && ReadFunctionComboBox.SelectedIndex != 0
                && ReadFunctionComboBox.SelectedIndex != 1)
            {
                HexLabel1.Visible = true;
            }
            else
            {
                HexLabel1.Visible = false;
            }
        }

        /// <summary>
        /// Re-checks the write-side hex hint whenever the write function changes; the coil function
        /// at index 0 never shows it.
        /// </summary>
        private void WriteFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HexRadioButton.Checked && WriteFunctionComboBox.SelectedIndex != 0)
            {
                HexLabel2.Visible = true;
            }
            else
            {
                HexLabel2.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer's components container when called from Dispose, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
