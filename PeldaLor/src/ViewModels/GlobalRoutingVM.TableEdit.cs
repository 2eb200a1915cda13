using System.Collections.ObjectModel;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Table editing of the static, multicast, special unicast and network route lists, and the
    /// format checks the select methods run on each ticked row before it goes into the host table
    /// (a row that fails is skipped).
    /// </summary>
    public partial class GlobalRoutingVM : ViewModelBase
    {
        #region Add / delete
        public void addStaticEntry()
        {
            RoutingStaticList.Add(new EntryRoutingStaticVM
            {
                IsCheck = false,
                Index = (uint)RoutingStaticList.Count,
                IpType = IpTypeEnum.IPv4,
                Ip = "0.0.0.0",
                Mask = "32",
                NextHopIp = "0.0.0.0"
            });
        }

        /// <summary>Removes the selected row, if one is selected, and numbers the rest from 0.</summary>
        private static void deleteRow<T>(ObservableCollection<T> list, T selected) where T : EntryRoutingRowVM
        {
            if (selected != null)
                list.Remove(selected);
            for (int i = 0; i < list.Count; i++)
                list[i].Index = (uint)i;
        }

        public void deleteStaticEntry()
        {
            deleteRow(RoutingStaticList, SelectedStaticEntry);
        }

        public void addMultiEntry()
        {
            addMultiEntry("");
        }

        /// <summary>Adds a multicast route whose outgoing interfaces are the mask picked in the mask dialog.</summary>
        public void addMultiEntry(string interfaceList)
        {
            RoutingMultiList.Add(new EntryRoutingMultiVM
            {
                IsCheck = false,
                Index = (uint)RoutingMultiList.Count,
                IpType = IpTypeEnum.IPv4,
                Sip = "0.0.0.0",
                Dip = "224.0.0.0",
                Sport = 0,
                Dport = 0,
                InterfaceList = interfaceList ?? "",
                McFirewall = false,
                McTTL = false
            });
        }

        public void deleteMultiEntry()
        {
            deleteRow(RoutingMultiList, SelectedMultiEntry);
        }

        public void addUniEntry()
        {
            RoutingUniList.Add(new EntrySpecialUnicastVM
            {
                IsCheck = false,
                Index = (uint)RoutingUniList.Count,
                IpType = IpTypeEnum.IPv4,
                Sip = "0.0.0.0",
                Dip = "0.0.0.0",
                Sport = 0,
                Dport = 0,
                L2Index = 0,
                EgressIdx = 0,
                UcFirewall = false,
                UcTTL = false
            });
        }

        public void deleteUniEntry()
        {
            deleteRow(RoutingUniList, SelectedUniEntry);
        }

        public void addNetEntry()
        {
            RoutingNetworkList.Add(new EntryRoutingNetVM
            {
                IsCheck = false,
                IPType = IpTypeEnum.IPv4,
                IsIPv4 = true,
                IsIPv6 = false,
                SIP = "0.0.0.0",
                DIP = "0.0.0.0",
                SPort = 0,
                DPort = 0,
                SPortCare = 0,
                DPortCare = 0,
                L2Index = 0,
                EgressIdx = 0
            });
        }

        public void deleteNetEntry()
        {
            if (SelectedNetEntry != null)
                RoutingNetworkList.Remove(SelectedNetEntry);
        }
        #endregion

        #region Interface dialog
        /// <summary>
        /// Called for each interface when the interface dialog closes: a ticked interface must be
        /// well formed, and no two interfaces of one IP type may share a non-zero VLAN ID. On a
        /// fault the reason is shown in ExecutingResult and the dialog stays open.
        /// </summary>
        public bool closeIntfWindow(EntryRoutingInterfaceVM intf, GlobalRoutingVM globalRoutingVM)
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            if (intf.IsCheck && !isIntfEntryFormatCorrect(intf))
            {
                ExecLogsWriter("Interface " + intf.Index + ": Invalid IP, mask or MAC format");
                ExecutingResult = RuntimeExecLogs.ToString();
                return false;
            }
            if (DuplicateVID(globalRoutingVM))
            {
                ExecLogsWriter("Duplicate VLAN ID in Routing Interface");
                ExecutingResult = RuntimeExecLogs.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called when the interface dialog closes with no interface: routing then works without
        /// interfaces (isNotFilter), which is allowed.
        /// </summary>
        public bool enterFilterMode(GlobalRoutingVM globalRoutingVM)
        {
            return globalRoutingVM.isNotFilter;
        }
        #endregion

        #region Format checks
        /// <summary>True when ip is an address of the given type (IPv6 may be compressed with "::").</summary>
        private static bool isIpCorrect(IpTypeEnum ipType, string ip)
        {
            IPAddress address;
            if (string.IsNullOrEmpty(ip) || !IPAddress.TryParse(ip, out address))
                return false;
            if (ipType == IpTypeEnum.IPv4)
                return address.AddressFamily == AddressFamily.InterNetwork && ip.Split('.').Length == 4;
            return address.AddressFamily == AddressFamily.InterNetworkV6;
        }

        /// <summary>Prefix length: 0-32 for IPv4, 0-128 for IPv6.</summary>
        private static bool isMaskCorrect(IpTypeEnum ipType, string mask)
        {
            uint length;
            if (!uint.TryParse(mask, out length))
                return false;
            return length <= (ipType == IpTypeEnum.IPv4 ? 32u : 128u);
        }

        private static bool isPortCorrect(uint port)
        {
            return port <= 0xFFFF;
        }

        /// <summary>IPv4 224.0.0.0/4 or IPv6 ff00::/8.</summary>
        private static bool isMulticastIp(IpTypeEnum ipType, string ip)
        {
            byte[] bytes = IPAddress.Parse(ip).GetAddressBytes();
            return ipType == IpTypeEnum.IPv4 ? (bytes[0] & 0xF0) == 0xE0 : bytes[0] == 0xFF;
        }

        public bool isIntfEntryFormatCorrect(EntryRoutingInterfaceVM entry)
        {
            return isIpCorrect(entry.IpType, entry.Ip)
                && isMaskCorrect(entry.IpType, entry.Mask)
                && entry.Mac != null && Regex.IsMatch(entry.Mac, "^([0-9a-fA-F]{2}[:-]){5}[0-9a-fA-F]{2}$");
        }

        public bool isStaticEntryFormatCorrect(EntryRoutingStaticVM entry)
        {
            return isIpCorrect(entry.IpType, entry.Ip)
                && isMaskCorrect(entry.IpType, entry.Mask)
                && isIpCorrect(entry.IpType, entry.NextHopIp);
        }

        public bool isNetEntryFormatCorrect(EntryRoutingNetVM entry)
        {
            return isIpCorrect(entry.IPType, entry.SIP)
                && isIpCorrect(entry.IPType, entry.DIP)
                && isPortCorrect(entry.SPort) && isPortCorrect(entry.DPort);
        }

        /// <summary>Source and destination addresses of the row's type and 16-bit L4 ports.</summary>
        private static bool isFlowFormatCorrect(EntryRoutingFlowVM entry)
        {
            return isIpCorrect(entry.IpType, entry.Sip)
                && isIpCorrect(entry.IpType, entry.Dip)
                && isPortCorrect(entry.Sport) && isPortCorrect(entry.Dport);
        }

        public bool isMultiEntryFormatCorrect(EntryRoutingMultiVM entry)
        {
            return isFlowFormatCorrect(entry) && isMulticastIp(entry.IpType, entry.Dip);
        }

        public bool isUniEntryFormatCorrect(EntrySpecialUnicastVM entry)
        {
            return isFlowFormatCorrect(entry);
        }
        #endregion
    }
}
