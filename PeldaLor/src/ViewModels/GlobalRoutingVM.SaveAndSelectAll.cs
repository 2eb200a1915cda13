/*
 * Saves the routing view-model's state into the "GlobalRouting" section of the global config as
 * JSON, and provides helpers that check an IP string's format, look for clashing interface IDs,
 * reset routing tables and tick or untick every entry in a list. SaveConfig loads that section
 * once as a JObject, overwrites its scalar keys, and rebuilds one array per in-memory list,
 * writing the whole object back after each array. Settings that differ between switch units are
 * kept in static ToolConfig fields with _S1/_S2/_S3 suffixes. Every method here picks that set by
 * ToolConfig.SelectedSwitchUnit, which is expected to be 0 to 3. deleteall and the *_all methods
 * work only on the unit that is selected when they are called.
 */
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;
using PeldaLor.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM : ViewModelBase
    {
        /// <summary>
        /// Returns the result of the last SetGlobalConfig call, because each write assigns iRet
        /// again. TOOL_ERR_CONFIG_SAVE is returned when the section cannot be loaded or when
        /// anything inside the try block throws.
        /// </summary>
        public ToolError SaveConfig()
        {
            // Left unassigned here on purpose, because every path below assigns it: a write
            // result, the catch branch or the else branch.
            ToolError iRet;
            ConfigHandler configHandler = new ConfigHandler();
            // The same JObject is changed and written again and again, so each write carries every
            // key set so far. Keys this method never touches stay as they were loaded.
            JObject jObject = configHandler.GetGlobalConfig("GlobalRouting");
            // A null section means nothing to update, so nothing is written and the save error is
            // returned.
            if (jObject != null)
            {
                try
                {
                    // The flag is stored as text through ToString rather than as a JSON boolean,
                    // so a reader must parse the string.
                    jObject["IsVlanSource"] = IsVlanSource.ToString();
                    jObject["downgrade_L2"] = globalRouting.downgrade_L2;
                    jObject["SelectedACLExtension"] = globalRouting.SelectedACLExtension;
                    // Copies the four per-unit values for the selected unit into the same four
                    // keys. A unit number outside 0 to 3 falls to default, and those keys keep
                    // whatever value they were loaded with.
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            // RoutingEnable is written as a string through ToString, while the
                            // other three values are written as their own types.
                            jObject["RoutingEnable"] = ToolConfig.Routingenb.ToString();
                            jObject["RoutingFirewall"] = ToolConfig.RoutingFirewall;
                            jObject["TTL"] = ToolConfig.TTL;
                            jObject["DontCare"] = ToolConfig.Dontcare;
                            break;

                        case 1:
                            jObject["RoutingEnable"] = ToolConfig.Routingenb_S1.ToString();
                            jObject["RoutingFirewall"] = ToolConfig.RoutingFirewall_S1;
                            jObject["TTL"] = ToolConfig.TTL_S1;
                            jObject["DontCare"] = ToolConfig.Dontcare_S1;
                            break;

                        case 2:
                            jObject["RoutingEnable"] = ToolConfig.Routingenb_S2.ToString();
                            jObject["RoutingFirewall"] = ToolConfig.RoutingFirewall_S2;
                            jObject["TTL"] = ToolConfig.TTL_S2;
                            jObject["DontCare"] = ToolConfig.Dontcare_S2;
                            break;

                        case 3:
                            jObject["RoutingEnable"] = ToolConfig.Routingenb_S3.ToString();
                            jObject["RoutingFirewall"] = ToolConfig.RoutingFirewall_S3;
                            jObject["TTL"] = ToolConfig.TTL_S3;
                            jObject["DontCare"] = ToolConfig.Dontcare_S3;
                            break;

                        default:
                            break;
                    }
                    // Setting Interface Entry
                    JArray jInterfaceArray = new JArray();
                    // Both branches write the same fields and differ only in the key used for
                    // entryInterface.ID. It is "InterfaceID" when IsVlanSource is false and "ID"
                    // when it is true, so a reader of this array has to pick the key that matches
                    // the saved IsVlanSource.
                    foreach (EntryRoutingInterfaceVM entryInterface in RoutingInterfaceList)
                    {
                        if (IsVlanSource == false)
                        {
                            jInterfaceArray.Add(new JObject
                        {
                            new JProperty("IsCheck", entryInterface.IsCheck),
                            new JProperty("Index",entryInterface.Index),
                            new JProperty("Ip",entryInterface.Ip),
                            new JProperty("IpType",entryInterface.IpType.ToString()),
                            new JProperty("Mask",entryInterface.Mask),
                            new JProperty("Port",entryInterface.Port),
                            new JProperty("InterfaceID",entryInterface.ID),
                            new JProperty("Mac",entryInterface.Mac)

                        });
                        }
                        else
                        {
                            jInterfaceArray.Add(new JObject
                        {
                            new JProperty("IsCheck", entryInterface.IsCheck),
                            new JProperty("Index",entryInterface.Index),
                            new JProperty("Ip",entryInterface.Ip),
                            new JProperty("IpType",entryInterface.IpType.ToString()),
                            new JProperty("Mask",entryInterface.Mask),
                            new JProperty("Port",entryInterface.Port),
                            new JProperty("ID",entryInterface.ID),
                            new JProperty("Mac",entryInterface.Mac)

                        });
                        }
                    }
                    // Replaces any earlier array completely, so deleted interface entries do not
                    // survive in the file.
                    jObject["RoutingInterfaceList"] = jInterfaceArray;
                    // This first write already persists the interface list. If a later step
                    // throws, the catch reports an error, but the writes made so far are not
                    // undone.
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);

                    // Each host entry is written in one of three shapes, chosen by its Type string
                    // with a case-sensitive comparison.
                    JArray jHostArray = new JArray();
                    foreach (EntryRoutingHostVM entryRoutingHost in RoutingHostList)
                    {
                        // "StaticHost" and "Multi" entries get the fullest record, which includes
                        // Hash_Index, RhTblGrp and HostTblIdx on top of the interface, next-hop
                        // and firewall fields.
                        if (entryRoutingHost.Type == "StaticHost" || entryRoutingHost.Type == "Multi")
                        {
                            jHostArray.Add(new JObject
                            {
                                new JProperty("Type",entryRoutingHost.Type),
                                new JProperty("Source",entryRoutingHost.Source),
                                new JProperty("Destination",entryRoutingHost.Destination),
                                new JProperty("IpType",entryRoutingHost.IpType.ToString()),
                                new JProperty("SPort",entryRoutingHost.Sport.ToString()),
                                new JProperty("DPort",entryRoutingHost.Dport.ToString()),
                                new JProperty("InterfaceIdx",entryRoutingHost.InterfaceIdx),
                                new JProperty("NextHop",entryRoutingHost.NextHop),
                                new JProperty("ConfigInfo",entryRoutingHost.ConfigInfo.ToString()),
                                new JProperty("TTL",entryRoutingHost.TTL),
                                new JProperty("L2Index",entryRoutingHost.L2Index),
                                new JProperty("Firewall",entryRoutingHost.Firewall),
                                new JProperty("EgressIdx",entryRoutingHost.EgressIdx),
                                new JProperty("Hash_Index",entryRoutingHost.Hash_Index)
                                ,
                                new JProperty("RhTblGrp",entryRoutingHost.RhTblGrp),
                                new JProperty("HostTblIdx",entryRoutingHost.HostTblIdx)
                            });
                        }
                        else if (entryRoutingHost.Type  == "NetRoute")
                        {
                            // "NetRoute" entries have no InterfaceIdx, NextHop or Firewall keys.
                            // Instead they carry the SPortCare and DPortCare flags taken from
                            // Spcare and Dpcare.
                            jHostArray.Add(new JObject
                            {
                                new JProperty("Type",entryRoutingHost.Type),
                                new JProperty("Source",entryRoutingHost.Source),
                                new JProperty("Destination",entryRoutingHost.Destination),
                                new JProperty("IpType",entryRoutingHost.IpType.ToString()),
                                new JProperty("SPort",entryRoutingHost.Sport.ToString()),
                                new JProperty("DPort",entryRoutingHost.Dport.ToString()),
                                new JProperty("ConfigInfo",entryRoutingHost.ConfigInfo.ToString()),
                                new JProperty("TTL",entryRoutingHost.TTL),
                                new JProperty("EgressIdx",entryRoutingHost.EgressIdx),
                                new JProperty("L2Index",entryRoutingHost.L2Index),
                                new JProperty("SPortCare",entryRoutingHost.Spcare),
                                new JProperty("DPortCare",entryRoutingHost.Dpcare)
                            });
                        }
                        else
                        {
                            // Any other Type value gets the base shape with interface, next-hop
                            // and firewall fields but no table-index keys. That includes an
                            // unexpected spelling or a null Type.
                            jHostArray.Add(new JObject
                            {
                                new JProperty("Type",entryRoutingHost.Type),
                                new JProperty("Source",entryRoutingHost.Source),
                                new JProperty("Destination",entryRoutingHost.Destination),
                                new JProperty("IpType",entryRoutingHost.IpType.ToString()),
                                new JProperty("SPort",entryRoutingHost.Sport.ToString()),
                                new JProperty("DPort",entryRoutingHost.Dport.ToString()),
                                new JProperty("InterfaceIdx",entryRoutingHost.InterfaceIdx),
                                new JProperty("NextHop",entryRoutingHost.NextHop),
                                new JProperty("ConfigInfo",entryRoutingHost.ConfigInfo.ToString()),
                                new JProperty("TTL",entryRoutingHost.TTL),
                                new JProperty("L2Index",entryRoutingHost.L2Index),
                                new JProperty("Firewall",entryRoutingHost.Firewall)
                               
                            });
                        }
                    }
                    // Like every list written here, the host array fully replaces the old one, so
                    // removed hosts are dropped from the section.
                    jObject["RoutingHostList"] = jHostArray;
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);

                    // Setting Static Host Entry
                    JArray jStaticArray = new JArray();
                    // Static entries are written with their check state and Index, so the ticked
                    // state is restored together with the entry.
                    foreach (EntryRoutingStaticVM entryStatic in RoutingStaticList)
                    {
                        jStaticArray.Add(new JObject
                        {
                            new JProperty("IsCheck", entryStatic.IsCheck),
                            new JProperty("Index",entryStatic.Index),
                            new JProperty("Ip",entryStatic.Ip),
                            new JProperty("IpType",entryStatic.IpType.ToString()),
                            new JProperty("Mask",entryStatic.Mask),
                            new JProperty("NextHopIp",entryStatic.NextHopIp)
                        });
                    }
                    jObject["RoutingStaticList"] = jStaticArray;
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);

                    // Setting Multicast Host Entry
                    JArray jMultiArray = new JArray();
                    // The multicast firewall and TTL come from McFirewall and McTTL and are stored
                    // as strings under the plain keys "Firewall" and "TTL".
                    foreach (EntryRoutingMultiVM entryMulti in RoutingMultiList)
                    {
                        jMultiArray.Add(new JObject
                        {
                            new JProperty("IsCheck", entryMulti.IsCheck),
                            new JProperty("Index",entryMulti.Index),
                            new JProperty("Sip", entryMulti.Sip),
                            new JProperty("Dip", entryMulti.Dip),
                            new JProperty("IpType", entryMulti.IpType.ToString()),
                            new JProperty("SPort", entryMulti.Sport.ToString()),
                            new JProperty("DPort", entryMulti.Dport.ToString()),
                            new JProperty("InterfaceList", entryMulti.InterfaceList),
                            new JProperty("Firewall", entryMulti.McFirewall.ToString()),
                            new JProperty("TTL", entryMulti.McTTL.ToString())
                            
                        });
                    }
                    jObject["RoutingMultiList"] = jMultiArray;
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);

                    // Setting RoutingMultiList_image with Hash_Index
                    JArray jMulti_imageArray = new JArray();
                    // The "Hash_Index" key of each image entry is filled from HostTblIdx, not from
                    // the entry's Hash_Index property. For example, HostTblIdx 37 is saved as
                    // "Hash_Index": "37".
                    foreach (EntryRoutingHostVM entryMulti_image in RoutingMultiList_image)
                    {
                        // The image entries keep RhTblGrp but, unlike the host list, have no
                        // separate HostTblIdx key, because its value already sits under
                        // "Hash_Index".
                        jMulti_imageArray.Add(new JObject
                        {
                            new JProperty("Hash_Index",entryMulti_image.HostTblIdx.ToString()),
                            new JProperty("Type", entryMulti_image.Type),
                            new JProperty("Source", entryMulti_image.Source),
                            new JProperty("Destination", entryMulti_image.Destination),
                            new JProperty("IpType", entryMulti_image.IpType.ToString()),
                            new JProperty("SPort", entryMulti_image.Sport.ToString()),
                            new JProperty("DPort", entryMulti_image.Dport.ToString()),
                            new JProperty("InterfaceIdx", entryMulti_image.InterfaceIdx),
                            new JProperty("NextHop", entryMulti_image.NextHop),
                            new JProperty("ConfigInfo", entryMulti_image.ConfigInfo.ToString()),
                            new JProperty("TTL", entryMulti_image.TTL),
                            new JProperty("L2Index", entryMulti_image.L2Index),
                            new JProperty("Firewall", entryMulti_image.Firewall),
                            new JProperty("RhTblGrp", entryMulti_image.RhTblGrp)
                        });
                    }
                    jObject["RoutingMultiList_image"] = jMulti_imageArray;
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);

                    // Setting RoutingUniList_image with Hash_Index
                    JArray jUni_imageArray = new JArray();
                    // Uses the same Hash_Index-from-HostTblIdx mapping as the multicast image
                    // list, with the same fields except RhTblGrp.
                    foreach (EntryRoutingHostVM entryUni_image in RoutingUniList_image)
                    {
                        jUni_imageArray.Add(new JObject
                        {
                            new JProperty("Hash_Index",entryUni_image.HostTblIdx.ToString()),
                            new JProperty("Type", entryUni_image.Type),
                            new JProperty("Source", entryUni_image.Source),
                            new JProperty("Destination", entryUni_image.Destination),
                            new JProperty("IpType", entryUni_image.IpType.ToString()),
                            new JProperty("SPort", entryUni_image.Sport.ToString()),
                            new JProperty("DPort", entryUni_image.Dport.ToString()),
                            new JProperty("InterfaceIdx", entryUni_image.InterfaceIdx),
                            new JProperty("NextHop", entryUni_image.NextHop),
                            new JProperty("ConfigInfo", entryUni_image.ConfigInfo.ToString()),
                            new JProperty("TTL", entryUni_image.TTL),
                            new JProperty("L2Index", entryUni_image.L2Index),
                            new JProperty("Firewall", entryUni_image.Firewall)
                        });
                    }
                    jObject["RoutingUniList_image"] = jUni_imageArray;
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);

                    // Setting Unicast Host Entry
                    JArray jUniArray = new JArray();
                    // Special unicast entries take their firewall and TTL from UcFirewall and
                    // UcTTL. L2Index and EgressIdx are converted to strings here, while the host
                    // list writes them as they are.
                    foreach (EntrySpecialUnicastVM entryUni in RoutingUniList)
                    {
                        jUniArray.Add(new JObject
                        {
                            new JProperty("IsCheck", entryUni.IsCheck),
                            new JProperty("Index",entryUni.Index),
                            new JProperty("Sip", entryUni.Sip),
                            new JProperty("Dip", entryUni.Dip),
                            new JProperty("IpType", entryUni.IpType.ToString()),
                            new JProperty("SPort", entryUni.Sport.ToString()),
                            new JProperty("DPort", entryUni.Dport.ToString()),
                            new JProperty("L2Index", entryUni.L2Index.ToString()),
                            new JProperty("Firewall", entryUni.UcFirewall.ToString()),
                            new JProperty("EgressIdx", entryUni.EgressIdx.ToString()),
                            new JProperty("TTL", entryUni.UcTTL.ToString())

                        });
                    }
                    jObject["RoutingUniList"] = jUniArray;
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);

                    // Setting Network Host Entry
                    JArray jNetArray = new JArray();
                    // Network entries are saved with no Index key. The view-model's SIP, DIP and
                    // IPType properties are written under the keys Sip, Dip and IpType, matching
                    // the other lists.
                    foreach (EntryRoutingNetVM entryNet in RoutingNetworkList)
                    {
                        // SPortCare and DPortCare are stored as strings here, while the NetRoute
                        // host records above store them through their own types.
                        jNetArray.Add(new JObject
                        {
                            new JProperty("IsCheck", entryNet.IsCheck),
                            new JProperty("Sip", entryNet.SIP),
                            new JProperty("Dip", entryNet.DIP),
                            new JProperty("IpType", entryNet.IPType.ToString()),
                            new JProperty("SPort", entryNet.SPort.ToString()),
                            new JProperty("DPort", entryNet.DPort.ToString()),
                            new JProperty("L2Index", entryNet.L2Index.ToString()),
                            new JProperty("SPortCare", entryNet.SPortCare.ToString()),
                            new JProperty("DPortCare", entryNet.DPortCare.ToString()),
                            new JProperty("EgressIdx", entryNet.EgressIdx)
                        });
                    }
                    jObject["RoutingNetworkList"] = jNetArray;
                    // This is the final write, and its result becomes the method's return value
                    // when nothing has thrown.
                    iRet = configHandler.SetGlobalConfig("GlobalRouting", jObject);
                }
                catch (Exception)
                {
                    // Any exception while building the arrays or writing them ends up here. Arrays
                    // written before the failure stay persisted.
                    iRet = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                // Reached only when GetGlobalConfig gave no section, so nothing was changed.
                iRet = ToolError.TOOL_ERR_CONFIG_SAVE;
            }
            // On success this is the result of the last write only, because earlier write results
            // were overwritten.
            return iRet;
        }

        /// <summary>
        /// Returns 6 when the string is taken as IPv6 and 0 otherwise, so an IPv4 address and an
        /// unparsable string give the same result. A null ip throws at Split.
        /// </summary>
        public int WhichIPFormat(string ip)
        {
            int inttype = 0;
            string doublecolon = "::";
            string singlecolon = ":";
            // Splitting on "::" counts how often the compression marker appears: "x::y" gives 2
            // parts, "x::y::z" gives 3 parts, and a string without "::" gives 1 part.
            string[] doublecolonSplit = ip.Split(new string[] { doublecolon }, StringSplitOptions.None);
            // Three or more parts mean more than one "::". That is never valid, so 0 is returned
            // without parsing.
            if (doublecolonSplit.Length >= 3)
            {
                // unknwon
                return inttype;
            }
            else if (doublecolonSplit.Length == 2)
            {
                // Exactly one "::" is taken as IPv6 without any further check, so even "xyz::"
                // returns 6.
                inttype = 6;
                return inttype;
            }
            else
            {
                System.Net.IPAddress parsedip = null;
                // Strings without "::" are left to IPAddress.TryParse. A dotted IPv4 string parses
                // as InterNetwork and keeps 0, a full eight-group colon form parses as
                // InterNetworkV6 and gives 6, and a failed parse keeps 0.
                if (System.Net.IPAddress.TryParse(ip, out parsedip))
                {
                    System.Net.Sockets.AddressFamily addrFam = parsedip.AddressFamily;
                    switch (addrFam)
                    {
                        case System.Net.Sockets.AddressFamily.InterNetwork:
                            break;

                        case System.Net.Sockets.AddressFamily.InterNetworkV6:
                            inttype = 6;
                            break;

                        default:
                            break;
                    }
                }
                return inttype;
            }
        }

        /// <summary>
        /// Checks the passed instance's interface list, not this one's, for two entries that share
        /// the same ID and IpType where that ID is not 0. It records the result in the duplicate
        /// flag of the selected unit and returns it.
        /// </summary>
        public bool DuplicateVID(GlobalRoutingVM globalRoutingVM)
        {
            // Every pair (i, j) with j > i is compared once. For IDs and types [10 v4, 20 v4, 10
            // v4], the pair (0, 2) matches and the method returns true.
            for (int i = 0; i < globalRoutingVM.RoutingInterfaceList.Count; i++)
            {
                for (int j = i + 1; j < globalRoutingVM.RoutingInterfaceList.Count; j++)
                {
                    if (globalRoutingVM.RoutingInterfaceList[i].ID == globalRoutingVM.RoutingInterfaceList[j].ID)
                    {
                        // The same ID with different IP types is allowed. For [10 v4, 10 v6] no
                        // flag is raised.
                        if (globalRoutingVM.RoutingInterfaceList[i].IpType == globalRoutingVM.RoutingInterfaceList[j].IpType)
                        {
                            // ID 0 is excluded, so any number of entries with ID 0 never count as
                            // a clash.
                            if (globalRoutingVM.RoutingInterfaceList[i].ID != 0)
                            {
                                switch (ToolConfig.SelectedSwitchUnit)
                                {
                                    case 0:
                                        ToolConfig.DuplicateVID = true;
                                        break;
                                    case 1:
                                        ToolConfig.DuplicateVID_S1 = true;
                                        break;
                                    case 2:
                                        ToolConfig.DuplicateVID_S2 = true;
                                        break;
                                    case 3:
                                        ToolConfig.DuplicateVID_S3 = true;
                                        break;
                                }
                                
                                // Returns at the first clash found, so only the flag for the
                                // selected unit is set to true.
                                return true;
                            }
                        }
                    }
                }
            }
            // Reached only when no pair clashes, so the selected unit's flag is cleared. A unit
            // number outside 0 to 3 changes no flag, but false is still returned.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.DuplicateVID = false;
                    break;
                case 1:
                    ToolConfig.DuplicateVID_S1 = false;
                    break;
                case 2:
                    ToolConfig.DuplicateVID_S2 = false;
                    break;
                case 3:
                    ToolConfig.DuplicateVID_S3 = false;
                    break;
            }
            return false;
        }
        /// <summary>
        /// True only when the interface list has no entries.
        /// </summary>
        public bool isNotFilter
        {
            get
            {
                if (RoutingInterfaceList.Count == 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Resets the selected unit's index, slot and availability tables to new all-zero arrays
        /// and sets its two counters to 0. It then empties the host list and both image lists, and
        /// only unticks the entries in the remaining lists.
        /// </summary>
        public void deleteall()
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    // New arrays replace the old ones rather than being zeroed in place, so any
                    // code still holding the old array keeps the old contents. The sizes are fixed
                    // at 2 entries, 1024×12 bytes and 1024×8 bytes.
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

            // These three lists are removed entirely, while the static, interface, multicast,
            // unicast and network entries stay in place with IsCheck set to false. A unit number
            // outside 0 to 3 skips the table reset above but still does this clearing.
            this.RoutingHostList.Clear();
            this.RoutingMultiList_image.Clear();
            this.RoutingUniList_image.Clear();

            // Each loop works on a ToArray snapshot, so the loop is not affected if the collection
            // changes while IsCheck is being set.
            foreach (var item in RoutingStaticList.ToArray())
            {
                item.IsCheck = false;
            }

            foreach (EntryRoutingInterfaceVM item in RoutingInterfaceList.ToArray())
            {
                item.IsCheck = false;
            }

            foreach (EntryRoutingMultiVM item in this.RoutingMultiList.ToArray())
            {
                item.IsCheck = false;
            }

            foreach (EntrySpecialUnicastVM item in this.RoutingUniList.ToArray())
            {
                item.IsCheck = false;
            }

            foreach (EntryRoutingNetVM item in this.RoutingNetworkList.ToArray())
            {
                item.IsCheck = false;
            }
        }

        /// <summary>
        /// Ticks or unticks every interface entry to match the selected unit's IsIntfCheck flag.
        /// The flag is read from ToolConfig rather than passed in, so it has to be updated before
        /// this is called.
        /// </summary>
        public void interface_all()
        {
            // Starts as false, so a unit number outside 0 to 3 leads to every interface entry
            // being unticked.
            bool S_isIntfCheck = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    S_isIntfCheck = ToolConfig.IsIntfCheck;                    
                    break;
                case 1:
                    S_isIntfCheck = ToolConfig.IsIntfCheck_S1;
                    break;
                case 2:
                    S_isIntfCheck = ToolConfig.IsIntfCheck_S2;
                    break;
                case 3:
                    S_isIntfCheck = ToolConfig.IsIntfCheck_S3;
                    break;              
            }
            // When the flag is true, every entry is checked. When it is false, every entry is
            // unchecked.
            if (S_isIntfCheck)
            {
                //Select All
                foreach (EntryRoutingInterfaceVM item in RoutingInterfaceList.ToArray())
                {
                    item.IsCheck = true;
                }
            }
            else
            {
                //Delete All
                foreach (EntryRoutingInterfaceVM item in RoutingInterfaceList.ToArray())
                {
                    item.IsCheck = false;
                }
            }
        }

        /// <summary>
        /// Ticks or unticks every static entry to match the selected unit's IsStaticCheck flag,
        /// which must already be set in ToolConfig.
        /// </summary>
        public void static_all()
        {
            // Starts as false, so an unknown unit number unticks every static entry.
            bool S_isStaCheck = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    S_isStaCheck = ToolConfig.IsStaticCheck;
                    break;
                case 1:
                    S_isStaCheck = ToolConfig.IsStaticCheck_S1;
                    break;
                case 2:
                    S_isStaCheck = ToolConfig.IsStaticCheck_S2;
                    break;
                case 3:
                    S_isStaCheck = ToolConfig.IsStaticCheck_S3;
                    break;
            }
            // The loop sets the same value on each entry of a ToArray snapshot. An empty list is a
            // no-op.
            if (S_isStaCheck)
            {
                //Select All
                foreach (EntryRoutingStaticVM item in RoutingStaticList.ToArray())
                {
                    item.IsCheck = true;
                }
            }
            else
            {
                //Delete All
                foreach (EntryRoutingStaticVM item in RoutingStaticList.ToArray())
                {
                    item.IsCheck = false;
                }
            }
        }

        /// <summary>
        /// Applies the selected unit's IsMultiCheck flag to every multicast entry, ticking all of
        /// them when it is true and unticking all when it is false.
        /// </summary>
        public void multi_all()
        {
            // Starts as false, so a unit number outside 0 to 3 unticks every multicast entry.
            bool S_isMultiCheck = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    S_isMultiCheck = ToolConfig.IsMultiCheck;
                    break;
                case 1:
                    S_isMultiCheck = ToolConfig.IsMultiCheck_S1;
                    break;
                case 2:
                    S_isMultiCheck = ToolConfig.IsMultiCheck_S2;
                    break;
                case 3:
                    S_isMultiCheck = ToolConfig.IsMultiCheck_S3;
                    break;
            }
            if (S_isMultiCheck)
            {
                //Select All
                foreach (EntryRoutingMultiVM item in RoutingMultiList.ToArray())
                {
                    item.IsCheck = true;
                }
            }
            else
            {
                //Delete All
                foreach (EntryRoutingMultiVM item in RoutingMultiList.ToArray())
                {
                    item.IsCheck = false;
                }
            }
        }

        /// <summary>
        /// Applies the selected unit's IsNetCheck flag to every entry of the network list in the
        /// same way as the other select-all methods.
        /// </summary>
        public void net_all()
        {
            // Starts as false, so an unknown unit number unticks the whole network list.
            bool S_isNetCheck = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    S_isNetCheck = ToolConfig.IsNetCheck;
                    break;
                case 1:
                    S_isNetCheck = ToolConfig.IsNetCheck_S1;
                    break;
                case 2:
                    S_isNetCheck = ToolConfig.IsNetCheck_S2;
                    break;
                case 3:
                    S_isNetCheck = ToolConfig.IsNetCheck_S3;
                    break;
            }
            if (S_isNetCheck)
            {
                //Select All
                foreach (EntryRoutingNetVM item in RoutingNetworkList.ToArray())
                {
                    item.IsCheck = true;
                }
            }
            else
            {
                //Delete All
                foreach (EntryRoutingNetVM item in RoutingNetworkList.ToArray())
                {
                    item.IsCheck = false;
                }
            }
        }

        /// <summary>
        /// Applies the selected unit's IsUniCheck flag to every special unicast entry, ticking all
        /// of them when it is true and unticking all when it is false.
        /// </summary>
        public void uni_all()
        {
            // Starts as false, so a unit number outside 0 to 3 unticks every unicast entry.
            bool S_isUniCheck = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    S_isUniCheck = ToolConfig.IsUniCheck;
                    break;
                case 1:
                    S_isUniCheck = ToolConfig.IsUniCheck_S1;
                    break;
                case 2:
                    S_isUniCheck = ToolConfig.IsUniCheck_S2;
                    break;
                case 3:
                    S_isUniCheck = ToolConfig.IsUniCheck_S3;
                    break;
            }
            if (S_isUniCheck)
            {
                //Select All
                foreach (EntrySpecialUnicastVM item in RoutingUniList.ToArray())
                {
                    item.IsCheck = true;
                }
            }
            else
            {
                //Delete All
                foreach (EntrySpecialUnicastVM item in RoutingUniList.ToArray())
                {
                    item.IsCheck = false;
                }
            }
        }
    }
}
