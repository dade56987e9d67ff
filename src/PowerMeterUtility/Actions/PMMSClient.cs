/*
 * Manages Modbus master connections over serial RTU ports and TCP sockets, and sends reads and
 * writes through them. Each transport is stored in a collector list and in a map keyed by port
 * name, or by the address and port joined with ":" for TCP, and the Modbus master built on it is
 * stored under the same key. RTU_Read, RTU_Write and ComPortTryCase find the master by that key,
 * so one of the Connect methods must run first. Disconnect and Dispose empty every collection, and
 * the re-bind and re-initialize methods replace the TCP or serial entries after a communication
 * error. Connect failures return -2 after a message box, and read or write failures return E_FAIL.
 */
namespace PowerMeterUtility.Actions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using Modbus;
    using Modbus.Device;
    using PluginCore.Localization;
    using PowerMeterUtility.Action;
    using PluginCore.Helpers;
    using PowerMeterUtility.Models;
    
    /// <summary>
    /// Only single port, client and master objects are ever locked here, never the lists or
    /// dictionaries. A master and the transport it wraps always share one key, and RTU_Read relies
    /// on that to reach the matching serial port or TCP client.
    /// </summary>
    public class PMMSClient
    {
        #region Constructor

        /// <summary>
        /// Status codes follow the HRESULT convention used by HRESULTS.Succeeded in ComPortTryCase.
        /// 0x80004005 is the standard unspecified-failure HRESULT and needs unchecked because it is
        /// larger than int.MaxValue.
        /// </summary>
        private const int S_OK = 0;
        private const int E_FAIL = unchecked((int)0x80004005);

        /// <summary>
        /// Serial ports opened by this instance. Dispose and Disconnect walk this list to close
        /// them, and comMap holds the same ports by name for lookup.
        /// </summary>
        private List<DisposableSerialPort> comCollector;
        private List<TcpClient> tcpCollector;
        /// <summary>
        /// Masters for every transport. Dispose calls Dispose on each one, while Disconnect and
        /// Re_Bind_TCP only clear the list.
        /// </summary>
        private List<IModbusMaster> modbusCollector;
        /// <summary>
        /// Connect, ConnectCOM and ConnectTCP skip creating a connection when this map already
        /// holds the key. RTU_Read and RTU_Write return E_FAIL without sending when the key is
        /// absent.
        /// </summary>
        private Dictionary<string, IModbusMaster> modbusMap;
        private Dictionary<string, DisposableSerialPort> comMap;
        private Dictionary<string, TcpClient> tcpMap;
        private StreamWriter CommExcepLogger;
        private IPEndPoint LocalEndPoint;
        /// <summary>
        /// Counts the timer ticks in which the COM port was not listed. Renew_Com_RTU_byTimer stops
        /// rescheduling once it passes 300, while Re_Initial_COM_RTU uses a local counter of its
        /// own.
        /// </summary>
        private int retryNo;

        /// <summary>
        /// No port or socket is opened here; every collection starts empty until a Connect method
        /// runs.
        /// </summary>
        public PMMSClient()
        {
            comCollector = new List<DisposableSerialPort>();
            tcpCollector = new List<TcpClient>();
            modbusCollector = new List<IModbusMaster>();
            modbusMap = new Dictionary<string, IModbusMaster>();
            comMap = new Dictionary<string, DisposableSerialPort>();
            tcpMap = new Dictionary<string, TcpClient>();
        }

        /// <summary>
        /// Closes and disposes every serial port, shuts down every TCP client and disposes every
        /// master, clearing each map before its list. An exception outside the per-client TCP try
        /// skips the remaining steps and lands in the outer catch, which only empties the
        /// collections.
        /// </summary>
        public void Dispose()
        {
            try
            {
                comMap.Clear();
                if (comCollector.Count > 0)
                {
                    foreach (DisposableSerialPort port in comCollector)
                    {
                        if (port.IsOpen)
                        {
                            port.Close();
                        }
                        port.Dispose();
                    }
                    comCollector.Clear();
                }

                tcpMap.Clear();
                if (tcpCollector.Count > 0)
                {
                    foreach (TcpClient client in tcpCollector)
                    {
                        try
                        {
                            // Both directions are shut down before the socket and the client are
                            // closed. The empty catch lets one failing client leave the rest of
                            // the loop running.
                            client.Client.Shutdown(SocketShutdown.Both);
                            client.Client.Close();
                            client.Close();
                        }
                        catch
                        { }
                    }
                    tcpCollector.Clear();
                }

                modbusMap.Clear();
                if (modbusCollector.Count > 0)
                {
                    foreach (IModbusMaster dev in modbusCollector)
                    {
                        dev.Dispose();
                    }
                    modbusCollector.Clear();
                }
            }
            catch
            {
                comMap.Clear();
                tcpMap.Clear();
                modbusMap.Clear();
                comCollector.Clear();
                tcpCollector.Clear();
                modbusCollector.Clear();
            }
        }

        /// <summary>
        /// Opens and registers a port only when the node's ComNo is not yet in modbusMap and equals
        /// comSet.comNo. Otherwise nothing is opened and 0 is still returned. For example, a node
        /// on "COM3" with comSet.comNo "COM4" returns 0 with no port. On an exception it shows the
        /// port, node text and slave address and returns -2.
        /// </summary>
        public int Connect(DevNode devNode, ComSetting comSet)
        {
            int ret = -1;
            string sCOM = string.Empty;
            string nodeName = string.Empty;
            byte slaveAddress = 0;

            try
            {
                nodeName = devNode.Text;
                slaveAddress = devNode.Address;
                sCOM = devNode.ComNo;
                if (!modbusMap.ContainsKey(sCOM) && comSet.comNo == sCOM)
                {
                    DisposableSerialPort port = new DisposableSerialPort(sCOM);
                    port.BaudRate = comSet.baudRate;
                    port.DataBits = comSet.dataBit;
                    // comSet.parity is cast and used as an index into DefaultParity, so it has to
                    // be 0, 1 or 2. Any stop-bit value other than 1 gives two stop bits.
                    port.Parity = DefaultParity[(int)comSet.parity];
                    port.StopBits = (comSet.stopBit == 1 ? StopBits.One : StopBits.Two);
                    port.ReadTimeout = comSet.timeout;
                    port.WriteTimeout = comSet.timeout;

                    if (!port.IsOpen)
                    {
                        port.Open();
                    }

                    // Registration happens only after Open returns, so a port that throws while
                    // opening never enters a collection.
                    comCollector.Add(port);
                    comMap[comSet.comNo] = port;
                    // The RTU master wraps this exact port object, so replacing the port also
                    // requires a new master, as the re-initialize methods do.
                    IModbusSerialMaster modbus = ModbusSerialMaster.CreateRtu(port);
                    modbusCollector.Add(modbus);
                    modbusMap[comSet.comNo] = modbus;
                }
                ret = 0;
            }
            catch (Exception ex)
            {
                string StrConnFailed = PluginCore.Localization.TextHelper.GetString("Info.ConnFailed");
                string strMessage = PluginCore.Localization.TextHelper.GetString("Label.ComSettingError");
                strMessage = string.Format(strMessage, sCOM, nodeName, slaveAddress);
                MessageBox.Show(ex.Message + "\n\n" + strMessage, StrConnFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = -2;
            }
            return ret;
        }

        /// <summary>
        /// Works like Connect but takes the port name directly. An empty name returns -1 after a
        /// message box, and a name that differs from comSet.comNo returns 0 without opening
        /// anything.
        /// </summary>
        public int ConnectCOM(string comNo, ComSetting comSet)
        {
            int ret = -1;

            try
            {
                if (string.IsNullOrEmpty(comNo))
                {
                    string Strmsg = PluginCore.Localization.TextHelper.GetString("Info.NoAvailableComPort");
                    string StrTitle = PluginCore.Localization.TextHelper.GetString("Title.ErrorDialog");

                    MessageBox.Show(Strmsg, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }

                if (!modbusMap.ContainsKey(comNo) && comSet.comNo == comNo)
                {
                    DisposableSerialPort port = new DisposableSerialPort(comNo);
                    port.BaudRate = comSet.baudRate;
                    port.DataBits = comSet.dataBit;
                    port.Parity = DefaultParity[(int)comSet.parity];
                    port.StopBits = (comSet.stopBit == 1 ? StopBits.One : StopBits.Two);
                    port.ReadTimeout = comSet.timeout;
                    port.WriteTimeout = comSet.timeout;

                    if (!port.IsOpen)
                    {
                        port.Open();
                    }
                    // DisposableSerialPort can record an open failure in OpenExceptionOccurred
                    // instead of throwing. Rethrowing it with Ex_Msg sends it to the same catch
                    // and message as a thrown error.
                    if (port.OpenExceptionOccurred)
                    {
                        throw new Exception(port.Ex_Msg);
                    }

                    comCollector.Add(port);
                    comMap[comSet.comNo] = port;
                    IModbusSerialMaster modbus = ModbusSerialMaster.CreateRtu(port);
                    modbusCollector.Add(modbus);
                    modbusMap[comSet.comNo] = modbus;
                }
                ret = 0;
            }
            catch (Exception ex)
            {
                // Drops any map entries under this name so the next call will try again. The
                // collector lists are not touched.
                if (comMap.ContainsKey(comNo))
                {
                    comMap.Remove(comNo);
                }
                if (modbusMap.ContainsKey(comNo))
                {
                    modbusMap.Remove(comNo);
                }

                string StrConnFailed = PluginCore.Localization.TextHelper.GetString("Info.ConnFailed");
                string strMessage = string.Format(PluginCore.Localization.TextHelper.GetString("Label.InitialComError"), comNo) + "\n\n" + ex.Message;
                MessageBox.Show(strMessage, StrConnFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = -2;
            }
            return ret;
        }

        /// <summary>
        /// Connects a TCP client and a Modbus IP master under the address and port joined with ":",
        /// unless that key is already registered. The address is read from
        /// MainForm.Instance.tcpSetting, while the port, timeouts and LocalClientIP come from
        /// tcpSet. Returns -1 when no address is set and -2 when connecting fails.
        /// </summary>
        public int ConnectTCP(TcpSetting tcpSet)
        {
            int ret = -1;
            string ipAddress = MainForm.Instance.tcpSetting.devIP.Trim();

            try
            {
                if (string.IsNullOrEmpty(ipAddress))
                {
                    string msg = PluginCore.Localization.TextHelper.GetString("Info.SetupIpForConnect");
                    string cap = PluginCore.Localization.TextHelper.GetString("Title.ErrorDialog");
                    MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return -1;
                }

                // An address with portNo 502 gives address + ":502". RTU_Read and RTU_Write
                // rebuild the same key from mArgs.comNo and the main form's port number.
                string ipPort = ipAddress + ":" + tcpSet.portNo.ToString();
                if (!modbusMap.ContainsKey(ipPort))
                {
                    // This TcpClient constructor connects synchronously, so the call blocks until
                    // the connection is made or throws into the catch.
                    TcpClient client = new TcpClient(ipAddress, tcpSet.portNo);
                    tcpCollector.Add(client);
                    tcpMap[ipPort] = client;

                    // Writes the local endpoint text back into the caller's setting object.
                    tcpSet.LocalClientIP = client.Client.LocalEndPoint.ToString();

                    IModbusMaster modbus = ModbusIpMaster.CreateIp(client);
                    modbus.Transport.ReadTimeout = tcpSet.timeout;
                    modbus.Transport.WriteTimeout = tcpSet.timeout;
                    // Lets the transport retry a failed transaction once before the exception
                    // reaches RTU_Read or RTU_Write.
                    modbus.Transport.Retries = 1;
                    modbusCollector.Add(modbus);
                    modbusMap[ipPort] = modbus;
                }
                ret = 0;
            }
            catch (Exception ex)
            {
                string StrConnFailed = PluginCore.Localization.TextHelper.GetString("Info.ConnFailed");
                string strMessage = string.Format(PluginCore.Localization.TextHelper.GetString("Label.InitialTcpError"), ipAddress) + '\n' + '\n' + ex.Message;
                MessageBox.Show(strMessage, StrConnFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);

                ret = -2;
            }
            return ret;
        }

        /// <summary>
        /// Closes serial ports and TCP clients and clears every collection. Unlike Dispose, it does
        /// not call Dispose on ports or masters. Each port and client is locked while it is closed,
        /// so it waits for ComPortTryCase or a re-initialize or re-bind call that holds the same
        /// object's lock.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                comMap.Clear();
                if (comCollector.Count > 0)
                {
                    foreach (DisposableSerialPort port in comCollector)
                    {
                        if (port != null)
                        {
                            lock (port)
                            {
                                if (port.IsOpen && port.BaseStream != null)
                                {
                                    // Puts the port's base stream back on the finalization queue
                                    // before Close, so its finalizer runs even if finalization had
                                    // been suppressed for it.
                                    GC.ReRegisterForFinalize(port.BaseStream);
                                    port.Close();
                                }
                            }
                        }
                    }
                    comCollector.Clear();
                }

                tcpMap.Clear();
                if (tcpCollector.Count > 0)
                {
                    foreach (TcpClient client in tcpCollector)
                    {
                        if (client != null)
                        {
                            lock (client)
                            {
                                try
                                {
                                    client.Client.Shutdown(SocketShutdown.Both);
                                    client.Client.Close();
                                    client.Close();
                                }
                                catch { }
                            }
                        }
                    }
                    tcpCollector.Clear();
                }

                modbusMap.Clear();
                if (modbusCollector.Count > 0)
                {
                    // Masters are dropped from the list without being disposed.
                    modbusCollector.Clear();
                }
            }
            catch (Exception ex)
            {
                // After an error this shows the message and clears the serial and Modbus
                // collections. The TCP collections keep whatever had not been cleared before the
                // exception.
                string StrMsg = PluginCore.Localization.TextHelper.GetString("Title.FailedCloseConn");
                MessageBox.Show(ex.Message, StrMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);

                comMap.Clear();
                comCollector.Clear();
                modbusCollector.Clear();
                modbusMap.Clear();
            }
        }

        #endregion

        #region Rebind() IModbusMaster when Comm Error.
        /// <summary>
        /// Rebinding new TCPclient for the TCP communication when IO Error Handler
        /// </summary>
        /// <param name="tcpSetting"></param>
        public void Re_Bind_TCP(TcpSetting tcpSetting)
        {
            // An empty address returns at once and leaves the existing connections in place.
            string ipAddress = tcpSetting.devIP.Trim();
            try
            {
                if (string.IsNullOrEmpty(ipAddress))
                {
                    return;
                }

                // 先Close()再重贴一次
                try
                {
                    // Clears every TCP entry and then all of modbusMap and modbusCollector, so any
                    // serial master registered on this instance is dropped as well. Errors here
                    // are ignored so the re-bind still runs.
                    tcpMap.Clear();
                    if (tcpCollector.Count > 0)
                    {
                        foreach (TcpClient client in tcpCollector)
                        {
                            if (client != null)
                            {
                                lock (client)
                                {
                                    try
                                    {
                                        client.Client.Shutdown(SocketShutdown.Both);
                                        client.Client.Close();
                                        client.Close();
                                    }
                                    catch { }
                                }
                            }
                        }
                        tcpCollector.Clear();
                    }

                    modbusMap.Clear();
                    if (modbusCollector.Count > 0)
                    {
                        modbusCollector.Clear();
                    }
                }
                catch { }


                // re-bind
                string ipPort = ipAddress + ":" + tcpSetting.portNo.ToString();
                // The connect is synchronous. If it throws, the outer catch swallows the error and
                // the maps stay empty, so RTU_Read and RTU_Write return E_FAIL until a later bind
                // succeeds.
                TcpClient newClient = new TcpClient(ipAddress, tcpSetting.portNo);
                tcpCollector.Add(newClient);
                tcpMap[ipPort] = newClient;
                // The timeout is applied to both the socket and the Modbus transport.
                newClient.ReceiveTimeout = tcpSetting.timeout;
                newClient.SendTimeout = tcpSetting.timeout;

                IModbusMaster modbus = ModbusIpMaster.CreateIp(newClient);
                modbus.Transport.ReadTimeout = tcpSetting.timeout;
                modbus.Transport.WriteTimeout = tcpSetting.timeout;
                modbus.Transport.Retries = 1;
                modbusCollector.Add(modbus);
                modbusMap[ipPort] = modbus;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebinding new SerialPort for the RTU-Serial communication when IO Error Handler, under Timer call back method
        /// </summary>
        /// <param name="comSetting">Parameter for connect</param>
        public void Re_Initial_COM_RTU_byTimer(ComSetting comSetting)
        {
            try
            {
                // Resets the shared retry count before polling starts. Args is set to the timer
                // itself, and the callback casts its argument to ComTimer and returns when that
                // cast fails. Param carries the settings, and any exception while starting the
                // timer is swallowed.
                retryNo = 0;
                ComTimer timer = new ComTimer(new System.Threading.TimerCallback(Renew_Com_RTU_byTimer), null);
                timer.Args = timer;
                timer.Param = comSetting;
                timer.Start(100, 500);
            }
            catch { }
        }

        private void Remove_Com_RTU(string comNo)
        {
            if (comMap.ContainsKey(comNo))
            {
                DisposableSerialPort oldPort = comMap[comNo];
                lock (oldPort)
                {
                    if (oldPort.IsOpen && oldPort.BaseStream != null)
                    {
                        GC.ReRegisterForFinalize(oldPort.BaseStream);
                        oldPort.Close();
                    }
                    comCollector.Remove(oldPort);
                    comMap.Remove(comNo);
                    modbusCollector.Remove(modbusMap[comNo]);
                    modbusMap.Remove(comNo);
                }
            }
        }

        /// <summary>
        /// Stops the timer on entry and restarts it only when the port name is missing from
        /// SerialPort.GetPortNames, so once the port is found this callback stops firing. A name
        /// already in comMap is rebuilt from the old port's settings, and a new name is built from
        /// comSetting.
        /// </summary>
        private void Renew_Com_RTU_byTimer(object obj)
        {
            ComTimer ctimer = obj as ComTimer;
            if (ctimer == null)
            {
                return;
            }
            ctimer.Stop();
            ComSetting comSetting = ctimer.Param as ComSetting;
            string comPort = comSetting.comNo;
            bool _IsComPortExist = false;
            foreach (string port in SerialPort.GetPortNames())
            {
                if (port == comPort)
                {
                    _IsComPortExist = true;
                    break;
                }
            }
            if (!_IsComPortExist)
            {
                retryNo++;
                // After more than 300 ticks without the port, it returns without restarting the
                // timer, which ends the polling.
                if (retryNo > 300)
                {
                    return; 
                }
                ctimer.Start(0, 500);
                return;
            }

            if (comMap.ContainsKey(comPort)) // Re-open exist serial port
            {
                DisposableSerialPort oldPort = comMap[comPort];
                lock (oldPort)
                {
                    // The replacement is registered and its master created before the old port is
                    // closed and the new one opened, all while holding the old port's lock.
                    DisposableSerialPort newPort = new DisposableSerialPort(comPort);
                    newPort.BaudRate = oldPort.BaudRate;
                    newPort.Parity = oldPort.Parity;
                    newPort.DataBits = oldPort.DataBits; // DataBit
                    newPort.StopBits = oldPort.StopBits;
                    newPort.ReadTimeout = oldPort.ReadTimeout;
                    newPort.WriteTimeout = oldPort.WriteTimeout;

                    comCollector.Remove(oldPort);
                    comCollector.Add(newPort);
                    comMap[comPort] = newPort;
                    IModbusSerialMaster newModbus = ModbusSerialMaster.CreateRtu(newPort);
                    modbusCollector.Add(newModbus);
                    modbusMap[comPort] = newModbus;

                    if (oldPort.IsOpen && oldPort.BaseStream != null)
                    {
                        // Does the same finalization re-registration as Disconnect before closing
                        // the old port.
                        GC.ReRegisterForFinalize(oldPort.BaseStream);
                        oldPort.Close();
                    }

                    newPort.Open();
                }
            }
            else // New a serial port.
            {
                // A name not yet registered gets its settings from comSetting, and its parity
                // index goes through DefaultParity.
                DisposableSerialPort newPort = new DisposableSerialPort(comPort);
                newPort.BaudRate = comSetting.baudRate;
                newPort.DataBits = comSetting.dataBit; // DataBit
                newPort.Parity = DefaultParity[(int)comSetting.parity];
                newPort.StopBits = (comSetting.stopBit == 1 ? StopBits.One : StopBits.Two);
                newPort.ReadTimeout = comSetting.timeout;
                newPort.WriteTimeout = comSetting.timeout;
                lock (newPort)
                {
                    comCollector.Add(newPort);
                    comMap[comSetting.comNo] = newPort;
                    IModbusSerialMaster modbus = ModbusSerialMaster.CreateRtu(newPort);
                    modbusCollector.Add(modbus);
                    modbusMap[comSetting.comNo] = modbus;

                    newPort.Open();
                }
            }
        }

        /// <summary>
        /// Rebinding new SerialPort for the RTU-Serial communication when IO Error Handler, within current process
        /// </summary>
        /// <param name="comSetting">Parameter for connect</param>
        public void Re_Initial_COM_RTU(ComSetting comSetting)
        {
            // Blocks the calling thread, sleeping 500 ms before each check of the port list. It
            // returns once the counter passes 300, which is about 150 seconds of sleep in total.
            string comPort = comSetting.comNo;
            try
            {
                bool _IsComPortExist = false;
                // This local counter shadows the retryNo field, so the timer path's count is left
                // unchanged.
                int retryNo = 0;
                while (!_IsComPortExist)
                {
                    System.Threading.Thread.Sleep(500);
                    foreach (string port in SerialPort.GetPortNames())
                    {
                        if (port == comPort)
                        {
                            _IsComPortExist = true;
                            break;
                        }
                    }
                    retryNo++;
                    if (retryNo > 300) //retry 2.5 mins if comport not fond
                    {
                        return;
                    }
                }

                if (comMap.ContainsKey(comPort)) // Re-open exist serial port
                {
                    DisposableSerialPort oldPort = comMap[comPort];
                    lock (oldPort)
                    {
                        // The replacement copies baud rate, parity, data bits, stop bits and
                        // timeouts from the old port.
                        DisposableSerialPort newPort = new DisposableSerialPort(comPort);
                        // Baud rate, parity, data bits, stop bits and timeouts are copied from the
                        // old port.
                        newPort.BaudRate = oldPort.BaudRate;
                        newPort.Parity = oldPort.Parity;
                        newPort.DataBits = oldPort.DataBits; // DataBit
                        newPort.StopBits = oldPort.StopBits;
                        newPort.ReadTimeout = oldPort.ReadTimeout;
                        newPort.WriteTimeout = oldPort.WriteTimeout;

                        comCollector.Remove(oldPort);
                        comCollector.Add(newPort);
                        comMap[comPort] = newPort;
                        IModbusSerialMaster newModbus = ModbusSerialMaster.CreateRtu(newPort);
                        modbusCollector.Add(newModbus);
                        modbusMap[comPort] = newModbus;

                        if (oldPort.IsOpen && oldPort.BaseStream != null)
                        {
                            GC.ReRegisterForFinalize(oldPort.BaseStream);
                            oldPort.Close();
                        }

                        newPort.Open();
                    }
                }
                else // New a serial port.
                {
                    DisposableSerialPort newPort = new DisposableSerialPort(comPort);
                    newPort.BaudRate = comSetting.baudRate;
                    newPort.Parity = DefaultParity[(int)comSetting.parity];
                    // In this branch the data bits are fixed at 8.
                    newPort.DataBits = 8; // DataBit
                    newPort.StopBits = (comSetting.stopBit == 1 ? StopBits.One : StopBits.Two);
                    newPort.ReadTimeout = comSetting.timeout;
                    newPort.WriteTimeout = comSetting.timeout;
                    lock (newPort)
                    {
                        comCollector.Add(newPort);
                        comMap[comSetting.comNo] = newPort;
                        IModbusSerialMaster modbus = ModbusSerialMaster.CreateRtu(newPort);
                        modbusCollector.Add(modbus);
                        modbusMap[comSetting.comNo] = modbus;

                        // Any exception here is swallowed by the catches below, including the
                        // access-denied error SerialPort.Open raises when another process holds
                        // the port. Callers get no failure status.
                        newPort.Open();
                    }
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (Exception) { }
        }
        #endregion

        #region COM & RTU Modbus Functions
        /// <summary>
        /// Reading Rt_Values by given configuration on designate port
        /// </summary>
        /// <param name="mArgs">Modbus Function Argument include Com#, func#, ...</param>
        /// <param name="Rslt">Return Rt_Values</param>
        /// <returns>HRESULTS: success: 0; fail: E_FAIL</returns>
        public int RTU_Read(Modbus_Func_Args mArgs, out object Rslt)
        {
            long elapsedTime;
            // Calls the timed overload and throws the timing away.
            return RTU_Read(mArgs, out Rslt, out elapsedTime);
        }

        /// <summary>
        /// Reading Rt_Values by given configuration on designate port, also returning the response time
        /// </summary>
        /// <param name="mArgs">Modbus Function Argument include Com#, func#, ...</param>
        /// <param name="Rslt">Return Rt_Values</param>
        /// <param name="elapsedTime">Response time in milliseconds, -1 if no request was sent</param>
        /// <returns>HRESULTS: success: 0; fail: E_FAIL</returns>
        public int RTU_Read(Modbus_Func_Args mArgs, out object Rslt, out long elapsedTime)
        {
            // Rslt starts at 0 and elapsedTime at -1. A missing key sets Rslt to -9999 and returns
            // without sending anything, so elapsedTime stays -1 in that case.
            Rslt = 0;
            elapsedTime = -1;
            string comPort = mArgs.comNo;
            if (MainForm.Instance.CommInterface == CommInterfaceType.Modbus_TCP)
            {
                // In TCP mode the key is mArgs.comNo + ":" + the configured port, so mArgs.comNo
                // must hold the device address.
                comPort = mArgs.comNo + ":" + MainForm.Instance.tcpSetting.portNo.ToString();
            }

            if (!modbusMap.ContainsKey(comPort))
            {
                Rslt = -9999;
                return E_FAIL;
            }

            StopwatchHelper stopwatch = new StopwatchHelper();
            IModbusMaster modbus = modbusMap[comPort];
            byte[] rawData = null;
            // Locking the master keeps requests on one port or socket from different threads from
            // interleaving with each other's responses.
            lock (modbus)
            {
                try
                {
                    // A disconnect flag on the main form makes this return E_FAIL without sending,
                    // and leaves Rslt at 0.
                    if (MainForm.Instance.IsDisconnect) { return E_FAIL; }

                    if (MainForm.Instance.CommInterface == CommInterfaceType.Modbus_RTU) // 0=COM, 1=TCP
                    {
                        // comMap is indexed directly, so a master with no port under the same name
                        // throws into the catch, which returns E_FAIL with -9999.
                        DisposableSerialPort port = comMap[mArgs.comNo];
                        if (port == null) { return E_FAIL; }
                        if (!port.IsOpen) { port.Open(); }
                    }
                    else if (MainForm.Instance.CommInterface == CommInterfaceType.Modbus_TCP && tcpMap[comPort] == null)
                    {
                        // For TCP, only a non-null client under the key is required. The socket is
                        // not reconnected here, and a missing key throws into the catch.
                        return E_FAIL;
                    }

                    stopwatch.Start();
                    // Only function codes 1 to 4 send a request. Any other funcNo sends nothing
                    // and still returns S_OK with Rslt 0, elapsedTime -1 and null raw data.
                    if (mArgs.funcNo == 4) // Function = 4, ReadInputRegisters
                    {
                        ushort[] ret = modbus.ReadInputRegisters(mArgs.modbusID, mArgs.startAddress, mArgs.length);
                        // The time is read right after the call returns and before any conversion,
                        // so it covers only the request and response.
                        elapsedTime = stopwatch.GetElapsedMilliSecAndReset();
                        rawData = RegistersToBytes(ret);
                        Rslt = ret;
                    }
                    else if (mArgs.funcNo == 3) // Function = 3, ReadHoldingRegisters
                    {
                        ushort[] ret = modbus.ReadHoldingRegisters(mArgs.modbusID, mArgs.startAddress, mArgs.length);
                        elapsedTime = stopwatch.GetElapsedMilliSecAndReset();
                        rawData = RegistersToBytes(ret);
                        Rslt = ret;
                    }
                    else if (mArgs.funcNo == 1) // Function = 1, ReadCoils
                    {
                        bool[] ret = modbus.ReadCoils(mArgs.modbusID, mArgs.startAddress, mArgs.length);
                        elapsedTime = stopwatch.GetElapsedMilliSecAndReset();
                        Rslt = ret;
                        rawData = CoilsToBytes(ret);
                    }
                    else if (mArgs.funcNo == 2) // Function = 2, ReadInputs
                    {
                        bool[] ret = modbus.ReadInputs(mArgs.modbusID, mArgs.startAddress, mArgs.length);
                        elapsedTime = stopwatch.GetElapsedMilliSecAndReset();
                        Rslt = ret;
                        rawData = CoilsToBytes(ret);
                    }

                    // Exchanges are logged to dcform only while it is visible and its LogFlag is
                    // set. Register and coil results are passed as raw bytes.
                    if (MainForm.dcform.Visible && MainForm.dcform.LogFlag)
                    {
                        MainForm.dcform.AddData(mArgs.modbusID, mArgs.funcNo, mArgs.startAddress, mArgs.length, rawData, elapsedTime);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception sets Rslt to -9999 and elapsedTime to the time until the
                    // failure, and logs an entry with null data.
                    System.Console.WriteLine("Message: " + ex.Message);
                    Rslt = -9999;
                    elapsedTime = stopwatch.GetElapsedMilliSecAndReset();
                    if (MainForm.dcform.Visible && MainForm.dcform.LogFlag)
                    {
                        MainForm.dcform.AddData(mArgs.modbusID, mArgs.funcNo, mArgs.startAddress, mArgs.length, null, elapsedTime);
                    }
                    return E_FAIL;
                }
            }
            return S_OK;
        }

        /// <summary>
        /// Copies the registers in memory order, two bytes each. On a little-endian machine,
        /// register 0x1234 becomes bytes 0x34, 0x12. An empty array gives null rather than an empty
        /// byte array.
        /// </summary>
        private static byte[] RegistersToBytes(ushort[] registers)
        {
            if (registers.Length == 0)
            {
                return null;
            }
            byte[] bytes = new byte[registers.Length * 2];
            Buffer.BlockCopy(registers, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Packs coils eight per byte, least significant bit first, rounding the byte count up. For
        /// example, ten coils with only indexes 0 and 9 set give two bytes, 0x01 and 0x02. An empty
        /// array gives an empty result.
        /// </summary>
        private static byte[] CoilsToBytes(bool[] coils)
        {
            byte[] bytes = new byte[(coils.Length + 7) / 8];
            for (int i = 0; i < coils.Length; i++)
            {
                if (coils[i])
                {
                    bytes[i / 8] |= (byte)(1 << (i % 8));
                }
            }
            return bytes;
        }

        /// <summary>
        /// Builds each float from a pair of registers, the first register as the low 16 bits and
        /// the second as the high 16 bits, in machine byte order. On a little-endian machine,
        /// 0x0000 followed by 0x3F80 gives 1.0f. An odd last register is ignored, and null input
        /// returns null.
        /// </summary>
        public float[] ConvertToFloatArray(ushort[] rtValues)
        {
            if (rtValues == null)
            {
                return null;
            }
            else
            {
                // Only the first four bytes are used, and each pair overwrites all four, so the
                // buffer can be reused across iterations.
                byte[] newData = new byte[8];
                float[] res = new float[rtValues.Length / 2];
                for (int i = 0; i < rtValues.Length / 2; i++)
                {
                    byte[] data = BitConverter.GetBytes(rtValues[2 * i]);
                    newData[0] = data[0];
                    newData[1] = data[1];

                    data = BitConverter.GetBytes(rtValues[2 * i + 1]);
                    newData[2] = data[0];
                    newData[3] = data[1];

                    res[i] = BitConverter.ToSingle(newData, 0);
                }
                return res;
            }
        }
        #endregion

        #region WriteFunction
        /// <param name="dataObj">資料 - 須為ushort[] or bool[]</param>
        public int RTU_Write(Modbus_Func_Args mArgs, object dataObj)
        {
            // Finds the master the same way RTU_Read does, then dispatches on funcNo. Code 16
            // writes multiple registers, 15 multiple coils, 6 one register and 5 one coil. A
            // missing connection, an unknown code or any exception returns E_FAIL, and no write is
            // timed or logged.
            try
            {
                string comPort = mArgs.comNo;
                if (MainForm.Instance.CommInterface == CommInterfaceType.Modbus_TCP)
                {
                    comPort = mArgs.comNo + ":" + MainForm.Instance.tcpSetting.portNo.ToString();
                }
                if (modbusMap.ContainsKey(comPort))
                {
                    IModbusMaster modbus = modbusMap[comPort];
                    lock (modbus)
                    {
                        if (MainForm.Instance.CommInterface == CommInterfaceType.Modbus_RTU) // 0=COM, 1=TCP
                        {
                            DisposableSerialPort port = comMap[mArgs.comNo];
                            if (port == null) { return E_FAIL; }
                            if (!port.IsOpen) { port.Open(); }
                        }
                        else if (MainForm.Instance.CommInterface == CommInterfaceType.Modbus_TCP && tcpMap[comPort] == null)
                        {
                            return E_FAIL;
                        }

                        // 功能碼 16
                        if (mArgs.funcNo == 16)
                        {
                            try
                            {
                                // as gives null when dataObj is not a ushort[].
                                ushort[] ds = dataObj as ushort[];
                                modbus.WriteMultipleRegisters(mArgs.modbusID, mArgs.startAddress, ds);
                                return S_OK;
                            }
                            catch (SlaveException)
                            {
                                return E_FAIL;
                            }
                            catch (Exception)
                            {
                                return E_FAIL;
                            }
                        }
                        // 15
                        else if (mArgs.funcNo == 15)
                        {
                            try
                            {
                                bool[] ds = dataObj as bool[];
                                modbus.WriteMultipleCoils(mArgs.modbusID, mArgs.startAddress, ds);
                                return S_OK;
                            }
                            catch (SlaveException)
                            {
                                return E_FAIL;
                            }
                            catch (Exception)
                            {
                                return E_FAIL;
                            }
                        }
                        // Function Code = 6
                        else if (mArgs.funcNo == 6)
                        {
                            try
                            {
                                ushort[] ds = dataObj as ushort[];
                                // Only element 0 is written. A null or empty array throws here,
                                // and the catch turns that into E_FAIL.
                                modbus.WriteSingleRegister(mArgs.modbusID, mArgs.startAddress, ds[0]);
                                return S_OK;
                            }
                            catch (SlaveException)
                            {
                                return E_FAIL;
                            }
                            catch (Exception)
                            {
                                return E_FAIL;
                            }
                        }
                        // Function Code = 5
                        else if (mArgs.funcNo == 5)
                        {
                            try
                            {
                                bool[] ds = dataObj as bool[];
                                // Only element 0 of the bool array is written. A null or empty
                                // array ends in E_FAIL, just as with function 6.
                                modbus.WriteSingleCoil(mArgs.modbusID, mArgs.startAddress, ds[0]);
                                return S_OK;
                            }
                            catch (SlaveException)
                            {
                                return E_FAIL;
                            }
                            catch (Exception)
                            {
                                return E_FAIL;
                            }
                        }
                    }
                }
                return E_FAIL;
            }
            catch
            {
                return E_FAIL;
            }
        }
        #endregion

        #region Write-KWh value to zero
        /// <summary>
        /// Used to reset KWh value to zero
        /// </summary>
        /// <param name="mArgs">Modbus Function Argument include Com#, func#, ...</param>
        public void ResetKWh(Modbus_Func_Args mArgs)
        {
            // Keeps comNo and modbusID from mArgs and replaces the function, address and length.
            // The status from RTU_Write is discarded, so a failed reset gives no sign of it.
            mArgs.funcNo = 16; // WriteMultipleRegisters
            mArgs.startAddress = 1154;
            mArgs.length = 1;

            ushort[] value = new ushort[1];
            value[0] = 0x0055;
            RTU_Write(mArgs, value);
        }
        #endregion

        #region Modbus Port Simulater (functions used temporally for protocol writers)
        /// <summary>
        /// Order matters: ComPortTryCase tries these rates in sequence and includes the index of
        /// the rate that answered in its return value.
        /// </summary>
        public static int[] DefaultBaudrate = new int[] { 9600, 19200, 38400, 115200 };

        /// <summary>
        /// Indexed by DevNode.StopBit and DevNode.Parity, so those values must stay
        /// within 0..2.
        /// </summary>
        public static StopBits[] DefaultStopBit = new StopBits[] { StopBits.None, 
                                                              StopBits.One, 
                                                              StopBits.Two };

        /// <summary>
        /// Index 0 is None, 1 is Odd and 2 is Even. The connect and re-initialize methods use
        /// ComSetting.parity as the index.
        /// </summary>
        public static Parity[] DefaultParity = new Parity[] { Parity.None,
                                                          Parity.Odd,
                                                          Parity.Even };
        #endregion

        #region Manual Operation API's
        /// <summary>
        /// Tries each rate in DefaultBaudrate on the node's port with the node's stop bits and
        /// parity, reading two holding registers at 4099 from its slave address until one read
        /// succeeds. It returns stopBitIndex * 4 + rate index, so stop-bit index 2 at 38400 gives
        /// 2*4+2 = 10. If no rate answers, it returns -1 after restoring the settings. A disconnect
        /// flag makes it return 0 immediately.
        /// </summary>
        public int ComPortTryCase(DevNode devNode)
        {
            string comPort = devNode.ComNo;
            byte slaveID = devNode.Address;
            int stopBitIndex = devNode.StopBit;
            int parityIndex = devNode.Parity;
            DisposableSerialPort serialPort = null;
            if (comMap.ContainsKey(comPort))
            {
                serialPort = comMap[comPort];
            }
            // With no port registered under this name, one is opened at 19200 baud, 8 data bits
            // and 1000 ms timeouts, and registered with a new RTU master so RTU_Read can find it.
            if (serialPort == null)
            {
                serialPort = new DisposableSerialPort(comPort);
                serialPort.BaudRate = 19200;
                serialPort.DataBits = 8;
                serialPort.Parity = DefaultParity[parityIndex];
                serialPort.StopBits = DefaultStopBit[stopBitIndex];
                serialPort.ReadTimeout = 1000;
                serialPort.WriteTimeout = 1000;
                serialPort.Open();
                comCollector.Add(serialPort);
                comMap[comPort] = serialPort;
                IModbusSerialMaster modbus = ModbusSerialMaster.CreateRtu(serialPort);
                modbusCollector.Add(modbus);
                modbusMap[comPort] = modbus;
            }

            // Disconnect and Re_Initial_COM_RTU lock this same port object, so they wait until the
            // scan finishes.
            lock (serialPort)
            {
                // The baud rate and timeout to restore are saved from the port, while the stop
                // bits and parity to restore come from the node's indexes.
                int initialBaudrate = serialPort.BaudRate;
                StopBits initialStopBits = DefaultStopBit[stopBitIndex];
                Parity initialParity = DefaultParity[parityIndex];
                int initialTimeout = serialPort.ReadTimeout;

                Modbus_Func_Args mArgs = new Modbus_Func_Args();
                mArgs.comNo = comPort;
                mArgs.modbusID = slaveID;
                mArgs.funcNo = 3; // ReadHolding
                mArgs.startAddress = 4099;
                mArgs.length = 2;

                try
                {
                    DisposableSerialPort currentSerialPort = serialPort;

                    object res;
                    for (int i = 0; i < DefaultBaudrate.Length; i++)
                    {
                        if (MainForm.Instance.IsDisconnect)
                        {
                            return 0;
                        }
                        // Each attempt closes the port, applies the next rate with the same
                        // framing, and opens it again.
                        if (currentSerialPort.IsOpen)
                        {
                            currentSerialPort.Close();
                        }

                        currentSerialPort.BaudRate = DefaultBaudrate[i];
                        currentSerialPort.Parity = DefaultParity[parityIndex];
                        currentSerialPort.DataBits = 8;
                        currentSerialPort.StopBits = DefaultStopBit[stopBitIndex];
                        currentSerialPort.ReadTimeout = initialTimeout;
                        currentSerialPort.WriteTimeout = initialTimeout;
                        currentSerialPort.Open();

                        // Shows progress with the rate, "1" or "2" for the stop bits, and the
                        // parity name.
                        Globals.MainForm.SetMeterConnState(MeterConnectState.RETRY, "Label.TryingConnect", currentSerialPort.BaudRate.ToString(), (currentSerialPort.StopBits == System.IO.Ports.StopBits.One ? "1" : "2"), currentSerialPort.Parity.ToString());

                        // In RTU mode RTU_Read finds the master registered under this port name,
                        // which wraps this port, so the test read runs at the rate just set.
                        if (HRESULTS.Succeeded(RTU_Read(mArgs, out res)))
                        {
                            Globals.MainForm.SetMeterConnState(MeterConnectState.SUCCESS, "Label.FoundConnect", currentSerialPort.BaudRate.ToString(), (currentSerialPort.StopBits == System.IO.Ports.StopBits.One ? "1" : "2"), currentSerialPort.Parity.ToString());
                            return stopBitIndex * DefaultBaudrate.Length + i;
                        }
                    }

                    // No rate answered, so the saved rate, stop bits, parity and timeouts are put
                    // back and the port is reopened.
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                    serialPort.BaudRate = initialBaudrate;
                    serialPort.StopBits = initialStopBits;
                    serialPort.Parity = initialParity;
                    serialPort.ReadTimeout = initialTimeout;
                    serialPort.WriteTimeout = initialTimeout;
                    serialPort.Open();
                    return -1;
                }
                catch
                {
                    // Parity is not reassigned here, but the loop only ever set it to the same
                    // DefaultParity[parityIndex] value as initialParity.
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                    serialPort.BaudRate = initialBaudrate;
                    serialPort.StopBits = initialStopBits;
                    serialPort.ReadTimeout = initialTimeout;
                    serialPort.WriteTimeout = initialTimeout;
                    serialPort.Open();
                    return -1;
                }
            }
        }
        #endregion
    }
}
