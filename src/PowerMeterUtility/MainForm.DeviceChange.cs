/*
 * Reacts to Windows device-change messages on the main form. When the form is in Modbus RTU mode
 * and connected, the arrival of a serial port with the configured name reopens that port through
 * pmmsClient. It also holds form-wide static values, such as a default parity list and a shared
 * DataCOMForm instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PowerMeterUtility.Actions;
using PowerMeterUtility.Dialogs;
using System.IO.Ports;
using PowerMeterUtility.Utility;
using PowerMeterUtility.Helps;

namespace PowerMeterUtility
{
    public partial class MainForm : Form
    {
        public static bool IsMainFormClosed = false;
        public static bool IsMainFormInitialed = false;
        public static Parity[] DefaultParity = new Parity[] { Parity.None, Parity.Odd, Parity.Even };
        public static DataCOMForm dcform = new DataCOMForm();
        public static uint ID_Number = 24;


        /// <summary>
        /// Laid out to match the start of the native port broadcast header. dbcp_name is only the
        /// first character of a null-terminated UTF-16 name, which is read from its offset rather
        /// than through this field.
        /// </summary>
        public struct DEV_BROADCAST_PORT
        {
            public uint dbcp_size;
            public uint dbcp_devicetype;
            public uint dbcp_reserved;
            public char dbcp_name;
        }

        /// <summary>
        /// A port arrival (WM_DEVICECHANGE, DBT_DEVICEARRIVAL, DBT_DEVTYP_PORT) named like the
        /// connected RTU port, as when its USB-serial adapter is plugged back, reopens that port.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The && chain short-circuits, so LParam is read as a port header only after the
            // message and event checks pass. The name must equal comSetting.comNo exactly, in case
            // and length.
            if (m.Msg == 0x0219 && (int)m.WParam == 0x8000 && !IsDisconnect && CommInterface == CommInterfaceType.Modbus_RTU
                && Marshal.PtrToStructure<DEV_BROADCAST_PORT>(m.LParam).dbcp_devicetype == 3
                && Marshal.PtrToStringUni(m.LParam + (int)Marshal.OffsetOf<DEV_BROADCAST_PORT>("dbcp_name")) == comSetting.comNo)
            {
                pmmsClient.Re_Initial_COM_RTU_byTimer(comSetting);
            }
            // Every message, handled or not, still goes to the base handler.
            base.WndProc(ref m);
        }
    }
}
