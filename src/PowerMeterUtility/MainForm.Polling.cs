/*
 * Polls one Modbus power meter from a timer callback and mirrors its readings into the form. On
 * the first pass after IsInitial is cleared, it identifies the meter by reading the PT/CT ratios,
 * model code, firmware, wiring type or mode, display voltage and phase sequence. It then fills the
 * RTU or TCP config control and adds the tab pages that model supports. Every pass then reads the
 * main measurement block and the extras tied to visible panels, and restarts updateTimer on the
 * next whole second. All reads share the single mArgs object and write function code, start
 * address and length just before each RTU_Read. UI work goes through Invoke, and any return or
 * exception before the end leaves the timer stopped.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Net.Sockets;

using PowerMeterUtility.Actions;
using PluginCore;
using System.Drawing.Design;
using System.Reflection;

namespace PowerMeterUtility
{
    public partial class MainForm : Form
    {
        #region private Method
        /// <summary>
        /// Runs on a non-UI thread, since every control access below is wrapped in Invoke. The
        /// meter node comes from updateTimer.Param rather than from the argument. Form fields carry
        /// state from one pass to the next: strMeterType, strWiringType, fwVerNum,
        /// ChannelSelectIndex, errCount, and the IsInitial, IsChangeChannel, IsDisconnect and
        /// IsUpdateWiringType flags.
        /// </summary>
        private void updatePowerMeter36Tags(object obj)
        {
            // Fixes the polling thread's culture, so numbers formatted with ToString() in the
            // status messages look the same on every machine. The firmware version parse does not
            // rely on this, because it passes InvariantCulture itself.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
            logDateTime = DateTime.Now;
            // These four frames are picked by errCount % 4 in the read-failure status, so
            // consecutive failures show a turning character. For example, errCount 5 picks index
            // 1, "-", and a success resets the sequence to "/".
            string[] spinnerFrames = { "/", "-", "\\", "|" };
            // devNode receives the PT and CT ratios read during identification and on a channel
            // change.
            DevNode devNode = updateTimer.Param as DevNode;
            // The lambdas passed to Invoke capture rHr and assign it. After any Invoke returns,
            // rHr holds the result of the last read made inside that delegate, not the one made
            // before it.
            int rHr = 0;
            // Rslt and ElapsedTime receive the main measurement read and some later reads that use
            // the timed RTU_Read overload. ElapsedTime is passed to SetReadRateStatus only after
            // the main read succeeds.
            object Rslt;
            long ElapsedTime;
            try
            {
                // The timer stays stopped for the whole pass and is started again only near the
                // end of the try block. Every early return and every exception caught by the outer
                // handler therefore ends polling until something starts updateTimer again.
                updateTimer.Stop();
                // IsInitial is set before any read, so a failed identification is not repeated on
                // a later pass. This method never clears the flag.
                if (!IsInitial)
                {
                    //check meter
                    IsInitial = true;
                    object readValue;
                    // Reads two holding registers from 4099. The result is both the connectivity
                    // probe and the PT/CT pair kept as reg_PTCT, which later decides whether the
                    // identification block on the UI thread runs at all.
                    mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                    mArgs.startAddress = 4099;
                    mArgs.length = 2;
                    rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                    // This status passes a literal message instead of a resource key. It reports
                    // only whether the first read succeeded, before any retry.
                    SetMeterConnState(MeterConnectState.INIT, "Initial PT/CT: (" + (HRESULTS.Succeeded(rHr) ? "Success" : "Failed") + ")");
                    // Only Modbus_RTU and Modbus_TCP have a recovery path. For any other interface
                    // the code falls through with whatever readValue the failed read left, and the
                    // null check on reg_PTCT decides what happens next.
                    if (!HRESULTS.Succeeded(rHr))
                    {
                        //Modbus-TCP or Com Failed
                        if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                        {
                            // IsDisconnect is checked before and after the baud search. A
                            // disconnect requested while the search runs then ends the pass
                            // without touching the controls or restarting the timer.
                            if (IsDisconnect)
                                return;
                            // Shows the baud search state before the call that may block for a
                            // while trying rates on the port.
                            SetMeterConnState(MeterConnectState.RETRY, "Label.AutoSearchBaudrate", string.Empty);
                            // The search gets the same devNode that later receives the PT and CT
                            // ratios. A negative result means no usable baud rate was found, and a
                            // non-negative result selects the rate below.
                            int tryCode = pmmsClient.ComPortTryCase(devNode);
                            if (IsDisconnect)
                                return;

                            // On a failed search the Disconnect button is clicked on the UI
                            // thread, the FAILED status names the COM port and Modbus ID, and the
                            // method returns with the timer stopped.
                            if (tryCode < 0)
                            {
                                //無法抓到合法的baud rate, 所以沒有設定.(Comport 上有問題)
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    // PerformClick runs the button's own Click handler, so the
                                    // whole disconnect procedure runs on the UI thread while this
                                    // thread waits inside Invoke.
                                    buttonDisconnect.PerformClick();
                                }));
                                SetMeterConnState(MeterConnectState.FAILED, "Label.MeterConnectionFailed", mArgs.comNo, mArgs.modbusID.ToString());
                                return;
                            }

                            //若Comport上有接上Meter, 就設定成抓到的Baud Rate
                            this.Invoke(new MethodInvoker(() =>
                            {
                                // 9600 is the fallback when the remainder matches none of the
                                // cases. If DefaultBaudrate held four entries, tryCode 6 would
                                // give remainder 2 and select 38400.
                                int baudvalue = 9600;
                                // The remainder maps the search index onto the four rates listed
                                // here, so tryCode may count tries past the array length.
                                switch (tryCode % PMMSClient.DefaultBaudrate.Length)
                                {
                                    case 0:
                                        baudvalue = 9600;
                                        break;
                                    case 1:
                                        baudvalue = 19200;
                                        break;
                                    case 2:
                                        baudvalue = 38400;
                                        break;
                                    case 3:
                                        baudvalue = 115200;
                                        break;
                                }
                                // The found baud rate goes first into the RTU control and then
                                // into comSetting. The SUCCESS status built later reads baud, stop
                                // bit and parity from comSetting, so these copies decide what the
                                // user sees.
                                rtuConfigControl1.BaudRate = baudvalue;
                                this.comSetting.baudRate = this.rtuConfigControl1.BaudRate;
                                // Stop bit and parity come from the control's ConnectStopBit and
                                // ConnectParity values, not from the search result, so only the
                                // baud rate is discovered.
                                rtuConfigControl1.StopBit = rtuConfigControl1.ConnectStopBit;
                                rtuConfigControl1.Parity = rtuConfigControl1.ConnectParity;
                                this.comSetting.stopBit = rtuConfigControl1.StopBit;
                                this.comSetting.parity = rtuConfigControl1.Parity;
                            }));

                            // 有搜到合法的Baud Rate, 再接著 Initial Meter
                            rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                            // This retry repeats the 4099 read with the new port settings, and its
                            // output replaces readValue. reg_PTCT at the end of the failure branch
                            // is taken from the retry, not from the first attempt.
                            if (IsDisconnect)
                                return;

                            // A failure on the retry with a valid baud rate is reported as a read
                            // failure, not a connection failure. It also disconnects and returns
                            // with the timer stopped.
                            if (!HRESULTS.Succeeded(rHr))
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    buttonDisconnect.PerformClick();
                                }));

                                SetMeterConnState(MeterConnectState.FAILED, "Label.MeterReadFailed", mArgs.comNo, mArgs.modbusID.ToString());

                                return;
                            }
                        }
                        else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                        {
                            // The TCP path waits 1.5 s, rebinds the socket with tcpSetting and
                            // retries the same read once before giving up.
                            Thread.Sleep(1500);
                            pmmsClient.Re_Bind_TCP(this.tcpSetting);
                            rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                            if (IsDisconnect)//如果有按Disconnect ,就return
                                return;

                            // If the TCP retry also fails, the form is disconnected, FAILED is
                            // shown, and the thread pauses another 1.5 s before returning without
                            // restarting the timer.
                            if (!HRESULTS.Succeeded(rHr))
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    buttonDisconnect.PerformClick();
                                }));
                                SetMeterConnState(MeterConnectState.FAILED, "Label.MeterConnectionFailed", mArgs.comNo, mArgs.modbusID.ToString());
                                // This pause runs after the status update, so the failure message
                                // is already visible while the thread waits.
                                Thread.Sleep(1500);//讓BackGround Thread 暫停1.5秒
                                return;
                            }
                        }
                    }
                    // reg_PTCT is null when neither the first read nor the retry gave a ushort
                    // array. In that case the whole identification block on the UI thread is
                    // skipped.
                    ushort[] reg_PTCT = readValue as ushort[];

                    // Reads one input register at 514 as the model code. The same register is read
                    // again as part of a three-register block inside the Invoke below.
                    mArgs.funcNo = 4;
                    mArgs.startAddress = 514;
                    mArgs.length = 1;
                    rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                    if (HRESULTS.Succeeded(rHr))
                    {
                        ushort[] meterType_value = readValue as ushort[];
                        // A code in this list marks a newer device, and its decimal text goes into
                        // strMeterType for now. For example, 3112 gives "3112", which the block
                        // below replaces with "PM-3112".
                        if (meterType_value[0] == 3111 || meterType_value[0] == 3112 || meterType_value[0] == 3114 || meterType_value[0] == 3133 || meterType_value[0] == 3033 || meterType_value[0] == 8033 || meterType_value[0] == 21330 || meterType_value[0] == 31331 || meterType_value[0] == 30332 || meterType_value[0] == 31332 || meterType_value[0] == 4324 || meterType_value[0] == 43240 || meterType_value[0] == 4312 || meterType_value[0] == 5133)
                        {
                            strMeterType = meterType_value[0].ToString();
                            Is_old_PM213x_Device = false;
                        }
                        else
                        {
                            // Any other code marks an older device. If the read itself fails,
                            // Is_old_PM213x_Device keeps whatever value it had from an earlier
                            // connection.
                            Is_old_PM213x_Device = true;
                        }
                    }

                    // The model code appears here as plain numbers. rHr is printed as its raw
                    // integer value.
                    SetMeterConnState(MeterConnectState.INIT, "Initial model Name " + strMeterType + " (" + rHr + ")");

                    // The seven-register firmware block at 517 is read only for newer devices.
                    // Older devices keep whatever strloopVer, strSubVer and strBuildDate held
                    // before.
                    if (!Is_old_PM213x_Device)
                    {
                        mArgs.funcNo = 4;  // 04h Read Input Registers
                        mArgs.startAddress = 517;
                        mArgs.length = 7;
                        rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                        if (HRESULTS.Succeeded(rHr))
                        {
                            ushort[] fwVersion = readValue as ushort[];
                            if (fwVersion != null && fwVersion.Length >= 7)
                            {
                                // Joins words 0–3 as four-digit uppercase hex. For example,
                                // 0x0001, 0x0203, 0x00AB and 0x1000 give "0001020300AB1000".
                                this.strloopVer = fwVersion[0].ToString("X04") + fwVersion[1].ToString("X04") + fwVersion[2].ToString("X04") + fwVersion[3].ToString("X04");
                                this.strSubVer = fwVersion[4].ToString("X04");
                                // Word 6 is the high half and word 5 the low half of one 32-bit
                                // value, printed in decimal. For example, 0x0001 and 0x0010 give
                                // 65536 + 16 = "65552".
                                this.strBuildDate = ((uint)(fwVersion[6] << 16) + fwVersion[5]).ToString();
                            }
                        }
                        // Reports sub-version and build date. These are still empty or from a
                        // previous meter if the firmware read failed or returned fewer than seven
                        // words.
                        SetMeterConnState(MeterConnectState.INIT, "Initial " + strMeterType + " SubVer:" + strSubVer + " BuildDate:" + strBuildDate + "(" + rHr + ")");
                    }
                    /*-------------------------------------------------------------------*/
                    if (reg_PTCT != null)
                    {
                        // The rest of identification runs inside Invoke on the UI thread, Modbus
                        // reads included. This thread waits until the delegate finishes, and the
                        // delegate's own catch reports errors in a message box instead of passing
                        // them to the outer handler.
                        this.Invoke(new MethodInvoker(() =>
                            {
                                try
                                {
                                    // Both display-voltage controls start disabled on each
                                    // identification. They are enabled again only when the display
                                    // voltage register is read successfully below.
                                    mtcpConfigControl1.EnableDisplayVoltage = false;
                                    rtuConfigControl1.EnableDisplayVoltage = false;
                                    // Older devices expose one firmware register at holding 4103.
                                    // Newer ones expose input registers 514–516, holding model
                                    // code, frequency code and firmware, which this block reads
                                    // together.
                                    if (Is_old_PM213x_Device) //old 213x
                                    {
                                        mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                        mArgs.startAddress = 4103;
                                        mArgs.length = 1;
                                    }
                                    else
                                    {
                                        mArgs.funcNo = 4;  //modbus modbus function:04h Read Input Register
                                        mArgs.startAddress = 514;
                                        mArgs.length = 3;
                                    }
                                    // When this read fails, strFwVersion stays unset and the model
                                    // and frequency strings keep their earlier values. The steps
                                    // that follow still run with those values.
                                    rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                    if (HRESULTS.Succeeded(rHr))
                                    {
                                        ushort[] meterType_value = readValue as ushort[];
                                        if (meterType_value != null)
                                        {
                                            string strFwVersion = string.Empty;
                                            // The older firmware word is printed in hex with no
                                            // padding. The newer one is padded to three hex
                                            // digits, so the later split into "major.minor" always
                                            // has a minor part for the newer format.
                                            if (Is_old_PM213x_Device)
                                            {
                                                strFwVersion = meterType_value[0].ToString("X");
                                            } // end not new device
                                            else
                                            {
                                                // Word 0 is matched against the same codes as the
                                                // earlier check and turned into a display name. The
                                                // single-phase models 3111, 3112 and 3114 also get a
                                                // wiring type here, which the wiring-type switch
                                                // below keeps instead of overwriting.
                                                strFwVersion = meterType_value[2].ToString("X3");
                                                if (meterType_value[0] == 3112)
                                                {
                                                    strWiringType = "1P2W";
                                                    strMeterType = "PM-3112";
                                                } // end PM 3112
                                                else if (meterType_value[0] == 3114)
                                                {
                                                    strWiringType = "1P4W";
                                                    strMeterType = "PM-3114";
                                                } //end PM - 3114
                                                else if (meterType_value[0] == 3111)
                                                {
                                                    strWiringType = "1P1W";
                                                    strMeterType = "PM-3111";
                                                } //end PM - 3111
                                                else if (meterType_value[0] == 3033)
                                                {
                                                    strMeterType = "PM-3033";
                                                } //end I-8033(pm-3033)
                                                else if (meterType_value[0] == 3133)
                                                {
                                                    strMeterType = "PM-3133";
                                                } // end I-8133(pm-3133)
                                                else if (meterType_value[0] == 4324)
                                                {
                                                    strMeterType = "PM-4324";
                                                } // end I-4324(pm-4324)
                                                else if (meterType_value[0] == 43240)
                                                {
                                                    strMeterType = "PM-4324A";
                                                } // end I-4324A(pm-4324a)
                                                else if (meterType_value[0] == 4312)
                                                {
                                                    strMeterType = "PM-4312";
                                                } // end I-4312 (pm-4312)
                                                else if (meterType_value[0] == 8033)
                                                {
                                                    strMeterType = "I-8033W-PM";
                                                } // end I-8033W-PM
                                                else if (meterType_value[0] == 21330)
                                                {
                                                    strMeterType = "PM-2133D";
                                                } //end PM-2133D
                                                else if (meterType_value[0] == 31331)
                                                {
                                                    strMeterType = "PM-3133i";
                                                } //end PM-3133i
                                                else if (meterType_value[0] == 30332)
                                                {
                                                    strMeterType = "PM-3033-Log";
                                                } // end I-8033W-PM-Log
                                                else if (meterType_value[0] == 31332)
                                                {
                                                    strMeterType = "PM-3133-Log";
                                                } // end I-8033W-PM-3133-Log
                                                else if (meterType_value[0] == 5133)
                                                {
                                                    strMeterType = "PM-5133";
                                                } // end PM-5133
                                                // Frequency code 1 sets "50" and 2 sets "60". Any
                                                // other value leaves strFreqType as it was.
                                                if (meterType_value[1] == 1)
                                                {
                                                    strFreqType = "50";
                                                } // end 50Hz
                                                if (meterType_value[1] == 2)
                                                {
                                                    strFreqType = "60";
                                                } // end 60Hz
                                            }
                                            //shows the model name on textBox-------------
                                            textBoxMeterType_TextChanged(this, null);

                                            //PM-4324 four channels, PM-4312 One channel
                                            if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
                                            {
                                                // Only the multi-channel models reach this switch.
                                                // PM-4324 and PM-4324A offer eight channels and
                                                // PM-4312 offers four, and the starting value of 1
                                                // is never used by these three names.
                                                int channelNumber = 1;
                                                switch (strMeterType)
                                                {
                                                    case "PM-4324":
                                                        channelNumber = 8;
                                                        break;
                                                    case "PM-4324A":
                                                        channelNumber = 8;
                                                        break;
                                                    case "PM-4312":
                                                        channelNumber = 4;
                                                        break;
                                                }

                                                // The combo lists channel numbers starting at 1. Its
                                                // SelectedIndex, which is zero-based, is what the
                                                // code later reads as ChannelSelectIndex for
                                                // register offsets.
                                                int[] channelSource = new int[channelNumber];

                                                for (int i = 1; i <= channelNumber; i++)
                                                {
                                                    channelSource[i - 1] = i;
                                                }

                                                // Setting DataSource rebuilds the list, so a
                                                // previous selection is not kept unless
                                                // restoreChannelIndex restores it below.
                                                comboBoxChannel.DataSource = channelSource;

                                                // restoreChannelIndex is applied once and then reset
                                                // to -1, so later identifications fall back to the
                                                // list's default selection.
                                                if (restoreChannelIndex != -1) //remote update channel
                                                {
                                                    comboBoxChannel.SelectedIndex = restoreChannelIndex;
                                                    restoreChannelIndex = -1;   //reset value
                                                }

                                                // The channel label's color is reset to the normal
                                                // control text color whenever the selector is shown.
                                                labelChannel.Visible = true;
                                                labelChannel.ForeColor = SystemColors.ControlText;
                                                comboBoxChannel.Visible = true;
                                                comboBoxChannel.Enabled = true;
                                            }
                                            else
                                            {
                                                // Single-channel models hide the selector.
                                                // ChannelSelectIndex is still used for register
                                                // offsets by the multi-channel branches only.
                                                labelChannel.Visible = false;
                                                comboBoxChannel.Visible = false;
                                            }

                                            // The version text is split before its last two
                                            // digits. For example, 0x102 with "X3" gives "102",
                                            // which becomes "1.02" and fwVerNum 1.02. On the older
                                            // format, 0x1003 with "X" gives "10.03", and one-digit
                                            // values are skipped.
                                            if (strFwVersion.Length >= 2)
                                            {
                                                // fwVerNum drives every firmware gate below: display
                                                // voltage at 1.03 on RTU and 1.00 on TCP, extra
                                                // panels at 1.03 or 1.01, and harmonics and
                                                // dip/swell at 2.01. A failed parse leaves it at 0.
                                                strFirmwareVer = strFwVersion.Substring(0, strFwVersion.Length - 2) + "." + strFwVersion.Substring(strFwVersion.Length - 2);
                                                float.TryParse(strFirmwareVer, NumberStyles.Float, CultureInfo.InvariantCulture, out fwVerNum);
                                            }

                                        }
                                    }

                                    #region Print PM-5133 A0 - FWver
                                    // PM-5133 has a second firmware word at holding 5908. It is
                                    // appended to the main version with a dash and parsed
                                    // separately into VPDfwVerNum.
                                    if (strMeterType == "PM-5133")
                                    {
                                        mArgs.funcNo = 3;
                                        mArgs.startAddress = 5908;
                                        mArgs.length = 1;
                                        rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                        if (HRESULTS.Succeeded(rHr))
                                        {
                                            ushort[] fwVersion_value = readValue as ushort[];
                                            if (fwVersion_value != null)
                                            {
                                                // Same formatting as the main version. For example,
                                                // a main version of "1.05" and a word of 0x110 give
                                                // strFirmwareVer "1.05-1.10".
                                                string strFwVersion = fwVersion_value[0].ToString("X3");
                                                if (strFwVersion.Length >= 2)
                                                {
                                                    strFwVersion = strFwVersion.Substring(0, strFwVersion.Length - 2) + "." + strFwVersion.Substring(strFwVersion.Length - 2);
                                                    // The dash suffix only changes the displayed string.
                                                    // fwVerNum was parsed earlier and keeps the main
                                                    // version alone.
                                                    strFirmwareVer = strFirmwareVer + "-" + strFwVersion;
                                                    float.TryParse(strFwVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out VPDfwVerNum);
                                                }
                                            }
                                        }
                                    }
                                    #endregion

                                    // strBuildDate in this status came from the firmware block at
                                    // 517, so for older devices it holds whatever was there
                                    // before.
                                    SetMeterConnState(MeterConnectState.INIT, "Initial " + strMeterType + " FWVer " + strFirmwareVer + " BuildDate " + strBuildDate + "(" + rHr + ")");
                                    //讀取Wiring Type-----------
                                    //參考Firmware Spec <FW Ver 1.02.0366 Oct. 2012>, page 13
                                    mArgs.funcNo = 4;  //modbus modbus function:04h Read Input Registers
                                    // Input register 512 holds the wiring type. The same decoding
                                    // is repeated on every pass further down, so a change on the
                                    // meter reaches the UI without identifying it again.
                                    mArgs.startAddress = 512;
                                    mArgs.length = 1;

                                    rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                    if (HRESULTS.Succeeded(rHr))
                                    {
                                        ushort[] wiringType_value = readValue as ushort[];
                                        if (wiringType_value != null)
                                        {
                                            // Values 0–5 and 8–13 pair up, giving v and v+8 the
                                            // same name, and 14–16 give the "(HW)" variants. For
                                            // example, 10 gives "1P3W-2CT" and 15 gives
                                            // "3P3W-3CT(HW)".
                                            switch (wiringType_value[0])
                                            {
                                                //參考Fimrware Spec <FW Ver 1.02.0366 Oct. 2012>, page 13
                                                //Bit3 0
                                                case 0:
                                                case 8:
                                                    strWiringType = "None";
                                                    break;
                                                case 1:
                                                case 9:
                                                    strWiringType = "1P2W-1CT";
                                                    break;
                                                case 2:
                                                case 10:
                                                    strWiringType = "1P3W-2CT";
                                                    break;
                                                case 3:
                                                case 11:
                                                    strWiringType = "3P3W-2CT";
                                                    break;
                                                case 4:
                                                case 12:
                                                    strWiringType = "3P3W-3CT";
                                                    break;
                                                case 5:
                                                case 13:
                                                    strWiringType = "3P4W";
                                                    break;
                                                case 14:
                                                    strWiringType = "3P3W-2CT(HW)";
                                                    break;
                                                case 15:
                                                    strWiringType = "3P3W-3CT(HW)";
                                                    break;
                                                case 16:
                                                    strWiringType = "3P4W(HW)";
                                                    break;
                                                default:
                                                    // Unmatched values become "Other(n)", except that a
                                                    // single-phase name already set from the model code
                                                    // is kept. Value 6 on a PM-3112, for example, stays
                                                    // "1P2W".
                                                    if (strWiringType != "1P2W" && strWiringType != "1P4W" && strWiringType != "1P1W")
                                                        strWiringType = "Other(" + wiringType_value[0] + ")";
                                                    break;
                                            }
                                            // Value 6 is treated as the older model with 1P4W
                                            // wiring. On RTU the name is fixed, and on TCP the
                                            // configured device name is used if it starts with
                                            // "PM-213".
                                            if (wiringType_value[0] == 6)/*PM-213x接線方式為1P4W時, 因其register value val is 6, 故以此判斷為PM-213x*/
                                            {
                                                //usb hid:PM-2134, modbus-TCP:use get mode name
                                                strWiringType = "1P4W";
                                                // On RTU, value 6 always yields "PM-2134". It
                                                // overwrites any model name from the model code,
                                                // since this check follows the switch.
                                                if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                                                {
                                                    strMeterType = "PM-2134";
                                                }
                                                else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                                {
                                                    // tcpSetting.devName is trusted only when it starts
                                                    // with "PM-213". A blank or different name falls
                                                    // back to "PM-2134".
                                                    strMeterType = tcpSetting.devName;
                                                    if (string.IsNullOrEmpty(strMeterType) || !strMeterType.StartsWith("PM-213"))
                                                        strMeterType = "PM-2134";
                                                }

                                            }
                                            else if (wiringType_value[0] != 7)/*PM-213x接線方式為1P2W時, 因其register value val is 7, 故以此判斷為PM-213x*/
                                            {
                                                // Values 0–5 and 17 or above, with value 7 excluded
                                                // by the enclosing condition, name the meter
                                                // "PM-2133" only if no model name was set yet. A
                                                // device identified by its model code keeps its
                                                // name.
                                                if (wiringType_value[0] < 8 || wiringType_value[0] > 16)
                                                    if (string.IsNullOrEmpty(strMeterType))
                                                    {
                                                        if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                                                        {
                                                            strMeterType = "PM-2133";
                                                        }
                                                        else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                                        {
                                                            strMeterType = tcpSetting.devName;
                                                            if (string.IsNullOrEmpty(strMeterType) || !strMeterType.StartsWith("PM-213"))
                                                                strMeterType = "PM-2133";
                                                        }
                                                    }
                                            }

                                        }
                                        // Wiring type is added to the status, and the block below
                                        // then replaces it with the wiring mode for models that
                                        // have one.
                                        SetMeterConnState(MeterConnectState.INIT, "Initial " + strMeterType + " FWVer " + strFirmwareVer + " BdDate " + strBuildDate + " Wiringtype " + strWiringType + "(" + rHr + ")");
                                        //------ read wiring type end---------------------------------
                                        //PM-3033 and PM-3133 and I-8033W-PM have 18 Channel, Using Wiring mode instead Wiring Type
                                        //spec. for FWVer1.02 or above
                                        if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                                        {
                                            //read PM-3033/PM-3133/PM-8033W wiring mode
                                            //參考Firmware Spec <FW Ver 1.02.0366 8033W and I-8133.pdf Spec page 3>,
                                            mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                            // The eleven multi-channel or three-phase models
                                            // report a wiring mode in holding register 4106. This
                                            // value is separate from the wiring type at input 512.
                                            mArgs.startAddress = 4106;
                                            mArgs.length = 1;

                                            rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                            if (HRESULTS.Succeeded(rHr))
                                            {
                                                ushort[] wiringMode_value = readValue as ushort[];
                                                if (wiringType_value != null)
                                                {
                                                    // Modes 1–5 map to fixed names, and anything else
                                                    // becomes "Other(n)". For example, mode 5 gives
                                                    // "3P4W-3CT", which is spelled differently from the
                                                    // wiring type "3P4W".
                                                    switch (wiringMode_value[0])
                                                    {
                                                        case 1:
                                                            strWiringMode = "1P2W-1CT";
                                                            break;
                                                        case 2:
                                                            strWiringMode = "1P3W-2CT";
                                                            break;
                                                        case 3:
                                                            strWiringMode = "3P3W-2CT";
                                                            break;
                                                        case 4:
                                                            strWiringMode = "3P3W-3CT";
                                                            break;
                                                        case 5:
                                                            strWiringMode = "3P4W-3CT";
                                                            break;
                                                        default:
                                                            strWiringMode = "Other(" + wiringMode_value[0] + ")";
                                                            break;
                                                    }
                                                }
                                            }
                                            // This status shows strWiringMode under the label
                                            // "Wiringtype" for these models.
                                            SetMeterConnState(MeterConnectState.INIT, "Initial " + strMeterType + " FWVer " + strFirmwareVer + " BdDate " + strBuildDate + " Wiringtype " + strWiringMode + "(" + rHr + ")");

                                            // The display voltage register is read on RTU with
                                            // firmware 1.03 or later, on TCP with 1.00 or later,
                                            // and always on the three multi-channel models
                                            // whatever their firmware.
                                            if ((this.CommInterface == CommInterfaceType.Modbus_RTU && fwVerNum >= 1.03F) || (this.CommInterface == CommInterfaceType.Modbus_TCP && fwVerNum >= 1.00F) || (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A"))
                                            {
                                                //spec. for FWVer1.03 or above , Reset Fw ver 1.03, read tap voltage mode
                                                //For PM-213x/PM-3xxx, No matter what Firmware ver > 1.02, read this mode
                                                //参考Fimrware Spec <FW Ver 1.02.0366 Oct. 2012>, page 13
                                                mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                                // The address depends on model and channel bank.
                                                // PM-4324 and PM-4312 use 4121. PM-4324A uses 4121
                                                // for ChannelSelectIndex 0–3 and 4124 for 4–7, since
                                                // index / 4 gives the bank. All other models use
                                                // 4114.
                                                if (strMeterType == "PM-4324" || strMeterType == "PM-4312")
                                                    mArgs.startAddress = 4121;
                                                else if (ChannelSelectIndex / 4 == 0 && strMeterType == "PM-4324A")
                                                    mArgs.startAddress = 4121;
                                                else if (ChannelSelectIndex / 4 == 1 && strMeterType == "PM-4324A")
                                                    mArgs.startAddress = 4124;
                                                else
                                                    mArgs.startAddress = 4114;
                                                mArgs.length = 1;
                                                rHr = pmmsClient.RTU_Read(mArgs, out readValue);

                                                SetMeterConnState(MeterConnectState.INIT, "Initial " + strMeterType + ", FWVer " + strFirmwareVer + " BdDate " + strBuildDate + " DisplayVoltage (" + rHr + ")");
                                                // Only a successful read enables the display voltage
                                                // control for the active interface. A failure leaves
                                                // it disabled from the start of the block.
                                                if (HRESULTS.Succeeded(rHr))
                                                {
                                                    // intDisplayVoltage is also read by the per-pass
                                                    // refresh after a wiring type change, which
                                                    // overwrites it with a fresh value.
                                                    ushort[] intDisplayVoltage_value = readValue as ushort[];
                                                    intDisplayVoltage = intDisplayVoltage_value[0];
                                                    //Set IsUpdatetapVoltage value to control Display Tap Voltage Combo Box signal leval
                                                    if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                                                    {
                                                        rtuConfigControl1.EnableDisplayVoltage = true;
                                                        rtuConfigControl1.DisplayVoltage = intDisplayVoltage;
                                                    } // End-if
                                                    else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                                    {
                                                        mtcpConfigControl1.EnableDisplayVoltage = true;
                                                        mtcpConfigControl1.DisplayVoltage = intDisplayVoltage;
                                                    } // End-else
                                                }
                                            }
                                        }
                                    }

                                    //Read PhaseSequence mode
                                    //參考Firmware Spec <FW Ver 1.03.xxxx Aug. 2012 8033W and I-8133 and PM spec.1-engl.pdf Spec page 1>,
                                    if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                                    {
                                        //read PM-3033/PM-3133/PM-8033W/I-2133D phase sequence mode
                                        mArgs.funcNo = 4;  //modbus modbus function:04h
                                        // Phase sequence lives in input register 513, or in 525
                                        // for the second bank of a PM-4324A.
                                        if (strMeterType == "PM-4324A" && ChannelSelectIndex / 4 == 1)
                                        {
                                            mArgs.startAddress = 525;
                                        }
                                        else
                                        {
                                            mArgs.startAddress = 513;
                                        }
                                        mArgs.length = 1;

                                        rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                        if (HRESULTS.Succeeded(rHr))
                                        {
                                            ushort[] phaseSequence_value = readValue as ushort[];
                                            // The register is decoded only when the wiring type
                                            // contains "3P3W-3CT" or "3P4W", which includes the
                                            // "(HW)" variants. Every other wiring shows "Not
                                            // Ready". A value above 2 leaves strPhaseSequence
                                            // unchanged.
                                            if (strWiringType.Contains("3P3W-3CT") || strWiringType.Contains("3P4W"))
                                                switch (phaseSequence_value[0])
                                                {
                                                    // 0, 1 and 2 name negative, positive and not-ready
                                                    // sequence. The name becomes a resource key by
                                                    // prefixing "Info." before TextHelper looks up the
                                                    // localized text.
                                                    case 0:
                                                        strPhaseSequence = "Negative";
                                                        break;
                                                    case 1:
                                                        strPhaseSequence = "Positive";
                                                        break;
                                                    case 2:
                                                        strPhaseSequence = "Not Ready";
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            else
                                                strPhaseSequence = "Not Ready";

                                            // Each interface gets its own control, and the phase
                                            // sequence display is enabled only after a successful
                                            // read.
                                            if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                                            {
                                                rtuConfigControl1.PhaseSequence = PluginCore.Localization.TextHelper.GetString("Info." + strPhaseSequence);
                                                rtuConfigControl1.EnableDisplayPhaseSequence = true;
                                            }

                                            if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                            {
                                                mtcpConfigControl1.PhaseSequence = PluginCore.Localization.TextHelper.GetString("Info." + strPhaseSequence);
                                                mtcpConfigControl1.EnableDisplayPhaseSequence = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Models outside the list hide the phase sequence display
                                        // on both controls, so a value from a previously connected
                                        // meter is not shown.
                                        rtuConfigControl1.EnableDisplayPhaseSequence = false;
                                        mtcpConfigControl1.EnableDisplayPhaseSequence = false;
                                    }

                                    //讀取PT CT Ratio and Frequency type
                                    //For PM-213x, Input register Address 4099, 4100 , Unit:0.1A
                                    if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
                                    {
                                        // Multi-channel models keep PT in register 4096 and one CT
                                        // per channel after it, so nine registers cover PT plus
                                        // eight CTs.
                                        mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                        mArgs.startAddress = 4096;
                                        mArgs.length = 9;
                                        rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                        reg_PTCT = readValue as ushort[];

                                        // A failed read keeps the ratios the node had.
                                        if (reg_PTCT != null)
                                        {
                                            // For example, ChannelSelectIndex 3 picks reg_PTCT[4],
                                            // which is register 4100. PT is shared by every
                                            // channel.
                                            devNode.PT = reg_PTCT[0];
                                            devNode.CT = reg_PTCT[ChannelSelectIndex + 1];
                                        }
                                    }
                                    else
                                    {
                                        // Other models re-read the same 4099 pair used as the
                                        // connectivity probe, so the ratios reflect the settings
                                        // after any baud rate search.
                                        mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                        mArgs.startAddress = 4099;
                                        mArgs.length = 2;
                                        rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                        reg_PTCT = readValue as ushort[];

                                        if (reg_PTCT != null)
                                        {
                                            devNode.PT = reg_PTCT[0];
                                            devNode.CT = reg_PTCT[1];
                                        }
                                    }

                                    // The frequency text is shown only in expert mode, and it is
                                    // the value decoded from input 515, not the setting read
                                    // further below.
                                    if (isExpertMode)
                                    {
                                        tBReadedFreq.Text = strFreqType;
                                    }

                                    // After identification the active interface's control gets
                                    // wiring type, firmware, model, PT and CT. The wiring mode is
                                    // copied only for the eleven models that read one.
                                    if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                                    {
                                        rtuConfigControl1.WiringType = strWiringType;
                                        rtuConfigControl1.FirmwareVer = strFirmwareVer;
                                        rtuConfigControl1.MeterType = strMeterType;
                                        if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                                        {
                                            rtuConfigControl1.WiringMode = strWiringMode;
                                        }
                                        // devNode.PT and devNode.CT may still hold the values from
                                        // before identification if the PT/CT read just above
                                        // failed.
                                        rtuConfigControl1.PTRatio = devNode.PT;
                                        rtuConfigControl1.CTRatio = devNode.CT;
                                        // DefaultParity is indexed by comSetting.parity, which
                                        // holds the parity value copied from the RTU control.
                                        SetMeterConnState(MeterConnectState.SUCCESS, "Label.ConnectionSetting", comSetting.baudRate.ToString(), comSetting.stopBit.ToString(), DefaultParity[comSetting.parity].ToString());
                                    }
                                    else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                    {
                                        // The TCP control additionally shows the device IP and
                                        // nickname from tcpSetting.
                                        mtcpConfigControl1.WiringType = strWiringType;
                                        mtcpConfigControl1.MeterType = strMeterType;
                                        mtcpConfigControl1.FirmwareVer = strFirmwareVer;
                                        if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                                        {
                                            mtcpConfigControl1.WiringMode = strWiringMode;
                                        }
                                        mtcpConfigControl1.PTRatio = devNode.PT;
                                        mtcpConfigControl1.CTRatio = devNode.CT;
                                        // The TCP success status uses tcpSetting.devIP and portNo,
                                        // not values read from the meter.
                                        mtcpConfigControl1.MbIP = tcpSetting.devIP;
                                        mtcpConfigControl1.Alias = tcpSetting.nickname;
                                        SetMeterConnState(MeterConnectState.SUCCESS, "Label.ConnectionSettingTcp", tcpSetting.devIP, tcpSetting.portNo.ToString());
                                    }
                                    // Updates the meter info display, passing whether the form is
                                    // still connected at this point.
                                    changePMInfo(!Instance.IsDisconnect);


                                    //Readting PM-3033/PM-3133/PM-8033WD/PM-2133D harmonics display channel
                                    //參考Firmware Spec <FW Ver 1.02.0366 8033W and I-8133.pdf Spec page 9>,
                                    if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                                    {
                                        // Holding register 4113 holds the harmonics display
                                        // channel. Multi-channel models keep one per channel at
                                        // 4113 plus ChannelSelectIndex.
                                        mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                        if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                                        {
                                            mArgs.startAddress = 4113;
                                        }
                                        else
                                        {
                                            // For example, channel index 2 reads 4115. The cast
                                            // keeps the sum in mArgs' ushort address range.
                                            mArgs.startAddress = (ushort)(4113 + ChannelSelectIndex);
                                        }
                                        mArgs.length = 1;

                                        // Success is not checked here. Only a ushort array result
                                        // is passed on, so a failed read leaves the harmonic
                                        // selector as it was.
                                        pmmsClient.RTU_Read(mArgs, out readValue);
                                        ushort[] harmonicValue = readValue as ushort[];

                                        if (harmonicValue != null)
                                        {
                                            setHarmonicSelectValue(harmonicValue);
                                        }
                                    }

                                    //Readting PM-3033/PM-3133/PMI-8033W/PM-2133D Voltage Dip And Swell
                                    //參考Firmware Spec <FW Ver 1.03.xxxx Aug. 2012 8033W and I-8133 and PM spec.1-engl.pdf Spec page 4>,
                                    if (strMeterType == "PM-3033" || strMeterType == "PM-3133" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133-Log" || strMeterType == "PM-5133") // only <FW Ver 1.03.xxxx confirm function
                                    {
                                        // Dip and swell settings exist only from firmware 2.01.
                                        // Three holding registers from 4117 are read, and a
                                        // non-array result is ignored.
                                        if (fwVerNum >= 2.01F)//有實作這個功能, 2.01更新為2.01
                                        {
                                            mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                            // The same 2.01 gate controls adding the harmonics and
                                            // dip/swell tabs below, so the settings and the tabs
                                            // appear together.
                                            mArgs.startAddress = 4117;
                                            mArgs.length = 3;

                                            pmmsClient.RTU_Read(mArgs, out readValue);
                                            ushort[] dipSwellSetValue = readValue as ushort[];

                                            if (dipSwellSetValue != null)
                                            {
                                                setVoltageDipSwellSet(dipSwellSetValue);
                                            }
                                        }
                                    }

                                    //show or hide the channel groups and tab pages of the detected meter
                                    panel_grpCh1.Visible = Is_old_PM213x_Device || strMeterType == "PM-3114" || strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "PM-4324" || strMeterType == "PM-4324A" || strMeterType == "PM-4312" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133";
                                    // Channel groups 1 and 2 show for older devices and the listed
                                    // models. PM-3111 and PM-3112 are missing from this list, so
                                    // they hide both.
                                    panel_grpCh2.Visible = Is_old_PM213x_Device || strMeterType == "PM-3114" || strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "PM-4324" || strMeterType == "PM-4324A" || strMeterType == "PM-4312" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133";
                                    // Groups 4 and 5 start hidden, and only the model and firmware
                                    // checks below turn them on. The main read length for PM-3112
                                    // and PM-3114 depends on them.
                                    panel_grpCh4.Visible = false;
                                    panel_grpCh5.Visible = false;
                                    // Older devices hide the second and third expert panels and
                                    // get no model-specific tabs.
                                    if (Is_old_PM213x_Device)
                                    {
                                        if (isExpertMode)
                                        {
                                            panelExpert2.Visible = false;
                                            panelExpert3.Visible = false;
                                        }
                                    }
                                    else
                                    {
                                        // The relay tab is added only when the tab control holds
                                        // exactly one page, and not for the five models excluded
                                        // here.
                                        if (tabControl2.TabPages.Count == 1 && tabPageDoRelay != null && strMeterType != "PM-3033" && strMeterType != "PM-3033-Log" && strMeterType != "I-8033W-PM" && strMeterType != "PM-2133D" && strMeterType != "PM-3133i")
                                        {
                                            // Pages are added to whatever the tab control already
                                            // holds, and the added order decides the order of the
                                            // tabs.
                                            tabControl2.TabPages.Add(tabPageDoRelay);
                                        }

                                        // PM-3112 shows group 5 only, while PM-3114 shows groups 4
                                        // and 5. For each, the firmware gate is 1.03 on RTU or
                                        // 1.01 on TCP.
                                        if (strMeterType == "PM-3112")
                                        {
                                            // With group 5 visible, the PM-3112 main read grows
                                            // from 36 to 76 registers.
                                            if ((this.CommInterface == CommInterfaceType.Modbus_RTU && fwVerNum >= 1.03F) || (this.CommInterface == CommInterfaceType.Modbus_TCP && fwVerNum >= 1.01F))
                                            {
                                                panel_grpCh5.Visible = true;
                                                panel_grpCh4.Visible = false;
                                            }
                                        }
                                        else if (strMeterType == "PM-3114")
                                        {
                                            if ((this.CommInterface == CommInterfaceType.Modbus_RTU && fwVerNum >= 1.03F) || (this.CommInterface == CommInterfaceType.Modbus_TCP && fwVerNum >= 1.01F))
                                            {
                                                panel_grpCh5.Visible = true;
                                                panel_grpCh4.Visible = true;
                                            }
                                        }
                                        else if (strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-4324" || strMeterType == "PM-4324A" || strMeterType == "PM-4312" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                                        {
                                            // PM-4324, PM-4324A, PM-4312, I-8033W-PM, PM-2133D and
                                            // PM-3133i pass whatever their firmware. The other
                                            // models need 1.03 on RTU or 1.00 on TCP.
                                            if (strMeterType == "PM-4324" || strMeterType == "PM-4324A" || strMeterType == "PM-4312" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || (this.CommInterface == CommInterfaceType.Modbus_RTU && fwVerNum >= 1.03F) || (this.CommInterface == CommInterfaceType.Modbus_TCP && fwVerNum >= 1.00F))
                                            {
                                                panel_grpCh5.Visible = true;
                                                panel_grpCh4.Visible = true;
                                                // The analysis tab is added together with groups 4
                                                // and 5, so it depends on the same model and
                                                // firmware test.
                                                tabControl2.TabPages.Add(tabPageAnalysisInformation);
                                            }

                                            // The multi-channel models are left out here, so they
                                            // never get the harmonics or dip/swell tabs.
                                            if (strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                                            {
                                                if (fwVerNum >= 2.01F)
                                                {
                                                    // Adding these pages is what lets panelHarmonics
                                                    // become visible, and the per-pass harmonics refresh
                                                    // checks that visibility.
                                                    tabControl2.TabPages.Add(tabPageHarmonics);
                                                    tabControl2.TabPages.Add(tabPageVoltageDipSwell);
                                                }
                                            }
                                        }

                                        // Expert mode shows the loop version, sub-version and
                                        // build date gathered earlier. It then reads the frequency
                                        // setting, and on TCP also the slave port and timeout.
                                        if (isExpertMode)
                                        {
                                            panelExpert2.Visible = true;
                                            tBSubVer.Text = strSubVer;
                                            tBLoopVer.Text = strloopVer;
                                            tBBuildDate.Text = strBuildDate;

                                            //read the frequency setting
                                            mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                            // The frequency setting is at 4105 for multi-channel
                                            // models and at 4109 for the rest.
                                            if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
                                            {
                                                mArgs.startAddress = 4105;
                                            }
                                            else
                                            {
                                                mArgs.startAddress = 4109;
                                            }
                                            mArgs.length = 1;
                                            rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                            if (HRESULTS.Succeeded(rHr))
                                            {
                                                ushort[] freq_value = readValue as ushort[];
                                                // Raw values 85, 100 and 120 select combo items 0, 1
                                                // and 2. Any other value leaves the current
                                                // selection.
                                                if (freq_value[0] == 85)
                                                {
                                                    comboBoxSetFreq.SelectedIndex = 0;
                                                }
                                                else if (freq_value[0] == 100)
                                                {
                                                    comboBoxSetFreq.SelectedIndex = 1;
                                                }
                                                else if (freq_value[0] == 120)
                                                {
                                                    comboBoxSetFreq.SelectedIndex = 2;
                                                }
                                            }

                                            // The third expert panel and the slave port and
                                            // timeout registers at 4110–4111 are used only over
                                            // TCP.
                                            if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                            {
                                                //read the slave port and timeout
                                                panelExpert3.Visible = true;
                                                mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                                                // Word 0 fills the slave port box and word 1 fills
                                                // the timeout box, both as plain decimals.
                                                mArgs.startAddress = 4110;
                                                mArgs.length = 2;
                                                rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                                                if (HRESULTS.Succeeded(rHr))
                                                {
                                                    ushort[] slave_value = readValue as ushort[];
                                                    tbSlavePort.Text = slave_value[0].ToString();
                                                    tBSlaveTO.Text = slave_value[1].ToString();
                                                }
                                            }
                                        }

                                        // Data log models are those whose name contains "Log",
                                        // plus PM-5133. The same test gates the data log read on
                                        // every pass.
                                        if (strMeterType.Contains("Log") || strMeterType == "PM-5133")
                                        {
                                            tabControl2.TabPages.Add(tabPageDatalog);
                                        }
                                    }

                                    // The expert and register tabs come last, so they follow all
                                    // model-specific pages.
                                    if (isExpertMode && tabPageExpertMode != null)
                                    {
                                        tabControl2.TabPages.Add(tabPageExpertMode);
                                        panelExpert1.Enabled = true;
                                        panelExpert2.Enabled = true;
                                        panelExpert3.Enabled = true;
                                    }

                                    // Adding the register tab hides StopPollingButton. The
                                    // single-register read in each pass is controlled by
                                    // Read_Single_Register_Flag instead.
                                    if (tabPageRegister != null)
                                    {
                                        tabControl2.TabPages.Add(tabPageRegister);
                                        StopPollingButton.Visible = false;
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // The message includes model, firmware, build date and
                                    // sub-version. Only this delegate's errors end up here, and
                                    // after the dialog the pass goes on to the disconnect check
                                    // and the regular reads.
                                    string errorMsg = strMeterType + " VER: " + strFirmwareVer + " BuildDate: " + strBuildDate + " SubVer: " + strSubVer + "\r\nError: \r\nMessage: " + ex.Message + "\r\nStack Trace: " + ex.StackTrace + "\r\n";
                                    MessageBox.Show(this, errorMsg, "Invoke Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }));
                    }
                }// End of is Initial
                //check connection status again
                if (IsDisconnect)
                {
                    // A disconnect detected after identification clears the read rate to -1 and
                    // returns before the measurement read. The timer is not restarted.
                    SetMeterConnState(MeterConnectState.FAILED, string.Empty);
                    Instance.SetReadRateStatus(-1);
                    return;
                }

                // A channel change reloads that channel's PT, CT and harmonics channel before the
                // measurement read, so the new channel's values show with its first reading.
                if (IsChangeChannel)
                {
                    // The flag is cleared before the reads, so a failing read does not make the
                    // next pass try again.
                    IsChangeChannel = false;
                    //Change reg_PTCT
                    object readValue;
                    //modbus modbus function:03h Read Holding Registers
                    mArgs.funcNo = 3;
                    // Reads PT and the per-channel CTs from 4096. Nine registers are read for
                    // PM-4324 and PM-4324A, and five for every other model.
                    mArgs.startAddress = 4096;
                    switch (strMeterType)
                    {
                        case "PM-4324":
                            mArgs.length = 9;
                            break;
                        case "PM-4324A":
                            mArgs.length = 9;
                            break;
                        case "PM-4312":
                            mArgs.length = 5;
                            break;
                        default:
                            mArgs.length = 5;
                            break;
                    }
                    // The result is not checked. A non-array result leaves devNode and the
                    // controls unchanged inside the Invoke below.
                    pmmsClient.RTU_Read(mArgs, out readValue);
                    ushort[] reg_PTCT = readValue as ushort[];

                    // This Invoke also makes the harmonics channel read on the UI thread, reusing
                    // readValue from this method's scope.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // A failed read leaves the ratios shown as they were.
                        if (reg_PTCT != null)
                        {
                            devNode.PT = reg_PTCT[0];
                            // CT is read at index 1 + ChannelSelectIndex. For example, channel
                            // index 3 on a PM-4312 reads reg_PTCT[4] of its five registers. Models
                            // without a channel list use index 0 and so read register 4097.
                            devNode.CT = reg_PTCT[1 + ChannelSelectIndex];
                            //Set PT and CT
                            if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                            {
                                mtcpConfigControl1.PTRatio = devNode.PT;
                                mtcpConfigControl1.CTRatio = devNode.CT;
                            }
                            else
                            {
                                rtuConfigControl1.PTRatio = devNode.PT;
                                rtuConfigControl1.CTRatio = devNode.CT;
                            }
                        }

                        // Same harmonics channel read as during identification, for the newly
                        // selected channel.
                        if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                        {
                            //Readting PM-3033/PM-3133/PMI-8033W/PM-2133D harmonics display channel
                            //參考Firmware Spec <FW Ver 1.02.0366 8033W and I-8133.pdf Spec page 9>,
                            mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                            if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                            {
                                mArgs.startAddress = 4113;
                            }
                            else
                            {
                                // For example, moving a PM-4324 to channel index 5 reads holding
                                // register 4118.
                                mArgs.startAddress = (ushort)(4113 + ChannelSelectIndex);
                            }
                            mArgs.length = 1;

                            pmmsClient.RTU_Read(mArgs, out readValue);
                            ushort[] harmonicValue = readValue as ushort[];

                            if (harmonicValue != null)
                            {
                                setHarmonicSelectValue(harmonicValue);
                            }
                        }

                    }));

                    //Read PM-4324A PT
                    if (strMeterType == "PM-4324A")
                    {
                        // PM-4324A keeps two banks of settings. ChannelSelectIndex 0 to 3 uses PT
                        // 4096, wiring mode 4106 and display voltage 4121; 4 to 7 uses 4122, 4123
                        // and 4124. This block runs after the Invoke above, so for the upper bank
                        // the PT ratio shown is replaced by the one read here, while devNode.PT
                        // keeps the value from register 4096.
                        String updStrWiringMode = String.Empty;

                        //Read PT
                        mArgs.funcNo = 3;
                        // ChannelSelectIndex / 4 selects the bank. Indexes 0–3 give 0 and 4–7 give
                        // 1.
                        if (ChannelSelectIndex / 4 == 0)
                            mArgs.startAddress = 4096;
                        else
                            mArgs.startAddress = 4122;
                        mArgs.length = 1;
                        // Each of the three bank reads is followed by its own Invoke. A null
                        // result leaves the matching control unchanged.
                        pmmsClient.RTU_Read(mArgs, out readValue);
                        ushort[] reg_PT = readValue as ushort[];

                        // The return only leaves the delegate, so the wiring mode and display
                        // voltage reads below still run.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            //Set PT
                            if (reg_PT == null)
                                return;
                            if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                mtcpConfigControl1.PTRatio = reg_PT[0];
                            else
                                rtuConfigControl1.PTRatio = reg_PT[0];
                        }));

                        //Read Wiring Mode
                        mArgs.funcNo = 3;
                        // The mode names match the identification decoding of register 4106.
                        if (ChannelSelectIndex / 4 == 0)
                            mArgs.startAddress = 4106;
                        else
                            mArgs.startAddress = 4123;
                        mArgs.length = 1;
                        pmmsClient.RTU_Read(mArgs, out readValue);
                        ushort[] reg_WM = readValue as ushort[];
                        if (reg_WM != null)
                        {
                            // A result of the wrong type skips both the decoding and the control
                            // update.
                            switch (reg_WM[0])
                            {
                                case 1:
                                    updStrWiringMode = "1P2W-1CT";
                                    break;
                                case 2:
                                    updStrWiringMode = "1P3W-2CT";
                                    break;
                                case 3:
                                    updStrWiringMode = "3P3W-2CT";
                                    break;
                                case 4:
                                    updStrWiringMode = "3P3W-3CT";
                                    break;
                                case 5:
                                    updStrWiringMode = "3P4W-3CT";
                                    break;
                                default:
                                    updStrWiringMode = "Other(" + reg_WM[0] + ")";
                                    break;
                            }

                            // Only the control for the active interface gets the new wiring mode
                            // string, and strWiringMode itself is not changed.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                    mtcpConfigControl1.WiringMode = updStrWiringMode;
                                else
                                    rtuConfigControl1.WiringMode = updStrWiringMode;
                            }));
                        }
                        //Read Display voltage
                        mArgs.funcNo = 3;
                        // Only the controls get the fresh display voltage value, and
                        // intDisplayVoltage keeps the earlier one.
                        if (ChannelSelectIndex / 4 == 0)
                            mArgs.startAddress = 4121;
                        else
                            mArgs.startAddress = 4124;
                        mArgs.length = 1;

                        pmmsClient.RTU_Read(mArgs, out readValue);
                        ushort[] reg_DV = readValue as ushort[];

                        // If the read fails, the control keeps its previous display voltage.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            //Set DV
                            if (reg_DV == null)
                                return;
                            if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                mtcpConfigControl1.DisplayVoltage = reg_DV[0];
                            else
                                rtuConfigControl1.DisplayVoltage = reg_DV[0];
                        }));
                    } // end-if
                } // End of IsChangeChannel

                //----------------read value-------------------------------
                mArgs.funcNo = 4; // read input register
                // The main measurement block starts at input register 4352. Its length in
                // registers depends on the model and on which channel groups are visible.
                mArgs.startAddress = 4352;
                mArgs.length = 72;//有測試到這個值會引起不同Meter的Data Serious的結果
                // Any model not named in these branches, including older devices named PM-2133,
                // reads the default 72 registers.
                if (strMeterType == "PM-2114" || strMeterType == "PM-2134")
                {
                    mArgs.length = 72;
                }
                else if (strMeterType == "PM-3111")
                {
                    // PM-3111 reads only 18 registers.
                    mArgs.length = 18;
                }
                else if (strMeterType == "PM-3112")
                {
                    // PM-3112 reads 76 registers when group 5 is visible and 36 otherwise, so the
                    // firmware gate during identification changes the size of this read.
                    if (panel_grpCh5.Visible)
                    {
                        mArgs.length = 76;
                    }
                    else
                    {
                        mArgs.length = 36;
                    }
                }
                else if (strMeterType == "PM-3114")
                {
                    // PM-3114 reads 80 registers with group 4 visible and 72 otherwise.
                    if (panel_grpCh4.Visible)
                    {
                        mArgs.length = 80;
                    }
                    else
                    {
                        mArgs.length = 72;
                    }
                }
                else if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                {
                    // The eight single-block three-phase models always read 80 registers.
                    mArgs.length = 80;
                }
                else if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
                {
                    // Multi-channel models keep each channel in its own 256-register block. For
                    // example, ChannelSelectIndex 3 starts at 4352 + 768 = 5120.
                    mArgs.startAddress = (ushort)(4352 + 256 * ChannelSelectIndex);
                    mArgs.length = 80;
                }

                // After at least one failed pass, a TCP connection is rebound before the read.
                // errCount is cleared only by a successful main read.
                if (this.CommInterface == CommInterfaceType.Modbus_TCP && errCount > 0)
                {
                    pmmsClient.Re_Bind_TCP(this.tcpSetting);//重新Connect RTU-modbus over TCP連線
                }
                // This overload also reports the round-trip time, which is shown as the read rate
                // on success.
                rHr = pmmsClient.RTU_Read(mArgs, out Rslt, out ElapsedTime);

                // changePMInfo gets true only when the main read succeeded and the form is still
                // connected.
                this.Invoke(new MethodInvoker(() =>
                {
                    changePMInfo(HRESULTS.Succeeded(rHr) && !Instance.IsDisconnect);
                }));

                // On success the registers are turned into floats, published through SetPM36Value,
                // the status is refreshed and errCount is reset. On failure errCount grows and the
                // spinner frame moves on.
                if (HRESULTS.Succeeded(rHr))
                {
                    // The conversion is done by pmmsClient, and the indexes below count floats in
                    // the converted array, not registers.
                    float[] values_36 = pmmsClient.ConvertToFloatArray(Rslt as ushort[]);
                    //處理Wiring Type為1P3W的資料
                    if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                    {
                        // For the eleven models, a 1P3W-2CT wiring zeroes floats 9–17 and 37
                        // before display. Other wiring types pass the values unchanged.
                        if (strWiringType == "1P3W-2CT")
                        {
                            values_36[9] = 0;
                            values_36[10] = 0;
                            values_36[11] = 0;
                            values_36[12] = 0;
                            values_36[13] = 0;
                            values_36[14] = 0;
                            values_36[15] = 0;
                            values_36[16] = 0;
                            values_36[17] = 0;
                            values_36[37] = 0;
                        }
                    }
                    // SetPM36Value receives the whole converted array, including any zeroed
                    // entries.
                    SetPM36Value(values_36);
                    if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                    {
                        SetMeterConnState(MeterConnectState.SUCCESS, "Label.ConnectionSetting", comSetting.baudRate.ToString(), comSetting.stopBit.ToString(), DefaultParity[comSetting.parity].ToString());
                    }
                    else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                    {
                        SetMeterConnState(MeterConnectState.SUCCESS, "Label.ConnectionSettingTcp", tcpSetting.devIP, tcpSetting.portNo.ToString());
                    }
                    // The elapsed time from the timed read becomes the read rate status, and a
                    // failed read sets it to -1 below.
                    Instance.SetReadRateStatus(ElapsedTime);
                    errCount = 0;
                }
                else
                {
                    // The failure status names the COM port and Modbus ID even on TCP, and adds
                    // the spinner frame for the current errCount.
                    SetMeterConnState(MeterConnectState.FAILED, "Label.MeterReadFailed", mArgs.comNo, mArgs.modbusID.ToString(), spinnerFrames[errCount % 4]);
                    Instance.SetReadRateStatus(-1);
                    // errCount is incremented after it is used, so the first failure shows frame
                    // 0.
                    errCount++;
                }
                // The data log read runs on every pass for data log models, but only while
                // Reload_Datalogger_Flag is set.
                if (strMeterType.Contains("Log") || strMeterType == "PM-5133")
                {
                    if (Reload_Datalogger_Flag)
                    {
                        //Read PM-3033-Log/PM-3133-Log Digital Out
                        ushort[] reg_ReadReturn = null;
                        // Sixty holding registers from 4144 are read in one request.
                        mArgs.funcNo = 3;
                        mArgs.startAddress = 4144;
                        mArgs.length = 60;
                        // Errors from this read are swallowed, and a failure leaves reg_ReadReturn
                        // null.
                        try
                        {
                            object RslReadReturn;
                            rHr = pmmsClient.RTU_Read(mArgs, out RslReadReturn);
                            if (HRESULTS.Succeeded(rHr))
                            {
                                reg_ReadReturn = RslReadReturn as ushort[];
                            }
                        }
                        catch { }



                        // SetDataLogValue is called even when the read failed, and it then
                        // receives null.
                        SetDataLogValue(reg_ReadReturn);
                    }
                }

                // The single register read runs entirely on the UI thread, because it reads the
                // function combo, address box and radio buttons and writes the result controls.
                if (Read_Single_Register_Flag)
                {
                    // Errors inside this delegate are swallowed by its empty catch, so a failed
                    // cast leaves the previous value on screen.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        #region READ UID
                        ushort pollingAddress = 0;
                        // The read needs a selected function and an address that parses as UInt16.
                        // Text outside 0–65535 or not a number skips the read.
                        if (ReadFunctionComboBox.SelectedIndex != -1 && UInt16.TryParse(ReadAddressTextBox.Text, out pollingAddress) &&
                         pollingAddress >= 0 && pollingAddress <= 65535)
                        {
                            ushort[] reg_ReadReturn = null;
                            //進行Polling
                            mArgs.funcNo = ReadFunctionComboBox.SelectedIndex + 1;
                            // The function code is the combo index plus one, so items 0–3 give
                            // codes 1–4. Codes outside 1–4 fall through the switch and change
                            // nothing on screen.
                            mArgs.startAddress = pollingAddress;
                            mArgs.length = 1;
                            try
                            {
                                object RslReadReturn = null;
                                rHr = pmmsClient.RTU_Read(mArgs, out RslReadReturn);
                                // The address label follows the usual Modbus reference prefixes: 0
                                // for coils, 1 for discrete inputs, 4 for holding registers and 3
                                // for input registers. The address is padded to four digits.
                                switch (mArgs.funcNo)
                                {
                                    case 1:
                                        // For example, coil address 12 shows "00012". An address
                                        // above 9999, such as 12345, shows "012345".
                                        PollingAddressLabel.Text = "0" + pollingAddress.ToString("0000");
                                        if (HRESULTS.Succeeded(rHr))
                                        {
                                            // Coil and discrete input results arrive as bool
                                            // arrays and show as "1" or "0".
                                            if (((bool[])RslReadReturn)[0] == true)
                                            {
                                                PollingValueTextBox.Text = "1";
                                            }
                                            else
                                            {
                                                PollingValueTextBox.Text = "0";
                                            }
                                        }
                                        else
                                        {
                                            PollingValueTextBox.Text = "Failed!";
                                        }
                                        break;
                                    case 2:
                                        // Discrete inputs use the "1" prefix but otherwise follow
                                        // the coil case.
                                        PollingAddressLabel.Text = "1" + pollingAddress.ToString("0000");
                                        if (HRESULTS.Succeeded(rHr))
                                        {
                                            if (((bool[])RslReadReturn)[0] == true)
                                            {
                                                PollingValueTextBox.Text = "1";
                                            }
                                            else
                                            {
                                                PollingValueTextBox.Text = "0";
                                            }
                                        }
                                        else
                                        {
                                            PollingValueTextBox.Text = "Failed!";
                                        }
                                        break;
                                    case 3:
                                        // Holding registers show as unsigned decimal or four-digit
                                        // hex, as selected by the radio buttons. If neither button
                                        // is checked, the text is left unchanged.
                                        PollingAddressLabel.Text = "4" + pollingAddress.ToString("0000");
                                        if (HRESULTS.Succeeded(rHr))
                                        {
                                            reg_ReadReturn = RslReadReturn as ushort[];
                                            // For example, the value 4660 shows as "4660" unsigned
                                            // or as "1234" in hex.
                                            if (UnsignedRadioButton.Checked)
                                            {
                                                PollingValueTextBox.Text = reg_ReadReturn[0].ToString();
                                            }
                                            else if (HexRadioButton.Checked)
                                            {
                                                PollingValueTextBox.Text = reg_ReadReturn[0].ToString("X4");
                                            }
                                        }
                                        else
                                        {
                                            PollingValueTextBox.Text = "Failed!";
                                        }
                                        break;
                                    case 4:
                                        // Input registers are formatted the same way as holding
                                        // registers, with prefix 3.
                                        PollingAddressLabel.Text = "3" + pollingAddress.ToString("0000");
                                        if (HRESULTS.Succeeded(rHr))
                                        {
                                            reg_ReadReturn = RslReadReturn as ushort[];
                                            if (UnsignedRadioButton.Checked)
                                            {
                                                PollingValueTextBox.Text = reg_ReadReturn[0].ToString();
                                            }
                                            else if (HexRadioButton.Checked)
                                            {
                                                PollingValueTextBox.Text = reg_ReadReturn[0].ToString("X4");
                                            }
                                        }
                                        else
                                        {
                                            PollingValueTextBox.Text = "Failed!";
                                        }
                                        break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        #endregion
                    }));
                }// End of Read Single Register Check

                // The wiring type is polled every pass for the eleven models plus PM-2133, using
                // the same decoding as identification. PM-4324A bank 1 reads register 524 instead
                // of 512.
                if (strMeterType == "PM-2133" || strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")//read wiring type
                {
                    //參考Firmware Spec <FW Ver 1.02.0366 Oct. 2012>, page 13
                    mArgs.funcNo = 4;  //modbus modbus function:04h Read Input Registers
                    // As in the other bank checks, only channel indexes 4–7 on PM-4324A move to
                    // the second bank's register.
                    if (strMeterType == "PM-4324A" && ChannelSelectIndex / 4 == 1)
                    {
                        mArgs.startAddress = 524;
                    }
                    else
                    {
                        mArgs.startAddress = 512;
                    }
                    mArgs.length = 1;
                    // The result lands in Rslt, which overwrites the main measurement result. That
                    // result has already been used by this point.
                    rHr = pmmsClient.RTU_Read(mArgs, out Rslt);
                    if (HRESULTS.Succeeded(rHr))
                    {
                        ushort[] wiringType_value = Rslt as ushort[];
                        if (wiringType_value != null)
                        {
                            // Same value-to-name mapping as identification. The single-phase names
                            // set from the model code are kept for unmatched values.
                            switch (wiringType_value[0])
                            {
                                //參考Fimrware Spec <FW Ver 1.02.0366 Oct. 2012>, page 13
                                //Bit3 0
                                case 0:
                                case 8:
                                    strWiringType = "None";
                                    break;
                                case 1:
                                case 9:
                                    strWiringType = "1P2W-1CT";
                                    break;
                                case 2:
                                case 10:
                                    strWiringType = "1P3W-2CT";
                                    break;
                                case 3:
                                case 11:
                                    strWiringType = "3P3W-2CT";
                                    break;
                                case 4:
                                case 12:
                                    strWiringType = "3P3W-3CT";
                                    break;
                                case 5:
                                case 13:
                                    strWiringType = "3P4W";
                                    break;
                                case 14:
                                    strWiringType = "3P3W-2CT(HW)";
                                    break;
                                case 15:
                                    strWiringType = "3P3W-3CT(HW)";
                                    break;
                                case 16:
                                    strWiringType = "3P4W(HW)";
                                    break;
                                default:
                                    if (strWiringType != "1P2W" && strWiringType != "1P4W" && strWiringType != "1P1W")
                                        strWiringType = "Other(" + wiringType_value[0] + ")";
                                    break;
                            }
                            // strWiringType is written on this thread by the switch above, and it
                            // is compared on the UI thread with regWiringType, the last value
                            // pushed to the controls.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                // The wiring type control is updated only on a change, and the
                                // change also triggers a display voltage re-read later in this
                                // pass.
                                if (regWiringType != strWiringType)
                                {
                                    regWiringType = strWiringType;
                                    // IsUpdateWiringType is consumed by the Invoke block further
                                    // down in the same pass.
                                    IsUpdateWiringType = true;
                                    if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                                    {
                                        rtuConfigControl1.WiringType = strWiringType;
                                    }
                                    else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                    {
                                        mtcpConfigControl1.WiringType = strWiringType;
                                    }
                                }
                            }));
                        }
                    }
                }

                if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                {
                    //read PM-3033/PM-3133/PMI-8033W/PM-2133D phase sequence mode
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // The phase sequence is re-read each pass with the same registers and
                        // decoding as identification. Here the Modbus read itself runs on the UI
                        // thread.
                        mArgs.funcNo = 4;  //modbus modbus function:04h
                        // PM-4324A bank 1 uses input register 525, and everything else uses 513.
                        if (strMeterType == "PM-4324A" && ChannelSelectIndex / 4 == 1)
                        {
                            mArgs.startAddress = 525;
                        }
                        else
                        {
                            mArgs.startAddress = 513;
                        }
                        mArgs.length = 1;

                        object readValue;

                        rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                        if (HRESULTS.Succeeded(rHr))
                        {
                            ushort[] phaseSequence_value = readValue as ushort[];
                            // The decoding depends on the wiring type just polled above, so a
                            // wiring change affects the phase sequence shown in the same pass.
                            if (strWiringType.Contains("3P3W-3CT") || strWiringType.Contains("3P4W"))
                                switch (phaseSequence_value[0])
                                {
                                    case 0:
                                        strPhaseSequence = "Negative";
                                        break;
                                    case 1:
                                        strPhaseSequence = "Positive";
                                        break;
                                    case 2:
                                        strPhaseSequence = "Not Ready";
                                        break;
                                    default:
                                        break;
                                }
                            else
                                strPhaseSequence = "Not Ready";

                            if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                            {
                                rtuConfigControl1.PhaseSequence = PluginCore.Localization.TextHelper.GetString("Info." + strPhaseSequence);
                            }

                            if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                            {
                                mtcpConfigControl1.PhaseSequence = PluginCore.Localization.TextHelper.GetString("Info." + strPhaseSequence);
                            }
                        }
                    }));
                }

                // This block runs whenever the wiring type changed during this pass, and only then
                // re-reads the display voltage.
                this.Invoke(new MethodInvoker(() =>
                {
                    // The flag is cleared before the firmware test, so a meter that fails the test
                    // does not keep re-entering this block.
                    if (IsUpdateWiringType)
                    {
                        IsUpdateWiringType = false;
                        // Same firmware and model gate as at identification: 1.03 on RTU, 1.00 on
                        // TCP, or any multi-channel model.
                        if ((this.CommInterface == CommInterfaceType.Modbus_RTU && fwVerNum >= 1.03F) || (this.CommInterface == CommInterfaceType.Modbus_TCP && fwVerNum >= 1.00F) || (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A"))
                        {
                            //spec. for FWVer1.03 or above , Reset Fw ver 1.03, read tap voltage mode
                            //For PM-213x/PM-3xxx, No matter what Firmware ver >= 1.02, read this mode
                            //參考Firmware Spec <FW Ver 1.02.0366 Oct. 2012>, page 13
                            mArgs.funcNo = 3;  //modbus modbus function:03h Read Holding Registers
                            // The same four-way address choice as identification, so PM-4324A
                            // follows the selected channel's bank.
                            if (strMeterType == "PM-4324" || strMeterType == "PM-4312")
                                mArgs.startAddress = 4121;
                            else if (ChannelSelectIndex / 4 == 0 && strMeterType == "PM-4324A")
                                mArgs.startAddress = 4121;
                            else if (ChannelSelectIndex / 4 == 1 && strMeterType == "PM-4324A")
                                mArgs.startAddress = 4124;
                            else
                                mArgs.startAddress = 4114;
                            mArgs.length = 1;
                            object readValue;
                            rHr = pmmsClient.RTU_Read(mArgs, out readValue);
                            if (HRESULTS.Succeeded(rHr))
                            {
                                ushort[] intDisplayVoltage_value = readValue as ushort[];
                                intDisplayVoltage = intDisplayVoltage_value[0];
                                //Set IsUpdatetapVoltage value to control Display Tap Voltage Combo Box signal leval
                                if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                                {
                                    rtuConfigControl1.EnableDisplayVoltage = true;
                                    rtuConfigControl1.DisplayVoltage = intDisplayVoltage;
                                } // End-if
                                else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                                {
                                    mtcpConfigControl1.EnableDisplayVoltage = true;
                                    mtcpConfigControl1.DisplayVoltage = intDisplayVoltage;
                                } // End-else
                            }
                        }
                    }
                }));

                //PM-6133 230A Firmare read Digital Output value
                if (!Is_old_PM213x_Device)//node: PM-3033 is false
                {
                    // The relay and power-on states are polled only while the DO relay panel is
                    // visible, and only for newer devices.
                    if (panelDORelay.Visible)
                    {
                        // Function 1 reads coils. Two coils from 4096 give DO1 and DO2, and two
                        // from 4112 give the power-on states.
                        mArgs.funcNo = 1;
                        mArgs.startAddress = 4096;
                        mArgs.length = 2;

                        rHr = pmmsClient.RTU_Read(mArgs, out Rslt, out ElapsedTime);
                        if (HRESULTS.Succeeded(rHr))
                        {
                            bool[] bDoValue = Rslt as bool[];
                            if (bDoValue != null)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {// this is to update the PM 6133 230A DO.

                                    // Each coil shows as "1" or "0" in its text box and as "ON" or
                                    // "OFF" on its button.
                                    textBox_DO1.Text = bDoValue[0] == true ? "1" : "0";
                                    btn_DO1.Text = bDoValue[0] == true ? "ON" : "OFF";
                                    textBox_DO2.Text = bDoValue[1] == true ? "1" : "0";
                                    btn_DO2.Text = bDoValue[1] == true ? "ON" : "OFF";
                                }));
                            }
                        }
                        // The second coil read reuses Rslt and ElapsedTime. Its result is handled
                        // the same way as the first.
                        mArgs.funcNo = 1;
                        mArgs.startAddress = 4112;
                        mArgs.length = 2;

                        rHr = pmmsClient.RTU_Read(mArgs, out Rslt, out ElapsedTime);
                        if (HRESULTS.Succeeded(rHr))
                        {
                            bool[] bDoValue = Rslt as bool[];
                            if (bDoValue != null)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {// this is to update the PM 6133 230A DO.

                                    // The power-on states use separate text boxes and buttons from
                                    // DO1 and DO2.
                                    textBox_PwrOn1.Text = bDoValue[0] == true ? "1" : "0";
                                    btn_PwrOn1.Text = bDoValue[0] == true ? "ON" : "OFF";
                                    textBox_PwrOn2.Text = bDoValue[1] == true ? "1" : "0";
                                    btn_PwrOn2.Text = bDoValue[1] == true ? "ON" : "OFF";
                                }));
                            }
                        }
                    }
                    // Phase angles and the related values are polled only while their panel is
                    // visible, and only for the eleven models.
                    if (panelPhaseAngle.Visible)
                    {
                        //Readting PM-3033/PM-3133/PM-8033WD/PM-2133D phase angle
                        //參考Firmware Spec <FW Ver 1.02.0366 8033W and I-8133.pdf Spec page 8>,
                        //Confirmed Feb.27.2013
                        if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                        {
                            // Eighteen input registers from 4440 hold the angles. Multi-channel
                            // models shift by 256 per channel, the same stride as the main block.
                            mArgs.funcNo = 4;  //modbus modbus function:04h Read Input Registers
                            if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                            {
                                mArgs.startAddress = 4440;
                            }
                            else
                            {
                                // For example, channel index 1 starts at 4440 + 256 = 4696.
                                mArgs.startAddress = (ushort)(4440 + 256 * ChannelSelectIndex);
                            }

                            // Success is not checked for either read here. A non-null converted
                            // array alone decides whether the display is updated.
                            mArgs.length = 18;
                            object reading;
                            rHr = pmmsClient.RTU_Read(mArgs, out reading);
                            // The conversion runs even after a failed read, with a null argument
                            // in that case.
                            Single[] angleReadingValue = pmmsClient.ConvertToFloatArray(reading as ushort[]);
                            if (angleReadingValue != null)
                            {
                                setAngleValue(angleReadingValue);
                            }


                            mArgs.funcNo = 4;  //modbus modbus function:04h Read Input Registers
                            if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-5133")
                            {
                                mArgs.startAddress = 4458;
                            }
                            else
                            {
                                // Four registers follow the angles at 4458. For example, channel
                                // index 2 starts at 4458 + 512 = 4970, and setHarmonicValue
                                // receives the converted values.
                                mArgs.startAddress = (ushort)(4458 + 256 * ChannelSelectIndex);
                            }
                            // The same 256-register channel stride applies here as in the main
                            // block.
                            mArgs.length = 4;
                            rHr = pmmsClient.RTU_Read(mArgs, out reading);
                            Single[] harmonicReadingValue = pmmsClient.ConvertToFloatArray(reading as ushort[]);
                            if (harmonicReadingValue != null)
                            {
                                setHarmonicValue(harmonicReadingValue);
                            }
                        }
                    }

                    // Dip and swell values are polled only while their panel is visible.
                    // Twenty-four input registers from 4478 are read with no channel offset.
                    if (panelDipSwellSet.Visible)
                    {
                        mArgs.funcNo = 4;  //modbus modbus function:04h Read Input Registers
                        // Unlike the channel reads above, this address gets no per-channel offset.
                        mArgs.startAddress = 4478;
                        mArgs.length = 24;

                        rHr = pmmsClient.RTU_Read(mArgs, out Rslt, out ElapsedTime);
                        if (HRESULTS.Succeeded(rHr))
                        {
                            Single[] dipSwellValue_36 = pmmsClient.ConvertToFloatArray(Rslt as ushort[]);
                            if (dipSwellValue_36 != null)
                            {
                                setVoltageDipSwellValue(dipSwellValue_36);
                            }
                        }
                    }

                    //PM-3033/PM-3133/PM-8033WD/PM-2133D harmonics display
                    if (panelHarmonics.Visible)
                    {
                        // The harmonics read and the chart update both run on the UI thread,
                        // because they depend on the current selections of the two combos.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            //參考Firmware Spec <FW Ver 1.02.0366 8033W and I-8133.pdf Spec page 10>,
                            mArgs.funcNo = 4;  //modbus modbus function:04h Read Input Registers
                            // Sixty-two input registers are read per spectrum. Combo index 0
                            // starts at 5632 and the other choice at 5694, the register right
                            // after that block.
                            mArgs.length = 62;
                            // comboBoxIVTHD picks which of the two spectra is read.
                            if (comboBoxIVTHD.SelectedIndex == 0)
                            {
                                mArgs.startAddress = 5632;
                            }
                            else
                            {
                                mArgs.startAddress = 5694;
                            }

                            rHr = pmmsClient.RTU_Read(mArgs, out Rslt, out ElapsedTime);
                            if (HRESULTS.Succeeded(rHr))
                            {
                                Single[] harmonicsValue = pmmsClient.ConvertToFloatArray(Rslt as ushort[]);
                                // The Y-axis maximum steps from 1 up to 4. It takes the smallest
                                // step of 1, 2, 3 or 4 that is at least as large as every value
                                // after index 0.
                                double tempMaxAxisY = 1;
                                if (harmonicsValue != null)
                                {
                                    // Index 0 is skipped. For example, values after it of 0.5, 2.4
                                    // and 1.2 give 3, and once 4 is reached no later value lowers
                                    // it.
                                    for (int i = 1; i < harmonicsValue.Length; i++)
                                        if (harmonicsValue[i] > 3F)
                                            tempMaxAxisY = 4;
                                        else if (harmonicsValue[i] > 2F && tempMaxAxisY < 3)
                                            tempMaxAxisY = 3;
                                        else if (harmonicsValue[i] > 1F && tempMaxAxisY < 2)
                                            tempMaxAxisY = 2;

                                    // Unit index 0 plots raw values with four-decimal tooltips.
                                    // Any other unit plots percentages, with the axis scaled by
                                    // 100 and two-decimal percent tooltips.
                                    if (comboBoxHarmonicUnit.SelectedIndex == 0)
                                    {
                                        this.HarmonicChart.Series["HarmonicSeries"].ToolTip = "#VAL{N4}";
                                        this.HarmonicChart.ChartAreas["ChartArea1"].AxisY.Maximum = tempMaxAxisY;
                                        setHarmonicsValue(harmonicsValue);
                                    }
                                    else
                                    {
                                        // With the percent unit, the maximum of 3 from the example
                                        // above becomes 300.
                                        this.HarmonicChart.Series["HarmonicSeries"].ToolTip = "#VAL{N2}%";
                                        this.HarmonicChart.ChartAreas["ChartArea1"].AxisY.Maximum = tempMaxAxisY * 100;
                                        setHarmonicsPercentage(harmonicsValue);
                                    }
                                }
                            }
                        }));
                    }

                    //show internal diagnostic messages
                    if (panelExpert2.Visible && cBEnDiagnostic.Checked)
                    {
                        // Diagnostics are read only when the second expert panel is visible and
                        // the box is checked. They come from input registers at 256, and the count
                        // depends on interface and model.
                        mArgs.funcNo = 4;
                        mArgs.startAddress = 256;
                        // RTU reads 9 registers, or 13 for the eleven models. TCP reads 17, or 21
                        // for those models.
                        if (this.CommInterface == CommInterfaceType.Modbus_RTU)
                        {
                            mArgs.length = 9;
                            if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                            {
                                mArgs.length = 13;
                            }
                        }
                        else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
                        {
                            mArgs.length = 17;
                            if (strMeterType == "PM-3033" || strMeterType == "PM-3033-Log" || strMeterType == "PM-3133" || strMeterType == "PM-3133-Log" || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i" || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                            {
                                mArgs.length = 21;
                            }
                        }

                        rHr = pmmsClient.RTU_Read(mArgs, out Rslt, out ElapsedTime);
                        if (HRESULTS.Succeeded(rHr))
                        {
                            ushort[] diagnosticData = Rslt as ushort[];
                            string strDiagMsg = string.Empty;
                            if (diagnosticData != null)
                            {
                                // Each register becomes "0x" plus four hex digits and a comma. For
                                // example, 18 and 171 give "0x0012,0x00AB,", with the trailing
                                // comma included.
                                foreach (ushort data in diagnosticData)
                                {
                                    // The string is built on the polling thread and handed to the
                                    // UI only once it is complete.
                                    strDiagMsg += "0x" + data.ToString("X04") + ",";
                                }
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    tBDiagMsg.Text = strDiagMsg;
                                }));
                            }
                        }
                    }
                }
                /*取得下一秒的Timer資訊*/
                DateTime time = DateTime.Now;
                // Truncates the current time to the whole second and adds one, which gives the
                // next whole-second boundary.
                DateTime nextSecond = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second).AddSeconds(1);
                // The difference is always under one second, so its Milliseconds part is the wait
                // in whole milliseconds.
                var nextTime = nextSecond.Subtract(time);
                /*判斷Update 整秒使用*/
                if (nextTime.Milliseconds > 0)
                {
                    // For example, a pass ending at 10:15:30.250 waits 750 + 1 = 751 ms, then
                    // repeats every 1000 ms, so polls land just after each second.
                    updateTimer.Start(nextTime.Milliseconds + 1, 1000);
                }
                else
                {
                    // A pass ending exactly on a second waits a full 1000 ms before the next poll.
                    updateTimer.Start(1000, 1000);
                }

                // The timer is already running again at this point, so a disconnect found here
                // updates the status and read rate but does not stop the next tick.
                if (IsDisconnect)
                {
                    SetMeterConnState(MeterConnectState.FAILED, string.Empty);
                    Instance.SetReadRateStatus(-1);
                }

            }
            catch (System.Exception ex)
            {
                // Any exception that escapes the steps above, including one thrown inside a
                // delegate passed to Invoke without its own catch, lands here. The timer is not
                // restarted afterward.
                string errorMsg = strMeterType + "VER: " + strFirmwareVer + " BuildDate: " + strBuildDate + " SubVer: " + strSubVer + "\r\nError: \r\nMessage: " + ex.Message + "\r\nStack Trace: " + ex.StackTrace + "\r\n";
                MessageBox.Show(this, errorMsg, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
    }
}
