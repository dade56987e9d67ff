/*
 * Exposes the native USearch.dll device-search SDK to managed code through static P/Invoke
 * declarations. Going by their own comments, the calls form a sequence: set options before
 * initialising on a listen port, start a broadcast, read the found device count, then fetch or
 * configure each device by index, and finally stop and close. Device details come back through
 * StringBuilder and byte-array buffers that the native side fills, so callers allocate them with
 * enough capacity beforehand.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PowerMeterUtility.Helps
{
    public class UdpHelper
    {
        /// <summary>
        /// Static, so one flag is shared by every caller; nothing here sets it, so it reflects SDK
        /// state only if callers update it around USearch_Init and USearch_Close.
        /// </summary>
        public static bool IsUdpInited;

        // sdk 版本号
        [DllImport("USearch.dll")]
        public static extern UInt16 USearch_GetVersion();
        // 初始化sdk
        [DllImport("USearch.dll")]
        public static extern int USearch_Init(int iListenPort);

        // 关闭sdk
        [DllImport("USearch.dll")]
        public static extern void USearch_Close();

        // 开始广播
        [DllImport("USearch.dll")]
        public static extern int USearch_BroadcastStart(string sBoardCastIP, int iSearchPort, string sCommand);

        // 停止广播
        [DllImport("USearch.dll")]
        public static extern int USearch_BroadcastStop();

        // 获取设备列表
        [DllImport("USearch.dll")]
        public static extern int USearch_GetCount();

        // 获取单个设备信息
        [DllImport("USearch.dll")]
        public static extern int USearch_GetModuleInfo(int NodeIndex, StringBuilder sName, StringBuilder sAlias, StringBuilder sIP, StringBuilder sMask, StringBuilder sGate, StringBuilder sMac, ref int iDhcp);

        // casade 获取单个设备信息
        [DllImport("USearch.dll")]
        public static extern int USearch_GetModuleInfoEx([In]int NodeIndex, [In, Out]byte[] data);

        // 配置设备
        [DllImport("USearch.dll")]
        public static extern int USearch_ConfigModule(int NodeIndex, StringBuilder sIP, StringBuilder sMask, StringBuilder sGate, StringBuilder sMac, int iDhcp, StringBuilder sAlias);

        // 获得搜索状态
        [DllImport("USearch.dll")]
        public static extern int USearch_GetState();

        // 设置搜索选项，必须在初始化之前调用
        [DllImport("USearch.dll")]
        public static extern int USearch_SetOptions(ulong searchtimeout, int findNumber);

    }
}
