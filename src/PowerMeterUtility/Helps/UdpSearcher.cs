/*
 * Finds network modules on the LAN and changes their IP settings over UDP, using comma-separated
 * ASCII text messages. USearch_Init binds a shared listener on a fixed port and creates the result
 * list. USearch_BroadcastStart waits for any earlier search to end, sends a command from every up
 * IPv4 address and starts a background thread that reads replies. In discovery mode (type 0) that
 * thread parses each reply into a UdpModuleInfo, filters it and drops duplicates. In setting mode
 * (type 1) it keeps the first settings reply and stops. All state is static and shared between the
 * caller and that thread; isSearchStopped is the handshake flag, and the thread sets it back when
 * it ends. USearch_ConfigModule builds a command from the fields that differ from a found module,
 * sends it and blocks until the thread ends.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using PowerMeterUtility.Helps;
using System.IO;
using System.Globalization;

namespace PowerMeterUtility.Helps
{
    /// <summary>
    /// One module as described by one reply; unknown keys are ignored and fields with no key in the
    /// reply stay empty.
    /// </summary>
    public class UdpModuleInfo
    {
        /// <summary>
        /// Raw reply text, kept so the listener can tell a repeated reply from a new module.
        /// </summary>
        public string AllInfoStr = string.Empty;
        public string NameStr = string.Empty;
        public string IPStr = string.Empty;
        public string MaskStr = string.Empty;
        public string AliasStr = string.Empty;
        public string GatewayStr = string.Empty;
        public string DhcpStr = string.Empty;
        public string MacStr = string.Empty;
    
        /// <summary>
        /// 解析UDP 廣播訊息轉成物件方法
        /// </summary>
        /// <param name="originalUdpCmd">原始  LANNOTRA7188E,81,LED=3, ...  訊息</param>
        public UdpModuleInfo(string originalUdpCmd)
        {
            // Null or empty input leaves every field as an empty string.
            if (!string.IsNullOrEmpty(originalUdpCmd))
            {
                AllInfoStr = originalUdpCmd;
                string[] originalArray = AllInfoStr.Split(",".ToCharArray());
                for (int i = 0; i < originalArray.Length; i++)
                {
                    if (originalArray[i].Contains("NAME="))
                    {
                        NameStr = originalArray[i].Replace("NAME=", "");
                    }
                    if (originalArray[i].Contains("ALIAS="))
                    {
                        AliasStr = originalArray[i].Replace("ALIAS=", "");
                        // An empty alias is stored as "N/A", which USearch_ConfigModule later
                        // compares against.
                        if (string.IsNullOrEmpty(AliasStr))
                        {
                            AliasStr = "N/A";
                        }
                    }
                    if (originalArray[i].Contains("DHCP="))
                    {
                        // Only the exact value "1" gives "ON"; any other value, empty included,
                        // gives "OFF".
                        DhcpStr = originalArray[i].Replace("DHCP=", "") == "1" ? "ON" : "OFF";
                    }
                    if (originalArray[i].Contains("IP="))
                    {
                        IPStr = originalArray[i].Replace("IP=", "");
                    }
                    if (originalArray[i].Contains("MASK="))
                    {
                        MaskStr = originalArray[i].Replace("MASK=", "");
                    }
                    if (originalArray[i].Contains("GATEWAY="))
                    {
                        GatewayStr = originalArray[i].Replace("GATEWAY=", "");
                    }
                    if (originalArray[i].Contains("MAC="))
                    {
                        MacStr = originalArray[i].Replace("MAC=", "");
                    }
                }
            }

        }
    }


    public class UdpSearcher
    {
        /// <summary>
        /// True when no listener thread is collecting. USearch_BroadcastStart and
        /// USearch_ConfigModule poll it; it starts false until USearch_Init sets it.
        /// </summary>
        private static bool isSearchStopped = false;
        /// <summary>
        /// Set by USearch_Close so the listener loop exits at its next check.
        /// </summary>
        private static bool isStopThread = false;
        /// <summary>
        /// -1 when idle, 0 for discovery, 1 for a settings command; the listener thread resets it
        /// to -1 when it ends.
        /// </summary>
        private static int UdpSendCmdType = -1;


        private static int listenPort = 0;
        /// <summary>
        /// Milliseconds of silence after which the listener thread stops; listenSleepTime is the
        /// length of each idle poll.
        /// </summary>
        private static int UdpSearchTimeout = 1000;
        private static int listenSleepTime = 10;
        /// <summary>
        /// Holds the settings reply captured in mode 1, read by USearch_ConfigModule.
        /// </summary>
        private static string SettingRespStr = string.Empty;
        /// <summary>
        /// Substring that a module's name or alias must contain; an empty string matches every
        /// module.
        /// </summary>
        private static string SearchMatchString = string.Empty;

        private static Thread udpThread = null;
        private static UdpClient udplistener = null;
        private static UdpClient udpsender = null;
        /// <summary>
        /// Created by USearch_Init; the methods that read it need Init to have run first.
        /// </summary>
        private static List<UdpModuleInfo> UdpModuleInfoList = null;

        private static StreamWriter Debuglog = Globals.MainForm.Debuglog;//使用MainForm.debuglog
        /// <summary>
        /// Where searches and module settings are sent: the UdpSearchAddress setting of the
        /// program's .config file, else the limited broadcast.
        /// </summary>
        public static string SearchAddress = System.Configuration.ConfigurationManager.AppSettings["UdpSearchAddress"] ?? "255.255.255.255";
        public static bool IsUdpInited = false;

        /// <summary>
        /// UDP初始化
        /// </summary>
        /// <returns></returns>
        public static int USearch_Init(int iListenPort)
        {
            // Also the result when a listener already exists, because the block below is then
            // skipped and nothing changes.
            int iRetErrorCode = -1;
            try
            {
                if (udplistener == null)
                {
                    listenPort = iListenPort;
                    UdpModuleInfoList = new List<UdpModuleInfo>();
                    // Binding to every local address at the given port; a bind failure, such as
                    // the port being in use, ends in the catch and gives -1.
                    udplistener = new UdpClient(new IPEndPoint(IPAddress.Any, listenPort));
                    // Marks the searcher idle, so the first USearch_BroadcastStart does not wait.
                    isSearchStopped = true;
                    Debuglog.WriteLine("<<   UDPSearcher Init  >> listenPort: " + listenPort.ToString() + ", Datetime:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff", CultureInfo.InvariantCulture));

                    iRetErrorCode = 0;
                }
            }
            catch (Exception ex)
            {
                iRetErrorCode = -1;//初始化失敗
            }
            return iRetErrorCode;
        }

        /// <summary>
        /// UDP关闭
        /// </summary>
        /// <returns></returns>
        public static void USearch_Close()
        {
            // The thread is not joined. It ends at its next loop check, either on isStopThread or
            // on the null listener, or through the caught exception if it is inside Receive.
            try
            {
                isStopThread = true;
                IsUdpInited = false;
                if (udplistener != null)
                {
                    udplistener.Close();
                }
                udplistener = null;                
                udpThread = null;

                if (Debuglog != null)
                {
                    Debuglog.WriteLine("<<   UDPSearcher End   >>");
                }
            }
            catch
            {

            }
        }

        private static void UDPListenerReceive()
        {
            // Milliseconds of silence counted since the last non-empty datagram.
            int sleepCount = 0;

            Debuglog.WriteLine("UDPListenerReceive thread: start");

            try
            {
                // Overwritten by Receive with each sender's address.
                IPEndPoint groupEP = new IPEndPoint(0, 0);
                while (!isStopThread)
                {
                    if (udplistener == null)
                    {
                        Debuglog.WriteLine("UDPListenerReceive thread: udplistener is null,break");
                        break;
                    }

                    // Polling Available instead of blocking in Receive lets the loop check the
                    // stop flag and the timeout.
                    if (udplistener.Available > 0)
                    {
                        Byte[] receiveBytes = udplistener.Receive(ref groupEP);
                        // Trims any CR or LF characters (those of Environment.NewLine) from both
                        // ends of the ASCII text.
                        String responseData = Encoding.ASCII.GetString(receiveBytes).Trim(System.Environment.NewLine.ToCharArray());
                        Debuglog.WriteLine(responseData);

                        if (!String.IsNullOrEmpty(responseData))
                        {
                            // In setting mode the first reply containing the settings-response
                            // header is kept and ends the thread. Other datagrams in this mode are
                            // only logged.
                            if (UdpSendCmdType == 1 && responseData.Contains("LANNOTRA7188E,81"))//针对性地接受基本设置的UDP 响应
                            {
                                SettingRespStr = responseData;
                                break;
                            }
                            else if (UdpSendCmdType == 0)//类型为发现模块
                            {
                                UdpModuleInfo uMdInfo = new UdpModuleInfo(responseData);
                                // Substring match on name or alias, so with SearchMatchString "PM"
                                // both NAME=PM10 and ALIAS=PM-A are kept.
                                if (uMdInfo.NameStr.Contains(SearchMatchString) || uMdInfo.AliasStr.Contains(SearchMatchString))
                                {
                                    bool isExisted = false;
                                    foreach (UdpModuleInfo item in UdpModuleInfoList)
                                    {
                                        // AllInfoStr equals the raw reply it was parsed from, so
                                        // an identical reply, for example one received once per
                                        // local interface, is stored only once.
                                        if (item.AllInfoStr.EndsWith(responseData))
                                        {
                                            isExisted = true;
                                        }
                                    }
                                    if (!isExisted)
                                    {
                                        UdpModuleInfoList.Add(uMdInfo);
                                    }
                                }
                            }

                            // Any non-empty datagram restarts the silence count, even one that was
                            // filtered out.
                            if (!isSearchStopped)
                            {
                                sleepCount = 0;//Reset SleepTime
                            }
                        }
                    }
                    else
                    {
                        // Starts a new line in the log every 1000 ms of silence, followed by one
                        // '#' per idle poll.
                        if (sleepCount % 1000 == 0)
                        {
                            Debuglog.Write("\r\n");
                        }

                        Debuglog.Write("#");
                        Thread.Sleep(listenSleepTime);

                        if (!isSearchStopped)
                        {
                            sleepCount += listenSleepTime;
                            // With the defaults of 1000 ms and 10 ms, the count goes 10, 20, …,
                            // 1000, 1010, so the thread ends after 101 idle polls, about one
                            // second after the last reply.
                            if (sleepCount > UdpSearchTimeout)
                            {
                                Debuglog.WriteLine("UDPListenerReceive thread: UdpSearchTimeout");
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debuglog.WriteLine("UDPListenerReceive thread Exception:" + ex.Message + ", \r\n" + ex.StackTrace);
            }
            // Runs on every exit: timeout, settings reply, stop flag, null listener or exception.
            // Callers polling isSearchStopped are released here.
            UdpSendCmdType = -1;
            isSearchStopped = true;
            Debuglog.WriteLine("UDPListenerReceive thread: end");
            Debuglog.WriteLine("------------------------------------------------------ \r\n");
            
        }


        /// <summary>
        /// UDP发送
        /// example: USearch_BroadcastStart("", 57188, "lannotra", 0)
        /// </summary>
        /// <param name="sBoardCastIP">板卡IP</param>
        /// <param name="iSearchPort">端口</param>
        /// <param name="sCommand">指令</param>
        /// <returns></returns>
        public static int USearch_BroadcastStart(string sBoardCastIP, int iSearchPort, string sCommand, int iUdpCmdType)
        {
            // Returns 0 when the listener thread started, -1 when no local IPv4 address was found
            // (nothing is sent) and -99 on an exception, such as sBoardCastIP not parsing as an IP
            // address.
            int iRetErrorCode = -1;
            try
            {
                // Waits without a limit for the previous listener thread to finish. Before
                // USearch_Init has set the flag this never returns.
                while (!isSearchStopped)
                {
                    Thread.Sleep(10);
                }
                // Set after waiting, since an earlier listener thread resets the type when it ends.
                UdpSendCmdType = iUdpCmdType;//記錄目前的設定
                // Every start clears earlier results, including a settings send from
                // USearch_ConfigModule, so a new search is needed after configuring.
                UdpModuleInfoList.Clear();

                #region --clear UDP--
                // Discards at most one stale datagram waiting in the listener.
                if (udplistener.Available > 0)
                {
                    IPEndPoint groupEP = new IPEndPoint(0, 0);
                    udplistener.Receive(ref groupEP);
                }
                #endregion

                // The command is sent once from each up IPv4 address, so a broadcast goes out
                // through every adapter.
                string[] localIpArray = NETInfoHelper.GetLocalIPAddressByNIFStatus();
                if (localIpArray.Length > 0)
                {
                    Byte[] sendBytes = Encoding.ASCII.GetBytes(sCommand);
                    IPEndPoint udpserverEP = new IPEndPoint(IPAddress.Parse(sBoardCastIP), iSearchPort);

                    foreach (string localIp in localIpArray)
                    {
                        Socket socket = null;
                        try
                        {
                            IPEndPoint udpclientEP = new IPEndPoint(IPAddress.Parse(localIp), 0);
                            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                            // The broadcast option is required before sending to a broadcast
                            // address such as 255.255.255.255.
                            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                            socket.ReceiveTimeout = 100;
                            // Binding to the local address fixes which adapter the datagram leaves
                            // from; port 0 lets the OS choose the source port.
                            socket.Bind(udpclientEP);
                            // Each loop closes and replaces udpsender, so the last sender is left
                            // for BroadcastStop to close.
                            if (udpsender != null)
                            {
                                udpsender.Close();
                            }
                            udpsender = new UdpClient();
                            udpsender.Client = socket;
                            udpsender.EnableBroadcast = true;
                            udpsender.Send(sendBytes, sendBytes.Length, udpserverEP);
                        }
                        catch (Exception ex)
                        {
                            // A failure closes only this socket; sending goes on from the
                            // remaining addresses, and the log line below is written either way.
                            if (socket != null)
                            {
                                socket.Close();
                            }
                        }
                        Debuglog.Write("USearch_BroadcastStart Send: IP[ " + localIp + " ] : " + sCommand);
                    }

                    // The flags are set only after all sends. Replies that arrive meanwhile wait
                    // in the listener's buffer until the new thread reads them.
                    isSearchStopped = false;
                    isStopThread = false;
                    udpThread = new Thread(new ThreadStart(UDPListenerReceive));
                    udpThread.Start();
                    iRetErrorCode = 0;
                }
                else
                {
                    iRetErrorCode = -1;
                }
            }
            catch (Exception ex)
            {
                Debuglog.WriteLine("USearch_BroadcastStart Exception:" + ex.Message + ", \r\n" + ex.StackTrace);
                iRetErrorCode = -99;
            }
            return iRetErrorCode;
        }

        /// <summary>
        /// Closes the last sender socket and returns 1; when there is no sender, or closing throws,
        /// it logs the error and returns 0. The listener thread is not stopped.
        /// </summary>
        public static int USearch_BroadcastStop()
        {
            int iRetErrorCode = 0;

            try
            {
                udpsender.Close();
                udpsender = null;
                iRetErrorCode = 1;
            }
            catch (Exception ex)
            {
                Debuglog.WriteLine("USearch_BroadcastStop Exception:" + ex.Message + ", \r\n" + ex.StackTrace);
                iRetErrorCode = 0;
            }

            return iRetErrorCode;
            
        }

        /// <summary>
        /// 返回获取到的模块数量
        /// </summary>
        /// <returns></returns>
        public static int USearch_GetCount()
        {
            // Count from the latest search; it can still grow while the listener thread runs.
            return UdpModuleInfoList.Count;
        }

        /// <summary>
        /// 获取模块信息
        /// 返回值：0, 成功
        /// -1, 失败
        /// </summary>
        /// <param name="NodeIndex"></param>
        /// <param name="sName"></param>
        /// <param name="sAlias"></param>
        /// <param name="sIP"></param>
        /// <param name="sMask"></param>
        /// <param name="sGate"></param>
        /// <param name="sMac"></param>
        /// <param name="sDhcp"></param>
        /// <returns></returns>
        public static int USearch_GetModuleInfo(int NodeIndex, ref string sName, ref string sAlias, ref string sIP, ref string sMask, ref string sGate, ref string sMac, ref string sDhcp)
        {
            int iRetErrorCode = -1;

            // NodeIndex is 1-based: 1 reads entry 0. Only the upper bound is checked, and on -1
            // the ref arguments are left unchanged.
            int index = (NodeIndex - 1);
            if (index < UdpModuleInfoList.Count)
            {
                sName = UdpModuleInfoList[index].NameStr;
                sAlias = UdpModuleInfoList[index].AliasStr;
                sIP = UdpModuleInfoList[index].IPStr;
                sMask = UdpModuleInfoList[index].MaskStr;
                sGate = UdpModuleInfoList[index].GatewayStr;
                sMac = UdpModuleInfoList[index].MacStr;
                sDhcp = UdpModuleInfoList[index].DhcpStr;
                iRetErrorCode = 0;
            }

            return iRetErrorCode;
        }

        /// <summary>
        /// Hands back the stored object itself, so edits through refUdpModuleInfo change the entry
        /// in the list.
        /// </summary>
        public static int USearch_GetUdpModuleInfo(int NodeIndex, ref UdpModuleInfo refUdpModuleInfo)
        {
            int iRetErrorCode = -1;
            int index = (NodeIndex - 1);
            if (index < UdpModuleInfoList.Count)
            {
                refUdpModuleInfo = UdpModuleInfoList[index];
                iRetErrorCode = 0;
            }

            return iRetErrorCode;
        }


        /// <summary>
        /// Sends a settings command for the module at the 1-based NodeIndex. -9 means nothing was
        /// sent: no field differs, the index is past the list, or the MAC does not match. Otherwise
        /// it returns -2 when no reply came before the timeout, 0 when the reply holds the MAC and
        /// "OK", and 1 when it holds "ERROR" (this check comes last, so it wins). It returns -111
        /// when the reply lacks the MAC, -99 when it has the MAC but neither word, and -1 on an
        /// exception.
        /// </summary>
        public static int USearch_ConfigModule(int NodeIndex, string sIP, string sMask, string sGate, string sMac, string sDhcp, string sAlias)
        {
            int iRetErrorCode = -99;
            int index = (NodeIndex - 1);
            // The command is addressed to a module by its MAC, because it is sent as a broadcast.
            StringBuilder sbCmdHead = new StringBuilder("LANNOTRA7188E,01,TO=" + sMac + ",");
            StringBuilder sbCmdValue = new StringBuilder();

            // The MAC must match the stored entry, so the list must still hold the search results
            // that NodeIndex refers to.
            if (index < UdpModuleInfoList.Count && UdpModuleInfoList[index].MacStr == sMac)
            {
                // A module without an alias is stored as "N/A", so passing "N/A" back sends no
                // ALIAS change.
                if (UdpModuleInfoList[index].AliasStr != sAlias)
                {
                    sbCmdValue.Append("ALIAS=" + sAlias + ",");
                }
                if (UdpModuleInfoList[index].IPStr != sIP)
                {
                    sbCmdValue.Append("IP=" + sIP + ",");
                }

                if (UdpModuleInfoList[index].MaskStr != sMask)
                {
                    sbCmdValue.Append("MASK=" + sMask + ",");
                }
                if (UdpModuleInfoList[index].GatewayStr != sGate)
                {
                    sbCmdValue.Append("GATEWAY=" + sGate + ",");
                }

                if (UdpModuleInfoList[index].DhcpStr != sDhcp)
                {
                    // "ON" sends DHCP=1; any other value sends DHCP=0.
                    if (sDhcp == "ON")
                    {
                        sbCmdValue.Append("DHCP=1,");
                    }
                    else
                    {
                        sbCmdValue.Append("DHCP=0,");
                    }
                }            
            }


            if (sbCmdValue.Length == 0)
            {
                iRetErrorCode = -9;//未改变
            }
            else
            {
                sbCmdHead.Append(sbCmdValue.ToString());
                if (sbCmdHead[sbCmdHead.Length - 1] == ',')
                {
                    sbCmdHead.Replace(',', '\r', sbCmdHead.Length - 1, 1);
                }
                else
                {
                    sbCmdHead.Append("\r");
                }

                #region set module
                try
                {
                    SettingRespStr = string.Empty;
                    // Sent in mode 1 to port 57188; the result code is not checked. If no local
                    // address exists, no thread starts and isSearchStopped stays true. The wait
                    // below then returns at once and the result is -2.
                    USearch_BroadcastStart(SearchAddress, 57188, sbCmdHead.ToString(), 1);


                    // Blocks the calling thread until the settings reply arrives or the silence
                    // timeout passes.
                    while (!isSearchStopped)
                    {
                        Thread.Sleep(10);
                    }

                    #region set module verify  響應測試
                    if (string.IsNullOrEmpty(SettingRespStr))
                    {
                        iRetErrorCode = -2;
                    }
                    else if (SettingRespStr.Contains(sMac))
                    {
                        if (SettingRespStr.Contains("OK"))
                        {
                            iRetErrorCode = 0;
                        }
                        if (SettingRespStr.Contains("ERROR"))
                        {
                            iRetErrorCode = 1;
                        }
                    }
                    else
                    {
                        iRetErrorCode = -111;
                    }
                    #endregion
                }
                catch (Exception)
                {
                    iRetErrorCode = -1;
                }
                #endregion
            }
            return iRetErrorCode;
        }

        /// <summary>
        /// 通过UDP搜索，返回状态值(0:空闲状态， 1：搜索状态)
        /// 返回值：0， 空闲状态 / 1：搜索状态
        /// </summary>
        /// <returns></returns>
        public static int USearch_GetState()
        {
            // Reports 1 only while a listener thread started by USearch_BroadcastStart is still
            // collecting.
            int iRetErrorCode = 0;
            if (isSearchStopped)
            {
                iRetErrorCode = 0;
            }
            else
            {
                iRetErrorCode = 1;
            }
            return iRetErrorCode;
        }

        /// <summary>
        /// searchtimeout is the silence limit in milliseconds; int.Parse throws OverflowException
        /// above int.MaxValue. findNumber is not stored, and the result is always 1.
        /// </summary>
        public static int USearch_SetOptions(ulong searchtimeout, int findNumber, string searchMatchStr)
        {
            UdpSearchTimeout = int.Parse(searchtimeout.ToString());
            SearchMatchString = searchMatchStr;
            return 1;
        }
    }
}
