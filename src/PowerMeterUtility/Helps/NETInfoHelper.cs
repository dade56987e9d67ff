/*
 * Finds this machine's IPv4 address in three ways. One uses the socket layer's route choice toward
 * a public address. One filters network interfaces by type, gateway and address lifetime. One
 * lists every IPv4 address on interfaces that are up. The methods share no state and callers may
 * use any of them on its own; UdpSearcher uses the status-based list to pick which local addresses
 * to send from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace PowerMeterUtility.Helps
{
    class NETInfoHelper
    {
        /// <summary>
        /// 取得本地IP地址（使用DNS）
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIPAddressbyDNS()
        {
            // The socket is disposed when the block ends, so the address is read before leaving
            // it.
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
            {
                try
                {
                    // Connecting a datagram socket sends no packet; it only makes the OS pick a
                    // route and a local address, which LocalEndPoint then reports. A failure, such
                    // as having no route, is ignored and the null check below decides the result.
                    socket.Connect("8.8.8.8", 65530);
                }
                catch (Exception)
                {

                }

                System.Net.IPEndPoint endPoint = socket.LocalEndPoint as System.Net.IPEndPoint;
                // Null means no local endpoint was assigned, so callers must handle a null string.
                if (endPoint == null || endPoint.Address == null)
                {
                    return null;
                }
                return endPoint.Address.ToString();
            }
        }



        /// <summary>
        /// 取得本地IP地址（使用IPV4/IPV6 過期時間）
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIPAddressByNIFLifeTime()
        {
            //IPv4		
            try
            {
                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                foreach(NetworkInterface netI in networkInterfaces)
                {
                    // Wireless interfaces pass whatever their status; Ethernet interfaces pass
                    // only when up. Every other type, loopback included, is skipped.
                    if (netI.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
                         (netI.NetworkInterfaceType == NetworkInterfaceType.Ethernet && netI.OperationalStatus == OperationalStatus.Up))
                    {
                        // The predicate ignores x. It keeps all of the interface's addresses when
                        // the interface has at least one gateway, and none when it has no gateway.
                        IEnumerable<UnicastIPAddressInformation> validUnicastAddrs =
                              netI.GetIPProperties().UnicastAddresses
                            .Where(x => netI.GetIPProperties().GatewayAddresses.Count > 0);

                        foreach (UnicastIPAddressInformation ip in validUnicastAddrs)
                        {
                            // Only IPv4 addresses whose preferred lifetime is not UInt32.MaxValue
                            // (the value used for an infinite lifetime) qualify.
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork && ip.AddressPreferredLifetime != System.UInt32.MaxValue)
                            {
                                // The first qualifying address wins, in the order
                                // GetAllNetworkInterfaces returns interfaces.
                                return ip.Address.ToString();
                            }
                        }
                    }

                }
            }
            catch(Exception)
            {

            }
            // Null when no address qualifies or when reading the interfaces threw.
            return null;
        }


        /// <summary>
        /// 取得本地IP地址（使用IPV4/IPV6 過期時間）
        /// </summary>
        /// <returns></returns>
        public static string[] GetLocalIPArrayByNIFLifeTime()
        {
            List<string> ipList = new List<string>();
            // Uses the same filters as GetLocalIPAddressByNIFLifeTime but keeps every match; if an
            // exception occurs midway, the addresses found so far are still returned.
            try
            {
                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                foreach (NetworkInterface netI in networkInterfaces)
                {
                    if (netI.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
                         (netI.NetworkInterfaceType == NetworkInterfaceType.Ethernet && netI.OperationalStatus == OperationalStatus.Up))
                    {
                        IEnumerable<UnicastIPAddressInformation> validUnicastAddrs =
                              netI.GetIPProperties().UnicastAddresses
                            .Where(x => netI.GetIPProperties().GatewayAddresses.Count > 0);

                        foreach (UnicastIPAddressInformation ip in validUnicastAddrs)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork && ip.AddressPreferredLifetime != System.UInt32.MaxValue)
                            {
                                ipList.Add(ip.Address.ToString());
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {

            }
            return ipList.ToArray();
        }



        /// <summary>
        /// 取得本地IP地址
        /// </summary>
        /// <returns></returns>
        public static string[] GetLocalIPAddressByNIFStatus()
        {
            List<string> ipList = new List<string>();
            // There is no try block here, so an exception from the interface queries reaches the
            // caller.
            NetworkInterface[] nfs = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in nfs)
            {
                // Any interface type counts, as long as it supports IPv4 and is up.
                if (adapter.Supports(NetworkInterfaceComponent.IPv4))
                {
                    if (adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                string ipStr = ip.Address.ToString();
                                if (!ipStr.Contains("127.0.0.1"))
                                {
                                    ipList.Add(ipStr);
                                }
                            }
                        }
                    }
                }
            }

            return ipList.ToArray();
        }
    }
}
