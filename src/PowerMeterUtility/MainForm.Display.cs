/*
 * Shows meter readings, harmonic, dip/swell and phase-angle data on MainForm's controls, reports
 * connection state and status messages, and sends a few Modbus writes from button clicks. Most
 * setters take arrays read elsewhere and run their control updates through Invoke, which waits
 * until the delegate has finished, so a value built inside the delegate, such as the log line in
 * SetPM36Value, is complete when the caller continues. Status and connection methods check
 * InvokeRequired and reach the controls only on the UI thread. SetMeterConnState stores its
 * localization key and arguments in shared fields before formatting. Writes go through
 * pmmsClient.RTU_Write with argument objects whose port and unit ID are copied from mArgs, and
 * parameter writes then disconnect and may reconnect the meter.
 */
#region using
using System;
using System.IO;
using System.Windows.Forms;
using PowerMeterUtility.Actions;
using PowerMeterUtility.Models;
using PowerMeterUtility.Properties;
using PluginCore.Utilities;
using Modbus;
using Modbus.Device;
using System.Threading;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
#endregion

namespace PowerMeterUtility
{
	public partial class MainForm : Form
	{
		#region HarmonicInfo

		/// <summary>
		/// Expects at least 31 values: index 0 is the total shown in textBoxTHD, and indices 1 to
		/// 30 become chart points.
		/// </summary>
		private void setHarmonicsValue(float[] HarmonicValue)
		{
			Invoke(new MethodInvoker(
			() =>
			{
				string strFormat = "f4";
				textBoxTHD.Text = FormatNumberString(HarmonicValue[0], strFormat); //CH3
				// Clearing first keeps the chart at exactly 30 points on each refresh instead of
				// adding to the previous set.
				this.HarmonicChart.Series["HarmonicSeries"].Points.Clear();
				for (int i = 1; i < 31; i++)
				{
					// The X label is i + 1, so array index 1 is plotted as "2" and index 30 as
					// "31". Each value goes through FormatNumberString, so its four decimals match
					// the text box.
					this.HarmonicChart.Series["HarmonicSeries"].Points.AddXY((i + 1).ToString(), FormatNumberString(HarmonicValue[i], strFormat));
				}

			}));
		}

		/// <summary>
		/// Same layout as setHarmonicsValue, but every value is scaled by 100 and shown with two
		/// decimals. For example, 0.0345 becomes "3.45%" in the text box and 3.45 on the chart.
		/// </summary>
		private void setHarmonicsPercentage(float[] HarmonicValue)
		{
			Invoke(new MethodInvoker(
			() =>
			{
				string strFormat = "f2";
				textBoxTHD.Text = FormatNumberString((HarmonicValue[0] * 100), strFormat) + "%"; //CH3
				this.HarmonicChart.Series["HarmonicSeries"].Points.Clear();
				for (int i = 1; i < 31; i++)
				{
					this.HarmonicChart.Series["HarmonicSeries"].Points.AddXY((i + 1).ToString(), FormatNumberString(HarmonicValue[i] * 100, strFormat));
				}
			}));
		}

		#endregion HarmonicInfo

		#region VoltageDipSwellInfo

		/// <summary>
		/// Has no Invoke of its own, so callers must already be on the UI thread. Reads only reg[0]
		/// to reg[2] and shows the raw register numbers without scaling.
		/// </summary>
		private void setVoltageDipSwellSet(ushort[] reg)
		{
			textBoxVoltageDipLimit.Text = reg[0].ToString();
			textBoxVoltageSwellLimit.Text = reg[1].ToString();
			textBoxBaseVoltageDipSwell.Text = reg[2].ToString();
		}

		/// <summary>
		/// Needs at least 12 values. Indices 6 to 11 fill the present-value labels and indices 0 to
		/// 5 the accumulated labels, each in A, B, C order for dips and then swells. Values use
		/// plain ToString, not FormatNumberString.
		/// </summary>
		private void setVoltageDipSwellValue(float[] VoltageDipSwellValue)
		{
			Invoke(new MethodInvoker(
			() =>
			{
				labelDipA_nowValue.Text = VoltageDipSwellValue[6].ToString(); //new 7
				labelDipB_nowValue.Text = VoltageDipSwellValue[7].ToString(); //new 8
				labelDipC_nowValue.Text = VoltageDipSwellValue[8].ToString(); //new 9
				labelSwellA_nowValue.Text = VoltageDipSwellValue[9].ToString(); //new 10
				labelSwellB_nowValue.Text = VoltageDipSwellValue[10].ToString(); //new 11
				labelSwellC_nowValue.Text = VoltageDipSwellValue[11].ToString(); //new 12
				labelDipA_AccumValue.Text = VoltageDipSwellValue[0].ToString(); //1
				labelDipB_AccumValue.Text = VoltageDipSwellValue[1].ToString(); //2
				labelDipC_AccumValue.Text = VoltageDipSwellValue[2].ToString(); //3
				labelSwellA_AccumValue.Text = VoltageDipSwellValue[3].ToString(); //4
				labelSwellB_AccumValue.Text = VoltageDipSwellValue[4].ToString(); //5
				labelSwellC_AccumValue.Text = VoltageDipSwellValue[5].ToString(); //6

			}));

		}

		#endregion VoltageDipSwellInfo

		#region HarmonicMagnitude and Phase Angle

		private void setHarmonicSelectValue(ushort[] reg_Select)
		{
			Invoke(new MethodInvoker(
			() =>
			{
				// The same register value sets both combo boxes, so they always show the same
				// selection. A value outside either list's range throws from inside the Invoke
				// call.
				comboBoxSelect.SelectedIndex = reg_Select[0];
				comboBoxSelect2.SelectedIndex = reg_Select[0];
			}));
		}

		private void setHarmonicValue(float[] HarmonicValue)
		{
			Invoke(new MethodInvoker(
			() =>
			{
				// Index 0 of the unit combo shows the raw ratio with four decimals. Any other
				// index shows a percentage with two decimals, e.g. 0.0345 shows as "0.0345" or
				// "3.45%".
				if (comboBoxHarmonicUnit2.SelectedIndex == 0)
				{
					// These two lines call ToString directly, so a zero shows as "0.0000", whereas
					// the percent branch goes through FormatNumberString and shows "0%".
					textBoxVTHD.Text = HarmonicValue[0].ToString("f4");
					textBoxITHD.Text = HarmonicValue[1].ToString("f4");
				}
				else
				{
					textBoxVTHD.Text = FormatNumberString(HarmonicValue[0] * 100, "f2") + "%";
					textBoxITHD.Text = FormatNumberString(HarmonicValue[1] * 100, "f2") + "%";
				}

			}));
		}

		/// <summary>
		/// Expects nine values: indices 0 to 2 feed the voltage angle boxes, 3 to 5 the current
		/// angle boxes, and 6 to 8 the per-phase boxes. The same values also place the six chart
		/// series.
		/// </summary>
		private void setAngleValue(float[] AngleValue)
		{
			//Must use in order to set value.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(
				() =>
				{
					// Calls itself again on the UI thread; the return below stops the
					// worker-thread call from touching the controls a second time.
					setAngleValue(AngleValue);
				}));

				return;
			}

			// Anything thrown below, such as too short an array or a series with fewer than two
			// points, is caught and dropped. In that case the controls keep whatever was set
			// before the failing line.
			try
			{
				textBoxVAngleAB.Text = AngleValue[0].ToString();
				textBoxVAngleBC.Text = AngleValue[1].ToString();
				textBoxVAngleAC.Text = AngleValue[2].ToString();
				textBoxIAngleAB.Text = AngleValue[3].ToString();
				textBoxIAngleBC.Text = AngleValue[4].ToString();
				textBoxIAngleAC.Text = AngleValue[5].ToString();
				textBoxPAngleA.Text = AngleValue[6].ToString();
				textBoxPAngleB.Text = AngleValue[7].ToString();
				textBoxPAngleC.Text = AngleValue[8].ToString();

				this.chartAngle.Series["VA"].Points[1].Label = "VA"; //if not set ,the labels lost.
				this.chartAngle.Series["VB"].Points[1].Label = "VB";
				this.chartAngle.Series["VC"].Points[1].Label = "VC";
				this.chartAngle.Series["IA"].Points[1].Label = "IA";
				this.chartAngle.Series["IB"].Points[1].Label = "IB";
				this.chartAngle.Series["IC"].Points[1].Label = "IC";

				// All six series are put on the primary X axis and the secondary Y axis, so the
				// voltage and current vectors share one set of axes.
				this.chartAngle.Series["VA"].XAxisType = AxisType.Primary;
				this.chartAngle.Series["VB"].XAxisType = AxisType.Primary;
				this.chartAngle.Series["VC"].XAxisType = AxisType.Primary;
				this.chartAngle.Series["VA"].YAxisType = AxisType.Secondary;
				this.chartAngle.Series["VB"].YAxisType = AxisType.Secondary;
				this.chartAngle.Series["VC"].YAxisType = AxisType.Secondary;

				this.chartAngle.Series["IA"].XAxisType = AxisType.Primary;
				this.chartAngle.Series["IB"].XAxisType = AxisType.Primary;
				this.chartAngle.Series["IC"].XAxisType = AxisType.Primary;
				this.chartAngle.Series["IA"].YAxisType = AxisType.Secondary;
				this.chartAngle.Series["IB"].YAxisType = AxisType.Secondary;
				this.chartAngle.Series["IC"].YAxisType = AxisType.Secondary;

				this.chartAngle.Series["VA"].BorderWidth = 5; //2018/1/23
				this.chartAngle.Series["VB"].BorderWidth = 5;
				this.chartAngle.Series["VC"].BorderWidth = 5;
				this.chartAngle.Series["IA"].BorderWidth = 5;
				this.chartAngle.Series["IB"].BorderWidth = 5;
				this.chartAngle.Series["IC"].BorderWidth = 5;

				this.chartAngle.Series["VA"].Color = Color.Red; //2018/1/23
				this.chartAngle.Series["VB"].Color = Color.FromArgb(255, 20, 147);
				this.chartAngle.Series["VC"].Color = Color.FromArgb(255, 0, 255);
				this.chartAngle.Series["IA"].Color = Color.FromArgb(0, 0, 255);
				this.chartAngle.Series["IB"].Color = Color.FromArgb(21, 237, 245);
				this.chartAngle.Series["IC"].Color = Color.FromArgb(30, 144, 255);

				// Point 0 of every series is fixed at (0, 0), so each series draws a line from the
				// origin to its point 1.
				this.chartAngle.Series["VA"].Points[0].XValue = 0; //2018/1/14
				this.chartAngle.Series["VA"].Points[0].YValues[0] = 0;
				this.chartAngle.Series["VB"].Points[0].XValue = 0; //2018/1/14
				this.chartAngle.Series["VB"].Points[0].YValues[0] = 0;
				this.chartAngle.Series["VC"].Points[0].XValue = 0; //2018/1/14
				this.chartAngle.Series["VC"].Points[0].YValues[0] = 0;
				this.chartAngle.Series["IA"].Points[0].XValue = 0; //2018/1/14
				this.chartAngle.Series["IA"].Points[0].YValues[0] = 0;
				this.chartAngle.Series["IB"].Points[0].XValue = 0; //2018/1/14
				this.chartAngle.Series["IB"].Points[0].YValues[0] = 0;
				this.chartAngle.Series["IC"].Points[0].XValue = 0; //2018/1/14
				this.chartAngle.Series["IC"].Points[0].YValues[0] = 0;

				// Every point 1 gets the same Y value of 50, so all six vectors have equal length
				// and only their X value, which comes from the angles, differs.
				this.chartAngle.Series["VA"].Points[1].YValues[0] = 50;
				this.chartAngle.Series["VB"].Points[1].YValues[0] = 50;
				this.chartAngle.Series["VC"].Points[1].YValues[0] = 50;
				this.chartAngle.Series["IA"].Points[1].YValues[0] = 50;
				this.chartAngle.Series["IB"].Points[1].YValues[0] = 50;
				this.chartAngle.Series["IC"].Points[1].YValues[0] = 50;
				// VA is the reference at 0, VB sits at AngleValue[0] and VC at AngleValue[2].
				this.chartAngle.Series["VA"].Points[1].XValue = 0; //2018/1/14
				this.chartAngle.Series["VB"].Points[1].XValue = AngleValue[0]; //2018/1/14
				this.chartAngle.Series["VC"].Points[1].XValue = AngleValue[2]; //2018/1/14
				// Each current is placed at its own phase voltage's X value plus that phase's
				// offset from indices 6 to 8. For example, with AngleValue[0] = 120 and
				// AngleValue[7] = 30, IB is drawn at 150.
				this.chartAngle.Series["IA"].Points[1].XValue = 0 + AngleValue[6]; //2018/1/14
				this.chartAngle.Series["IB"].Points[1].XValue = AngleValue[0] + AngleValue[7]; //2018/1/14
				this.chartAngle.Series["IC"].Points[1].XValue = AngleValue[2] + AngleValue[8]; //2018/1/14
			}
			catch (Exception)
			{ }
		}
		#endregion

		#region FormatNumberString
		/// <summary>
		/// A nonzero value gets five decimals, e.g. 1.5 becomes "1.50000", while zero stays "0".
		/// Both use the current culture.
		/// </summary>
		private string FormatNumberString(float fValue)
		{
			if (fValue != 0)
				return fValue.ToString("f5"); //f5 means only five decimal places;
			else
				return fValue.ToString();
		}

		/// <summary>
		/// Same zero rule as the overload above, but with the caller's format: for example 0 with
		/// "f2" gives "0", and 2.5 with "f2" gives "2.50".
		/// </summary>
		public string FormatNumberString(float fValue, string StringFormat)
		{
			if (fValue != 0)
				return fValue.ToString(StringFormat);
			else
				return fValue.ToString();
		}

		#endregion FormatNumberString

		/// <summary>
		/// Set Power Meter Measurement Value.
		/// </summary>
		/// <param name="fValue">float value array.</param>
		private void SetPM36Value(float[] fValue)
		{
			// The log line is started only when logging is on and the log file already exists. Its
			// timestamp uses the invariant culture so the date format does not follow the user's
			// locale.
			string logData = string.Empty;
			if (enableLog && File.Exists(strLogFilePath))
			{
				logData = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ",";
			}

			// Invoke waits for the delegate to finish, so the fields appended to logData inside it
			// are in place before the Data Logger section below runs.
			Invoke(new MethodInvoker(
			() =>
			{
				///CH3
				if (panel_grpCh3.Visible)
				{
					//CH3 Value
					if (fValue.Length >= 9)
					{
						TB_V_a.Text = FormatNumberString(fValue[0]);
						TB_I_a.Text = FormatNumberString(fValue[1]);
						TB_kW_a.Text = FormatNumberString(fValue[2]);
						TB_kvar_a.Text = FormatNumberString(fValue[3]);
						TB_kVA_a.Text = FormatNumberString(fValue[4]);
						// The PF boxes show the absolute value, so the sign of the power factor
						// reading is not displayed or logged.
						TB_PF_a.Text = FormatNumberString(Math.Abs(fValue[5]));
						TB_kWh_a.Text = FormatNumberString(fValue[6]);
						TB_kvarh_a.Text = FormatNumberString(fValue[7]);
						TB_kVAh_a.Text = FormatNumberString(fValue[8]);

						if (!string.IsNullOrEmpty(logData))
						{
							// The log takes the text already formatted for display, so logged
							// numbers use the same five-decimal and zero rules as the boxes.
							logData += TB_V_a.Text + "," +
							TB_I_a.Text + "," +
							TB_kW_a.Text + "," +
							TB_kvar_a.Text + "," +
							TB_kVA_a.Text + "," +
							TB_PF_a.Text + "," +
							TB_kWh_a.Text + "," +
							TB_kvarh_a.Text + "," +
							TB_kVAh_a.Text + ",";
						}
					}

					//CH1 Value
					if (fValue.Length >= 18)
					{
						TB_V_b.Text = FormatNumberString(fValue[9]);
						TB_I_b.Text = FormatNumberString(fValue[10]);
						TB_kW_b.Text = FormatNumberString(fValue[11]);
						TB_kvar_b.Text = FormatNumberString(fValue[12]);
						TB_kVA_b.Text = FormatNumberString(fValue[13]);
						TB_PF_b.Text = FormatNumberString(Math.Abs(fValue[14]));
						TB_kWh_b.Text = FormatNumberString(fValue[15]);
						TB_kvarh_b.Text = FormatNumberString(fValue[16]);
						TB_kVAh_b.Text = FormatNumberString(fValue[17]);
						if (!string.IsNullOrEmpty(logData))
						{
							logData += TB_V_b.Text + "," +
							TB_I_b.Text + "," +
							TB_kW_b.Text + "," +
							TB_kvar_b.Text + "," +
							TB_kVA_b.Text + "," +
							TB_PF_b.Text + "," +
							TB_kWh_b.Text + "," +
							TB_kvarh_b.Text + "," +
							TB_kVAh_b.Text + ",";
						}
					}
				}

				///CH2
				if (panel_grpCh2.Visible)
				{
					//CH2 Value
					if (fValue.Length >= 27)
					{
						TB_V_c.Text = FormatNumberString(fValue[18]);
						TB_I_c.Text = FormatNumberString(fValue[19]);
						TB_kW_c.Text = FormatNumberString(fValue[20]);
						TB_kvar_c.Text = FormatNumberString(fValue[21]);
						TB_kVA_c.Text = FormatNumberString(fValue[22]);
						TB_PF_c.Text = FormatNumberString(Math.Abs(fValue[23]));
						TB_kWh_c.Text = FormatNumberString(fValue[24]);
						TB_kvarh_c.Text = FormatNumberString(fValue[25]);
						TB_kVAh_c.Text = FormatNumberString(fValue[26]);
						if (!string.IsNullOrEmpty(logData))
						{
							logData += TB_V_c.Text + "," +
							TB_I_c.Text + "," +
							TB_kW_c.Text + "," +
							TB_kvar_c.Text + "," +
							TB_kVA_c.Text + "," +
							TB_PF_c.Text + "," +
							TB_kWh_c.Text + "," +
							TB_kvarh_c.Text + "," +
							TB_kVAh_c.Text + ",";
						}
					}

					//CH1+2 Summary Value
					if (fValue.Length >= 36)
					{
						TB_V_avg.Text = FormatNumberString(fValue[27]);
						TB_I_avg.Text = FormatNumberString(fValue[28]);
						TB_kW_tot.Text = FormatNumberString(fValue[29]);
						TB_kvar_tot.Text = FormatNumberString(fValue[30]);
						TB_kVA_tot.Text = FormatNumberString(fValue[31]);
						TB_PF_tot.Text = FormatNumberString(Math.Abs(fValue[32]));
						TB_kWh_tot.Text = FormatNumberString(fValue[33]);
						TB_kvarh_tot.Text = FormatNumberString(fValue[34]);
						TB_kVAh_tot.Text = FormatNumberString(fValue[35]);
						if (!string.IsNullOrEmpty(logData))
						{
							logData += TB_V_avg.Text + "," +
							TB_I_avg.Text + "," +
							TB_kW_tot.Text + "," +
							TB_kvar_tot.Text + "," +
							TB_kVA_tot.Text + "," +
							TB_PF_tot.Text + "," +
							TB_kWh_tot.Text + "," +
							TB_kvarh_tot.Text + "," +
							TB_kVAh_tot.Text + ",";
						}
					}
				}

				///Frequency Control.
				if (panel_grpCh5.Visible && (fValue.Length >= 38))
				{
					// Indices 36 and 37 depend on panel_grpCh5, while indices 38 and 39 below
					// depend on panel_grpCh4.
					TB_Freq_a.Text = FormatNumberString(fValue[36]);
					TB_Freq_b.Text = FormatNumberString(fValue[37]);

					if (!string.IsNullOrEmpty(logData))
					{
						logData += TB_Freq_a.Text + "," +
						TB_Freq_b.Text + ",";
					}
				}
				if (panel_grpCh4.Visible && (fValue.Length >= 40))
				{
					TB_Freq_c.Text = FormatNumberString(fValue[38]);
					TB_Freq_avg.Text = FormatNumberString(fValue[39]);

					if (!string.IsNullOrEmpty(logData))
					{
						logData += TB_Freq_c.Text + "," +
						TB_Freq_avg.Text + ",";
					}
				}

				///Diagnostics
				if (!string.IsNullOrEmpty(logData) && cBEnDiagnostic.Checked)
				{
					// Takes the first run of digits from the read-time label that SetReadRateLabel
					// writes, e.g. "Read: 125 ms" gives "125". An empty label gives an empty
					// column.
					logData += Regex.Match(labelRtuReadTime.Text, @"\d+").Value + ",";
					logData += tBDiagMsg.Text + ",";
				}

				return;
			}));

			#region Data Logger

			// An empty logData means logging is off, so the rate counter only advances while
			// logging.
			if (!string.IsNullOrEmpty(logData))
			{
				try
				{
					// With logRateSecs = 3, the counter goes 0, 1, 2, 0 over successive calls, so
					// one line is written every third call, starting with the first.
					if (counter_lograte == 0 || counter_lograte >= logRateSecs)
					{
						// Append mode opens and closes the file for each line, so the file is not
						// held open between calls.
						using (StreamWriter sw = new StreamWriter(strLogFilePath, true))
						{
							sw.WriteLine(logData);
						}
					}
				}
				catch
				{
				}
				// The counter advances even when the write above threw, so the timing of later
				// rows is kept.
				counter_lograte = (++counter_lograte) % logRateSecs;
			}
			#endregion Data Logger
		}

		/// <summary>
		/// Clear Power Meter measurement value.
		/// </summary>
		private void ClearPM36Value()
		{
			// Blanks all 40 measurement and frequency boxes regardless of which panels are
			// visible.
			Invoke(new MethodInvoker(
			() =>
			{
				///Channel A
				TB_V_a.Text = string.Empty;
				TB_I_a.Text = string.Empty;
				TB_kW_a.Text = string.Empty;
				TB_kvar_a.Text = string.Empty;
				TB_kVA_a.Text = string.Empty;
				TB_PF_a.Text = string.Empty;
				TB_kWh_a.Text = string.Empty;
				TB_kvarh_a.Text = string.Empty;
				TB_kVAh_a.Text = string.Empty;
				TB_Freq_a.Text = string.Empty;

				///Channel B
				TB_V_b.Text = string.Empty;
				TB_I_b.Text = string.Empty;
				TB_kW_b.Text = string.Empty;
				TB_kvar_b.Text = string.Empty;
				TB_kVA_b.Text = string.Empty;
				TB_PF_b.Text = string.Empty;
				TB_kWh_b.Text = string.Empty;
				TB_kvarh_b.Text = string.Empty;
				TB_kVAh_b.Text = string.Empty;
				TB_Freq_b.Text = string.Empty;

				///Channel C
				TB_V_c.Text = string.Empty;
				TB_I_c.Text = string.Empty;
				TB_kW_c.Text = string.Empty;
				TB_kvar_c.Text = string.Empty;
				TB_kVA_c.Text = string.Empty;
				TB_PF_c.Text = string.Empty;
				TB_kWh_c.Text = string.Empty;
				TB_kvarh_c.Text = string.Empty;
				TB_kVAh_c.Text = string.Empty;
				TB_Freq_c.Text = string.Empty;

				///Avg.Total
				TB_V_avg.Text = string.Empty;
				TB_I_avg.Text = string.Empty;
				TB_kW_tot.Text = string.Empty;
				TB_kvar_tot.Text = string.Empty;
				TB_kVA_tot.Text = string.Empty;
				TB_PF_tot.Text = string.Empty;
				TB_kWh_tot.Text = string.Empty;
				TB_kvarh_tot.Text = string.Empty;
				TB_kVAh_tot.Text = string.Empty;
				TB_Freq_avg.Text = string.Empty;

				// Update forces the emptied boxes to repaint at once instead of waiting for the
				// next paint message.
				this.Update();
				return;
			}));
		}

		/// <summary>
		/// Touches labelMessage directly, so it must run on the UI thread. The two wrappers below
		/// marshal before calling it. Nothing is shown while the form is being disposed.
		/// </summary>
		public void SetStatusMessage(string msg, Color fontcolor)
		{
			if (!this.Disposing)
			{
				this.labelMessage.Text = msg;
				this.labelMessage.ForeColor = fontcolor;
				this.Update();
			}
		}

		public void SetErrorStatusMessage(string msg)
		{
			// A null message returns at once, so the previous message and its color stay on
			// screen.
			if (msg == null)
				return;

			if (this.InvokeRequired)
			{
				// Error messages are always shown in red and info messages below in blue; the
				// color is the only difference between the two wrappers.
				this.Invoke(new MethodInvoker(() =>
					{
						SetStatusMessage(msg, Color.Red);
					}
				));
			}
			else
			{
				SetStatusMessage(msg, Color.Red);
			}
		}

		public void SetInfoStatusMessage(string msg)
		{
			if (msg == null)
				return;

			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() =>
					{
						SetStatusMessage(msg, Color.Blue);
					}
				));
			}
			else
			{
				SetStatusMessage(msg, Color.Blue);
			}
		}

		public void SetReadRateStatus(long readRateMilliSec)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() =>
					{
						SetReadRateLabel(readRateMilliSec);
					}
				));
			}
			else
			{
				SetReadRateLabel(readRateMilliSec);
			}
		}

		private void SetReadRateLabel(long readRateMilliSec)
		{
			// A negative rate clears the label. Otherwise it shows the localized "Read" text
			// followed by the milliseconds.
			if (readRateMilliSec >= 0)
			{
				string sReadLabel = PluginCore.Localization.TextHelper.GetString("Label.Read");
				labelRtuReadTime.Text = sReadLabel + ": " + readRateMilliSec.ToString() + " ms";
			}
			else
			{
				labelRtuReadTime.Text = string.Empty;
			}
		}

		/// <summary>
		/// Update the meter connection state status.
		/// </summary>
		/// <param name="state">MeterConnectState</param>
		/// <param name="keyStr">Localization string key.</param>
		public void SetMeterConnState(MeterConnectState state, string keyStr, string arg0)
		{
			// The shorter overloads pass empty strings for the missing arguments into the
			// five-argument form.
			SetMeterConnState(state, keyStr, arg0, string.Empty, string.Empty);
		}

		public void SetMeterConnState(MeterConnectState state, string keyStr, string arg0, string arg1)
		{
			SetMeterConnState(state, keyStr, arg0, arg1, string.Empty);
		}

		public void SetMeterConnState(MeterConnectState state, string keyStr, string arg0, string arg1, string arg2)
		{
			// The key and arguments are kept in shared fields, not just used here, so they outlive
			// this call.
			LabelKeyStr = keyStr;
			ArgStr0 = arg0;
			ArgStr1 = arg1;
			ArgStr2 = arg2;

			// Null or empty inputs are stored as string.Empty, so none of the four fields is left
			// null and the lookup key is never null.
			if (string.IsNullOrEmpty(LabelKeyStr))
				LabelKeyStr = string.Empty;
			if (string.IsNullOrEmpty(ArgStr0))
				ArgStr0 = string.Empty;
			if (string.IsNullOrEmpty(ArgStr1))
				ArgStr1 = string.Empty;
			if (string.IsNullOrEmpty(ArgStr2))
				ArgStr2 = string.Empty;

			string sFormat = PluginCore.Localization.TextHelper.GetString(LabelKeyStr);
			// The localized text is used as a format string with up to three placeholders. For
			// example, a text "Port {0} failed" with arg0 "COM3" gives "Port COM3 failed".
			string message = string.Format(sFormat, ArgStr0, ArgStr1, ArgStr2);

			ExecState = state;
			SetMeterConnState(state, message);
		}

		private void SetMeterConnState(MeterConnectState state, string msg)
		{
			// ExecState is set before any marshaling, so it changes even when the UI update is
			// queued onto the UI thread.
			ExecState = state;

			if (string.IsNullOrEmpty(msg))
				LabelKeyStr = string.Empty;//Refresh time will update message

			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() =>
					{
						UpdateUIState(state, msg);
					}
				));
			}
			else
			{
				UpdateUIState(state, msg);
			}
		}

		private void UpdateUIState(MeterConnectState state, string msg)
		{
			// Each state sets an icon and a localized status word. FAILED reports the message as
			// an error and the other three as info; a state not listed leaves the UI as it is.
			switch (state)
			{
				case MeterConnectState.INIT:
					this.pictureBoxStatus.Image = Resources.info;
					this.labelConnStatusStr.Text = PluginCore.Localization.TextHelper.GetString("Label.Initial");
					// UpdateUIState always runs on the UI thread, so the wrapper's InvokeRequired
					// check is false here and it calls SetStatusMessage directly.
					this.SetInfoStatusMessage(msg);
					break;
				case MeterConnectState.SUCCESS:
					this.pictureBoxStatus.Image = Resources.green_button;
					this.labelConnStatusStr.Text = PluginCore.Localization.TextHelper.GetString("Label.Connected");
					this.SetInfoStatusMessage(msg);
					break;
				case MeterConnectState.RETRY:
					this.pictureBoxStatus.Image = Resources.loadinfo_net;
					this.labelConnStatusStr.Text = PluginCore.Localization.TextHelper.GetString("Label.Retrying");
					this.SetInfoStatusMessage(msg);
					break;
				case MeterConnectState.FAILED:
					this.pictureBoxStatus.Image = Resources.red_button;
					this.labelConnStatusStr.Text = PluginCore.Localization.TextHelper.GetString("Label.Disconnected");
					this.SetErrorStatusMessage(msg);
					break;
			}
		}

		private void textBoxMeterType_TextChanged(object sender, EventArgs e)
		{
			// The test reads strMeterType, not the text box that raised the event, and matches by
			// substring, so a longer type name that contains a listed one also matches.
			if (strMeterType.Contains("PM-2133") || strMeterType.Contains("PM-3133") || strMeterType.Contains("PM-3033")
				|| strMeterType.Contains("PM-4324") || strMeterType.Contains("PM-4312") || strMeterType.Contains("I-8033W-PM")
				|| strMeterType.Contains("PM-5133"))
			{
				this.labelCh1.Text = PluginCore.Localization.TextHelper.GetString("Label.PhaseA") + ":";
				this.labelCh2.Text = PluginCore.Localization.TextHelper.GetString("Label.PhaseB") + ":";
				this.labelCh3.Text = PluginCore.Localization.TextHelper.GetString("Label.PhaseC") + ":";
				this.labelCh4.Text = PluginCore.Localization.TextHelper.GetString("Label.AvgTotal") + ":";
				this.labelCT1.Visible = true;
				this.labelCT2.Visible = true;
				this.labelCT3.Visible = true;
				if (strMeterType.Contains("PM-4324") || strMeterType.Contains("PM-4312"))
				{
					// For these two types the CT numbers follow the selected channel in steps of
					// three: channel index 0 gives CT-1 to CT-3, and index 1 gives CT-4 to CT-6.
					this.labelCT1.Text = "(CT-" + ((comboBoxChannel.SelectedIndex * 3) + 1).ToString() + ")";
					this.labelCT2.Text = "(CT-" + ((comboBoxChannel.SelectedIndex * 3) + 2).ToString() + ")";
					this.labelCT3.Text = "(CT-" + ((comboBoxChannel.SelectedIndex * 3) + 3).ToString() + ")";
				}
				else
				{
					this.labelCT1.Text = "(CT-1)";
					this.labelCT2.Text = "(CT-2)";
					this.labelCT3.Text = "(CT-3)";
				}
			}
			else
			{
				// Any other type gets generic channel captions and hides the CT labels, but leaves
				// their text as it was.
				this.labelCh1.Text = PluginCore.Localization.TextHelper.GetString("Label.Channel1") + ":";
				this.labelCh2.Text = PluginCore.Localization.TextHelper.GetString("Label.Channel2") + ":";
				this.labelCh3.Text = PluginCore.Localization.TextHelper.GetString("Label.Channel3") + ":";
				this.labelCh4.Text = PluginCore.Localization.TextHelper.GetString("Label.Channel4") + ":";
				this.labelCT1.Visible = false;
				this.labelCT2.Visible = false;
				this.labelCT3.Visible = false;
			}
		}

		private void radioButton_com_CheckedChanged(object sender, EventArgs e)
		{
			bool bIsRtuOnTop = radioButton_com.Checked;
			// If the RTU control is in front of the TCP control, i is raised by one. When the two
			// are adjacent, i ends as the higher of their two indices: RTU 0 and TCP 1 give 1, and
			// RTU 1 and TCP 0 also give 1.
			int i = tabPageConnection.Controls.GetChildIndex(rtuConfigControl1, false);
			if (i < tabPageConnection.Controls.GetChildIndex(mtcpConfigControl1, false))
				i += 1;

			if (bIsRtuOnTop)
			{
				#region Connection Interface Control
				CommInterface = CommInterfaceType.Modbus_RTU;
				radioButton_com.ForeColor = SystemColors.ControlText;
				radioButton_tcp.ForeColor = Color.DarkGray;
				this.rtuConfigControl1.Enabled = bIsRtuOnTop;
				this.mtcpConfigControl1.Enabled = !bIsRtuOnTop;
				//Change z-order
				tabPageConnection.Controls.SetChildIndex(this.rtuConfigControl1, (i - 1));
				tabPageConnection.Controls.SetChildIndex(this.mtcpConfigControl1, (i));

				#endregion Connection Interface Control
			}
			else
			{
				#region Connection Interface Control

				CommInterface = CommInterfaceType.Modbus_TCP;
				radioButton_com.ForeColor = Color.DarkGray;
				radioButton_tcp.ForeColor = SystemColors.ControlText;
				this.rtuConfigControl1.Enabled = bIsRtuOnTop;
				this.mtcpConfigControl1.Enabled = !bIsRtuOnTop;
				//Change z-order
				tabPageConnection.Controls.SetChildIndex(this.rtuConfigControl1, (i));
				// The reverse of the RTU branch: the TCP control takes the front index, so the
				// enabled panel always sits on top.
				tabPageConnection.Controls.SetChildIndex(this.mtcpConfigControl1, (i - 1));

				#endregion Connection Interface Control
			}
		}

		private void btn_DO1_Click(object sender, EventArgs e)
		{
			// The button toggles the output: a box showing "1" sends false, and any other text,
			// including an empty box, sends true.
			bool bOut = textBox_DO1.Text == "1" ? false : true;
			Write_DO(0x1000, bOut);
		}

		private void btn_DO2_Click(object sender, EventArgs e)
		{
			bool bOut = textBox_DO2.Text == "1" ? false : true;
			Write_DO(0x1001, bOut);
		}

		private void btn_PwrOn1_Click(object sender, EventArgs e)
		{
			bool bOut = textBox_PwrOn1.Text == "1" ? false : true;
			Write_DO(0x1010, bOut);
		}

		private void btn_PwrOn2_Click(object sender, EventArgs e)
		{
			bool bOut = textBox_PwrOn2.Text == "1" ? false : true;
			Write_DO(0x1011, bOut);
		}

		private void Write_DO(int address, bool value)
		{
			bool[] bData = new bool[1] { value };
			// mArgs_DO is a shared field. Its port and unit ID are copied from mArgs on each call,
			// so a changed connection is picked up on the next write.
			mArgs_DO.comNo = mArgs.comNo;
			mArgs_DO.modbusID = mArgs.modbusID;
			// Function 0x0F writes the single coil at the given address. A refused write is
			// shown to the user.
			mArgs_DO.funcNo = 0x0F;
			mArgs_DO.startAddress = (ushort)address;
			mArgs_DO.length = 1;

			try
			{
				// An exception from the client is caught and dropped without any message to the
				// user. Only a failure code that comes back is reported, through WriteSucceeded.
				WriteSucceeded(pmmsClient.RTU_Write(mArgs_DO, bData));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Tells the user when the meter did not take a write, and gives whether it did.
		/// </summary>
		private bool WriteSucceeded(int hr)
		{
			if (!HRESULTS.Succeeded(hr))
			{
				MessageBox.Show(this, PluginCore.Localization.TextHelper.GetString("Info.WriteFailed"), PluginCore.Localization.TextHelper.GetString("Title.ErrorDialog"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return HRESULTS.Succeeded(hr);
		}

		/// <summary>
		/// Writes one holding register with function 0x10, then disconnects. The 100 ms Sleep
		/// blocks the calling thread before the optional reconnect. If the meter refuses the
		/// write, the user is told and the disconnect and reconnect are skipped.
		/// </summary>
		private void Write_SysParam(ushort address, ushort usData, bool reConnect)
		{
			// mArgs_sys is reused for every parameter write, and only these five fields are set
			// here.
			mArgs_sys.comNo = mArgs.comNo;
			mArgs_sys.modbusID = mArgs.modbusID;
			mArgs_sys.funcNo = 0x10;
			mArgs_sys.startAddress = address;
			mArgs_sys.length = 1;

			try
			{
				if (!WriteSucceeded(pmmsClient.RTU_Write(mArgs_sys, new ushort[] { usData })))
				{
					return;
				}

				// reconnect to make sure the settings take effect
				buttonDisconnect.PerformClick();
				// PerformClick runs the Disconnect handler on the calling thread before the Sleep.
				// When reConnect is false, the meter is left disconnected.
				System.Threading.Thread.Sleep(100);
				if (reConnect)
					buttonConnect.PerformClick();
			}
			catch
			{
			}
		}

		private void changePMInfo(bool enable)
		{
			// Only the config control for the active interface is changed. The other keeps its
			// previous EnablePMInfo state, while the three buttons always follow enable.
			if (this.CommInterface == CommInterfaceType.Modbus_RTU)
				this.rtuConfigControl1.EnablePMInfo = enable;
			else if (this.CommInterface == CommInterfaceType.Modbus_TCP)
				this.mtcpConfigControl1.EnablePMInfo = enable;

			this.buttonModify.Enabled = enable;
			this.buttonReset.Enabled = enable;
			this.btnResetEnergy.Enabled = enable;
		}

		private void btnResetEnergy_Click(object sender, EventArgs e)
		{
			string sTitle = PluginCore.Localization.TextHelper.GetString("Title.ConfirmDialog");
			string message = PluginCore.Localization.TextHelper.GetString("Label.ResetEnergyMsg");
			DialogResult dialogResult = MessageBox.Show(this, message, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (dialogResult == DialogResult.Yes)
			{
				// The address and value depend on the device. The multi-channel types send the
				// 1-based channel number, so ChannelSelectIndex 0 sends 1.
				if (this.Is_old_PM213x_Device)
					this.Write_SysParam(0x482, 0x55, true);   //write '1154', 85. 0x55(85) is magic.
				else if (strMeterType == "PM-4324" || strMeterType == "PM-4312" || strMeterType == "PM-4324A")
					this.Write_SysParam(0x100B, (ushort)(1 + ChannelSelectIndex), true); //write '4107' with selected channel number (1~n)
				else
					this.Write_SysParam(0x100B, 0x55, true);  //write '4107', 85. 0x55(85) is magic.

				// This sleep blocks the UI thread for a further half second after the write has
				// disconnected and reconnected.
				System.Threading.Thread.Sleep(500);
			}
		}

		private void btnDefaultFactory_Click(object sender, EventArgs e)
		{
			// Write "Default factory setting" to ID (0x32)
			string sTitle = PluginCore.Localization.TextHelper.GetString("Title.ConfirmDialog");
			string message = PluginCore.Localization.TextHelper.GetString("Label.DefaultFactoryMsg");
			DialogResult dialogResult = MessageBox.Show(this, message, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (dialogResult == DialogResult.Yes)
			{
				// A fresh argument object is used, so this sequence does not change the shared
				// mArgs_DO or mArgs_sys.
				Modbus_Func_Args mArgs_factory = new Modbus_Func_Args();
				mArgs_factory.comNo = mArgs.comNo;
				mArgs_factory.modbusID = mArgs.modbusID;
				mArgs_factory.funcNo = 0x10;
				mArgs_factory.startAddress = 0x32;
				mArgs_factory.length = 2;

				// The first write covers two registers starting at 0x32. The next write reuses the
				// same start address with length 1.
				ushort[] dataValue = new ushort[] { 1, 0x100 };
				// The results of these direct RTU_Write calls are not checked. Only the last step,
				// which goes through Write_SysParam, reports a refused write.
				pmmsClient.RTU_Write(mArgs_factory, dataValue);

				mArgs_factory.length = 1;
				dataValue = new ushort[] { 0x55 };
				pmmsClient.RTU_Write(mArgs_factory, dataValue);

				// Each one-second sleep blocks the UI thread between steps of the sequence.
				System.Threading.Thread.Sleep(1000);

				//Write '0x34' (Force to default factory setting)
				mArgs_factory.startAddress = 0x34;
				mArgs_factory.length = 1;
				dataValue = new ushort[] { 0x55 };
				pmmsClient.RTU_Write(mArgs_factory, dataValue);

				System.Threading.Thread.Sleep(1000);

				// Clear bit 0 in chunk 0x32, 0x33
				mArgs_factory.startAddress = 0x32;
				mArgs_factory.length = 2;
				dataValue = new ushort[] { 0x0, 0x0 };
				// Zeroes both registers at 0x32 and 0x33 that the first write in this sequence
				// set.
				pmmsClient.RTU_Write(mArgs_factory, dataValue);

				// Write sync signal to 0x100C (4108)
				this.Write_SysParam(0x100C, 0x55, false);

				System.Windows.Forms.MessageBox.Show(this, PluginCore.Localization.TextHelper.GetString("Label.RePowerOn"), "", MessageBoxButtons.OK);

				// Write default host address 192.168.255.1
				this.mtcpConfigControl1.UserIP = "192.168.255.1";
			}
		}
	}
}
