/*
 * Finds the local IPv4 address used for outbound traffic and picks a MAC address from WMI network
 * adapter data. GetMac chains GetAllMacs, which collects and ranks IP-enabled adapters, with
 * GetBestMac, which takes the head of that list. Ranking depends on GetIp: the adapter whose first
 * address equals that outbound address gets order 100 and sorts first. GetAllMacsStr formats a
 * list for display. Failures are traced rather than thrown, so callers get an empty string or a
 * partial list.
 */
using bstcs.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;

namespace garbevik
{
    /// <summary> 网卡信息 </summary>
    public struct SNetCard
    {
        /// <summary> 网卡名称（Ethernet 0|Intel ...） </summary>
        public string card_name;

        /// <summary> mac地址（xx-xx-xx-xx-xx-xx） </summary>
        public string mac;

        /// <summary> ip地址</summary>
        public string ip;

        /// <summary> 顺序号，（100=为选中的Mac网卡，-1=不采纳该网卡，其他随便0~99，用于网卡排序） </summary>
        public int order_num;
    }

    /// <summary>
    /// Mac工具类
    /// </summary>
    public class MacHelperEx
    {
        /// <summary> GetIp 用于探测本机出口网卡的地址 </summary>
        public static string ProbeIp { set; get; } = "8.8.8.8";

        /// <summary>
        /// Connecting a UDP socket sends no data, but it makes the OS choose a route to ProbeIp and
        /// bind a local endpoint. LocalEndPoint is therefore the address of the outgoing interface.
        /// If there is no route, Connect throws and the empty string is returned.
        /// </summary>
        public static string GetIp()
        {
            string ipv4 = string.Empty;
            try
            {
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                s.Connect(IPAddress.Parse(ProbeIp), 80);
                ipv4 = ((IPEndPoint)s.LocalEndPoint).Address.ToString();
            }
            catch (Exception ex)
            {
                DebugInfo.TracePrint(ex);
            }

            return ipv4;
        }

        /// <summary>
        /// 取得网卡的Mac地址
        /// </summary>
        /// <returns></returns>
        public static string GetMac()
        {
            var card_lst = MacHelperEx.GetAllMacs();
            return MacHelperEx.GetBestMac(card_lst);
        }

        /// <summary>
        /// 取得所有的Mac地址
        /// </summary>
        /// <returns></returns>
        public static List<SNetCard> GetAllMacs()
        {
            /// 取得IP4地址
            string ConnectIPv4Addr = string.Empty;
            List<SNetCard> card_lst = new List<SNetCard>();
            try
            {
                ConnectIPv4Addr = GetIp();

                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // Adapters that are not IP-enabled are skipped and never appear in the list.
                    if (Convert.ToBoolean(mo["IPEnabled"]))
                    {
                        String macAddress = null;
                        string ipAddress = String.Empty;
                        int order_num = 0;

                        macAddress = mo["MacAddress"].ToString();
                        // WMI reports MACs with colons, which are rewritten to dashes, e.g.
                        // 00:1A:2B:3C:4D:5E becomes 00-1A-2B-3C-4D-5E.
                        macAddress = macAddress.Replace(':', '-');

                        // Only the first entry of the adapter's IPAddress array is compared and
                        // stored.
                        ipAddress = ((System.Array)mo.Properties["IPAddress"].Value).GetValue(0).ToString();
                        var card_name = mo.Properties["Description"].Value.ToString();

                        if (ipAddress == ConnectIPv4Addr)
                        {
                            order_num = 100;
                        }
                        else if (card_name.IsMatched("Loopback|isatap|Bluetooth"))
                        {
                            // Loopback, isatap and Bluetooth descriptions rank -1 so they sort
                            // last, but they stay in the list. All other adapters keep rank 0.
                            order_num = -1;
                        }

                        SNetCard card = new SNetCard();
                        card.mac = macAddress;
                        card.ip = ipAddress;
                        card.order_num = order_num;

                        card_lst.Add(card);
                    }

                    mo.Dispose();
                }

                // The descending sort orders ranks 100, 0, then -1. OrderByDescending is stable,
                // so equal ranks keep WMI enumeration order.
                card_lst = card_lst.OrderByDescending(card => card.order_num).ToList();
                foreach (var card in card_lst)
                {
                    Console.WriteLine("======================================");
                    Console.WriteLine(string.Format("{0}, {1}, {2}", card.mac, card.ip, card.order_num));
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through returns the adapters gathered so far, unsorted if
                // it struck before the sort.
                DebugInfo.TracePrint(ex);
            }

            return card_lst;
        }

        /// <summary>
        /// 按给定的选择从所有ip卡中选择出单卡
        /// </summary>
        /// <returns></returns>
        public static string GetBestMac(List<SNetCard> card_lst)
        {
            // An empty list gives an empty string. Otherwise the first entry is the best card only
            // if the list arrives sorted, as GetAllMacs returns it.
            if (card_lst.Count() == 0)
            {
                return "";
            }

            var first_card = card_lst.First();
            return first_card.mac;
        }

        /// <summary>
        /// 取得Ip卡列表的连接字串
        /// </summary>
        /// <param name="card_lst"></param>
        /// <returns></returns>
        public static string GetAllMacsStr(List<SNetCard> card_lst)
        {
            if (card_lst.Count() == 0)
            {
                return string.Empty;
            }

            var mac_ips = card_lst.Select(card => new { mac = card.mac, ip = card.ip });
            var str_lst = new List<string>();
            foreach (var mac_ip in mac_ips)
            {
                str_lst.Add(string.Format("{0}[{1}]", mac_ip.mac, mac_ip.ip));
            }

            return string.Join(", ", str_lst.ToArray());
        }
    }
}
