/*
 * Rebuilds the routing host table from the rows the user has checked. selectStaticEntry replaces
 * every "Static" row in RoutingHostList with one row per checked, well-formed entry of
 * RoutingStaticList. selectNetEntry does the same for "NetRoute" rows from RoutingNetworkList.
 * Each method first refuses to run when RoutingHostList already holds more than 2000 rows, then
 * deletes its own row type and walks its source list. For each entry it validates the format,
 * expands IPv6 addresses written with "::" into eight colon-separated groups, and reads the
 * firewall and TTL flags of the switch unit selected in ToolConfig; IPv4 addresses pass through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PeldaLor.Models;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM : ViewModelBase
    {
        /// <summary>
        /// Replaces the Static rows of RoutingHostList with the checked static routes. Each added
        /// row carries the destination as address/mask and the next hop as its last argument, and
        /// IPv6 values are expanded first so the table holds the eight-group form.
        /// </summary>
        public void selectStaticEntry()
        {
            // The cap is checked against the current count, before the old Static rows are
            // removed, so rows about to be replaced still count. When it is exceeded, nothing in
            // either list changes and only a message is shown.
            if (RoutingHostList.Count > 2000)
            {
                ShowMessage("Exceed Maximum  Entries of Routing Table ");
            }
            else
            {
                // Removing every Static row first makes each call a full rebuild: a route
                // unchecked since the last call disappears, and a route still checked is not added
                // twice. ToArray copies the rows, so Remove can change the collection while the
                // loop walks the copy.
                foreach (var item in RoutingHostList.ToArray())
                {
                    // Only rows tagged "Static" are removed; NetRoute rows built by selectNetEntry
                    // stay in the table.
                    if (item.Type == "Static")
                        RoutingHostList.Remove(item);
                }

                // Walks a copy of the static list; unchecked entries are skipped.
                foreach (var entry in RoutingStaticList.ToArray())
                {
                    if (entry.IsCheck)
                    {
                        // Entries that fail the format check are dropped silently: no row is added
                        // and no message is shown.
                        bool gateformatcorrect = isStaticEntryFormatCorrect(entry);
                        // flagtestip and nextHopState receive the expanded IPv6 destination and
                        // next hop. They stay empty for IPv4 entries, which use entry.Ip and
                        // entry.NextHopIp directly.
                        string flagtestip = "";
                        string nextHopState = "";

                        if (gateformatcorrect)
                        {
                            // Expansion happens only for IPv6. The address is split on "::", and
                            // the number of parts shows which form was typed.
                            if (entry.IpType == IpTypeEnum.IPv6)
                            {
                                // Splitting with a string-array separator and
                                // StringSplitOptions.None keeps empty parts, so a leading or
                                // trailing "::" shows up as an empty string in the result, which
                                // the branches below rely on.
                                string[] doubleriser = new string[] { "::" };
                                string[] singleriser = new string[] { ":" };
                                // Examples: "2001:db8::1" gives ["2001:db8", "1"], "::1" gives
                                // ["", "1"], "fe80::" gives ["fe80", ""], "::" gives ["", ""], and
                                // an address with no "::" gives a single part.
                                string[] flagtest = entry.Ip.Split(doubleriser, StringSplitOptions.None);
                                string[] flagtest1;
                                // Two parts means exactly one "::". An address with more than one
                                // "::" yields three or more parts, matches neither this case nor
                                // the one-part case, and leaves flagtestip empty.
                                if (flagtest.Length == 2)
                                {
                                    // A bare "::" is the all-zero address, written out as eight
                                    // "0000" groups.
                                    if (flagtest[0] == "" && flagtest[1] == "") flagtestip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                    else if (flagtest[0] == "" && flagtest[1] != "")
                                    {
                                        // Leading "::": the groups after it are split on ":" and
                                        // prefixed with enough "0000" groups to make eight. For
                                        // "::1", ip has length 1, which gives
                                        // "0000:0000:0000:0000:0000:0000:0000:1".
                                        string[] ip = flagtest[1].Split(singleriser, StringSplitOptions.None);
                                        // Cases 1 to 7 cover every count that leaves room for at
                                        // least one zero group.
                                        switch (ip.Length)
                                        {
                                            case 1:
                                                flagtestip = "0000:0000:0000:0000:0000:0000:0000:" + ip[0];
                                                break;
                                            case 2:
                                                flagtestip = "0000:0000:0000:0000:0000:0000:" + ip[0] + ":" + ip[1];
                                                break;
                                            case 3:
                                                flagtestip = "0000:0000:0000:0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2];
                                                break;
                                            case 4:
                                                flagtestip = "0000:0000:0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3];
                                                break;
                                            case 5:
                                                flagtestip = "0000:0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4];
                                                break;
                                            case 6:
                                                flagtestip = "0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5];
                                                break;
                                            case 7:
                                                // Seven groups after "::" take a single leading zero
                                                // group.
                                                flagtestip = "0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5] + ":" + ip[6];
                                                break;
                                            // Eight or more groups after "::" match no case, so
                                            // flagtestip keeps its empty value.
                                            default: break;
                                        }

                                    }
                                    else if (flagtest[0] != "" && flagtest[1] == "")
                                    {
                                        // Trailing "::": the groups before it are kept in order
                                        // and followed by zero groups up to eight. For "fe80::",
                                        // ip is ["fe80"], which gives
                                        // "fe80:0000:0000:0000:0000:0000:0000:0000".
                                        string[] ip = flagtest[0].Split(singleriser, StringSplitOptions.None);
                                        // This mirrors the leading case: the count of typed groups
                                        // decides how many "0000" groups are appended after them.
                                        switch (ip.Length)
                                        {
                                            case 1:
                                                flagtestip = ip[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 2:
                                                flagtestip = ip[0] + ":" + ip[1] + ":0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 3:
                                                flagtestip = ip[0] + ":" + ip[1] + ":" + ip[2] + ":0000:0000:0000:0000:0000";
                                                break;
                                            case 4:
                                                flagtestip = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":0000:0000:0000:0000";
                                                break;
                                            case 5:
                                                flagtestip = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":0000:0000:0000";
                                                break;
                                            case 6:
                                                flagtestip = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5] + ":0000:0000";
                                                break;
                                            case 7:
                                                // Seven typed groups leave room for one trailing
                                                // zero group.
                                                flagtestip = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5] + ":" + ip[6] + ":0000";
                                                break;
                                            default: break;
                                        }
                                    }
                                    // Both sides are non-empty, so the "::" sits in the middle,
                                    // and the number of zero groups is computed rather than
                                    // switched on. This test excludes the earlier branches, so at
                                    // most one of them runs for a given address.
                                    if (flagtest[0] != "" && flagtest[1] != "")
                                    {
                                        // front holds the groups before "::" and back the groups
                                        // after it. For "2001:db8::1", front is ["2001", "db8"]
                                        // and back is ["1"].
                                        string[] front = flagtest[0].Split(singleriser, StringSplitOptions.None);
                                        string[] back = flagtest[1].Split(singleriser, StringSplitOptions.None);
                                        string append = "";
                                        // Each front group is written with a trailing colon, so
                                        // the next group, whether zero or from back, can follow
                                        // directly.
                                        for (int i = 0; i < front.Length; i++)
                                        {
                                            append = append + front[i];
                                            append = append + ":";
                                        }
                                        // Fills the gap with 8 - front - back zero groups; for the
                                        // example that is 8 - 2 - 1 = 5. If the typed groups
                                        // already number eight or more, the count is zero or
                                        // negative and the loop adds nothing.
                                        for (int i = 0; i < (8 - front.Length - back.Length); i++)
                                        {
                                            append = append + "0000";
                                            append = append + ":";
                                        }
                                        // Back groups are joined with colons but with no colon
                                        // after the last one, which gives
                                        // "2001:db8:0000:0000:0000:0000:0000:1" for the example.
                                        for (int i = 0; i < back.Length; i++)
                                        {
                                            append = append + back[i];
                                            if (i < (back.Length - 1)) append = append + ":";
                                        }
                                        flagtestip = append;
                                    }
                                }
                                // With no "::", the address is taken as typed, already in its full
                                // form.
                                if (flagtest.Length == 1)
                                {
                                    flagtestip = entry.Ip;
                                }
                                // The next hop goes through the same expansion, using flagtest1
                                // and ip1, and the result lands in nextHopState.
                                flagtest1 = entry.NextHopIp.Split(doubleriser, StringSplitOptions.None);
                                if (flagtest1.Length == 2)
                                {
                                    // An all-zero next hop written as "::" becomes eight zero
                                    // groups.
                                    if (flagtest1[0] == "" && flagtest1[1] == "") nextHopState = "0000:0000:0000:0000:0000:0000:0000:0000";
                                    else if (flagtest1[0] == "" && flagtest1[1] != "")
                                    {
                                        // Leading "::" in the next hop: zero groups are padded at
                                        // the front, as for the destination.
                                        string[] ip1 = flagtest1[1].Split(singleriser, StringSplitOptions.None);
                                        switch (ip1.Length)
                                        {
                                            case 1:
                                                nextHopState = "0000:0000:0000:0000:0000:0000:0000:" + ip1[0];
                                                break;
                                            case 2:
                                                nextHopState = "0000:0000:0000:0000:0000:0000:" + ip1[0] + ":" + ip1[1];
                                                break;
                                            case 3:
                                                nextHopState = "0000:0000:0000:0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2];
                                                break;
                                            case 4:
                                                nextHopState = "0000:0000:0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3];
                                                break;
                                            case 5:
                                                nextHopState = "0000:0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4];
                                                break;
                                            case 6:
                                                nextHopState = "0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5];
                                                break;
                                            case 7:
                                                nextHopState = "0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5] + ":" + ip1[6];
                                                break;
                                            // Eight or more groups after "::" leave nextHopState
                                            // empty.
                                            default: break;
                                        }

                                    }
                                    else if (flagtest1[0] != "" && flagtest1[1] == "")
                                    {
                                        // Trailing "::" in the next hop: zero groups are padded at
                                        // the end.
                                        string[] ip1 = flagtest1[0].Split(singleriser, StringSplitOptions.None);
                                        switch (ip1.Length)
                                        {
                                            case 1:
                                                nextHopState = ip1[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 2:
                                                nextHopState = ip1[0] + ":" + ip1[1] + ":0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 3:
                                                nextHopState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":0000:0000:0000:0000:0000";
                                                break;
                                            case 4:
                                                nextHopState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":0000:0000:0000:0000";
                                                break;
                                            case 5:
                                                nextHopState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":0000:0000:0000";
                                                break;
                                            case 6:
                                                nextHopState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5] + ":0000:0000";
                                                break;
                                            case 7:
                                                nextHopState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5] + ":" + ip1[6] + ":0000";
                                                break;
                                            default: break;
                                        }
                                    }
                                    // Middle "::" in the next hop: the zero groups fill 8 minus
                                    // the typed group count.
                                    if (flagtest1[0] != "" && flagtest1[1] != "")
                                    {
                                        string[] front1 = flagtest1[0].Split(singleriser, StringSplitOptions.None);
                                        string[] back1 = flagtest1[1].Split(singleriser, StringSplitOptions.None);
                                        string append1 = "";
                                        for (int i = 0; i < front1.Length; i++)
                                        {
                                            append1 = append1 + front1[i];
                                            append1 = append1 + ":";
                                        }
                                        // For a next hop "fe80::1:2" this is 8 - 1 - 2 = 5 zero
                                        // groups, which gives "fe80:0000:0000:0000:0000:0000:1:2".
                                        for (int i = 0; i < (8 - front1.Length - back1.Length); i++)
                                        {
                                            append1 = append1 + "0000";
                                            append1 = append1 + ":";
                                        }
                                        for (int i = 0; i < back1.Length; i++)
                                        {
                                            append1 = append1 + back1[i];
                                            if (i < (back1.Length - 1)) append1 = append1 + ":";
                                        }
                                        nextHopState = append1;
                                    }
                                }
                                // A next hop with no "::" is kept as typed; one with several "::"
                                // leaves nextHopState empty.
                                if (flagtest1.Length == 1)
                                {
                                    nextHopState = entry.NextHopIp;
                                }
                            }

                            // ef and tl take the firewall and TTL flags of the selected switch
                            // unit. They start as false, and a unit number other than 0 to 3
                            // leaves them that way.
                            bool ef = false;
                            bool tl = false;
                            // Unit 0 reads the unsuffixed settings; units 1 to 3 read the _S1 to
                            // _S3 settings.
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ef = ToolConfig.RoutingFirewall;
                                    tl = ToolConfig.TTL;
                                    break;
                                case 1:
                                    ef = ToolConfig.RoutingFirewall_S1;
                                    tl = ToolConfig.TTL_S1;
                                    break;
                                case 2:
                                    ef = ToolConfig.RoutingFirewall_S2;
                                    tl = ToolConfig.TTL_S2;
                                    break;
                                case 3:
                                    ef = ToolConfig.RoutingFirewall_S3;
                                    tl = ToolConfig.TTL_S3;
                                    break;
                                default: break;
                            }
                            // The IPv6 row uses the expanded strings and the IPv4 row uses the
                            // entry's own text. In both, Mask is appended after "/", so an IPv6
                            // address left empty by the expansion is stored as "/" followed by the
                            // mask. The other numeric and string arguments are fixed zeros and
                            // empty strings for static rows.
                            if (entry.IpType == IpTypeEnum.IPv6)
                                RoutingHostList.Add(new EntryRoutingHostVM("", "Static", entry.IpType, "", flagtestip + "/" + entry.Mask, 0, 0, 0, 0, 0, "",
                                    ef, 0, tl, nextHopState));
                            else
                                RoutingHostList.Add(new EntryRoutingHostVM("", "Static", entry.IpType, "", entry.Ip + "/" + entry.Mask, 0, 0, 0, 0, 0, "",
                                    ef, 0, tl, entry.NextHopIp));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Replaces the NetRoute rows of RoutingHostList with the checked network routes. Each row
        /// carries the source and destination addresses, ports, port-care values, L2 index and
        /// egress index from its entry. Unlike the static path, it refuses to run at all while
        /// RoutingInterfaceList has any rows.
        /// </summary>
        public void selectNetEntry()
        {

            // The interface-list check comes first, so its message wins even when the host table
            // is also over the limit. In either refusal case, no rows are removed or added.
            if (RoutingInterfaceList.Count != 0)
            {
                MessageBox.Show("Can't add Network Routing Entry if Routing Interface Entry exists!");
            }
            else if (RoutingHostList.Count > 2000)
            {
                // After the message, ExecutingResult is refreshed from RuntimeExecLogs; the
                // interface-list branch does not do this.
                MessageBox.Show("Exceed Maximum  Entries of Routing Table ");
                ExecutingResult = RuntimeExecLogs.ToString();
            }

            else
            {
                // Removes every NetRoute row before rebuilding, iterating a copy so the collection
                // can be changed during the loop. Static rows stay.
                foreach (var item in RoutingHostList.ToArray())
                {
                    if (item.Type == "NetRoute")
                    {
                        RoutingHostList.Remove(item);
                    }
                }
                // Walks a copy of the network list and handles only checked entries.
                foreach (var entry in RoutingNetworkList.ToArray())
                {
                    if (entry.IsCheck)
                    {
                        // DestipState and SrcipState receive the expanded IPv6 destination and
                        // source. They stay empty for IPv4, which uses DIP and SIP directly.
                        string DestipState = "";
                        string SrcipState = "";
                        // Entries failing isNetEntryFormatCorrect are skipped without a message.
                        bool dipv6formatcorrect = isNetEntryFormatCorrect(entry);

                        if (dipv6formatcorrect)
                        {
                            if (entry.IPType == IpTypeEnum.IPv6)
                            {
                                string[] doubleriser = new string[] { "::" };
                                string[] singleriser = new string[] { ":" };
                                // The destination is split on "::" exactly as in
                                // selectStaticEntry; for "2001:db8::10" this gives ["2001:db8",
                                // "10"].
                                string[] flagtest = entry.DIP.Split(doubleriser, StringSplitOptions.None);
                                string[] flagtest1;
                                // Exactly one "::"; three or more parts leave DestipState empty.
                                if (flagtest.Length == 2)
                                {
                                    // A bare "::" becomes eight zero groups.
                                    if (flagtest[0] == "" && flagtest[1] == "") DestipState = "0000:0000:0000:0000:0000:0000:0000:0000";
                                    else if (flagtest[0] == "" && flagtest[1] != "")
                                    {
                                        // Leading "::": zero groups are placed in front of the
                                        // typed ones. For "::ffff:1", ip is ["ffff", "1"], and
                                        // case 2 yields six zero groups followed by "ffff:1".
                                        string[] ip = flagtest[1].Split(singleriser, StringSplitOptions.None);
                                        switch (ip.Length)
                                        {
                                            case 1:
                                                DestipState = "0000:0000:0000:0000:0000:0000:0000:" + ip[0];
                                                break;
                                            case 2:
                                                DestipState = "0000:0000:0000:0000:0000:0000:" + ip[0] + ":" + ip[1];
                                                break;
                                            case 3:
                                                DestipState = "0000:0000:0000:0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2];
                                                break;
                                            case 4:
                                                DestipState = "0000:0000:0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3];
                                                break;
                                            case 5:
                                                DestipState = "0000:0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4];
                                                break;
                                            case 6:
                                                DestipState = "0000:0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5];
                                                break;
                                            case 7:
                                                DestipState = "0000:" + ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5] + ":" + ip[6];
                                                break;
                                            // Eight or more groups after "::" match no case and
                                            // leave DestipState empty.
                                            default: break;
                                        }
                                    }
                                    else if (flagtest[0] != "" && flagtest[1] == "")
                                    {
                                        // Trailing "::": the typed groups come first, then zero
                                        // groups up to eight.
                                        string[] ip = flagtest[0].Split(singleriser, StringSplitOptions.None);
                                        switch (ip.Length)
                                        {
                                            case 1:
                                                DestipState = ip[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 2:
                                                DestipState = ip[0] + ":" + ip[1] + ":0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 3:
                                                DestipState = ip[0] + ":" + ip[1] + ":" + ip[2] + ":0000:0000:0000:0000:0000";
                                                break;
                                            case 4:
                                                DestipState = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":0000:0000:0000:0000";
                                                break;
                                            case 5:
                                                DestipState = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":0000:0000:0000";
                                                break;
                                            case 6:
                                                DestipState = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5] + ":0000:0000";
                                                break;
                                            case 7:
                                                DestipState = ip[0] + ":" + ip[1] + ":" + ip[2] + ":" + ip[3] + ":" + ip[4] + ":" + ip[5] + ":" + ip[6] + ":0000";
                                                break;
                                            default: break;
                                        }
                                    }
                                    // Middle "::": front groups, then 8 - front - back zero
                                    // groups, then back groups. "2001:db8::10" gets 8 - 2 - 1 = 5
                                    // zero groups.
                                    if (flagtest[0] != "" && flagtest[1] != "")
                                    {
                                        string[] front = flagtest[0].Split(singleriser, StringSplitOptions.None);
                                        string[] back = flagtest[1].Split(singleriser, StringSplitOptions.None);
                                        string append = "";
                                        for (int i = 0; i < front.Length; i++)
                                        {
                                            append = append + front[i];
                                            append = append + ":";
                                        }
                                        for (int i = 0; i < (8 - front.Length - back.Length); i++)
                                        {
                                            append = append + "0000";
                                            append = append + ":";
                                        }
                                        // The last back group gets no trailing colon, so the
                                        // result never ends in ":".
                                        for (int i = 0; i < back.Length; i++)
                                        {
                                            append = append + back[i];
                                            if (i < (back.Length - 1)) append = append + ":";
                                        }
                                        DestipState = append;
                                    }
                                }
                                // With no "::", the destination is kept as typed.
                                if (flagtest.Length == 1)
                                {
                                    DestipState = entry.DIP;

                                }
                                // The source address follows the same steps, and the result goes
                                // into SrcipState.
                                flagtest1 = entry.SIP.Split(doubleriser, StringSplitOptions.None);
                                if (flagtest1.Length == 2)
                                {
                                    // An all-zero source written as "::" becomes eight zero
                                    // groups.
                                    if (flagtest1[0] == "" && flagtest1[1] == "") SrcipState = "0000:0000:0000:0000:0000:0000:0000:0000";
                                    else if (flagtest1[0] == "" && flagtest1[1] != "")
                                    {
                                        // Leading "::" in the source: zero groups go in front.
                                        string[] ip1 = flagtest1[1].Split(singleriser, StringSplitOptions.None);
                                        switch (ip1.Length)
                                        {
                                            case 1:
                                                SrcipState = "0000:0000:0000:0000:0000:0000:0000:" + ip1[0];
                                                break;
                                            case 2:
                                                SrcipState = "0000:0000:0000:0000:0000:0000:" + ip1[0] + ":" + ip1[1];
                                                break;
                                            case 3:
                                                SrcipState = "0000:0000:0000:0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2];
                                                break;
                                            case 4:
                                                SrcipState = "0000:0000:0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3];
                                                break;
                                            case 5:
                                                SrcipState = "0000:0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4];
                                                break;
                                            case 6:
                                                SrcipState = "0000:0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5];
                                                break;
                                            case 7:
                                                SrcipState = "0000:" + ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5] + ":" + ip1[6];
                                                break;
                                            default: break;
                                        }
                                    }
                                    else if (flagtest1[0] != "" && flagtest1[1] == "")
                                    {
                                        // Trailing "::" in the source: zero groups go after the
                                        // typed groups.
                                        string[] ip1 = flagtest1[0].Split(singleriser, StringSplitOptions.None);
                                        switch (ip1.Length)
                                        {
                                            case 1:
                                                SrcipState = ip1[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 2:
                                                SrcipState = ip1[0] + ":" + ip1[1] + ":0000:0000:0000:0000:0000:0000";
                                                break;
                                            case 3:
                                                SrcipState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":0000:0000:0000:0000:0000";
                                                break;
                                            case 4:
                                                SrcipState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":0000:0000:0000:0000";
                                                break;
                                            case 5:
                                                SrcipState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":0000:0000:0000";
                                                break;
                                            case 6:
                                                SrcipState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5] + ":0000:0000";
                                                break;
                                            case 7:
                                                SrcipState = ip1[0] + ":" + ip1[1] + ":" + ip1[2] + ":" + ip1[3] + ":" + ip1[4] + ":" + ip1[5] + ":" + ip1[6] + ":0000";
                                                break;
                                            default: break;
                                        }
                                    }
                                    // Middle "::" in the source: the zero count is computed from
                                    // the group counts on both sides.
                                    if (flagtest1[0] != "" && flagtest1[1] != "")
                                    {
                                        string[] front1 = flagtest1[0].Split(singleriser, StringSplitOptions.None);
                                        string[] back1 = flagtest1[1].Split(singleriser, StringSplitOptions.None);
                                        string append1 = "";
                                        for (int i = 0; i < front1.Length; i++)
                                        {
                                            append1 = append1 + front1[i];
                                            append1 = append1 + ":";
                                        }
                                        // A source with eight or more typed groups gets no zero
                                        // groups here, since the count is zero or negative.
                                        for (int i = 0; i < (8 - front1.Length - back1.Length); i++)
                                        {
                                            append1 = append1 + "0000";
                                            append1 = append1 + ":";
                                        }
                                        for (int i = 0; i < back1.Length; i++)
                                        {
                                            append1 = append1 + back1[i];
                                            if (i < (back1.Length - 1)) append1 = append1 + ":";
                                        }
                                        SrcipState = append1;
                                    }
                                }
                                // A source without "::" is kept as typed.
                                if (flagtest1.Length == 1)
                                {
                                    SrcipState = entry.SIP;

                                }
                            }

                            // This is the same per-unit selection of firewall and TTL flags as in
                            // selectStaticEntry; unit numbers other than 0 to 3 leave both false.
                            bool ef = false;
                            bool tl = false;
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ef = ToolConfig.RoutingFirewall;
                                    tl = ToolConfig.TTL;
                                    break;
                                case 1:
                                    ef = ToolConfig.RoutingFirewall_S1;
                                    tl = ToolConfig.TTL_S1;
                                    break;
                                case 2:
                                    ef = ToolConfig.RoutingFirewall_S2;
                                    tl = ToolConfig.TTL_S2;
                                    break;
                                case 3:
                                    ef = ToolConfig.RoutingFirewall_S3;
                                    tl = ToolConfig.TTL_S3;
                                    break;
                                default: break;
                            }
                            // Both branches add a NetRoute row, and only the address strings
                            // differ: the expanded ones for IPv6, and the typed SIP and DIP for
                            // IPv4. The addresses carry no mask here, and the last string argument
                            // is empty, where the static path passes its next hop.
                            if (entry.IPType == IpTypeEnum.IPv6)
                                RoutingHostList.Add(new EntryRoutingHostVM("", "NetRoute", entry.IPType, SrcipState, DestipState, entry.SPort, entry.DPort
                               , entry.SPortCare, entry.DPortCare, entry.L2Index, "", ef, entry.EgressIdx, tl, ""));
                            else
                                RoutingHostList.Add(new EntryRoutingHostVM("", "NetRoute", entry.IPType, entry.SIP, entry.DIP, entry.SPort, entry.DPort
                                , entry.SPortCare, entry.DPortCare, entry.L2Index, "", ef, entry.EgressIdx, tl, ""));
                        }
                    }
                }
            }
        }
    }
}
