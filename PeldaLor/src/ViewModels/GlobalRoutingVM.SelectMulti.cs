/*
 * Rebuilds the multicast and static unicast host routes of the routing table from the checked rows
 * of two editor lists, for the switch unit chosen in ToolConfig. It first removes old rows of both
 * kinds and swaps that unit's lookup tables for fresh arrays, so each run starts from empty state.
 * Each checked row is then format checked, its addresses are expanded and packed into a native
 * parameter record, and the record goes to a native index lookup along with pinned pointers to
 * that unit's tables. The returned host table index decides where the row is inserted in
 * RoutingHostList, and a matching copy goes into an image list.
 */
using System;
using System.Linq;
using System.Windows;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM : ViewModelBase
    {
        /// <summary>
        /// Runs on the caller's thread and can show message boxes, so it blocks while one is open.
        /// It is unsafe because the index lookups take raw pointers into the ToolConfig tables. The
        /// variables status, isFirewall and isTTL are set once per call and are read by both the
        /// multicast loop and the unicast loop below.
        /// </summary>
        public unsafe void selectMultiEntry()
        {
            // The size check runs before anything is removed. With more than 2000 rows nothing is
            // rebuilt: the user only sees a message, and the log text gathered so far is copied to
            // ExecutingResult.
            if (RoutingHostList.Count > 2000)
            {
                MessageBox.Show("Exceed Maximum  Entries of Routing Table ");
                // The log is published even though no entry was processed, so the result view
                // shows the log as it stands.
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else
            {
                /* Delete existing multicast entries from total entries */
                foreach (var acl in RoutingHostList.ToArray())
                {
                    // Iterating a ToArray snapshot lets rows be removed from the live list inside
                    // the loop. Only rows typed Multi or StaticHost are removed and other row
                    // types stay in place. After this, both regions hold only rows added later in
                    // this run, which the insertion searches below rely on.
                    if (acl.Type == "Multi" || acl.Type == "StaticHost")
                        RoutingHostList.Remove(acl);
                }

                /* Clear Reference list if routing entries are changed */
                RoutingMultiList_image.Clear();
                // Both image lists are refilled below with one copy for each row added in this
                // run, so clearing them keeps them in step with RoutingHostList.
                RoutingUniList_image.Clear();

                // Replaces the lookup state of the selected unit only: a two-slot collision index
                // table, a 1024 by 12 byte slot table, a 1024 by 8 byte availability table, and
                // two counters reset to zero. Every re-issued entry is looked up again against
                // these fresh arrays, so the results do not depend on earlier runs.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        // colIdxTbl later supplies the two indices shown in the collision message.
                        // slotTbl and rhAvailTbl are handed to the lookups as flat byte pointers.
                        ToolConfig.colIdxTbl = new ushort[2];
                        ToolConfig.slotTbl = new byte[1024, 12];
                        ToolConfig.rhAvailTbl = new byte[1024, 8];
                        ToolConfig.netRtNum = 0;
                        ToolConfig.mcColEntryNum = 0;
                        break;

                    // Units 1 to 3 repeat the reset on their own _S1, _S2 and _S3 fields, so each
                    // unit keeps separate lookup state.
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

                    // For a unit number outside 0 to 3, no table is reset here, and the lookup
                    // switches below make no call for it either.
                    default:
                        break;
                };

                // status holds the last native return code. The unicast loop negates it and tests
                // it for 23.
                var status = 0;
                var isFirewall = false;
                var isTTL = false;
                // Reads the selected unit's firewall and TTL switches once. Every multicast and
                // unicast row in this run uses these two unit-wide flags, not per-row settings,
                // for its config bits and for how its addresses and ports are encoded.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        isFirewall = ToolConfig.RoutingFirewall;
                        isTTL = ToolConfig.TTL;
                        break;

                    case 1:
                        isFirewall = ToolConfig.RoutingFirewall_S1;
                        isTTL = ToolConfig.TTL_S1;
                        break;

                    case 2:
                        isFirewall = ToolConfig.RoutingFirewall_S2;
                        isTTL = ToolConfig.TTL_S2;
                        break;

                    case 3:
                        isFirewall = ToolConfig.RoutingFirewall_S3;
                        isTTL = ToolConfig.TTL_S3;
                        break;

                    default:
                        break;

                };

                // Walks a snapshot of the multicast editor rows. Only rows with IsCheck set are
                // issued; unchecked rows are skipped without any message.
                foreach (var acl in RoutingMultiList.ToArray())
                {
                    /* Manaul Mode */
                    if (acl.IsCheck)
                    {
                        // For IPv6 rows, source and destination receive the fully expanded
                        // addresses below. For IPv4 rows they stay empty and the dotted strings
                        // from the row are used instead.
                        string source = "";
                        string destination = "";
                        /* Task 1. Check Entry is correct */
                        if (acl != null)
                        {
                            // A row that fails this check still gets an entry object, but nothing
                            // is issued or listed for it, so it drops out of the rebuilt table
                            // without notice.
                            var isCorrect = isMultiEntryFormatCorrect(acl);

                            // entry collects the row's addresses, ports, interface list and the
                            // unit-wide firewall and TTL flags. The rows inserted into
                            // RoutingHostList and the image list are built from it later.
                            var entry = new EntryRoutingHostVM();

                            entry.Destination = acl.Dip;
                            entry.Source = acl.Sip;
                            entry.Sport = acl.Sport;
                            entry.Dport = acl.Dport;
                            entry.Firewall = isFirewall;
                            entry.TTL = isTTL;
                            entry.InterfaceIdx = acl.InterfaceList;
                            entry.IpType = acl.IpType;
                            // Only a row that passes the format check is expanded, packed, looked
                            // up and listed.
                            if (isCorrect)
                            {
                                /* Task 2 . Issue Multicast Routing Entry to Software database and Switch device */
                                if (acl.IpType == IpTypeEnum.IPv6)
                                {
                                    // IPv6 text is expanded by hand to eight four-digit groups.
                                    // The address is split once on the double colon, which marks
                                    // the run of zero groups to fill in.
                                    var delimter = new string[] { "::" };
                                    var delimter2 = new string[] { ":" };
                                    // With StringSplitOptions.None, a double colon at the start or
                                    // end leaves an empty first or last part. That is how the
                                    // branches below tell leading, trailing and middle compression
                                    // apart. An address with no double colon gives a single part.
                                    string[] split11 = acl.Dip.Split(delimter, StringSplitOptions.None);

                                    // Two parts means exactly one double colon. If both parts are
                                    // empty, the address is "::" and becomes eight zero groups.
                                    if (split11.Length == 2)
                                    {
                                        if (split11[0] == "" && split11[1] == "")
                                            destination = "0000:0000:0000:0000:0000:0000:0000:0000";
                                        else if (split11[0] == "" && split11[1] != "")
                                        {
                                            // Leading compression: the groups after the double
                                            // colon are kept and zero groups fill the front. For
                                            // "::1" the right part holds one group, so seven zero
                                            // groups come before it. A count above seven matches
                                            // no case, and destination keeps its earlier value.
                                            string[] split11_sp = split11[1].Split(delimter2, StringSplitOptions.None);
                                            switch (split11_sp.Length)
                                            {
                                                case 1:
                                                    destination = "0000:0000:0000:0000:0000:0000:0000:" + split11_sp[0];
                                                    break;

                                                case 2:
                                                    destination = "0000:0000:0000:0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1];
                                                    break;

                                                case 3:
                                                    destination = "0000:0000:0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2];
                                                    break;

                                                case 4:
                                                    destination = "0000:0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3];
                                                    break;

                                                case 5:
                                                    destination = "0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4];
                                                    break;

                                                case 6:
                                                    destination = "0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5];
                                                    break;

                                                case 7:
                                                    // Seven groups after the double colon need just one
                                                    // leading zero group, e.g. "::1:2:3:4:5:6:7" becomes
                                                    // 0000:1:2:3:4:5:6:7.
                                                    destination = "0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5] + ":" + split11_sp[6];
                                                    break;
                                            }
                                        }
                                        else if (split11[0] != "" && split11[1] == "")
                                        {
                                            // Trailing compression: the groups before the double
                                            // colon are kept and zero groups fill the end, so
                                            // "ff02::" becomes ff02 followed by seven 0000 groups.
                                            string[] split11_sp = split11[0].Split(delimter2, StringSplitOptions.None);
                                            switch (split11_sp.Length)
                                            {
                                                case 1:
                                                    destination = split11_sp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                    break;

                                                case 2:
                                                    destination = split11_sp[0] + ":" + split11_sp[1] + ":0000:0000:0000:0000:0000:0000";
                                                    break;

                                                case 3:
                                                    destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":0000:0000:0000:0000:0000";
                                                    break;

                                                case 4:
                                                    destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":0000:0000:0000:0000";
                                                    break;

                                                case 5:
                                                    destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":0000:0000:0000";
                                                    break;

                                                case 6:
                                                    destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5] + ":0000:0000";
                                                    break;

                                                case 7:
                                                    destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5] + ":" + split11_sp[6] + ":0000";
                                                    break;
                                            }
                                        }
                                        // Middle compression: the left groups, then (8 minus both
                                        // group counts) zero groups, then the right groups. For
                                        // "ff02::1" each side holds one group, so 8 - 1 - 1 = 6
                                        // zero groups give ff02:0000:0000:0000:0000:0000:0000:1.
                                        // This is a separate if, not part of the else chain, but
                                        // its condition excludes the cases above.
                                        if (split11[0] != "" && split11[1] != "")
                                        {
                                            string[] split11_sp1 = split11[0].Split(delimter2, StringSplitOptions.None);
                                            string[] split11_sp2 = split11[1].Split(delimter2, StringSplitOptions.None);
                                            string temp11 = "";
                                            for (int i = 0; i < split11_sp1.Length; i++)
                                            {
                                                temp11 += split11_sp1[i];
                                                temp11 += ":";
                                            }
                                            // If the two sides already hold eight or more groups,
                                            // the count is zero or negative and no zero groups are
                                            // added.
                                            for (int i = 0; i < (8 - split11_sp1.Length - split11_sp2.Length); i++)
                                            {
                                                temp11 += "0000";
                                                temp11 += ":";
                                            }
                                            // No colon is added after the last right group, so the
                                            // result has seven separators when the group counts
                                            // sum to eight.
                                            for (int i = 0; i < split11_sp2.Length; i++)
                                            {
                                                temp11 += split11_sp2[i];
                                                if (i < (split11_sp2.Length - 1))
                                                    temp11 += ":";
                                            }
                                            destination = temp11;
                                        }
                                    }
                                    // Without a double colon the address text is used unchanged.
                                    // The packing loop later reads eight groups from it, so the
                                    // address must already be written out in full.
                                    if (split11.Length == 1)
                                    {
                                        destination = acl.Dip;
                                    }

                                    // The source address goes through the same expansion as the
                                    // destination, with the same cases and limits.
                                    string[] split12 = acl.Sip.Split(delimter, StringSplitOptions.None);

                                    if (split12.Length == 2)
                                    {
                                        // A source of "::" gives two empty parts and becomes the
                                        // all-zero form.
                                        if (split12[0] == "" && split12[1] == "")
                                            source = "0000:0000:0000:0000:0000:0000:0000:0000";
                                        else if (split12[0] == "" && split12[1] != "")
                                        {
                                            string[] split12_sp = split12[1].Split(delimter2, StringSplitOptions.None);
                                            switch (split12_sp.Length)
                                            {
                                                case 1:
                                                    source = "0000:0000:0000:0000:0000:0000:0000:" + split12_sp[0];
                                                    break;

                                                case 2:
                                                    source = "0000:0000:0000:0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1];
                                                    break;

                                                case 3:
                                                    source = "0000:0000:0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2];
                                                    break;

                                                case 4:
                                                    source = "0000:0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3];
                                                    break;

                                                case 5:
                                                    source = "0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4];
                                                    break;

                                                case 6:
                                                    source = "0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5];
                                                    break;

                                                case 7:
                                                    source = "0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5] + ":" + split12_sp[6];
                                                    break;
                                            }
                                        }
                                        else if (split12[0] != "" && split12[1] == "")
                                        {
                                            string[] split12_sp = split12[0].Split(delimter2, StringSplitOptions.None);
                                            switch (split12_sp.Length)
                                            {
                                                case 1:
                                                    source = split12_sp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                    break;

                                                case 2:
                                                    source = split12_sp[0] + ":" + split12_sp[1] + ":0000:0000:0000:0000:0000:0000";
                                                    break;

                                                case 3:
                                                    source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":0000:0000:0000:0000:0000";
                                                    break;

                                                case 4:
                                                    source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":0000:0000:0000:0000";
                                                    break;

                                                case 5:
                                                    source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":0000:0000:0000";
                                                    break;

                                                case 6:
                                                    source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5] + ":0000:0000";
                                                    break;

                                                case 7:
                                                    source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5] + ":" + split12_sp[6] + ":0000";
                                                    break;
                                            }
                                        }
                                        // The middle-compression rule again: for "fe80::a:b" the
                                        // sides hold 1 and 2 groups, so 8 - 1 - 2 = 5 zero groups
                                        // go between them.
                                        if (split12[0] != "" && split12[1] != "")
                                        {
                                            string[] split12_sp1 = split12[0].Split(delimter2, StringSplitOptions.None);
                                            string[] split12_sp2 = split12[1].Split(delimter2, StringSplitOptions.None);
                                            string temp12 = "";
                                            for (int i = 0; i < split12_sp1.Length; i++)
                                            {
                                                temp12 += split12_sp1[i];
                                                temp12 += ":";
                                            }
                                            for (int i = 0; i < (8 - split12_sp1.Length - split12_sp2.Length); i++)
                                            {
                                                temp12 += "0000";
                                                temp12 += ":";
                                            }
                                            for (int i = 0; i < split12_sp2.Length; i++)
                                            {
                                                temp12 += split12_sp2[i];
                                                if (i < (split12_sp2.Length - 1))
                                                    temp12 += ":";
                                            }
                                            source = temp12;
                                        }
                                    }
                                    // A source without a double colon is used as typed.
                                    if (split12.Length == 1)
                                    {
                                        source = acl.Sip;
                                    }
                                }

                                // param is the record for the native multicast lookup. It carries
                                // both addresses as 16 bytes each, both ports, the valid and hit
                                // flags, the config bits, the IP version and eight next-hop
                                // interface bytes.
                                var param = new Utilities.DataType.rt_hwmc_tbl_s();
                                string switchType = "IPv4";
                                byte config = 0;
                                // The entry fields are set again from the row, so the list and
                                // image copies start with the row's original address text. The
                                // IPv6 branches below swap in the expanded forms.
                                entry.Destination = acl.Dip;
                                entry.Source = acl.Sip;
                                entry.Sport = acl.Sport;
                                entry.Dport = acl.Dport;
                                entry.Firewall = isFirewall;
                                entry.TTL = isTTL;
                                entry.InterfaceIdx = acl.InterfaceList;
                                entry.IpType = acl.IpType;
                                if (entry.IpType == IpTypeEnum.IPv6)
                                    switchType = "IPv6";
                                // Both address buffers are always 16 bytes, the IPv6 size, so an
                                // IPv4 address uses only the first four.
                                param.mc_dip_addr = new byte[16];
                                param.mc_sip_addr = new byte[16];
                                if (switchType == "IPv4")
                                {
                                    param.ip_ver = 4;
                                    // IPv4 addresses are read as four decimal octets. Fewer than
                                    // four parts, or a value above 255, makes the indexing or
                                    // Convert.ToByte throw, and nothing in this method catches it.
                                    string[] split1 = acl.Dip.Split(new Char[] { '.' });
                                    string[] split2 = acl.Sip.Split(new Char[] { '.' });
                                    param.mc_dip_addr[0] = Convert.ToByte(split1[0], 10);
                                    param.mc_dip_addr[1] = Convert.ToByte(split1[1], 10);
                                    param.mc_dip_addr[2] = Convert.ToByte(split1[2], 10);
                                    param.mc_dip_addr[3] = Convert.ToByte(split1[3], 10);
                                    param.mc_sip_addr[0] = Convert.ToByte(split2[0], 10);
                                    param.mc_sip_addr[1] = Convert.ToByte(split2[1], 10);
                                    param.mc_sip_addr[2] = Convert.ToByte(split2[2], 10);
                                    param.mc_sip_addr[3] = Convert.ToByte(split2[3], 10);
                                    /* fill zero to rest of bytes*/
                                    for (int i = 4; i < 16; i++)
                                    {
                                        param.mc_dip_addr[i] = 0x0;
                                        param.mc_dip_addr[i] = 0x0;
                                        param.mc_sip_addr[i] = 0x0;
                                        param.mc_sip_addr[i] = 0x0;
                                    }
                                }
                                else
                                {
                                    // The expanded IPv6 forms are split on single colons into hex
                                    // groups.
                                    var ipv6_1 = destination.Split(new Char[] { ':' });
                                    var ipv6_2 = source.Split(new Char[] { ':' });

                                    param.ip_ver = 6;
                                    // Each 16-bit group is stored high byte first at positions 2i
                                    // and 2i+1, so group ff02 becomes bytes FF then 02.
                                    for (int i = 0; i < 8; i++)
                                    {
                                        // Each of the first eight groups goes to Convert.ToUInt16
                                        // in base 16, so both expanded addresses must supply eight
                                        // groups, each valid hex from 0 to ffff.
                                        var tempv16_1 = Convert.ToUInt16(ipv6_1[i], 16);
                                        var tempv16_2 = Convert.ToUInt16(ipv6_2[i], 16);
                                        param.mc_dip_addr[i * 2] = (byte)(tempv16_1 >> 8);
                                        param.mc_dip_addr[i * 2 + 1] = (byte)((tempv16_1 & 0xff));
                                        param.mc_sip_addr[i * 2] = (byte)(tempv16_2 >> 8);
                                        param.mc_sip_addr[i * 2 + 1] = (byte)((tempv16_2 & 0xff));
                                    }
                                }
                                // Ports are narrowed to 16 bits by a cast.
                                param.mc_dp = (ushort)acl.Dport;
                                param.mc_sp = (ushort)acl.Sport;
                                // The record is marked valid, with its hit flag cleared.
                                param.hit = 0x0;
                                param.valid = 0x1;
                                // Config bit 0 is TTL and bit 1 is firewall, both taken from the
                                // unit-wide flags. TTL and firewall both on give 0x1 | 0x2 = 0x3;
                                // firewall alone gives 0x2.
                                config = (byte)((isTTL) ? 0x1 : 0x0);
                                config = (byte)((isFirewall) ? (config | 0x2) : (config));
                                param.config = config;
                                param.next_hop_if = new byte[8];
                                // The interface list is colon-separated hex bytes, and the first
                                // eight become next_hop_if. For example, "01:00:00:00:00:00:00:80"
                                // gives 01 in the first byte and 80 in the last. Fewer than eight
                                // parts, or a part above ff, throws.
                                string[] split3 = acl.InterfaceList.Split(new Char[] { ':' });
                                for (int i = 0; i < 8; i++)
                                {
                                    byte tempB = Convert.ToByte(split3[i], 16);

                                    param.next_hop_if[i] = tempB;
                                }
                                /* IPv4 or IPv6 indicator*/
                                param.ip_ver = Convert.ToByte((switchType == "IPv4") ? 4 : 6);
                                // Pins the selected unit's three tables so the native lookup gets
                                // fixed addresses. &table[0, 0] points at the first byte of the
                                // rectangular array, whose 1024 rows are stored one after another.
                                // The pointers are valid only inside the fixed block.
                                switch (ToolConfig.SelectedSwitchUnit)
                                {
                                    case 0:
                                        fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl)
                                        fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                        fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl[0, 0])
                                        {
                                            // param is passed by reference. Its hostTblIdx and
                                            // rhTblGrp are read from it after the call.
                                            status = privevio_rt_mc_host_entry_idx_get(ref param, slotTbl, colIdxTbl, rhAvailTbl);
                                        }
                                        break;

                                    // Units 1 to 3 make the same call with their own _S1, _S2 and
                                    // _S3 tables, so each unit's lookup sees only its own state.
                                    case 1:
                                        fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S1)
                                        fixed (byte* slotTbl = &ToolConfig.slotTbl_S1[0, 0])
                                        fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S1[0, 0])
                                        {
                                            status = privevio_rt_mc_host_entry_idx_get(ref param, slotTbl, colIdxTbl, rhAvailTbl);
                                        }
                                        break;

                                    case 2:
                                        fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S2)
                                        fixed (byte* slotTbl = &ToolConfig.slotTbl_S2[0, 0])
                                        fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S2[0, 0])
                                        {
                                            status = privevio_rt_mc_host_entry_idx_get(ref param, slotTbl, colIdxTbl, rhAvailTbl);
                                        }
                                        break;

                                    case 3:
                                        fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S3)
                                        fixed (byte* slotTbl = &ToolConfig.slotTbl_S3[0, 0])
                                        fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S3[0, 0])
                                        {
                                            status = privevio_rt_mc_host_entry_idx_get(ref param, slotTbl, colIdxTbl, rhAvailTbl);
                                        }
                                        break;

                                    default:
                                        break;
                                }

                                /* Report Entry HashIndex, NHP Group ID, Configuration Information to Software DB */
                                entry.HostTblIdx = param.hostTblIdx;
                                // The Hash_Index text is set even when the index is 0xffffffff,
                                // but the rows added to RoutingHostList below use an empty string
                                // in that case.
                                entry.Hash_Index = param.hostTblIdx.ToString();  /* For ACL application */
                                entry.RhTblGrp = param.rhTblGrp;  /* Hardware Routing Next Hop Group ID*/
                                entry.ConfigInfo = param.config;  /* Hardware Configuratiom Infomation*/

                                /* Re-arrange Entry position: Smaller HashIndex would be sorted in front of Bigger HashIndex */
                                int index = -1;
                                // index is the insert position. tempO records where the Multi
                                // region starts, temp_b whether such a row was found, and tempI
                                // whether any listed row has a smaller index than the new one.
                                int tempI = 0;
                                int tempO = 0;
                                int temp_b = 0;
                                // Example: Multi rows with indices 5 and 9 at positions 3 and 4,
                                // plus a new index 7, give index 4, between them. A new index 2
                                // finds nothing smaller and goes to position 3, the start of the
                                // region. With no Multi rows at all, it goes to position 0.
                                for (int i = 0; i < RoutingHostList.Count; i++)
                                {
                                    /* Multicast Entry Region */
                                    if (RoutingHostList[i].Type == "Multi")
                                    {
                                        // The first Multi row seen marks the start of the region
                                        // in tempO.
                                        if (temp_b == 0)
                                        {
                                            tempO = i;
                                            temp_b = 1;
                                            // An entry with no host index (0xffffffff) stops at
                                            // the first Multi row and is placed at the start of
                                            // the region.
                                            if (entry.HostTblIdx == 0xffffffff)
                                            {
                                                break;
                                            }
                                        }

                                        // A row with an empty Hash_Index, meaning it was listed
                                        // without an index, moves index past itself without
                                        // setting tempI. So on its own it does not count as a
                                        // smaller index.
                                        if (RoutingHostList[i].Hash_Index != "")
                                        {
                                            var tempUInt = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);
                                            if (tempUInt < entry.HostTblIdx)
                                            {
                                                index = i + 1;
                                                tempI = 1;
                                            }
                                        }
                                        else
                                            index = i + 1;
                                    }
                                }

                                // When no smaller index was found, the new row goes to the start
                                // of the region, or to position 0 if the list has no Multi rows
                                // yet.
                                if (tempI == 0)
                                {
                                    if (temp_b == 0)
                                        index = 0;
                                    else
                                        index = tempO;
                                }

                                /* Check Software entry exists ? (Entry is not issued to Hardware from ADM 5120E Tool) */
                                /* Update Hardware HashIndex into Software Structure*/
                                if (entry.HostTblIdx == 0xffffffff)  /* Entry without HashIndex Result is Created by ADM 5105E Tool) */
                                {
                                    // For IPv6 the list row shows the expanded addresses, and the
                                    // image entry is switched to the same expanded text so both
                                    // copies agree.
                                    if (entry.IpType == IpTypeEnum.IPv6)  /* If the entry is IPv6*/
                                    {
                                        /* Add Parsing Result to Software Data structure EntryRouting*/
                                        RoutingHostList.Insert(index, new EntryRoutingHostVM("", "Multi", entry.IpType, source, destination, entry.Sport, entry.Dport,
                                            0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, entry.EgressIdx, entry.TTL, entry.NextHop));

                                        entry.Destination = destination;
                                        entry.Source = source;
                                        RoutingMultiList_image.Add(entry);
                                    }
                                    else  /* Add Parsing Result to Software Data structure EntryRouting*/
                                    {
                                        // IPv4 rows keep their addresses as typed in both the list
                                        // row and the image entry.
                                        RoutingHostList.Insert(index, new EntryRoutingHostVM("", "Multi", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport,
                                    0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, entry.EgressIdx, entry.TTL, entry.NextHop));
                                        RoutingMultiList_image.Add(entry);
                                    }
                                }
                                else
                                {
                                    // Same layout as the branch above, except that the row's first
                                    // field is the host index as decimal text.
                                    if (entry.IpType == IpTypeEnum.IPv6) /* If the entry is IPv6*/
                                    {
                                        /* Add Parsing Result to Software Data structure EntryRouting*/
                                        RoutingHostList.Insert(index, new EntryRoutingHostVM(entry.HostTblIdx.ToString(), "Multi", entry.IpType, source, destination, entry.Sport, entry.Dport,
                                            0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, entry.EgressIdx, entry.TTL, entry.NextHop));

                                        entry.Destination = destination;
                                        entry.Source = source;
                                        RoutingMultiList_image.Add(entry);
                                    }
                                    else /* Add Parsing Result to Software Data structure EntryRouting*/
                                    {
                                        RoutingHostList.Insert(index, new EntryRoutingHostVM(entry.HostTblIdx.ToString(), "Multi", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport,
                                    0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, entry.EgressIdx, entry.TTL, entry.NextHop));
                                        RoutingMultiList_image.Add(entry);
                                    }
                                }
                            }
                        }
                    }
                }
                // Each checked static unicast entry is format checked first. An entry that fails
                // is skipped, so only correct entries are encoded, looked up and listed.
                foreach (var acl in RoutingUniList.ToArray())
                {
                    // Unchecked unicast rows are skipped without any message.
                    if (acl.IsCheck)
                    {
                        var isCorrect = isUniEntryFormatCorrect(acl);
                        if (!isCorrect)
                            continue;

                        /* Auto get Unicast Value Start */
                        var param = new Utilities.DataType.rt_static_host_tbl_s();
                        // source and destination hold the expanded IPv6 text. wrSip is the source
                        // text that is actually encoded, and it depends on the firewall flag.
                        string destination = "";
                        string source = "";
                        string switchType = "IPv4";
                        // configuration_info collects the 16-bit config word of the unicast
                        // record.
                        ushort configuration_info = 0;
                        string wrSip = "";

                        if (acl.IpType == IpTypeEnum.IPv6) switchType = "IPv6";
                        param.dip_addr = new byte[16];
                        param.sip_addr = new byte[16];
                        if (switchType == "IPv4")
                        {
                            string[] split1 = acl.Dip.Split(new Char[] { '.' });
                            // With the unit firewall off, the IPv4 source is encoded as 0.0.0.0.
                            // With it on, the row's own source is encoded.
                            if (!isFirewall)
                                wrSip = "0.0.0.0";  /* Auto Fixed Unicast entry as Bridge entry (sip/dip as 0/0) */
                            else
                                wrSip = acl.Sip;
                            string[] split2 = wrSip.Split(new Char[] { '.' });
                            // The same decimal-octet rules as the multicast path apply: four
                            // parts, each 0 to 255, or the conversion throws.
                            param.dip_addr[0] = Convert.ToByte(split1[0], 10);
                            param.dip_addr[1] = Convert.ToByte(split1[1], 10);
                            param.dip_addr[2] = Convert.ToByte(split1[2], 10);
                            param.dip_addr[3] = Convert.ToByte(split1[3], 10);
                            param.sip_addr[0] = Convert.ToByte(split2[0], 10);
                            param.sip_addr[1] = Convert.ToByte(split2[1], 10);
                            param.sip_addr[2] = Convert.ToByte(split2[2], 10);
                            param.sip_addr[3] = Convert.ToByte(split2[3], 10);
                            /* fill zero to rest of bytes*/
                            for (int i = 4; i < 16; i++)
                            {
                                // Bytes 4 to 15 of both buffers are zeroed, leaving each IPv4
                                // address in its first four bytes.
                                param.dip_addr[i] = 0x0;
                                param.dip_addr[i] = 0x0;
                                param.dip_addr[i] = 0x0;
                                param.dip_addr[i] = 0x0;
                                param.sip_addr[i] = 0x0;
                                param.sip_addr[i] = 0x0;
                                param.sip_addr[i] = 0x0;
                                param.sip_addr[i] = 0x0;
                            }
                        }
                        else
                        {
                            // The IPv6 expansion is the same as in the multicast loop, applied to
                            // this row's destination and source.
                            var delimter = new string[] { "::" };
                            var delimter2 = new string[] { ":" };
                            string[] split11 = acl.Dip.Split(delimter, StringSplitOptions.None);

                            if (split11.Length == 2)
                            {
                                if (split11[0] == "" && split11[1] == "")
                                    destination = "0000:0000:0000:0000:0000:0000:0000:0000";
                                else if (split11[0] == "" && split11[1] != "")
                                {
                                    string[] split11_sp = split11[1].Split(delimter2, StringSplitOptions.None);
                                    // For example, "::a" gives one group after the double colon
                                    // and seven leading zero groups.
                                    switch (split11_sp.Length)
                                    {
                                        case 1:
                                            destination = "0000:0000:0000:0000:0000:0000:0000:" + split11_sp[0];
                                            break;

                                        case 2:
                                            destination = "0000:0000:0000:0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1];
                                            break;

                                        case 3:
                                            destination = "0000:0000:0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2];
                                            break;

                                        case 4:
                                            destination = "0000:0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3];
                                            break;

                                        case 5:
                                            destination = "0000:0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4];
                                            break;

                                        case 6:
                                            destination = "0000:0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5];
                                            break;

                                        case 7:
                                            destination = "0000:" + split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5] + ":" + split11_sp[6];
                                            break;
                                    }
                                }
                                else if (split11[0] != "" && split11[1] == "")
                                {
                                    string[] split11_sp = split11[0].Split(delimter2, StringSplitOptions.None);
                                    // For example, "2001:db8::" gives two groups and six trailing
                                    // zero groups.
                                    switch (split11_sp.Length)
                                    {
                                        case 1:
                                            destination = split11_sp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                            break;

                                        case 2:
                                            destination = split11_sp[0] + ":" + split11_sp[1] + ":0000:0000:0000:0000:0000:0000";
                                            break;

                                        case 3:
                                            destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":0000:0000:0000:0000:0000";
                                            break;

                                        case 4:
                                            destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":0000:0000:0000:0000";
                                            break;

                                        case 5:
                                            destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":0000:0000:0000";
                                            break;

                                        case 6:
                                            destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5] + ":0000:0000";
                                            break;

                                        case 7:
                                            destination = split11_sp[0] + ":" + split11_sp[1] + ":" + split11_sp[2] + ":" + split11_sp[3] + ":" + split11_sp[4] + ":" + split11_sp[5] + ":" + split11_sp[6] + ":0000";
                                            break;
                                    }
                                }
                                if (split11[0] != "" && split11[1] != "")
                                {
                                    string[] split11_sp1 = split11[0].Split(delimter2, StringSplitOptions.None);
                                    string[] split11_sp2 = split11[1].Split(delimter2, StringSplitOptions.None);
                                    string temp11 = "";
                                    for (int i = 0; i < split11_sp1.Length; i++)
                                    {
                                        temp11 += split11_sp1[i];
                                        temp11 += ":";
                                    }
                                    // For example, "2001:db8::1" holds 2 and 1 groups, so 8 - 2 -
                                    // 1 = 5 zero groups are inserted between them.
                                    for (int i = 0; i < (8 - split11_sp1.Length - split11_sp2.Length); i++)
                                    {
                                        temp11 += "0000";
                                        temp11 += ":";
                                    }
                                    for (int i = 0; i < split11_sp2.Length; i++)
                                    {
                                        temp11 += split11_sp2[i];
                                        if (i < (split11_sp2.Length - 1))
                                            temp11 += ":";
                                    }
                                    destination = temp11;
                                }
                            }
                            if (split11.Length == 1)
                            {
                                // A destination without a double colon is taken as typed.
                                destination = acl.Dip;
                            }
                            // The source is expanded even when the firewall is off. It is then
                            // neither encoded nor shown.
                            string[] split12 = acl.Sip.Split(delimter, StringSplitOptions.None);

                            if (split12.Length == 2)
                            {
                                if (split12[0] == "" && split12[1] == "")
                                    source = "0000:0000:0000:0000:0000:0000:0000:0000";
                                else if (split12[0] == "" && split12[1] != "")
                                {
                                    string[] split12_sp = split12[1].Split(delimter2, StringSplitOptions.None);
                                    switch (split12_sp.Length)
                                    {
                                        case 1:
                                            source = "0000:0000:0000:0000:0000:0000:0000:" + split12_sp[0];
                                            break;

                                        case 2:
                                            source = "0000:0000:0000:0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1];
                                            break;

                                        case 3:
                                            source = "0000:0000:0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2];
                                            break;

                                        case 4:
                                            source = "0000:0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3];
                                            break;

                                        case 5:
                                            source = "0000:0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4];
                                            break;

                                        case 6:
                                            source = "0000:0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5];
                                            break;

                                        case 7:
                                            source = "0000:" + split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5] + ":" + split12_sp[6];
                                            break;
                                    }
                                }
                                else if (split12[0] != "" && split12[1] == "")
                                {
                                    string[] split12_sp = split12[0].Split(delimter2, StringSplitOptions.None);
                                    switch (split12_sp.Length)
                                    {
                                        case 1:
                                            source = split12_sp[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                            break;

                                        case 2:
                                            source = split12_sp[0] + ":" + split12_sp[1] + ":0000:0000:0000:0000:0000:0000";
                                            break;

                                        case 3:
                                            source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":0000:0000:0000:0000:0000";
                                            break;

                                        case 4:
                                            source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":0000:0000:0000:0000";
                                            break;

                                        case 5:
                                            source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":0000:0000:0000";
                                            break;

                                        case 6:
                                            source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5] + ":0000:0000";
                                            break;

                                        case 7:
                                            source = split12_sp[0] + ":" + split12_sp[1] + ":" + split12_sp[2] + ":" + split12_sp[3] + ":" + split12_sp[4] + ":" + split12_sp[5] + ":" + split12_sp[6] + ":0000";
                                            break;
                                    }
                                }
                                if (split12[0] != "" && split12[1] != "")
                                {
                                    string[] split12_sp1 = split12[0].Split(delimter2, StringSplitOptions.None);
                                    string[] split12_sp2 = split12[1].Split(delimter2, StringSplitOptions.None);
                                    string temp12 = "";
                                    for (int i = 0; i < split12_sp1.Length; i++)
                                    {
                                        temp12 += split12_sp1[i];
                                        temp12 += ":";
                                    }
                                    for (int i = 0; i < (8 - split12_sp1.Length - split12_sp2.Length); i++)
                                    {
                                        temp12 += "0000";
                                        temp12 += ":";
                                    }
                                    for (int i = 0; i < split12_sp2.Length; i++)
                                    {
                                        temp12 += split12_sp2[i];
                                        if (i < (split12_sp2.Length - 1))
                                            temp12 += ":";
                                    }
                                    source = temp12;
                                }
                            }
                            if (split12.Length == 1)
                            {
                                source = acl.Sip;
                            }

                            /* Fill rt_static_host_tbl_s Structure */
                            string[] split1 = destination.Split(new Char[] { ':' });
                            // Both split results are read by index 0 to 7, so each needs at least
                            // eight parts.
                            string[] split2 = source.Split(new Char[] { ':' });
                            for (int i = 0; i < 8; i++)
                            {
                                /* Destination */
                                ushort temp1;
                                ushort temp2;
                                // Unlike the multicast path, an empty group is read as zero, so an
                                // empty part between two colons encodes as 0000 instead of going
                                // to the conversion.
                                if (split1[i] == "")
                                    temp1 = 0;
                                else
                                    temp1 = Convert.ToUInt16(split1[i], 16);

                                // wrSip is recomputed on each pass. With the firewall off, the
                                // source is eight zero groups, so sip_addr ends up all zero. With
                                // it on, the expanded source is used.
                                if (!isFirewall)  /* Unicast Bridge Entry Standard */
                                    wrSip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                else
                                    wrSip = source;

                                string[] split2Result = wrSip.Split(new Char[] { ':' });
                                if (split2Result[i] == "")
                                    temp2 = 0;
                                else
                                    temp2 = Convert.ToUInt16(split2Result[i], 16);

                                /* Update Param with converteded Values */
                                param.dip_addr[i * 2] = (byte)(temp1 >> 8); ;
                                // Each group is stored high byte first at positions 2i and 2i+1,
                                // so group 2001 becomes bytes 20 then 01.
                                param.dip_addr[i * 2 + 1] = (byte)(temp1 & 0xff);
                                param.sip_addr[i * 2] = (byte)(temp2 >> 8);
                                param.sip_addr[i * 2 + 1] = (byte)(temp2 & 0xff);

                            }
                        }

                        // With the firewall off, both ports are zero, so the record carries a zero
                        // source address and zero ports. With it on, the row's ports are cast to
                        // 16 bits.
                        if (!isFirewall)   /* Unicast Bridge Entry Standard */
                        {
                            param.dport = 0;
                            param.sport = 0;
                        }
                        else
                        {
                            param.dport = (ushort)acl.Dport;
                            param.sport = (ushort)acl.Sport;
                        }
                        // L2Index is cast to 16 bits.
                        param.l2_idx = (ushort)acl.L2Index;
                        // Bit 0 of the config word is the IP version: 0 for IPv4, 1 for IPv6.
                        configuration_info = (ushort)((acl.IpType == IpTypeEnum.IPv4) ? 0 : 1);  /* IPv4/IPv6*/

                        if (isFirewall)
                        {
                            configuration_info = (ushort)(configuration_info | 0x0002);  /* Firewall Enable */
                        }

                        // The egress index starts at bit 2; values up to 63 stay in bits 2 to 7,
                        // below the TTL bit. Example: IPv6 with firewall, egress 5 and TTL gives 1
                        // | 2 | (5 << 2 = 0x14) | 0x100 = 0x117.
                        configuration_info |= (ushort)(acl.EgressIdx << 2);   /* Egress Port*/

                        if (isTTL)
                        {
                            configuration_info = (ushort)(configuration_info | 0x0100);  /* TTL Enable*/
                        }

                        param.config_info = configuration_info;
                        /* Auto get Unicast Value End */
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            // The unicast lookup pins only the collision and slot tables of the
                            // selected unit; the availability table is not passed.
                            case 0:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                {
                                    // param is passed by reference. Its hostTblIdx is read after
                                    // the call to label and order the row.
                                    status = privevio_rt_uc_host_entry_idx_get(ref param, slotTbl, colIdxTbl);
                                }
                                break;

                            case 1:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S1)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S1[0, 0])
                                {
                                    status = privevio_rt_uc_host_entry_idx_get(ref param, slotTbl, colIdxTbl);
                                }
                                break;

                            case 2:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S2)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S2[0, 0])
                                {
                                    status = privevio_rt_uc_host_entry_idx_get(ref param, slotTbl, colIdxTbl);
                                }
                                break;

                            case 3:
                                fixed (ushort* colIdxTbl = ToolConfig.colIdxTbl_S3)
                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S3[0, 0])
                                {
                                    status = privevio_rt_uc_host_entry_idx_get(ref param, slotTbl, colIdxTbl);
                                }
                                break;

                            default:
                                break;
                        }

                        // The native calls report errors as negative codes, and negating makes
                        // them positive so 23 can be tested. For a unit number outside 0 to 3, no
                        // call is made and status keeps its value from an earlier step.
                        status = status * (-1);
                        /* If status equals -23 (col full), find the supporter network entry to insert the ipv6 unicast host entry */
                        if (status == 23)
                        {
                            // extIp6 is 1 whenever SelectedACLExtension is anything other than
                            // Off, and it is passed to the network table query.
                            byte extIp6 = 0;

                            if (SelectedACLExtension != "Off")
                                extIp6 = 1;

                            // Queries the native layer for an available network table entry of the
                            // selected unit and writes the result through out into that unit's
                            // netRtNum field. The other units' counters are left unchanged.
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    status = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum, extIp6);
                                    break;

                                case 1:
                                    status = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S1, extIp6);
                                    break;

                                case 2:
                                    status = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S2, extIp6);
                                    break;

                                case 3:
                                    status = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S3, extIp6);
                                    break;

                                default:
                                    break;
                            }
                            // The second result is negated the same way. A value of 23 again means
                            // the network table query also failed for this row.
                            status = status * (-1);
                            if (status == 23)
                            {
                                // The message names both collision indices of the selected unit in
                                // hex, padded to at least two digits, e.g. 1A and 3F3.
                                var collisionString = "Collision happened at Index ";
                                switch (ToolConfig.SelectedSwitchUnit)
                                {
                                    case 0:
                                        collisionString = collisionString + ToolConfig.colIdxTbl[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl[1].ToString("X2") + "!";
                                        break;

                                    case 1:
                                        collisionString = collisionString + ToolConfig.colIdxTbl_S1[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S1[1].ToString("X2") + "!";
                                        break;

                                    case 2:
                                        collisionString = collisionString + ToolConfig.colIdxTbl_S2[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S2[1].ToString("X2") + "!";
                                        break;

                                    case 3:
                                        collisionString = collisionString + ToolConfig.colIdxTbl_S3[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S3[1].ToString("X2") + "!";
                                        break;

                                    default:
                                        break;
                                }
                                // The break after this message leaves the whole unicast foreach.
                                // This row and every later checked row are neither listed nor
                                // imaged, while rows added before it stay.
                                MessageBox.Show(collisionString);

                                /* Do not Parse to Routing List if Hardware can not add rerouting entry */
                                break;
                            }
                        }

                        // Finds the insert position inside the StaticHost region with the same
                        // rule as the multicast loop: after the last row with a smaller index,
                        // otherwise at the start of the region, otherwise at position 0.
                        if (isCorrect)
                        {
                            var temp = -1;
                            var tempI = 0;
                            var tempO = 0;
                            var temp_b = 0;
                            for (int i = 0; i < RoutingHostList.Count; i++)
                            {
                                /* Static Unicast Entry Region */
                                if (RoutingHostList[i].Type == "StaticHost")
                                {
                                    if (temp_b == 0)
                                    {
                                        tempO = i;
                                        temp_b = 1;
                                        // A row without a host index (0xffffffff) goes to the
                                        // start of the StaticHost region.
                                        if (param.hostTblIdx == 0xffffffff)
                                        {
                                            break;
                                        }
                                    }
                                    // An empty Hash_Index moves temp past that row, but since
                                    // tempI stays 0 it does not decide the position on its own.
                                    if (RoutingHostList[i].Hash_Index != "")
                                    {
                                        var tempUInt = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);
                                        if (tempUInt < param.hostTblIdx)
                                        {
                                            temp = i + 1;
                                            tempI = 1;
                                        }
                                    }
                                    else
                                        temp = i + 1;
                                }
                            }
                            // Example: the first StaticHost row sits at position 6 with index 12,
                            // and the new index is 4. Nothing smaller exists, so temp becomes 6.
                            if (tempI == 0)
                            {
                                if (temp_b == 0)
                                    temp = 0;
                                else
                                    temp = tempO;
                            }

                            /* Add new routing Entry */
                            if (!isFirewall)  /* Display as Bridge Entry */
                            {
                                if (acl.IpType == IpTypeEnum.IPv4)
                                {
                                    // An unset host index shows as empty hash text, but the raw
                                    // 0xffffffff is still passed as the index argument.
                                    if (param.hostTblIdx == 0xffffffff)
                                    {
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM("", "StaticHost", acl.IpType, "0.0.0.0", acl.Dip,
                                        0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        // The image list gets a separate object with identical
                                        // values, not the one inserted into RoutingHostList.
                                        RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", acl.IpType, "0.0.0.0", acl.Dip,
                                        0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                    else
                                    {
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, "0.0.0.0", acl.Dip,
                                        0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        RoutingUniList_image.Add(new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, "0.0.0.0", acl.Dip,
                                        0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                }
                                else
                                {
                                    // IPv6 bridge rows show the all-zero source and the expanded
                                    // destination.
                                    if (param.hostTblIdx == 0xffffffff)
                                    {
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM("", "StaticHost", acl.IpType, "0000:0000:0000:0000:0000:0000:0000:0000",
                                        destination, 0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", acl.IpType, "0000:0000:0000:0000:0000:0000:0000:0000",
                                        destination, 0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                    else
                                    {
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, "0000:0000:0000:0000:0000:0000:0000:0000",
                                        destination, 0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        RoutingUniList_image.Add(new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, "0000:0000:0000:0000:0000:0000:0000:0000",
                                        destination, 0, 0, 0, 0, acl.L2Index, "", false, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                }
                            }
                            else   /* Display as Unicast Routing Entry */
                            {
                                // Routed IPv6 rows show the expanded source and destination with
                                // the row's ports and its own UcFirewall value.
                                if (acl.IpType == IpTypeEnum.IPv6)
                                {
                                    if (param.hostTblIdx == 0xffffffff)
                                    {
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM("", "StaticHost", acl.IpType, source,
                                        destination, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", acl.IpType, source,
                                        destination, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                    else
                                    {
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, source,
                                        destination, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        RoutingUniList_image.Add(new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, source,
                                        destination, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                }
                                else
                                {
                                    // Routed IPv4 rows show the source and destination as typed.
                                    if (param.hostTblIdx == 0xffffffff)
                                    {
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM("", "StaticHost", acl.IpType, acl.Sip,
                                        acl.Dip, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", acl.IpType, acl.Sip,
                                        acl.Dip, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                    else
                                    {
                                        // With a valid index, both copies carry it as decimal hash
                                        // text and as the index argument.
                                        RoutingHostList.Insert(temp, new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, acl.Sip,
                                        acl.Dip, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                        RoutingUniList_image.Add(new EntryRoutingHostVM(param.hostTblIdx.ToString(), "StaticHost", acl.IpType, acl.Sip,
                                        acl.Dip, acl.Sport, acl.Dport, 0, 0, acl.L2Index, "", acl.UcFirewall, acl.EgressIdx, acl.UcTTL, "", param.config_info, param.hostTblIdx, 0));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
