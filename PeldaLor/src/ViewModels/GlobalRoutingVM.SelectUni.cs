/*
 * Rebuilds the multicast ("Multi") and static unicast ("StaticHost") rows of RoutingHostList for
 * the switch unit chosen by ToolConfig.SelectedSwitchUnit, using the checked rows of
 * RoutingMultiList and RoutingUniList. It first drops the old rows of both kinds, clears the two
 * image lists and resets that unit's colIdxTbl, slotTbl, rhAvailTbl and counters. Each checked,
 * well-formed entry then has any IPv6 text expanded to eight groups. Its addresses, ports and flag
 * bits are packed into a driver struct, and a native call returns a host table index through that
 * struct. The entry is inserted into RoutingHostList in ascending index order within its own block
 * and also appended to the matching image list. The four units differ only in which set of
 * ToolConfig fields (no suffix, _S1, _S2, _S3) is read and passed to the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldaLor.Utilities;
using System.Windows;
using PeldaLor.Views;
using Microsoft.Win32;
using PeldaLor.Models;
using DT = PeldaLor.Utilities.DataType;
using TC = PeldaLor.Utilities.ToolConfig;
using MahApps.Metro.Controls;
using System.Timers;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Net.Sockets;


namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM : ViewModelBase
    {
        /// <summary>
        /// Marked unsafe because the driver calls below take raw pointers into pinned ToolConfig
        /// arrays; all work, including the dialogs, runs synchronously in one call.
        /// </summary>
        public unsafe void selectUniEntry()
        {
            // The limit counts every row now in RoutingHostList, including the Multi and
            // StaticHost rows that would be removed below, so 2001 rows are rejected before
            // anything is cleared. On rejection nothing changes except ExecutingResult, which
            // receives the accumulated RuntimeExecLogs text.
            if (RoutingHostList.Count > 2000)
            {
                MessageBox.Show("Exceed Maximum  Entries of Routing Table ");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }

            //先移除原有rt_uc & rt_mc Entry
            foreach (EntryRoutingHostVM host in RoutingHostList.ToArray())
            {
                // Iterating a ToArray snapshot lets rows be removed from RoutingHostList inside
                // the loop without breaking the enumeration. Rows of any other Type stay where
                // they are, and the rebuilt rows are later positioned among them.
                if (host.Type == "Multi"
                    || host.Type == "StaticHost")
                    RoutingHostList.Remove(host);
            }

            // Both image lists are rebuilt from scratch in this run, each getting one row per
            // entry that reaches insertion, in processing order rather than index order.
            RoutingUniList_image.Clear();
            RoutingMultiList_image.Clear();

            // 清空RT barrier
            switch (ToolConfig.SelectedSwitchUnit)
            {
                // Fresh arrays replace the unit's tables before any driver call, so nothing from
                // an earlier run is carried in. Within this run the same arrays are pinned and
                // passed to every driver call, so whatever those calls write accumulates across
                // entries. The sizes 2, 1024×12 and 1024×8 are the buffer sizes the native side
                // receives pointers into.
                case 0:
                    ToolConfig.colIdxTbl = new ushort[2];
                    ToolConfig.slotTbl = new byte[1024, 12];
                    ToolConfig.rhAvailTbl = new byte[1024, 8];
                    ToolConfig.netRtNum = 0;
                    ToolConfig.mcColEntryNum = 0;
                    break;
                // Units 1 to 3 repeat the same reset on their own suffixed fields; a
                // SelectedSwitchUnit outside 0 to 3 matches no case and leaves every table
                // untouched.
                case 1:
                    ToolConfig.colIdxTbl_S1 = new ushort[2];
                    ToolConfig.slotTbl_S1 = new byte[1024, 12];
                    ToolConfig.rhAvailTbl_S1 = new byte[1024, 8];
                    ToolConfig.netRtNum_S1 = 0;
                    ToolConfig.mcColEntryNum_S1 = 0;
                    break;
                case 2:
                    ToolConfig.colIdxTbl_S2 = new ushort[2];
                    ToolConfig.slotTbl_S2 = new byte[1024, 12];
                    ToolConfig.rhAvailTbl_S2 = new byte[1024, 8];
                    ToolConfig.netRtNum_S2 = 0;
                    ToolConfig.mcColEntryNum_S2 = 0;
                    break;
                case 3:
                    ToolConfig.colIdxTbl_S3 = new ushort[2];
                    ToolConfig.slotTbl_S3 = new byte[1024, 12];
                    ToolConfig.rhAvailTbl_S3 = new byte[1024, 8];
                    ToolConfig.netRtNum_S3 = 0;
                    ToolConfig.mcColEntryNum_S3 = 0;
                    break;
            }

            // ret holds the latest driver return code; the multicast path overwrites it without
            // testing it, while the unicast path negates and tests it.
            int ret = 0;
            // Both flags stay false if SelectedSwitchUnit matches no case below; they are read
            // once here and applied to every multicast and unicast entry of this run, not per row.
            bool isFirewallChecked = false;
            bool isTTLChecked = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    isFirewallChecked = ToolConfig.RoutingFirewall;
                    isTTLChecked = ToolConfig.TTL;
                    break;
                case 1:
                    isFirewallChecked = ToolConfig.RoutingFirewall_S1;
                    isTTLChecked = ToolConfig.TTL_S1;
                    break;
                case 2:
                    isFirewallChecked = ToolConfig.RoutingFirewall_S2;
                    isTTLChecked = ToolConfig.TTL_S2;
                    break;
                case 3:
                    isFirewallChecked = ToolConfig.RoutingFirewall_S3;
                    isTTLChecked = ToolConfig.TTL_S3;
                    break;
            }

            foreach (EntryRoutingMultiVM multi in RoutingMultiList.ToArray())
            {
                // Unchecked multicast rows are skipped entirely and get no row in either output
                // list.
                if (multi.IsCheck == true)
                {
                    // These receive the fully expanded eight-group IPv6 forms of the destination
                    // and source; they stay empty for IPv4 entries.
                    string dstIpv6 = "";
                    string srcIpv6 = "";

                    if (multi != null)
                    {
                        bool isCorrect = false;

                        // An entry that fails the format check gets no conversion, no driver call
                        // and no inserted row, even though newOne is still constructed just below.
                        isCorrect = isMultiEntryFormatCorrect(multi);

                        // newOne collects the entry's fields and, after the driver call, also
                        // HostTblIdx, Hash_Index, RhTblGrp and ConfigInfo. This instance is the
                        // one appended to RoutingMultiList_image, while RoutingHostList gets a
                        // separately constructed row.
                        EntryRoutingHostVM newOne = new EntryRoutingHostVM();

                        newOne.Destination = multi.Dip;
                        newOne.Source = multi.Sip;
                        newOne.Sport = multi.Sport;
                        newOne.Dport = multi.Dport;
                        // The unit-wide firewall and TTL flags are what each multicast row
                        // records, whatever the row itself showed.
                        newOne.Firewall = isFirewallChecked;
                        newOne.TTL = isTTLChecked;
                        newOne.InterfaceIdx = multi.InterfaceList;
                        newOne.IpType = multi.IpType;

                        if (isCorrect == true)
                        {
                            #region rtICMPV6: convert ipv6 multicast address -> tbl format

                            // Splitting on "::" yields at most two parts for well-formed text: the
                            // groups before and after the compressed run of zeros, with an empty
                            // part marking the side the run sits on.
                            if (multi.IpType == IpTypeEnum.IPv6)
                            {
                                // Split with a string[] separator treats "::" as a single
                                // separator; splitting on ':' would instead produce empty strings
                                // around the double colon.
                                string[] doubleDot = new string[1];
                                doubleDot[0] = "::";

                                string[] single = new string[1];
                                single[0] = ":";

                                #region Convert Dip to rt_ipmc_tbl_s type
                                // Example splits: "ff02::1:3" gives "ff02" and "1:3", "::1" gives
                                // "" and "1", "ff02::" gives "ff02" and "", and "::" gives two
                                // empty strings.
                                string[] strlist = multi.Dip.Split(doubleDot, StringSplitOptions.None);
                                string[] strlist_Sip;

                                if (strlist.Length == 2)
                                {
                                    // "::" alone stands for the all-zero address, written out as
                                    // eight zero groups.
                                    if (strlist[0] == "" && strlist[1] == "")
                                        dstIpv6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                    else if (strlist[0] == "" && strlist[1] != "")
                                    {
                                        // With nothing before "::", the k groups after it become
                                        // the last k groups and 8−k zero groups go in front; "::1"
                                        // gives temp ["1"] and
                                        // "0000:0000:0000:0000:0000:0000:0000:1". A group count
                                        // outside 1 to 7 matches no case and dstIpv6 stays empty.
                                        string[] temp = strlist[1].Split(single, StringSplitOptions.None);

                                        // Groups are copied as typed, not padded to four digits;
                                        // the later hex parse accepts "1" as well as "0001".
                                        switch (temp.Length)
                                        {
                                            case 1:
                                                dstIpv6 = "0000:0000:0000:0000:0000:0000:0000:" + temp[0];
                                                break;
                                            case 2:
                                                dstIpv6 = "0000:0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1];
                                                break;
                                            case 3:
                                                dstIpv6 = "0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2];
                                                break;
                                            case 4:
                                                dstIpv6 = "0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3];
                                                break;
                                            case 5:
                                                dstIpv6 = "0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4];
                                                break;
                                            case 6:
                                                dstIpv6 = "0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5];
                                                break;
                                            case 7:
                                                dstIpv6 = "0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6];
                                                break;

                                        }

                                    }
                                    else if (strlist[0] != "" && strlist[1] == "")
                                    {
                                        // Mirror of the case above: the k groups before "::" come
                                        // first and 8−k zero groups follow, so "ff02::" becomes
                                        // "ff02:0000:0000:0000:0000:0000:0000:0000".
                                        string[] temp = strlist[0].Split(single, StringSplitOptions.None);

                                        switch (temp.Length)
                                        {
                                            case 1:
                                                dstIpv6 = temp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 2:
                                                dstIpv6 = temp[0] + ":" + temp[1] + ":0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 3:
                                                dstIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":0000:0000:0000:0000:0000";
                                                break;
                                            case 4:
                                                dstIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":0000:0000:0000:0000";
                                                break;
                                            case 5:
                                                dstIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":0000:0000:0000";
                                                break;
                                            case 6:
                                                dstIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":0000:0000";
                                                break;
                                            case 7:
                                                dstIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6] + ":0000";
                                                break;

                                        }

                                    }

                                    // This test is separate from the chain above and matches only
                                    // when both sides are non-empty, so for a two-part split
                                    // exactly one branch sets dstIpv6.
                                    if (strlist[0] != "" && strlist[1] != "")
                                    {
                                        string[] frontPart = strlist[0].Split(single, StringSplitOptions.None);
                                        string[] backPart = strlist[1].Split(single, StringSplitOptions.None);
                                        string restructureDip = "";

                                        // Example "ff02::1:3": front ["ff02"], back ["1","3"],
                                        // 8−1−2 = 5 zero groups, giving
                                        // "ff02:0000:0000:0000:0000:0000:1:3". The front and zero
                                        // loops append a colon after every group, and the back
                                        // loop only between groups, so no trailing colon remains.
                                        for (int i = 0; i < frontPart.Length; i++)
                                        {
                                            restructureDip += frontPart[i];
                                            restructureDip += ":";
                                        }
                                        // If front and back together already hold eight or more
                                        // groups, this loop runs zero times and no zeros are
                                        // inserted.
                                        for (int j = 0; j < (8 - frontPart.Length - backPart.Length); j++)
                                        {
                                            restructureDip += "0000";
                                            restructureDip += ":";
                                        }
                                        for (int k = 0; k < backPart.Length; k++)
                                        {
                                            restructureDip += backPart[k];
                                            if (k < backPart.Length - 1)
                                                restructureDip += ":";
                                        }

                                        dstIpv6 = restructureDip;
                                    }



                                }
                                // Text with no "::" is taken as already written out in full and
                                // used unchanged.
                                if (strlist.Length == 1)
                                {
                                    dstIpv6 = multi.Dip;
                                }
                                #endregion

                                #region Convert Sip to rt_ipmc_tbl_s type
                                // The source address goes through the same expansion rules as the
                                // destination, producing srcIpv6.
                                strlist_Sip = multi.Sip.Split(doubleDot, StringSplitOptions.None);

                                if (strlist_Sip.Length == 2)
                                {
                                    if (strlist_Sip[0] == "" && strlist_Sip[1] == "")
                                        srcIpv6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                    else if (strlist_Sip[0] == "" && strlist_Sip[1] != "")
                                    {
                                        // Example: "::a:b" gives temp ["a","b"] and srcIpv6
                                        // "0000:0000:0000:0000:0000:0000:a:b".
                                        string[] temp = strlist_Sip[1].Split(single, StringSplitOptions.None);

                                        switch (temp.Length)
                                        {
                                            case 1:
                                                srcIpv6 = "0000:0000:0000:0000:0000:0000:0000:" + temp[0];
                                                break;
                                            case 2:
                                                srcIpv6 = "0000:0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1];
                                                break;
                                            case 3:
                                                srcIpv6 = "0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2];
                                                break;
                                            case 4:
                                                srcIpv6 = "0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3];
                                                break;
                                            case 5:
                                                srcIpv6 = "0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4];
                                                break;
                                            case 6:
                                                srcIpv6 = "0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5];
                                                break;
                                            case 7:
                                                srcIpv6 = "0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6];
                                                break;

                                        }
                                    }
                                    else if (strlist_Sip[0] != "" && strlist_Sip[1] == "")
                                    {
                                        // Example: "fe80::" gives temp ["fe80"] and srcIpv6
                                        // "fe80:0000:0000:0000:0000:0000:0000:0000".
                                        string[] temp = strlist_Sip[0].Split(single, StringSplitOptions.None);

                                        switch (temp.Length)
                                        {
                                            case 1:
                                                srcIpv6 = temp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 2:
                                                srcIpv6 = temp[0] + ":" + temp[1] + ":0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 3:
                                                srcIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":0000:0000:0000:0000:0000";
                                                break;
                                            case 4:
                                                srcIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":0000:0000:0000:0000";
                                                break;
                                            case 5:
                                                srcIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":0000:0000:0000";
                                                break;
                                            case 6:
                                                srcIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":0000:0000";
                                                break;
                                            case 7:
                                                srcIpv6 = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6] + ":0000";
                                                break;
                                        }

                                    }
                                    // As for the destination, this matches only when both sides of
                                    // "::" hold groups, and pads the middle with 8 minus the group
                                    // count zeros.
                                    if (strlist_Sip[0] != "" && strlist_Sip[1] != "")
                                    {
                                        string[] frontPart = strlist_Sip[0].Split(single, StringSplitOptions.None);
                                        string[] backPart = strlist_Sip[1].Split(single, StringSplitOptions.None);
                                        string restructureSip = "";

                                        for (int i = 0; i < frontPart.Length; i++)
                                        {
                                            restructureSip += frontPart[i];
                                            restructureSip += ":";
                                        }
                                        for (int j = 0; j < (8 - frontPart.Length - backPart.Length); j++)
                                        {
                                            restructureSip += "0000";
                                            restructureSip += ":";
                                        }
                                        for (int k = 0; k < backPart.Length; k++)
                                        {
                                            restructureSip += backPart[k];
                                            if (k < backPart.Length - 1)
                                                restructureSip += ":";
                                        }

                                        srcIpv6 = restructureSip;
                                    }
                                }
                                // A source written with no "::" is used exactly as typed.
                                if (strlist_Sip.Length == 1)
                                {
                                    srcIpv6 = multi.Sip;
                                }
                                #endregion
                            }
                            #endregion rtICMPV6

                            #region rtICMP & rtICMPV6 call DriverAPI :privevio_rt_mc_host_entry_idx_get

                            // ipmc is handed to the multicast driver call by reference, and the
                            // placement fields are read back from it after the call.
                            DT.rt_hwmc_tbl_s ipmc;
                            ipmc = new DT.rt_hwmc_tbl_s();

                            string v6Str = "IPv4";
                            byte bcfg = 0;

                            newOne.Destination = multi.Dip;
                            newOne.Source = multi.Sip;
                            newOne.Sport = multi.Sport;
                            newOne.Dport = multi.Dport;
                            newOne.Firewall = isFirewallChecked;
                            newOne.TTL = isTTLChecked;
                            newOne.InterfaceIdx = multi.InterfaceList;
                            newOne.IpType = multi.IpType;

                            // v6Str, derived from IpType, chooses between dotted-decimal and
                            // colon-hex packing below.
                            if (newOne.IpType == IpTypeEnum.IPv6)
                                v6Str = "IPv6";

                            //先調MC API
                            ipmc.mc_dip_addr = new byte[16];
                            // Both addresses use 16-byte buffers for either version, so IPv4 and
                            // IPv6 share one layout.
                            ipmc.mc_sip_addr = new byte[16];

                            if (v6Str == "IPv4")
                            {
                                ipmc.ip_ver = 4; //v4 == 4, v6 ==6

                                string[] strlist = multi.Dip.Split('.');
                                string[] strlist_Sip = multi.Sip.Split('.');

                                ipmc.mc_dip_addr[0] = Convert.ToByte(strlist[0], 10);
                                ipmc.mc_dip_addr[1] = Convert.ToByte(strlist[1], 10);
                                ipmc.mc_dip_addr[2] = Convert.ToByte(strlist[2], 10);
                                ipmc.mc_dip_addr[3] = Convert.ToByte(strlist[3], 10);

                                // The source is packed the same way; unlike the unicast path, the
                                // multicast source is always packed whatever the firewall flag.
                                ipmc.mc_sip_addr[0] = Convert.ToByte(strlist_Sip[0], 10);
                                ipmc.mc_sip_addr[1] = Convert.ToByte(strlist_Sip[1], 10);
                                ipmc.mc_sip_addr[2] = Convert.ToByte(strlist_Sip[2], 10);
                                ipmc.mc_sip_addr[3] = Convert.ToByte(strlist_Sip[3], 10);

                                //v6 part是0
                                for (int i = 4; i < 16; i++)
                                {
                                    // Bytes 4 to 15 of both addresses end up zero, so an IPv4
                                    // address occupies only the first four bytes.
                                    ipmc.mc_dip_addr[i] = 0;
                                    ipmc.mc_dip_addr[i] = 0;
                                    ipmc.mc_sip_addr[i] = 0;
                                    ipmc.mc_sip_addr[i] = 0;
                                }
                            }
                            else
                            {
                                // Splitting the expanded text on ':' must yield at least eight
                                // parts for the loop below; every expansion case that matched
                                // produces exactly eight.
                                string[] dv6 = dstIpv6.Split(':');
                                string[] sv6 = srcIpv6.Split(':');
                                ipmc.ip_ver = 6; //v4 == 4, v6 ==6

                                for (int i = 0; i < 8; i++)
                                {
                                    // Each group is read as hex and stored big-endian across two
                                    // bytes at positions 2i and 2i+1; "ff02" becomes 0xff02,
                                    // stored as 0xff then 0x02.
                                    ushort dipv6_part = Convert.ToUInt16(dv6[i], 16);
                                    ushort sipv6_part = Convert.ToUInt16(sv6[i], 16);

                                    //For rtICMPV6
                                    ipmc.mc_dip_addr[i * 2] = (byte)(dipv6_part >> 8);
                                    ipmc.mc_dip_addr[i * 2 + 1] = (byte)(dipv6_part & 0xff);
                                    ipmc.mc_sip_addr[i * 2] = (byte)(sipv6_part >> 8);
                                    ipmc.mc_sip_addr[i * 2 + 1] = (byte)(sipv6_part & 0xff);
                                }
                            }

                            // Ports are narrowed to ushort by cast, so only the low 16 bits are
                            // kept. hit starts at 0 and valid at 1 for each new entry.
                            ipmc.mc_dp = (ushort)multi.Dport;
                            ipmc.mc_sp = (ushort)multi.Sport;
                            ipmc.hit = 0;
                            ipmc.valid = 1;
                            // config bit 0 carries TTL and bit 1 the firewall flag; with both on
                            // bcfg is 0x3, with only the firewall on 0x2.
                            bcfg = (byte)((isTTLChecked) ? 1 : 0);
                            bcfg |= (byte)((isFirewallChecked) ? (0x2) : 0);

                            ipmc.config = bcfg;

                            // InterfaceList must contain at least eight colon-separated hex bytes;
                            // "ff:00:00:00:00:00:00:01" gives 0xff, six zeros, then 0x01. Parts
                            // past the eighth are ignored and fewer than eight throw
                            // IndexOutOfRangeException.
                            ipmc.next_hop_if = new byte[8];
                            string[] temp2 = multi.InterfaceList.Split(':');
                            for (int i = 0; i < 8; i++)
                            {
                                byte temp = Convert.ToByte(temp2[i], 16);
                                ipmc.next_hop_if[i] = temp;
                            }

                            ipmc.ip_ver = Convert.ToByte((v6Str == "IPv4") ? 4 : 6);

                            #region ICMP & ICMPV6 共用 Driver API
                            // The unit selects which set of tables the call works on. Each fixed
                            // statement pins its array so the garbage collector can't move it
                            // while native code holds the pointer, and the pointers are valid only
                            // inside their block.
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    fixed (ushort* c = ToolConfig.colIdxTbl)
                                    fixed (byte* sl = &ToolConfig.slotTbl[0, 0])
                                    fixed (byte* rh = &ToolConfig.rhAvailTbl[0, 0])
                                    {
                                        // slotTbl and rhAvailTbl are passed as the address of
                                        // element [0,0], exposing each 2-D array as one contiguous
                                        // row-major block; slotTbl is 1024×12 = 12288 bytes and
                                        // rhAvailTbl 1024×8 = 8192.
                                        ret = privevio_rt_mc_host_entry_idx_get(ref ipmc, sl, c, rh);
                                    }
                                    break;
                                // Cases 1 to 3 differ only in the suffix of the ToolConfig fields;
                                // a unit outside 0 to 3 makes no call, leaving ipmc's result
                                // fields as constructed.
                                case 1:
                                    fixed (ushort* c = ToolConfig.colIdxTbl_S1)
                                    fixed (byte* sl = &ToolConfig.slotTbl_S1[0, 0])
                                    fixed (byte* rh = &ToolConfig.rhAvailTbl_S1[0, 0])
                                    {
                                        ret = privevio_rt_mc_host_entry_idx_get(ref ipmc, sl, c, rh);
                                    }
                                    break;
                                case 2:
                                    fixed (ushort* c = ToolConfig.colIdxTbl_S2)
                                    fixed (byte* sl = &ToolConfig.slotTbl_S2[0, 0])
                                    fixed (byte* rh = &ToolConfig.rhAvailTbl_S2[0, 0])
                                    {
                                        ret = privevio_rt_mc_host_entry_idx_get(ref ipmc, sl, c, rh);
                                    }
                                    break;
                                case 3:
                                    fixed (ushort* c = ToolConfig.colIdxTbl_S3)
                                    fixed (byte* sl = &ToolConfig.slotTbl_S3[0, 0])
                                    fixed (byte* rh = &ToolConfig.rhAvailTbl_S3[0, 0])
                                    {
                                        ret = privevio_rt_mc_host_entry_idx_get(ref ipmc, sl, c, rh);
                                    }
                                    break;
                            }

                            // Hash_Index is the decimal text of HostTblIdx, and the ordering scan
                            // below parses it back with Convert.ToUInt32 base 10, so the two must
                            // stay in step.
                            newOne.HostTblIdx = ipmc.hostTblIdx;
                            newOne.Hash_Index = ipmc.hostTblIdx.ToString();
                            newOne.RhTblGrp = ipmc.rhTblGrp;
                            newOne.ConfigInfo = ipmc.config;

                            #endregion

                            #endregion rtICMP & rtICMPV6

                            #region ICMP rtICMPV6 : insert new entry into RoutingHostList and create an image "RoutingMultiList_image"

                            //Sort by Hash_Index
                            int startIdx = -1;
                            // startIdx becomes the RoutingHostList position for the new row,
                            // firstFlag and firstEntryPos record where the Multi block starts, and
                            // insertPosFlag records whether any Multi row with a smaller index was
                            // seen.
                            int insertPos = 0;
                            int firstFlag = 0;
                            int firstEntryPos = 0;
                            int insertPosFlag = 0;
                            // Only Multi rows affect placement; because the old Multi rows were
                            // removed at the start, the ones seen here are only those inserted
                            // earlier in this run.
                            for (int i = 0; i < RoutingHostList.Count; i++)
                            {
                                if (RoutingHostList[i].Type == "Multi")
                                {
                                    if (firstFlag == 0)
                                    {
                                        firstEntryPos = i;
                                        firstFlag = 1;

                                        // A new row whose index is 0xFFFFFFFF stops the scan at
                                        // the first Multi row, so it goes to the front of the
                                        // Multi block.
                                        if (newOne.HostTblIdx == 0xFFFFFFFF)
                                        {
                                            break;
                                        }
                                    }

                                    // Rows placed with 0xFFFFFFFF carry an empty Hash_Index; they
                                    // move startIdx past themselves but don't set insertPosFlag.
                                    if (RoutingHostList[i].Hash_Index != "")
                                    {
                                        uint entryRTindex = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);

                                        // startIdx ends one past the last Multi row that either
                                        // has a smaller index or an empty one after such a row.
                                        // Example: Multi rows 5, 9, 12 at positions 3, 4, 5 and a
                                        // new index of 10 give startIdx 5, placing it between 9
                                        // and 12.
                                        if (entryRTindex < newOne.HostTblIdx)
                                        {
                                            startIdx = i + 1;
                                            insertPosFlag = 1;
                                        }
                                    }
                                    else
                                        startIdx = i + 1;
                                }
                            }

                            // When no smaller index was seen, the row goes to the start of the
                            // Multi block; with the same rows, a new index 3 lands at position 3,
                            // before 5. If the list has no Multi row yet, it goes to position 0.
                            if (insertPosFlag == 0)
                            {
                                if (firstFlag == 0)
                                    startIdx = 0;
                                else
                                    startIdx = firstEntryPos;
                            }

                            // Rows with index 0xFFFFFFFF get an empty hash text as the first
                            // argument; others get the decimal index.
                            if (newOne.HostTblIdx == 0xFFFFFFFF)
                            {
                                // IPv6

                                if (newOne.IpType == IpTypeEnum.IPv6)
                                {
                                    // For IPv6 the host-list row stores the expanded eight-group
                                    // strings, source before destination, rather than the text as
                                    // typed.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(
                                            "", "Multi", newOne.IpType, srcIpv6, dstIpv6,
                                            newOne.Sport, newOne.Dport, 0, 0,
                                            newOne.L2Index, newOne.InterfaceIdx,
                                            newOne.Firewall, newOne.EgressIdx,
                                            newOne.TTL, newOne.NextHop));

                                    // newOne's addresses are switched to the expanded form as
                                    // well, so the image row shows the same text as the host-list
                                    // row.
                                    newOne.Destination = dstIpv6;
                                    newOne.Source = srcIpv6;

                                    RoutingMultiList_image.Add(newOne);

                                }
                                else
                                {
                                    // IPv4 rows keep the addresses as entered, since no expansion
                                    // is needed.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(
                                            "", "Multi", newOne.IpType, newOne.Source, newOne.Destination,
                                            newOne.Sport, newOne.Dport, 0, 0,
                                            newOne.L2Index, newOne.InterfaceIdx,
                                            newOne.Firewall, newOne.EgressIdx,
                                            newOne.TTL, newOne.NextHop));
                                    RoutingMultiList_image.Add(newOne);
                                }
                            }
                            else
                            {
                                // IPv6
                                if (newOne.IpType == IpTypeEnum.IPv6)
                                {
                                    // Same as the branch above, except the decimal index text is
                                    // stored, which later scans parse for ordering.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(
                                            newOne.HostTblIdx.ToString(), "Multi", newOne.IpType, srcIpv6, dstIpv6,
                                            newOne.Sport, newOne.Dport, 0, 0,
                                            newOne.L2Index, newOne.InterfaceIdx,
                                            newOne.Firewall, newOne.EgressIdx,
                                            newOne.TTL, newOne.NextHop));

                                    newOne.Destination = dstIpv6;
                                    newOne.Source = srcIpv6;

                                    RoutingMultiList_image.Add(newOne);

                                }
                                else
                                {
                                    // IPv4 counterpart with a real index; both lists receive the
                                    // row, and the image list gets newOne itself.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(
                                            newOne.HostTblIdx.ToString(), "Multi", newOne.IpType, newOne.Source, newOne.Destination,
                                            newOne.Sport, newOne.Dport, 0, 0,
                                            newOne.L2Index, newOne.InterfaceIdx,
                                            newOne.Firewall, newOne.EgressIdx,
                                            newOne.TTL, newOne.NextHop));
                                    RoutingMultiList_image.Add(newOne);
                                }
                            }

                            #endregion rtICMP rtICMPV6 : insert new entry into RoutingHostList and create an image "RoutingMultiList_image"
                        }
                    }
                }
            }

            #region rtUC
            // The unicast pass runs after the multicast pass, so StaticHost rows are placed within
            // a list that already holds this run's Multi rows.
            foreach (EntrySpecialUnicastVM uni in RoutingUniList.ToArray())
            {
                if (uni.IsCheck)
                {
                    // As in the multicast path, an entry that fails the format check is skipped
                    // before any address conversion or driver lookup.
                    bool isCorrect = isUniEntryFormatCorrect(uni);
                    if (!isCorrect)
                        continue;

                    #region 先調UC API
                    // uc is passed by reference to the unicast driver call, and its hostTblIdx is
                    // read afterwards for placement.
                    DT.rt_static_host_tbl_s uc;
                    uc = new DT.rt_static_host_tbl_s();
                    // wdip and sdip receive the expanded IPv6 destination and source, while vplus
                    // holds the source text actually packed, which depends on the firewall flag.
                    string wdip = "";
                    string sdip = "";
                    string ip = "IPv4";
                    string vplus = "";

                    if (uni.IpType == IpTypeEnum.IPv6)
                        ip = "IPv6";

                    // As in the multicast path, 16-byte buffers serve both versions.
                    uc.dip_addr = new byte[16];
                    uc.sip_addr = new byte[16];

                    if (ip == "IPv4")
                    {
                        // The destination is split into four decimal octets; malformed or
                        // out-of-range parts make Convert.ToByte throw.
                        string[] strlist = uni.Dip.Split('.');

                        if (isFirewallChecked == false)
                            vplus = "0.0.0.0";
                        else
                            vplus = uni.Sip;

                        string[] strlist2 = vplus.Split('.');

                        uc.dip_addr[0] = Convert.ToByte(strlist[0], 10);
                        uc.dip_addr[1] = Convert.ToByte(strlist[1], 10);
                        uc.dip_addr[2] = Convert.ToByte(strlist[2], 10);
                        uc.dip_addr[3] = Convert.ToByte(strlist[3], 10);

                        uc.sip_addr[0] = Convert.ToByte(strlist2[0], 10);
                        uc.sip_addr[1] = Convert.ToByte(strlist2[1], 10);
                        uc.sip_addr[2] = Convert.ToByte(strlist2[2], 10);
                        uc.sip_addr[3] = Convert.ToByte(strlist2[3], 10);

                        // Bytes 4 to 15 of both addresses end up zero, leaving an IPv4 address in
                        // bytes 0 to 3.
                        for (int i = 4; i < 16; i++)
                        {
                            uc.dip_addr[i] = 0;
                            uc.dip_addr[i] = 0;
                            uc.dip_addr[i] = 0;
                            uc.dip_addr[i] = 0;

                            uc.sip_addr[i] = 0;
                            uc.sip_addr[i] = 0;
                            uc.sip_addr[i] = 0;
                            uc.sip_addr[i] = 0;
                        }


                    }
                    else
                    {
                        #region Convert Dip to rt_ipmc_tbl_s type
                        // The IPv6 destination is expanded by the same "::" rules as in the
                        // multicast path; "2001:db8::5" splits into front ["2001","db8"] and back
                        // ["5"] with five zero groups between.
                        string[] doubleDot = new string[1];
                        doubleDot[0] = "::";

                        string[] single = new string[1];
                        single[0] = ":";

                        string[] strlist = uni.Dip.Split(doubleDot, StringSplitOptions.None);
                        string[] strlist_Sip;

                        if (strlist.Length == 2)
                        {
                            // "::" alone stands for eight zero groups.
                            if (strlist[0] == "" && strlist[1] == "")
                                wdip = "0000:0000:0000:0000:0000:0000:0000:0000";
                            else if (strlist[0] == "" && strlist[1] != "")
                            {
                                // Nothing before "::": the k groups after it are kept last with
                                // 8−k zero groups before them, for k from 1 to 7; any other count
                                // leaves wdip empty.
                                string[] temp = strlist[1].Split(single, StringSplitOptions.None);

                                switch (temp.Length)
                                {
                                    case 1:
                                        wdip = "0000:0000:0000:0000:0000:0000:0000:" + temp[0];
                                        break;
                                    case 2:
                                        wdip = "0000:0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1];
                                        break;
                                    case 3:
                                        wdip = "0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2];
                                        break;
                                    case 4:
                                        wdip = "0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3];
                                        break;
                                    case 5:
                                        wdip = "0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4];
                                        break;
                                    case 6:
                                        wdip = "0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5];
                                        break;
                                    case 7:
                                        wdip = "0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6];
                                        break;
                                }
                            }
                            else if (strlist[0] != "" && strlist[1] == "")
                            {
                                // Nothing after "::": the k groups before it come first and 8−k
                                // zero groups follow.
                                string[] temp = strlist[0].Split(single, StringSplitOptions.None);

                                switch (temp.Length)
                                {
                                    case 1:
                                        wdip = temp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                        break;
                                    case 2:
                                        wdip = temp[0] + ":" + temp[1] + ":0000:0000:0000:0000:0000:0000";
                                        break;
                                    case 3:
                                        wdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":0000:0000:0000:0000:0000";
                                        break;
                                    case 4:
                                        wdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":0000:0000:0000:0000";
                                        break;
                                    case 5:
                                        wdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":0000:0000:0000";
                                        break;
                                    case 6:
                                        wdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":0000:0000";
                                        break;
                                    case 7:
                                        wdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6] + ":0000";
                                        break;
                                }
                            }
                            // Both sides non-empty: "2001:db8::5" gives
                            // "2001:db8:0000:0000:0000:0000:0000:5", with 8−2−1 = 5 zeros in the
                            // middle.
                            if (strlist[0] != "" && strlist[1] != "")
                            {
                                string[] frontPart = strlist[0].Split(single, StringSplitOptions.None);
                                string[] backPart = strlist[1].Split(single, StringSplitOptions.None);
                                string restructureDip = "";

                                for (int i = 0; i < frontPart.Length; i++)
                                {
                                    restructureDip += frontPart[i];
                                    restructureDip += ":";
                                }
                                for (int j = 0; j < (8 - frontPart.Length - backPart.Length); j++)
                                {
                                    restructureDip += "0000";
                                    restructureDip += ":";
                                }
                                for (int k = 0; k < backPart.Length; k++)
                                {
                                    restructureDip += backPart[k];
                                    if (k < backPart.Length - 1)
                                        restructureDip += ":";
                                }

                                wdip = restructureDip;
                            }
                        }

                        // A destination without "::" is used as typed.
                        if (strlist.Length == 1)
                        {
                            wdip = uni.Dip;
                        }
                        #endregion

                        #region Convert Sip to rt_ipmc_tbl_s type
                        // sdip is expanded by the same rules even when the firewall is off; in
                        // that case it is neither packed nor shown.
                        strlist_Sip = uni.Sip.Split(doubleDot, StringSplitOptions.None);

                        if (strlist_Sip.Length == 2)
                        {
                            if (strlist_Sip[0] == "" && strlist_Sip[1] == "")
                                sdip = "0000:0000:0000:0000:0000:0000:0000:0000";
                            else if (strlist_Sip[0] == "" && strlist_Sip[1] != "")
                            {
                                // Same leading-"::" expansion as for the destination, padding
                                // zeros in front of the k trailing groups.
                                string[] temp = strlist_Sip[1].Split(single, StringSplitOptions.None);

                                switch (temp.Length)
                                {
                                    case 1:
                                        sdip = "0000:0000:0000:0000:0000:0000:0000:" + temp[0];
                                        break;
                                    case 2:
                                        sdip = "0000:0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1];
                                        break;
                                    case 3:
                                        sdip = "0000:0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2];
                                        break;
                                    case 4:
                                        sdip = "0000:0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3];
                                        break;
                                    case 5:
                                        sdip = "0000:0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4];
                                        break;
                                    case 6:
                                        sdip = "0000:0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5];
                                        break;
                                    case 7:
                                        sdip = "0000:" + temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6];
                                        break;
                                }
                            }
                            else if (strlist_Sip[0] != "" && strlist_Sip[1] == "")
                            {
                                string[] temp = strlist_Sip[0].Split(single, StringSplitOptions.None);

                                switch (temp.Length)
                                {
                                    case 1:
                                        sdip = temp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                        break;
                                    case 2:
                                        sdip = temp[0] + ":" + temp[1] + ":0000:0000:0000:0000:0000:0000";
                                        break;
                                    case 3:
                                        sdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":0000:0000:0000:0000:0000";
                                        break;
                                    case 4:
                                        sdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":0000:0000:0000:0000";
                                        break;
                                    case 5:
                                        sdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":0000:0000:0000";
                                        break;
                                    case 6:
                                        sdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":0000:0000";
                                        break;
                                    case 7:
                                        sdip = temp[0] + ":" + temp[1] + ":" + temp[2] + ":" + temp[3] + ":" + temp[4] + ":" + temp[5] + ":" + temp[6] + ":0000";
                                        break;
                                }

                            }
                            // Both-sides case for the source, using the same front, zero-padding
                            // and back loops as the destination.
                            if (strlist_Sip[0] != "" && strlist_Sip[1] != "")
                            {
                                string[] frontPart = strlist_Sip[0].Split(single, StringSplitOptions.None);
                                string[] backPart = strlist_Sip[1].Split(single, StringSplitOptions.None);
                                string restructureSip = "";

                                for (int i = 0; i < frontPart.Length; i++)
                                {
                                    restructureSip += frontPart[i];
                                    restructureSip += ":";
                                }
                                for (int j = 0; j < (8 - frontPart.Length - backPart.Length); j++)
                                {
                                    restructureSip += "0000";
                                    restructureSip += ":";
                                }
                                for (int k = 0; k < backPart.Length; k++)
                                {
                                    restructureSip += backPart[k];
                                    if (k < backPart.Length - 1)
                                        restructureSip += ":";
                                }
                                sdip = restructureSip;
                            }
                        }

                        // A source without "::" is used as typed.
                        if (strlist_Sip.Length == 1)
                        {
                            sdip = uni.Sip;
                        }
                        #endregion

                        #region V6 API
                        // The loop reads eight parts, so wdip must split into at least eight; an
                        // empty part is taken as 0 instead of being parsed.
                        string[] wdv6 = wdip.Split(':');

                        for (int i = 0; i < 8; i++)
                        {
                            ushort wipv6_part = 0;
                            ushort sipv6_part = 0;

                            // An empty group, as a leading or trailing ':' would produce, packs as
                            // zero.
                            if (wdv6[i] == "")
                                wipv6_part = 0;
                            else
                                wipv6_part = Convert.ToUInt16(wdv6[i], 16);

                            if (isFirewallChecked == false)
                                vplus = "0000:0000:0000:0000:0000:0000:0000:0000";
                            else
                                vplus = sdip;

                            string[] tempv6 = vplus.Split(':');

                            if (tempv6[i] == "")
                                sipv6_part = 0;
                            else
                                sipv6_part = Convert.ToUInt16(tempv6[i], 16);

                            // Each group is stored big-endian in two bytes; "2001" becomes 0x20
                            // then 0x01.
                            uc.dip_addr[i * 2] = (byte)(wipv6_part >> 8);
                            uc.dip_addr[i * 2 + 1] = (byte)(wipv6_part & 0xff);
                            uc.sip_addr[i * 2] = (byte)(sipv6_part >> 8);
                            uc.sip_addr[i * 2 + 1] = (byte)(sipv6_part & 0xff);
                        }
                        #endregion V6 API
                    }
                    #endregion

                    #region Port 
                    // Ports reach the driver only with the unit firewall on; otherwise both are
                    // packed as 0.
                    if (isFirewallChecked == false)
                    {
                        uc.dport = 0x0;
                        uc.sport = 0x0;
                    }
                    else
                    {
                        uc.dport = (ushort)uni.Dport;
                        uc.sport = (ushort)uni.Sport;
                    }

                    #endregion

                    // L2Index is narrowed to ushort by cast.
                    uc.l2_idx = (ushort)uni.L2Index;

                    // config_info layout built here: bit 0 set for IPv6, bit 1 for firewall,
                    // EgressIdx from bit 2 up, bit 8 for TTL.
                    ushort v6 = (ushort)((uni.IpType == IpTypeEnum.IPv4) ? 0 : 0x1);


                    if (isFirewallChecked == true)
                    {
                        v6 |= 0x2;
                    }

                    // Example: IPv6, firewall on, EgressIdx 3, TTL on gives 0x1 | 0x2 | 0xC |
                    // 0x100 = 0x10F. EgressIdx values up to 63 stay within bits 2 to 7; larger
                    // ones reach bit 8 and above.
                    v6 |= (ushort)(uni.EgressIdx << 2);

                    if (isTTLChecked == true)
                    {
                        // Increase or decrease TTL field [0:disable; 1:enable]
                        v6 |= 0x100;
                    }
                    uc.config_info = v6;

                    // Unlike the multicast call, the unicast call receives only slotTbl and
                    // colIdxTbl, pinned the same way, and no rhAvailTbl.
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            fixed (ushort* c = ToolConfig.colIdxTbl)
                            fixed (byte* sl = &ToolConfig.slotTbl[0, 0])
                            {
                                ret = privevio_rt_uc_host_entry_idx_get(ref uc, sl, c);
                            }
                            break;
                        case 1:
                            fixed (ushort* c = ToolConfig.colIdxTbl_S1)
                            fixed (byte* sl = &ToolConfig.slotTbl_S1[0, 0])
                            {
                                ret = privevio_rt_uc_host_entry_idx_get(ref uc, sl, c);
                            }
                            break;
                        case 2:
                            fixed (ushort* c = ToolConfig.colIdxTbl_S2)
                            fixed (byte* sl = &ToolConfig.slotTbl_S2[0, 0])
                            {
                                ret = privevio_rt_uc_host_entry_idx_get(ref uc, sl, c);
                            }
                            break;
                        case 3:
                            fixed (ushort* c = ToolConfig.colIdxTbl_S3)
                            fixed (byte* sl = &ToolConfig.slotTbl_S3[0, 0])
                            {
                                ret = privevio_rt_uc_host_entry_idx_get(ref uc, sl, c);
                            }
                            break;
                    }

                    // Negating turns the driver's negative codes positive, so 23 here means the
                    // call returned −23; any other value, including 0, skips the fallback below.
                    ret *= (-1);

                    // On 23, the code asks the network-table call for an available entry before
                    // deciding whether to report a collision.
                    if (ret == 23)
                    {
                        // acl_ext is 1 unless SelectedACLExtension is exactly "Off".
                        byte acl_ext = 0;

                        if (SelectedACLExtension != "Off")
                            acl_ext = 1;

                        //搜尋有無網路性entry可以取代，若ol和op的barrier都滿了
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                // The out argument writes the unit's netRtNum field directly,
                                // replacing the 0 it was reset to at the start.
                                ret = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum, acl_ext);
                                break;
                            case 1:
                                ret = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S1, acl_ext);
                                break;
                            case 2:
                                ret = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S2, acl_ext);
                                break;
                            case 3:
                                ret = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S3, acl_ext);
                                break;
                        }
                        // Negated the same way, so a −23 from the network-table call yields 23 and
                        // triggers the collision message.
                        ret *= (-1);

                        if (ret == 23)
                        {
                            // Both collision indices from the unit's colIdxTbl are shown in
                            // uppercase hex with at least two digits; 0x1A3 shows as "1A3" and 0x7
                            // as "07".
                            string text = "Collision happened at Index ";
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    text += ToolConfig.colIdxTbl[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl[1].ToString("X2") + "!";
                                    break;
                                case 1:
                                    text += ToolConfig.colIdxTbl_S1[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S1[1].ToString("X2") + "!";
                                    break;
                                case 2:
                                    text += ToolConfig.colIdxTbl_S2[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S2[1].ToString("X2") + "!";
                                    break;
                                case 3:
                                    text += ToolConfig.colIdxTbl_S3[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S3[1].ToString("X2") + "!";
                                    break;
                            }

                            MessageBox.Show(text);
                            // This break leaves the foreach over unicast rows, not a switch. The
                            // current entry gets no row, later checked unicast entries are not
                            // processed, and rows already inserted stay.
                            break;
                        }
                    }

                    // Placement uses uc.hostTblIdx as the unicast call left it, including when the
                    // network-table call returned something other than 23.
                    if (isCorrect == true)
                    {
                        #region Sort by Hash_Index
                        // Same ordering rule as for Multi rows, applied to StaticHost rows and
                        // uc.hostTblIdx.
                        int startIdx = -1;
                        int insertPos = 0;
                        int firstFlag = 0;
                        int firstEntryPos = 0;
                        int insertPosFlag = 0;
                        for (int i = 0; i < RoutingHostList.Count; i++)
                        {
                            // Only StaticHost rows count here. With no StaticHost row yet,
                            // firstFlag stays 0 and the row goes to position 0, ahead of any Multi
                            // rows.
                            if (RoutingHostList[i].Type == "StaticHost")
                            {
                                if (firstFlag == 0)
                                {
                                    firstEntryPos = i;
                                    firstFlag = 1;

                                    // A row with index 0xFFFFFFFF stops at the first StaticHost
                                    // row and is placed at the front of that block.
                                    if (uc.hostTblIdx == 0xFFFFFFFF)
                                    {
                                        break;
                                    }
                                }

                                // Empty hash text marks an earlier 0xFFFFFFFF row; it moves
                                // startIdx past itself without setting insertPosFlag.
                                if (RoutingHostList[i].Hash_Index != "")
                                {
                                    uint entryRTindex = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);

                                    if (entryRTindex < uc.hostTblIdx)
                                    {
                                        startIdx = i + 1;
                                        insertPosFlag = 1;
                                    }
                                }
                                else
                                    startIdx = i + 1;
                            }
                        }

                        // Without any smaller index, the row goes to the start of the StaticHost
                        // block, or to position 0 if there is none.
                        if (insertPosFlag == 0)
                        {
                            if (firstFlag == 0)
                                startIdx = 0;
                            else
                                startIdx = firstEntryPos;
                        }
                        #endregion


                        #region ICMP == false
                        // With the firewall off, the displayed rows show a zero source, zero ports
                        // and firewall false, matching what was packed for the driver.
                        if (isFirewallChecked == false)
                        {
                            if (uni.IpType == IpTypeEnum.IPv4)
                            {


                                if (uc.hostTblIdx == 0xFFFFFFFF)
                                {
                                    // The host list and the image list each get their own instance
                                    // with identical values; the last arguments carry
                                    // uc.config_info and uc.hostTblIdx.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM("", "StaticHost", uni.IpType, "0.0.0.0", uni.Dip, 0, 0, 0, 0, uni.L2Index,
                                        "", false, uni.EgressIdx, uni.UcTTL, "",
                                        uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni.IpType, "0.0.0.0", uni.Dip, 0, 0, 0, 0, uni.L2Index,
                                        "", false, uni.EgressIdx, uni.UcTTL, "",
                                        uc.config_info, uc.hostTblIdx, 0));
                                }
                                else
                                {
                                    // Same row with the decimal index text, which later scans
                                    // parse to order StaticHost rows.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, "0.0.0.0", uni.Dip, 0, 0, 0, 0, uni.L2Index,
                                       "", false, uni.EgressIdx, uni.UcTTL, "",
                                       uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, "0.0.0.0", uni.Dip, 0, 0, 0, 0, uni.L2Index,
                                      "", false, uni.EgressIdx, uni.UcTTL, "",
                                      uc.config_info, uc.hostTblIdx, 0));
                                }
                            }
                            else
                            {
                                // IPv6 rows show the all-zero source and the expanded destination
                                // wdip instead of the typed Dip.
                                if (uc.hostTblIdx == 0xFFFFFFFF)
                                {
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM("", "StaticHost", uni.IpType, "0000:0000:0000:0000:0000:0000:0000:0000", wdip, 0, 0, 0, 0, uni.L2Index,
                                       "", false, uni.EgressIdx, uni.UcTTL, "",
                                       uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni.IpType, "0000:0000:0000:0000:0000:0000:0000:0000", wdip, 0, 0, 0, 0, uni.L2Index,
                                       "", false, uni.EgressIdx, uni.UcTTL, "",
                                       uc.config_info, uc.hostTblIdx, 0));
                                }
                                else
                                {
                                    // IPv6 row with a real index, again given as separate but
                                    // equal instances to both lists.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, "0000:0000:0000:0000:0000:0000:0000:0000", wdip, 0, 0, 0, 0, uni.L2Index,
                                     "", false, uni.EgressIdx, uni.UcTTL, "",
                                     uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, "0000:0000:0000:0000:0000:0000:0000:0000", wdip, 0, 0, 0, 0, uni.L2Index,
                                    "", false, uni.EgressIdx, uni.UcTTL, "",
                                    uc.config_info, uc.hostTblIdx, 0));
                                }
                            }


                        }
                        #endregion ICMP == false
                        #region ICMP == true
                        else
                        {


                            // With the firewall on, IPv6 rows show the expanded sdip and wdip
                            // while IPv4 rows keep Sip and Dip as typed. The firewall value comes
                            // from the row's own UcFirewall, not from the unit flag packed into
                            // config_info.
                            if (uni.IpType == IpTypeEnum.IPv6)
                            {
                                // An index of 0xFFFFFFFF again gives empty hash text; the ports
                                // shown are the row's own values.
                                if (uc.hostTblIdx == 0xFFFFFFFF)
                                {
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM("", "StaticHost", uni.IpType, sdip, wdip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                    uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni.IpType, sdip, wdip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                      uc.config_info, uc.hostTblIdx, 0));
                                }
                                else
                                {
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, sdip, wdip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                    uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, sdip, wdip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                       uc.config_info, uc.hostTblIdx, 0));
                                }
                            }
                            else
                            {
                                if (uc.hostTblIdx == 0xFFFFFFFF)
                                {
                                    // IPv4 rows with the firewall on show the typed addresses and
                                    // ports.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM("", "StaticHost", uni.IpType, uni.Sip, uni.Dip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                      uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni.IpType, uni.Sip, uni.Dip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                      uc.config_info, uc.hostTblIdx, 0));
                                }
                                else
                                {
                                    // Same as above with a real index, inserted at the sorted
                                    // position and appended to the image list.
                                    RoutingHostList.Insert(startIdx, new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, uni.Sip, uni.Dip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                     uc.config_info, uc.hostTblIdx, 0));
                                    RoutingUniList_image.Add(new EntryRoutingHostVM(uc.hostTblIdx.ToString(), "StaticHost", uni.IpType, uni.Sip, uni.Dip, uni.Sport, uni.Dport, 0, 0, uni.L2Index,
                                        "", uni.UcFirewall, uni.EgressIdx, uni.UcTTL, "",
                                      uc.config_info, uc.hostTblIdx, 0));
                                }
                            }
                        }
                        #endregion ICMP == true
                    }
                }
            }
            #endregion rtUC
        }
    }
}
