/*
 * Removes a routing-host row from the view model and converts routing rows into the fixed-layout
 * structs kept in caller-supplied linked lists. Deleting a "Multi" or "StaticHost" row drops it
 * from its image list (RoutingMultiList_image or RoutingUniList_image). It then clears the
 * selected switch unit's tables in ToolConfig and re-runs the native index calls for every
 * remaining entry, multicast first and unicast second, on the same cleared tables. The index each
 * call returns is written back to the entry, and the rows of that kind in RoutingHostList are
 * rebuilt in index order. The three Add*BinEntry methods do the same address and port parsing but
 * copy the stored index and config values instead of computing them, appending one struct per
 * call.
 */
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM : ViewModelBase
    {
        /// <summary>
        /// Runs only when a row is selected, and never touches the native tables unless the
        /// selected row is a "Multi" or "StaticHost" kind.
        /// </summary>
        unsafe public void deleteHostEntry()
        {
            if (SelectedHostEntry != null)
            {
                int ret = 0;
                // Multicast and static-host rows have their index tables rebuilt from scratch; any
                // other kind falls through to the plain list removal at the end.
                if ((this.SelectedHostEntry.Type == "Multi") || (this.SelectedHostEntry.Type == "StaticHost")) {
                    if (this.SelectedHostEntry.Type == "Multi")
                    {
                        // Iterates over a ToArray snapshot so Remove can change the list mid-loop;
                        // the break means only the first row matching all five fields is dropped,
                        // so an exact duplicate stays in the image list.
                        foreach (EntryRoutingHostVM RoutingMulti in RoutingMultiList_image.ToArray())
                        {
                            if ((RoutingMulti.Hash_Index == this.SelectedHostEntry.Hash_Index) && (RoutingMulti.Source == this.SelectedHostEntry.Source) &&
                                (RoutingMulti.Destination == this.SelectedHostEntry.Destination) && (RoutingMulti.Sport == this.SelectedHostEntry.Sport) &&
                                (RoutingMulti.Dport == this.SelectedHostEntry.Dport))
                            {
                                RoutingMultiList_image.Remove(RoutingMulti);
                                break;
                            }
                        }
                    }
                    else if (this.SelectedHostEntry.Type == "StaticHost")
                    {
                        // Same five-field match and single removal as the multicast branch,
                        // against the unicast image list.
                        foreach (EntryRoutingHostVM RoutingUni in RoutingUniList_image.ToArray())
                        {
                            if ((RoutingUni.Hash_Index == this.SelectedHostEntry.Hash_Index) && (RoutingUni.Source == this.SelectedHostEntry.Source) &&
                                (RoutingUni.Destination == this.SelectedHostEntry.Destination) && (RoutingUni.Sport == this.SelectedHostEntry.Sport) &&
                                (RoutingUni.Dport == this.SelectedHostEntry.Dport))
                            {
                                RoutingUniList_image.Remove(RoutingUni);
                                break;
                            }
                        }
                    }
                    // Each switch unit (0 to 3) owns its own set of tables, and only the selected
                    // unit's set is replaced with fresh zeroed arrays and zero counters. A value
                    // outside 0 to 3 resets nothing, and the index calls below are then skipped
                    // too.
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            ToolConfig.colIdxTbl = new ushort[2];
                            ToolConfig.slotTbl = new byte[1024, 12];
                            ToolConfig.rhAvailTbl = new byte[1024, 8];
                            ToolConfig.netRtNum = 0;
                            ToolConfig.mcColEntryNum = 0;
                            break;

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

                    // Every remaining multicast entry is converted again and passed to the index
                    // call, so the indexes are recomputed after the deletion rather than patched.
                    foreach (EntryRoutingHostVM RoutingMulti in RoutingMultiList_image.ToArray())
                    {
                        rt_hwmc_tbl_s mcEntry = new rt_hwmc_tbl_s();
                        string ip_version = "IPv4";
                        byte ip_config_info = 0;

                        // An address counts as IPv6 only when it splits into exactly eight colon
                        // groups, so it must be written out in full; anything else is parsed as
                        // dotted-decimal IPv4.
                        string[] Dest_split = RoutingMulti.Destination.Split(':');
                        string[] Source_split = RoutingMulti.Source.Split(':');
                        if (Dest_split.Length == 8)
                            ip_version = "IPv6";
                        mcEntry.mc_dip_addr = new byte[16];
                        mcEntry.mc_sip_addr = new byte[16];
                        if (ip_version == "IPv4")
                        {
                            mcEntry.ip_ver = 4;
                            // Both Destination and Source must have four decimal parts, each from
                            // 0 to 255, or Convert.ToByte throws a format, overflow or index
                            // exception.
                            string[] Destsplit = RoutingMulti.Destination.Split('.');
                            string[] Sourcesplit = RoutingMulti.Source.Split('.');

                            mcEntry.mc_dip_addr[0] = Convert.ToByte(Destsplit[0], 10);
                            mcEntry.mc_dip_addr[1] = Convert.ToByte(Destsplit[1], 10);
                            mcEntry.mc_dip_addr[2] = Convert.ToByte(Destsplit[2], 10);
                            mcEntry.mc_dip_addr[3] = Convert.ToByte(Destsplit[3], 10);
                            mcEntry.mc_sip_addr[0] = Convert.ToByte(Sourcesplit[0], 10);
                            mcEntry.mc_sip_addr[1] = Convert.ToByte(Sourcesplit[1], 10);
                            mcEntry.mc_sip_addr[2] = Convert.ToByte(Sourcesplit[2], 10);
                            mcEntry.mc_sip_addr[3] = Convert.ToByte(Sourcesplit[3], 10);
                            // Bytes 4 to 15 stay zero for IPv4, so the 16-byte field holds the
                            // four address bytes followed by padding.
                            for (int j = 4; j < 16; j++)
                            {
                                mcEntry.mc_dip_addr[j] = 0;
                                mcEntry.mc_dip_addr[j] = 0;
                                mcEntry.mc_sip_addr[j] = 0;
                                mcEntry.mc_sip_addr[j] = 0;
                            }
                        }
                        else
                        {
                            mcEntry.ip_ver = 6;
                            for (int j = 0; j < 8; j++)
                            {
                                // Each hex group becomes two bytes, high byte first; for example
                                // "fe80" gives 0xFE then 0x80, so eight groups fill all 16 bytes.
                                UInt16 dest_split = Convert.ToUInt16(Dest_split[j], 16);
                                UInt16 Source_splt = Convert.ToUInt16(Source_split[j], 16);
                                mcEntry.mc_dip_addr[j * 2] = (byte)(dest_split >> 8);
                                mcEntry.mc_dip_addr[((j * 2) + 1)] = (byte)(dest_split & 0x00FF);
                                mcEntry.mc_sip_addr[j * 2] = (byte)(Source_splt >> 8);
                                mcEntry.mc_sip_addr[((j * 2) + 1)] = (byte)(Source_splt & 0x00FF);
                            }
                        }
                        // Ports are cast to ushort, which keeps only the low 16 bits of larger
                        // values.
                        mcEntry.mc_dp = (ushort)RoutingMulti.Dport;
                        mcEntry.mc_sp = (ushort)RoutingMulti.Sport;
                        mcEntry.hit = 0x0;
                        mcEntry.valid = 0x1;
                        // Bit 0 is set for TTL and bit 1 for Firewall; with both true config is
                        // 0x03, and with only Firewall it is 0x02.
                        ip_config_info = (byte)(RoutingMulti.TTL == false ? 0 : 0x01);
                        ip_config_info = (byte)(RoutingMulti.Firewall == false ? ip_config_info : ip_config_info | 0x02);
                        mcEntry.config = ip_config_info;
                        mcEntry.next_hop_if = new byte[8];
                        // InterfaceIdx must contain at least eight colon-separated hex bytes; for
                        // example "01:00:00:00:00:00:00:80" puts 0x01 in next_hop_if[0] and 0x80
                        // in next_hop_if[7].
                        string[] ifSplit = RoutingMulti.InterfaceIdx.Split(':');
                        for (int j = 0; j < 8; j++)
                        {
                            byte if_idx = Convert.ToByte(ifSplit[j], 16);
                            mcEntry.next_hop_if[j] = if_idx;
                        }
                        mcEntry.ip_ver = Convert.ToByte(ip_version == "IPv4" ? 4 : 6);

                        // fixed pins each array so the garbage collector cannot move it while the
                        // native call holds its pointer. &arr[0,0] points at the first byte of a
                        // row-major block, so the 1024 x 12 slot table arrives as 12288 contiguous
                        // bytes.
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                // The same three pinned tables of the unit are passed for every
                                // entry in this loop, and mcEntry is passed by ref so its result
                                // fields can be read back after the call.
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl[0, 0])
                                    ret = privevio_rt_mc_host_entry_idx_get(ref mcEntry, slotTbl, colIdxTbl, rhAvailTbl);
                                break;
                            case 1:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S1)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S1[0, 0])
                                fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S1[0, 0])
                                    ret = privevio_rt_mc_host_entry_idx_get(ref mcEntry, slotTbl, colIdxTbl, rhAvailTbl);
                                break;
                            case 2:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S2)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S2[0, 0])
                                fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S2[0, 0])
                                    ret = privevio_rt_mc_host_entry_idx_get(ref mcEntry, slotTbl, colIdxTbl, rhAvailTbl);
                                break;
                            case 3:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S3)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S3[0, 0])
                                fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S3[0, 0])
                                    ret = privevio_rt_mc_host_entry_idx_get(ref mcEntry, slotTbl, colIdxTbl, rhAvailTbl);
                                break;
                        }

                        // The result is copied onto the entry: the decimal form of hostTblIdx
                        // becomes Hash_Index, which the reinsertion below parses back to sort
                        // rows.
                        RoutingMulti.Hash_Index = mcEntry.hostTblIdx.ToString();
                        RoutingMulti.HostTblIdx = mcEntry.hostTblIdx;
                        RoutingMulti.RhTblGrp = mcEntry.rhTblGrp;
                        RoutingMulti.ConfigInfo = mcEntry.config;
                    }

                    // Walks backwards so that removing row i does not shift a row that has not
                    // been checked yet; every "Multi" row goes and is rebuilt from the image list
                    // below.
                    for (int i = RoutingHostList.Count - 1; i >= 0; i--)
                    {
                        if (RoutingHostList[i].Type == "Multi")
                            RoutingHostList.Remove(RoutingHostList[i]);
                    }
                    // Each entry is inserted just after the last "Multi" row whose index is
                    // smaller than its own. For example, with rows "3" and "7" at positions 2 and
                    // 3, an entry with index 5 goes to position 3 and one with index 1 goes to
                    // position 2.
                    foreach (EntryRoutingHostVM RoutingMulti in RoutingMultiList_image.ToArray())
                    {
                        int index = -1, flag = 0;
                        // first_start_idx records where the block of "Multi" rows begins, which is
                        // the fallback insert position.
                        int first_flag = 0, first_start_idx = 0;

                        for (int i = 0; i < RoutingHostList.Count; i++)
                        {
                            if (RoutingHostList[i].Type == "Multi")
                            {
                                //start index of multi entry
                                if (first_flag == 0)
                                {
                                    first_start_idx = i;
                                    first_flag = 1;
                                    // An entry whose HostTblIdx is uint.MaxValue stops at the
                                    // first row of the block, so it is always placed at the front
                                    // of that block.
                                    if (RoutingMulti.HostTblIdx == uint.MaxValue)
                                    {
                                        break;
                                    }
                                }
                                // Rows with an empty Hash_Index are the uint.MaxValue entries
                                // inserted earlier. They move index past themselves but do not set
                                // flag, so the fallback below can still override that position.
                                if (RoutingHostList[i].Hash_Index != "")
                                {
                                    uint RoutingList_Hash = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);

                                    if (RoutingList_Hash < RoutingMulti.HostTblIdx)
                                    {
                                        index = i + 1;
                                        flag = 1;
                                    }
                                }
                                else index = i + 1;
                            }
                        }
                        // When no smaller index was found, the entry goes to the start of the
                        // block. If no "Multi" row is in the list yet, it goes to position 0, so
                        // the rebuilt block starts at the top of the list.
                        if (flag == 0)
                        {
                            if (first_flag == 0)
                                index = 0;
                            else
                                index = first_start_idx;
                        }

                        // The row's IP type is taken from the form of Destination, using the same
                        // eight-group test as above.
                        IpTypeEnum local_IpType = IpTypeEnum.IPv4;
                        string[] Local_Destsplit = RoutingMulti.Destination.Split(':');
                        if (Local_Destsplit.Length == 8)
                        {
                            local_IpType = IpTypeEnum.IPv6;
                        }

                        // An index of uint.MaxValue is shown as an empty hash index; any other
                        // index is shown as its decimal string.
                        if (RoutingMulti.HostTblIdx == uint.MaxValue)
                            RoutingHostList.Insert(index, new EntryRoutingHostVM("", "Multi", local_IpType, RoutingMulti.Source, RoutingMulti.Destination, RoutingMulti.Sport, RoutingMulti.Dport, 0x0, 0x0,
                                RoutingMulti.L2Index, RoutingMulti.InterfaceIdx, RoutingMulti.Firewall, RoutingMulti.EgressIdx, RoutingMulti.TTL, RoutingMulti.NextHop));
                        else
                            RoutingHostList.Insert(index, new EntryRoutingHostVM(RoutingMulti.HostTblIdx.ToString(), "Multi", local_IpType, RoutingMulti.Source, RoutingMulti.Destination, RoutingMulti.Sport, RoutingMulti.Dport, 0x0, 0x0,
                                RoutingMulti.L2Index, RoutingMulti.InterfaceIdx, RoutingMulti.Firewall, RoutingMulti.EgressIdx, RoutingMulti.TTL, RoutingMulti.NextHop));
                    }

                    // Unicast entries are processed only after all multicast entries, using the
                    // same slot and column tables the multicast calls just received; the unicast
                    // call is not given the rhAvailTbl table.
                    foreach (EntryRoutingHostVM RoutingUni in RoutingUniList_image.ToArray())
                    {
                        string ip_version = "IPv4";
                        ushort ip_config_info = 0;
                        rt_static_host_tbl_s entryUc = new rt_static_host_tbl_s();

                        // Address parsing follows the multicast rules: eight colon groups mean
                        // IPv6, and anything else must be four decimal parts.
                        string[] Dest_split = RoutingUni.Destination.Split(':');
                        string[] Source_split = RoutingUni.Source.Split(':');
                        if (Dest_split.Length == 8)
                            ip_version = "IPv6";
                        entryUc.dip_addr = new byte[16];
                        entryUc.sip_addr = new byte[16];
                        if (ip_version == "IPv4")
                        {
                            string[] Destsplit = RoutingUni.Destination.Split('.');
                            string[] Sourcesplit = RoutingUni.Source.Split('.');

                            entryUc.dip_addr[0] = Convert.ToByte(Destsplit[0], 10);
                            entryUc.dip_addr[1] = Convert.ToByte(Destsplit[1], 10);
                            entryUc.dip_addr[2] = Convert.ToByte(Destsplit[2], 10);
                            entryUc.dip_addr[3] = Convert.ToByte(Destsplit[3], 10);
                            entryUc.sip_addr[0] = Convert.ToByte(Sourcesplit[0], 10);
                            entryUc.sip_addr[1] = Convert.ToByte(Sourcesplit[1], 10);
                            entryUc.sip_addr[2] = Convert.ToByte(Sourcesplit[2], 10);
                            entryUc.sip_addr[3] = Convert.ToByte(Sourcesplit[3], 10);
                            for (int j = 4; j < 16; j++)
                            {
                                entryUc.dip_addr[j] = 0;
                                entryUc.dip_addr[j] = 0;
                                entryUc.dip_addr[j] = 0;
                                entryUc.dip_addr[j] = 0;
                                entryUc.sip_addr[j] = 0;
                                entryUc.sip_addr[j] = 0;
                                entryUc.sip_addr[j] = 0;
                                entryUc.sip_addr[j] = 0;
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                UInt16 dest_split = Convert.ToUInt16(Dest_split[j], 16);
                                UInt16 Source_splt = Convert.ToUInt16(Source_split[j], 16);
                                entryUc.dip_addr[j * 2] = (byte)(dest_split >> 8);
                                entryUc.dip_addr[((j * 2) + 1)] = (byte)(dest_split & 0x00FF);
                                entryUc.sip_addr[j * 2] = (byte)(Source_splt >> 8);
                                entryUc.sip_addr[((j * 2) + 1)] = (byte)(Source_splt & 0x00FF);
                            }
                        }
                        // Ports and L2Index are cast to 16 bits, keeping only their low 16 bits.
                        entryUc.dport = (ushort)RoutingUni.Dport;
                        entryUc.sport = (ushort)RoutingUni.Sport;
                        entryUc.l2_idx = (UInt16)RoutingUni.L2Index;
                        // Bit 0 comes from the IpType property rather than from the address form,
                        // and bit 1 is Firewall.
                        ip_config_info = (ushort)(RoutingUni.IpType == IpTypeEnum.IPv4 ? 0 : 0x01);
                        ip_config_info = (ushort)(RoutingUni.Firewall == false ? ip_config_info : ip_config_info | 0x02);
                        // EgressIdx is shifted into bits 2 and up, and TTL sets bit 8. For
                        // example, IPv6 with Firewall, EgressIdx 5 and TTL gives 0x01 | 0x02 |
                        // 0x14 | 0x100 = 0x117.
                        ip_config_info |= (ushort)(RoutingUni.EgressIdx << 2);
                        ip_config_info = (ushort)(RoutingUni.TTL == false ? ip_config_info : ip_config_info | 0x100);
                        entryUc.config_info = ip_config_info;

                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                // The unicast call takes only the pinned slot and column tables of
                                // the selected unit, with entryUc passed by ref so its index and
                                // config can be read back.
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                    ret = privevio_rt_uc_host_entry_idx_get(ref entryUc, slotTbl, colIdxTbl);
                                ret *= -1;
                                break;
                            case 1:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S1)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S1[0, 0])
                                    ret = privevio_rt_uc_host_entry_idx_get(ref entryUc, slotTbl, colIdxTbl);
                                ret *= -1;
                                break;
                            case 2:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S2)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S2[0, 0])
                                    ret = privevio_rt_uc_host_entry_idx_get(ref entryUc, slotTbl, colIdxTbl);
                                ret *= -1;
                                break;
                            case 3:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S3)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S3[0, 0])
                                    ret = privevio_rt_uc_host_entry_idx_get(ref entryUc, slotTbl, colIdxTbl);
                                ret *= -1;
                                break;
                        }
                        // Only hostTblIdx and config_info are copied back for unicast; no table
                        // group is recorded.
                        RoutingUni.Hash_Index = entryUc.hostTblIdx.ToString();
                        RoutingUni.HostTblIdx = entryUc.hostTblIdx;
                        RoutingUni.ConfigInfo = entryUc.config_info;
                    }

                    // Same backward removal as for "Multi" rows, so every "StaticHost" row is
                    // rebuilt from the unicast image list.
                    for (int i = RoutingHostList.Count - 1; i >= 0; i--)
                    {
                        if (RoutingHostList[i].Type == "StaticHost")
                            RoutingHostList.Remove(RoutingHostList[i]);
                    }
                    // Same ordering rules as the multicast reinsertion. The "StaticHost" rows are
                    // gone at this point, so the first unicast entry is placed at position 0,
                    // ahead of the rebuilt multicast block.
                    foreach (EntryRoutingHostVM RoutingUni in RoutingUniList_image.ToArray())
                    {
                        int index = -1, flag = 0;
                        int first_flag = 0, first_start_idx = 0;

                        for (int i = 0; i < RoutingHostList.Count; i++)
                        {
                            if (RoutingHostList[i].Type == "StaticHost")
                            {
                                //start index of StaticHost entry
                                if (first_flag == 0)
                                {
                                    first_start_idx = i;
                                    first_flag = 1;
                                    if (RoutingUni.HostTblIdx == uint.MaxValue)
                                        break;
                                }
                                if (RoutingHostList[i].Hash_Index != "")
                                {
                                    uint RoutingList_Hash = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);

                                    if (RoutingList_Hash < RoutingUni.HostTblIdx)
                                    {
                                        index = i + 1;
                                        flag = 1;
                                    }
                                }
                                else index = i + 1;
                            }
                        }
                        if (flag == 0)
                        {
                            if (first_flag == 0)
                                index = 0;
                            else
                                index = first_start_idx;
                        }

                        IpTypeEnum local_IpType = IpTypeEnum.IPv4;
                        string[] Local_Destsplit = RoutingUni.Destination.Split(':');
                        if (Local_Destsplit.Length == 8)
                            local_IpType = IpTypeEnum.IPv6;


                        // Static-host rows are rebuilt with an empty InterfaceIdx, and a
                        // uint.MaxValue index is again shown as an empty hash index.
                        if (RoutingUni.HostTblIdx == uint.MaxValue)
                            RoutingHostList.Insert(index, new EntryRoutingHostVM("", "StaticHost", local_IpType, RoutingUni.Source, RoutingUni.Destination, RoutingUni.Sport, RoutingUni.Dport, 0x0, 0x0,
                                RoutingUni.L2Index, "", RoutingUni.Firewall, RoutingUni.EgressIdx, RoutingUni.TTL, RoutingUni.NextHop));
                        else
                            RoutingHostList.Insert(index, new EntryRoutingHostVM(RoutingUni.HostTblIdx.ToString(), "StaticHost", local_IpType, RoutingUni.Source, RoutingUni.Destination, RoutingUni.Sport, RoutingUni.Dport, 0x0, 0x0,
                                RoutingUni.L2Index, "", RoutingUni.Firewall, RoutingUni.EgressIdx, RoutingUni.TTL, RoutingUni.NextHop));
                    }
                }


                else
                {
                    // Rows of any other kind are removed from the displayed list only; no image
                    // list or native table is touched.
                    RoutingHostList.Remove(this.SelectedHostEntry);
                }
            }
        }

        /// <summary>
        /// Converts a route row into a struct_RoutingTable_info_form_906x and appends it to
        /// gRoutingTblHdr. Destination must have the form "address/prefix", where the prefix is a
        /// decimal byte; without a '/' the prefix lookup throws. The IpType property, not the
        /// address form, picks IPv4 or IPv6 parsing. The prefix becomes a subnet mask built as a
        /// string of binary digits. The next hop is either an interface number (Type "Interface")
        /// or a parsed next-hop address. The struct is marked valid and hit before it is appended.
        /// </summary>
        public void AddRoutingTblBinEntry(EntryRoutingHostVM entryRoutingHostVM, LinkedList<struct_RoutingTable_info_form_906x> gRoutingTblHdr)
        {
            struct_RoutingTable_info_form_906x localentryRoutingTbl = new struct_RoutingTable_info_form_906x();

            string[] ip_splitMask = entryRoutingHostVM.Destination.Split('/');
            byte cidr = Convert.ToByte(ip_splitMask[1]);
            string mask = "";

            localentryRoutingTbl.dest_ip_addr = new byte[16];
            localentryRoutingTbl.subnet_mask = new byte[16];
            if (entryRoutingHostVM.IpType == IpTypeEnum.IPv4)
            {
                localentryRoutingTbl.ip_ver = 4;
                string[] ip_split = ip_splitMask[0].Split('.');

                // Builds 32 binary digits, with the first cidr digits set to '1' and a dot after
                // every eighth digit. For example, /20 gives
                // "11111111.11111111.11110000.00000000", which parses to 255.255.240.0. A cidr
                // above 32 gives all ones.
                for (int i = 0; i < 32; i++)
                {
                    if ((i > 0) && (i % 8 == 0))
                        mask += ".";

                    if (i < cidr)
                        mask += "1";
                    else
                        mask += "0";
                }
                // Splitting on the inserted dots gives four 8-digit groups, each read in base 2
                // into one mask byte.
                string[] m_split = mask.Split('.');

                localentryRoutingTbl.dest_ip_addr[0] = Convert.ToByte(ip_split[0], 10);
                localentryRoutingTbl.dest_ip_addr[1] = Convert.ToByte(ip_split[1], 10);
                localentryRoutingTbl.dest_ip_addr[2] = Convert.ToByte(ip_split[2], 10);
                localentryRoutingTbl.dest_ip_addr[3] = Convert.ToByte(ip_split[3], 10);
                localentryRoutingTbl.subnet_mask[0] = Convert.ToByte(m_split[0], 2);
                localentryRoutingTbl.subnet_mask[1] = Convert.ToByte(m_split[1], 2);
                localentryRoutingTbl.subnet_mask[2] = Convert.ToByte(m_split[2], 2);
                localentryRoutingTbl.subnet_mask[3] = Convert.ToByte(m_split[3], 2);
                // Bytes 4 to 15 of both the address and the mask are cleared for IPv4.
                for (int j = 4; j <= 15; j++)
                {
                    localentryRoutingTbl.dest_ip_addr[j] = 0;
                    localentryRoutingTbl.subnet_mask[j] = 0;
                }
            }
            else
            {
                string[] ip_split = ip_splitMask[0].Split(':');

                localentryRoutingTbl.ip_ver = 6;
                // Same construction over 128 digits, grouped every 16. For example, /20 gives
                // groups "1111111111111111" and "1111000000000000" followed by six zero groups.
                for (int k = 0; k < 128; k++)
                {
                    if ((k > 0) && (k % 16 == 0))
                        mask += ".";

                    if (k < cidr)
                        mask += "1";
                    else
                        mask += "0";
                }
                string[] m_split = mask.Split('.');

                for (int j = 0; j < 8; j++)
                {
                    // Each address group is read as hex and each mask group in base 2, and both
                    // are stored high byte first. The /20 example yields mask bytes FF FF F0 00
                    // followed by zeros.
                    UInt16 dest_split = Convert.ToUInt16(ip_split[j], 16);
                    UInt16 m_SPlit = Convert.ToUInt16(m_split[j], 2);
                    localentryRoutingTbl.dest_ip_addr[j * 2] = (byte)(dest_split >> 8);
                    localentryRoutingTbl.subnet_mask[j * 2] = (byte)(m_SPlit >> 8);
                    localentryRoutingTbl.dest_ip_addr[((j * 2) + 1)] = (byte)(dest_split & 0x00FF);
                    localentryRoutingTbl.subnet_mask[((j * 2) + 1)] = (byte)(m_SPlit & 0x00FF);
                }
            }

            // Route entries are stored with both valid and hit set to 1, whereas the multicast
            // entries built in this class start with hit 0.
            localentryRoutingTbl.valid = 0x1;
            localentryRoutingTbl.hit = 0x1;
            if (entryRoutingHostVM.Type == "Interface")
            {
                // For interface routes, InterfaceIdx is a decimal number from 0 to 255 and the
                // next-hop address is all zeros.
                localentryRoutingTbl.next_hop_intf_id = Convert.ToByte(entryRoutingHostVM.InterfaceIdx);
                for (int j = 0; j < 16; j++)
                {
                    localentryRoutingTbl.next_hop_ip[j] = 0;
                }
            }
            else
            {
                // Any other route type gets next_hop_intf_id 64 and takes its next-hop address
                // from NextHop.
                localentryRoutingTbl.next_hop_intf_id = 64;
                if (entryRoutingHostVM.IpType == IpTypeEnum.IPv4)
                {
                    // An IPv4 NextHop must have four decimal parts; the remaining 12 bytes are
                    // cleared.
                    string[] ip_split = entryRoutingHostVM.NextHop.Split('.');
                    localentryRoutingTbl.next_hop_ip[0] = Convert.ToByte(ip_split[0], 10);
                    localentryRoutingTbl.next_hop_ip[1] = Convert.ToByte(ip_split[1], 10);
                    localentryRoutingTbl.next_hop_ip[2] = Convert.ToByte(ip_split[2], 10);
                    localentryRoutingTbl.next_hop_ip[3] = Convert.ToByte(ip_split[3], 10);
                    for (int j = 4; j < 16; j++)
                    {
                        localentryRoutingTbl.next_hop_ip[j] = 0;
                    }
                }
                else
                {
                    string[] ip_split;
                    for (int j = 0; j < 8; j++)
                    {
                        // An IPv6 NextHop must be written as eight full hex groups, each stored
                        // high byte first.
                        ip_split = entryRoutingHostVM.NextHop.Split(':');
                        UInt16 dest_split = Convert.ToUInt16(ip_split[j], 16);
                        localentryRoutingTbl.next_hop_ip[j * 2] = (byte)(dest_split >> 8);
                        localentryRoutingTbl.next_hop_ip[((j * 2) + 1)] = (byte)(dest_split & 0x00FF);
                    }
                }
            }

            // Appends to the end of the caller's list, so entries keep the order of the calls.
            gRoutingTblHdr.AddLast(localentryRoutingTbl);
        }

        /// <summary>
        /// Builds a multicast struct from a row and appends it to gRoutingMcHdr. The address, port
        /// and interface parsing follows deleteHostEntry, but the config byte, hostTblIdx and
        /// rhTblGrp are copied from the row instead of being recomputed. The written index is
        /// therefore whatever deleteHostEntry, or another writer, last stored on the row. Addresses
        /// must be eight full IPv6 hex groups or four decimal IPv4 parts, and InterfaceIdx must
        /// hold at least eight colon-separated hex bytes.
        /// </summary>
        public void AddRoutingMcBinEntry(EntryRoutingHostVM entryRoutingHostVM, LinkedList<rt_hwmc_tbl_s> gRoutingMcHdr)
        {
            rt_hwmc_tbl_s localentryRoutingMc = new rt_hwmc_tbl_s();

            string ip_version = "IPv4";
            byte ip_config_info = 0;

            string[] Dest_split = entryRoutingHostVM.Destination.Split(':');
            string[] Source_split = entryRoutingHostVM.Source.Split(':');
            // Only the form of Destination decides the IP version here, so Source must use the
            // same form or its parsing throws.
            if (Dest_split.Length == 8)
                ip_version = "IPv6";
            localentryRoutingMc.mc_dip_addr = new byte[16];
            localentryRoutingMc.mc_sip_addr = new byte[16];
            if (ip_version == "IPv4")
            {
                localentryRoutingMc.ip_ver = 4;
                string[] Destsplit = entryRoutingHostVM.Destination.Split('.');
                string[] Sourcesplit = entryRoutingHostVM.Source.Split('.');

                localentryRoutingMc.mc_dip_addr[0] = Convert.ToByte(Destsplit[0], 10);
                localentryRoutingMc.mc_dip_addr[1] = Convert.ToByte(Destsplit[1], 10);
                localentryRoutingMc.mc_dip_addr[2] = Convert.ToByte(Destsplit[2], 10);
                localentryRoutingMc.mc_dip_addr[3] = Convert.ToByte(Destsplit[3], 10);
                localentryRoutingMc.mc_sip_addr[0] = Convert.ToByte(Sourcesplit[0], 10);
                localentryRoutingMc.mc_sip_addr[1] = Convert.ToByte(Sourcesplit[1], 10);
                localentryRoutingMc.mc_sip_addr[2] = Convert.ToByte(Sourcesplit[2], 10);
                localentryRoutingMc.mc_sip_addr[3] = Convert.ToByte(Sourcesplit[3], 10);
                for (int j = 4; j < 16; j++)
                {
                    localentryRoutingMc.mc_dip_addr[j] = 0;
                    localentryRoutingMc.mc_dip_addr[j] = 0;
                    localentryRoutingMc.mc_sip_addr[j] = 0;
                    localentryRoutingMc.mc_sip_addr[j] = 0;
                }
            }
            else
            {
                localentryRoutingMc.ip_ver = 6;
                for (int j = 0; j < 8; j++)
                {
                    UInt16 dest_split = Convert.ToUInt16(Dest_split[j], 16);
                    UInt16 Source_splt = Convert.ToUInt16(Source_split[j], 16);
                    localentryRoutingMc.mc_dip_addr[j * 2] = (byte)(dest_split >> 8);
                    localentryRoutingMc.mc_dip_addr[((j * 2) + 1)] = (byte)(dest_split & 0x00FF);
                    localentryRoutingMc.mc_sip_addr[j * 2] = (byte)(Source_splt >> 8);
                    localentryRoutingMc.mc_sip_addr[((j * 2) + 1)] = (byte)(Source_splt & 0x00FF);
                }
            }
            localentryRoutingMc.mc_dp = (ushort)entryRoutingHostVM.Dport;
            localentryRoutingMc.mc_sp = (ushort)entryRoutingHostVM.Sport;
            // New multicast records start with hit cleared and valid set.
            localentryRoutingMc.hit = 0x0;
            localentryRoutingMc.valid = 0x1;
            // The stored ConfigInfo is cast to byte, which keeps only its low 8 bits (TTL in bit 0
            // and Firewall in bit 1 as built in deleteHostEntry).
            ip_config_info = (byte)entryRoutingHostVM.ConfigInfo;
            localentryRoutingMc.config = ip_config_info;
            localentryRoutingMc.next_hop_if = new byte[8];
            string[] ifSplit = entryRoutingHostVM.InterfaceIdx.Split(':');
            // Each of the first eight InterfaceIdx parts is read as one hex byte; extra parts are
            // ignored and fewer than eight throws.
            for (int j = 0; j < 8; j++)
            {
                byte if_idx = Convert.ToByte(ifSplit[j], 16);
                localentryRoutingMc.next_hop_if[j] = if_idx;
            }

            // The index and table group come straight from the row, with no native call made here.
            localentryRoutingMc.hostTblIdx = entryRoutingHostVM.HostTblIdx;
            localentryRoutingMc.rhTblGrp = entryRoutingHostVM.RhTblGrp;

            // Appends at the tail of the caller's list.
            gRoutingMcHdr.AddLast(localentryRoutingMc);
        }

        /// <summary>
        /// Builds a static-host unicast struct from a row and appends it to gRoutingUniHdr. Address
        /// and port parsing follows deleteHostEntry. config_info and hostTblIdx are copied from the
        /// row rather than computed, so they carry the bit layout (IPv6, Firewall, EgressIdx, TTL)
        /// and the index stored there. No table group is set for unicast entries.
        /// </summary>
        public void AddRoutingUniBinEntry(EntryRoutingHostVM entryRoutingHostVM, LinkedList<rt_static_host_tbl_s> gRoutingUniHdr)
        {
            rt_static_host_tbl_s entryUcSwitch = new rt_static_host_tbl_s();

            string ip_version = "IPv4";
            ushort ip_config_info = 0;

            string[] Dest_split = entryRoutingHostVM.Destination.Split(':');
            string[] Source_split = entryRoutingHostVM.Source.Split(':');
            // As in the multicast builder, only Destination decides IPv4 or IPv6 parsing for both
            // addresses.
            if (Dest_split.Length == 8)
                ip_version = "IPv6";
            entryUcSwitch.dip_addr = new byte[16];
            entryUcSwitch.sip_addr = new byte[16];
            if (ip_version == "IPv4")
            {
                string[] Destsplit = entryRoutingHostVM.Destination.Split('.');
                string[] Sourcesplit = entryRoutingHostVM.Source.Split('.');

                entryUcSwitch.dip_addr[0] = Convert.ToByte(Destsplit[0], 10);
                entryUcSwitch.dip_addr[1] = Convert.ToByte(Destsplit[1], 10);
                entryUcSwitch.dip_addr[2] = Convert.ToByte(Destsplit[2], 10);
                entryUcSwitch.dip_addr[3] = Convert.ToByte(Destsplit[3], 10);
                entryUcSwitch.sip_addr[0] = Convert.ToByte(Sourcesplit[0], 10);
                entryUcSwitch.sip_addr[1] = Convert.ToByte(Sourcesplit[1], 10);
                entryUcSwitch.sip_addr[2] = Convert.ToByte(Sourcesplit[2], 10);
                entryUcSwitch.sip_addr[3] = Convert.ToByte(Sourcesplit[3], 10);
                for (int j = 4; j < 16; j++)
                {
                    entryUcSwitch.dip_addr[j] = 0;
                    entryUcSwitch.dip_addr[j] = 0;
                    entryUcSwitch.dip_addr[j] = 0;
                    entryUcSwitch.dip_addr[j] = 0;
                    entryUcSwitch.sip_addr[j] = 0;
                    entryUcSwitch.sip_addr[j] = 0;
                    entryUcSwitch.sip_addr[j] = 0;
                    entryUcSwitch.sip_addr[j] = 0;
                }
            }
            else
            {
                for (int j = 0; j < 8; j++)
                {
                    UInt16 dest_split = Convert.ToUInt16(Dest_split[j], 16);
                    UInt16 Source_splt = Convert.ToUInt16(Source_split[j], 16);
                    entryUcSwitch.dip_addr[j * 2] = (byte)(dest_split >> 8);
                    entryUcSwitch.dip_addr[((j * 2) + 1)] = (byte)(dest_split & 0x00FF);
                    entryUcSwitch.sip_addr[j * 2] = (byte)(Source_splt >> 8);
                    entryUcSwitch.sip_addr[((j * 2) + 1)] = (byte)(Source_splt & 0x00FF);
                }
            }
            // Ports and L2Index are cast to 16 bits.
            entryUcSwitch.dport = (ushort)entryRoutingHostVM.Dport;
            entryUcSwitch.sport = (ushort)entryRoutingHostVM.Sport;
            entryUcSwitch.l2_idx = (UInt16)entryRoutingHostVM.L2Index;
            // Convert.ToUInt16 checks the range, so a ConfigInfo above 65535 throws instead of
            // being truncated as the multicast builder's byte cast would do.
            ip_config_info = Convert.ToUInt16(entryRoutingHostVM.ConfigInfo);
            entryUcSwitch.config_info = ip_config_info;
            // Copies the index stored on the row, which deleteHostEntry sets from the native index
            // call.
            entryUcSwitch.hostTblIdx = entryRoutingHostVM.HostTblIdx;

            // Appends at the tail, so the list keeps call order.
            gRoutingUniHdr.AddLast(entryUcSwitch);
        }
    }
}
