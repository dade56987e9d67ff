#region -- Using Directives --
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Resources;
using System.Threading;

using PowerMeterUtility.Controls;
#endregion

namespace PowerMeterUtility
{
    /// <summary>
    /// MainForm
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds all controls with layout suspended until every property is set, so containers
        /// arrange their children once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            DataPoint dataPoint1 = new DataPoint(0d, 50d);
            DataPoint dataPoint2 = new DataPoint(0d, 0d);
            Series series2 = new Series();
            DataPoint dataPoint3 = new DataPoint(0d, 0d);
            DataPoint dataPoint4 = new DataPoint(0d, 0d);
            Series series3 = new Series();
            DataPoint dataPoint5 = new DataPoint(0d, 0d);
            DataPoint dataPoint6 = new DataPoint(0d, 0d);
            Series series4 = new Series();
            DataPoint dataPoint7 = new DataPoint(0d, 0d);
            DataPoint dataPoint8 = new DataPoint(0d, 0d);
            Series series5 = new Series();
            DataPoint dataPoint9 = new DataPoint(0d, 0d);
            DataPoint dataPoint10 = new DataPoint(0d, 0d);
            Series series6 = new Series();
            DataPoint dataPoint11 = new DataPoint(0d, 0d);
            DataPoint dataPoint12 = new DataPoint(0d, 0d);
            ChartArea chartArea2 = new ChartArea();
            Series series7 = new Series();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            flowLayoutPanel1 = new FlowLayoutPanel();
            panelConnection = new Panel();
            panelLanguages = new Panel();
            Lang_zh_CN = new RadioButton();
            Lang_zh_TW = new RadioButton();
            Lang_en_US = new RadioButton();
            languagesLabel = new System.Windows.Forms.Label();
            tabControl1 = new TabControl();
            tabPageConnection = new TabPage();
            labelLocalIP = new System.Windows.Forms.Label();
            buttonDisconnect = new Button();
            buttonConnect = new Button();
            comboBoxChannel = new ComboBox();
            buttonModify = new Button();
            labelChannel = new System.Windows.Forms.Label();
            buttonReset = new Button();
            rtuConfigControl1 = new RTUConfigControl();
            mtcpConfigControl1 = new MTCPConfigControl();
            radioButton_tcp = new RadioButton();
            sepLabel = new System.Windows.Forms.Label();
            labelCommInterface = new System.Windows.Forms.Label();
            radioButton_com = new RadioButton();
            tableLayoutPanelStatusBar = new TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            labelStatusbarTitle = new System.Windows.Forms.Label();
            labelConnStatusStr = new System.Windows.Forms.Label();
            sepLabel4 = new System.Windows.Forms.Label();
            labelRtuReadTime = new System.Windows.Forms.Label();
            pictureBoxStatus = new PictureBox();
            labelMessage = new System.Windows.Forms.Label();
            tabControl2 = new TabControl();
            tabPageRealtimeMeasure = new TabPage();
            panelPowerMesurements = new Panel();
            labelCh1 = new System.Windows.Forms.Label();
            labelCh2 = new System.Windows.Forms.Label();
            labelCT1 = new System.Windows.Forms.Label();
            labelCT2 = new System.Windows.Forms.Label();
            gb_dataLog = new GroupBox();
            tBLogRateSec = new TextBox();
            lbLogRateSec = new System.Windows.Forms.Label();
            lbLogRate = new System.Windows.Forms.Label();
            btn_StopLog = new Button();
            btn_StartLog = new Button();
            btn_savePath = new Button();
            tb_logFilePath = new TextBox();
            label_LogPath = new System.Windows.Forms.Label();
            sepLabel3 = new System.Windows.Forms.Label();
            voltageLabel = new System.Windows.Forms.Label();
            pfLabel = new System.Windows.Forms.Label();
            currentLabel = new System.Windows.Forms.Label();
            kwLabel = new System.Windows.Forms.Label();
            kVALabel = new System.Windows.Forms.Label();
            TB_PF_a = new TextBox();
            kvarLabel = new System.Windows.Forms.Label();
            TB_kVA_a = new TextBox();
            TB_PF_b = new TextBox();
            TB_kVA_b = new TextBox();
            TB_kvar_a = new TextBox();
            TB_V_b = new TextBox();
            TB_kvar_b = new TextBox();
            TB_V_a = new TextBox();
            TB_kW_a = new TextBox();
            TB_I_b = new TextBox();
            TB_kW_b = new TextBox();
            TB_I_a = new TextBox();
            panel_grpCh1 = new Panel();
            labelCh4 = new System.Windows.Forms.Label();
            labelCh3 = new System.Windows.Forms.Label();
            TB_V_avg = new TextBox();
            TB_V_c = new TextBox();
            TB_PF_c = new TextBox();
            TB_kVA_c = new TextBox();
            TB_PF_tot = new TextBox();
            TB_kvar_c = new TextBox();
            TB_I_avg = new TextBox();
            TB_I_c = new TextBox();
            TB_kVA_tot = new TextBox();
            TB_kvar_tot = new TextBox();
            TB_kW_c = new TextBox();
            TB_kW_tot = new TextBox();
            labelCT3 = new System.Windows.Forms.Label();
            panel_grpCh4 = new Panel();
            TB_Freq_avg = new TextBox();
            TB_Freq_c = new TextBox();
            panel_grpCh2 = new Panel();
            TB_kWh_tot = new TextBox();
            TB_kWh_c = new TextBox();
            TB_kvarh_tot = new TextBox();
            TB_kvarh_c = new TextBox();
            TB_kVAh_c = new TextBox();
            TB_kVAh_tot = new TextBox();
            panel_grpCh5 = new Panel();
            FreqLabel = new System.Windows.Forms.Label();
            TB_Freq_b = new TextBox();
            TB_Freq_a = new TextBox();
            panel_grpCh3 = new Panel();
            kvahLabel = new System.Windows.Forms.Label();
            TB_kWh_b = new TextBox();
            TB_kVAh_a = new TextBox();
            TB_kWh_a = new TextBox();
            TB_kVAh_b = new TextBox();
            TB_kvarh_b = new TextBox();
            TB_kvarh_a = new TextBox();
            kwhLabel = new System.Windows.Forms.Label();
            kvarhLabel = new System.Windows.Forms.Label();
            panel2 = new Panel();
            btnResetEnergy = new Button();
            tabPageAnalysisInformation = new TabPage();
            groupBoxHarmonic = new GroupBox();
            comboBoxHarmonicUnit2 = new ComboBox();
            buttonSelectModify = new Button();
            textBoxVTHD = new TextBox();
            labelVTHD = new System.Windows.Forms.Label();
            comboBoxSelect = new ComboBox();
            textBoxITHD = new TextBox();
            labelITHD = new System.Windows.Forms.Label();
            labelPhaseSelect = new System.Windows.Forms.Label();
            panelPhaseAngle = new Panel();
            labelPAngleC = new System.Windows.Forms.Label();
            labelPAngleB = new System.Windows.Forms.Label();
            labelPAngleA = new System.Windows.Forms.Label();
            textBoxPAngleC = new TextBox();
            textBoxPAngleB = new TextBox();
            textBoxPAngleA = new TextBox();
            labelIAngleAC = new System.Windows.Forms.Label();
            labelIAngleBC = new System.Windows.Forms.Label();
            labelIAngleAB = new System.Windows.Forms.Label();
            textBoxIAngleAC = new TextBox();
            textBoxIAngleBC = new TextBox();
            textBoxIAngleAB = new TextBox();
            labelVAngleAC = new System.Windows.Forms.Label();
            labelVAngleBC = new System.Windows.Forms.Label();
            labelVAngleAB = new System.Windows.Forms.Label();
            textBoxVAngleAC = new TextBox();
            textBoxVAngleBC = new TextBox();
            textBoxVAngleAB = new TextBox();
            chartAngle = new Chart();
            tabPageDoRelay = new TabPage();
            panelDORelay = new Panel();
            btn_DO2 = new Button();
            btn_PwrOn2 = new Button();
            btn_PwrOn1 = new Button();
            btn_DO1 = new Button();
            textBox_PwrOn2 = new TextBox();
            textBox_PwrOn1 = new TextBox();
            textBox_DO2 = new TextBox();
            textBox_PwrOnValue = new TextBox();
            textBox_DoCh2 = new TextBox();
            textBox_DoCh1 = new TextBox();
            textBox_DoValue = new TextBox();
            textBox_DO1 = new TextBox();
            label11 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            tabPageHarmonics = new TabPage();
            panelHarmonics = new Panel();
            comboBoxHarmonicUnit = new ComboBox();
            labelDistortion = new System.Windows.Forms.Label();
            HarmonicChart = new Chart();
            buttonSelectModify2 = new Button();
            textBoxTHD = new TextBox();
            label14 = new System.Windows.Forms.Label();
            comboBoxIVTHD = new ComboBox();
            comboBoxSelect2 = new ComboBox();
            labelPhaseSelect2 = new System.Windows.Forms.Label();
            tabPageVoltageDipSwell = new TabPage();
            panel9 = new Panel();
            groupBoxDip = new GroupBox();
            labelDipC_AccumValue = new System.Windows.Forms.Label();
            labelDipB_nowValue = new System.Windows.Forms.Label();
            labelDipB_now = new System.Windows.Forms.Label();
            labelDipA_now = new System.Windows.Forms.Label();
            labelDipC_now = new System.Windows.Forms.Label();
            labelDipA_nowValue = new System.Windows.Forms.Label();
            labelDipC_nowValue = new System.Windows.Forms.Label();
            labelDipA_Accum = new System.Windows.Forms.Label();
            labelDipB_Accum = new System.Windows.Forms.Label();
            labelDipC_Accum = new System.Windows.Forms.Label();
            labelDipA_AccumValue = new System.Windows.Forms.Label();
            labelDipB_AccumValue = new System.Windows.Forms.Label();
            groupBoxSwell = new GroupBox();
            labelSwellB_now = new System.Windows.Forms.Label();
            labelSwellC_nowValue = new System.Windows.Forms.Label();
            labelSwellA_now = new System.Windows.Forms.Label();
            labelSwellB_nowValue = new System.Windows.Forms.Label();
            labelSwellC_now = new System.Windows.Forms.Label();
            labelSwellA_nowValue = new System.Windows.Forms.Label();
            labelSwellA_AccumValue = new System.Windows.Forms.Label();
            labelSwellC_Accum = new System.Windows.Forms.Label();
            labelSwellA_Accum = new System.Windows.Forms.Label();
            labelSwellB_AccumValue = new System.Windows.Forms.Label();
            labelSwellC_AccumValue = new System.Windows.Forms.Label();
            labelSwellB_Accum = new System.Windows.Forms.Label();
            panelDipSwellSet = new Panel();
            buttonVolDipSwellDisable = new Button();
            buttonResetSwellCounts = new Button();
            buttonResetDipCounts = new Button();
            buttonModifyVoltageDipSwell = new Button();
            label7 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            textBoxBaseVoltageDipSwell = new TextBox();
            textBoxVoltageSwellLimit = new TextBox();
            textBoxVoltageDipLimit = new TextBox();
            labelBaseVoltageDipSwell = new System.Windows.Forms.Label();
            labelVoltageSwellOVLimit = new System.Windows.Forms.Label();
            labelVoltageDipLimit = new System.Windows.Forms.Label();
            tabPageDatalog = new TabPage();
            panelDatalog = new Panel();
            btn_ResetDL = new Button();
            Message_groupBox = new GroupBox();
            Records_Label = new System.Windows.Forms.Label();
            Records = new System.Windows.Forms.Label();
            Logger_Status_Label = new System.Windows.Forms.Label();
            Logger_Status = new System.Windows.Forms.Label();
            Operation_Model_groupBox = new GroupBox();
            Interval_radioButton = new RadioButton();
            Stop_radioButton = new RadioButton();
            Run_radioButton = new RadioButton();
            PeriodEndTime = new DateTimePicker();
            PeriodStartTime = new DateTimePicker();
            PeriodEndDate = new DateTimePicker();
            Period_End_Time_Label = new System.Windows.Forms.Label();
            Period_Start_Time_Label = new System.Windows.Forms.Label();
            PeriodStartDate = new DateTimePicker();
            Parameter_groupBox = new GroupBox();
            Sync_checkBox = new CheckBox();
            Other_Parameters_Label = new System.Windows.Forms.Label();
            RTCTime = new DateTimePicker();
            RTCDate = new DateTimePicker();
            Sampling_Period_Second = new TextBox();
            RTCtime_Label = new System.Windows.Forms.Label();
            Sampling_Period_Minute = new TextBox();
            Sampling_Interval_Label = new System.Windows.Forms.Label();
            Period_Split_Label2 = new System.Windows.Forms.Label();
            Sampling_Period_Hour = new TextBox();
            Period_Split_Label1 = new System.Windows.Forms.Label();
            Time_alignment = new CheckBox();
            Loop_recording = new CheckBox();
            Datalogger_Update = new Button();
            Set_Data_groupBox = new GroupBox();
            ID_List_box = new ListBox();
            Remove_button = new Button();
            Add_button = new Button();
            Info_comboBox = new ComboBox();
            Info_Label = new System.Windows.Forms.Label();
            Category_comboBox = new ComboBox();
            Category_Label = new System.Windows.Forms.Label();
            Export = new Button();
            tabPageExpertMode = new TabPage();
            panelExpert3 = new Panel();
            label2 = new System.Windows.Forms.Label();
            btSetSalveTO = new Button();
            btSetSlavePort = new Button();
            tBSlaveTO = new TextBox();
            lbExpTabSlaveTO = new System.Windows.Forms.Label();
            tbSlavePort = new TextBox();
            lbExpTabSlavePort = new System.Windows.Forms.Label();
            panelExpert2 = new Panel();
            cBEnDiagnostic = new CheckBox();
            tBBuildDate = new TextBox();
            lbExpTabBuildDate = new System.Windows.Forms.Label();
            tBSubVer = new TextBox();
            lbExpTabSubVer = new System.Windows.Forms.Label();
            tBLoopVer = new TextBox();
            lbExpTabLoopVer = new System.Windows.Forms.Label();
            btSetFreq = new Button();
            tBDiagMsg = new TextBox();
            btnDefaultFactory = new Button();
            tBReadedFreq = new TextBox();
            comboBoxSetFreq = new ComboBox();
            lbExpTabFreq = new System.Windows.Forms.Label();
            panel1 = new Panel();
            panelExpert1 = new Panel();
            button2 = new Button();
            tabPageRegister = new TabPage();
            label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            HexLabel1 = new System.Windows.Forms.Label();
            HexLabel2 = new System.Windows.Forms.Label();
            HexRadioButton = new RadioButton();
            UnsignedRadioButton = new RadioButton();
            WriteFunctionComboBox = new ComboBox();
            WriteFunctionLabel = new System.Windows.Forms.Label();
            StopPollingButton = new Button();
            StartPollingButton = new Button();
            PollingValueTextBox = new TextBox();
            WriteRegisterButton = new Button();
            WriteValueTextBox = new TextBox();
            WriteValueLabel = new System.Windows.Forms.Label();
            WriteAddressTextBox = new TextBox();
            WriteAddressLabel = new System.Windows.Forms.Label();
            RegisterWriteLabel = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            PollingAddressLabel = new System.Windows.Forms.Label();
            ReadAddressTextBox = new TextBox();
            ReadAddressLabel = new System.Windows.Forms.Label();
            ReadFunctionComboBox = new ComboBox();
            ReadFunctionLabel = new System.Windows.Forms.Label();
            RegisterReadLabel = new System.Windows.Forms.Label();
            TipSupportList = new ToolTip(components);
            button1 = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            flowLayoutPanel1.SuspendLayout();
            panelConnection.SuspendLayout();
            panelLanguages.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageConnection.SuspendLayout();
            tableLayoutPanelStatusBar.SuspendLayout();
            ((ISupportInitialize)pictureBoxStatus).BeginInit();
            tabControl2.SuspendLayout();
            tabPageRealtimeMeasure.SuspendLayout();
            panelPowerMesurements.SuspendLayout();
            gb_dataLog.SuspendLayout();
            panel_grpCh1.SuspendLayout();
            panel_grpCh4.SuspendLayout();
            panel_grpCh2.SuspendLayout();
            panel_grpCh5.SuspendLayout();
            panel_grpCh3.SuspendLayout();
            panel2.SuspendLayout();
            tabPageAnalysisInformation.SuspendLayout();
            groupBoxHarmonic.SuspendLayout();
            panelPhaseAngle.SuspendLayout();
            ((ISupportInitialize)chartAngle).BeginInit();
            tabPageDoRelay.SuspendLayout();
            panelDORelay.SuspendLayout();
            tabPageHarmonics.SuspendLayout();
            panelHarmonics.SuspendLayout();
            ((ISupportInitialize)HarmonicChart).BeginInit();
            tabPageVoltageDipSwell.SuspendLayout();
            panel9.SuspendLayout();
            groupBoxDip.SuspendLayout();
            groupBoxSwell.SuspendLayout();
            panelDipSwellSet.SuspendLayout();
            tabPageDatalog.SuspendLayout();
            panelDatalog.SuspendLayout();
            Message_groupBox.SuspendLayout();
            Operation_Model_groupBox.SuspendLayout();
            Parameter_groupBox.SuspendLayout();
            Set_Data_groupBox.SuspendLayout();
            tabPageExpertMode.SuspendLayout();
            panelExpert3.SuspendLayout();
            panelExpert2.SuspendLayout();
            panel1.SuspendLayout();
            panelExpert1.SuspendLayout();
            tabPageRegister.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BackColor = SystemColors.Control;
            flowLayoutPanel1.Controls.Add(panelConnection);
            flowLayoutPanel1.Controls.Add(tableLayoutPanelStatusBar);
            flowLayoutPanel1.Controls.Add(tabControl2);
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            flowLayoutPanel1.Location = new Point(0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(860, 642);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // panelConnection
            // 
            panelConnection.BackColor = Color.Transparent;
            panelConnection.Controls.Add(panelLanguages);
            panelConnection.Controls.Add(tabControl1);
            panelConnection.Location = new Point(3, 3);
            panelConnection.Margin = new Padding(3, 3, 3, 0);
            panelConnection.Name = "panelConnection";
            panelConnection.Size = new Size(853, 231);
            panelConnection.TabIndex = 79;
            // 
            // panelLanguages
            // 
            panelLanguages.BackColor = Color.Transparent;
            panelLanguages.Controls.Add(Lang_zh_CN);
            panelLanguages.Controls.Add(Lang_zh_TW);
            panelLanguages.Controls.Add(Lang_en_US);
            panelLanguages.Controls.Add(languagesLabel);
            panelLanguages.Location = new Point(654, -4);
            panelLanguages.Name = "panelLanguages";
            panelLanguages.Size = new Size(196, 28);
            panelLanguages.TabIndex = 79;
            // 
            // Lang_zh_CN
            // 
            Lang_zh_CN.Appearance = Appearance.Button;
            Lang_zh_CN.AutoSize = true;
            Lang_zh_CN.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Lang_zh_CN.Location = new Point(161, 3);
            Lang_zh_CN.Margin = new Padding(0);
            Lang_zh_CN.Name = "Lang_zh_CN";
            Lang_zh_CN.Size = new Size(29, 24);
            Lang_zh_CN.TabIndex = 73;
            Lang_zh_CN.Text = "简";
            Lang_zh_CN.TextAlign = ContentAlignment.MiddleCenter;
            Lang_zh_CN.UseVisualStyleBackColor = true;
            Lang_zh_CN.CheckedChanged += Lang_CheckedChanged;
            // 
            // Lang_zh_TW
            // 
            Lang_zh_TW.Appearance = Appearance.Button;
            Lang_zh_TW.AutoSize = true;
            Lang_zh_TW.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Lang_zh_TW.Location = new Point(127, 3);
            Lang_zh_TW.Name = "Lang_zh_TW";
            Lang_zh_TW.Size = new Size(29, 24);
            Lang_zh_TW.TabIndex = 73;
            Lang_zh_TW.Text = "繁";
            Lang_zh_TW.TextAlign = ContentAlignment.MiddleCenter;
            Lang_zh_TW.UseVisualStyleBackColor = true;
            Lang_zh_TW.CheckedChanged += Lang_CheckedChanged;
            // 
            // Lang_en_US
            // 
            Lang_en_US.Appearance = Appearance.Button;
            Lang_en_US.AutoSize = true;
            Lang_en_US.Checked = true;
            Lang_en_US.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Lang_en_US.Location = new Point(91, 3);
            Lang_en_US.Name = "Lang_en_US";
            Lang_en_US.Size = new Size(31, 24);
            Lang_en_US.TabIndex = 73;
            Lang_en_US.TabStop = true;
            Lang_en_US.Text = "En";
            Lang_en_US.TextAlign = ContentAlignment.MiddleCenter;
            Lang_en_US.UseVisualStyleBackColor = true;
            Lang_en_US.CheckedChanged += Lang_CheckedChanged;
            // 
            // languagesLabel
            // 
            languagesLabel.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            languagesLabel.Location = new Point(3, 6);
            languagesLabel.Name = "languagesLabel";
            languagesLabel.Size = new Size(88, 19);
            languagesLabel.TabIndex = 45;
            languagesLabel.Text = "Languages:";
            languagesLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPageConnection);
            tabControl1.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabControl1.Location = new Point(0, 0);
            tabControl1.Margin = new Padding(3, 0, 3, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(853, 229);
            tabControl1.TabIndex = 8;
            // 
            // tabPageConnection
            // 
            tabPageConnection.BackColor = Color.FromArgb(253, 245, 234);
            tabPageConnection.Controls.Add(labelLocalIP);
            tabPageConnection.Controls.Add(buttonDisconnect);
            tabPageConnection.Controls.Add(buttonConnect);
            tabPageConnection.Controls.Add(comboBoxChannel);
            tabPageConnection.Controls.Add(buttonModify);
            tabPageConnection.Controls.Add(labelChannel);
            tabPageConnection.Controls.Add(buttonReset);
            tabPageConnection.Controls.Add(rtuConfigControl1);
            tabPageConnection.Controls.Add(mtcpConfigControl1);
            tabPageConnection.Controls.Add(radioButton_tcp);
            tabPageConnection.Controls.Add(sepLabel);
            tabPageConnection.Controls.Add(labelCommInterface);
            tabPageConnection.Controls.Add(radioButton_com);
            tabPageConnection.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            tabPageConnection.Location = new Point(4, 27);
            tabPageConnection.Name = "tabPageConnection";
            tabPageConnection.Padding = new Padding(3);
            tabPageConnection.Size = new Size(845, 198);
            tabPageConnection.TabIndex = 0;
            tabPageConnection.Text = "Connection Setting";
            // 
            // labelLocalIP
            // 
            labelLocalIP.AutoSize = true;
            labelLocalIP.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelLocalIP.ForeColor = SystemColors.ControlLightLight;
            labelLocalIP.Location = new Point(600, 5);
            labelLocalIP.Name = "labelLocalIP";
            labelLocalIP.Size = new Size(84, 16);
            labelLocalIP.TabIndex = 60;
            labelLocalIP.Text = "labelLocalIP";
            // 
            // buttonDisconnect
            // 
            buttonDisconnect.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonDisconnect.ForeColor = SystemColors.ControlText;
            buttonDisconnect.Location = new Point(750, 21);
            buttonDisconnect.Name = "buttonDisconnect";
            buttonDisconnect.Size = new Size(78, 28);
            buttonDisconnect.TabIndex = 8;
            buttonDisconnect.Text = "Disconnect";
            buttonDisconnect.UseVisualStyleBackColor = true;
            buttonDisconnect.Visible = false;
            buttonDisconnect.Click += new EventHandler(buttonDisconnect_Click);
            // 
            // buttonConnect
            // 
            buttonConnect.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonConnect.Location = new Point(750, 21);
            buttonConnect.Name = "buttonConnect";
            buttonConnect.Size = new Size(78, 28);
            buttonConnect.TabIndex = 5;
            buttonConnect.Text = "Connect";
            buttonConnect.UseVisualStyleBackColor = true;
            buttonConnect.Click += new EventHandler(buttonConnect_Click);
            // 
            // comboBoxChannel
            // 
            comboBoxChannel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            comboBoxChannel.BackColor = SystemColors.Window;
            comboBoxChannel.Font = new Font("Tahoma", 9.75f);
            comboBoxChannel.FormattingEnabled = true;
            comboBoxChannel.Location = new Point(660, 158);
            comboBoxChannel.Name = "comboBoxChannel";
            comboBoxChannel.RightToLeft = RightToLeft.No;
            comboBoxChannel.Size = new Size(50, 24);
            comboBoxChannel.TabIndex = 0;
            comboBoxChannel.Visible = false;
            comboBoxChannel.SelectedIndexChanged += new EventHandler(comboBoxChannel_SelectedIndexChanged);
            comboBoxChannel.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            comboBoxChannel.MouseDown += new MouseEventHandler(comboBox_MouseDown);
            // 
            // buttonModify
            // 
            buttonModify.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonModify.Location = new Point(730, 129);
            buttonModify.Name = "buttonModify";
            buttonModify.Size = new Size(76, 26);
            buttonModify.TabIndex = 6;
            buttonModify.Text = "Modify";
            buttonModify.UseVisualStyleBackColor = true;
            buttonModify.Click += new EventHandler(buttonModify_Click);
            // 
            // labelChannel
            // 
            labelChannel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelChannel.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelChannel.ForeColor = SystemColors.ControlText;
            labelChannel.Location = new Point(559, 159);
            labelChannel.Name = "labelChannel";
            labelChannel.Size = new Size(99, 23);
            labelChannel.TabIndex = 0;
            labelChannel.Text = "Submeter:";
            labelChannel.TextAlign = ContentAlignment.MiddleRight;
            labelChannel.Visible = false;
            // 
            // buttonReset
            // 
            buttonReset.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonReset.Location = new Point(730, 156);
            buttonReset.Name = "buttonReset";
            buttonReset.Size = new Size(76, 26);
            buttonReset.TabIndex = 7;
            buttonReset.Text = "Default";
            buttonReset.UseVisualStyleBackColor = true;
            buttonReset.Click += new EventHandler(buttonReset_Click);
            // 
            // rtuConfigControl1
            // 
            rtuConfigControl1.BackColor = Color.FromArgb(253, 245, 234);
            rtuConfigControl1.BaudRate = 19200;
            rtuConfigControl1.ComPortNum = "COM1";
            rtuConfigControl1.ConnectParity = 0;
            rtuConfigControl1.ConnectStopBit = 1;
            rtuConfigControl1.CTRatio = 1;
            rtuConfigControl1.DisplayVoltage = 0;
            rtuConfigControl1.EnableDisplayPhaseSequence = true;
            rtuConfigControl1.EnableDisplayVoltage = false;
            rtuConfigControl1.FirmwareVer = "";
            rtuConfigControl1.ID = 1;
            rtuConfigControl1.Location = new Point(0, 21);
            rtuConfigControl1.MeterType = "";
            rtuConfigControl1.Name = "rtuConfigControl1";
            rtuConfigControl1.Parity = 0;
            rtuConfigControl1.PhaseSequence = "";
            rtuConfigControl1.PTRatio = 1;
            rtuConfigControl1.Size = new Size(846, 174);
            rtuConfigControl1.StopBit = 1;
            rtuConfigControl1.TabIndex = 2;
            rtuConfigControl1.Timeout = 1000;
            rtuConfigControl1.WiringMode = "";
            rtuConfigControl1.WiringType = "";
            // 
            // mtcpConfigControl1
            // 
            mtcpConfigControl1.Alias = "";
            mtcpConfigControl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mtcpConfigControl1.BackColor = Color.FromArgb(253, 245, 234);
            mtcpConfigControl1.CTRatio = 1;
            mtcpConfigControl1.DisplayVoltage = 0;
            mtcpConfigControl1.EnableDisplayPhaseSequence = true;
            mtcpConfigControl1.EnableDisplayVoltage = false;
            mtcpConfigControl1.FirmwareVer = "";
            mtcpConfigControl1.ID = 1;
            mtcpConfigControl1.Location = new Point(0, 21);
            mtcpConfigControl1.MbIP = "";
            mtcpConfigControl1.MeterType = "";
            mtcpConfigControl1.Name = "mtcpConfigControl1";
            mtcpConfigControl1.PhaseSequence = "";
            mtcpConfigControl1.Port = "502";
            mtcpConfigControl1.PTRatio = 100;
            mtcpConfigControl1.Size = new Size(846, 174);
            mtcpConfigControl1.TabIndex = 59;
            mtcpConfigControl1.Timeout = 1500;
            mtcpConfigControl1.UserIP = "...";
            mtcpConfigControl1.WiringMode = "";
            mtcpConfigControl1.WiringType = "";
            // 
            // radioButton_tcp
            // 
            radioButton_tcp.AutoSize = true;
            radioButton_tcp.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButton_tcp.Location = new Point(448, 1);
            radioButton_tcp.Name = "radioButton_tcp";
            radioButton_tcp.Size = new Size(151, 22);
            radioButton_tcp.TabIndex = 1;
            radioButton_tcp.Text = "Modbus TCP/EIP";
            radioButton_tcp.TextAlign = ContentAlignment.MiddleCenter;
            TipSupportList.SetToolTip(radioButton_tcp, "PM-2133-MTCP、\r\nPM-2134-MTCP、\r\nPM-3112-MTCP、\r\nPM-3114-MTCP、\r\nPM-3033-MTCP、\r\nPM-3133-MTCP、\r\nPM-4324-MTCP");
            radioButton_tcp.UseVisualStyleBackColor = true;
            // 
            // sepLabel
            // 
            sepLabel.BorderStyle = BorderStyle.Fixed3D;
            sepLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            sepLabel.Location = new Point(0, 0);
            sepLabel.Name = "sepLabel";
            sepLabel.Size = new Size(854, 2);
            sepLabel.TabIndex = 13;
            // 
            // labelCommInterface
            // 
            labelCommInterface.AutoSize = true;
            labelCommInterface.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCommInterface.ForeColor = Color.Blue;
            labelCommInterface.Location = new Point(7, 3);
            labelCommInterface.Name = "labelCommInterface";
            labelCommInterface.Size = new Size(183, 18);
            labelCommInterface.TabIndex = 7;
            labelCommInterface.Text = "Power Meter Interface:";
            labelCommInterface.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // radioButton_com
            // 
            radioButton_com.AutoSize = true;
            radioButton_com.Checked = true;
            radioButton_com.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButton_com.Location = new Point(201, 1);
            radioButton_com.Name = "radioButton_com";
            radioButton_com.Size = new Size(118, 22);
            radioButton_com.TabIndex = 0;
            radioButton_com.TabStop = true;
            radioButton_com.Text = "Modbus RTU";
            TipSupportList.SetToolTip(radioButton_com, "PM-2134、\r\nPM-2133、\r\nPM-3112、\r\nPM-3114、\r\nPM-3033、\r\nPM-3133、\r\nPM-4324、\r\nPM-4324A");
            radioButton_com.UseVisualStyleBackColor = true;
            radioButton_com.CheckedChanged += new EventHandler(radioButton_com_CheckedChanged);
            // 
            // tableLayoutPanelStatusBar
            // 
            tableLayoutPanelStatusBar.BackColor = SystemColors.Control;
            tableLayoutPanelStatusBar.ColumnCount = 7;
            tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70f));
            tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32f));
            tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 103f));
            tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 9f));
            tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 468f));
            tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21f));
            tableLayoutPanelStatusBar.Controls.Add(label1, 5, 0);
            tableLayoutPanelStatusBar.Controls.Add(labelStatusbarTitle, 0, 0);
            tableLayoutPanelStatusBar.Controls.Add(labelConnStatusStr, 2, 0);
            tableLayoutPanelStatusBar.Controls.Add(sepLabel4, 3, 0);
            tableLayoutPanelStatusBar.Controls.Add(labelRtuReadTime, 6, 0);
            tableLayoutPanelStatusBar.Controls.Add(pictureBoxStatus, 1, 0);
            tableLayoutPanelStatusBar.Controls.Add(labelMessage, 4, 0);
            tableLayoutPanelStatusBar.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tableLayoutPanelStatusBar.Location = new Point(3, 234);
            tableLayoutPanelStatusBar.Margin = new Padding(3, 0, 5, 0);
            tableLayoutPanelStatusBar.Name = "tableLayoutPanelStatusBar";
            tableLayoutPanelStatusBar.RowCount = 1;
            tableLayoutPanelStatusBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelStatusBar.Size = new Size(853, 33);
            tableLayoutPanelStatusBar.TabIndex = 6;
            // 
            // label1
            // 
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(685, 3);
            label1.Margin = new Padding(3);
            label1.Name = "label1";
            label1.Size = new Size(1, 27);
            label1.TabIndex = 57;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelStatusbarTitle
            // 
            labelStatusbarTitle.Anchor = AnchorStyles.None;
            labelStatusbarTitle.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelStatusbarTitle.Location = new Point(3, 3);
            labelStatusbarTitle.Name = "labelStatusbarTitle";
            labelStatusbarTitle.Size = new Size(64, 27);
            labelStatusbarTitle.TabIndex = 0;
            labelStatusbarTitle.Text = "Status:";
            labelStatusbarTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelConnStatusStr
            // 
            labelConnStatusStr.Anchor = AnchorStyles.Left;
            labelConnStatusStr.AutoSize = true;
            labelConnStatusStr.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelConnStatusStr.Location = new Point(105, 8);
            labelConnStatusStr.Name = "labelConnStatusStr";
            labelConnStatusStr.Size = new Size(95, 16);
            labelConnStatusStr.TabIndex = 2;
            labelConnStatusStr.Text = "Disconnected";
            labelConnStatusStr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // sepLabel4
            // 
            sepLabel4.BorderStyle = BorderStyle.Fixed3D;
            sepLabel4.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            sepLabel4.Location = new Point(208, 3);
            sepLabel4.Margin = new Padding(3);
            sepLabel4.Name = "sepLabel4";
            sepLabel4.Size = new Size(2, 27);
            sepLabel4.TabIndex = 16;
            sepLabel4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelRtuReadTime
            // 
            labelRtuReadTime.Anchor = AnchorStyles.Left;
            labelRtuReadTime.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelRtuReadTime.ForeColor = Color.DimGray;
            labelRtuReadTime.Location = new Point(693, 2);
            labelRtuReadTime.Name = "labelRtuReadTime";
            labelRtuReadTime.Size = new Size(157, 29);
            labelRtuReadTime.TabIndex = 2;
            labelRtuReadTime.Text = "Read: 216 ms";
            labelRtuReadTime.TextAlign = ContentAlignment.MiddleRight;
            labelRtuReadTime.Click += new EventHandler(labelRtuReadTime_Click);
            // 
            // pictureBoxStatus
            // 
            pictureBoxStatus.Anchor = AnchorStyles.None;
            pictureBoxStatus.Image = PowerMeterUtility.Properties.Resources.info;
            pictureBoxStatus.Location = new Point(73, 1);
            pictureBoxStatus.Margin = new Padding(3, 1, 3, 3);
            pictureBoxStatus.Name = "pictureBoxStatus";
            pictureBoxStatus.Size = new Size(26, 28);
            pictureBoxStatus.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxStatus.TabIndex = 1;
            pictureBoxStatus.TabStop = false;
            // 
            // labelMessage
            // 
            labelMessage.Anchor = AnchorStyles.Left;
            labelMessage.AutoSize = true;
            labelMessage.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelMessage.ForeColor = Color.Red;
            labelMessage.Location = new Point(217, 8);
            labelMessage.Name = "labelMessage";
            labelMessage.Size = new Size(24, 16);
            labelMessage.TabIndex = 3;
            labelMessage.Text = "33";
            labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabControl2
            // 
            tabControl2.Alignment = TabAlignment.Bottom;
            tabControl2.Controls.Add(tabPageRealtimeMeasure);
            tabControl2.Controls.Add(tabPageAnalysisInformation);
            tabControl2.Controls.Add(tabPageDoRelay);
            tabControl2.Controls.Add(tabPageHarmonics);
            tabControl2.Controls.Add(tabPageVoltageDipSwell);
            tabControl2.Controls.Add(tabPageDatalog);
            tabControl2.Controls.Add(tabPageExpertMode);
            tabControl2.Controls.Add(tabPageRegister);
            tabControl2.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabControl2.Location = new Point(3, 267);
            tabControl2.Margin = new Padding(3, 0, 3, 3);
            tabControl2.Multiline = true;
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(857, 367);
            tabControl2.TabIndex = 0;
            tabControl2.SelectedIndexChanged += new EventHandler(tabControl2_SelectedIndexChanged);
            // 
            // tabPageRealtimeMeasure
            // 
            tabPageRealtimeMeasure.Controls.Add(panelPowerMesurements);
            tabPageRealtimeMeasure.Controls.Add(panel2);
            tabPageRealtimeMeasure.Location = new Point(4, 4);
            tabPageRealtimeMeasure.Margin = new Padding(3, 0, 3, 3);
            tabPageRealtimeMeasure.Name = "tabPageRealtimeMeasure";
            tabPageRealtimeMeasure.Size = new Size(849, 313);
            tabPageRealtimeMeasure.TabIndex = 1;
            tabPageRealtimeMeasure.Text = "Realtime Measure";
            tabPageRealtimeMeasure.UseVisualStyleBackColor = true;
            // 
            // panelPowerMesurements
            // 
            panelPowerMesurements.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelPowerMesurements.BackColor = SystemColors.ControlLight;
            panelPowerMesurements.Controls.Add(labelCh1);
            panelPowerMesurements.Controls.Add(labelCh2);
            panelPowerMesurements.Controls.Add(labelCT1);
            panelPowerMesurements.Controls.Add(labelCT2);
            panelPowerMesurements.Controls.Add(gb_dataLog);
            panelPowerMesurements.Controls.Add(sepLabel3);
            panelPowerMesurements.Controls.Add(voltageLabel);
            panelPowerMesurements.Controls.Add(pfLabel);
            panelPowerMesurements.Controls.Add(currentLabel);
            panelPowerMesurements.Controls.Add(kwLabel);
            panelPowerMesurements.Controls.Add(kVALabel);
            panelPowerMesurements.Controls.Add(TB_PF_a);
            panelPowerMesurements.Controls.Add(kvarLabel);
            panelPowerMesurements.Controls.Add(TB_kVA_a);
            panelPowerMesurements.Controls.Add(TB_PF_b);
            panelPowerMesurements.Controls.Add(TB_kVA_b);
            panelPowerMesurements.Controls.Add(TB_kvar_a);
            panelPowerMesurements.Controls.Add(TB_V_b);
            panelPowerMesurements.Controls.Add(TB_kvar_b);
            panelPowerMesurements.Controls.Add(TB_V_a);
            panelPowerMesurements.Controls.Add(TB_kW_a);
            panelPowerMesurements.Controls.Add(TB_I_b);
            panelPowerMesurements.Controls.Add(TB_kW_b);
            panelPowerMesurements.Controls.Add(TB_I_a);
            panelPowerMesurements.Controls.Add(panel_grpCh1);
            panelPowerMesurements.Controls.Add(panel_grpCh4);
            panelPowerMesurements.Controls.Add(panel_grpCh2);
            panelPowerMesurements.Controls.Add(panel_grpCh5);
            panelPowerMesurements.Controls.Add(panel_grpCh3);
            panelPowerMesurements.Location = new Point(1, 0);
            panelPowerMesurements.Margin = new Padding(5, 0, 5, 3);
            panelPowerMesurements.Name = "panelPowerMesurements";
            panelPowerMesurements.Padding = new Padding(0, 0, 0, 3);
            panelPowerMesurements.Size = new Size(848, 277);
            panelPowerMesurements.TabIndex = 7;
            // 
            // labelCh1
            // 
            labelCh1.AutoEllipsis = true;
            labelCh1.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCh1.Location = new Point(4, 15);
            labelCh1.Name = "labelCh1";
            labelCh1.Size = new Size(115, 18);
            labelCh1.TabIndex = 55;
            labelCh1.Text = "Channel 1";
            labelCh1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCh2
            // 
            labelCh2.AutoEllipsis = true;
            labelCh2.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCh2.Location = new Point(4, 48);
            labelCh2.Name = "labelCh2";
            labelCh2.Size = new Size(115, 18);
            labelCh2.TabIndex = 54;
            labelCh2.Text = "Channel 2";
            labelCh2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCT1
            // 
            labelCT1.AutoEllipsis = true;
            labelCT1.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCT1.ForeColor = Color.FromArgb(64, 64, 64);
            labelCT1.Location = new Point(3, 30);
            labelCT1.Name = "labelCT1";
            labelCT1.Size = new Size(115, 18);
            labelCT1.TabIndex = 64;
            labelCT1.Text = "(CT-1)";
            labelCT1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCT2
            // 
            labelCT2.AutoEllipsis = true;
            labelCT2.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCT2.ForeColor = Color.FromArgb(64, 64, 64);
            labelCT2.Location = new Point(4, 63);
            labelCT2.Name = "labelCT2";
            labelCT2.Size = new Size(115, 18);
            labelCT2.TabIndex = 65;
            labelCT2.Text = "(CT-2)";
            labelCT2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gb_dataLog
            // 
            gb_dataLog.BackColor = SystemColors.Control;
            gb_dataLog.Controls.Add(tBLogRateSec);
            gb_dataLog.Controls.Add(lbLogRateSec);
            gb_dataLog.Controls.Add(lbLogRate);
            gb_dataLog.Controls.Add(btn_StopLog);
            gb_dataLog.Controls.Add(btn_StartLog);
            gb_dataLog.Controls.Add(btn_savePath);
            gb_dataLog.Controls.Add(tb_logFilePath);
            gb_dataLog.Controls.Add(label_LogPath);
            gb_dataLog.Enabled = false;
            gb_dataLog.Location = new Point(24, 141);
            gb_dataLog.Name = "gb_dataLog";
            gb_dataLog.Size = new Size(313, 125);
            gb_dataLog.TabIndex = 60;
            gb_dataLog.TabStop = false;
            gb_dataLog.Text = "Realtime Log";
            // 
            // tBLogRateSec
            // 
            tBLogRateSec.Location = new Point(39, 88);
            tBLogRateSec.Name = "tBLogRateSec";
            tBLogRateSec.Size = new Size(48, 26);
            tBLogRateSec.TabIndex = 42;
            tBLogRateSec.Text = "1";
            tBLogRateSec.TextAlign = HorizontalAlignment.Right;
            // 
            // lbLogRateSec
            // 
            lbLogRateSec.AutoSize = true;
            lbLogRateSec.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbLogRateSec.Location = new Point(90, 94);
            lbLogRateSec.Name = "lbLogRateSec";
            lbLogRateSec.Size = new Size(30, 14);
            lbLogRateSec.TabIndex = 41;
            lbLogRateSec.Text = "sec.";
            // 
            // lbLogRate
            // 
            lbLogRate.AutoSize = true;
            lbLogRate.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbLogRate.Location = new Point(7, 69);
            lbLogRate.Name = "lbLogRate";
            lbLogRate.Size = new Size(93, 14);
            lbLogRate.TabIndex = 40;
            lbLogRate.Text = "Log Ineterval:";
            // 
            // btn_StopLog
            // 
            btn_StopLog.Enabled = false;
            btn_StopLog.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btn_StopLog.Location = new Point(230, 88);
            btn_StopLog.Name = "btn_StopLog";
            btn_StopLog.Size = new Size(58, 26);
            btn_StopLog.TabIndex = 11;
            btn_StopLog.Text = "Stop";
            btn_StopLog.UseVisualStyleBackColor = true;
            btn_StopLog.Click += new EventHandler(btn_StopLog_Click);
            // 
            // btn_StartLog
            // 
            btn_StartLog.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btn_StartLog.Location = new Point(166, 88);
            btn_StartLog.Name = "btn_StartLog";
            btn_StartLog.Size = new Size(58, 26);
            btn_StartLog.TabIndex = 11;
            btn_StartLog.Text = "Start";
            btn_StartLog.UseVisualStyleBackColor = true;
            btn_StartLog.Click += new EventHandler(btn_StartLog_Click);
            // 
            // btn_savePath
            // 
            btn_savePath.Image = PowerMeterUtility.Properties.Resources.OPENFOLD;
            btn_savePath.Location = new Point(279, 33);
            btn_savePath.Name = "btn_savePath";
            btn_savePath.Size = new Size(26, 26);
            btn_savePath.TabIndex = 39;
            btn_savePath.TextImageRelation = TextImageRelation.ImageBeforeText;
            btn_savePath.UseVisualStyleBackColor = true;
            btn_savePath.Click += new EventHandler(btn_savePath_Click);
            // 
            // tb_logFilePath
            // 
            tb_logFilePath.Location = new Point(48, 33);
            tb_logFilePath.Name = "tb_logFilePath";
            tb_logFilePath.Size = new Size(229, 26);
            tb_logFilePath.TabIndex = 0;
            // 
            // label_LogPath
            // 
            label_LogPath.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label_LogPath.Location = new Point(1, 37);
            label_LogPath.Name = "label_LogPath";
            label_LogPath.Size = new Size(44, 18);
            label_LogPath.TabIndex = 38;
            label_LogPath.Text = "Path:";
            label_LogPath.TextAlign = ContentAlignment.MiddleRight;
            // 
            // sepLabel3
            // 
            sepLabel3.BorderStyle = BorderStyle.Fixed3D;
            sepLabel3.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            sepLabel3.Location = new Point(0, 345);
            sepLabel3.Name = "sepLabel3";
            sepLabel3.Size = new Size(858, 2);
            sepLabel3.TabIndex = 56;
            // 
            // voltageLabel
            // 
            voltageLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            voltageLabel.Location = new Point(128, 0);
            voltageLabel.Name = "voltageLabel";
            voltageLabel.Size = new Size(100, 18);
            voltageLabel.TabIndex = 10;
            voltageLabel.Text = "Voltage";
            voltageLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pfLabel
            // 
            pfLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            pfLabel.Location = new Point(682, 0);
            pfLabel.Name = "pfLabel";
            pfLabel.Size = new Size(100, 18);
            pfLabel.TabIndex = 11;
            pfLabel.Text = "PF";
            pfLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // currentLabel
            // 
            currentLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            currentLabel.Location = new Point(240, 0);
            currentLabel.Name = "currentLabel";
            currentLabel.Size = new Size(100, 18);
            currentLabel.TabIndex = 12;
            currentLabel.Text = "Current";
            currentLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // kwLabel
            // 
            kwLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            kwLabel.Location = new Point(351, 0);
            kwLabel.Name = "kwLabel";
            kwLabel.Size = new Size(100, 18);
            kwLabel.TabIndex = 7;
            kwLabel.Text = "kW";
            kwLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // kVALabel
            // 
            kVALabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            kVALabel.Location = new Point(572, 0);
            kVALabel.Name = "kVALabel";
            kVALabel.Size = new Size(100, 18);
            kVALabel.TabIndex = 8;
            kVALabel.Text = "kVA";
            kVALabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TB_PF_a
            // 
            TB_PF_a.BackColor = Color.OldLace;
            TB_PF_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_PF_a.Location = new Point(679, 18);
            TB_PF_a.Name = "TB_PF_a";
            TB_PF_a.ReadOnly = true;
            TB_PF_a.Size = new Size(107, 26);
            TB_PF_a.TabIndex = 28;
            TB_PF_a.TabStop = false;
            TB_PF_a.TextAlign = HorizontalAlignment.Center;
            // 
            // kvarLabel
            // 
            kvarLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            kvarLabel.Location = new Point(462, 0);
            kvarLabel.Name = "kvarLabel";
            kvarLabel.Size = new Size(100, 18);
            kvarLabel.TabIndex = 9;
            kvarLabel.Text = "kvar";
            kvarLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TB_kVA_a
            // 
            TB_kVA_a.BackColor = Color.OldLace;
            TB_kVA_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVA_a.Location = new Point(569, 18);
            TB_kVA_a.Name = "TB_kVA_a";
            TB_kVA_a.ReadOnly = true;
            TB_kVA_a.Size = new Size(107, 26);
            TB_kVA_a.TabIndex = 29;
            TB_kVA_a.TabStop = false;
            TB_kVA_a.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_PF_b
            // 
            TB_PF_b.BackColor = Color.AliceBlue;
            TB_PF_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_PF_b.Location = new Point(679, 46);
            TB_PF_b.Name = "TB_PF_b";
            TB_PF_b.ReadOnly = true;
            TB_PF_b.Size = new Size(107, 26);
            TB_PF_b.TabIndex = 30;
            TB_PF_b.TabStop = false;
            TB_PF_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kVA_b
            // 
            TB_kVA_b.BackColor = Color.AliceBlue;
            TB_kVA_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVA_b.Location = new Point(569, 46);
            TB_kVA_b.Name = "TB_kVA_b";
            TB_kVA_b.ReadOnly = true;
            TB_kVA_b.Size = new Size(107, 26);
            TB_kVA_b.TabIndex = 26;
            TB_kVA_b.TabStop = false;
            TB_kVA_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvar_a
            // 
            TB_kvar_a.BackColor = Color.OldLace;
            TB_kvar_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvar_a.Location = new Point(459, 18);
            TB_kvar_a.Name = "TB_kvar_a";
            TB_kvar_a.ReadOnly = true;
            TB_kvar_a.Size = new Size(107, 26);
            TB_kvar_a.TabIndex = 35;
            TB_kvar_a.TabStop = false;
            TB_kvar_a.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_V_b
            // 
            TB_V_b.BackColor = Color.AliceBlue;
            TB_V_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_V_b.Location = new Point(125, 47);
            TB_V_b.Name = "TB_V_b";
            TB_V_b.ReadOnly = true;
            TB_V_b.Size = new Size(107, 26);
            TB_V_b.TabIndex = 36;
            TB_V_b.TabStop = false;
            TB_V_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvar_b
            // 
            TB_kvar_b.BackColor = Color.AliceBlue;
            TB_kvar_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvar_b.Location = new Point(459, 46);
            TB_kvar_b.Name = "TB_kvar_b";
            TB_kvar_b.ReadOnly = true;
            TB_kvar_b.Size = new Size(107, 26);
            TB_kvar_b.TabIndex = 32;
            TB_kvar_b.TabStop = false;
            TB_kvar_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_V_a
            // 
            TB_V_a.BackColor = Color.OldLace;
            TB_V_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_V_a.Location = new Point(125, 18);
            TB_V_a.Name = "TB_V_a";
            TB_V_a.ReadOnly = true;
            TB_V_a.Size = new Size(107, 26);
            TB_V_a.TabIndex = 33;
            TB_V_a.TabStop = false;
            TB_V_a.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kW_a
            // 
            TB_kW_a.AcceptsReturn = true;
            TB_kW_a.BackColor = Color.OldLace;
            TB_kW_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kW_a.Location = new Point(348, 18);
            TB_kW_a.Name = "TB_kW_a";
            TB_kW_a.ReadOnly = true;
            TB_kW_a.Size = new Size(107, 26);
            TB_kW_a.TabIndex = 13;
            TB_kW_a.TabStop = false;
            TB_kW_a.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_I_b
            // 
            TB_I_b.BackColor = Color.AliceBlue;
            TB_I_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_I_b.Location = new Point(237, 46);
            TB_I_b.Name = "TB_I_b";
            TB_I_b.ReadOnly = true;
            TB_I_b.Size = new Size(107, 26);
            TB_I_b.TabIndex = 22;
            TB_I_b.TabStop = false;
            TB_I_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kW_b
            // 
            TB_kW_b.BackColor = Color.AliceBlue;
            TB_kW_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kW_b.Location = new Point(348, 46);
            TB_kW_b.Name = "TB_kW_b";
            TB_kW_b.ReadOnly = true;
            TB_kW_b.Size = new Size(107, 26);
            TB_kW_b.TabIndex = 23;
            TB_kW_b.TabStop = false;
            TB_kW_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_I_a
            // 
            TB_I_a.BackColor = Color.OldLace;
            TB_I_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_I_a.Location = new Point(237, 18);
            TB_I_a.Name = "TB_I_a";
            TB_I_a.ReadOnly = true;
            TB_I_a.Size = new Size(107, 26);
            TB_I_a.TabIndex = 19;
            TB_I_a.TabStop = false;
            TB_I_a.TextAlign = HorizontalAlignment.Center;
            // 
            // panel_grpCh1
            // 
            panel_grpCh1.Controls.Add(labelCh4);
            panel_grpCh1.Controls.Add(labelCh3);
            panel_grpCh1.Controls.Add(TB_V_avg);
            panel_grpCh1.Controls.Add(TB_V_c);
            panel_grpCh1.Controls.Add(TB_PF_c);
            panel_grpCh1.Controls.Add(TB_kVA_c);
            panel_grpCh1.Controls.Add(TB_PF_tot);
            panel_grpCh1.Controls.Add(TB_kvar_c);
            panel_grpCh1.Controls.Add(TB_I_avg);
            panel_grpCh1.Controls.Add(TB_I_c);
            panel_grpCh1.Controls.Add(TB_kVA_tot);
            panel_grpCh1.Controls.Add(TB_kvar_tot);
            panel_grpCh1.Controls.Add(TB_kW_c);
            panel_grpCh1.Controls.Add(TB_kW_tot);
            panel_grpCh1.Controls.Add(labelCT3);
            panel_grpCh1.Location = new Point(0, 71);
            panel_grpCh1.Name = "panel_grpCh1";
            panel_grpCh1.Size = new Size(791, 67);
            panel_grpCh1.TabIndex = 57;
            // 
            // labelCh4
            // 
            labelCh4.AutoEllipsis = true;
            labelCh4.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCh4.Location = new Point(-2, 39);
            labelCh4.Name = "labelCh4";
            labelCh4.Size = new Size(127, 18);
            labelCh4.TabIndex = 52;
            labelCh4.Text = "Channel 4";
            labelCh4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCh3
            // 
            labelCh3.AutoEllipsis = true;
            labelCh3.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCh3.Location = new Point(4, 8);
            labelCh3.Name = "labelCh3";
            labelCh3.Size = new Size(115, 18);
            labelCh3.TabIndex = 53;
            labelCh3.Text = "Channel 3";
            labelCh3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TB_V_avg
            // 
            TB_V_avg.BackColor = Color.White;
            TB_V_avg.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_V_avg.Location = new Point(125, 33);
            TB_V_avg.Name = "TB_V_avg";
            TB_V_avg.ReadOnly = true;
            TB_V_avg.Size = new Size(107, 26);
            TB_V_avg.TabIndex = 25;
            TB_V_avg.TabStop = false;
            TB_V_avg.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_V_c
            // 
            TB_V_c.BackColor = Color.Honeydew;
            TB_V_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_V_c.Location = new Point(125, 4);
            TB_V_c.Name = "TB_V_c";
            TB_V_c.ReadOnly = true;
            TB_V_c.Size = new Size(107, 26);
            TB_V_c.TabIndex = 27;
            TB_V_c.TabStop = false;
            TB_V_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_PF_c
            // 
            TB_PF_c.BackColor = Color.Honeydew;
            TB_PF_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_PF_c.Location = new Point(679, 4);
            TB_PF_c.Name = "TB_PF_c";
            TB_PF_c.ReadOnly = true;
            TB_PF_c.Size = new Size(107, 26);
            TB_PF_c.TabIndex = 34;
            TB_PF_c.TabStop = false;
            TB_PF_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kVA_c
            // 
            TB_kVA_c.BackColor = Color.Honeydew;
            TB_kVA_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVA_c.Location = new Point(569, 4);
            TB_kVA_c.Name = "TB_kVA_c";
            TB_kVA_c.ReadOnly = true;
            TB_kVA_c.Size = new Size(107, 26);
            TB_kVA_c.TabIndex = 31;
            TB_kVA_c.TabStop = false;
            TB_kVA_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_PF_tot
            // 
            TB_PF_tot.BackColor = Color.White;
            TB_PF_tot.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_PF_tot.Location = new Point(679, 32);
            TB_PF_tot.Name = "TB_PF_tot";
            TB_PF_tot.ReadOnly = true;
            TB_PF_tot.Size = new Size(107, 26);
            TB_PF_tot.TabIndex = 16;
            TB_PF_tot.TabStop = false;
            TB_PF_tot.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvar_c
            // 
            TB_kvar_c.BackColor = Color.Honeydew;
            TB_kvar_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvar_c.Location = new Point(459, 4);
            TB_kvar_c.Name = "TB_kvar_c";
            TB_kvar_c.ReadOnly = true;
            TB_kvar_c.Size = new Size(107, 26);
            TB_kvar_c.TabIndex = 17;
            TB_kvar_c.TabStop = false;
            TB_kvar_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_I_avg
            // 
            TB_I_avg.BackColor = Color.White;
            TB_I_avg.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_I_avg.Location = new Point(237, 32);
            TB_I_avg.Name = "TB_I_avg";
            TB_I_avg.ReadOnly = true;
            TB_I_avg.Size = new Size(107, 26);
            TB_I_avg.TabIndex = 18;
            TB_I_avg.TabStop = false;
            TB_I_avg.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_I_c
            // 
            TB_I_c.BackColor = Color.Honeydew;
            TB_I_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_I_c.Location = new Point(237, 4);
            TB_I_c.Name = "TB_I_c";
            TB_I_c.ReadOnly = true;
            TB_I_c.Size = new Size(107, 26);
            TB_I_c.TabIndex = 14;
            TB_I_c.TabStop = false;
            TB_I_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kVA_tot
            // 
            TB_kVA_tot.BackColor = Color.White;
            TB_kVA_tot.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVA_tot.Location = new Point(569, 32);
            TB_kVA_tot.Name = "TB_kVA_tot";
            TB_kVA_tot.ReadOnly = true;
            TB_kVA_tot.Size = new Size(107, 26);
            TB_kVA_tot.TabIndex = 15;
            TB_kVA_tot.TabStop = false;
            TB_kVA_tot.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvar_tot
            // 
            TB_kvar_tot.BackColor = Color.White;
            TB_kvar_tot.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvar_tot.Location = new Point(459, 32);
            TB_kvar_tot.Name = "TB_kvar_tot";
            TB_kvar_tot.ReadOnly = true;
            TB_kvar_tot.Size = new Size(107, 26);
            TB_kvar_tot.TabIndex = 24;
            TB_kvar_tot.TabStop = false;
            TB_kvar_tot.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kW_c
            // 
            TB_kW_c.BackColor = Color.Honeydew;
            TB_kW_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kW_c.Location = new Point(348, 4);
            TB_kW_c.Name = "TB_kW_c";
            TB_kW_c.ReadOnly = true;
            TB_kW_c.Size = new Size(107, 26);
            TB_kW_c.TabIndex = 20;
            TB_kW_c.TabStop = false;
            TB_kW_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kW_tot
            // 
            TB_kW_tot.BackColor = Color.White;
            TB_kW_tot.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kW_tot.Location = new Point(348, 32);
            TB_kW_tot.Name = "TB_kW_tot";
            TB_kW_tot.ReadOnly = true;
            TB_kW_tot.Size = new Size(107, 26);
            TB_kW_tot.TabIndex = 21;
            TB_kW_tot.TabStop = false;
            TB_kW_tot.TextAlign = HorizontalAlignment.Center;
            // 
            // labelCT3
            // 
            labelCT3.AutoEllipsis = true;
            labelCT3.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCT3.ForeColor = Color.FromArgb(64, 64, 64);
            labelCT3.Location = new Point(4, 24);
            labelCT3.Name = "labelCT3";
            labelCT3.Size = new Size(115, 18);
            labelCT3.TabIndex = 66;
            labelCT3.Text = "(CT-3)";
            labelCT3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_grpCh4
            // 
            panel_grpCh4.Controls.Add(TB_Freq_avg);
            panel_grpCh4.Controls.Add(TB_Freq_c);
            panel_grpCh4.Location = new Point(677, 211);
            panel_grpCh4.Name = "panel_grpCh4";
            panel_grpCh4.Size = new Size(112, 60);
            panel_grpCh4.TabIndex = 63;
            // 
            // TB_Freq_avg
            // 
            TB_Freq_avg.BackColor = Color.White;
            TB_Freq_avg.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_Freq_avg.Location = new Point(3, 30);
            TB_Freq_avg.Name = "TB_Freq_avg";
            TB_Freq_avg.ReadOnly = true;
            TB_Freq_avg.Size = new Size(107, 26);
            TB_Freq_avg.TabIndex = 48;
            TB_Freq_avg.TabStop = false;
            TB_Freq_avg.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_Freq_c
            // 
            TB_Freq_c.BackColor = Color.Honeydew;
            TB_Freq_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_Freq_c.Location = new Point(3, 2);
            TB_Freq_c.Name = "TB_Freq_c";
            TB_Freq_c.ReadOnly = true;
            TB_Freq_c.Size = new Size(107, 26);
            TB_Freq_c.TabIndex = 47;
            TB_Freq_c.TabStop = false;
            TB_Freq_c.TextAlign = HorizontalAlignment.Center;
            // 
            // panel_grpCh2
            // 
            panel_grpCh2.Controls.Add(TB_kWh_tot);
            panel_grpCh2.Controls.Add(TB_kWh_c);
            panel_grpCh2.Controls.Add(TB_kvarh_tot);
            panel_grpCh2.Controls.Add(TB_kvarh_c);
            panel_grpCh2.Controls.Add(TB_kVAh_c);
            panel_grpCh2.Controls.Add(TB_kVAh_tot);
            panel_grpCh2.Location = new Point(345, 212);
            panel_grpCh2.Name = "panel_grpCh2";
            panel_grpCh2.Size = new Size(334, 60);
            panel_grpCh2.TabIndex = 58;
            // 
            // TB_kWh_tot
            // 
            TB_kWh_tot.BackColor = Color.White;
            TB_kWh_tot.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kWh_tot.Location = new Point(3, 30);
            TB_kWh_tot.Name = "TB_kWh_tot";
            TB_kWh_tot.ReadOnly = true;
            TB_kWh_tot.Size = new Size(107, 26);
            TB_kWh_tot.TabIndex = 48;
            TB_kWh_tot.TabStop = false;
            TB_kWh_tot.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kWh_c
            // 
            TB_kWh_c.BackColor = Color.Honeydew;
            TB_kWh_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kWh_c.Location = new Point(3, 2);
            TB_kWh_c.Name = "TB_kWh_c";
            TB_kWh_c.ReadOnly = true;
            TB_kWh_c.Size = new Size(107, 26);
            TB_kWh_c.TabIndex = 47;
            TB_kWh_c.TabStop = false;
            TB_kWh_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvarh_tot
            // 
            TB_kvarh_tot.BackColor = Color.White;
            TB_kvarh_tot.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvarh_tot.Location = new Point(114, 30);
            TB_kvarh_tot.Name = "TB_kvarh_tot";
            TB_kvarh_tot.ReadOnly = true;
            TB_kvarh_tot.Size = new Size(107, 26);
            TB_kvarh_tot.TabIndex = 49;
            TB_kvarh_tot.TabStop = false;
            TB_kvarh_tot.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvarh_c
            // 
            TB_kvarh_c.BackColor = Color.Honeydew;
            TB_kvarh_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvarh_c.Location = new Point(114, 2);
            TB_kvarh_c.Name = "TB_kvarh_c";
            TB_kvarh_c.ReadOnly = true;
            TB_kvarh_c.Size = new Size(107, 26);
            TB_kvarh_c.TabIndex = 41;
            TB_kvarh_c.TabStop = false;
            TB_kvarh_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kVAh_c
            // 
            TB_kVAh_c.BackColor = Color.Honeydew;
            TB_kVAh_c.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVAh_c.Location = new Point(224, 2);
            TB_kVAh_c.Name = "TB_kVAh_c";
            TB_kVAh_c.ReadOnly = true;
            TB_kVAh_c.Size = new Size(107, 26);
            TB_kVAh_c.TabIndex = 40;
            TB_kVAh_c.TabStop = false;
            TB_kVAh_c.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kVAh_tot
            // 
            TB_kVAh_tot.BackColor = Color.White;
            TB_kVAh_tot.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVAh_tot.Location = new Point(224, 30);
            TB_kVAh_tot.Name = "TB_kVAh_tot";
            TB_kVAh_tot.ReadOnly = true;
            TB_kVAh_tot.Size = new Size(107, 26);
            TB_kVAh_tot.TabIndex = 44;
            TB_kVAh_tot.TabStop = false;
            TB_kVAh_tot.TextAlign = HorizontalAlignment.Center;
            // 
            // panel_grpCh5
            // 
            panel_grpCh5.Controls.Add(FreqLabel);
            panel_grpCh5.Controls.Add(TB_Freq_b);
            panel_grpCh5.Controls.Add(TB_Freq_a);
            panel_grpCh5.Location = new Point(676, 138);
            panel_grpCh5.Name = "panel_grpCh5";
            panel_grpCh5.Size = new Size(113, 86);
            panel_grpCh5.TabIndex = 61;
            // 
            // FreqLabel
            // 
            FreqLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            FreqLabel.Location = new Point(5, 2);
            FreqLabel.Name = "FreqLabel";
            FreqLabel.Size = new Size(100, 18);
            FreqLabel.TabIndex = 38;
            FreqLabel.Text = "Frequency";
            FreqLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TB_Freq_b
            // 
            TB_Freq_b.BackColor = Color.AliceBlue;
            TB_Freq_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_Freq_b.Location = new Point(3, 47);
            TB_Freq_b.Name = "TB_Freq_b";
            TB_Freq_b.ReadOnly = true;
            TB_Freq_b.Size = new Size(107, 26);
            TB_Freq_b.TabIndex = 46;
            TB_Freq_b.TabStop = false;
            TB_Freq_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_Freq_a
            // 
            TB_Freq_a.BackColor = Color.OldLace;
            TB_Freq_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_Freq_a.Location = new Point(3, 20);
            TB_Freq_a.Name = "TB_Freq_a";
            TB_Freq_a.ReadOnly = true;
            TB_Freq_a.Size = new Size(107, 26);
            TB_Freq_a.TabIndex = 50;
            TB_Freq_a.TabStop = false;
            TB_Freq_a.TextAlign = HorizontalAlignment.Center;
            // 
            // panel_grpCh3
            // 
            panel_grpCh3.Controls.Add(kvahLabel);
            panel_grpCh3.Controls.Add(TB_kWh_b);
            panel_grpCh3.Controls.Add(TB_kVAh_a);
            panel_grpCh3.Controls.Add(TB_kWh_a);
            panel_grpCh3.Controls.Add(TB_kVAh_b);
            panel_grpCh3.Controls.Add(TB_kvarh_b);
            panel_grpCh3.Controls.Add(TB_kvarh_a);
            panel_grpCh3.Controls.Add(kwhLabel);
            panel_grpCh3.Controls.Add(kvarhLabel);
            panel_grpCh3.Location = new Point(345, 138);
            panel_grpCh3.Name = "panel_grpCh3";
            panel_grpCh3.Size = new Size(334, 79);
            panel_grpCh3.TabIndex = 59;
            // 
            // kvahLabel
            // 
            kvahLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            kvahLabel.Location = new Point(226, 2);
            kvahLabel.Name = "kvahLabel";
            kvahLabel.Size = new Size(100, 18);
            kvahLabel.TabIndex = 39;
            kvahLabel.Text = "kVAh";
            kvahLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TB_kWh_b
            // 
            TB_kWh_b.BackColor = Color.AliceBlue;
            TB_kWh_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kWh_b.Location = new Point(3, 47);
            TB_kWh_b.Name = "TB_kWh_b";
            TB_kWh_b.ReadOnly = true;
            TB_kWh_b.Size = new Size(107, 26);
            TB_kWh_b.TabIndex = 46;
            TB_kWh_b.TabStop = false;
            TB_kWh_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kVAh_a
            // 
            TB_kVAh_a.BackColor = Color.OldLace;
            TB_kVAh_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVAh_a.Location = new Point(224, 20);
            TB_kVAh_a.Name = "TB_kVAh_a";
            TB_kVAh_a.ReadOnly = true;
            TB_kVAh_a.Size = new Size(107, 26);
            TB_kVAh_a.TabIndex = 51;
            TB_kVAh_a.TabStop = false;
            TB_kVAh_a.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kWh_a
            // 
            TB_kWh_a.BackColor = Color.OldLace;
            TB_kWh_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kWh_a.Location = new Point(3, 20);
            TB_kWh_a.Name = "TB_kWh_a";
            TB_kWh_a.ReadOnly = true;
            TB_kWh_a.Size = new Size(107, 26);
            TB_kWh_a.TabIndex = 50;
            TB_kWh_a.TabStop = false;
            TB_kWh_a.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kVAh_b
            // 
            TB_kVAh_b.BackColor = Color.AliceBlue;
            TB_kVAh_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kVAh_b.Location = new Point(224, 47);
            TB_kVAh_b.Name = "TB_kVAh_b";
            TB_kVAh_b.ReadOnly = true;
            TB_kVAh_b.Size = new Size(107, 26);
            TB_kVAh_b.TabIndex = 42;
            TB_kVAh_b.TabStop = false;
            TB_kVAh_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvarh_b
            // 
            TB_kvarh_b.BackColor = Color.AliceBlue;
            TB_kvarh_b.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvarh_b.Location = new Point(114, 47);
            TB_kvarh_b.Name = "TB_kvarh_b";
            TB_kvarh_b.ReadOnly = true;
            TB_kvarh_b.Size = new Size(107, 26);
            TB_kvarh_b.TabIndex = 45;
            TB_kvarh_b.TabStop = false;
            TB_kvarh_b.TextAlign = HorizontalAlignment.Center;
            // 
            // TB_kvarh_a
            // 
            TB_kvarh_a.BackColor = Color.OldLace;
            TB_kvarh_a.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_kvarh_a.Location = new Point(114, 20);
            TB_kvarh_a.Name = "TB_kvarh_a";
            TB_kvarh_a.ReadOnly = true;
            TB_kvarh_a.Size = new Size(107, 26);
            TB_kvarh_a.TabIndex = 43;
            TB_kvarh_a.TabStop = false;
            TB_kvarh_a.TextAlign = HorizontalAlignment.Center;
            // 
            // kwhLabel
            // 
            kwhLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            kwhLabel.Location = new Point(5, 2);
            kwhLabel.Name = "kwhLabel";
            kwhLabel.Size = new Size(100, 18);
            kwhLabel.TabIndex = 38;
            kwhLabel.Text = "kWh";
            kwhLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // kvarhLabel
            // 
            kvarhLabel.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            kvarhLabel.Location = new Point(116, 2);
            kvarhLabel.Name = "kvarhLabel";
            kvarhLabel.Size = new Size(100, 18);
            kvarhLabel.TabIndex = 37;
            kvarhLabel.Text = "kvarh";
            kvarhLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel2.BackColor = SystemColors.ControlLight;
            panel2.Controls.Add(btnResetEnergy);
            panel2.Location = new Point(0, 276);
            panel2.Name = "panel2";
            panel2.Size = new Size(849, 37);
            panel2.TabIndex = 64;
            // 
            // btnResetEnergy
            // 
            btnResetEnergy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnResetEnergy.BackColor = Color.Brown;
            btnResetEnergy.Location = new Point(708, 2);
            btnResetEnergy.Name = "btnResetEnergy";
            btnResetEnergy.Size = new Size(137, 29);
            btnResetEnergy.TabIndex = 59;
            btnResetEnergy.Text = "Reset Energy";
            btnResetEnergy.UseVisualStyleBackColor = true;
            btnResetEnergy.Click += new EventHandler(btnResetEnergy_Click);
            // 
            // tabPageAnalysisInformation
            // 
            tabPageAnalysisInformation.Controls.Add(groupBoxHarmonic);
            tabPageAnalysisInformation.Controls.Add(panelPhaseAngle);
            tabPageAnalysisInformation.Controls.Add(chartAngle);
            tabPageAnalysisInformation.Location = new Point(4, 4);
            tabPageAnalysisInformation.Name = "tabPageAnalysisInformation";
            tabPageAnalysisInformation.Size = new Size(849, 313);
            tabPageAnalysisInformation.TabIndex = 4;
            tabPageAnalysisInformation.Text = "Analysis Info.";
            tabPageAnalysisInformation.UseVisualStyleBackColor = true;
            // 
            // groupBoxHarmonic
            // 
            groupBoxHarmonic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxHarmonic.BackColor = Color.Gainsboro;
            groupBoxHarmonic.Controls.Add(comboBoxHarmonicUnit2);
            groupBoxHarmonic.Controls.Add(buttonSelectModify);
            groupBoxHarmonic.Controls.Add(textBoxVTHD);
            groupBoxHarmonic.Controls.Add(labelVTHD);
            groupBoxHarmonic.Controls.Add(comboBoxSelect);
            groupBoxHarmonic.Controls.Add(textBoxITHD);
            groupBoxHarmonic.Controls.Add(labelITHD);
            groupBoxHarmonic.Controls.Add(labelPhaseSelect);
            groupBoxHarmonic.Location = new Point(606, -2);
            groupBoxHarmonic.Name = "groupBoxHarmonic";
            groupBoxHarmonic.Size = new Size(240, 316);
            groupBoxHarmonic.TabIndex = 0;
            groupBoxHarmonic.TabStop = false;
            groupBoxHarmonic.Text = "Harmonic";
            // 
            // comboBoxHarmonicUnit2
            // 
            comboBoxHarmonicUnit2.Font = new Font("Tahoma", 12f);
            comboBoxHarmonicUnit2.Items.AddRange(new object[] { "Raw", "%" });
            comboBoxHarmonicUnit2.Location = new Point(75, 130);
            comboBoxHarmonicUnit2.Name = "comboBoxHarmonicUnit2";
            comboBoxHarmonicUnit2.Size = new Size(95, 27);
            comboBoxHarmonicUnit2.TabIndex = 21;
            comboBoxHarmonicUnit2.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            comboBoxHarmonicUnit2.MouseDown += new MouseEventHandler(comboBox_MouseDown);
            // 
            // buttonSelectModify
            // 
            buttonSelectModify.Location = new Point(76, 63);
            buttonSelectModify.Name = "buttonSelectModify";
            buttonSelectModify.Size = new Size(97, 28);
            buttonSelectModify.TabIndex = 1;
            buttonSelectModify.Text = "Modify";
            buttonSelectModify.UseVisualStyleBackColor = true;
            buttonSelectModify.Click += new EventHandler(buttonSelectModify_Click);
            // 
            // textBoxVTHD
            // 
            textBoxVTHD.BackColor = Color.White;
            textBoxVTHD.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBoxVTHD.Location = new Point(75, 173);
            textBoxVTHD.Name = "textBoxVTHD";
            textBoxVTHD.ReadOnly = true;
            textBoxVTHD.Size = new Size(95, 26);
            textBoxVTHD.TabIndex = 2;
            textBoxVTHD.TabStop = false;
            textBoxVTHD.TextAlign = HorizontalAlignment.Center;
            // 
            // labelVTHD
            // 
            labelVTHD.AutoSize = true;
            labelVTHD.Location = new Point(12, 176);
            labelVTHD.Name = "labelVTHD";
            labelVTHD.Size = new Size(49, 18);
            labelVTHD.TabIndex = 4;
            labelVTHD.Text = "VTHD";
            labelVTHD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // comboBoxSelect
            // 
            comboBoxSelect.FormattingEnabled = true;
            comboBoxSelect.Items.AddRange(new object[] { "None", "A", "B", "C" });
            comboBoxSelect.Location = new Point(77, 31);
            comboBoxSelect.Name = "comboBoxSelect";
            comboBoxSelect.Size = new Size(96, 26);
            comboBoxSelect.TabIndex = 0;
            comboBoxSelect.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            comboBoxSelect.MouseDown += new MouseEventHandler(comboBox_MouseDown);
            // 
            // textBoxITHD
            // 
            textBoxITHD.BackColor = Color.White;
            textBoxITHD.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBoxITHD.Location = new Point(75, 211);
            textBoxITHD.Name = "textBoxITHD";
            textBoxITHD.ReadOnly = true;
            textBoxITHD.Size = new Size(96, 26);
            textBoxITHD.TabIndex = 3;
            textBoxITHD.TabStop = false;
            textBoxITHD.TextAlign = HorizontalAlignment.Center;
            // 
            // labelITHD
            // 
            labelITHD.AutoSize = true;
            labelITHD.Location = new Point(14, 214);
            labelITHD.Name = "labelITHD";
            labelITHD.Size = new Size(46, 18);
            labelITHD.TabIndex = 20;
            labelITHD.Text = "ITHD";
            // 
            // labelPhaseSelect
            // 
            labelPhaseSelect.AutoSize = true;
            labelPhaseSelect.Location = new Point(9, 37);
            labelPhaseSelect.Name = "labelPhaseSelect";
            labelPhaseSelect.Size = new Size(53, 18);
            labelPhaseSelect.TabIndex = 17;
            labelPhaseSelect.Text = "Phase";
            labelPhaseSelect.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelPhaseAngle
            // 
            panelPhaseAngle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelPhaseAngle.BackColor = SystemColors.ControlLight;
            panelPhaseAngle.Controls.Add(labelPAngleC);
            panelPhaseAngle.Controls.Add(labelPAngleB);
            panelPhaseAngle.Controls.Add(labelPAngleA);
            panelPhaseAngle.Controls.Add(textBoxPAngleC);
            panelPhaseAngle.Controls.Add(textBoxPAngleB);
            panelPhaseAngle.Controls.Add(textBoxPAngleA);
            panelPhaseAngle.Controls.Add(labelIAngleAC);
            panelPhaseAngle.Controls.Add(labelIAngleBC);
            panelPhaseAngle.Controls.Add(labelIAngleAB);
            panelPhaseAngle.Controls.Add(textBoxIAngleAC);
            panelPhaseAngle.Controls.Add(textBoxIAngleBC);
            panelPhaseAngle.Controls.Add(textBoxIAngleAB);
            panelPhaseAngle.Controls.Add(labelVAngleAC);
            panelPhaseAngle.Controls.Add(labelVAngleBC);
            panelPhaseAngle.Controls.Add(labelVAngleAB);
            panelPhaseAngle.Controls.Add(textBoxVAngleAC);
            panelPhaseAngle.Controls.Add(textBoxVAngleBC);
            panelPhaseAngle.Controls.Add(textBoxVAngleAB);
            panelPhaseAngle.Location = new Point(400, 0);
            panelPhaseAngle.Name = "panelPhaseAngle";
            panelPhaseAngle.Size = new Size(205, 314);
            panelPhaseAngle.TabIndex = 0;
            // 
            // labelPAngleC
            // 
            labelPAngleC.AutoSize = true;
            labelPAngleC.Location = new Point(17, 278);
            labelPAngleC.Name = "labelPAngleC";
            labelPAngleC.Size = new Size(70, 18);
            labelPAngleC.TabIndex = 18;
            labelPAngleC.Text = "PAngleC";
            // 
            // labelPAngleB
            // 
            labelPAngleB.AutoSize = true;
            labelPAngleB.Location = new Point(17, 248);
            labelPAngleB.Name = "labelPAngleB";
            labelPAngleB.Size = new Size(70, 18);
            labelPAngleB.TabIndex = 17;
            labelPAngleB.Text = "PAngleB";
            // 
            // labelPAngleA
            // 
            labelPAngleA.AutoSize = true;
            labelPAngleA.Location = new Point(17, 218);
            labelPAngleA.Name = "labelPAngleA";
            labelPAngleA.Size = new Size(70, 18);
            labelPAngleA.TabIndex = 16;
            labelPAngleA.Text = "PAngleA";
            // 
            // textBoxPAngleC
            // 
            textBoxPAngleC.BackColor = Color.Honeydew;
            textBoxPAngleC.Location = new Point(97, 273);
            textBoxPAngleC.Name = "textBoxPAngleC";
            textBoxPAngleC.Size = new Size(100, 26);
            textBoxPAngleC.TabIndex = 15;
            textBoxPAngleC.TabStop = false;
            textBoxPAngleC.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxPAngleB
            // 
            textBoxPAngleB.BackColor = Color.Honeydew;
            textBoxPAngleB.Location = new Point(97, 243);
            textBoxPAngleB.Name = "textBoxPAngleB";
            textBoxPAngleB.Size = new Size(100, 26);
            textBoxPAngleB.TabIndex = 14;
            textBoxPAngleB.TabStop = false;
            textBoxPAngleB.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxPAngleA
            // 
            textBoxPAngleA.BackColor = Color.Honeydew;
            textBoxPAngleA.Location = new Point(97, 213);
            textBoxPAngleA.Name = "textBoxPAngleA";
            textBoxPAngleA.Size = new Size(100, 26);
            textBoxPAngleA.TabIndex = 13;
            textBoxPAngleA.TabStop = false;
            textBoxPAngleA.TextAlign = HorizontalAlignment.Center;
            // 
            // labelIAngleAC
            // 
            labelIAngleAC.AutoSize = true;
            labelIAngleAC.Location = new Point(10, 175);
            labelIAngleAC.Name = "labelIAngleAC";
            labelIAngleAC.Size = new Size(77, 18);
            labelIAngleAC.TabIndex = 12;
            labelIAngleAC.Text = "IAngleAC";
            // 
            // labelIAngleBC
            // 
            labelIAngleBC.AutoSize = true;
            labelIAngleBC.Location = new Point(10, 145);
            labelIAngleBC.Name = "labelIAngleBC";
            labelIAngleBC.Size = new Size(77, 18);
            labelIAngleBC.TabIndex = 11;
            labelIAngleBC.Text = "IAngleBC";
            // 
            // labelIAngleAB
            // 
            labelIAngleAB.AutoSize = true;
            labelIAngleAB.Location = new Point(10, 115);
            labelIAngleAB.Name = "labelIAngleAB";
            labelIAngleAB.Size = new Size(77, 18);
            labelIAngleAB.TabIndex = 10;
            labelIAngleAB.Text = "IAngleAB";
            // 
            // textBoxIAngleAC
            // 
            textBoxIAngleAC.BackColor = Color.AliceBlue;
            textBoxIAngleAC.Location = new Point(97, 170);
            textBoxIAngleAC.Name = "textBoxIAngleAC";
            textBoxIAngleAC.Size = new Size(100, 26);
            textBoxIAngleAC.TabIndex = 9;
            textBoxIAngleAC.TabStop = false;
            textBoxIAngleAC.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxIAngleBC
            // 
            textBoxIAngleBC.BackColor = Color.AliceBlue;
            textBoxIAngleBC.Location = new Point(97, 140);
            textBoxIAngleBC.Name = "textBoxIAngleBC";
            textBoxIAngleBC.Size = new Size(100, 26);
            textBoxIAngleBC.TabIndex = 8;
            textBoxIAngleBC.TabStop = false;
            textBoxIAngleBC.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxIAngleAB
            // 
            textBoxIAngleAB.BackColor = Color.AliceBlue;
            textBoxIAngleAB.Location = new Point(97, 110);
            textBoxIAngleAB.Name = "textBoxIAngleAB";
            textBoxIAngleAB.Size = new Size(100, 26);
            textBoxIAngleAB.TabIndex = 7;
            textBoxIAngleAB.TabStop = false;
            textBoxIAngleAB.TextAlign = HorizontalAlignment.Center;
            // 
            // labelVAngleAC
            // 
            labelVAngleAC.AutoSize = true;
            labelVAngleAC.Location = new Point(10, 70);
            labelVAngleAC.Name = "labelVAngleAC";
            labelVAngleAC.Size = new Size(80, 18);
            labelVAngleAC.TabIndex = 6;
            labelVAngleAC.Text = "VAngleAC";
            // 
            // labelVAngleBC
            // 
            labelVAngleBC.AutoSize = true;
            labelVAngleBC.Location = new Point(10, 40);
            labelVAngleBC.Name = "labelVAngleBC";
            labelVAngleBC.Size = new Size(80, 18);
            labelVAngleBC.TabIndex = 5;
            labelVAngleBC.Text = "VAngleBC";
            // 
            // labelVAngleAB
            // 
            labelVAngleAB.AutoSize = true;
            labelVAngleAB.Location = new Point(10, 10);
            labelVAngleAB.Name = "labelVAngleAB";
            labelVAngleAB.Size = new Size(80, 18);
            labelVAngleAB.TabIndex = 4;
            labelVAngleAB.Text = "VAngleAB";
            // 
            // textBoxVAngleAC
            // 
            textBoxVAngleAC.BackColor = Color.OldLace;
            textBoxVAngleAC.Location = new Point(97, 65);
            textBoxVAngleAC.Name = "textBoxVAngleAC";
            textBoxVAngleAC.Size = new Size(100, 26);
            textBoxVAngleAC.TabIndex = 3;
            textBoxVAngleAC.TabStop = false;
            textBoxVAngleAC.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxVAngleBC
            // 
            textBoxVAngleBC.BackColor = Color.OldLace;
            textBoxVAngleBC.Location = new Point(97, 35);
            textBoxVAngleBC.Name = "textBoxVAngleBC";
            textBoxVAngleBC.Size = new Size(100, 26);
            textBoxVAngleBC.TabIndex = 2;
            textBoxVAngleBC.TabStop = false;
            textBoxVAngleBC.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxVAngleAB
            // 
            textBoxVAngleAB.BackColor = Color.OldLace;
            textBoxVAngleAB.Location = new Point(97, 5);
            textBoxVAngleAB.Name = "textBoxVAngleAB";
            textBoxVAngleAB.Size = new Size(100, 26);
            textBoxVAngleAB.TabIndex = 1;
            textBoxVAngleAB.TabStop = false;
            textBoxVAngleAB.TextAlign = HorizontalAlignment.Center;
            // 
            // chartAngle
            // 
            chartAngle.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.Name = "ChartArea1";
            chartAngle.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            chartAngle.Legends.Add(legend1);
            chartAngle.Location = new Point(10, -2);
            chartAngle.Name = "chartAngle";
            series1.BorderColor = Color.White;
            series1.BorderWidth = 5;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Polar;
            series1.Color = Color.Red;
            series1.Legend = "Legend1";
            series1.Name = "VA";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.YAxisType = AxisType.Secondary;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Polar;
            series2.Legend = "Legend1";
            series2.Name = "VB";
            series2.Points.Add(dataPoint3);
            series2.Points.Add(dataPoint4);
            series2.YAxisType = AxisType.Secondary;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.Polar;
            series3.Legend = "Legend1";
            series3.Name = "VC";
            series3.Points.Add(dataPoint5);
            series3.Points.Add(dataPoint6);
            series3.YAxisType = AxisType.Secondary;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = SeriesChartType.Polar;
            series4.Legend = "Legend1";
            series4.Name = "IA";
            series4.Points.Add(dataPoint7);
            series4.Points.Add(dataPoint8);
            series4.YAxisType = AxisType.Secondary;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = SeriesChartType.Polar;
            series5.Legend = "Legend1";
            series5.Name = "IB";
            series5.Points.Add(dataPoint9);
            series5.Points.Add(dataPoint10);
            series5.YAxisType = AxisType.Secondary;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = SeriesChartType.Polar;
            series6.Legend = "Legend1";
            series6.Name = "IC";
            series6.Points.Add(dataPoint11);
            series6.Points.Add(dataPoint12);
            series6.YAxisType = AxisType.Secondary;
            chartAngle.Series.Add(series1);
            chartAngle.Series.Add(series2);
            chartAngle.Series.Add(series3);
            chartAngle.Series.Add(series4);
            chartAngle.Series.Add(series5);
            chartAngle.Series.Add(series6);
            chartAngle.Size = new Size(412, 309);
            chartAngle.TabIndex = 1;
            chartAngle.Text = "chart1";
            // 
            // tabPageDoRelay
            // 
            tabPageDoRelay.BackColor = SystemColors.ControlLight;
            tabPageDoRelay.Controls.Add(panelDORelay);
            tabPageDoRelay.Location = new Point(4, 4);
            tabPageDoRelay.Name = "tabPageDoRelay";
            tabPageDoRelay.Size = new Size(849, 313);
            tabPageDoRelay.TabIndex = 2;
            tabPageDoRelay.Text = "  DO Output Status ";
            tabPageDoRelay.UseVisualStyleBackColor = true;
            // 
            // panelDORelay
            // 
            panelDORelay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelDORelay.Controls.Add(btn_DO2);
            panelDORelay.Controls.Add(btn_PwrOn2);
            panelDORelay.Controls.Add(btn_PwrOn1);
            panelDORelay.Controls.Add(btn_DO1);
            panelDORelay.Controls.Add(textBox_PwrOn2);
            panelDORelay.Controls.Add(textBox_PwrOn1);
            panelDORelay.Controls.Add(textBox_DO2);
            panelDORelay.Controls.Add(textBox_PwrOnValue);
            panelDORelay.Controls.Add(textBox_DoCh2);
            panelDORelay.Controls.Add(textBox_DoCh1);
            panelDORelay.Controls.Add(textBox_DoValue);
            panelDORelay.Controls.Add(textBox_DO1);
            panelDORelay.Controls.Add(label11);
            panelDORelay.Controls.Add(label9);
            panelDORelay.Controls.Add(label3);
            panelDORelay.Controls.Add(label10);
            panelDORelay.Controls.Add(label8);
            panelDORelay.Controls.Add(label6);
            panelDORelay.Location = new Point(1, 0);
            panelDORelay.Name = "panelDORelay";
            panelDORelay.Size = new Size(848, 314);
            panelDORelay.TabIndex = 23;
            // 
            // btn_DO2
            // 
            btn_DO2.Location = new Point(479, 92);
            btn_DO2.Name = "btn_DO2";
            btn_DO2.Padding = new Padding(5);
            btn_DO2.Size = new Size(107, 34);
            btn_DO2.TabIndex = 22;
            btn_DO2.Text = "OFF";
            btn_DO2.UseVisualStyleBackColor = true;
            btn_DO2.Click += new EventHandler(btn_DO2_Click);
            // 
            // btn_PwrOn2
            // 
            btn_PwrOn2.Location = new Point(477, 197);
            btn_PwrOn2.Name = "btn_PwrOn2";
            btn_PwrOn2.Padding = new Padding(5);
            btn_PwrOn2.Size = new Size(109, 34);
            btn_PwrOn2.TabIndex = 22;
            btn_PwrOn2.Text = "OFF";
            btn_PwrOn2.UseVisualStyleBackColor = true;
            btn_PwrOn2.Click += new EventHandler(btn_PwrOn2_Click);
            // 
            // btn_PwrOn1
            // 
            btn_PwrOn1.Location = new Point(339, 197);
            btn_PwrOn1.Name = "btn_PwrOn1";
            btn_PwrOn1.Padding = new Padding(5);
            btn_PwrOn1.Size = new Size(107, 34);
            btn_PwrOn1.TabIndex = 22;
            btn_PwrOn1.Text = "OFF";
            btn_PwrOn1.UseVisualStyleBackColor = true;
            btn_PwrOn1.Click += new EventHandler(btn_PwrOn1_Click);
            // 
            // btn_DO1
            // 
            btn_DO1.Location = new Point(339, 92);
            btn_DO1.Name = "btn_DO1";
            btn_DO1.Size = new Size(107, 34);
            btn_DO1.TabIndex = 22;
            btn_DO1.Text = "OFF";
            btn_DO1.UseVisualStyleBackColor = true;
            btn_DO1.Click += new EventHandler(btn_DO1_Click);
            // 
            // textBox_PwrOn2
            // 
            textBox_PwrOn2.BackColor = Color.White;
            textBox_PwrOn2.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox_PwrOn2.Location = new Point(479, 165);
            textBox_PwrOn2.Name = "textBox_PwrOn2";
            textBox_PwrOn2.ReadOnly = true;
            textBox_PwrOn2.Size = new Size(107, 26);
            textBox_PwrOn2.TabIndex = 20;
            textBox_PwrOn2.TabStop = false;
            textBox_PwrOn2.Text = "0";
            textBox_PwrOn2.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_PwrOn1
            // 
            textBox_PwrOn1.BackColor = Color.White;
            textBox_PwrOn1.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox_PwrOn1.Location = new Point(339, 165);
            textBox_PwrOn1.Name = "textBox_PwrOn1";
            textBox_PwrOn1.ReadOnly = true;
            textBox_PwrOn1.Size = new Size(107, 26);
            textBox_PwrOn1.TabIndex = 20;
            textBox_PwrOn1.TabStop = false;
            textBox_PwrOn1.Text = "0";
            textBox_PwrOn1.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_DO2
            // 
            textBox_DO2.BackColor = Color.Honeydew;
            textBox_DO2.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox_DO2.Location = new Point(479, 60);
            textBox_DO2.Name = "textBox_DO2";
            textBox_DO2.ReadOnly = true;
            textBox_DO2.Size = new Size(107, 26);
            textBox_DO2.TabIndex = 19;
            textBox_DO2.TabStop = false;
            textBox_DO2.Text = "0";
            textBox_DO2.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_PwrOnValue
            // 
            textBox_PwrOnValue.BackColor = Color.Lavender;
            textBox_PwrOnValue.BorderStyle = BorderStyle.None;
            textBox_PwrOnValue.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox_PwrOnValue.Location = new Point(171, 185);
            textBox_PwrOnValue.Name = "textBox_PwrOnValue";
            textBox_PwrOnValue.ReadOnly = true;
            textBox_PwrOnValue.Size = new Size(145, 19);
            textBox_PwrOnValue.TabIndex = 19;
            textBox_PwrOnValue.TabStop = false;
            textBox_PwrOnValue.Text = "Power On Value";
            textBox_PwrOnValue.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_DoCh2
            // 
            textBox_DoCh2.BackColor = Color.FromArgb(195, 218, 249);
            textBox_DoCh2.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox_DoCh2.Location = new Point(462, 16);
            textBox_DoCh2.Name = "textBox_DoCh2";
            textBox_DoCh2.ReadOnly = true;
            textBox_DoCh2.Size = new Size(140, 26);
            textBox_DoCh2.TabIndex = 19;
            textBox_DoCh2.TabStop = false;
            textBox_DoCh2.Text = "DO Ch.2";
            textBox_DoCh2.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_DoCh1
            // 
            textBox_DoCh1.BackColor = Color.FromArgb(195, 218, 249);
            textBox_DoCh1.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox_DoCh1.Location = new Point(323, 16);
            textBox_DoCh1.Name = "textBox_DoCh1";
            textBox_DoCh1.ReadOnly = true;
            textBox_DoCh1.Size = new Size(140, 26);
            textBox_DoCh1.TabIndex = 19;
            textBox_DoCh1.TabStop = false;
            textBox_DoCh1.Text = "DO Ch.1";
            textBox_DoCh1.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_DoValue
            // 
            textBox_DoValue.BackColor = Color.PapayaWhip;
            textBox_DoValue.BorderStyle = BorderStyle.None;
            textBox_DoValue.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox_DoValue.Location = new Point(172, 84);
            textBox_DoValue.Name = "textBox_DoValue";
            textBox_DoValue.ReadOnly = true;
            textBox_DoValue.Size = new Size(145, 19);
            textBox_DoValue.TabIndex = 19;
            textBox_DoValue.TabStop = false;
            textBox_DoValue.Text = "DO Value";
            textBox_DoValue.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_DO1
            // 
            textBox_DO1.BackColor = Color.Honeydew;
            textBox_DO1.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox_DO1.Location = new Point(339, 60);
            textBox_DO1.Name = "textBox_DO1";
            textBox_DO1.ReadOnly = true;
            textBox_DO1.Size = new Size(107, 26);
            textBox_DO1.TabIndex = 19;
            textBox_DO1.TabStop = false;
            textBox_DO1.Text = "0";
            textBox_DO1.TextAlign = HorizontalAlignment.Center;
            // 
            // label11
            // 
            label11.BackColor = Color.Lavender;
            label11.BorderStyle = BorderStyle.Fixed3D;
            label11.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label11.Location = new Point(462, 144);
            label11.Name = "label11";
            label11.Size = new Size(140, 101);
            label11.TabIndex = 21;
            label11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            label9.BackColor = Color.Lavender;
            label9.BorderStyle = BorderStyle.Fixed3D;
            label9.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label9.Location = new Point(323, 144);
            label9.Name = "label9";
            label9.Size = new Size(240, 101);
            label9.TabIndex = 21;
            label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            label3.BackColor = Color.Lavender;
            label3.BorderStyle = BorderStyle.Fixed3D;
            label3.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.Location = new Point(166, 144);
            label3.Name = "label3";
            label3.Size = new Size(393, 101);
            label3.TabIndex = 21;
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            label10.BackColor = Color.PapayaWhip;
            label10.BorderStyle = BorderStyle.Fixed3D;
            label10.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label10.Location = new Point(462, 43);
            label10.Name = "label10";
            label10.Size = new Size(140, 101);
            label10.TabIndex = 21;
            label10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            label8.BackColor = Color.PapayaWhip;
            label8.BorderStyle = BorderStyle.Fixed3D;
            label8.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label8.Location = new Point(323, 43);
            label8.Name = "label8";
            label8.Size = new Size(240, 101);
            label8.TabIndex = 21;
            label8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            label6.BackColor = Color.PapayaWhip;
            label6.BorderStyle = BorderStyle.Fixed3D;
            label6.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.Location = new Point(166, 43);
            label6.Name = "label6";
            label6.Size = new Size(432, 101);
            label6.TabIndex = 21;
            label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPageHarmonics
            // 
            tabPageHarmonics.Controls.Add(panelHarmonics);
            tabPageHarmonics.Location = new Point(4, 4);
            tabPageHarmonics.Name = "tabPageHarmonics";
            tabPageHarmonics.Size = new Size(849, 313);
            tabPageHarmonics.TabIndex = 6;
            tabPageHarmonics.Text = "Harmonics";
            tabPageHarmonics.UseVisualStyleBackColor = true;
            // 
            // panelHarmonics
            // 
            panelHarmonics.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelHarmonics.BackColor = SystemColors.ControlLight;
            panelHarmonics.Controls.Add(comboBoxHarmonicUnit);
            panelHarmonics.Controls.Add(labelDistortion);
            panelHarmonics.Controls.Add(HarmonicChart);
            panelHarmonics.Controls.Add(buttonSelectModify2);
            panelHarmonics.Controls.Add(textBoxTHD);
            panelHarmonics.Controls.Add(label14);
            panelHarmonics.Controls.Add(comboBoxIVTHD);
            panelHarmonics.Controls.Add(comboBoxSelect2);
            panelHarmonics.Controls.Add(labelPhaseSelect2);
            panelHarmonics.Location = new Point(1, 1);
            panelHarmonics.Name = "panelHarmonics";
            panelHarmonics.Size = new Size(848, 310);
            panelHarmonics.TabIndex = 1;
            // 
            // comboBoxHarmonicUnit
            // 
            comboBoxHarmonicUnit.Font = new Font("Tahoma", 12f);
            comboBoxHarmonicUnit.Items.AddRange(new object[] { "Raw", "%" });
            comboBoxHarmonicUnit.Location = new Point(117, 27);
            comboBoxHarmonicUnit.Name = "comboBoxHarmonicUnit";
            comboBoxHarmonicUnit.Size = new Size(72, 27);
            comboBoxHarmonicUnit.TabIndex = 3;
            comboBoxHarmonicUnit.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            comboBoxHarmonicUnit.MouseDown += new MouseEventHandler(comboBox_MouseDown);
            // 
            // labelDistortion
            // 
            labelDistortion.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelDistortion.Location = new Point(629, 4);
            labelDistortion.Name = "labelDistortion";
            labelDistortion.Size = new Size(92, 20);
            labelDistortion.TabIndex = 332;
            labelDistortion.Text = "Distortion";
            labelDistortion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // HarmonicChart
            // 
            HarmonicChart.BackSecondaryColor = Color.White;
            chartArea2.AxisX.Interval = 1d;
            chartArea2.AxisX.IntervalOffset = 1d;
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.IsStaggered = true;
            chartArea2.AxisX.Maximum = 31d;
            chartArea2.AxisY.Maximum = 4d;
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 84.27526f;
            chartArea2.InnerPlotPosition.Width = 91.08697f;
            chartArea2.InnerPlotPosition.X = 7.79601f;
            chartArea2.InnerPlotPosition.Y = 3.90957f;
            chartArea2.Name = "ChartArea1";
            HarmonicChart.ChartAreas.Add(chartArea2);
            HarmonicChart.Location = new Point(117, 61);
            HarmonicChart.Name = "HarmonicChart";
            series7.ChartArea = "ChartArea1";
            series7.IsVisibleInLegend = false;
            series7.LegendText = "#VALX{N4}";
            series7.Name = "HarmonicSeries";
            series7.ToolTip = "#VAL{N4}";
            HarmonicChart.Series.Add(series7);
            HarmonicChart.Size = new Size(728, 246);
            HarmonicChart.TabIndex = 331;
            HarmonicChart.Text = "chart1";
            // 
            // buttonSelectModify2
            // 
            buttonSelectModify2.Location = new Point(14, 110);
            buttonSelectModify2.Name = "buttonSelectModify2";
            buttonSelectModify2.Size = new Size(97, 28);
            buttonSelectModify2.TabIndex = 1;
            buttonSelectModify2.Text = "Modify";
            buttonSelectModify2.UseVisualStyleBackColor = true;
            buttonSelectModify2.Click += new EventHandler(buttonSelectModify2_Click);
            // 
            // textBoxTHD
            // 
            textBoxTHD.BackColor = Color.White;
            textBoxTHD.Font = new Font("Tahoma", 11.25f);
            textBoxTHD.Location = new Point(731, 29);
            textBoxTHD.Name = "textBoxTHD";
            textBoxTHD.ReadOnly = true;
            textBoxTHD.Size = new Size(95, 26);
            textBoxTHD.TabIndex = 267;
            textBoxTHD.TabStop = false;
            // 
            // label14
            // 
            label14.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            label14.Location = new Point(746, 4);
            label14.Name = "label14";
            label14.Size = new Size(60, 20);
            label14.TabIndex = 268;
            label14.Text = "THD";
            label14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // comboBoxIVTHD
            // 
            comboBoxIVTHD.Font = new Font("Tahoma", 12f);
            comboBoxIVTHD.Items.AddRange(new object[] { "Voltage", "Current" });
            comboBoxIVTHD.Location = new Point(625, 28);
            comboBoxIVTHD.Name = "comboBoxIVTHD";
            comboBoxIVTHD.Size = new Size(96, 27);
            comboBoxIVTHD.TabIndex = 2;
            comboBoxIVTHD.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            comboBoxIVTHD.MouseDown += new MouseEventHandler(comboBox_MouseDown);
            // 
            // comboBoxSelect2
            // 
            comboBoxSelect2.Font = new Font("Tahoma", 12f);
            comboBoxSelect2.Items.AddRange(new object[] { "None", "A", "B", "C" });
            comboBoxSelect2.Location = new Point(14, 61);
            comboBoxSelect2.Name = "comboBoxSelect2";
            comboBoxSelect2.Size = new Size(96, 27);
            comboBoxSelect2.TabIndex = 0;
            comboBoxSelect2.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            comboBoxSelect2.MouseDown += new MouseEventHandler(comboBox_MouseDown);
            // 
            // labelPhaseSelect2
            // 
            labelPhaseSelect2.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelPhaseSelect2.Location = new Point(28, 34);
            labelPhaseSelect2.Name = "labelPhaseSelect2";
            labelPhaseSelect2.Size = new Size(66, 20);
            labelPhaseSelect2.TabIndex = 329;
            labelPhaseSelect2.Text = "Phase";
            labelPhaseSelect2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPageVoltageDipSwell
            // 
            tabPageVoltageDipSwell.Controls.Add(panel9);
            tabPageVoltageDipSwell.Controls.Add(panelDipSwellSet);
            tabPageVoltageDipSwell.Location = new Point(4, 4);
            tabPageVoltageDipSwell.Name = "tabPageVoltageDipSwell";
            tabPageVoltageDipSwell.Size = new Size(849, 313);
            tabPageVoltageDipSwell.TabIndex = 5;
            tabPageVoltageDipSwell.Text = "Voltage Dip Swell";
            tabPageVoltageDipSwell.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            panel9.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel9.BackColor = SystemColors.ControlLight;
            panel9.Controls.Add(groupBoxDip);
            panel9.Controls.Add(groupBoxSwell);
            panel9.Location = new Point(446, 0);
            panel9.Name = "panel9";
            panel9.Size = new Size(403, 313);
            panel9.TabIndex = 3;
            // 
            // groupBoxDip
            // 
            groupBoxDip.Controls.Add(labelDipC_AccumValue);
            groupBoxDip.Controls.Add(labelDipB_nowValue);
            groupBoxDip.Controls.Add(labelDipB_now);
            groupBoxDip.Controls.Add(labelDipA_now);
            groupBoxDip.Controls.Add(labelDipC_now);
            groupBoxDip.Controls.Add(labelDipA_nowValue);
            groupBoxDip.Controls.Add(labelDipC_nowValue);
            groupBoxDip.Controls.Add(labelDipA_Accum);
            groupBoxDip.Controls.Add(labelDipB_Accum);
            groupBoxDip.Controls.Add(labelDipC_Accum);
            groupBoxDip.Controls.Add(labelDipA_AccumValue);
            groupBoxDip.Controls.Add(labelDipB_AccumValue);
            groupBoxDip.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            groupBoxDip.ForeColor = Color.Blue;
            groupBoxDip.Location = new Point(0, 5);
            groupBoxDip.Name = "groupBoxDip";
            groupBoxDip.Size = new Size(399, 155);
            groupBoxDip.TabIndex = 24;
            groupBoxDip.TabStop = false;
            groupBoxDip.Text = "Voltage Dip";
            // 
            // labelDipC_AccumValue
            // 
            labelDipC_AccumValue.BackColor = Color.OldLace;
            labelDipC_AccumValue.Font = new Font("Tahoma", 12f);
            labelDipC_AccumValue.ForeColor = Color.Black;
            labelDipC_AccumValue.Location = new Point(286, 133);
            labelDipC_AccumValue.Name = "labelDipC_AccumValue";
            labelDipC_AccumValue.Size = new Size(101, 20);
            labelDipC_AccumValue.TabIndex = 28;
            labelDipC_AccumValue.Text = "0";
            labelDipC_AccumValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelDipB_nowValue
            // 
            labelDipB_nowValue.BackColor = Color.OldLace;
            labelDipB_nowValue.Font = new Font("Tahoma", 12f);
            labelDipB_nowValue.ForeColor = Color.Black;
            labelDipB_nowValue.Location = new Point(286, 44);
            labelDipB_nowValue.Name = "labelDipB_nowValue";
            labelDipB_nowValue.Size = new Size(101, 20);
            labelDipB_nowValue.TabIndex = 36;
            labelDipB_nowValue.Text = "0";
            labelDipB_nowValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelDipB_now
            // 
            labelDipB_now.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelDipB_now.ForeColor = Color.Black;
            labelDipB_now.Location = new Point(96, 44);
            labelDipB_now.Name = "labelDipB_now";
            labelDipB_now.RightToLeft = RightToLeft.No;
            labelDipB_now.Size = new Size(178, 24);
            labelDipB_now.TabIndex = 34;
            labelDipB_now.Text = "V_Dip_B_now:";
            labelDipB_now.TextAlign = ContentAlignment.TopRight;
            // 
            // labelDipA_now
            // 
            labelDipA_now.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelDipA_now.ForeColor = Color.Black;
            labelDipA_now.Location = new Point(96, 20);
            labelDipA_now.Name = "labelDipA_now";
            labelDipA_now.Size = new Size(178, 24);
            labelDipA_now.TabIndex = 32;
            labelDipA_now.Text = "V_Dip_A_now:";
            labelDipA_now.TextAlign = ContentAlignment.TopRight;
            // 
            // labelDipC_now
            // 
            labelDipC_now.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelDipC_now.ForeColor = Color.Black;
            labelDipC_now.Location = new Point(96, 66);
            labelDipC_now.Name = "labelDipC_now";
            labelDipC_now.Size = new Size(178, 24);
            labelDipC_now.TabIndex = 33;
            labelDipC_now.Text = "V_Dip_C_now:";
            labelDipC_now.TextAlign = ContentAlignment.TopRight;
            // 
            // labelDipA_nowValue
            // 
            labelDipA_nowValue.BackColor = Color.OldLace;
            labelDipA_nowValue.Font = new Font("Tahoma", 12f);
            labelDipA_nowValue.ForeColor = Color.Black;
            labelDipA_nowValue.Location = new Point(286, 22);
            labelDipA_nowValue.Name = "labelDipA_nowValue";
            labelDipA_nowValue.Size = new Size(101, 20);
            labelDipA_nowValue.TabIndex = 37;
            labelDipA_nowValue.Text = "0";
            labelDipA_nowValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelDipC_nowValue
            // 
            labelDipC_nowValue.BackColor = Color.OldLace;
            labelDipC_nowValue.Font = new Font("Tahoma", 12f);
            labelDipC_nowValue.ForeColor = Color.Black;
            labelDipC_nowValue.Location = new Point(286, 66);
            labelDipC_nowValue.Name = "labelDipC_nowValue";
            labelDipC_nowValue.Size = new Size(101, 20);
            labelDipC_nowValue.TabIndex = 35;
            labelDipC_nowValue.Text = "0";
            labelDipC_nowValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelDipA_Accum
            // 
            labelDipA_Accum.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelDipA_Accum.ForeColor = Color.Black;
            labelDipA_Accum.Location = new Point(65, 89);
            labelDipA_Accum.Name = "labelDipA_Accum";
            labelDipA_Accum.Size = new Size(209, 24);
            labelDipA_Accum.TabIndex = 0;
            labelDipA_Accum.Text = "V_Dip_A_Accum:";
            labelDipA_Accum.TextAlign = ContentAlignment.TopRight;
            // 
            // labelDipB_Accum
            // 
            labelDipB_Accum.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelDipB_Accum.ForeColor = Color.Black;
            labelDipB_Accum.Location = new Point(65, 111);
            labelDipB_Accum.Name = "labelDipB_Accum";
            labelDipB_Accum.Size = new Size(209, 24);
            labelDipB_Accum.TabIndex = 27;
            labelDipB_Accum.Text = "V_Dip_B_Accum:";
            labelDipB_Accum.TextAlign = ContentAlignment.TopRight;
            // 
            // labelDipC_Accum
            // 
            labelDipC_Accum.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelDipC_Accum.ForeColor = Color.Black;
            labelDipC_Accum.Location = new Point(65, 131);
            labelDipC_Accum.Name = "labelDipC_Accum";
            labelDipC_Accum.Size = new Size(209, 24);
            labelDipC_Accum.TabIndex = 26;
            labelDipC_Accum.Text = "V_Dip_C_Accum:";
            labelDipC_Accum.TextAlign = ContentAlignment.TopRight;
            // 
            // labelDipA_AccumValue
            // 
            labelDipA_AccumValue.BackColor = Color.OldLace;
            labelDipA_AccumValue.Font = new Font("Tahoma", 12f);
            labelDipA_AccumValue.ForeColor = Color.Black;
            labelDipA_AccumValue.Location = new Point(286, 89);
            labelDipA_AccumValue.Name = "labelDipA_AccumValue";
            labelDipA_AccumValue.Size = new Size(101, 20);
            labelDipA_AccumValue.TabIndex = 30;
            labelDipA_AccumValue.Text = "0";
            labelDipA_AccumValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelDipB_AccumValue
            // 
            labelDipB_AccumValue.BackColor = Color.OldLace;
            labelDipB_AccumValue.Font = new Font("Tahoma", 12f);
            labelDipB_AccumValue.ForeColor = Color.Black;
            labelDipB_AccumValue.Location = new Point(286, 111);
            labelDipB_AccumValue.Name = "labelDipB_AccumValue";
            labelDipB_AccumValue.Size = new Size(101, 20);
            labelDipB_AccumValue.TabIndex = 29;
            labelDipB_AccumValue.Text = "0";
            labelDipB_AccumValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // groupBoxSwell
            // 
            groupBoxSwell.Controls.Add(labelSwellB_now);
            groupBoxSwell.Controls.Add(labelSwellC_nowValue);
            groupBoxSwell.Controls.Add(labelSwellA_now);
            groupBoxSwell.Controls.Add(labelSwellB_nowValue);
            groupBoxSwell.Controls.Add(labelSwellC_now);
            groupBoxSwell.Controls.Add(labelSwellA_nowValue);
            groupBoxSwell.Controls.Add(labelSwellA_AccumValue);
            groupBoxSwell.Controls.Add(labelSwellC_Accum);
            groupBoxSwell.Controls.Add(labelSwellA_Accum);
            groupBoxSwell.Controls.Add(labelSwellB_AccumValue);
            groupBoxSwell.Controls.Add(labelSwellC_AccumValue);
            groupBoxSwell.Controls.Add(labelSwellB_Accum);
            groupBoxSwell.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            groupBoxSwell.ForeColor = Color.Blue;
            groupBoxSwell.Location = new Point(0, 158);
            groupBoxSwell.Name = "groupBoxSwell";
            groupBoxSwell.Size = new Size(399, 150);
            groupBoxSwell.TabIndex = 25;
            groupBoxSwell.TabStop = false;
            groupBoxSwell.Text = "Voltage Swell";
            // 
            // labelSwellB_now
            // 
            labelSwellB_now.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelSwellB_now.ForeColor = Color.Black;
            labelSwellB_now.Location = new Point(87, 41);
            labelSwellB_now.Name = "labelSwellB_now";
            labelSwellB_now.Size = new Size(188, 24);
            labelSwellB_now.TabIndex = 22;
            labelSwellB_now.Text = "V_Swell_B_now:";
            labelSwellB_now.TextAlign = ContentAlignment.TopRight;
            // 
            // labelSwellC_nowValue
            // 
            labelSwellC_nowValue.BackColor = Color.AliceBlue;
            labelSwellC_nowValue.Font = new Font("Tahoma", 12f);
            labelSwellC_nowValue.ForeColor = Color.Black;
            labelSwellC_nowValue.Location = new Point(285, 65);
            labelSwellC_nowValue.Name = "labelSwellC_nowValue";
            labelSwellC_nowValue.Size = new Size(101, 20);
            labelSwellC_nowValue.TabIndex = 23;
            labelSwellC_nowValue.Text = "0";
            labelSwellC_nowValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelSwellA_now
            // 
            labelSwellA_now.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelSwellA_now.ForeColor = Color.Black;
            labelSwellA_now.Location = new Point(87, 19);
            labelSwellA_now.Name = "labelSwellA_now";
            labelSwellA_now.Size = new Size(188, 24);
            labelSwellA_now.TabIndex = 26;
            labelSwellA_now.Text = "V_Swell_A_now:";
            labelSwellA_now.TextAlign = ContentAlignment.TopRight;
            // 
            // labelSwellB_nowValue
            // 
            labelSwellB_nowValue.BackColor = Color.AliceBlue;
            labelSwellB_nowValue.Font = new Font("Tahoma", 12f);
            labelSwellB_nowValue.ForeColor = Color.Black;
            labelSwellB_nowValue.Location = new Point(285, 43);
            labelSwellB_nowValue.Name = "labelSwellB_nowValue";
            labelSwellB_nowValue.Size = new Size(101, 20);
            labelSwellB_nowValue.TabIndex = 24;
            labelSwellB_nowValue.Text = "0";
            labelSwellB_nowValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelSwellC_now
            // 
            labelSwellC_now.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelSwellC_now.ForeColor = Color.Black;
            labelSwellC_now.Location = new Point(87, 64);
            labelSwellC_now.Name = "labelSwellC_now";
            labelSwellC_now.Size = new Size(188, 24);
            labelSwellC_now.TabIndex = 21;
            labelSwellC_now.Text = "V_Swell_C_now:";
            labelSwellC_now.TextAlign = ContentAlignment.TopRight;
            // 
            // labelSwellA_nowValue
            // 
            labelSwellA_nowValue.BackColor = Color.AliceBlue;
            labelSwellA_nowValue.Font = new Font("Tahoma", 12f);
            labelSwellA_nowValue.ForeColor = Color.Black;
            labelSwellA_nowValue.Location = new Point(285, 20);
            labelSwellA_nowValue.Name = "labelSwellA_nowValue";
            labelSwellA_nowValue.Size = new Size(101, 20);
            labelSwellA_nowValue.TabIndex = 25;
            labelSwellA_nowValue.Text = "0";
            labelSwellA_nowValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelSwellA_AccumValue
            // 
            labelSwellA_AccumValue.BackColor = Color.AliceBlue;
            labelSwellA_AccumValue.Font = new Font("Tahoma", 12f);
            labelSwellA_AccumValue.ForeColor = Color.Black;
            labelSwellA_AccumValue.Location = new Point(286, 88);
            labelSwellA_AccumValue.Name = "labelSwellA_AccumValue";
            labelSwellA_AccumValue.Size = new Size(101, 20);
            labelSwellA_AccumValue.TabIndex = 7;
            labelSwellA_AccumValue.Text = "0";
            labelSwellA_AccumValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelSwellC_Accum
            // 
            labelSwellC_Accum.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelSwellC_Accum.ForeColor = Color.Black;
            labelSwellC_Accum.Location = new Point(65, 131);
            labelSwellC_Accum.Name = "labelSwellC_Accum";
            labelSwellC_Accum.Size = new Size(210, 24);
            labelSwellC_Accum.TabIndex = 1;
            labelSwellC_Accum.Text = "V_Swell_C_Accum:";
            labelSwellC_Accum.TextAlign = ContentAlignment.TopRight;
            // 
            // labelSwellA_Accum
            // 
            labelSwellA_Accum.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelSwellA_Accum.ForeColor = Color.Black;
            labelSwellA_Accum.Location = new Point(65, 87);
            labelSwellA_Accum.Name = "labelSwellA_Accum";
            labelSwellA_Accum.Size = new Size(210, 24);
            labelSwellA_Accum.TabIndex = 11;
            labelSwellA_Accum.Text = "V_Swell_A_Accum:";
            labelSwellA_Accum.TextAlign = ContentAlignment.TopRight;
            // 
            // labelSwellB_AccumValue
            // 
            labelSwellB_AccumValue.BackColor = Color.AliceBlue;
            labelSwellB_AccumValue.Font = new Font("Tahoma", 12f);
            labelSwellB_AccumValue.ForeColor = Color.Black;
            labelSwellB_AccumValue.Location = new Point(286, 110);
            labelSwellB_AccumValue.Name = "labelSwellB_AccumValue";
            labelSwellB_AccumValue.Size = new Size(101, 20);
            labelSwellB_AccumValue.TabIndex = 6;
            labelSwellB_AccumValue.Text = "0";
            labelSwellB_AccumValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelSwellC_AccumValue
            // 
            labelSwellC_AccumValue.BackColor = Color.AliceBlue;
            labelSwellC_AccumValue.Font = new Font("Tahoma", 12f);
            labelSwellC_AccumValue.ForeColor = Color.Black;
            labelSwellC_AccumValue.Location = new Point(286, 132);
            labelSwellC_AccumValue.Name = "labelSwellC_AccumValue";
            labelSwellC_AccumValue.Size = new Size(101, 20);
            labelSwellC_AccumValue.TabIndex = 5;
            labelSwellC_AccumValue.Text = "0";
            labelSwellC_AccumValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelSwellB_Accum
            // 
            labelSwellB_Accum.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelSwellB_Accum.ForeColor = Color.Black;
            labelSwellB_Accum.Location = new Point(65, 108);
            labelSwellB_Accum.Name = "labelSwellB_Accum";
            labelSwellB_Accum.Size = new Size(210, 24);
            labelSwellB_Accum.TabIndex = 2;
            labelSwellB_Accum.Text = "V_Swell_B_Accum:";
            labelSwellB_Accum.TextAlign = ContentAlignment.TopRight;
            // 
            // panelDipSwellSet
            // 
            panelDipSwellSet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelDipSwellSet.BackColor = SystemColors.ControlLight;
            panelDipSwellSet.Controls.Add(buttonVolDipSwellDisable);
            panelDipSwellSet.Controls.Add(buttonResetSwellCounts);
            panelDipSwellSet.Controls.Add(buttonResetDipCounts);
            panelDipSwellSet.Controls.Add(buttonModifyVoltageDipSwell);
            panelDipSwellSet.Controls.Add(label7);
            panelDipSwellSet.Controls.Add(label12);
            panelDipSwellSet.Controls.Add(label13);
            panelDipSwellSet.Controls.Add(textBoxBaseVoltageDipSwell);
            panelDipSwellSet.Controls.Add(textBoxVoltageSwellLimit);
            panelDipSwellSet.Controls.Add(textBoxVoltageDipLimit);
            panelDipSwellSet.Controls.Add(labelBaseVoltageDipSwell);
            panelDipSwellSet.Controls.Add(labelVoltageSwellOVLimit);
            panelDipSwellSet.Controls.Add(labelVoltageDipLimit);
            panelDipSwellSet.Location = new Point(0, 0);
            panelDipSwellSet.Name = "panelDipSwellSet";
            panelDipSwellSet.Size = new Size(440, 313);
            panelDipSwellSet.TabIndex = 1;
            // 
            // buttonVolDipSwellDisable
            // 
            buttonVolDipSwellDisable.Location = new Point(222, 165);
            buttonVolDipSwellDisable.Name = "buttonVolDipSwellDisable";
            buttonVolDipSwellDisable.Size = new Size(97, 28);
            buttonVolDipSwellDisable.TabIndex = 4;
            buttonVolDipSwellDisable.Text = "Disable";
            buttonVolDipSwellDisable.UseVisualStyleBackColor = true;
            buttonVolDipSwellDisable.Click += new EventHandler(buttonVolDipSwellDisable_Click);
            // 
            // buttonResetSwellCounts
            // 
            buttonResetSwellCounts.Location = new Point(214, 264);
            buttonResetSwellCounts.Name = "buttonResetSwellCounts";
            buttonResetSwellCounts.Size = new Size(213, 28);
            buttonResetSwellCounts.TabIndex = 78;
            buttonResetSwellCounts.Text = "Reset Swell Accumulation";
            buttonResetSwellCounts.UseVisualStyleBackColor = true;
            buttonResetSwellCounts.Click += new EventHandler(buttonResetOVCounts_Click);
            // 
            // buttonResetDipCounts
            // 
            buttonResetDipCounts.Location = new Point(214, 223);
            buttonResetDipCounts.Name = "buttonResetDipCounts";
            buttonResetDipCounts.Size = new Size(213, 28);
            buttonResetDipCounts.TabIndex = 77;
            buttonResetDipCounts.Text = "Reset Dip Accumulation";
            buttonResetDipCounts.UseVisualStyleBackColor = true;
            buttonResetDipCounts.Click += new EventHandler(buttonResetSagCounts_Click);
            // 
            // buttonModifyVoltageDipSwell
            // 
            buttonModifyVoltageDipSwell.Location = new Point(332, 165);
            buttonModifyVoltageDipSwell.Name = "buttonModifyVoltageDipSwell";
            buttonModifyVoltageDipSwell.Size = new Size(97, 28);
            buttonModifyVoltageDipSwell.TabIndex = 3;
            buttonModifyVoltageDipSwell.Text = "Modify";
            buttonModifyVoltageDipSwell.UseVisualStyleBackColor = true;
            buttonModifyVoltageDipSwell.Click += new EventHandler(buttonModifyVoltageDipSwell_Click);
            // 
            // label7
            // 
            label7.Location = new Point(313, 135);
            label7.Name = "label7";
            label7.Size = new Size(131, 20);
            label7.TabIndex = 0;
            label7.Text = "(0 , 10 ~ 500)V";
            label7.TextAlign = ContentAlignment.TopCenter;
            // 
            // label12
            // 
            label12.Location = new Point(319, 89);
            label12.Name = "label12";
            label12.Size = new Size(113, 20);
            label12.TabIndex = 1;
            label12.Text = "+(0 ~ 20)%";
            label12.TextAlign = ContentAlignment.TopCenter;
            // 
            // label13
            // 
            label13.Location = new Point(319, 40);
            label13.Name = "label13";
            label13.Size = new Size(110, 20);
            label13.TabIndex = 0;
            label13.Text = "-(0 ~ 20)%";
            label13.TextAlign = ContentAlignment.TopCenter;
            // 
            // textBoxBaseVoltageDipSwell
            // 
            textBoxBaseVoltageDipSwell.BackColor = Color.Honeydew;
            textBoxBaseVoltageDipSwell.Font = new Font("Tahoma", 11.25f);
            textBoxBaseVoltageDipSwell.Location = new Point(334, 109);
            textBoxBaseVoltageDipSwell.MaxLength = 3;
            textBoxBaseVoltageDipSwell.Name = "textBoxBaseVoltageDipSwell";
            textBoxBaseVoltageDipSwell.Size = new Size(95, 26);
            textBoxBaseVoltageDipSwell.TabIndex = 2;
            textBoxBaseVoltageDipSwell.KeyPress += new KeyPressEventHandler(VoltageDipSwellKeyPressSet);
            textBoxBaseVoltageDipSwell.Leave += new EventHandler(textBoxBaseVoltageDipSwell_Leave);
            // 
            // textBoxVoltageSwellLimit
            // 
            textBoxVoltageSwellLimit.BackColor = Color.AliceBlue;
            textBoxVoltageSwellLimit.Font = new Font("Tahoma", 11.25f);
            textBoxVoltageSwellLimit.Location = new Point(334, 60);
            textBoxVoltageSwellLimit.MaxLength = 2;
            textBoxVoltageSwellLimit.Name = "textBoxVoltageSwellLimit";
            textBoxVoltageSwellLimit.Size = new Size(95, 26);
            textBoxVoltageSwellLimit.TabIndex = 1;
            textBoxVoltageSwellLimit.KeyPress += new KeyPressEventHandler(VoltageDipSwellKeyPressSet);
            textBoxVoltageSwellLimit.Leave += new EventHandler(textBoxVoltageSwellLimit_LostFocus);
            // 
            // textBoxVoltageDipLimit
            // 
            textBoxVoltageDipLimit.BackColor = Color.OldLace;
            textBoxVoltageDipLimit.Font = new Font("Tahoma", 11.25f);
            textBoxVoltageDipLimit.Location = new Point(334, 12);
            textBoxVoltageDipLimit.MaxLength = 2;
            textBoxVoltageDipLimit.Name = "textBoxVoltageDipLimit";
            textBoxVoltageDipLimit.Size = new Size(95, 26);
            textBoxVoltageDipLimit.TabIndex = 0;
            textBoxVoltageDipLimit.KeyPress += new KeyPressEventHandler(VoltageDipSwellKeyPressSet);
            textBoxVoltageDipLimit.Leave += new EventHandler(textBoxVoltageDipLimit_LostFocus);
            // 
            // labelBaseVoltageDipSwell
            // 
            labelBaseVoltageDipSwell.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelBaseVoltageDipSwell.Location = new Point(0, 111);
            labelBaseVoltageDipSwell.Name = "labelBaseVoltageDipSwell";
            labelBaseVoltageDipSwell.Size = new Size(332, 24);
            labelBaseVoltageDipSwell.TabIndex = 73;
            labelBaseVoltageDipSwell.Text = "Base Voltage for Dip && Swell:";
            labelBaseVoltageDipSwell.TextAlign = ContentAlignment.TopRight;
            // 
            // labelVoltageSwellOVLimit
            // 
            labelVoltageSwellOVLimit.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelVoltageSwellOVLimit.Location = new Point(88, 62);
            labelVoltageSwellOVLimit.Name = "labelVoltageSwellOVLimit";
            labelVoltageSwellOVLimit.Size = new Size(244, 24);
            labelVoltageSwellOVLimit.TabIndex = 0;
            labelVoltageSwellOVLimit.Text = "Voltage Swell Limit:";
            labelVoltageSwellOVLimit.TextAlign = ContentAlignment.TopRight;
            // 
            // labelVoltageDipLimit
            // 
            labelVoltageDipLimit.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            labelVoltageDipLimit.Location = new Point(88, 14);
            labelVoltageDipLimit.Name = "labelVoltageDipLimit";
            labelVoltageDipLimit.Size = new Size(244, 24);
            labelVoltageDipLimit.TabIndex = 75;
            labelVoltageDipLimit.Text = "Voltage Dip Limit:";
            labelVoltageDipLimit.TextAlign = ContentAlignment.TopRight;
            // 
            // tabPageDatalog
            // 
            tabPageDatalog.Controls.Add(panelDatalog);
            tabPageDatalog.Location = new Point(4, 4);
            tabPageDatalog.Name = "tabPageDatalog";
            tabPageDatalog.Size = new Size(849, 313);
            tabPageDatalog.TabIndex = 7;
            tabPageDatalog.Text = "Datalog";
            tabPageDatalog.UseVisualStyleBackColor = true;
            // 
            // panelDatalog
            // 
            panelDatalog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelDatalog.BackColor = SystemColors.ControlLight;
            panelDatalog.Controls.Add(btn_ResetDL);
            panelDatalog.Controls.Add(Message_groupBox);
            panelDatalog.Controls.Add(Operation_Model_groupBox);
            panelDatalog.Controls.Add(Parameter_groupBox);
            panelDatalog.Controls.Add(Datalogger_Update);
            panelDatalog.Controls.Add(Set_Data_groupBox);
            panelDatalog.Controls.Add(Export);
            panelDatalog.Location = new Point(0, 0);
            panelDatalog.Name = "panelDatalog";
            panelDatalog.Size = new Size(849, 314);
            panelDatalog.TabIndex = 0;
            panelDatalog.Enter += new EventHandler(panelDatalog_Enter);
            panelDatalog.Leave += new EventHandler(panelDatalog_Leave);
            // 
            // btn_ResetDL
            // 
            btn_ResetDL.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_ResetDL.Location = new Point(512, 200);
            btn_ResetDL.Name = "btn_ResetDL";
            btn_ResetDL.Size = new Size(94, 30);
            btn_ResetDL.TabIndex = 55;
            btn_ResetDL.Text = "Reset";
            btn_ResetDL.UseVisualStyleBackColor = true;
            btn_ResetDL.Click += new EventHandler(btn_ResetDL_Click);
            // 
            // Message_groupBox
            // 
            Message_groupBox.Controls.Add(Records_Label);
            Message_groupBox.Controls.Add(Records);
            Message_groupBox.Controls.Add(Logger_Status_Label);
            Message_groupBox.Controls.Add(Logger_Status);
            Message_groupBox.Location = new Point(435, 232);
            Message_groupBox.Name = "Message_groupBox";
            Message_groupBox.Size = new Size(411, 74);
            Message_groupBox.TabIndex = 54;
            Message_groupBox.TabStop = false;
            Message_groupBox.Text = "Message  ";
            // 
            // Records_Label
            // 
            Records_Label.AutoSize = true;
            Records_Label.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Records_Label.Location = new Point(7, 48);
            Records_Label.Name = "Records_Label";
            Records_Label.Size = new Size(194, 18);
            Records_Label.TabIndex = 13;
            Records_Label.Text = "Total number of log data:";
            // 
            // Records
            // 
            Records.AutoSize = true;
            Records.Location = new Point(208, 48);
            Records.Name = "Records";
            Records.Size = new Size(18, 18);
            Records.TabIndex = 14;
            Records.Text = "0";
            // 
            // Logger_Status_Label
            // 
            Logger_Status_Label.AutoSize = true;
            Logger_Status_Label.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Logger_Status_Label.Location = new Point(7, 24);
            Logger_Status_Label.Name = "Logger_Status_Label";
            Logger_Status_Label.Size = new Size(187, 18);
            Logger_Status_Label.TabIndex = 17;
            Logger_Status_Label.Text = "Status of Log operation:";
            // 
            // Logger_Status
            // 
            Logger_Status.AutoSize = true;
            Logger_Status.Location = new Point(207, 24);
            Logger_Status.Name = "Logger_Status";
            Logger_Status.Size = new Size(69, 18);
            Logger_Status.TabIndex = 18;
            Logger_Status.Text = "Running";
            // 
            // Operation_Model_groupBox
            // 
            Operation_Model_groupBox.Controls.Add(Interval_radioButton);
            Operation_Model_groupBox.Controls.Add(Stop_radioButton);
            Operation_Model_groupBox.Controls.Add(Run_radioButton);
            Operation_Model_groupBox.Controls.Add(PeriodEndTime);
            Operation_Model_groupBox.Controls.Add(PeriodStartTime);
            Operation_Model_groupBox.Controls.Add(PeriodEndDate);
            Operation_Model_groupBox.Controls.Add(Period_End_Time_Label);
            Operation_Model_groupBox.Controls.Add(Period_Start_Time_Label);
            Operation_Model_groupBox.Controls.Add(PeriodStartDate);
            Operation_Model_groupBox.Location = new Point(7, 164);
            Operation_Model_groupBox.Name = "Operation_Model_groupBox";
            Operation_Model_groupBox.Size = new Size(421, 142);
            Operation_Model_groupBox.TabIndex = 53;
            Operation_Model_groupBox.TabStop = false;
            Operation_Model_groupBox.Text = "Operation Model Setting";
            // 
            // Interval_radioButton
            // 
            Interval_radioButton.AutoSize = true;
            Interval_radioButton.Location = new Point(7, 47);
            Interval_radioButton.Name = "Interval_radioButton";
            Interval_radioButton.Size = new Size(218, 22);
            Interval_radioButton.TabIndex = 53;
            Interval_radioButton.TabStop = true;
            Interval_radioButton.Text = "Run (Time Interval Mode)";
            Interval_radioButton.UseVisualStyleBackColor = true;
            Interval_radioButton.CheckedChanged += new EventHandler(Interval_radioButton_CheckedChanged);
            // 
            // Stop_radioButton
            // 
            Stop_radioButton.AutoSize = true;
            Stop_radioButton.Location = new Point(7, 117);
            Stop_radioButton.Name = "Stop_radioButton";
            Stop_radioButton.Size = new Size(60, 22);
            Stop_radioButton.TabIndex = 52;
            Stop_radioButton.TabStop = true;
            Stop_radioButton.Text = "Stop";
            Stop_radioButton.UseVisualStyleBackColor = true;
            // 
            // Run_radioButton
            // 
            Run_radioButton.AutoSize = true;
            Run_radioButton.Location = new Point(7, 23);
            Run_radioButton.Name = "Run_radioButton";
            Run_radioButton.Size = new Size(172, 22);
            Run_radioButton.TabIndex = 51;
            Run_radioButton.TabStop = true;
            Run_radioButton.Text = "Run (Normal Mode)";
            Run_radioButton.UseVisualStyleBackColor = true;
            // 
            // PeriodEndTime
            // 
            PeriodEndTime.CustomFormat = "HH:mm:ss";
            PeriodEndTime.Enabled = false;
            PeriodEndTime.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            PeriodEndTime.Format = DateTimePickerFormat.Custom;
            PeriodEndTime.Location = new Point(268, 95);
            PeriodEndTime.MaxDate = new DateTime(2159, 12, 31, 0, 0, 0, 0);
            PeriodEndTime.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            PeriodEndTime.Name = "PeriodEndTime";
            PeriodEndTime.ShowUpDown = true;
            PeriodEndTime.Size = new Size(98, 23);
            PeriodEndTime.TabIndex = 50;
            PeriodEndTime.Value = new DateTime(2014, 6, 1, 0, 0, 0, 0);
            // 
            // PeriodStartTime
            // 
            PeriodStartTime.CustomFormat = "HH:mm:ss";
            PeriodStartTime.Enabled = false;
            PeriodStartTime.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            PeriodStartTime.Format = DateTimePickerFormat.Custom;
            PeriodStartTime.Location = new Point(268, 70);
            PeriodStartTime.MaxDate = new DateTime(2159, 12, 31, 0, 0, 0, 0);
            PeriodStartTime.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            PeriodStartTime.Name = "PeriodStartTime";
            PeriodStartTime.ShowUpDown = true;
            PeriodStartTime.Size = new Size(98, 23);
            PeriodStartTime.TabIndex = 47;
            PeriodStartTime.Value = new DateTime(2014, 6, 1, 0, 0, 0, 0);
            // 
            // PeriodEndDate
            // 
            PeriodEndDate.CustomFormat = "yyyy/MM/dd";
            PeriodEndDate.Enabled = false;
            PeriodEndDate.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            PeriodEndDate.Format = DateTimePickerFormat.Custom;
            PeriodEndDate.Location = new Point(143, 95);
            PeriodEndDate.MaxDate = new DateTime(2159, 12, 31, 0, 0, 0, 0);
            PeriodEndDate.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            PeriodEndDate.Name = "PeriodEndDate";
            PeriodEndDate.Size = new Size(119, 23);
            PeriodEndDate.TabIndex = 49;
            PeriodEndDate.Value = new DateTime(2014, 6, 1, 0, 0, 0, 0);
            // 
            // Period_End_Time_Label
            // 
            Period_End_Time_Label.AutoSize = true;
            Period_End_Time_Label.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Period_End_Time_Label.Location = new Point(54, 100);
            Period_End_Time_Label.Name = "Period_End_Time_Label";
            Period_End_Time_Label.Size = new Size(73, 16);
            Period_End_Time_Label.TabIndex = 48;
            Period_End_Time_Label.Text = "End Time :";
            // 
            // Period_Start_Time_Label
            // 
            Period_Start_Time_Label.AutoSize = true;
            Period_Start_Time_Label.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Period_Start_Time_Label.Location = new Point(54, 75);
            Period_Start_Time_Label.Name = "Period_Start_Time_Label";
            Period_Start_Time_Label.Size = new Size(84, 16);
            Period_Start_Time_Label.TabIndex = 45;
            Period_Start_Time_Label.Text = "Start Time :";
            // 
            // PeriodStartDate
            // 
            PeriodStartDate.CustomFormat = "yyyy/MM/dd";
            PeriodStartDate.Enabled = false;
            PeriodStartDate.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            PeriodStartDate.Format = DateTimePickerFormat.Custom;
            PeriodStartDate.Location = new Point(143, 70);
            PeriodStartDate.MaxDate = new DateTime(2159, 12, 31, 0, 0, 0, 0);
            PeriodStartDate.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            PeriodStartDate.Name = "PeriodStartDate";
            PeriodStartDate.Size = new Size(119, 23);
            PeriodStartDate.TabIndex = 46;
            PeriodStartDate.Value = new DateTime(2014, 6, 1, 0, 0, 0, 0);
            // 
            // Parameter_groupBox
            // 
            Parameter_groupBox.Controls.Add(Sync_checkBox);
            Parameter_groupBox.Controls.Add(Other_Parameters_Label);
            Parameter_groupBox.Controls.Add(RTCTime);
            Parameter_groupBox.Controls.Add(RTCDate);
            Parameter_groupBox.Controls.Add(Sampling_Period_Second);
            Parameter_groupBox.Controls.Add(RTCtime_Label);
            Parameter_groupBox.Controls.Add(Sampling_Period_Minute);
            Parameter_groupBox.Controls.Add(Sampling_Interval_Label);
            Parameter_groupBox.Controls.Add(Period_Split_Label2);
            Parameter_groupBox.Controls.Add(Sampling_Period_Hour);
            Parameter_groupBox.Controls.Add(Period_Split_Label1);
            Parameter_groupBox.Controls.Add(Time_alignment);
            Parameter_groupBox.Controls.Add(Loop_recording);
            Parameter_groupBox.Location = new Point(7, 7);
            Parameter_groupBox.Name = "Parameter_groupBox";
            Parameter_groupBox.Size = new Size(421, 155);
            Parameter_groupBox.TabIndex = 52;
            Parameter_groupBox.TabStop = false;
            Parameter_groupBox.Text = "Parameter Setting";
            // 
            // Sync_checkBox
            // 
            Sync_checkBox.AutoSize = true;
            Sync_checkBox.Location = new Point(345, 25);
            Sync_checkBox.Name = "Sync_checkBox";
            Sync_checkBox.Size = new Size(68, 22);
            Sync_checkBox.TabIndex = 51;
            Sync_checkBox.Text = "Sync.";
            Sync_checkBox.UseVisualStyleBackColor = true;
            Sync_checkBox.CheckedChanged += new EventHandler(Sync_checkBox_CheckedChanged);
            // 
            // Other_Parameters_Label
            // 
            Other_Parameters_Label.AutoSize = true;
            Other_Parameters_Label.Location = new Point(7, 85);
            Other_Parameters_Label.Name = "Other_Parameters_Label";
            Other_Parameters_Label.Size = new Size(151, 18);
            Other_Parameters_Label.TabIndex = 50;
            Other_Parameters_Label.Text = "Other Parameters :";
            // 
            // RTCTime
            // 
            RTCTime.CustomFormat = "HH:mm:ss";
            RTCTime.Format = DateTimePickerFormat.Custom;
            RTCTime.Location = new Point(241, 23);
            RTCTime.Name = "RTCTime";
            RTCTime.ShowUpDown = true;
            RTCTime.Size = new Size(98, 26);
            RTCTime.TabIndex = 15;
            RTCTime.Value = new DateTime(2014, 6, 1, 0, 0, 0, 0);
            // 
            // RTCDate
            // 
            RTCDate.CustomFormat = "yyyy/MM/dd";
            RTCDate.Format = DateTimePickerFormat.Custom;
            RTCDate.Location = new Point(116, 23);
            RTCDate.Name = "RTCDate";
            RTCDate.Size = new Size(119, 26);
            RTCDate.TabIndex = 14;
            RTCDate.Value = new DateTime(2014, 6, 1, 0, 0, 0, 0);
            // 
            // Sampling_Period_Second
            // 
            Sampling_Period_Second.Location = new Point(274, 56);
            Sampling_Period_Second.MaxLength = 2;
            Sampling_Period_Second.Name = "Sampling_Period_Second";
            Sampling_Period_Second.Size = new Size(35, 26);
            Sampling_Period_Second.TabIndex = 49;
            Sampling_Period_Second.Text = "10";
            Sampling_Period_Second.TextAlign = HorizontalAlignment.Center;
            Sampling_Period_Second.TextChanged += new EventHandler(Sampling_Period_Second_TextChanged);
            Sampling_Period_Second.KeyPress += new KeyPressEventHandler(Sampling_Period_Second_KeyPress);
            // 
            // RTCtime_Label
            // 
            RTCtime_Label.AutoSize = true;
            RTCtime_Label.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            RTCtime_Label.Location = new Point(7, 26);
            RTCtime_Label.Name = "RTCtime_Label";
            RTCtime_Label.Size = new Size(101, 18);
            RTCtime_Label.TabIndex = 13;
            RTCtime_Label.Text = "RTC Timing :";
            // 
            // Sampling_Period_Minute
            // 
            Sampling_Period_Minute.Location = new Point(220, 56);
            Sampling_Period_Minute.MaxLength = 2;
            Sampling_Period_Minute.Name = "Sampling_Period_Minute";
            Sampling_Period_Minute.Size = new Size(35, 26);
            Sampling_Period_Minute.TabIndex = 48;
            Sampling_Period_Minute.Text = "00";
            Sampling_Period_Minute.TextAlign = HorizontalAlignment.Center;
            Sampling_Period_Minute.TextChanged += new EventHandler(Sampling_Period_Minute_TextChanged);
            Sampling_Period_Minute.KeyPress += new KeyPressEventHandler(Sampling_Period_Minute_KeyPress);
            // 
            // Sampling_Interval_Label
            // 
            Sampling_Interval_Label.AutoSize = true;
            Sampling_Interval_Label.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Sampling_Interval_Label.Location = new Point(7, 58);
            Sampling_Interval_Label.Name = "Sampling_Interval_Label";
            Sampling_Interval_Label.Size = new Size(151, 18);
            Sampling_Interval_Label.TabIndex = 38;
            Sampling_Interval_Label.Text = "Sampling Interval :";
            // 
            // Period_Split_Label2
            // 
            Period_Split_Label2.AutoSize = true;
            Period_Split_Label2.Location = new Point(258, 59);
            Period_Split_Label2.Name = "Period_Split_Label2";
            Period_Split_Label2.Size = new Size(13, 18);
            Period_Split_Label2.TabIndex = 47;
            Period_Split_Label2.Text = ":";
            // 
            // Sampling_Period_Hour
            // 
            Sampling_Period_Hour.Location = new Point(166, 56);
            Sampling_Period_Hour.MaxLength = 2;
            Sampling_Period_Hour.Name = "Sampling_Period_Hour";
            Sampling_Period_Hour.Size = new Size(35, 26);
            Sampling_Period_Hour.TabIndex = 45;
            Sampling_Period_Hour.Text = "00";
            Sampling_Period_Hour.TextAlign = HorizontalAlignment.Center;
            Sampling_Period_Hour.TextChanged += new EventHandler(Sampling_Period_Hour_TextChanged);
            Sampling_Period_Hour.KeyPress += new KeyPressEventHandler(Sampling_Period_Hour_KeyPress);
            // 
            // Period_Split_Label1
            // 
            Period_Split_Label1.AutoSize = true;
            Period_Split_Label1.Location = new Point(204, 59);
            Period_Split_Label1.Name = "Period_Split_Label1";
            Period_Split_Label1.Size = new Size(13, 18);
            Period_Split_Label1.TabIndex = 46;
            Period_Split_Label1.Text = ":";
            // 
            // Time_alignment
            // 
            Time_alignment.AutoSize = true;
            Time_alignment.CheckAlign = ContentAlignment.MiddleRight;
            Time_alignment.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Time_alignment.Location = new Point(43, 131);
            Time_alignment.Name = "Time_alignment";
            Time_alignment.RightToLeft = RightToLeft.Yes;
            Time_alignment.Size = new Size(123, 20);
            Time_alignment.TabIndex = 22;
            Time_alignment.Text = "Time alignment";
            Time_alignment.UseVisualStyleBackColor = true;
            // 
            // Loop_recording
            // 
            Loop_recording.AutoSize = true;
            Loop_recording.CheckAlign = ContentAlignment.MiddleRight;
            Loop_recording.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Loop_recording.Location = new Point(43, 108);
            Loop_recording.Name = "Loop_recording";
            Loop_recording.RightToLeft = RightToLeft.Yes;
            Loop_recording.Size = new Size(124, 20);
            Loop_recording.TabIndex = 21;
            Loop_recording.Text = "Loop recording";
            Loop_recording.UseVisualStyleBackColor = true;
            // 
            // Datalogger_Update
            // 
            Datalogger_Update.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Datalogger_Update.Location = new Point(609, 200);
            Datalogger_Update.Name = "Datalogger_Update";
            Datalogger_Update.Size = new Size(130, 30);
            Datalogger_Update.TabIndex = 51;
            Datalogger_Update.Text = "Update Setting";
            Datalogger_Update.UseVisualStyleBackColor = true;
            Datalogger_Update.Click += new EventHandler(Datalogger_Update_Click);
            // 
            // Set_Data_groupBox
            // 
            Set_Data_groupBox.BackColor = SystemColors.ControlLight;
            Set_Data_groupBox.Controls.Add(ID_List_box);
            Set_Data_groupBox.Controls.Add(Remove_button);
            Set_Data_groupBox.Controls.Add(Add_button);
            Set_Data_groupBox.Controls.Add(Info_comboBox);
            Set_Data_groupBox.Controls.Add(Info_Label);
            Set_Data_groupBox.Controls.Add(Category_comboBox);
            Set_Data_groupBox.Controls.Add(Category_Label);
            Set_Data_groupBox.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Set_Data_groupBox.Location = new Point(435, 7);
            Set_Data_groupBox.Name = "Set_Data_groupBox";
            Set_Data_groupBox.Size = new Size(411, 192);
            Set_Data_groupBox.TabIndex = 50;
            Set_Data_groupBox.TabStop = false;
            Set_Data_groupBox.Text = "Data Setting";
            // 
            // ID_List_box
            // 
            ID_List_box.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ID_List_box.FormattingEnabled = true;
            ID_List_box.ItemHeight = 18;
            ID_List_box.Location = new Point(8, 85);
            ID_List_box.Name = "ID_List_box";
            ID_List_box.Size = new Size(396, 94);
            ID_List_box.TabIndex = 30;
            // 
            // Remove_button
            // 
            Remove_button.Location = new Point(132, 53);
            Remove_button.Name = "Remove_button";
            Remove_button.Size = new Size(119, 28);
            Remove_button.TabIndex = 29;
            Remove_button.Text = "Remove Data";
            Remove_button.UseVisualStyleBackColor = true;
            Remove_button.Click += new EventHandler(Remove_button_Click);
            // 
            // Add_button
            // 
            Add_button.Location = new Point(9, 53);
            Add_button.Name = "Add_button";
            Add_button.Size = new Size(119, 28);
            Add_button.TabIndex = 28;
            Add_button.Text = "Add Data";
            Add_button.UseVisualStyleBackColor = true;
            Add_button.Click += new EventHandler(Add_button_Click);
            // 
            // Info_comboBox
            // 
            Info_comboBox.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Info_comboBox.FormattingEnabled = true;
            Info_comboBox.Items.AddRange(new object[] { "V", "I", "kW", "kVAR", "kVA", "PF", "kWh", "kVARh", "kVAh", "Freq" });
            Info_comboBox.Location = new Point(50, 22);
            Info_comboBox.Name = "Info_comboBox";
            Info_comboBox.Size = new Size(100, 24);
            Info_comboBox.TabIndex = 27;
            Info_comboBox.SelectedIndexChanged += new EventHandler(Info_comboBox_SelectedIndexChanged);
            // 
            // Info_Label
            // 
            Info_Label.AutoSize = true;
            Info_Label.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Info_Label.Location = new Point(8, 25);
            Info_Label.Name = "Info_Label";
            Info_Label.Size = new Size(39, 18);
            Info_Label.TabIndex = 26;
            Info_Label.Text = "Info";
            // 
            // Category_comboBox
            // 
            Category_comboBox.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Category_comboBox.FormattingEnabled = true;
            Category_comboBox.Items.AddRange(new object[] { "a", "b", "c", "tot", "avg", "Freq_a", "Freq_b", "Freq_c", "Freq_max", "Bi_Positive_kWh", "Bi_Negitive_kWh", "Bi_Net_kWh", "Bi_Total_kWh" });
            Category_comboBox.Location = new Point(231, 21);
            Category_comboBox.Name = "Category_comboBox";
            Category_comboBox.Size = new Size(100, 24);
            Category_comboBox.TabIndex = 25;
            // 
            // Category_Label
            // 
            Category_Label.AutoSize = true;
            Category_Label.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Category_Label.Location = new Point(152, 24);
            Category_Label.Name = "Category_Label";
            Category_Label.Size = new Size(76, 18);
            Category_Label.TabIndex = 24;
            Category_Label.Text = "Category";
            // 
            // Export
            // 
            Export.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Export.Location = new Point(741, 200);
            Export.Name = "Export";
            Export.Size = new Size(98, 30);
            Export.TabIndex = 1;
            Export.Text = "File Export";
            Export.UseVisualStyleBackColor = true;
            Export.Click += new EventHandler(Export_Click);
            // 
            // tabPageExpertMode
            // 
            tabPageExpertMode.BackColor = SystemColors.ControlLight;
            tabPageExpertMode.Controls.Add(panelExpert3);
            tabPageExpertMode.Controls.Add(panelExpert2);
            tabPageExpertMode.Controls.Add(panel1);
            tabPageExpertMode.Location = new Point(4, 4);
            tabPageExpertMode.Name = "tabPageExpertMode";
            tabPageExpertMode.Size = new Size(849, 313);
            tabPageExpertMode.TabIndex = 3;
            tabPageExpertMode.Text = "Expert";
            tabPageExpertMode.UseVisualStyleBackColor = true;
            // 
            // panelExpert3
            // 
            panelExpert3.BackColor = SystemColors.ControlLight;
            panelExpert3.Controls.Add(label2);
            panelExpert3.Controls.Add(btSetSalveTO);
            panelExpert3.Controls.Add(btSetSlavePort);
            panelExpert3.Controls.Add(tBSlaveTO);
            panelExpert3.Controls.Add(lbExpTabSlaveTO);
            panelExpert3.Controls.Add(tbSlavePort);
            panelExpert3.Controls.Add(lbExpTabSlavePort);
            panelExpert3.Location = new Point(0, 200);
            panelExpert3.Name = "panelExpert3";
            panelExpert3.Size = new Size(846, 39);
            panelExpert3.TabIndex = 10;
            panelExpert3.Visible = false;
            // 
            // label2
            // 
            label2.Location = new Point(456, 8);
            label2.Name = "label2";
            label2.Size = new Size(34, 18);
            label2.TabIndex = 24;
            label2.Text = "sec";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btSetSalveTO
            // 
            btSetSalveTO.Location = new Point(493, 5);
            btSetSalveTO.Name = "btSetSalveTO";
            btSetSalveTO.Size = new Size(49, 25);
            btSetSalveTO.TabIndex = 23;
            btSetSalveTO.Text = "Set";
            btSetSalveTO.UseVisualStyleBackColor = true;
            btSetSalveTO.Click += new EventHandler(btSetSalveTO_Click);
            // 
            // btSetSlavePort
            // 
            btSetSlavePort.Location = new Point(188, 5);
            btSetSlavePort.Name = "btSetSlavePort";
            btSetSlavePort.Size = new Size(49, 25);
            btSetSlavePort.TabIndex = 22;
            btSetSlavePort.Text = "Set";
            btSetSlavePort.UseVisualStyleBackColor = true;
            btSetSlavePort.Click += new EventHandler(btSetSlavePort_Click);
            // 
            // tBSlaveTO
            // 
            tBSlaveTO.Location = new Point(390, 5);
            tBSlaveTO.Name = "tBSlaveTO";
            tBSlaveTO.Size = new Size(64, 26);
            tBSlaveTO.TabIndex = 21;
            tBSlaveTO.Text = "65535";
            tBSlaveTO.TextAlign = HorizontalAlignment.Center;
            // 
            // lbExpTabSlaveTO
            // 
            lbExpTabSlaveTO.Location = new Point(259, 8);
            lbExpTabSlaveTO.Name = "lbExpTabSlaveTO";
            lbExpTabSlaveTO.Size = new Size(129, 18);
            lbExpTabSlaveTO.TabIndex = 20;
            lbExpTabSlaveTO.Text = "Slave Timeout:";
            lbExpTabSlaveTO.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbSlavePort
            // 
            tbSlavePort.Location = new Point(118, 5);
            tbSlavePort.Name = "tbSlavePort";
            tbSlavePort.Size = new Size(64, 26);
            tbSlavePort.TabIndex = 19;
            tbSlavePort.Text = "65535";
            tbSlavePort.TextAlign = HorizontalAlignment.Center;
            // 
            // lbExpTabSlavePort
            // 
            lbExpTabSlavePort.Location = new Point(1, 8);
            lbExpTabSlavePort.Name = "lbExpTabSlavePort";
            lbExpTabSlavePort.Size = new Size(112, 18);
            lbExpTabSlavePort.TabIndex = 18;
            lbExpTabSlavePort.Text = "Slave Port:";
            lbExpTabSlavePort.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelExpert2
            // 
            panelExpert2.BackColor = SystemColors.ControlLight;
            panelExpert2.Controls.Add(cBEnDiagnostic);
            panelExpert2.Controls.Add(tBBuildDate);
            panelExpert2.Controls.Add(lbExpTabBuildDate);
            panelExpert2.Controls.Add(tBSubVer);
            panelExpert2.Controls.Add(lbExpTabSubVer);
            panelExpert2.Controls.Add(tBLoopVer);
            panelExpert2.Controls.Add(lbExpTabLoopVer);
            panelExpert2.Controls.Add(btSetFreq);
            panelExpert2.Controls.Add(tBDiagMsg);
            panelExpert2.Controls.Add(btnDefaultFactory);
            panelExpert2.Controls.Add(tBReadedFreq);
            panelExpert2.Controls.Add(comboBoxSetFreq);
            panelExpert2.Controls.Add(lbExpTabFreq);
            panelExpert2.Location = new Point(0, 39);
            panelExpert2.Name = "panelExpert2";
            panelExpert2.Size = new Size(846, 162);
            panelExpert2.TabIndex = 9;
            panelExpert2.Visible = false;
            // 
            // cBEnDiagnostic
            // 
            cBEnDiagnostic.AutoSize = true;
            cBEnDiagnostic.Location = new Point(329, 4);
            cBEnDiagnostic.Name = "cBEnDiagnostic";
            cBEnDiagnostic.Size = new Size(106, 22);
            cBEnDiagnostic.TabIndex = 31;
            cBEnDiagnostic.Text = "Diagnostic";
            cBEnDiagnostic.UseVisualStyleBackColor = true;
            // 
            // tBBuildDate
            // 
            tBBuildDate.BackColor = Color.LightYellow;
            tBBuildDate.Location = new Point(119, 133);
            tBBuildDate.Name = "tBBuildDate";
            tBBuildDate.ReadOnly = true;
            tBBuildDate.Size = new Size(89, 26);
            tBBuildDate.TabIndex = 30;
            // 
            // lbExpTabBuildDate
            // 
            lbExpTabBuildDate.Location = new Point(3, 136);
            lbExpTabBuildDate.Name = "lbExpTabBuildDate";
            lbExpTabBuildDate.Size = new Size(110, 18);
            lbExpTabBuildDate.TabIndex = 29;
            lbExpTabBuildDate.Text = "Build Date:";
            lbExpTabBuildDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tBSubVer
            // 
            tBSubVer.BackColor = Color.LightYellow;
            tBSubVer.Location = new Point(119, 102);
            tBSubVer.Name = "tBSubVer";
            tBSubVer.ReadOnly = true;
            tBSubVer.Size = new Size(46, 26);
            tBSubVer.TabIndex = 28;
            // 
            // lbExpTabSubVer
            // 
            lbExpTabSubVer.Location = new Point(3, 105);
            lbExpTabSubVer.Name = "lbExpTabSubVer";
            lbExpTabSubVer.Size = new Size(110, 18);
            lbExpTabSubVer.TabIndex = 27;
            lbExpTabSubVer.Text = "Sub Version:";
            lbExpTabSubVer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tBLoopVer
            // 
            tBLoopVer.BackColor = Color.LightYellow;
            tBLoopVer.Location = new Point(119, 70);
            tBLoopVer.Name = "tBLoopVer";
            tBLoopVer.ReadOnly = true;
            tBLoopVer.Size = new Size(167, 26);
            tBLoopVer.TabIndex = 26;
            // 
            // lbExpTabLoopVer
            // 
            lbExpTabLoopVer.Location = new Point(3, 74);
            lbExpTabLoopVer.Name = "lbExpTabLoopVer";
            lbExpTabLoopVer.Size = new Size(110, 18);
            lbExpTabLoopVer.TabIndex = 25;
            lbExpTabLoopVer.Text = "Loop Version:";
            lbExpTabLoopVer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btSetFreq
            // 
            btSetFreq.Location = new Point(236, 39);
            btSetFreq.Name = "btSetFreq";
            btSetFreq.Size = new Size(49, 25);
            btSetFreq.TabIndex = 24;
            btSetFreq.Text = "Set";
            btSetFreq.UseVisualStyleBackColor = true;
            btSetFreq.Click += new EventHandler(btSetFreq_Click);
            // 
            // tBDiagMsg
            // 
            tBDiagMsg.BackColor = Color.LightYellow;
            tBDiagMsg.Location = new Point(329, 26);
            tBDiagMsg.Multiline = true;
            tBDiagMsg.Name = "tBDiagMsg";
            tBDiagMsg.ReadOnly = true;
            tBDiagMsg.ScrollBars = ScrollBars.Vertical;
            tBDiagMsg.Size = new Size(511, 70);
            tBDiagMsg.TabIndex = 23;
            // 
            // btnDefaultFactory
            // 
            btnDefaultFactory.Location = new Point(5, 3);
            btnDefaultFactory.Name = "btnDefaultFactory";
            btnDefaultFactory.Size = new Size(138, 29);
            btnDefaultFactory.TabIndex = 10;
            btnDefaultFactory.Text = "Default Factory";
            btnDefaultFactory.UseVisualStyleBackColor = true;
            btnDefaultFactory.Click += new EventHandler(btnDefaultFactory_Click);
            // 
            // tBReadedFreq
            // 
            tBReadedFreq.BackColor = Color.LightYellow;
            tBReadedFreq.Location = new Point(119, 39);
            tBReadedFreq.Name = "tBReadedFreq";
            tBReadedFreq.ReadOnly = true;
            tBReadedFreq.Size = new Size(46, 26);
            tBReadedFreq.TabIndex = 13;
            tBReadedFreq.Text = "50";
            tBReadedFreq.TextAlign = HorizontalAlignment.Center;
            // 
            // comboBoxSetFreq
            // 
            comboBoxSetFreq.FormattingEnabled = true;
            comboBoxSetFreq.Items.AddRange(new object[] { "Auto", "50", "60" });
            comboBoxSetFreq.Location = new Point(171, 39);
            comboBoxSetFreq.Name = "comboBoxSetFreq";
            comboBoxSetFreq.Size = new Size(63, 26);
            comboBoxSetFreq.TabIndex = 12;
            comboBoxSetFreq.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            comboBoxSetFreq.MouseDown += new MouseEventHandler(comboBox_MouseDown);
            // 
            // lbExpTabFreq
            // 
            lbExpTabFreq.Location = new Point(1, 42);
            lbExpTabFreq.Name = "lbExpTabFreq";
            lbExpTabFreq.Size = new Size(112, 18);
            lbExpTabFreq.TabIndex = 11;
            lbExpTabFreq.Text = "Frequency:";
            lbExpTabFreq.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(panelExpert1);
            panel1.Location = new Point(0, -1);
            panel1.Name = "panel1";
            panel1.Size = new Size(849, 315);
            panel1.TabIndex = 12;
            // 
            // panelExpert1
            // 
            panelExpert1.BackColor = SystemColors.ControlLight;
            panelExpert1.Controls.Add(button2);
            panelExpert1.Location = new Point(0, 3);
            panelExpert1.Name = "panelExpert1";
            panelExpert1.Size = new Size(846, 38);
            panelExpert1.TabIndex = 11;
            // 
            // button2
            // 
            button2.BackColor = Color.Brown;
            button2.Location = new Point(6, 3);
            button2.Name = "button2";
            button2.Size = new Size(137, 29);
            button2.TabIndex = 60;
            button2.Text = "Reset Energy";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(btnResetEnergy_Click);
            // 
            // tabPageRegister
            // 
            tabPageRegister.BackColor = SystemColors.ControlLight;
            tabPageRegister.Controls.Add(label17);
            tabPageRegister.Controls.Add(label16);
            tabPageRegister.Controls.Add(HexLabel1);
            tabPageRegister.Controls.Add(HexLabel2);
            tabPageRegister.Controls.Add(HexRadioButton);
            tabPageRegister.Controls.Add(UnsignedRadioButton);
            tabPageRegister.Controls.Add(WriteFunctionComboBox);
            tabPageRegister.Controls.Add(WriteFunctionLabel);
            tabPageRegister.Controls.Add(StopPollingButton);
            tabPageRegister.Controls.Add(StartPollingButton);
            tabPageRegister.Controls.Add(PollingValueTextBox);
            tabPageRegister.Controls.Add(WriteRegisterButton);
            tabPageRegister.Controls.Add(WriteValueTextBox);
            tabPageRegister.Controls.Add(WriteValueLabel);
            tabPageRegister.Controls.Add(WriteAddressTextBox);
            tabPageRegister.Controls.Add(WriteAddressLabel);
            tabPageRegister.Controls.Add(RegisterWriteLabel);
            tabPageRegister.Controls.Add(label15);
            tabPageRegister.Controls.Add(PollingAddressLabel);
            tabPageRegister.Controls.Add(ReadAddressTextBox);
            tabPageRegister.Controls.Add(ReadAddressLabel);
            tabPageRegister.Controls.Add(ReadFunctionComboBox);
            tabPageRegister.Controls.Add(ReadFunctionLabel);
            tabPageRegister.Controls.Add(RegisterReadLabel);
            tabPageRegister.Location = new Point(4, 4);
            tabPageRegister.Name = "tabPageRegister";
            tabPageRegister.Size = new Size(849, 313);
            tabPageRegister.TabIndex = 8;
            tabPageRegister.Text = "Register";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(683, 140);
            label17.Name = "label17";
            label17.Size = new Size(72, 18);
            label17.TabIndex = 57;
            label17.Text = "(Base 0)";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(245, 140);
            label16.Name = "label16";
            label16.Size = new Size(72, 18);
            label16.TabIndex = 56;
            label16.Text = "(Base 0)";
            // 
            // HexLabel1
            // 
            HexLabel1.AutoSize = true;
            HexLabel1.Location = new Point(130, 181);
            HexLabel1.Name = "HexLabel1";
            HexLabel1.Size = new Size(27, 18);
            HexLabel1.TabIndex = 55;
            HexLabel1.Text = "0x";
            HexLabel1.Visible = false;
            // 
            // HexLabel2
            // 
            HexLabel2.AutoSize = true;
            HexLabel2.Location = new Point(562, 182);
            HexLabel2.Name = "HexLabel2";
            HexLabel2.Size = new Size(27, 18);
            HexLabel2.TabIndex = 54;
            HexLabel2.Text = "0x";
            HexLabel2.Visible = false;
            // 
            // HexRadioButton
            // 
            HexRadioButton.AutoSize = true;
            HexRadioButton.Location = new Point(135, 17);
            HexRadioButton.Name = "HexRadioButton";
            HexRadioButton.Size = new Size(55, 22);
            HexRadioButton.TabIndex = 53;
            HexRadioButton.Text = "Hex";
            HexRadioButton.UseVisualStyleBackColor = true;
            HexRadioButton.CheckedChanged += new EventHandler(HexRadioButton_CheckedChanged);
            // 
            // UnsignedRadioButton
            // 
            UnsignedRadioButton.AutoSize = true;
            UnsignedRadioButton.Checked = true;
            UnsignedRadioButton.Location = new Point(19, 17);
            UnsignedRadioButton.Name = "UnsignedRadioButton";
            UnsignedRadioButton.Size = new Size(95, 22);
            UnsignedRadioButton.TabIndex = 52;
            UnsignedRadioButton.TabStop = true;
            UnsignedRadioButton.Text = "Unsigned";
            UnsignedRadioButton.UseVisualStyleBackColor = true;
            UnsignedRadioButton.CheckedChanged += new EventHandler(UnsignedRadioButton_CheckedChanged);
            // 
            // WriteFunctionComboBox
            // 
            WriteFunctionComboBox.FormattingEnabled = true;
            WriteFunctionComboBox.Items.AddRange(new object[] { "05 Write Single Coil", "06 Write Single Register" });
            WriteFunctionComboBox.Location = new Point(591, 97);
            WriteFunctionComboBox.Name = "WriteFunctionComboBox";
            WriteFunctionComboBox.Size = new Size(222, 26);
            WriteFunctionComboBox.TabIndex = 51;
            WriteFunctionComboBox.SelectedIndexChanged += new EventHandler(WriteFunctionComboBox_SelectedIndexChanged);
            // 
            // WriteFunctionLabel
            // 
            WriteFunctionLabel.AutoSize = true;
            WriteFunctionLabel.Location = new Point(458, 100);
            WriteFunctionLabel.Name = "WriteFunctionLabel";
            WriteFunctionLabel.Size = new Size(123, 18);
            WriteFunctionLabel.TabIndex = 50;
            WriteFunctionLabel.Text = "Write Function:";
            // 
            // StopPollingButton
            // 
            StopPollingButton.Location = new Point(32, 222);
            StopPollingButton.Name = "StopPollingButton";
            StopPollingButton.Size = new Size(111, 34);
            StopPollingButton.TabIndex = 49;
            StopPollingButton.Text = "Stop Polling";
            StopPollingButton.UseVisualStyleBackColor = true;
            StopPollingButton.Click += new EventHandler(StopPollingButton_Click);
            // 
            // StartPollingButton
            // 
            StartPollingButton.Location = new Point(31, 222);
            StartPollingButton.Name = "StartPollingButton";
            StartPollingButton.Size = new Size(111, 34);
            StartPollingButton.TabIndex = 48;
            StartPollingButton.Text = "Start Polling";
            StartPollingButton.UseVisualStyleBackColor = true;
            StartPollingButton.Click += new EventHandler(StartPollingButton_Click);
            // 
            // PollingValueTextBox
            // 
            PollingValueTextBox.BackColor = Color.LightYellow;
            PollingValueTextBox.Location = new Point(158, 177);
            PollingValueTextBox.Name = "PollingValueTextBox";
            PollingValueTextBox.ReadOnly = true;
            PollingValueTextBox.Size = new Size(81, 26);
            PollingValueTextBox.TabIndex = 47;
            PollingValueTextBox.Text = "0";
            PollingValueTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // WriteRegisterButton
            // 
            WriteRegisterButton.Location = new Point(461, 222);
            WriteRegisterButton.Name = "WriteRegisterButton";
            WriteRegisterButton.Size = new Size(75, 34);
            WriteRegisterButton.TabIndex = 46;
            WriteRegisterButton.Text = "Send";
            WriteRegisterButton.UseVisualStyleBackColor = true;
            WriteRegisterButton.Click += new EventHandler(WriteRegisterButton_Click);
            // 
            // WriteValueTextBox
            // 
            WriteValueTextBox.BackColor = SystemColors.ControlLightLight;
            WriteValueTextBox.Location = new Point(590, 178);
            WriteValueTextBox.Name = "WriteValueTextBox";
            WriteValueTextBox.Size = new Size(136, 26);
            WriteValueTextBox.TabIndex = 45;
            WriteValueTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // WriteValueLabel
            // 
            WriteValueLabel.AutoSize = true;
            WriteValueLabel.Location = new Point(458, 181);
            WriteValueLabel.Name = "WriteValueLabel";
            WriteValueLabel.Size = new Size(100, 18);
            WriteValueLabel.TabIndex = 44;
            WriteValueLabel.Text = "Write value:";
            // 
            // WriteAddressTextBox
            // 
            WriteAddressTextBox.BackColor = SystemColors.ControlLightLight;
            WriteAddressTextBox.Location = new Point(590, 137);
            WriteAddressTextBox.Name = "WriteAddressTextBox";
            WriteAddressTextBox.Size = new Size(87, 26);
            WriteAddressTextBox.TabIndex = 43;
            WriteAddressTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // WriteAddressLabel
            // 
            WriteAddressLabel.AutoSize = true;
            WriteAddressLabel.Location = new Point(458, 140);
            WriteAddressLabel.Name = "WriteAddressLabel";
            WriteAddressLabel.Size = new Size(118, 18);
            WriteAddressLabel.TabIndex = 42;
            WriteAddressLabel.Text = "Write address:";
            // 
            // RegisterWriteLabel
            // 
            RegisterWriteLabel.AutoSize = true;
            RegisterWriteLabel.Location = new Point(432, 58);
            RegisterWriteLabel.Name = "RegisterWriteLabel";
            RegisterWriteLabel.Size = new Size(169, 18);
            RegisterWriteLabel.TabIndex = 41;
            RegisterWriteLabel.Text = "Write Single Register";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(104, 181);
            label15.Name = "label15";
            label15.Size = new Size(20, 18);
            label15.TabIndex = 39;
            label15.Text = "=";
            // 
            // PollingAddressLabel
            // 
            PollingAddressLabel.AutoSize = true;
            PollingAddressLabel.Location = new Point(30, 181);
            PollingAddressLabel.Name = "PollingAddressLabel";
            PollingAddressLabel.Size = new Size(68, 18);
            PollingAddressLabel.TabIndex = 38;
            PollingAddressLabel.Text = "000000";
            // 
            // ReadAddressTextBox
            // 
            ReadAddressTextBox.BackColor = SystemColors.ControlLightLight;
            ReadAddressTextBox.Location = new Point(158, 137);
            ReadAddressTextBox.Name = "ReadAddressTextBox";
            ReadAddressTextBox.Size = new Size(81, 26);
            ReadAddressTextBox.TabIndex = 37;
            ReadAddressTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // ReadAddressLabel
            // 
            ReadAddressLabel.AutoSize = true;
            ReadAddressLabel.Location = new Point(29, 140);
            ReadAddressLabel.Name = "ReadAddressLabel";
            ReadAddressLabel.Size = new Size(114, 18);
            ReadAddressLabel.TabIndex = 36;
            ReadAddressLabel.Text = "Read address:";
            // 
            // ReadFunctionComboBox
            // 
            ReadFunctionComboBox.FormattingEnabled = true;
            ReadFunctionComboBox.Items.AddRange(new object[] { "01 Read Coil", "02 Read Discrete Input", "03 Read Holding Register", "04 Read Input Register" });
            ReadFunctionComboBox.Location = new Point(158, 97);
            ReadFunctionComboBox.Name = "ReadFunctionComboBox";
            ReadFunctionComboBox.Size = new Size(222, 26);
            ReadFunctionComboBox.TabIndex = 35;
            ReadFunctionComboBox.SelectedIndexChanged += new EventHandler(ReadFunctionComboBox_SelectedIndexChanged);
            // 
            // ReadFunctionLabel
            // 
            ReadFunctionLabel.AutoSize = true;
            ReadFunctionLabel.Location = new Point(30, 100);
            ReadFunctionLabel.Name = "ReadFunctionLabel";
            ReadFunctionLabel.Size = new Size(119, 18);
            ReadFunctionLabel.TabIndex = 34;
            ReadFunctionLabel.Text = "Read Function:";
            // 
            // RegisterReadLabel
            // 
            RegisterReadLabel.AutoSize = true;
            RegisterReadLabel.Location = new Point(7, 58);
            RegisterReadLabel.Name = "RegisterReadLabel";
            RegisterReadLabel.Size = new Size(165, 18);
            RegisterReadLabel.TabIndex = 33;
            RegisterReadLabel.Text = "Read Single Register";
            // 
            // TipSupportList
            // 
            TipSupportList.ToolTipTitle = "Support Device List:";
            // 
            // button1
            // 
            button1.Location = new Point(21, 65);
            button1.Name = "button1";
            button1.Size = new Size(120, 27);
            button1.TabIndex = 1;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = SystemColors.Control;
            tableLayoutPanel1.ColumnCount = 9;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 101f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 11f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 243f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 127f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 88f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125f));
            tableLayoutPanel1.Controls.Add(label4, 7, 0);
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new Size(200, 100);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // label4
            // 
            label4.BorderStyle = BorderStyle.Fixed3D;
            label4.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label4.Location = new Point(675, 3);
            label4.Margin = new Padding(3);
            label4.Name = "label4";
            label4.Size = new Size(1, 27);
            label4.TabIndex = 57;
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.None;
            label5.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.Location = new Point(3, 3);
            label5.Name = "label5";
            label5.Size = new Size(64, 27);
            label5.TabIndex = 0;
            label5.Text = "Status:";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(859, 634);
            this.Controls.Add(flowLayoutPanel1);
            this.Font = new Font("Tahoma", 10.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            this.Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            Load += new EventHandler(MainForm_Load);
            flowLayoutPanel1.ResumeLayout(false);
            panelConnection.ResumeLayout(false);
            panelLanguages.ResumeLayout(false);
            panelLanguages.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPageConnection.ResumeLayout(false);
            tabPageConnection.PerformLayout();
            tableLayoutPanelStatusBar.ResumeLayout(false);
            tableLayoutPanelStatusBar.PerformLayout();
            ((ISupportInitialize)pictureBoxStatus).EndInit();
            tabControl2.ResumeLayout(false);
            tabPageRealtimeMeasure.ResumeLayout(false);
            panelPowerMesurements.ResumeLayout(false);
            panelPowerMesurements.PerformLayout();
            gb_dataLog.ResumeLayout(false);
            gb_dataLog.PerformLayout();
            panel_grpCh1.ResumeLayout(false);
            panel_grpCh1.PerformLayout();
            panel_grpCh4.ResumeLayout(false);
            panel_grpCh4.PerformLayout();
            panel_grpCh2.ResumeLayout(false);
            panel_grpCh2.PerformLayout();
            panel_grpCh5.ResumeLayout(false);
            panel_grpCh5.PerformLayout();
            panel_grpCh3.ResumeLayout(false);
            panel_grpCh3.PerformLayout();
            panel2.ResumeLayout(false);
            tabPageAnalysisInformation.ResumeLayout(false);
            groupBoxHarmonic.ResumeLayout(false);
            groupBoxHarmonic.PerformLayout();
            panelPhaseAngle.ResumeLayout(false);
            panelPhaseAngle.PerformLayout();
            ((ISupportInitialize)chartAngle).EndInit();
            tabPageDoRelay.ResumeLayout(false);
            panelDORelay.ResumeLayout(false);
            panelDORelay.PerformLayout();
            tabPageHarmonics.ResumeLayout(false);
            panelHarmonics.ResumeLayout(false);
            panelHarmonics.PerformLayout();
            ((ISupportInitialize)HarmonicChart).EndInit();
            tabPageVoltageDipSwell.ResumeLayout(false);
            panel9.ResumeLayout(false);
            groupBoxDip.ResumeLayout(false);
            groupBoxSwell.ResumeLayout(false);
            panelDipSwellSet.ResumeLayout(false);
            panelDipSwellSet.PerformLayout();
            tabPageDatalog.ResumeLayout(false);
            panelDatalog.ResumeLayout(false);
            Message_groupBox.ResumeLayout(false);
            Message_groupBox.PerformLayout();
            Operation_Model_groupBox.ResumeLayout(false);
            Operation_Model_groupBox.PerformLayout();
            Parameter_groupBox.ResumeLayout(false);
            Parameter_groupBox.PerformLayout();
            Set_Data_groupBox.ResumeLayout(false);
            Set_Data_groupBox.PerformLayout();
            tabPageExpertMode.ResumeLayout(false);
            panelExpert3.ResumeLayout(false);
            panelExpert3.PerformLayout();
            panelExpert2.ResumeLayout(false);
            panelExpert2.PerformLayout();
            panel1.ResumeLayout(false);
            panelExpert1.ResumeLayout(false);
            tabPageRegister.ResumeLayout(false);
            tabPageRegister.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panelConnection;
        private Panel panelLanguages;
        private RadioButton Lang_zh_CN;
        private RadioButton Lang_zh_TW;
        private RadioButton Lang_en_US;
        private System.Windows.Forms.Label languagesLabel;
        private TabControl tabControl1;
        private TabPage tabPageConnection;
        private System.Windows.Forms.Label labelLocalIP;
        private Button buttonDisconnect;
        private Button buttonConnect;
        private ComboBox comboBoxChannel;
        private Button buttonModify;
        private System.Windows.Forms.Label labelChannel;
        private Button buttonReset;
        private RTUConfigControl rtuConfigControl1;
        private MTCPConfigControl mtcpConfigControl1;
        private RadioButton radioButton_tcp;
        private System.Windows.Forms.Label sepLabel;
        private System.Windows.Forms.Label labelCommInterface;
        private RadioButton radioButton_com;
        private TableLayoutPanel tableLayoutPanelStatusBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelStatusbarTitle;
        private System.Windows.Forms.Label labelConnStatusStr;
        private System.Windows.Forms.Label sepLabel4;
        private System.Windows.Forms.Label labelRtuReadTime;
        private PictureBox pictureBoxStatus;
        private System.Windows.Forms.Label labelMessage;
        private TabControl tabControl2;
        private TabPage tabPageRealtimeMeasure;
        private Panel panelPowerMesurements;
        private System.Windows.Forms.Label labelCh1;
        private System.Windows.Forms.Label labelCh2;
        private System.Windows.Forms.Label labelCT1;
        private System.Windows.Forms.Label labelCT2;
        private GroupBox gb_dataLog;
        private TextBox tBLogRateSec;
        private System.Windows.Forms.Label lbLogRateSec;
        private System.Windows.Forms.Label lbLogRate;
        private Button btn_StopLog;
        private Button btn_StartLog;
        private Button btn_savePath;
        private TextBox tb_logFilePath;
        private System.Windows.Forms.Label label_LogPath;
        private System.Windows.Forms.Label sepLabel3;
        private System.Windows.Forms.Label voltageLabel;
        private System.Windows.Forms.Label pfLabel;
        private System.Windows.Forms.Label currentLabel;
        private System.Windows.Forms.Label kwLabel;
        private System.Windows.Forms.Label kVALabel;
        private TextBox TB_PF_a;
        private System.Windows.Forms.Label kvarLabel;
        private TextBox TB_kVA_a;
        private TextBox TB_PF_b;
        private TextBox TB_kVA_b;
        private TextBox TB_kvar_a;
        private TextBox TB_V_b;
        private TextBox TB_kvar_b;
        private TextBox TB_V_a;
        private TextBox TB_kW_a;
        private TextBox TB_I_b;
        private TextBox TB_kW_b;
        private TextBox TB_I_a;
        private Panel panel_grpCh1;
        private System.Windows.Forms.Label labelCh4;
        private System.Windows.Forms.Label labelCh3;
        private TextBox TB_V_avg;
        private TextBox TB_V_c;
        private TextBox TB_PF_c;
        private TextBox TB_kVA_c;
        private TextBox TB_PF_tot;
        private TextBox TB_kvar_c;
        private TextBox TB_I_avg;
        private TextBox TB_I_c;
        private TextBox TB_kVA_tot;
        private TextBox TB_kvar_tot;
        private TextBox TB_kW_c;
        private TextBox TB_kW_tot;
        private System.Windows.Forms.Label labelCT3;
        private Panel panel_grpCh4;
        private TextBox TB_Freq_avg;
        private TextBox TB_Freq_c;
        private Panel panel_grpCh2;
        private TextBox TB_kWh_tot;
        private TextBox TB_kWh_c;
        private TextBox TB_kvarh_tot;
        private TextBox TB_kvarh_c;
        private TextBox TB_kVAh_c;
        private TextBox TB_kVAh_tot;
        private Panel panel_grpCh5;
        private System.Windows.Forms.Label FreqLabel;
        private TextBox TB_Freq_b;
        private TextBox TB_Freq_a;
        private Panel panel_grpCh3;
        private System.Windows.Forms.Label kvahLabel;
        private TextBox TB_kWh_b;
        private TextBox TB_kVAh_a;
        private TextBox TB_kWh_a;
        private TextBox TB_kVAh_b;
        private TextBox TB_kvarh_b;
        private TextBox TB_kvarh_a;
        private System.Windows.Forms.Label kwhLabel;
        private System.Windows.Forms.Label kvarhLabel;
        private Panel panel2;
        private Button btnResetEnergy;
        private TabPage tabPageAnalysisInformation;
        private GroupBox groupBoxHarmonic;
        private ComboBox comboBoxHarmonicUnit2;
        private Button buttonSelectModify;
        private TextBox textBoxVTHD;
        private System.Windows.Forms.Label labelVTHD;
        private ComboBox comboBoxSelect;
        private TextBox textBoxITHD;
        private System.Windows.Forms.Label labelITHD;
        private System.Windows.Forms.Label labelPhaseSelect;
        private Panel panelPhaseAngle;
        private System.Windows.Forms.Label labelPAngleC;
        private System.Windows.Forms.Label labelPAngleB;
        private System.Windows.Forms.Label labelPAngleA;
        private TextBox textBoxPAngleC;
        private TextBox textBoxPAngleB;
        private TextBox textBoxPAngleA;
        private System.Windows.Forms.Label labelIAngleAC;
        private System.Windows.Forms.Label labelIAngleBC;
        private System.Windows.Forms.Label labelIAngleAB;
        private TextBox textBoxIAngleAC;
        private TextBox textBoxIAngleBC;
        private TextBox textBoxIAngleAB;
        private System.Windows.Forms.Label labelVAngleAC;
        private System.Windows.Forms.Label labelVAngleBC;
        private System.Windows.Forms.Label labelVAngleAB;
        private TextBox textBoxVAngleAC;
        private TextBox textBoxVAngleBC;
        private TextBox textBoxVAngleAB;
        private Chart chartAngle;
        private TabPage tabPageDoRelay;
        private Panel panelDORelay;
        private Button btn_DO2;
        private Button btn_PwrOn2;
        private Button btn_PwrOn1;
        private Button btn_DO1;
        private TextBox textBox_PwrOn2;
        private TextBox textBox_PwrOn1;
        private TextBox textBox_DO2;
        private TextBox textBox_PwrOnValue;
        private TextBox textBox_DoCh2;
        private TextBox textBox_DoCh1;
        private TextBox textBox_DoValue;
        private TextBox textBox_DO1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private TabPage tabPageHarmonics;
        private Panel panelHarmonics;
        private ComboBox comboBoxHarmonicUnit;
        private System.Windows.Forms.Label labelDistortion;
        private Chart HarmonicChart;
        private Button buttonSelectModify2;
        private TextBox textBoxTHD;
        private System.Windows.Forms.Label label14;
        private ComboBox comboBoxIVTHD;
        private ComboBox comboBoxSelect2;
        private System.Windows.Forms.Label labelPhaseSelect2;
        private TabPage tabPageVoltageDipSwell;
        private Panel panel9;
        private GroupBox groupBoxDip;
        private System.Windows.Forms.Label labelDipC_AccumValue;
        private System.Windows.Forms.Label labelDipB_nowValue;
        private System.Windows.Forms.Label labelDipB_now;
        private System.Windows.Forms.Label labelDipA_now;
        private System.Windows.Forms.Label labelDipC_now;
        private System.Windows.Forms.Label labelDipA_nowValue;
        private System.Windows.Forms.Label labelDipC_nowValue;
        private System.Windows.Forms.Label labelDipA_Accum;
        private System.Windows.Forms.Label labelDipB_Accum;
        private System.Windows.Forms.Label labelDipC_Accum;
        private System.Windows.Forms.Label labelDipA_AccumValue;
        private System.Windows.Forms.Label labelDipB_AccumValue;
        private GroupBox groupBoxSwell;
        private System.Windows.Forms.Label labelSwellB_now;
        private System.Windows.Forms.Label labelSwellC_nowValue;
        private System.Windows.Forms.Label labelSwellA_now;
        private System.Windows.Forms.Label labelSwellB_nowValue;
        private System.Windows.Forms.Label labelSwellC_now;
        private System.Windows.Forms.Label labelSwellA_nowValue;
        private System.Windows.Forms.Label labelSwellA_AccumValue;
        private System.Windows.Forms.Label labelSwellC_Accum;
        private System.Windows.Forms.Label labelSwellA_Accum;
        private System.Windows.Forms.Label labelSwellB_AccumValue;
        private System.Windows.Forms.Label labelSwellC_AccumValue;
        private System.Windows.Forms.Label labelSwellB_Accum;
        private Panel panelDipSwellSet;
        private Button buttonVolDipSwellDisable;
        private Button buttonResetSwellCounts;
        private Button buttonResetDipCounts;
        private Button buttonModifyVoltageDipSwell;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private TextBox textBoxBaseVoltageDipSwell;
        private TextBox textBoxVoltageSwellLimit;
        private TextBox textBoxVoltageDipLimit;
        private System.Windows.Forms.Label labelBaseVoltageDipSwell;
        private System.Windows.Forms.Label labelVoltageSwellOVLimit;
        private System.Windows.Forms.Label labelVoltageDipLimit;
        private TabPage tabPageDatalog;
        private Panel panelDatalog;
        private Button btn_ResetDL;
        private GroupBox Message_groupBox;
        private System.Windows.Forms.Label Records_Label;
        private System.Windows.Forms.Label Records;
        private System.Windows.Forms.Label Logger_Status_Label;
        private System.Windows.Forms.Label Logger_Status;
        private GroupBox Operation_Model_groupBox;
        private RadioButton Interval_radioButton;
        private RadioButton Stop_radioButton;
        private RadioButton Run_radioButton;
        private DateTimePicker PeriodEndTime;
        private DateTimePicker PeriodStartTime;
        private DateTimePicker PeriodEndDate;
        private System.Windows.Forms.Label Period_End_Time_Label;
        private System.Windows.Forms.Label Period_Start_Time_Label;
        private DateTimePicker PeriodStartDate;
        private GroupBox Parameter_groupBox;
        private CheckBox Sync_checkBox;
        private System.Windows.Forms.Label Other_Parameters_Label;
        private DateTimePicker RTCTime;
        private DateTimePicker RTCDate;
        private TextBox Sampling_Period_Second;
        private System.Windows.Forms.Label RTCtime_Label;
        private TextBox Sampling_Period_Minute;
        private System.Windows.Forms.Label Sampling_Interval_Label;
        private System.Windows.Forms.Label Period_Split_Label2;
        private TextBox Sampling_Period_Hour;
        private System.Windows.Forms.Label Period_Split_Label1;
        private CheckBox Time_alignment;
        private CheckBox Loop_recording;
        private Button Datalogger_Update;
        private GroupBox Set_Data_groupBox;
        private ListBox ID_List_box;
        private Button Remove_button;
        private Button Add_button;
        private ComboBox Info_comboBox;
        private System.Windows.Forms.Label Info_Label;
        private ComboBox Category_comboBox;
        private System.Windows.Forms.Label Category_Label;
        private Button Export;
        private TabPage tabPageExpertMode;
        private Panel panelExpert3;
        private System.Windows.Forms.Label label2;
        private Button btSetSalveTO;
        private Button btSetSlavePort;
        private TextBox tBSlaveTO;
        private System.Windows.Forms.Label lbExpTabSlaveTO;
        private TextBox tbSlavePort;
        private System.Windows.Forms.Label lbExpTabSlavePort;
        private Panel panelExpert2;
        private CheckBox cBEnDiagnostic;
        private TextBox tBBuildDate;
        private System.Windows.Forms.Label lbExpTabBuildDate;
        private TextBox tBSubVer;
        private System.Windows.Forms.Label lbExpTabSubVer;
        private TextBox tBLoopVer;
        private System.Windows.Forms.Label lbExpTabLoopVer;
        private Button btSetFreq;
        private TextBox tBDiagMsg;
        private Button btnDefaultFactory;
        private TextBox tBReadedFreq;
        private ComboBox comboBoxSetFreq;
        private System.Windows.Forms.Label lbExpTabFreq;
        private Panel panel1;
        private Panel panelExpert1;
        private Button button2;
        private TabPage tabPageRegister;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label HexLabel1;
        private System.Windows.Forms.Label HexLabel2;
        private RadioButton HexRadioButton;
        private RadioButton UnsignedRadioButton;
        private ComboBox WriteFunctionComboBox;
        private System.Windows.Forms.Label WriteFunctionLabel;
        private Button StopPollingButton;
        private Button StartPollingButton;
        private TextBox PollingValueTextBox;
        private Button WriteRegisterButton;
        private TextBox WriteValueTextBox;
        private System.Windows.Forms.Label WriteValueLabel;
        private TextBox WriteAddressTextBox;
        private System.Windows.Forms.Label WriteAddressLabel;
        private System.Windows.Forms.Label RegisterWriteLabel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label PollingAddressLabel;
        private TextBox ReadAddressTextBox;
        private System.Windows.Forms.Label ReadAddressLabel;
        private ComboBox ReadFunctionComboBox;
        private System.Windows.Forms.Label ReadFunctionLabel;
        private System.Windows.Forms.Label RegisterReadLabel;
        private ToolTip TipSupportList;
        private Button button1;
        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

    }
}
