/*
 * Runs the main window of a power-meter utility. It opens a Modbus RTU or Modbus TCP link through
 * pmmsClient and starts a ComTimer that calls updatePowerMeter36Tags with the connection's
 * DevNode. Disconnect and the form's close tear both down again. Modify and Reset stop polling,
 * write CT, PT, wiring-mode, display-voltage and serial-framing registers with Modbus function 16
 * through the shared mArgs block, then click Disconnect and Connect in code so the meter is read
 * again with the new settings. The form keeps one static Instance and an append-mode Debug.log
 * that stays open until the form closes.
 */
using System;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using PowerMeterUtility.Actions;
using PluginCore.Localization;
using System.IO;
using PowerMeterUtility.Models;
using PowerMeterUtility.Datalogger;
using PowerMeterUtility.Dialogs;
using PowerMeterUtility.Helps;

namespace PowerMeterUtility
{
	public partial class MainForm : Form 
	{
		/// <summary>
		/// Set in the constructor to the most recently built form; Disconnect reaches
		/// SetReadRateStatus through it.
		/// </summary>
		public static MainForm Instance;
		/// <summary>
		/// Chooses the RTU or TCP branch in Connect, Disconnect, Modify and Reset, and picks which
		/// config control's CT and PT values are checked and written.
		/// </summary>
		public CommInterfaceType CommInterface;

		/// <summary>
		/// Starts true and is set false only at the top of Connect. A failed or abandoned connect,
		/// Disconnect, Modify, Reset and FormClosed all set it true again. It is public, so code
		/// outside this class can read it.
		/// </summary>
		public bool IsDisconnect = true;
		private bool IsInitial;
		private bool IsChangeChannel;
		private bool IsUpdateWiringType;
		/// <summary>
		/// When set, Modify and Reset use the five-register layout from 0x1000 instead of separate
		/// PT and CT writes.
		/// </summary>
		private bool Is_old_PM213x_Device;
		private bool isExpertMode;
		private bool EditFlag;
		private bool Reload_Datalogger_Flag;
		private bool Read_Single_Register_Flag;
		private bool enableLog;

		/// <summary>
		/// Compared against fixed model strings in Modify and Reset to pick registers and
		/// addresses. Connect clears it, so no model branch matches until the meter reports its
		/// type again.
		/// </summary>
		private string strMeterType = string.Empty;
		private string strFirmwareVer = string.Empty;
		private string strBuildDate = string.Empty;
		private string strSubVer = string.Empty;
		private string strloopVer = string.Empty;
		private string strWiringType = string.Empty;
		private string strWiringMode = string.Empty;
		private string strPhaseSequence = "Not Ready";
		private string strFreqType = string.Empty;
		private string regWiringType = string.Empty;
		private string strLogFilePath = string.Empty;
		// The last status key and its arguments, kept so the status line can be shown again.
		private string LabelKeyStr;
		private string ArgStr0;
		private string ArgStr1;
		private string ArgStr2;

		/// <summary>
		/// Numeric firmware version. Connect zeroes it, and Modify and Reset compare it with 1.03
		/// over RTU or 1.00 over TCP before writing the display-voltage register.
		/// </summary>
		private float fwVerNum;
		private float VPDfwVerNum;
		private int intDisplayVoltage;
		/// <summary>
		/// Zero-based channel. For the three per-channel types, index/4 picks the register bank: 0
		/// to 3 give bank 0 and 4 to 7 give bank 1. The CT register is 0x1001 plus this index.
		/// </summary>
		private int ChannelSelectIndex;
		// -1 means no channel is waiting to be restored after a reconnect.
		private int restoreChannelIndex = -1;
		private int HarmonicSelectIndex;
		private int errCount;
		private int counter_lograte;
		private int logRateSecs;
		private DateTime logDateTime;
		/// <summary>
		/// The last connection state, reused by Lang_CheckedChanged to redraw the status in the new
		/// language.
		/// </summary>
		private MeterConnectState ExecState;

		/// <summary>
		/// One argument block for every write in this class. Connect fills comNo and modbusID, and
		/// each write sets funcNo, startAddress and length just before calling RTU_Write. A field
		/// that a write does not set keeps the value from the previous write.
		/// </summary>
		private Modbus_Func_Args mArgs = new Modbus_Func_Args();
		private Modbus_Func_Args mArgs_sys = new Modbus_Func_Args();
		private Modbus_Func_Args mArgs_DO = new Modbus_Func_Args();
		/// <summary>
		/// One client serves both interfaces. Connect opens it with ConnectCOM or ConnectTCP,
		/// Disconnect closes it, and FormClosed closes and also disposes it.
		/// </summary>
		internal PMMSClient pmmsClient = new PMMSClient();
		private ComSetting comSetting = new ComSetting();
		public TcpSetting tcpSetting = new TcpSetting();
		/// <summary>
		/// Rebuilt on each Connect from the port name or IP and the Modbus ID, and handed to the
		/// update timer as its parameter.
		/// </summary>
		private DevNode devNode;
		/// <summary>
		/// Null until the first successful Connect. Each connect makes a new one, and Disconnect
		/// and FormClosed stop and dispose the current one.
		/// </summary>
		private ComTimer updateTimer;
		private DatalogExportDialog dlExform;
		internal List<string> ID_Table;
		public StreamWriter Debuglog;

		/// <summary>
		/// expertMode is only stored here; Disconnect reads it to decide whether to clear the
		/// expert page and its panels.
		/// </summary>
		public MainForm(bool expertMode = false)
		{
			InitializeComponent();
			Instance = this;
			isExpertMode = expertMode;
			// The meter's logged-item numbers index this table: the Info and Category combos'
			// names, in the order the combos list them.
			ID_Table = new List<string> {
				"V_a", "V_b", "V_c", "V_avg", "I_a", "I_b", "I_c", "I_avg",
				"kW_a", "kW_b", "kW_c", "kW_tot", "kVAR_a", "kVAR_b", "kVAR_c", "kVAR_tot",
				"kVA_a", "kVA_b", "kVA_c", "kVA_tot", "PF_a", "PF_b", "PF_c", "PF_tot",
				"kWh_a", "kWh_b", "kWh_c", "kWh_tot", "Bi_Positive_kWh", "Bi_Negitive_kWh", "Bi_Net_kWh", "Bi_Total_kWh",
				"kVARh_a", "kVARh_b", "kVARh_c", "kVARh_tot", "kVAh_a", "kVAh_b", "kVAh_c", "kVAh_tot",
				"Freq_a", "Freq_b", "Freq_c", "Freq_max" };
			// Shared, so a second running copy of the program can open the same log.
			Debuglog = new StreamWriter(new FileStream(Path.Combine(PluginCore.Helpers.PathHelper.AppDir, "Debug.log"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
			// Each write is flushed to the file at once, so another copy of the program reading
			// the shared log sees lines as they are written.
			Debuglog.AutoFlush = true;
		}

		/// <summary>
		/// Its setup calls run in a fixed order, and IsMainFormInitialed is set only after all of
		/// them have finished.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Only the Realtime page stays until a meter is identified.
			foreach (TabPage page in new TabPage[] { tabPageAnalysisInformation, tabPageDoRelay, tabPageHarmonics,
				tabPageVoltageDipSwell, tabPageDatalog, tabPageExpertMode, tabPageRegister })
			{
				this.tabControl2.TabPages.Remove(page);
			}
			// Runs the interface radio's handler once by hand with the COM radio as sender, as a
			// change event would.
			radioButton_com_CheckedChanged(radioButton_com, EventArgs.Empty);
			dcform.FormClosing += dcform_FormClosing;
			labelLocalIP.Text = string.Empty;
			// The status line and the read-rate display start in the same disconnected form that
			// Disconnect leaves them in; -1 is the value Disconnect also passes.
			SetMeterConnState(MeterConnectState.FAILED, string.Empty);
			SetReadRateStatus(-1);
			changePMInfo(false);
			textBoxMeterType_TextChanged(this, null);
			correctRadioBtnLocation();
			correctDatalogEleLocation();
			IsMainFormInitialed = true;
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Flags are cleared first. Then the timer is stopped and disposed, the client is
			// disconnected and disposed, and the log is closed last. The null check covers a
			// session in which no connect ever succeeded.
			IsMainFormClosed = true;
			IsDisconnect = true;
			enableLog = false;
			if (updateTimer != null)
			{
				updateTimer.Stop();
				updateTimer.Dispose();
			}
			pmmsClient.Disconnect();
			pmmsClient.Dispose();
			UdpSearcher.USearch_Close();
			Debuglog.Close();
		}

		private void buttonConnect_Click(object sender, EventArgs e)
		{
			// Resets the per-connection state and opens the link for the chosen interface. On
			// success it swaps the buttons, locks the interface radios and starts polling.
			// IsDisconnect goes false here and back to true on every early return.
			IsDisconnect = false;
			IsInitial = false;
			errCount = 0;
			IsChangeChannel = false;
			IsUpdateWiringType = false;
			regWiringType = string.Empty;
			// With the identification strings cleared, the model-specific branches in Modify and
			// Reset match nothing until the meter reports its type again.
			strMeterType = strWiringType = strWiringMode = strFirmwareVer = strSubVer = strloopVer = strBuildDate = string.Empty;
			fwVerNum = 0;
			int ret;
			if (CommInterface == CommInterfaceType.Modbus_RTU)
			{
				// The stop bit and parity the link opens with are kept in ConnectStopBit and
				// ConnectParity. WriteParityStopBit falls back to these when a meter refuses new
				// framing.
				rtuConfigControl1.ConnectStopBit = rtuConfigControl1.StopBit;
				rtuConfigControl1.ConnectParity = rtuConfigControl1.Parity;
				comSetting.comNo = rtuConfigControl1.ComPortNum;
				comSetting.baudRate = rtuConfigControl1.BaudRate;
				// Eight data bits are fixed; only the stop bit and parity come from the control.
				comSetting.dataBit = 8;
				comSetting.stopBit = rtuConfigControl1.ConnectStopBit;
				comSetting.parity = rtuConfigControl1.ConnectParity;
				comSetting.timeout = rtuConfigControl1.Timeout;
				mArgs.comNo = comSetting.comNo;
				mArgs.modbusID = (byte)rtuConfigControl1.ID;
				// The Modbus ID is not known to DevNode yet; it is set on devNode.Address once
				// both branches rejoin.
				devNode = new DevNode(comSetting.comNo, string.Empty);
				devNode.ComNo = comSetting.comNo;
				devNode.StopBit = comSetting.stopBit;
				devNode.Parity = comSetting.parity;
				ret = pmmsClient.ConnectCOM(comSetting.comNo, comSetting);
			}
			else
			{
				// The address is trimmed, so an entry of only spaces counts as empty and opens the
				// search dialog.
				tcpSetting.devIP = mtcpConfigControl1.UserIP.Trim();
				if (tcpSetting.devIP.Length == 0)
				{
					// No address typed: the user picks a meter from the UDP search.
					using (UdpSearchDialog search = new UdpSearchDialog())
					{
						search.ShowDialog(this);
					}
					// The dialog is the only step between the two reads of tcpSetting.devIP.
					// Connect goes on only if an address was stored there while the dialog was
					// open; otherwise the attempt ends and IsDisconnect is restored.
					if (string.IsNullOrEmpty(tcpSetting.devIP))
					{
						IsDisconnect = true;
						return;
					}
				}
				// A port that is not a number fails in ConnectTCP like one out of range.
				tcpSetting.portNo = int.TryParse(mtcpConfigControl1.Port, out int port) ? port : -1;
				tcpSetting.timeout = mtcpConfigControl1.Timeout;
				mArgs.comNo = tcpSetting.devIP;
				mArgs.modbusID = (byte)mtcpConfigControl1.ID;
				devNode = new DevNode(tcpSetting.devIP, string.Empty);
				devNode.ComNo = tcpSetting.devIP;
				ret = pmmsClient.ConnectTCP(tcpSetting);
			}
			// A nonzero return from either connect call counts as failure and leaves the buttons
			// and radios as they were.
			devNode.Address = mArgs.modbusID;
			if (ret != 0)
			{
				IsDisconnect = true;
				return;
			}

			this.buttonConnect.Visible = false;
			this.buttonConnect.Enabled = false;
			this.buttonDisconnect.Visible = true;
			this.buttonDisconnect.Enabled = true;
			this.radioButton_com.Enabled = false;
			this.radioButton_tcp.Enabled = false;
			// The radio of the interface not in use is set to the regular font; Disconnect sets it
			// back to bold.
			if (CommInterface == CommInterfaceType.Modbus_RTU)
			{
				this.radioButton_tcp.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
				this.rtuConfigControl1.ConnectedStatus = true;
			}
			else
			{
				this.radioButton_com.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
				this.mtcpConfigControl1.ConnectedStatus = true;
				labelLocalIP.Text = tcpSetting.LocalClientIP;
			}
			labelLocalIP.Enabled = false;
			correctRadioBtnLocation();
			this.gb_dataLog.Enabled = true;

			// The timer callback receives devNode as its state, and Param is set to the same node.
			updateTimer = new ComTimer(new TimerCallback(updatePowerMeter36Tags), devNode);
			updateTimer.Param = devNode;
			updateTimer.Start(100, 1000);
		}

		/// <summary>
		/// Lays the interface radios out left to right from the label's and each radio's current
		/// width, with the designer's gaps.
		/// </summary>
		private void correctRadioBtnLocation()
		{
			// Right reflects each control's current width, so the radios are moved again after a
			// language change and after Connect and Disconnect change the texts.
			radioButton_com.Location = new Point(labelCommInterface.Right + 11, radioButton_com.Location.Y);
			radioButton_tcp.Location = new Point(radioButton_com.Right + 129, radioButton_tcp.Location.Y);
		}

		/// <summary>
		/// Switches the texts to the checked language and shows again what depends on them.
		/// </summary>
		private void Lang_CheckedChanged(object sender, EventArgs e)
		{
			// Checking one language radio unchecks another, so both raise this event. Returning on
			// the unchecked one makes the switch happen only once.
			if (!((RadioButton)sender).Checked)
			{
				return;
			}
			// Any sender other than the two Chinese radios selects en_US.
			TextHelper.LocaleVersion = sender == Lang_zh_TW ? LocaleVersion.zh_TW : sender == Lang_zh_CN ? LocaleVersion.zh_CN : LocaleVersion.en_US;
			// When a status key was saved, the status is rebuilt from the key and its arguments so
			// it is translated again. Otherwise only the UI state for ExecState is redrawn.
			if (!string.IsNullOrEmpty(LabelKeyStr))
			{
				SetMeterConnState(ExecState, LabelKeyStr, ArgStr0, ArgStr1, ArgStr2);
			}
			else
			{
				UpdateUIState(ExecState, null);
			}
			textBoxMeterType_TextChanged(this, null);
			correctRadioBtnLocation();
			correctDatalogEleLocation();
		}

		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
			// Shows a Disconnecting status, stops and disposes the timer, closes the link, then
			// puts every control and page back the way Load leaves them. Modify and Reset run it
			// through PerformClick before reconnecting.
			this.buttonConnect.Visible = true;
			this.buttonDisconnect.Visible = false;
			
			labelLocalIP.Text = string.Empty;
			// IsDisconnect is set before the timer stops and the link closes.
			IsDisconnect = true;
			SetMeterConnState(MeterConnectState.SUCCESS, "Label.Disconnecting", string.Empty);

            // updateTimer is null until the first successful Connect.
            if (updateTimer != null)
            {
                updateTimer.Stop();
                updateTimer.Dispose();

            }

			pmmsClient.Disconnect();
			#region Start from initial parameter
				IsInitial = false;
				if (this.CommInterface == CommInterfaceType.Modbus_RTU)
				{
					this.radioButton_tcp.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
					this.rtuConfigControl1.ConnectedStatus = false;
				}
				else
				{
					this.radioButton_com.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
					this.mtcpConfigControl1.ConnectedStatus = false;
				}
				this.radioButton_com.Enabled = true;
				this.radioButton_tcp.Enabled = true;
                labelLocalIP.Enabled = true;
				this.buttonDisconnect.Enabled = false;
				this.buttonConnect.Enabled = true;
				this.buttonConnect.Visible = true;
				this.buttonDisconnect.Visible = false;
				this.comboBoxChannel.Enabled = false;
				// Once the link is closed, the status goes to FAILED with an empty key, the same
				// starting state Load sets.
				SetMeterConnState(MeterConnectState.FAILED, string.Empty);
                Instance.SetReadRateStatus(-1);
			#endregion
			
			#region Remove tabPageDORelay and tabPageExpert
			// Each page is removed only if it is present, so this works whichever pages were added
			// while connected.
			if (this.tabControl2.TabPages.Contains(this.tabPageDoRelay))
			{
				this.tabControl2.TabPages.Remove(this.tabPageDoRelay);
			}
			if (this.tabControl2.TabPages.Contains(this.tabPageAnalysisInformation))
			{
				this.tabControl2.TabPages.Remove(this.tabPageAnalysisInformation);
			}
			if (this.tabControl2.TabPages.Contains(this.tabPageHarmonics))
			{
				this.tabControl2.TabPages.Remove(this.tabPageHarmonics);
			}
			if (this.tabControl2.TabPages.Contains(this.tabPageVoltageDipSwell))
			{
				this.tabControl2.TabPages.Remove(this.tabPageVoltageDipSwell);
			}
				// The expert page's message box, diagnostic check box and panels are cleared and
				// hidden, so the next connection starts with them off.
				if (isExpertMode)
				{
					this.tabControl2.TabPages.Remove(this.tabPageAnalysisInformation);
					this.tabControl2.TabPages.Remove(this.tabPageExpertMode);
					this.tBDiagMsg.Text = String.Empty;
					this.cBEnDiagnostic.Checked = false;
					this.panelExpert1.Enabled = false;
					this.panelExpert2.Enabled = false;
					this.panelExpert3.Enabled = false;
					this.panelExpert2.Visible = false;
					this.panelExpert3.Visible = false;
				}
				// The datalog item list is emptied along with its page. Reload_Datalogger_Flag is
				// cleared whether or not the page was shown.
				if (this.tabControl2.TabPages.Contains(this.tabPageDatalog))
				{
					this.ID_List_box.Items.Clear();
					this.tabControl2.TabPages.Remove(this.tabPageDatalog);

				}
				this.Reload_Datalogger_Flag = false;
				// Before its page is removed, the register page returns to unsigned display with
				// no read function and empty addresses, and polling shows as stopped.
				if (this.tabControl2.TabPages.Contains(this.tabPageRegister))
				{
					this.UnsignedRadioButton.Checked = true;
					this.HexRadioButton.Checked = false;
					this.HexLabel1.Visible = false;
					this.HexLabel2.Visible = false;
					this.ReadFunctionComboBox.SelectedIndex = -1;
					this.ReadFunctionComboBox.Enabled = true;
					this.ReadAddressTextBox.Clear();
					this.ReadAddressTextBox.Enabled = true;
					this.PollingAddressLabel.Text = "000000";
					this.PollingValueTextBox.Text = "0";
					this.WriteValueTextBox.Clear();
					this.WriteAddressTextBox.Clear();
					this.StartPollingButton.Visible = true;
					this.StopPollingButton.Visible = false;
					this.tabControl2.TabPages.Remove(this.tabPageRegister);
				}
				this.Read_Single_Register_Flag = false;
				correctRadioBtnLocation();
			#endregion

			#region Set the corresponding button state
			buttonModify.Enabled = false;
			buttonReset.Enabled = false;
			this.btnResetEnergy.Enabled = false;
			// Clicking Stop Log in code ends any running log before the datalog group is disabled.
			this.btn_StopLog.PerformClick();
			this.gb_dataLog.Enabled = false;
			#endregion
			this.labelChannel.ForeColor = System.Drawing.Color.DarkGray;
		}

		private void buttonModify_Click(object sender, EventArgs e)
		{
			// Needs a Yes confirmation and CT and PT ratios of at least 1. It then stops polling
			// and writes the new settings with function 16, each write in its own try so that one
			// failing write does not stop the rest. Last it reconnects.
			string strTitle = TextHelper.GetString("Title.ConfirmDialog");
			string strInfo = TextHelper.GetString("Label.ModifyMsg");
			DialogResult result = MessageBox.Show(this, strInfo, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (result != DialogResult.Yes)
			{
				return;
			}   
			bool ValueCorrect = true;
			       
			
			#region Check CT and PT values
			// Only the active interface's control is checked. A ratio below 1 ends the method
			// before anything is written or stopped.
			if (CommInterface == CommInterfaceType.Modbus_RTU)
			{
				if (this.rtuConfigControl1.CTRatio < 1 || this.rtuConfigControl1.PTRatio < 1 )
				{
					ValueCorrect = false;
				}
			}
			else if(CommInterface == CommInterfaceType.Modbus_TCP)
			{
				if (this.mtcpConfigControl1.CTRatio < 1 || this.mtcpConfigControl1.PTRatio < 1 )
				{
					ValueCorrect = false;
				}
			}
			if (!ValueCorrect)
			{
				string strMessage = TextHelper.GetString("Info.PTCTValueError");
				string strMessageTitle = TextHelper.GetString("Title.ErrorDialog");
				MessageBox.Show(strMessage, strMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			#endregion
			// Polling is stopped and the shown values are cleared before the first write.
			IsDisconnect = true;
			#region Set the corresponding button state
			changePMInfo(false);
			SetMeterConnState(MeterConnectState.SUCCESS, "Label.Modifing", string.Empty);
            updateTimer.Stop();
            ClearPM36Value();
			#endregion

			#region Modbus Write command

			ushort[] values = null;

                    #region For new PM2133 Device
                            #region For PM-4324 or PM-4312 devices
                                // The three per-channel types get PT and CT as two single-register
                                // writes. restoreChannelIndex keeps the current channel for after
                                // the reconnect.
                                if (!Is_old_PM213x_Device && (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")) //for PM-4324 or PM-4312 devices
                                {
                                    //2012-03-29: PM-4324 Split Core (start)
                                    //PT
                                    this.restoreChannelIndex = ChannelSelectIndex;
                                    values = new ushort[1];
                                    if (CommInterface == CommInterfaceType.Modbus_RTU)
                                    {
                                        values[0] = (ushort)(rtuConfigControl1.PTRatio);
                                    }
                                    else if (CommInterface == CommInterfaceType.Modbus_TCP)
                                    {
                                        values[0] = (ushort)(mtcpConfigControl1.PTRatio);
                                    }
                                    mArgs.funcNo = 16;

                                    // For example, channel index 5 gives 5/4 = 1, so PT goes to
                                    // 0x101A; indexes 0 to 3 give 0 and use 0x1000.
                                    if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 1)                                    
                                    {
                                        //PT register address of CH5~CH8.
                                        mArgs.startAddress = (ushort)Convert.ToInt32("101A", 16);
                                    }
                                    else
                                    {
                                        mArgs.startAddress = (ushort)Convert.ToInt32("1000", 16);
                                    }

                                    mArgs.length = 1;
                                    try
                                    {
                                        pmmsClient.RTU_Write(mArgs, values);
                                    }
                                    catch { }

                                    //CT
                                    values = new ushort[1];
                                    if (CommInterface == CommInterfaceType.Modbus_RTU)
                                    {
                                        values[0] = (ushort)(rtuConfigControl1.CTRatio);
                                    }
                                    else if (CommInterface == CommInterfaceType.Modbus_TCP)
                                    {
                                        values[0] = (ushort)(mtcpConfigControl1.CTRatio);
                                    }
                                    mArgs.funcNo = 16;
                                    // CT has one register per channel. Index 5 writes to 0x1001 +
                                    // 5 = 0x1006.
                                    mArgs.startAddress = (ushort)(Convert.ToInt32("1001", 16) + this.ChannelSelectIndex);
                                    mArgs.length = 1;
                                    try
                                    {
                                        pmmsClient.RTU_Write(mArgs, values);
                                    }
                                    catch { }
                                    //2012-03-29: PM-4324 Split Core (end)
                                }
                                #endregion
                                else
                                {
                                if (Is_old_PM213x_Device)
                                {
                                   #region Include old PM213x devices which must using function code 0x10 to configure CT and PT at once
                                    // Over RTU the old layout is five registers from 0x1000: baud
                                    // code, stop-bit code, 500 for the silence interval, PT, then
                                    // CT. For example, 19200 baud gives code 1 and two stop bits
                                    // give 1. A baud rate other than the three listed, or a stop
                                    // bit other than 1 or 2, leaves its code at the array's
                                    // default of 0.
                                    if (CommInterface == CommInterfaceType.Modbus_RTU)
                                    {
                                        values = new ushort[5];
                                        switch (this.rtuConfigControl1.BaudRate)
                                        {
                                            case 9600:
                                                values[0] = 0;
                                                break;
                                            case 19200:
                                                values[0] = 1;
                                                break;
                                            case 38400:
                                                values[0] = 2;
                                                break;
                                        }
                                        switch (this.rtuConfigControl1.StopBit)
                                        {
                                            case 1:
                                                values[1] = 0;
                                                break;
                                            case 2:
                                                values[1] = 1;
                                                break;
                                        }
                                        values[2] = 500;// Silence Interval
                                        values[3] = (ushort)(rtuConfigControl1.PTRatio);
                                        values[4] = (ushort)(rtuConfigControl1.CTRatio);
                                        mArgs.funcNo = 16;
                                        mArgs.startAddress = 0x1000;
                                        mArgs.length = 5;
                                    }
                                    else if (CommInterface == CommInterfaceType.Modbus_TCP)
                                    {
                                        // Over TCP the old devices take only PT and CT, as two
                                        // registers from 0x1003.
                                        values = new ushort[2];
                                        values[0] = (ushort)(mtcpConfigControl1.PTRatio);
                                        values[1] = (ushort)(mtcpConfigControl1.CTRatio);
                                        mArgs.funcNo = 16;
                                        mArgs.startAddress = 0x1003;
                                        mArgs.length = 2;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // All other types take PT then CT as two consecutive registers
                                    // from 0x1003, over either interface.
                                    values = new ushort[2];
                                if (CommInterface == CommInterfaceType.Modbus_RTU)
                                {
                                    values[0] = (ushort)(rtuConfigControl1.PTRatio);
                                    values[1] = (ushort)(rtuConfigControl1.CTRatio);
                                }
                                else if (CommInterface == CommInterfaceType.Modbus_TCP)
                                {
                                    values[0] = (ushort)(mtcpConfigControl1.PTRatio);
                                    values[1] = (ushort)(mtcpConfigControl1.CTRatio);
                                }
                                mArgs.funcNo = 16;                                
                                    mArgs.startAddress = 0x1003;
                                    mArgs.length = 2;
                                }
                                // A single write serves both the old-device case and the
                                // two-register case, since values and mArgs were set by whichever
                                // branch ran.
                                try
                                {
                                    pmmsClient.RTU_Write(mArgs, values);
                                }
                                catch { }
                                }
                    #endregion For new PM2133 Device

			#region Set WiringMode
                // For the types listed, the wiring mode chosen in the active control is written as
                // a code at 0x100A, or at 0x101B for channels 4 to 7 of the two-bank type.
                if (strMeterType == "PM-3133" || strMeterType == "PM-3133-Log"
                    || strMeterType == "PM-3033" || strMeterType == "PM-3033-Log"
                    || strMeterType == "I-8033W-PM" || strMeterType == "PM-2133D" || strMeterType == "PM-3133i"
                    || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A" || strMeterType == "PM-5133")
                {
                    string strNewWiringMode = string.Empty;
                    values = new ushort[1];
                    if (CommInterface == CommInterfaceType.Modbus_RTU)
                    {
                        strNewWiringMode = rtuConfigControl1.WiringMode;
                    }
                    else if(CommInterface == CommInterfaceType.Modbus_TCP)
                    {
                        strNewWiringMode = this.mtcpConfigControl1.WiringMode;
                    }
                    #region Wriing the value into device.
                    // The codes 1 to 5 follow the order of the five names. An unknown name sets
                    // values to null, and the write below is skipped.
                    switch (strNewWiringMode)
                    {
                        case "1P2W-1CT":
                            values[0] = 1;
                            break;
                        case "1P3W-2CT":
                            values[0] = 2;
                            break;
                        case "3P3W-2CT":
                            values[0] = 3;
                            break;
                        case "3P3W-3CT":
                            values[0] = 4;
                            break;
                        case "3P4W-3CT":
                            values[0] = 5;
                            break;

                        default:
                            values = null;
                            break;
                    }
                    #endregion 
                    mArgs.funcNo = 16;
                    mArgs.startAddress = 0x100A;

                    if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 1)
                    {
                        mArgs.startAddress = (ushort)Convert.ToInt32("101B", 16);
                    }

                    mArgs.length = 1;
                    if (values!=null)
                    {
                        try
                        {
                            pmmsClient.RTU_Write(mArgs, values);
                        }
                        catch { }

                    }
                        #region For PM-3133 FW 1.04 and greater & PM-5133 FW 1.04 & greater & PM-4324 devices
                        //when wiring mode is unchanged
                        if (strWiringMode == strNewWiringMode)
                        {
                            // The display voltage is written only when the wiring mode did not
                            // change. The first four conditions need firmware 1.03 or later over
                            // RTU and 1.00 over TCP; the other listed types are written at any
                            // version.
                            if ((CommInterface == CommInterfaceType.Modbus_RTU && strMeterType == "PM-3133" && fwVerNum >= 1.03f)
                                || (CommInterface == CommInterfaceType.Modbus_TCP && strMeterType == "PM-3133" && fwVerNum >= 1.00f)
                                || (CommInterface == CommInterfaceType.Modbus_RTU && strMeterType == "PM-5133" && fwVerNum >= 1.03f)
                                || (CommInterface == CommInterfaceType.Modbus_TCP && strMeterType == "PM-5133" && fwVerNum >= 1.00f)
                                || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A"
                                || strMeterType == "PM-3033"
                                || strMeterType == "PM-3033-Log"
                                || strMeterType == "I-8033W-PM"
                                || strMeterType == "PM-2133D"
                                || strMeterType == "PM-3133i"
                                || strMeterType == "PM-3133-Log")
                            {
                                // A one-second pause on the UI thread separates this write from
                                // the wiring-mode write above.
                                Thread.Sleep(1000);
                                values = new ushort[1];
                                if (CommInterface == CommInterfaceType.Modbus_RTU)
                                {
                                    values[0] = (ushort)(rtuConfigControl1.DisplayVoltage);
                                }
                                else if (CommInterface == CommInterfaceType.Modbus_TCP)
                                {
                                    values[0] = (ushort)(mtcpConfigControl1.DisplayVoltage);
                                }
                                mArgs.funcNo = 16;

                                // The address depends on type and bank: 0x101C for bank 1 of the
                                // two-bank type, 0x1019 for its bank 0 and for the other two
                                // per-channel types, and 0x1012 for every other type.
                                if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 1) 
                                {
                                    mArgs.startAddress = (ushort)Convert.ToInt32("101C", 16); 
                                }
                                else if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 0) 
                                {
                                    mArgs.startAddress = (ushort)Convert.ToInt32("1019", 16); 
                                }
                                else if (strMeterType == "PM-4324" || strMeterType == "PM-4312")
                                {
                                    mArgs.startAddress = (ushort)Convert.ToInt32("1019", 16); 
                                }
                                else
                                {
                                    mArgs.startAddress = (ushort)Convert.ToInt32("1012", 16); 
                                }
                                mArgs.length = 1;
                                try
                                {
                                    pmmsClient.RTU_Write(mArgs, values);
                                }
                                catch { }
                            }
                        }

                        // Parity and stop bit are written only over RTU. In this condition &&
                        // binds tighter than ||, so the first five types need control firmware
                        // 1.04 or later, while the last three qualify at any version.
                        if (CommInterface == CommInterfaceType.Modbus_RTU)
                        {
                            if ((strMeterType == "PM-3133" 
                                || strMeterType == "PM-3133-Log" 
                                || strMeterType == "PM-3033"
                                || strMeterType == "PM-3033-Log"
                                || strMeterType == "PM-5133")
                                && Convert.ToSingle(this.rtuConfigControl1.FirmwareVer) >= Convert.ToSingle("1.04")
                                || (strMeterType == "I-8033W-PM"
                                || strMeterType == "PM-2133D"
                                || strMeterType == "PM-3133i"))
                            {
                                // mArgs is set before WriteParityStopBit is called, because that
                                // method reads the address and length from it.
                                values = new ushort[2];
                                values[0] = rtuConfigControl1.Parity;
                                values[1] = rtuConfigControl1.StopBit;

                                mArgs.funcNo = 16;
                                mArgs.startAddress = 0x1001;
                                mArgs.length = 2;
                                try
                                {
                                    WriteParityStopBit(values);
                                }
                                catch { }
                            }
                            else if (strMeterType == "PM-4324" || strMeterType == "PM-4312"  || strMeterType == "PM-4324A")
                            {
                                // The per-channel types keep the same parity and stop-bit pair at
                                // 0x100D.
                                values = new ushort[2];
                                values[0] = rtuConfigControl1.Parity;
                                values[1] = rtuConfigControl1.StopBit;

                                mArgs.funcNo = 16;
                                mArgs.startAddress = 0x100D;
                                mArgs.length = 2;
                                try
                                {
                                    WriteParityStopBit(values);
                                }
                                catch { }
                            }
                        }
                        #endregion
                }
                #endregion
                #region For PM-3112 and PM-3114
                else if(strMeterType == "PM-3112" || strMeterType == "PM-3114")
                {
                    // These two types have already had the PT and CT write above. Here they get
                    // only the parity and stop-bit write, and only over RTU with control firmware
                    // 1.04 or later.
                    if (CommInterface == CommInterfaceType.Modbus_RTU)
                    {
                        if (strMeterType == "PM-3112"
                            || strMeterType == "PM-3114")
                        {
                            if (Convert.ToSingle(this.rtuConfigControl1.FirmwareVer) >= Convert.ToSingle("1.04"))
                            {
                                values = new ushort[2];
                                values[0] = rtuConfigControl1.Parity;
                                values[1] = rtuConfigControl1.StopBit;

                                mArgs.funcNo = 16;
                                mArgs.startAddress = 0x1001;
                                mArgs.length = 2;
                                try
                                {
                                    WriteParityStopBit(values);
                                }
                                catch { }
                            }
                        }
                    }
                }
                   #endregion

			#endregion
			try
			{
				// The connect-time stop bit and parity are taken from the values just written
				// (put back to the link's own when the meter refused them), before the reconnect
				// below.
				this.rtuConfigControl1.ConnectStopBit = this.rtuConfigControl1.StopBit;
				this.rtuConfigControl1.ConnectParity = this.rtuConfigControl1.Parity;
				// Disconnect followed by Connect in code reopens the link with the framing now
				// held in the control, with a half-second pause between the two. An exception from
				// either is swallowed.
				this.buttonDisconnect.PerformClick();
				Thread.Sleep(500);
				this.buttonConnect.PerformClick();
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Writes the parity and stop-bit pair that mArgs points at. When the meter refuses it, the
		/// control goes back to the link's own parity and stop bit, so the reconnect keeps them.
		/// </summary>
		private void WriteParityStopBit(ushort[] values)
		{
			// A refused write puts both control values back to the link's own. After a successful
			// write they keep the new values, which the caller then copies into the connect
			// values.
			if (!WriteSucceeded(pmmsClient.RTU_Write(mArgs, values)))
			{
				rtuConfigControl1.StopBit = rtuConfigControl1.ConnectStopBit;
				rtuConfigControl1.Parity = rtuConfigControl1.ConnectParity;
			}
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			// Needs a Yes confirmation, then stops polling and writes default values for the
			// meter's type: PT 100, CT 1, wiring code 5, display voltage 0 and framing codes 0. It
			// then sets the RTU control to one stop bit and parity 0 and reconnects.
			string strTitle = TextHelper.GetString("Title.ConfirmDialog");
			string strInfo = TextHelper.GetString("Label.ReloadDefaultMsg");

			DialogResult result = MessageBox.Show(this, strInfo, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (result != DialogResult.Yes)
			{
				return;
			}

			IsDisconnect = true;
			changePMInfo(false);
			SetMeterConnState(MeterConnectState.SUCCESS, "Label.ReloadDefault", string.Empty);

            updateTimer.Stop();
            ClearPM36Value();

			#region Modbus Write command

			if (Is_old_PM213x_Device)
            {
                // Old devices take all five registers at once. By Modify's mapping, 1 is the code
                // for 19200 baud and 0 the code for one stop bit; 500 is the silence interval,
                // followed by PT 100 and CT 1. The control is then set to match.
                ushort[] values = new ushort[5] { 1, 0, 500, 100, 1 };
                mArgs.funcNo = 16;
                mArgs.startAddress = 0x1000;
                mArgs.length = 5;
                try
                {
                    pmmsClient.RTU_Write(mArgs, values);

                    //change rtuConfigControl to default settings(including CT and PT)
                    rtuConfigControl1.BaudRate = 19200;
                    rtuConfigControl1.StopBit = 1;
                    rtuConfigControl1.Parity = 0;
                    rtuConfigControl1.PTRatio = 100;
                    rtuConfigControl1.CTRatio = 1;
                    // The reconnect sits inside the same try, so it is skipped if the write
                    // throws.
                    buttonDisconnect.PerformClick();
                    Thread.Sleep(100);
                    buttonConnect.PerformClick();
                }
                catch { }
            }
            else
            {
                // value holds two registers, but the per-channel path fills only value[0] and sets
                // length 1.
                ushort[] value = new ushort[2];
                //PM-4324 Split Core (start)
                if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
                {
                    value[0] = 100;
                    mArgs.funcNo = 16;
                    if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 1)                                    
                    {
                        //PT register address of CH5~CH8.
                        mArgs.startAddress = (ushort)Convert.ToInt32("101A", 16);
                    }
                    else
                    {
                        mArgs.startAddress = (ushort)Convert.ToInt32("1000", 16);
                    }

                    mArgs.length = 1;
                    try
                    {
                        pmmsClient.RTU_Write(mArgs, value);
                        // The TCP control's ratio is updated only when the write returns without
                        // throwing.
                        mtcpConfigControl1.PTRatio = 100;
                    }
                    catch { }

                    value[0] = 1;
                    // The CT reset reuses funcNo and length from the PT write and changes only the
                    // address; for example, channel index 2 gives 0x1001 + 2 = 0x1003.
                    mArgs.startAddress = (ushort)(Convert.ToInt32("1001", 16) + this.ChannelSelectIndex);
                    try
                    {
                        pmmsClient.RTU_Write(mArgs, value);
                        mtcpConfigControl1.CTRatio = 1;
                    }
                    catch { }
                }
                else
                {
                    value[0] = 100;
                    value[1] = 1;
                    mArgs.funcNo = 16;
                    mArgs.startAddress = 0x1003;
                    mArgs.length = 2;
                    try
                    {
                        pmmsClient.RTU_Write(mArgs, value);
                        mtcpConfigControl1.PTRatio = 100;
                        mtcpConfigControl1.CTRatio = 1;
                    }
                    catch { }
                }
                //PM-4324 Split Core (end)
                if (strMeterType == "PM-3033" 
                    || strMeterType == "PM-3033-Log" 
                    || strMeterType == "PM-3133" 
                    || strMeterType == "PM-3133-Log" 
                    || strMeterType == "I-8033W-PM" 
                    || strMeterType == "PM-2133D" 
                    || strMeterType == "PM-3133i"
                    || strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A"
                    || strMeterType == "PM-5133")
                {
                    value = new ushort[1];
                    // 5 is the code that Modify's mapping gives to 3P4W-3CT.
                    value[0] = 5;
                    mArgs.funcNo = 16;

                    if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 1)
                    {
                        mArgs.startAddress = (ushort)Convert.ToInt32("101B", 16);
                    }
                    else
                    {
                        mArgs.startAddress = (ushort)Convert.ToInt32("100A", 16);
                    }
                    mArgs.length = 1;
                    try
                    {
                        pmmsClient.RTU_Write(mArgs, value);
                    }
                    catch { }

                    // The display voltage returns to 0 when the firmware is at least 1.03 over RTU
                    // or 1.00 over TCP, and at any version for the per-channel types. The
                    // addresses follow the same bank rule as in Modify.
                    if ((CommInterface == CommInterfaceType.Modbus_RTU && fwVerNum >= 1.03f ) 
                        || (CommInterface == CommInterfaceType.Modbus_TCP && fwVerNum >= 1.000f) || (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A"))
                    {
                        value = new ushort[1];
                        value[0] = 0;
                        mArgs.funcNo = 16;
                        mArgs.length = 1;
                        if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 1) 
                        {
                            mArgs.startAddress = (ushort)Convert.ToInt32("101C", 16);
                        }
                        else if (strMeterType == "PM-4324A" && this.ChannelSelectIndex / 4 == 0) 
                        {
                            mArgs.startAddress = (ushort)Convert.ToInt32("1019", 16);
                        }
                        else if (strMeterType == "PM-4324" || strMeterType == "PM-4312")
                        {
                            mArgs.startAddress = (ushort)Convert.ToInt32("1019", 16);
                        }
                        else
                        {
                            mArgs.startAddress = (ushort)Convert.ToInt32("1012", 16);
                        }
                        try
                        {
                            pmmsClient.RTU_Write(mArgs, value);
                        }
                        catch { }

                    }
                }

                //for parity & stop bit
                if (CommInterface == CommInterfaceType.Modbus_RTU)
                {
                    // The same precedence as in Modify applies: the first five types need control
                    // firmware 1.04 or later, and the last three qualify at any version.
                    if ((strMeterType == "PM-3133" 
                        || strMeterType == "PM-3133-Log" 
                        || strMeterType == "PM-3033" 
                        || strMeterType == "PM-3033-Log"
                        || strMeterType == "PM-5133")
                        && Convert.ToSingle(this.rtuConfigControl1.FirmwareVer) >= Convert.ToSingle("1.04")
                        || (strMeterType == "I-8033W-PM" 
                        || strMeterType == "PM-2133D" 
                        || strMeterType == "PM-3133i"))
                    {
                        value = new ushort[2];
                        mArgs.funcNo = 16;
                        mArgs.length = 2;
                        mArgs.startAddress = 0x1001;
                        value[0] = 0;
                        value[1] = 0;
                        try
                        {
                            pmmsClient.RTU_Write(mArgs, value);
                        }
                        catch { }
                    }
                    else if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
                    {
                        value = new ushort[2];
                        mArgs.funcNo = 16;
                        mArgs.length = 2;
                        mArgs.startAddress = 0x100D;
                        value[0] = 0;
                        value[1] = 0;
                        try
                        {
                            pmmsClient.RTU_Write(mArgs, value);
                        }
                        catch { }
                    }
                }
                // Before the reconnect, the control is set to one stop bit and parity 0, matching
                // the zero codes just written.
                rtuConfigControl1.StopBit = 1;
                rtuConfigControl1.Parity = 0;
                try
                {
                    buttonDisconnect.PerformClick();
                    Thread.Sleep(500);
                    buttonConnect.PerformClick();
                }
                catch
                { }
            }
            #endregion
            // These lines run in both branches after the reconnect, so from here on the saved
            // connect framing is one stop bit and parity 0.
            rtuConfigControl1.ConnectStopBit = 1;
            rtuConfigControl1.ConnectParity = 0;
        }
    }
}
