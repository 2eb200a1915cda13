/*
 * Reads the GlobalRouting section of the loaded configuration into a GlobalRouting model and the
 * selected switch unit's ToolConfig fields. Host rows come first; where an image key is missing,
 * Multi or StaticHost rows are hashed again by native calls writing into the unit's pinned tables
 * and inserted into RoutingHostList in ascending index order. The interface, static, multicast,
 * unicast and network lists follow, each deriving a missing IsCheck by matching RoutingHostList
 * rows. With the multicast image key present, both images are rebuilt from checked entries after a
 * second reset; the unit's TTL, firewall and DontCare flags are stored last.
 */
using System;
using System.Linq;
using PeldaLor.Utilities;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static PeldaLor.Utilities.DataType;
using PeldaLor.Models;
using System.Windows;

namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM : ViewModelBase
    {

        /// <summary>
        /// Loads the GlobalRouting section of the saved configuration into globalRouting for the
        /// unit in ToolConfig.SelectedSwitchUnit (0 to 3). It returns TOOL_ERR_OK on success. It
        /// returns TOOL_ERR_CONFIG_LOAD when no configuration is loaded, when the section is
        /// absent, or when any step throws. Entries added before a throw stay in the lists, so a
        /// failed load can leave them partly filled.
        /// </summary>
        private unsafe Utilities.ErrorCode.ToolError loadJsonConfig(GlobalRouting globalRouting)
        {
            // ret starts as TOOL_ERR_OK and only ever changes to TOOL_ERR_CONFIG_LOAD, either in
            // the catch or in the two else branches at the end. The table reset below runs before
            // ConfigObj is checked. So even a call that fails because no configuration or no
            // GlobalRouting section is present leaves the selected unit with empty slot, collision
            // and route-host tables and zeroed counters. A caller cannot count on the previous
            // tables surviving a failed load.
            Utilities.ErrorCode.ToolError ret = Utilities.ErrorCode.ToolError.TOOL_ERR_OK;
            // name collects the collision message text. It is assigned only when an index call and
            // the network-table check after it both report code 23, and it is passed straight to
            // ShowMessage. No other path reads it, so its value between collisions does not
            // matter.
            string name;
            // A new ConfigHandler is made on each call and used once, to fetch the GlobalRouting
            // object. Every key read below comes from the object it returns, while the per-unit
            // results are written into ToolConfig fields chosen by SelectedSwitchUnit.
            ConfigHandler configHandler = new ConfigHandler();
            JObject obj = new JObject();

            // Each switch unit keeps its own set of hash tables, under the plain names for unit 0
            // and the _S1, _S2 and _S3 names for the others. They are replaced with empty arrays
            // here so that slot placement during this load starts from an empty table. Stale
            // occupancy would shift the slots handed out. A unit number outside 0 to 3 matches no
            // case, so nothing is reset.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    // colIdxTbl holds the two colliding indexes that the collision message prints.
                    // The 1024 x 12 slot table and the 1024 x 8 route-host table are filled in
                    // place by the native index calls further down.
                    ToolConfig.colIdxTbl = new ushort[2];
                    // A rectangular C# array is one zero-filled block in row-major order. The
                    // pointer to element [0, 0] that the native calls receive therefore spans 1024
                    // x 12 = 12288 bytes with the rows laid end to end; row 5, for example, starts
                    // at byte 60. Allocating a new array gives the native code a table with every
                    // slot at zero.
                    ToolConfig.slotTbl = new byte[1024, 12];
                    // This table is 1024 x 8 = 8192 contiguous bytes, so row 5 starts at byte 40.
                    // Only the multicast index call and the multicast rebuild receive it, so a
                    // load that rehashes no Multi entries leaves it all zero.
                    ToolConfig.rhAvailTbl = new byte[1024, 8];
                    // netRtNum is later passed as the out argument of the network-table call, so
                    // after a collision check it holds whatever that native call wrote. Zeroing it
                    // here means a unit that has no collision check during this load ends with 0,
                    // not with a value left over from an earlier load.
                    ToolConfig.netRtNum = 0;
                    ToolConfig.mcColEntryNum = 0;
                    break;
                // Units 1 to 3 repeat the same five resets on their suffixed fields. A table or
                // counter added for one unit has to be added in every case here, in the second
                // reset block before the image rebuild, and in each switch that pins the tables
                // for a native call.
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

            // ret_code is shared by every native call in this method and is never cleared between
            // entries, so each test on it sees the most recent call's result. With a unit number
            // outside 0 to 3 no native call runs at all, and the test then sees whatever value was
            // left from before, starting from this 0.
            int ret_code = 0;


            // Without a loaded configuration object there is nothing to read, and the call reports
            // a load error.
            if (ToolConfig.ConfigObj != null)
            {
                // GetGlobalConfig is asked for the section by its exact name. Every key read below
                // comes from the returned object; the rest of the configuration is not consulted
                // here, and the unit-specific results go into ToolConfig fields chosen by
                // SelectedSwitchUnit.
                obj = configHandler.GetGlobalConfig("GlobalRouting");
                // GetGlobalConfig returning null means the GlobalRouting section is absent. That
                // is treated as a load error, not as empty settings.
                if (obj != null)
                {
                    // One try covers the whole section, so the first value anywhere that fails to
                    // parse or convert abandons every later list. TTL, RoutingFirewall and
                    // DontCare are stored at the very end. A failure before that point therefore
                    // leaves those three unit flags as they were before the call, while
                    // RoutingEnable and the lists read earlier may already be updated.
                    try
                    {
                        // A missing RoutingEnable key means routing is off. The flag is stored
                        // both on the model and in the per-unit ToolConfig field.
                        JToken RoutingEnable = obj["RoutingEnable"];
                        // The explicit bool cast accepts a JSON boolean, a number (0 reads as
                        // false and any other number as true) or the text true or false in any
                        // letter case. A JSON null, or other text such as "yes", throws, and the
                        // catch turns that into a load error for the whole section.
                        if (RoutingEnable != null)
                        {
                            // The model and the unit field receive the same value. With a unit
                            // number outside 0 to 3 no case matches, so only the model is updated,
                            // and every per-unit routing-enable field in ToolConfig keeps its
                            // earlier value.
                            globalRouting.RoutingEnable = (bool)RoutingEnable;
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.Routingenb = (bool)RoutingEnable;
                                    break;
                                case 1:
                                    ToolConfig.Routingenb_S1 = (bool)RoutingEnable;
                                    break;
                                case 2:
                                    ToolConfig.Routingenb_S2 = (bool)RoutingEnable;
                                    break;
                                case 3:
                                    ToolConfig.Routingenb_S3 = (bool)RoutingEnable;
                                    break;
                            }
                        }
                        else
                        {
                            // Both places are set to false. When the new file omits the key, a
                            // routing-enable flag set by an earlier load of the same unit does not
                            // carry over into this one.
                            globalRouting.RoutingEnable = false;
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.Routingenb = false;
                                    break;
                                case 1:
                                    ToolConfig.Routingenb_S1 = false;
                                    break;
                                case 2:
                                    ToolConfig.Routingenb_S2 = false;
                                    break;
                                case 3:
                                    ToolConfig.Routingenb_S3 = false;
                                    break;
                            }
                        }

                        // A missing SelectedACLExtension key falls back to "Off". Further down,
                        // "Off" maps to 0 in the extension argument of the network-table call, and
                        // any other text maps to 1.
                        JToken SelectedACLExtension = obj["SelectedACLExtension"];
                        // For a JSON string, ToString gives the bare text without quotes. The
                        // later tests compare with "Off" exactly and case-sensitively. So a stored
                        // "off", or "Off" with a trailing space, counts as on and sends 1 as the
                        // extension argument of the network-table call.
                        if (SelectedACLExtension != null)
                            globalRouting.SelectedACLExtension = SelectedACLExtension.ToString();
                        else
                            globalRouting.SelectedACLExtension = "Off";

                        // IsVlanSource defaults to true when the key is absent, unlike the other
                        // flags here, which default to false.
                        JToken IsVlanSource = obj["IsVlanSource"];
                        // The cast follows the same token rules as RoutingEnable, so a JSON number
                        // or the text "false" is also accepted here, and a JSON null throws into
                        // the catch.
                        if (IsVlanSource != null) globalRouting.IsVlanSource = (bool)IsVlanSource;
                        else globalRouting.IsVlanSource = true;

                        // When downgrade_L2 is absent, the model keeps whatever value it already
                        // held.
                        JToken downgrade_L2 = obj["downgrade_L2"];
                        if (downgrade_L2 != null) globalRouting.downgrade_L2 = (bool)downgrade_L2;

                            JToken _SelectedACLExtension = obj["SelectedACLExtension"];
                        if (_SelectedACLExtension != null) globalRouting.SelectedACLExtension = _SelectedACLExtension.ToString();

                        // Both flags stay false when their image keys exist. Besides choosing
                        // between rehashing and keeping each host row, the multicast flag alone
                        // decides, after all lists are read, whether the two image lists are
                        // cleared and rebuilt from the checked multicast and unicast entries.
                        bool enable_RoutingMultiList_image = false;
                        bool enable_RoutingUniList_image = false;

                        // A missing RoutingMultiList_image key sets enable_RoutingMultiList_image.
                        // In that case Multi host entries are hashed again through the native call
                        // below, instead of being taken from the file as stored.
                        JToken RoutingMultiList_image_token = obj["RoutingMultiList_image"];

                        // Only presence is tested. A key holding JSON null still counts as
                        // present, because the JObject indexer returns a null-valued token rather
                        // than a C# null. Such a file takes the keep-as-stored path for Multi rows
                        // and later triggers the image rebuild.
                        if (RoutingMultiList_image_token == null)
                            enable_RoutingMultiList_image = true;

                        // The same rule holds for StaticHost entries and the RoutingUniList_image
                        // key.
                        JToken RoutingUniList_image_token = obj["RoutingUniList_image"];

                        // The token's contents are never read; only whether the key exists decides
                        // how StaticHost rows are treated. Unlike the multicast key, the presence
                        // of this key does not start the image rebuild on its own.
                        if (RoutingUniList_image_token == null)
                            enable_RoutingUniList_image = true;

                        // The host list is read first because the later lists derive IsCheck by
                        // searching RoutingHostList.
                        if (obj["RoutingHostList"] != null)
                        {
                            // A RoutingHostList value that is not a JSON array fails this
                            // conversion, and the catch ends the load before any host is read. A
                            // missing key skips the host list. Every later IsCheck search then
                            // sees only the rows RoutingHostList already held.
                            JArray RoutingHostArray = obj["RoutingHostList"].ToObject<JArray>();


                            // Entries are handled in file order, and the order matters. Each
                            // rehashed entry claims slots in the unit's tables, and later entries
                            // find those slots already taken. Moving two rows relative to each
                            // other in the file can therefore change the indexes they are given.
                            foreach (var host in RoutingHostArray.Children())
                            {

                                // A new entry is made for each element, so no field carries over
                                // from the row before. Any key missing from the element leaves the
                                // value the EntryRoutingHostVM constructor set.
                                EntryRoutingHostVM entry = new EntryRoutingHostVM();
                                // Each lookup below compares property names with ==, so keys are
                                // exact and case-sensitive. "ipType" or "IPType" would not be
                                // found, and the property would keep its constructor value. Each
                                // FirstOrDefault walks the properties again from the start, so the
                                // order of keys within an element does not matter.
                                var properties = host.Children<JProperty>();
                                // Enum.Parse matches member names case-sensitively and throws on
                                // an unknown name. It also accepts a numeric string such as "1"
                                // even when no IpTypeEnum member has that value, so a number
                                // stored here passes without error.
                                var myElement = properties.FirstOrDefault(x => x.Name == "IpType");
                                // Enum.Parse throws on a name that is not an IpTypeEnum member.
                                // The catch at the end then aborts the whole load.
                                if (myElement != null)
                                    entry.IpType = (IpTypeEnum)Enum.Parse(typeof(IpTypeEnum), myElement.Value.ToString());
                                // Type chooses the branch at the end of this loop body. "Multi"
                                // and "StaticHost" may be rehashed. Any other value, such as
                                // "Interface", "Static", "NetRoute" or "multi" in lower case, is
                                // appended to globalRouting.RoutingHostList unchanged. The later
                                // IsCheck searches compare against this same Type text, so its
                                // spelling decides which list a row can confirm.
                                var myElementType = properties.FirstOrDefault(x => x.Name == "Type");


                                if (myElementType != null)
                                    entry.Type = myElementType.Value.ToString();


                                // EgressIdx is read only for StaticHost entries and defaults to 0
                                // when absent. Other types keep the property's initial value.
                                if (entry.Type == "StaticHost")
                                {
                                    // Convert.ToUInt32 works on the token's value, so a JSON
                                    // number and a numeric string such as "3" both give 3. A
                                    // fractional number is rounded to the nearest integer with
                                    // ties going to even, so 2.5 gives 2. A negative or
                                    // non-numeric value throws and ends the load.
                                    var myElementEgress = properties.FirstOrDefault(x => x.Name == "EgressIdx");
                                    if (myElementEgress != null)
                                        entry.EgressIdx = Convert.ToUInt32(myElementEgress.Value);
                                    else
                                        entry.EgressIdx = 0;
                                }

                                // The port-care values matter only for NetRoute entries, which are
                                // later matched on them.
                                if (entry.Type == "NetRoute")
                                {
                                    // These values feed the NetRoute match in the network list,
                                    // which compares them with each entry's SPortCare and
                                    // DPortCare. For other row types the keys are never read, so
                                    // Spcare and Dpcare keep their constructor values even if the
                                    // file holds them.
                                    var myElementSpcare = properties.FirstOrDefault(x => x.Name == "SPortCare");
                                    if (myElementSpcare != null)
                                        entry.Spcare = Convert.ToUInt32(myElementSpcare.Value);

                                    var myElementDpcare = properties.FirstOrDefault(x => x.Name == "DPortCare");
                                    if (myElementDpcare != null)
                                        entry.Dpcare = Convert.ToUInt32(myElementDpcare.Value);
                                }


                                // Source and Destination are kept as the text found in the file.
                                // The rehash branches parse them again, as eight hex groups for
                                // IPv6 or four decimal octets for IPv4. The IsCheck searches
                                // compare them as text with the other lists' addresses.
                                var myElement1 = properties.FirstOrDefault(x => x.Name == "Source");
                                if (myElement1 != null)
                                    entry.Source = myElement1.Value.ToString();

                                var myElement2 = properties.FirstOrDefault(x => x.Name == "Destination");
                                if (myElement2 != null)
                                    entry.Destination = myElement2.Value.ToString();

                                // For a rehashed Multi row, this text is split on ':' and its
                                // first eight pieces are read as hex bytes. For Interface rows the
                                // same field is compared with an interface Index written in
                                // decimal, so a match there needs text such as "3".
                                var myElement3 = properties.FirstOrDefault(x => x.Name == "InterfaceIdx");
                                if (myElement3 != null)
                                    entry.InterfaceIdx = myElement3.Value.ToString();

                                // A port is held here as a full 32-bit value. It is cut to its low
                                // 16 bits only when it is handed to a native call, while the
                                // IsCheck comparisons use the full value.
                                var myElement4 = properties.FirstOrDefault(x => x.Name == "SPort");
                                if (myElement4 != null)
                                    entry.Sport = Convert.ToUInt32(myElement4.Value);

                                var myElement5 = properties.FirstOrDefault(x => x.Name == "DPort");
                                if (myElement5 != null)
                                    entry.Dport = Convert.ToUInt32(myElement5.Value);

                                // NextHop is what the static-route IsCheck search compares with
                                // each static entry's NextHopIp, after expanding the latter when
                                // it is IPv6. The host row's own NextHop is never expanded, so it
                                // has to be written already in the form the expansion produces.
                                var myElement6 = properties.FirstOrDefault(x => x.Name == "NextHop");
                                if (myElement6 != null)
                                    entry.NextHop = myElement6.Value.ToString();

                                // L2Index reaches the native unicast call as l2_idx cut to 16
                                // bits. The multicast rehash does not pass it, although it is
                                // copied onto the Multi row that is inserted.
                                var myElement7 = properties.FirstOrDefault(x => x.Name == "L2Index");
                                if (myElement7 != null)
                                    entry.L2Index = Convert.ToUInt32(myElement7.Value);


                                // RhTblGrp read here is replaced by the native result when a Multi
                                // row is rehashed. A rehashed StaticHost row is built with group
                                // 0, and a row kept as stored keeps this value.
                                var myElement8 = properties.FirstOrDefault(x => x.Name == "RhTblGrp");
                                if (myElement8 != null)
                                    entry.RhTblGrp = Convert.ToUInt32(myElement8.Value);

                                // HostTblIdx read here is replaced by the native result on every
                                // rehashed Multi or StaticHost row, so for those rows the saved
                                // index has no effect.
                                var myElement9 = properties.FirstOrDefault(x => x.Name == "HostTblIdx");
                                if (myElement9 != null)
                                    entry.HostTblIdx = Convert.ToUInt32(myElement9.Value);

                                // When an explicit Firewall key is absent, the flag is recovered
                                // from ConfigInfo. Bit 0x02 carries it for both StaticHost and
                                // Multi, which matches how config_info and config are built below.
                                var myElement10 = properties.FirstOrDefault(x => x.Name == "Firewall");
                                // An explicit Firewall key always takes precedence over the
                                // ConfigInfo bits. Convert.ToBoolean accepts the text true or
                                // false in any letter case and treats any nonzero number as true,
                                // so 2 gives true.
                                if (myElement10 != null)
                                    entry.Firewall = Convert.ToBoolean(myElement10.Value);
                                else
                                {
                                    // For types other than StaticHost and Multi, a missing
                                    // Firewall key leaves the constructor's value unchanged; no
                                    // ConfigInfo bit is checked for them.
                                    if (entry.Type == "StaticHost")
                                    {
                                        var myElement23 = properties.FirstOrDefault(x => x.Name == "ConfigInfo");
                                        if (myElement23 != null)
                                        {
                                            // ConfigInfo must convert to an unsigned 32-bit value.
                                            // A negative number or non-numeric text throws, and
                                            // the whole load stops there.
                                            uint conf_info = Convert.ToUInt32(myElement23.Value);
                                            // For example, ConfigInfo 0x10F gives 0x10F & 0x02 =
                                            // 0x02, so Firewall is true.
                                            uint confX_info = conf_info & 0x02;
                                            if (confX_info == 0x02)
                                                entry.Firewall = true;
                                            else
                                                entry.Firewall = false;
                                        }
                                        else
                                            entry.Firewall = false;
                                    }
                                    else if (entry.Type == "Multi")
                                    {
                                        // The Multi branch tests the same bit. For example, a
                                        // Multi ConfigInfo of 0x03 gives 0x03 & 0x02 = 0x02, so
                                        // Firewall is true, while 0x01 gives 0 and Firewall is
                                        // false.
                                        var myElement23 = properties.FirstOrDefault(x => x.Name == "ConfigInfo");
                                        if (myElement23 != null)
                                        {
                                            uint conf_info = Convert.ToUInt32(myElement23.Value);
                                            uint confX_info = conf_info & 0x02;
                                            if (confX_info == 0x02)
                                                entry.Firewall = true;
                                            else
                                                entry.Firewall = false;
                                        }
                                        else
                                            entry.Firewall = false;
                                    }
                                }

                                // When an explicit TTL key is absent, the TTL flag sits at
                                // different bits for the two types. StaticHost uses 0x100 in
                                // config_info and Multi uses 0x01 in config.
                                var myElement11 = properties.FirstOrDefault(x => x.Name == "TTL");
                                // An explicit TTL key always takes precedence over the ConfigInfo
                                // bits, as for Firewall, and it is converted by the same
                                // Convert.ToBoolean rules.
                                if (myElement11 != null)
                                    entry.TTL = Convert.ToBoolean(myElement11.Value);
                                else
                                {
                                    // Only StaticHost and Multi rows recover TTL from ConfigInfo.
                                    // Other types keep the constructor's value when the key is
                                    // absent.
                                    if (entry.Type == "StaticHost")
                                    {
                                        var myElement24 = properties.FirstOrDefault(x => x.Name == "ConfigInfo");
                                        if (myElement24 != null)
                                        {
                                            uint conf_info = Convert.ToUInt32(myElement24.Value);
                                            // For example, StaticHost ConfigInfo 0x10F has bit
                                            // 0x100 set, so TTL is true. For a Multi config of
                                            // 0x02, 0x02 & 0x01 = 0, so TTL is false.
                                            uint confX_info = conf_info & 0x100;
                                            if (confX_info == 0x100)
                                                entry.TTL = true;
                                            else
                                                entry.TTL = false;
                                        }
                                        else
                                            entry.TTL = false;
                                    }
                                    else if (entry.Type == "Multi")
                                    {
                                        var myElement24 = properties.FirstOrDefault(x => x.Name == "ConfigInfo");
                                        if (myElement24 != null)
                                        {
                                            uint conf_info = Convert.ToUInt32(myElement24.Value);
                                            // For example, a Multi ConfigInfo of 0x03 has bit 0
                                            // set, so TTL is true. The same number on a StaticHost
                                            // row gives false, because 0x03 & 0x100 = 0.
                                            uint confX_info = conf_info & 0x01;
                                            if (confX_info == 0x01)
                                                entry.TTL = true;
                                            else
                                                entry.TTL = false;
                                        }
                                        else
                                            entry.TTL = false;
                                    }
                                }

                                // Multi entries are hashed again only when the file had no
                                // multicast image. Otherwise the stored values are kept.
                                if (entry.Type == "Multi")
                                {
                                    if (enable_RoutingMultiList_image)
                                    {
                                        // A new native entry is built for each host row. Address
                                        // bytes, ports and the indexes written back by the
                                        // previous call therefore do not carry over into this one.
                                        rt_hwmc_tbl_s rt_api_entry = new rt_hwmc_tbl_s();
                                        // The family is decided by how Destination splits, not by
                                        // entry.IpType. An IpType that disagrees with the address
                                        // text has no effect on which bytes are built for this
                                        // rehash.
                                        var ip_type = "IPv4";
                                        byte data = 0x0;
                                        string[] strSplit1, strSplit2, s1, s2;
                                        // The split on ':' decides the family. Only exactly eight
                                        // groups count as IPv6, so a destination must be stored
                                        // fully expanded. A "::" form gives fewer pieces and is
                                        // then parsed as dotted IPv4.
                                        strSplit1 = entry.Destination.Split(':');
                                        strSplit2 = entry.Source.Split(':');
                                        // For example, "ff02:0000:0000:0000:0000:0000:0000:0001"
                                        // splits into 8 pieces and takes the IPv6 path. "ff02::1"
                                        // splits into only 3 pieces, goes to the decimal octet
                                        // parse, throws there, and ends the load.
                                        if (strSplit1.Length == 8)
                                            ip_type = "IPv6";

                                        // Both buffers are 16 bytes for either family, so the
                                        // native side always receives the same layout. For IPv4
                                        // only bytes 0 to 3 carry the address.
                                        rt_api_entry.mc_dip_addr = new byte[16];
                                        rt_api_entry.mc_sip_addr = new byte[16];

                                        switch (ip_type)
                                        {
                                            case "IPv4":
                                                //IPv4
                                                rt_api_entry.ip_ver = 4;
                                                // The IPv4 path needs four decimal octets. A missing
                                                // octet throws IndexOutOfRange, and a value over 255
                                                // throws OverflowException, either of which ends the
                                                // load.
                                                s1 = entry.Destination.Split('.');
                                                s2 = entry.Source.Split('.');
                                                rt_api_entry.mc_dip_addr[0] = Convert.ToByte(s1[0], 10);
                                                rt_api_entry.mc_dip_addr[1] = Convert.ToByte(s1[1], 10);
                                                rt_api_entry.mc_dip_addr[2] = Convert.ToByte(s1[2], 10);
                                                rt_api_entry.mc_dip_addr[3] = Convert.ToByte(s1[3], 10);

                                                // The source is parsed the same way and must also
                                                // have four octets. An IPv4 Multi row with an empty
                                                // or shorter Source throws here and ends the load.
                                                rt_api_entry.mc_sip_addr[0] = Convert.ToByte(s2[0], 10);
                                                rt_api_entry.mc_sip_addr[1] = Convert.ToByte(s2[1], 10);
                                                rt_api_entry.mc_sip_addr[2] = Convert.ToByte(s2[2], 10);
                                                rt_api_entry.mc_sip_addr[3] = Convert.ToByte(s2[3], 10);
                                                //累積byte  確保為0
                                                for (int i = 4; i < 16; i++)
                                                {
                                                    rt_api_entry.mc_dip_addr[i] = 0x0;
                                                    rt_api_entry.mc_dip_addr[i] = 0x0;
                                                    rt_api_entry.mc_sip_addr[i] = 0x0;
                                                    rt_api_entry.mc_sip_addr[i] = 0x0;
                                                }
                                                break;

                                            case "IPv6":
                                                // Each 16-bit group is written high byte first. For
                                                // example, group "fe80" gives 0xFE at index i*2 and
                                                // 0x80 at i*2+1, so the 16 bytes are in network
                                                // order.
                                                rt_api_entry.ip_ver = 6;
                                                // All eight groups are required in both addresses.
                                                // Each group is parsed as hex, so "ff02" and "FF02"
                                                // give the same two bytes.
                                                for (int i = 0; i < 8; i++)
                                                {
                                                    UInt16 ip_v6_seg_d = 0, ip_v6_seg_s = 0;

                                                    // Both Destination and Source are parsed as hex
                                                    // groups, so the Source must also have eight groups
                                                    // when the Destination does.
                                                    ip_v6_seg_d = Convert.ToUInt16(strSplit1[i], 16);
                                                    // A group longer than four hex digits, such as
                                                    // "12345", exceeds 0xFFFF and throws. The load then
                                                    // ends, as it does for a malformed IPv4 octet.
                                                    ip_v6_seg_s = Convert.ToUInt16(strSplit2[i], 16);

                                                    rt_api_entry.mc_dip_addr[i * 2] = (byte)(ip_v6_seg_d >> 8);
                                                    rt_api_entry.mc_dip_addr[i * 2 + 1] = (byte)(ip_v6_seg_d & 0x00FF);
                                                    rt_api_entry.mc_sip_addr[i * 2] = (byte)(ip_v6_seg_s >> 8);
                                                    rt_api_entry.mc_sip_addr[i * 2 + 1] = (byte)(ip_v6_seg_s & 0x00FF);
                                                }
                                                break;
                                        }

                                        // Ports are cut to 16 bits. For example, 65536 becomes 0.
                                        rt_api_entry.mc_dp = (ushort)entry.Dport;
                                        // For example, a source port of 70000 becomes 70000 -
                                        // 65536 = 4464, because the cast keeps only the low 16
                                        // bits. The row inserted below still stores the full 70000
                                        // taken from the entry.
                                        rt_api_entry.mc_sp = (ushort)entry.Sport;
                                        // A fresh entry is presented to the native lookup as valid
                                        // and not yet hit.
                                        rt_api_entry.hit = 0x00;
                                        rt_api_entry.valid = 0x01;
                                        // The multicast config byte uses bit 0 for TTL and bit 1
                                        // for firewall. For example, both set gives 0x03, and
                                        // firewall alone gives 0x02.
                                        data = (byte)(entry.TTL == true ? 0x1 : 0x0);
                                        data |= (byte)((entry.Firewall == true) ? 0x02 : 0x00);
                                        rt_api_entry.config = data;

                                        // Eight bytes are always sent, and the interface text is
                                        // their only source; the IPv4 or IPv6 choice has no effect
                                        // on them.
                                        rt_api_entry.next_hop_if = new byte[8];
                                        // InterfaceIdx must hold at least eight hex bytes
                                        // separated by ':', such as "01:00:00:00:00:00:00:00".
                                        // Fewer pieces throw.
                                        string[] split_idx = entry.InterfaceIdx.Split(':');
                                        for (int i = 0; i < 8; i++)
                                        {
                                            // Each piece is one hex byte, so "ff" gives 255 and
                                            // "100" throws because it is too large. Pieces after
                                            // the eighth are ignored, so
                                            // "01:02:03:04:05:06:07:08:09" sends only 01 to 08.
                                            byte port_idx = Convert.ToByte(split_idx[i], 16);
                                            rt_api_entry.next_hop_if[i] = port_idx;
                                        }
                                        // This assigns ip_ver again with the same 4 or 6 already
                                        // set in the switch above.
                                        rt_api_entry.ip_ver = Convert.ToByte(ip_type == "IPv4" ? 4 : 6);

                                        // The fixed blocks pin the unit's arrays so the native
                                        // routine can write into them by pointer. The pointers are
                                        // valid only inside these blocks.
                                        switch (ToolConfig.SelectedSwitchUnit)
                                        {
                                            // Only the selected unit's tables are pinned and
                                            // written. The other units' tables keep whatever they
                                            // held, so loading one unit does not change another's
                                            // slots.
                                            case 0:
                                                // Pinning stops the garbage collector from moving an
                                                // array while the native code holds its address.
                                                // colIdxTbl was given two elements at the top, so
                                                // taking the address of element 0 always succeeds.
                                                fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl[0])
                                                {
                                                    fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                                    {
                                                        fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl[0, 0])
                                                        {
                                                            // The native call fills hostTblIdx and rhTblGrp in
                                                            // rt_api_entry, and updates the slot, collision and
                                                            // route-host tables of this unit.
                                                            ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl, colIdxTbl, rhAvailTbl);
                                                        }
                                                    }
                                                }
                                                break;
                                            // Unit 1 pins its _S1 arrays in the same nesting order
                                            // and makes the same native call; only the arrays
                                            // differ from case 0. Units 2 and 3 follow the same
                                            // pattern.
                                            case 1:
                                                fixed (ushort* colIdxTbl_S1 = &ToolConfig.colIdxTbl_S1[0])
                                                {
                                                    fixed (byte* slotTbl_S1 = &ToolConfig.slotTbl_S1[0, 0])
                                                    {
                                                        fixed (byte* rhAvailTbl_S1 = &ToolConfig.rhAvailTbl_S1[0, 0])
                                                        {
                                                            ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl_S1, colIdxTbl_S1, rhAvailTbl_S1);
                                                        }
                                                    }
                                                }
                                                break;
                                            case 2:
                                                fixed (ushort* colIdxTbl_S2 = &ToolConfig.colIdxTbl_S2[0])
                                                {
                                                    fixed (byte* slotTbl_S2 = &ToolConfig.slotTbl_S2[0, 0])
                                                    {
                                                        fixed (byte* rhAvailTbl_S2 = &ToolConfig.rhAvailTbl_S2[0, 0])
                                                        {
                                                            ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl_S2, colIdxTbl_S2, rhAvailTbl_S2);
                                                        }
                                                    }
                                                }
                                                break;
                                            case 3:
                                                fixed (ushort* colIdxTbl_S3 = &ToolConfig.colIdxTbl_S3[0])
                                                {
                                                    fixed (byte* slotTbl_S3 = &ToolConfig.slotTbl_S3[0, 0])
                                                    {
                                                        fixed (byte* rhAvailTbl_S3 = &ToolConfig.rhAvailTbl_S3[0, 0])
                                                        {
                                                            ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl_S3, colIdxTbl_S3, rhAvailTbl_S3);
                                                        }
                                                    }
                                                }
                                                break;
                                        }


                                        // The native routines return negative error codes.
                                        // Negating lets the code compare against positive 23.
                                        ret_code *= -1;
                                        // Code 23 from the host-index call leads to a check of
                                        // whether the network table can still take the entry. The
                                        // ACL-extension setting selects the table layout for that
                                        // check.
                                        if (ret_code == 23)
                                        {
                                            // data is reused here as the extension flag: 0 when
                                            // SelectedACLExtension is "Off", and 1 otherwise.
                                            data = (byte)(globalRouting.SelectedACLExtension == "Off" ? 0 : 1);
                                            // The out argument lets the native code write the
                                            // unit's netRtNum field directly. data carries the 0
                                            // or 1 extension choice set just above.
                                            switch (ToolConfig.SelectedSwitchUnit)
                                            {
                                                case 0:
                                                    // Because the argument is out, whatever the native
                                                    // call writes replaces the field's reset value of 0
                                                    // on every collision check in this load. The field
                                                    // therefore ends with the value from the last such
                                                    // check.
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum, data);
                                                    break;
                                                case 1:
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S1, data);
                                                    break;
                                                case 2:
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S2, data);
                                                    break;
                                                case 3:
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S3, data);
                                                    break;
                                            }

                                            // The second result is negated the same way. Any value
                                            // other than 23, including 0, lets the entry go on to
                                            // be stored with the index the first call left.
                                            ret_code *= -1;
                                            // A second 23 means no room in either place. The two
                                            // indexes held in colIdxTbl are shown in hex. For
                                            // example, 0x1A and 0x2B print as "Collision happened
                                            // at Index 1A and Index 2B!".
                                            if (ret_code == 23)
                                            {
                                                // The text is built only after both native checks
                                                // returned 23. It uses the two indexes the index
                                                // call left in the unit's colIdxTbl.
                                                name = "Collision happened at Index ";
                                                switch (ToolConfig.SelectedSwitchUnit)
                                                {
                                                    case 0:
                                                        // X2 prints at least two uppercase hex digits, so 5
                                                        // prints as "05" and 0x3FF as "3FF". The indexes are
                                                        // never shown in decimal.
                                                        name = name + ToolConfig.colIdxTbl[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl[1].ToString("X2") + "!";
                                                        break;
                                                    case 1:
                                                        name = name + ToolConfig.colIdxTbl_S1[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S1[1].ToString("X2") + "!";
                                                        break;
                                                    case 2:
                                                        name = name + ToolConfig.colIdxTbl_S2[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S2[1].ToString("X2") + "!";
                                                        break;
                                                    case 3:
                                                        name = name + ToolConfig.colIdxTbl_S3[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S3[1].ToString("X2") + "!";
                                                        break;
                                                }

                                                // Because the break follows, the Multi path shows at
                                                // most one collision message per load. ret is not
                                                // changed, so the method can still return
                                                // TOOL_ERR_OK after this collision, and the
                                                // interface and later lists are still read.
                                                ShowMessage(name);
                                                // This break leaves the foreach over
                                                // RoutingHostList. Host entries after the colliding
                                                // one are not read, and neither this entry nor any
                                                // later one is added.
                                                break;
                                            }
                                        }

                                        // The native results are copied back onto the entry so the
                                        // stored row reflects the slot just computed.
                                        entry.HostTblIdx = rt_api_entry.hostTblIdx;
                                        // These copies also run when the network-table check found
                                        // room, that is, when its result was not 23. The entry
                                        // then keeps whatever hostTblIdx and rhTblGrp the index
                                        // call wrote and is inserted like any other row.
                                        entry.RhTblGrp = rt_api_entry.rhTblGrp;
                                        // ConfigInfo takes the config byte built before the call.
                                        // For example, TTL on and firewall off give 0x01.
                                        entry.ConfigInfo = rt_api_entry.config;

                                        // The following loop finds where to insert the entry so
                                        // that Multi rows in RoutingHostList stay in ascending
                                        // hash-index order.
                                        int InterIndex = -1;
                                        // Match_Yes records that a Multi row has been seen,
                                        // First_Match_Index where the first one sits, and
                                        // First_Match that some placed Multi row had a smaller
                                        // index. Together with InterIndex they choose where the
                                        // new row is inserted.
                                        int First_Match = 0, First_Match_Index = 0, Match_Yes = 0;

                                        // InterIndex ends one past the last Multi row whose
                                        // Hash_Index is below the new index, or one past any Multi
                                        // row with no Hash_Index. For example, with Multi rows at
                                        // positions 2 and 3 holding 5 and 9, a new index of 7
                                        // gives InterIndex 3.
                                        for (int i = 0; i < RoutingHostList.Count; i++)
                                        {
                                            // Rows of other types are skipped, so a StaticHost row
                                            // lying between Multi rows neither moves InterIndex
                                            // nor counts as a match.
                                            if (RoutingHostList[i].Type == "Multi")
                                            {
                                                if (Match_Yes == 0)
                                                {
                                                    // First_Match_Index is set once, at the first Multi
                                                    // row seen, and no later row changes it.
                                                    First_Match_Index = i;
                                                    Match_Yes = 1;
                                                    // An entry without a slot (0xFFFFFFFF) stops the
                                                    // scan at the first Multi row. Unplaced entries
                                                    // therefore go in front of the Multi block.
                                                    if (entry.HostTblIdx == 0xFFFFFFFF)
                                                        break;
                                                }
                                                // An unplaced Multi row (empty Hash_Index) moves
                                                // InterIndex but never sets First_Match. So when
                                                // every Multi row is unplaced, the step after the
                                                // loop resets InterIndex to the first Multi row's
                                                // position.
                                                if (RoutingHostList[i].Hash_Index != "")
                                                {
                                                    uint index_compare;
                                                    // Hash_Index must be a decimal string. Anything else
                                                    // throws and aborts the load.
                                                    index_compare = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);
                                                    // The test is strictly less than, so a new index
                                                    // equal to an existing one lands in front of that
                                                    // row. With Multi rows at positions 2 and 3 holding
                                                    // 5 and 7, a new 7 gives InterIndex 3, just ahead of
                                                    // the existing 7.
                                                    if (index_compare < entry.HostTblIdx)
                                                    {
                                                        InterIndex = i + 1;
                                                        First_Match = 1;
                                                    }
                                                }
                                                else
                                                    InterIndex = i + 1;
                                            }
                                        }
                                        // If no Multi row had a smaller index, the entry goes
                                        // before the first Multi row. If there are no Multi rows
                                        // at all, it goes at position 0.
                                        if (First_Match == 0)
                                        {
                                            // For example, with four rows and none of them Multi,
                                            // InterIndex becomes 0 and the entry goes first in the
                                            // whole list, ahead of rows of every other type.
                                            if (Match_Yes == 0)
                                                InterIndex = 0;
                                            else
                                                InterIndex = First_Match_Index;
                                        }
                                        // hostTblIdx 0xFFFFFFFF means no slot was assigned. The
                                        // visible hash-index column is then left empty instead of
                                        // showing 4294967295.
                                        if (rt_api_entry.hostTblIdx == 0xFFFFFFFF)
                                        {
                                            // The same row is added both to the on-screen host
                                            // list at the sorted position and to the multicast
                                            // image list in load order.
                                            RoutingHostList.Insert(InterIndex, new EntryRoutingHostVM("", "Multi", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, 0, entry.TTL, "", (ushort)rt_api_entry.config, rt_api_entry.hostTblIdx, rt_api_entry.rhTblGrp));
                                            // The image list is appended in load order, so unlike
                                            // RoutingHostList it is not sorted by index. Its first
                                            // row is simply the first Multi entry in the file that
                                            // was rehashed.
                                            RoutingMultiList_image.Add(new EntryRoutingHostVM("", "Multi", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, 0, entry.TTL, "", (ushort)rt_api_entry.config, rt_api_entry.hostTblIdx, rt_api_entry.rhTblGrp));
                                        }
                                        else
                                        {
                                            // The index is written as decimal text, for example 37
                                            // as "37". That is the form the ordering scan parses
                                            // back with base 10 when the next Multi entry is
                                            // placed.
                                            RoutingHostList.Insert(InterIndex, new EntryRoutingHostVM(rt_api_entry.hostTblIdx.ToString(), "Multi", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, 0, entry.TTL, "", (ushort)rt_api_entry.config, rt_api_entry.hostTblIdx, rt_api_entry.rhTblGrp));
                                            RoutingMultiList_image.Add(new EntryRoutingHostVM(rt_api_entry.hostTblIdx.ToString(), "Multi", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, entry.InterfaceIdx, entry.Firewall, 0, entry.TTL, "", (ushort)rt_api_entry.config, rt_api_entry.hostTblIdx, rt_api_entry.rhTblGrp));
                                        }
                                    }
                                    else
                                    {
                                        // When the image exists, the stored ConfigInfo and
                                        // Hash_Index are kept as saved. No native call is made,
                                        // and the entry is appended to globalRouting, not to
                                        // RoutingHostList.
                                        var myElementType1 = properties.FirstOrDefault(x => x.Name == "ConfigInfo");

                                        if (myElementType1 != null)
                                            entry.ConfigInfo = Convert.ToUInt32(myElementType1.Value);

                                        var myElementType2 = properties.FirstOrDefault(x => x.Name == "Hash_Index");

                                        if (myElementType2 != null)
                                            entry.Hash_Index = myElementType2.Value.ToString();

                                        // Kept rows are appended to the model's list in file
                                        // order, with no ordering scan and no native call. The
                                        // unit's tables therefore get no slots from these rows
                                        // during this pass.
                                        globalRouting.RoutingHostList.Add(entry);
                                    }
                                }
                                else if (entry.Type == "StaticHost")
                                {
                                    // StaticHost entries are hashed again only when the file had
                                    // no unicast image.
                                    if (enable_RoutingUniList_image)
                                    {
                                        // As for Multi, the address family comes from the colon
                                        // count of Destination, but bit 0 of config_info below
                                        // comes from IpType. The address bytes and that bit are
                                        // therefore set from different fields.
                                        var ip_type = "IPv4";

                                        // buff collects the 16-bit config_info value from IpType,
                                        // Firewall, EgressIdx and TTL before it is stored on the
                                        // native entry.
                                        ushort buff = 0;

                                        rt_static_host_tbl_s rt_api_entry = new rt_static_host_tbl_s();

                                        string[] strSplit1, strSplit2, s1, s2;
                                        // The split on ':' only counts groups. An IPv4 text gives
                                        // one piece and a fully expanded IPv6 text gives eight. A
                                        // compressed IPv6 text gives some other count and goes to
                                        // the IPv4 parse, which throws on it.
                                        strSplit1 = entry.Destination.Split(':');
                                        strSplit2 = entry.Source.Split(':');
                                        if (strSplit1.Length == 8)
                                            ip_type = "IPv6";

                                        // Both address buffers are 16 bytes for every family. IPv4
                                        // uses only the first four bytes.
                                        rt_api_entry.dip_addr = new byte[16];
                                        rt_api_entry.sip_addr = new byte[16];

                                        switch (ip_type)
                                        {
                                            case "IPv4":
                                                //IPv4 
                                                s1 = entry.Destination.Split('.');
                                                s2 = entry.Source.Split('.');
                                                rt_api_entry.dip_addr[0] = Convert.ToByte(s1[0], 10);
                                                rt_api_entry.dip_addr[1] = Convert.ToByte(s1[1], 10);
                                                rt_api_entry.dip_addr[2] = Convert.ToByte(s1[2], 10);
                                                rt_api_entry.dip_addr[3] = Convert.ToByte(s1[3], 10);

                                                rt_api_entry.sip_addr[0] = Convert.ToByte(s2[0], 10);
                                                rt_api_entry.sip_addr[1] = Convert.ToByte(s2[1], 10);
                                                rt_api_entry.sip_addr[2] = Convert.ToByte(s2[2], 10);
                                                rt_api_entry.sip_addr[3] = Convert.ToByte(s2[3], 10);
                                                //累積byte  確保為0
                                                for (int i = 4; i < 16; i++)
                                                {
                                                    rt_api_entry.dip_addr[i] = 0x0;
                                                    rt_api_entry.dip_addr[i] = 0x0;
                                                    rt_api_entry.dip_addr[i] = 0x0;
                                                    rt_api_entry.dip_addr[i] = 0x0;
                                                    rt_api_entry.sip_addr[i] = 0x0;
                                                    rt_api_entry.sip_addr[i] = 0x0;
                                                    rt_api_entry.sip_addr[i] = 0x0;
                                                    rt_api_entry.sip_addr[i] = 0x0;
                                                }

                                                break;
                                            case "IPv6":
                                                // Unlike the multicast struct, no ip_ver is set
                                                // here. Bit 0 of config_info, taken from IpType, is
                                                // what marks the entry as IPv6.
                                                for (int i = 0; i < 8; i++)
                                                {
                                                    UInt16 ip_v6_seg_d, ip_v6_seg_s;
                                                    // Each group goes high byte first, so "2001" as
                                                    // group 0 gives 0x20 in byte 0 and 0x01 in byte 1.
                                                    ip_v6_seg_d = Convert.ToUInt16(strSplit1[i], 16);
                                                    ip_v6_seg_s = Convert.ToUInt16(strSplit2[i], 16);

                                                    rt_api_entry.dip_addr[i * 2] = (byte)(ip_v6_seg_d >> 8);
                                                    rt_api_entry.dip_addr[i * 2 + 1] = (byte)(ip_v6_seg_d & 0x00FF);
                                                    rt_api_entry.sip_addr[i * 2] = (byte)(ip_v6_seg_s >> 8);
                                                    rt_api_entry.sip_addr[i * 2 + 1] = (byte)(ip_v6_seg_s & 0x00FF);
                                                }
                                                break;
                                        }
                                        rt_api_entry.dport = (ushort)entry.Dport;
                                        rt_api_entry.sport = (ushort)entry.Sport;
                                        // The L2 index is also cut to 16 bits, so 65537 reaches
                                        // the native call as 1, while the row inserted below keeps
                                        // 65537.
                                        rt_api_entry.l2_idx = (ushort)entry.L2Index;
                                        // The unicast config_info layout is: bit 0 for IPv6, bit 1
                                        // for firewall, EgressIdx shifted left by 2, and bit 8
                                        // (0x100) for TTL. For example, an IPv6 entry with
                                        // firewall on, egress 3 and TTL on gives 0x1 | 0x2 | 0xC |
                                        // 0x100 = 0x10F.
                                        buff = (ushort)((entry.IpType == IpTypeEnum.IPv4) ? 0x0 : 0x1);
                                        // Firewall and TTL here come from the entry itself, as
                                        // read from the file or recovered from ConfigInfo. The
                                        // image rebuild further down uses the unit's global flags
                                        // instead.
                                        if (entry.Firewall)
                                        {
                                            buff = (ushort)(buff | 0x2);
                                        }
                                        // EgressIdx values up to 63 stay within bits 2 to 7. For
                                        // larger values, the shifted bits reach bit 8 or beyond,
                                        // and the ushort cast drops anything past bit 15.
                                        buff = (ushort)(buff | (entry.EgressIdx << 2));
                                        if (entry.TTL)
                                        {
                                            buff = (ushort)(buff | 0x100);
                                        }

                                        // For example, IPv4 with firewall on, egress 2 and TTL off
                                        // gives 0x0 | 0x2 | 0x8 = 0x0A, and the same entry with
                                        // TTL on gives 0x10A.
                                        rt_api_entry.config_info = buff;

                                        switch (ToolConfig.SelectedSwitchUnit)
                                        {
                                            case 0:
                                                fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl[0])
                                                {
                                                    fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                                    {
                                                        // The unicast lookup takes only the slot and
                                                        // collision tables. Unlike the multicast call, it
                                                        // does not take the route-host table.
                                                        ret_code = privevio_rt_uc_host_entry_idx_get(ref rt_api_entry, slotTbl, colIdxTbl);
                                                    }
                                                }
                                                break;
                                            case 1:
                                                fixed (ushort* colIdxTbl_S1 = &ToolConfig.colIdxTbl_S1[0])
                                                {
                                                    fixed (byte* slotTbl_S1 = &ToolConfig.slotTbl_S1[0, 0])
                                                    {
                                                        ret_code = privevio_rt_uc_host_entry_idx_get(ref rt_api_entry, slotTbl_S1, colIdxTbl_S1);
                                                    }
                                                }
                                                break;
                                            case 2:
                                                fixed (ushort* colIdxTbl_S2 = &ToolConfig.colIdxTbl_S2[0])
                                                {
                                                    fixed (byte* slotTbl_S2 = &ToolConfig.slotTbl_S2[0, 0])
                                                    {
                                                        ret_code = privevio_rt_uc_host_entry_idx_get(ref rt_api_entry, slotTbl_S2, colIdxTbl_S2);
                                                    }
                                                }
                                                break;
                                            case 3:
                                                fixed (ushort* colIdxTbl_S3 = &ToolConfig.colIdxTbl_S3[0])
                                                {
                                                    fixed (byte* slotTbl_S3 = &ToolConfig.slotTbl_S3[0, 0])
                                                    {
                                                        ret_code = privevio_rt_uc_host_entry_idx_get(ref rt_api_entry, slotTbl_S3, colIdxTbl_S3);
                                                    }
                                                }
                                                break;
                                        }

                                        // A negated result of 23 starts the same two-step
                                        // collision check as on the Multi path. Any other value,
                                        // including 0, goes straight to storing the returned
                                        // index.
                                        ret_code *= -1;

                                        // The collision handling here mirrors the Multi path. On a
                                        // confirmed collision the message is shown and the break
                                        // ends the host loop.
                                        if (ret_code == 23)
                                        {
                                            byte use_acl = (byte)(globalRouting.SelectedACLExtension == "Off" ? 0 : 1);
                                            switch (ToolConfig.SelectedSwitchUnit)
                                            {
                                                case 0:
                                                    // The unit's netRtNum is overwritten through out on
                                                    // every collision check, so after the load it holds
                                                    // the value written by the last check.
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum, use_acl);
                                                    break;
                                                case 1:
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S1, use_acl);
                                                    break;
                                                case 2:
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S2, use_acl);
                                                    break;
                                                case 3:
                                                    ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S3, use_acl);
                                                    break;
                                            }

                                            ret_code *= -1;
                                            if (ret_code == 23)
                                            {
                                                name = "Collision happened at Index ";
                                                switch (ToolConfig.SelectedSwitchUnit)
                                                {
                                                    case 0:
                                                        name = name + ToolConfig.colIdxTbl[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl[1].ToString("X2") + "!";
                                                        break;
                                                    case 1:
                                                        name = name + ToolConfig.colIdxTbl_S1[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S1[1].ToString("X2") + "!";
                                                        break;
                                                    case 2:
                                                        name = name + ToolConfig.colIdxTbl_S2[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S2[1].ToString("X2") + "!";
                                                        break;
                                                    case 3:
                                                        name = name + ToolConfig.colIdxTbl_S3[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S3[1].ToString("X2") + "!";
                                                        break;
                                                }

                                                // The message appears before the break, and ret is
                                                // not changed. The load can therefore still return
                                                // TOOL_ERR_OK after this collision, and the later
                                                // lists are still read.
                                                ShowMessage(name);
                                                break;
                                            }
                                        }

                                        // For StaticHost entries, Hash_Index is set from the
                                        // computed slot here. For Multi entries it is left as it
                                        // was.
                                        entry.HostTblIdx = rt_api_entry.hostTblIdx;
                                        // For 0xFFFFFFFF this puts "4294967295" into the entry's
                                        // Hash_Index. The row inserted below is built with an
                                        // empty index text, so only the entry object holds that
                                        // string.
                                        entry.Hash_Index = rt_api_entry.hostTblIdx.ToString();
                                        // config_info is a 16-bit value and is widened into
                                        // ConfigInfo unchanged, so 0x10F stays 0x10F.
                                        entry.ConfigInfo = rt_api_entry.config_info;

                                        // This uses the same ordering rule as for Multi rows,
                                        // applied to the StaticHost block of RoutingHostList.
                                        int InterIndex = -1, First_Match = 0;
                                        // These four variables play the same roles as in the Multi
                                        // scan, now limited to StaticHost rows.
                                        int Match_Yes = 0, First_Match_Index = 0;

                                        for (int i = 0; i < RoutingHostList.Count; i++)
                                        {
                                            // Multi rows are skipped here, so the StaticHost block
                                            // is ordered independently of the Multi block and of
                                            // every other row type.
                                            if (RoutingHostList[i].Type == "StaticHost")
                                            {
                                                if (Match_Yes == 0)
                                                {
                                                    First_Match_Index = i;
                                                    Match_Yes = 1;
                                                    if (entry.HostTblIdx == 0xFFFFFFFF)
                                                        break;
                                                }
                                                if (RoutingHostList[i].Hash_Index != "")
                                                {

                                                    // A Hash_Index such as "0x1F" or "abc" throws here
                                                    // and ends the load. Only plain decimal text, the
                                                    // form written when rows are inserted, parses.
                                                    uint index_compare = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);
                                                    if (index_compare < entry.HostTblIdx)
                                                    {
                                                        InterIndex = i + 1;
                                                        First_Match = 1;
                                                    }
                                                }
                                                else
                                                    InterIndex = i + 1;
                                            }
                                        }

                                        // For example, with StaticHost rows at positions 4 and 5
                                        // holding 10 and 20, a new index 3 is smaller than both.
                                        // No match is found, and the entry goes in at position 4.
                                        if (First_Match == 0)
                                        {
                                            if (Match_Yes == 0)
                                                InterIndex = 0;
                                            else
                                                InterIndex = First_Match_Index;
                                        }

                                        // An index of 0xFFFFFFFF also stopped the scan at the
                                        // first StaticHost row. Such a row therefore goes in front
                                        // of the StaticHost block, or at position 0 when there is
                                        // no StaticHost row.
                                        if (rt_api_entry.hostTblIdx == 0xFFFFFFFF)
                                        {
                                            // StaticHost rows are built with an empty interface
                                            // string, firewall false and group 0. The firewall bit
                                            // remains only inside config_info.
                                            RoutingHostList.Insert(InterIndex, new EntryRoutingHostVM("", "StaticHost", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, "", false, entry.EgressIdx, entry.TTL, "", (ushort)rt_api_entry.config_info, rt_api_entry.hostTblIdx, 0));
                                            RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, "", false, entry.EgressIdx, entry.TTL, "", (ushort)rt_api_entry.config_info, rt_api_entry.hostTblIdx, 0));
                                        }
                                        else
                                        {
                                            // The displayed index text is the decimal hostTblIdx,
                                            // the same string stored in the entry's Hash_Index
                                            // just above.
                                            RoutingHostList.Insert(InterIndex, new EntryRoutingHostVM(rt_api_entry.hostTblIdx.ToString(), "StaticHost", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, "", false, entry.EgressIdx, entry.TTL, "", (ushort)rt_api_entry.config_info, rt_api_entry.hostTblIdx, 0));
                                            // The same values go to the unicast image in load
                                            // order. The image and RoutingHostList can therefore
                                            // list the same rows in different orders.
                                            RoutingUniList_image.Add(new EntryRoutingHostVM(rt_api_entry.hostTblIdx.ToString(), "StaticHost", entry.IpType, entry.Source, entry.Destination, entry.Sport, entry.Dport, 0, 0, entry.L2Index, "", false, entry.EgressIdx, entry.TTL, "", (ushort)rt_api_entry.config_info, rt_api_entry.hostTblIdx, 0));
                                        }
                                    }
                                    else
                                    {
                                        // Here the entry is used as read. ConfigInfo and
                                        // Hash_Index come from the file, and Firewall and TTL were
                                        // already set from explicit keys or from ConfigInfo bits.
                                        var myElementType1 = properties.FirstOrDefault(x => x.Name == "ConfigInfo");

                                        if (myElementType1 != null)
                                            entry.ConfigInfo = Convert.ToUInt32(myElementType1.Value);

                                        var myElementType2 = properties.FirstOrDefault(x => x.Name == "Hash_Index");

                                        if (myElementType2 != null)
                                            entry.Hash_Index = myElementType2.Value.ToString();

                                        // Kept StaticHost rows are appended to the model's list in
                                        // file order, without the ordering scan, so their position
                                        // follows the file rather than their index.
                                        globalRouting.RoutingHostList.Add(entry);
                                    }
                                }
                                else
                                    globalRouting.RoutingHostList.Add(entry);

                            }
                        }


                        // Each interface entry records its address, mask, MAC, port and an ID.
                        if (obj["RoutingInterfaceList"] != null)
                        {
                            // A value that is not a JSON array throws here and ends the load. A
                            // missing key skips the interface list without an error.
                            JArray RoutingInterfaceList = obj["RoutingInterfaceList"].ToObject<JArray>();

                            foreach (var host in RoutingInterfaceList.Children())
                            {

                                // Each element gives one new EntryRoutingInterfaceVM, and keys
                                // missing from it leave the constructor's values.
                                EntryRoutingInterfaceVM entry = new EntryRoutingInterfaceVM();
                                var properties = host.Children<JProperty>();
                                // IpType decides whether Ip is expanded before the IsCheck
                                // comparison. A name that is not an IpTypeEnum member throws.
                                var myElement = properties.FirstOrDefault(x => x.Name == "IpType");
                                if (myElement != null)
                                    entry.IpType = (IpTypeEnum)Enum.Parse(typeof(IpTypeEnum), myElement.Value.ToString());

                                // Index is later compared as decimal text with a host row's
                                // InterfaceIdx, so Index 3 matches "3" but not "03" or "0x3".
                                var myElement1 = properties.FirstOrDefault(x => x.Name == "Index");
                                if (myElement1 != null)
                                    entry.Index = Convert.ToUInt32(myElement1.Value);

                                var myElement2 = properties.FirstOrDefault(x => x.Name == "Ip");
                                if (myElement2 != null)
                                    entry.Ip = myElement2.Value.ToString();

                                var myElement3 = properties.FirstOrDefault(x => x.Name == "Mask");
                                if (myElement3 != null)
                                    entry.Mask = myElement3.Value.ToString();

                                // Mac and Port are only copied onto the entry; the IsCheck search
                                // does not compare them.
                                var myElement4 = properties.FirstOrDefault(x => x.Name == "Mac");
                                if (myElement4 != null)
                                    entry.Mac = myElement4.Value.ToString();

                                var myElement5 = properties.FirstOrDefault(x => x.Name == "Port");
                                if (myElement5 != null)
                                    entry.Port = Convert.ToUInt32(myElement5.Value);


                                // The ID is read from the first key present, in this order: VId,
                                // InterfaceID, ID. It falls back to 0 when none of them exists.
                                var myElement6 = properties.FirstOrDefault(x => x.Name == "VId");
                                // VId is tried first, so when a file holds both VId and ID, only
                                // VId is read and ID is ignored, even if the two values differ.
                                if (myElement6 != null)
                                    entry.ID = Convert.ToUInt32(myElement6.Value);
                                else
                                {
                                    var myElement7 = properties.FirstOrDefault(x => x.Name == "InterfaceID");
                                    if (myElement7 != null)
                                        entry.ID = Convert.ToUInt32(myElement7.Value);
                                    else
                                    {
                                        var myElement8 = properties.FirstOrDefault(x => x.Name == "ID");
                                        if (myElement8 != null)
                                            entry.ID = Convert.ToUInt32(myElement8.Value);
                                        else
                                            entry.ID = 0;
                                    }
                                }


                                // When IsCheck is not stored, it is derived. The entry counts as
                                // checked if RoutingHostList already holds an Interface row with
                                // the same "ip/mask" destination and an InterfaceIdx equal to this
                                // Index written in decimal.
                                var myElement9 = properties.FirstOrDefault(x => x.Name == "IsCheck");
                                // A stored IsCheck skips the search entirely, so it keeps the
                                // saved value even if no matching host row exists.
                                if (myElement9 != null)
                                    entry.IsCheck = Convert.ToBoolean(myElement9.Value);
                                else
                                {
                                    // ToArray takes a snapshot, so the search iterates a copy of
                                    // the list rather than the live collection.
                                    foreach (EntryRoutingHostVM hostdata in RoutingHostList.ToArray())
                                    {
                                        // The expansion is recomputed for every host row because
                                        // it sits inside the loop. Its result depends only on the
                                        // interface entry, so every row is compared with the same
                                        // text.
                                        if (entry.IpType == IpTypeEnum.IPv6)
                                        {
                                            string real_ipv6 = "";
                                            string[] strSplit1, strSplit2, strSplit3, strSplit4;
                                            strSplit1 = new string[] { "::" };
                                            strSplit2 = new string[] { ":" };
                                            // The IPv6 address is expanded around "::" so it can
                                            // be compared as text with host rows, which store
                                            // eight groups. For example, "2001:db8::1" splits into
                                            // one side of two groups and one side of one group.
                                            // Five "0000" groups go between them, giving
                                            // "2001:db8:0000:0000:0000:0000:0000:1".
                                            strSplit3 = entry.Ip.Split(strSplit1, StringSplitOptions.None);
                                            // Two pieces mean exactly one "::". Three or more
                                            // pieces, as in "1::2::3", pass neither this test nor
                                            // the one-piece test below, so real_ipv6 stays empty
                                            // and no host row can match.
                                            if (strSplit3.Length == 2)
                                            {
                                                // A bare "::" becomes eight "0000" groups.
                                                if ((strSplit3[0] == "") && (strSplit3[1] == ""))
                                                    real_ipv6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit3[0] == "") && (strSplit3[1] != ""))
                                                {
                                                    // After a leading "::", the rest is split on single
                                                    // colons to count the groups that follow. That count
                                                    // selects how many "0000" groups are put in front.
                                                    strSplit4 = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // A leading "::" fills the missing leading groups.
                                                            // For example, "::1" gives
                                                            // "0000:0000:0000:0000:0000:0000:0000:1".
                                                            real_ipv6 = "0000:0000:0000:0000:0000:0000:0000:" + strSplit4[0];
                                                            break;
                                                        case 2:
                                                            // For example, "::a:b" has two groups after the
                                                            // "::", so six "0000" groups go in front, giving
                                                            // "0000:0000:0000:0000:0000:0000:a:b".
                                                            real_ipv6 = "0000:0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1];
                                                            break;
                                                        case 3:
                                                            // For example, "::1:2:3" has three groups after the
                                                            // "::" and gets five leading "0000" groups.
                                                            real_ipv6 = "0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2];
                                                            break;
                                                        case 4:
                                                            // For example, "::1:2:3:4" has four groups after the
                                                            // "::" and gets four leading "0000" groups.
                                                            real_ipv6 = "0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3];
                                                            break;
                                                        case 5:
                                                            // Five groups after the "::" get three leading
                                                            // "0000" groups, which keeps the total at eight.
                                                            real_ipv6 = "0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4];
                                                            break;
                                                        case 6:
                                                            // Six groups after the "::" get two leading "0000"
                                                            // groups.
                                                            real_ipv6 = "0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5];
                                                            break;
                                                        case 7:
                                                            // Seven groups get one leading "0000". Eight or more
                                                            // groups after "::" match no case, so real_ipv6
                                                            // stays empty and the entry cannot match.
                                                            real_ipv6 = "0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit3[0] != "") && (strSplit3[1] == ""))
                                                {
                                                    // With a trailing "::", the groups in front of it
                                                    // are counted the same way, and the missing groups
                                                    // are added after them.
                                                    strSplit4 = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // A trailing "::" fills the missing trailing groups.
                                                            // For example, "fe80::" gives
                                                            // "fe80:0000:0000:0000:0000:0000:0000:0000".
                                                            real_ipv6 = strSplit4[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            // For example, "fe80:1::" keeps fe80 and 1 and adds
                                                            // six "0000" groups after them.
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            // For example, "1:2:3:4::" keeps four groups and
                                                            // adds four "0000" groups after them.
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            // Seven groups before the "::" get a single trailing
                                                            // "0000". Eight or more match no case and leave
                                                            // real_ipv6 empty.
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                // A "::" in the middle counts the groups on each
                                                // side and inserts 8 minus that total. For example,
                                                // with 3 groups before and 2 after, three "0000"
                                                // groups are inserted.
                                                if ((strSplit3[0] != "") && (strSplit3[1] != ""))
                                                {
                                                    // For a "::" in the middle, both sides are split on
                                                    // single colons, and their groups are kept as
                                                    // written.
                                                    string[] tmp_ipv6_first = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    // The zero count is 8 minus the groups on both
                                                    // sides. When the two sides already hold eight or
                                                    // more groups, this loop runs zero times. For
                                                    // example, 5 + 4 groups give a nine-group text,
                                                    // which cannot equal an eight-group host row.
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    // The last group gets no colon after it, so the
                                                    // built text has no trailing separator and can equal
                                                    // a stored eight-group form.
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    real_ipv6 = tmp_ipv6_third;
                                                }
                                            }
                                            // An address without "::" is compared exactly as
                                            // written. Groups such as "db8" and "0db8" do not
                                            // match each other, because the comparison is on text.
                                            if (strSplit3.Length == 1)
                                            {
                                                real_ipv6 = entry.Ip;
                                            }
                                            // The match is a plain string comparison. Letter case
                                            // and zero-padding of the groups must equal what the
                                            // host row stores.
                                            if ((hostdata.Type == "Interface") && (hostdata.Destination == real_ipv6 + "/" + entry.Mask) && (hostdata.InterfaceIdx == entry.Index.ToString()))
                                            {
                                                // The first matching host row is enough: the break
                                                // stops the search with IsCheck set to true.
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if ((hostdata.Type == "Interface") && (hostdata.Destination == entry.Ip + "/" + entry.Mask) && (hostdata.InterfaceIdx == entry.Index.ToString()))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // The entry is added whether or not a match was found. Without a
                                // match and without a stored value, IsCheck keeps its constructor
                                // value.
                                globalRouting.RoutingInterfaceList.Add(entry);
                            }
                        }

                        // A static-route entry holds a prefix, a mask and a next-hop address.
                        if (obj["RoutingStaticList"] != null)
                        {
                            // A value that is not a JSON array throws here and ends the load; a
                            // missing key skips the static list without an error.
                            JArray RoutingStaticList = obj["RoutingStaticList"].ToObject<JArray>();

                            foreach (var host in RoutingStaticList.Children())
                            {

                                EntryRoutingStaticVM entry = new EntryRoutingStaticVM();
                                var properties = host.Children<JProperty>();
                                // Index is only copied onto the entry. Unlike the interface case,
                                // the static IsCheck search does not compare it.
                                var myElement = properties.FirstOrDefault(x => x.Name == "Index");
                                if (myElement != null)
                                    entry.Index = Convert.ToUInt32(myElement.Value);


                                // IpType decides whether Ip and NextHopIp are expanded before the
                                // comparison; an unknown name throws.
                                var myElement1 = properties.FirstOrDefault(x => x.Name == "IpType");
                                if (myElement1 != null)
                                    entry.IpType = (IpTypeEnum)Enum.Parse(typeof(IpTypeEnum), myElement1.Value.ToString());

                                // Mask is appended to the expanded or unexpanded Ip with "/",
                                // forming the text compared with each host row's Destination.
                                var myElement2 = properties.FirstOrDefault(x => x.Name == "Mask");
                                if (myElement2 != null)
                                    entry.Mask = myElement2.Value.ToString();

                                var myElement3 = properties.FirstOrDefault(x => x.Name == "Ip");
                                if (myElement3 != null)
                                    entry.Ip = myElement3.Value.ToString();

                                // NextHopIp is compared with a host row's NextHop. For IPv6 it is
                                // expanded first, by the same rules as Ip.
                                var myElement4 = properties.FirstOrDefault(x => x.Name == "NextHopIp");
                                if (myElement4 != null)
                                    entry.NextHopIp = myElement4.Value.ToString();


                                // A stored IsCheck value is taken as it is, and no host search
                                // runs for this entry.
                                var myElementType = properties.FirstOrDefault(x => x.Name == "IsCheck");
                                if (myElementType != null)
                                    entry.IsCheck = Convert.ToBoolean(myElementType.Value);
                                else
                                {
                                    // A static route is checked when a "Static" host row has the
                                    // same "ip/mask" destination and the same next hop. For IPv6,
                                    // both addresses are expanded first.
                                    foreach (EntryRoutingHostVM hostdata in RoutingHostList.ToArray())
                                    {
                                        // Both expansions are recomputed for each host row; their
                                        // results depend only on this static entry.
                                        if (entry.IpType == IpTypeEnum.IPv6)
                                        {
                                            string real_ipv6 = "";
                                            string nexthop_ipv6 = "";
                                            string[] strSplit1, strSplit2, strSplit3, strSplit4;
                                            string[] strSplit5, strSplit6;
                                            strSplit1 = new string[] { "::" };
                                            strSplit2 = new string[] { ":" };
                                            // Ip is split on "::" first. One piece means no
                                            // compression, two pieces mean exactly one "::", and
                                            // more pieces leave real_ipv6 empty.
                                            strSplit3 = entry.Ip.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit3.Length == 2)
                                            {
                                                if ((strSplit3[0] == "") && (strSplit3[1] == ""))
                                                    real_ipv6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit3[0] == "") && (strSplit3[1] != ""))
                                                {
                                                    strSplit4 = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, "::a" becomes
                                                            // "0000:0000:0000:0000:0000:0000:0000:a".
                                                            real_ipv6 = "0000:0000:0000:0000:0000:0000:0000:" + strSplit4[0];
                                                            break;
                                                        case 2:
                                                            real_ipv6 = "0000:0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1];
                                                            break;
                                                        case 3:
                                                            // For example, "::a:b:c" becomes five "0000" groups
                                                            // followed by a, b and c.
                                                            real_ipv6 = "0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2];
                                                            break;
                                                        case 4:
                                                            real_ipv6 = "0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3];
                                                            break;
                                                        case 5:
                                                            // Five groups after the "::" get three leading
                                                            // "0000" groups.
                                                            real_ipv6 = "0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4];
                                                            break;
                                                        case 6:
                                                            real_ipv6 = "0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5];
                                                            break;
                                                        case 7:
                                                            real_ipv6 = "0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit3[0] != "") && (strSplit3[1] == ""))
                                                {
                                                    strSplit4 = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, "2001::" becomes 2001 followed by
                                                            // seven "0000" groups.
                                                            real_ipv6 = strSplit4[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            // Four groups before the "::" get four trailing
                                                            // "0000" groups.
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit3[0] != "") && (strSplit3[1] != ""))
                                                {
                                                    // For example, "2001::5:6" has one group before and
                                                    // two after, so five "0000" groups go between,
                                                    // giving "2001:0000:0000:0000:0000:0000:5:6".
                                                    string[] tmp_ipv6_first = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    real_ipv6 = tmp_ipv6_third;
                                                }
                                            }
                                            // An Ip with no "::" is used exactly as written, so a
                                            // partly padded form must match the host row text
                                            // character for character.
                                            if (strSplit3.Length == 1)
                                            {
                                                real_ipv6 = entry.Ip;
                                            }

                                            // The next hop is expanded by the same "::" rules, so
                                            // that a compressed next hop can still equal an
                                            // expanded one.
                                            strSplit5 = entry.NextHopIp.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit5.Length == 2)
                                            {
                                                if ((strSplit5[0] == "") && (strSplit5[1] == ""))
                                                    nexthop_ipv6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit5[0] == "") && (strSplit5[1] != ""))
                                                {
                                                    // For example, a next hop of "::fe" expands to seven
                                                    // "0000" groups followed by "fe".
                                                    strSplit6 = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            nexthop_ipv6 = "0000:0000:0000:0000:0000:0000:0000:" + strSplit6[0];
                                                            break;
                                                        case 2:
                                                            nexthop_ipv6 = "0000:0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1];
                                                            break;
                                                        case 3:
                                                            nexthop_ipv6 = "0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2];
                                                            break;
                                                        case 4:
                                                            nexthop_ipv6 = "0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3];
                                                            break;
                                                        case 5:
                                                            nexthop_ipv6 = "0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4];
                                                            break;
                                                        case 6:
                                                            nexthop_ipv6 = "0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5];
                                                            break;
                                                        case 7:
                                                            nexthop_ipv6 = "0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit5[0] != "") && (strSplit5[1] == ""))
                                                {
                                                    // For example, a next hop of "fe80:1::" expands to
                                                    // fe80, 1 and six "0000" groups.
                                                    strSplit6 = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            nexthop_ipv6 = strSplit6[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            nexthop_ipv6 = strSplit6[0] + ":" + strSplit6[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            nexthop_ipv6 = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            nexthop_ipv6 = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            nexthop_ipv6 = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            nexthop_ipv6 = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            nexthop_ipv6 = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit5[0] != "") && (strSplit5[1] != ""))
                                                {
                                                    // For example, a next hop of "fe80::1:2" has one
                                                    // group before and two after, giving five "0000"
                                                    // groups between them.
                                                    string[] tmp_ipv6_first = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    nexthop_ipv6 = tmp_ipv6_third;
                                                }
                                            }
                                            if (strSplit5.Length == 1)
                                            {
                                                nexthop_ipv6 = entry.NextHopIp;
                                            }

                                            // The host row's Type must be exactly "Static"; a
                                            // "StaticHost" row never passes this test, whatever
                                            // its addresses are.
                                            if ((hostdata.Type == "Static") && (hostdata.Destination == real_ipv6 + "/" + entry.Mask) && (hostdata.NextHop == nexthop_ipv6))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if ((hostdata.Type == "Static") && (hostdata.Destination == entry.Ip + "/" + entry.Mask) && (hostdata.NextHop == entry.NextHopIp))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }

                                    }
                                }

                                // Every static entry is added, matched or not; static routes take
                                // no part in the image rebuild.
                                globalRouting.RoutingStaticList.Add(entry);
                            }

                        }

                        // A multicast entry is identified by source, destination and both ports.
                        // InterfaceList holds its outgoing interface bytes.
                        if (obj["RoutingMultiList"] != null)
                        {
                            // A RoutingMultiList value that is not an array throws here. A missing
                            // key adds no multicast entries, and the rebuild below then walks only
                            // what RoutingMultiList already held.
                            JArray RoutingMultiList = obj["RoutingMultiList"].ToObject<JArray>();

                            foreach (var host in RoutingMultiList.Children())
                            {

                                EntryRoutingMultiVM entry = new EntryRoutingMultiVM();
                                var properties = host.Children<JProperty>();
                                // Index is only stored on the entry; the multicast match below
                                // does not use it.
                                var myElement = properties.FirstOrDefault(x => x.Name == "Index");
                                if (myElement != null)
                                    entry.Index = Convert.ToUInt32(myElement.Value);

                                // IpType decides whether Dip and Sip are expanded for the match,
                                // and in the rebuild it decides the address family.
                                var myElement1 = properties.FirstOrDefault(x => x.Name == "IpType");
                                if (myElement1 != null)
                                    entry.IpType = (IpTypeEnum)Enum.Parse(typeof(IpTypeEnum), myElement1.Value.ToString());

                                // Sip and Dip stay as text. For IPv6 they are expanded for the
                                // IsCheck match and expanded again in the rebuild.
                                var myElement2 = properties.FirstOrDefault(x => x.Name == "Sip");
                                if (myElement2 != null)
                                    entry.Sip = myElement2.Value.ToString();

                                var myElement3 = properties.FirstOrDefault(x => x.Name == "Dip");
                                if (myElement3 != null)
                                    entry.Dip = myElement3.Value.ToString();

                                // Ports are compared as full 32-bit values with the host row's
                                // ports, so 80 matches only 80. The cut to 16 bits happens only in
                                // native calls.
                                var myElement4 = properties.FirstOrDefault(x => x.Name == "SPort");
                                if (myElement4 != null)
                                    entry.Sport = Convert.ToUInt32(myElement4.Value);

                                var myElement5 = properties.FirstOrDefault(x => x.Name == "DPort");
                                if (myElement5 != null)
                                    entry.Dport = Convert.ToUInt32(myElement5.Value);

                                // InterfaceList becomes the interface text of the rebuilt image
                                // row, and it must then hold at least eight colon-separated hex
                                // bytes.
                                var myElement6 = properties.FirstOrDefault(x => x.Name == "InterfaceList");
                                if (myElement6 != null)
                                    entry.InterfaceList = myElement6.Value.ToString();

                                // McFirewall and McTTL are set only when their keys exist;
                                // otherwise the constructor's values stay.
                                var myElement7 = properties.FirstOrDefault(x => x.Name == "Firewall");
                                if (myElement7 != null)
                                    entry.McFirewall = Convert.ToBoolean(myElement7.Value);

                                var myElement8 = properties.FirstOrDefault(x => x.Name == "TTL");
                                if (myElement8 != null)
                                    entry.McTTL = Convert.ToBoolean(myElement8.Value);

                                // A stored IsCheck skips the search, and it alone decides whether
                                // the rebuild includes this entry.
                                var myElement9 = properties.FirstOrDefault(x => x.Name == "IsCheck");
                                if (myElement9 != null)
                                    entry.IsCheck = Convert.ToBoolean(myElement9.Value);
                                else
                                {
                                    // A multicast entry is checked when a Multi host row matches
                                    // its destination, source, destination port and source port.
                                    // Unlike the interface and static cases, the destination
                                    // carries no "/mask".
                                    foreach (EntryRoutingHostVM hostdata in RoutingHostList.ToArray())
                                    {
                                        // Dip and Sip are expanded on every pass over the host
                                        // rows, with results that depend only on this entry.
                                        if (entry.IpType == IpTypeEnum.IPv6)
                                        {
                                            string real_ipv6 = "";
                                            string real_ipv6_sip = "";
                                            string[] strSplit1, strSplit2, strSplit3, strSplit4;
                                            string[] strSplit5, strSplit6;
                                            strSplit1 = new string[] { "::" };
                                            strSplit2 = new string[] { ":" };
                                            // The destination is expanded first. A Dip with two or
                                            // more "::" leaves real_ipv6 empty and cannot match.
                                            strSplit3 = entry.Dip.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit3.Length == 2)
                                            {
                                                if ((strSplit3[0] == "") && (strSplit3[1] == ""))
                                                    real_ipv6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit3[0] == "") && (strSplit3[1] != ""))
                                                {
                                                    strSplit4 = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, a Dip of "::5" becomes seven "0000"
                                                            // groups followed by "5".
                                                            real_ipv6 = "0000:0000:0000:0000:0000:0000:0000:" + strSplit4[0];
                                                            break;
                                                        case 2:
                                                            real_ipv6 = "0000:0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1];
                                                            break;
                                                        case 3:
                                                            // Three groups after the "::" get five leading
                                                            // "0000" groups.
                                                            real_ipv6 = "0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2];
                                                            break;
                                                        case 4:
                                                            real_ipv6 = "0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3];
                                                            break;
                                                        case 5:
                                                            real_ipv6 = "0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4];
                                                            break;
                                                        case 6:
                                                            real_ipv6 = "0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5];
                                                            break;
                                                        case 7:
                                                            real_ipv6 = "0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit3[0] != "") && (strSplit3[1] == ""))
                                                {
                                                    strSplit4 = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, "ff02::" becomes ff02 followed by
                                                            // seven "0000" groups.
                                                            real_ipv6 = strSplit4[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            // Three groups before the "::" get five trailing
                                                            // "0000" groups.
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            real_ipv6 = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit3[0] != "") && (strSplit3[1] != ""))
                                                {
                                                    // For example, "ff02::1:3" has one group before and
                                                    // two after, so five "0000" groups go between.
                                                    string[] tmp_ipv6_first = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    real_ipv6 = tmp_ipv6_third;
                                                }
                                            }
                                            if (strSplit3.Length == 1)
                                            {
                                                real_ipv6 = entry.Dip;
                                            }


                                            // The source is expanded by the same rules into
                                            // real_ipv6_sip, kept separate from the destination so
                                            // both can be compared.
                                            strSplit5 = entry.Sip.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit5.Length == 2)
                                            {
                                                if ((strSplit5[0] == "") && (strSplit5[1] == ""))
                                                    real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit5[0] == "") && (strSplit5[1] != ""))
                                                {
                                                    strSplit6 = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            // For example, a Sip of "::7" becomes seven "0000"
                                                            // groups followed by "7".
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit6[0];
                                                            break;
                                                        case 2:
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1];
                                                            break;
                                                        case 3:
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2];
                                                            break;
                                                        case 4:
                                                            real_ipv6_sip = "0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3];
                                                            break;
                                                        case 5:
                                                            real_ipv6_sip = "0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4];
                                                            break;
                                                        case 6:
                                                            real_ipv6_sip = "0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5];
                                                            break;
                                                        case 7:
                                                            real_ipv6_sip = "0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit5[0] != "") && (strSplit5[1] == ""))
                                                {
                                                    strSplit6 = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            // For example, a Sip of "fe80::" becomes fe80
                                                            // followed by seven "0000" groups.
                                                            real_ipv6_sip = strSplit6[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit5[0] != "") && (strSplit5[1] != ""))
                                                {
                                                    string[] tmp_ipv6_first = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    // For example, a Sip of "fe80::1" gives fe80, six
                                                    // "0000" groups and 1.
                                                    real_ipv6_sip = tmp_ipv6_third;
                                                }
                                            }
                                            if (strSplit5.Length == 1)
                                            {
                                                real_ipv6_sip = entry.Sip;
                                            }

                                            // For IPv6, both addresses are compared in expanded
                                            // form.
                                            if ((hostdata.Type == "Multi") && (hostdata.Destination == real_ipv6) && (hostdata.Source == real_ipv6_sip) &&
                                                (hostdata.Dport == entry.Dport) && (hostdata.Sport == entry.Sport))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }

                                        }
                                        else
                                        {
                                            if ((hostdata.Type == "Multi") && (hostdata.Destination == entry.Dip) && (hostdata.Source == entry.Sip) &&
                                                (hostdata.Dport == entry.Dport) && (hostdata.Sport == entry.Sport))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }
                                    }
                                }


                                // The entry is added whether matched or not; only its IsCheck
                                // decides whether the rebuild hashes it.
                                globalRouting.RoutingMultiList.Add(entry);
                            }
                        }

                        // A special-unicast entry carries ports, an L2 index, an egress index and
                        // its own firewall and TTL flags.
                        if (obj["RoutingUniList"] != null)
                        {

                            // A RoutingUniList value that is not an array throws here; a missing
                            // key adds no unicast entries.
                            JArray RoutingUniList = obj["RoutingUniList"].ToObject<JArray>();

                            foreach (var host in RoutingUniList.Children())
                            {

                                EntrySpecialUnicastVM entry = new EntrySpecialUnicastVM();
                                var properties = host.Children<JProperty>();
                                // Index is only stored; it plays no part in the match or in the
                                // rebuild.
                                var myElement = properties.FirstOrDefault(x => x.Name == "Index");
                                if (myElement != null)
                                    entry.Index = Convert.ToUInt32(myElement.Value);


                                var myElement1 = properties.FirstOrDefault(x => x.Name == "IpType");
                                if (myElement1 != null)
                                    entry.IpType = (IpTypeEnum)Enum.Parse(typeof(IpTypeEnum), myElement1.Value.ToString());

                                // Sip is used in the match and, when the global firewall flag is
                                // on, in the rebuilt image row. With the flag off, the rebuild
                                // puts zeros in its place.
                                var myElement2 = properties.FirstOrDefault(x => x.Name == "Sip");
                                if (myElement2 != null)
                                    entry.Sip = myElement2.Value.ToString();

                                var myElement3 = properties.FirstOrDefault(x => x.Name == "Dip");
                                if (myElement3 != null)
                                    entry.Dip = myElement3.Value.ToString();

                                var myElement4 = properties.FirstOrDefault(x => x.Name == "SPort");
                                if (myElement4 != null)
                                    entry.Sport = Convert.ToUInt32(myElement4.Value);

                                var myElement5 = properties.FirstOrDefault(x => x.Name == "DPort");
                                if (myElement5 != null)
                                    entry.Dport = Convert.ToUInt32(myElement5.Value);

                                // L2Index reaches the rebuilt native entry as l2_idx cut to 16
                                // bits, and it is copied in full onto the image row.
                                var myElement6 = properties.FirstOrDefault(x => x.Name == "L2Index");
                                if (myElement6 != null)
                                    entry.L2Index = Convert.ToUInt32(myElement6.Value);


                                // UcFirewall is copied onto rebuilt image rows only when the
                                // global firewall flag is on. The firewall bit in config_info
                                // comes from the global flag in both cases.
                                var myElement7 = properties.FirstOrDefault(x => x.Name == "Firewall");
                                if (myElement7 != null)
                                    entry.UcFirewall = Convert.ToBoolean(myElement7.Value);

                                // EgressIdx is shifted left by 2 into config_info during the
                                // rebuild, and it is also copied onto the image row.
                                var myElement8 = properties.FirstOrDefault(x => x.Name == "EgressIdx");
                                if (myElement8 != null)
                                    entry.EgressIdx = Convert.ToUInt32(myElement8.Value);

                                // UcTTL is copied onto rebuilt image rows, while the TTL bit in
                                // their config_info comes from the global flag.
                                var myElement9 = properties.FirstOrDefault(x => x.Name == "TTL");
                                if (myElement9 != null)
                                    entry.UcTTL = Convert.ToBoolean(myElement9.Value);


                                var myElement10 = properties.FirstOrDefault(x => x.Name == "IsCheck");
                                if (myElement10 != null)
                                    entry.IsCheck = Convert.ToBoolean(myElement10.Value);
                                else
                                {
                                    // For unicast, the host table is searched after both addresses
                                    // have been expanded, so the match works even when the
                                    // addresses were saved compressed.
                                    if (entry.IpType == IpTypeEnum.IPv6)
                                    {
                                        string real_ipv6_dip = "";
                                        string real_ipv6_sip = "";
                                        string sip_ipv6 = "";
                                        string[] strSplit1, strSplit2, strSplit3, strSplit4;
                                        string[] strSplit5, strSplit6;
                                        strSplit1 = new string[] { "::" };
                                        strSplit2 = new string[] { ":" };
                                        // Unlike the other lists, the unicast expansion runs once
                                        // per entry, before the host search, not once per host
                                        // row.
                                        strSplit3 = entry.Dip.Split(strSplit1, StringSplitOptions.None);
                                        if (strSplit3.Length == 2)
                                        {
                                            if ((strSplit3[0] == "") && (strSplit3[1] == ""))
                                                real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                            else if ((strSplit3[0] == "") && (strSplit3[1] != ""))
                                            {
                                                strSplit4 = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                switch (strSplit4.Length)
                                                {
                                                    case 1:
                                                        // For example, a Dip of "::10" becomes seven "0000"
                                                        // groups followed by "10".
                                                        real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit4[0];
                                                        break;
                                                    case 2:
                                                        // For example, "::a:1" becomes six "0000" groups,
                                                        // then a and 1.
                                                        real_ipv6_dip = "0000:0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1];
                                                        break;
                                                    case 3:
                                                        real_ipv6_dip = "0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2];
                                                        break;
                                                    case 4:
                                                        real_ipv6_dip = "0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3];
                                                        break;
                                                    case 5:
                                                        real_ipv6_dip = "0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4];
                                                        break;
                                                    case 6:
                                                        real_ipv6_dip = "0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5];
                                                        break;
                                                    case 7:
                                                        real_ipv6_dip = "0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6];
                                                        break;
                                                }
                                            }
                                            else if ((strSplit3[0] != "") && (strSplit3[1] == ""))
                                            {
                                                strSplit4 = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                switch (strSplit4.Length)
                                                {
                                                    case 1:
                                                        // For example, "fd00::" becomes fd00 followed by
                                                        // seven "0000" groups.
                                                        real_ipv6_dip = strSplit4[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                        break;
                                                    case 2:
                                                        real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":0000:0000:0000:0000:0000:0000";
                                                        break;
                                                    case 3:
                                                        real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":0000:0000:0000:0000:0000";
                                                        break;
                                                    case 4:
                                                        real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":0000:0000:0000:0000";
                                                        break;
                                                    case 5:
                                                        real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":0000:0000:0000";
                                                        break;
                                                    case 6:
                                                        real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":0000:0000";
                                                        break;
                                                    case 7:
                                                        real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6] + ":0000";
                                                        break;
                                                }
                                            }

                                            if ((strSplit3[0] != "") && (strSplit3[1] != ""))
                                            {
                                                // For example, "fd00:1::2" has two groups before and
                                                // one after, so five "0000" groups go between.
                                                string[] tmp_ipv6_first = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                string[] tmp_ipv6_secon = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                string tmp_ipv6_third = "";
                                                for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                {
                                                    tmp_ipv6_third += tmp_ipv6_first[i];
                                                    tmp_ipv6_third += ":";
                                                }
                                                for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                {
                                                    tmp_ipv6_third += "0000";
                                                    tmp_ipv6_third += ":";
                                                }
                                                for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                {
                                                    tmp_ipv6_third += tmp_ipv6_secon[i];
                                                    if (i < (tmp_ipv6_secon.Length - 1))
                                                        tmp_ipv6_third += ":";
                                                }
                                                real_ipv6_dip = tmp_ipv6_third;
                                            }
                                        }
                                        if (strSplit3.Length == 1)
                                        {
                                            real_ipv6_dip = entry.Dip;
                                        }

                                        // The source is expanded separately into real_ipv6_sip by
                                        // the same rules.
                                        strSplit5 = entry.Sip.Split(strSplit1, StringSplitOptions.None);
                                        if (strSplit5.Length == 2)
                                        {
                                            if ((strSplit5[0] == "") && (strSplit5[1] == ""))
                                                real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                            else if ((strSplit5[0] == "") && (strSplit5[1] != ""))
                                            {
                                                strSplit6 = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                switch (strSplit6.Length)
                                                {
                                                    case 1:
                                                        // For example, a Sip of "::2" becomes seven "0000"
                                                        // groups followed by "2".
                                                        real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit6[0];
                                                        break;
                                                    case 2:
                                                        real_ipv6_sip = "0000:0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1];
                                                        break;
                                                    case 3:
                                                        real_ipv6_sip = "0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2];
                                                        break;
                                                    case 4:
                                                        real_ipv6_sip = "0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3];
                                                        break;
                                                    case 5:
                                                        real_ipv6_sip = "0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4];
                                                        break;
                                                    case 6:
                                                        real_ipv6_sip = "0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5];
                                                        break;
                                                    case 7:
                                                        real_ipv6_sip = "0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6];
                                                        break;
                                                }
                                            }
                                            else if ((strSplit5[0] != "") && (strSplit5[1] == ""))
                                            {
                                                strSplit6 = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                switch (strSplit6.Length)
                                                {
                                                    case 1:
                                                        // For example, a Sip of "fd00::" becomes fd00
                                                        // followed by seven "0000" groups.
                                                        real_ipv6_sip = strSplit6[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                        break;
                                                    case 2:
                                                        real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":0000:0000:0000:0000:0000:0000";
                                                        break;
                                                    case 3:
                                                        real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":0000:0000:0000:0000:0000";
                                                        break;
                                                    case 4:
                                                        real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":0000:0000:0000:0000";
                                                        break;
                                                    case 5:
                                                        real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":0000:0000:0000";
                                                        break;
                                                    case 6:
                                                        real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":0000:0000";
                                                        break;
                                                    case 7:
                                                        real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6] + ":0000";
                                                        break;
                                                }
                                            }

                                            if ((strSplit5[0] != "") && (strSplit5[1] != ""))
                                            {
                                                string[] tmp_ipv6_first = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                string[] tmp_ipv6_secon = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                string tmp_ipv6_third = "";
                                                for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                {
                                                    tmp_ipv6_third += tmp_ipv6_first[i];
                                                    tmp_ipv6_third += ":";
                                                }
                                                for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                {
                                                    tmp_ipv6_third += "0000";
                                                    tmp_ipv6_third += ":";
                                                }
                                                for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                {
                                                    tmp_ipv6_third += tmp_ipv6_secon[i];
                                                    if (i < (tmp_ipv6_secon.Length - 1))
                                                        tmp_ipv6_third += ":";
                                                }
                                                // For example, "fd00:a::b:c" has two groups before
                                                // and two after, so four "0000" groups go between.
                                                real_ipv6_sip = tmp_ipv6_third;
                                            }
                                        }
                                        if (strSplit5.Length == 1)
                                        {
                                            real_ipv6_sip = entry.Sip;
                                        }

                                        string[] strSplit7 = real_ipv6_dip.Split(':');

                                        for (int i = 0; i < 8; i++)
                                        {
                                            UInt16 ip_v6_seg_dip = 0;
                                            UInt16 ip_v6_seg_sip = 0;
                                            if (strSplit7[i] == "")
                                                ip_v6_seg_dip = 0;
                                            else
                                                ip_v6_seg_dip = Convert.ToUInt16(strSplit7[i], 16);

                                            // firewall_enable is read from the unit's
                                            // RoutingFirewall field as it stood before this call.
                                            // The RoutingFirewall key further down has not been
                                            // loaded yet at this point.
                                            bool firewall_enable = false;
                                            switch (ToolConfig.SelectedSwitchUnit)
                                            {
                                                case 0:
                                                    firewall_enable = ToolConfig.RoutingFirewall;
                                                    break;
                                                case 1:
                                                    firewall_enable = ToolConfig.RoutingFirewall_S1;
                                                    break;
                                                case 2:
                                                    firewall_enable = ToolConfig.RoutingFirewall_S2;
                                                    break;
                                                case 3:
                                                    firewall_enable = ToolConfig.RoutingFirewall_S3;
                                                    break;
                                            }

                                            if (!firewall_enable)
                                                sip_ipv6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                            else
                                                sip_ipv6 = real_ipv6_sip;

                                            string[] strSplit9 = sip_ipv6.Split(':');
                                            if (strSplit9[i] == "")
                                                ip_v6_seg_sip = 0;
                                            else
                                                ip_v6_seg_sip = Convert.ToUInt16(strSplit9[i], 16);
                                        }

                                        // Host rows are compared with the expanded text, so a
                                        // StaticHost row must store all eight groups in that form
                                        // for this entry to match.
                                        foreach (EntryRoutingHostVM hostdata in RoutingHostList.ToArray())
                                        {
                                            // A unicast entry is checked when a StaticHost row
                                            // matches its destination, source and both ports.
                                            if ((hostdata.Type == "StaticHost") && (hostdata.Destination == real_ipv6_dip) &&
                                               (hostdata.Source == real_ipv6_sip) && (hostdata.Dport == entry.Dport) && (hostdata.Sport == entry.Sport))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // IPv4 entries compare Dip and Sip against StaticHost rows
                                        // exactly as written, with no rewriting.
                                        foreach (EntryRoutingHostVM hostdata in RoutingHostList.ToArray())
                                        {
                                            if ((hostdata.Type == "StaticHost") && (hostdata.Destination == entry.Dip) && (hostdata.Source == entry.Sip) &&
                                                (hostdata.Dport == entry.Dport) && (hostdata.Sport == entry.Sport))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Every unicast entry is added; the rebuild below uses only those
                                // with IsCheck true.
                                globalRouting.RoutingUniList.Add(entry);

                            }
                        }

                        // A network-route entry adds source and destination port-care values to
                        // the usual addresses and ports.
                        if (obj["RoutingNetworkList"] != null)
                        {
                            // A RoutingNetworkList value that is not an array throws here; a
                            // missing key adds no network entries.
                            JArray RoutingNetworkList = obj["RoutingNetworkList"].ToObject<JArray>();

                            foreach (var host in RoutingNetworkList.Children())
                            {

                                EntryRoutingNetVM entry = new EntryRoutingNetVM();
                                var properties = host.Children<JProperty>();
                                // This entry type spells the property IPType. It decides whether
                                // DIP and SIP are expanded for the match.
                                var myElement = properties.FirstOrDefault(x => x.Name == "IpType");
                                if (myElement != null)
                                    entry.IPType = (IpTypeEnum)Enum.Parse(typeof(IpTypeEnum), myElement.Value.ToString());

                                var myElement1 = properties.FirstOrDefault(x => x.Name == "Sip");
                                if (myElement1 != null)
                                    entry.SIP = myElement1.Value.ToString();

                                var myElement2 = properties.FirstOrDefault(x => x.Name == "Dip");
                                if (myElement2 != null)
                                    entry.DIP = myElement2.Value.ToString();

                                // SPort and DPort are compared in full with the host row's Sport
                                // and Dport.
                                var myElement3 = properties.FirstOrDefault(x => x.Name == "SPort");
                                if (myElement3 != null)
                                    entry.SPort = Convert.ToUInt32(myElement3.Value);

                                var myElement4 = properties.FirstOrDefault(x => x.Name == "DPort");
                                if (myElement4 != null)
                                    entry.DPort = Convert.ToUInt32(myElement4.Value);

                                // SPortCare and DPortCare must equal the Spcare and Dpcare read
                                // for a NetRoute host row for IsCheck to be derived.
                                var myElement5 = properties.FirstOrDefault(x => x.Name == "SPortCare");
                                if (myElement5 != null)
                                    entry.SPortCare = Convert.ToUInt32(myElement5.Value);

                                var myElement6 = properties.FirstOrDefault(x => x.Name == "DPortCare");
                                if (myElement6 != null)
                                    entry.DPortCare = Convert.ToUInt32(myElement6.Value);


                                // L2Index and EgressIdx are only copied onto the entry; the match
                                // does not compare them.
                                var myElement7 = properties.FirstOrDefault(x => x.Name == "L2Index");
                                if (myElement7 != null)
                                    entry.L2Index = Convert.ToUInt32(myElement7.Value);


                                var myElement8 = properties.FirstOrDefault(x => x.Name == "EgressIdx");
                                if (myElement8 != null)
                                    entry.EgressIdx = Convert.ToUInt32(myElement8.Value);


                                var myElement9 = properties.FirstOrDefault(x => x.Name == "IsCheck");
                                if (myElement9 != null)
                                    entry.IsCheck = Convert.ToBoolean(myElement9.Value);
                                else
                                {
                                    // A network route is checked when a NetRoute row matches both
                                    // addresses, both ports and both port-care values. Spcare and
                                    // Dpcare on that row were filled only because its Type was
                                    // NetRoute.
                                    foreach (EntryRoutingHostVM hostdata in RoutingHostList.ToArray())
                                    {
                                        // Both strings are reset for each host row. They stay
                                        // empty for IPv4 entries, which compare DIP and SIP
                                        // directly.
                                        var real_ipv6_dip = "";
                                        var real_ipv6_sip = "";
                                        if (entry.IPType == IpTypeEnum.IPv6)
                                        {
                                            string[] strSplit1, strSplit2, strSplit3, strSplit4;
                                            string[] strSplit5, strSplit6;
                                            strSplit1 = new string[] { "::" };
                                            strSplit2 = new string[] { ":" };
                                            // DIP is split on "::". One piece is used unchanged,
                                            // two pieces mean one "::" to expand, and more pieces
                                            // leave the text empty.
                                            strSplit3 = entry.DIP.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit3.Length == 2)
                                            {
                                                if ((strSplit3[0] == "") && (strSplit3[1] == ""))
                                                    real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit3[0] == "") && (strSplit3[1] != ""))
                                                {
                                                    strSplit4 = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, a DIP of "::1" becomes seven "0000"
                                                            // groups followed by "1".
                                                            real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit4[0];
                                                            break;
                                                        case 2:
                                                            real_ipv6_dip = "0000:0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1];
                                                            break;
                                                        case 3:
                                                            real_ipv6_dip = "0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2];
                                                            break;
                                                        case 4:
                                                            real_ipv6_dip = "0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3];
                                                            break;
                                                        case 5:
                                                            real_ipv6_dip = "0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4];
                                                            break;
                                                        case 6:
                                                            real_ipv6_dip = "0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5];
                                                            break;
                                                        case 7:
                                                            real_ipv6_dip = "0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit3[0] != "") && (strSplit3[1] == ""))
                                                {
                                                    strSplit4 = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, a DIP of "a::" becomes a followed by
                                                            // seven "0000" groups.
                                                            real_ipv6_dip = strSplit4[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            // For example, "2001:db8::" becomes 2001, db8 and
                                                            // six "0000" groups.
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit3[0] != "") && (strSplit3[1] != ""))
                                                {
                                                    string[] tmp_ipv6_first = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    // The zero count is 8 minus the groups on both
                                                    // sides. For example, "1:2:3:4::5:6:7:8" already has
                                                    // eight groups, so the loop adds none.
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    real_ipv6_dip = tmp_ipv6_third;
                                                }
                                            }
                                            if (strSplit3.Length == 1)
                                            {
                                                real_ipv6_dip = entry.DIP;
                                            }

                                            // SIP goes through the same expansion into
                                            // real_ipv6_sip.
                                            strSplit5 = entry.SIP.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit5.Length == 2)
                                            {
                                                if ((strSplit5[0] == "") && (strSplit5[1] == ""))
                                                    real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit5[0] == "") && (strSplit5[1] != ""))
                                                {
                                                    strSplit6 = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            // For example, a SIP of "::b" becomes seven "0000"
                                                            // groups followed by "b".
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit6[0];
                                                            break;
                                                        case 2:
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1];
                                                            break;
                                                        case 3:
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2];
                                                            break;
                                                        case 4:
                                                            real_ipv6_sip = "0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3];
                                                            break;
                                                        case 5:
                                                            real_ipv6_sip = "0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4];
                                                            break;
                                                        case 6:
                                                            real_ipv6_sip = "0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5];
                                                            break;
                                                        case 7:
                                                            real_ipv6_sip = "0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit5[0] != "") && (strSplit5[1] == ""))
                                                {
                                                    strSplit6 = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            // For example, a SIP of "c::" becomes c followed by
                                                            // seven "0000" groups.
                                                            real_ipv6_sip = strSplit6[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit5[0] != "") && (strSplit5[1] != ""))
                                                {
                                                    string[] tmp_ipv6_first = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    // For example, a SIP of "a:b:c::d" has three groups
                                                    // before and one after, so four "0000" groups go
                                                    // between.
                                                    real_ipv6_sip = tmp_ipv6_third;
                                                }
                                            }
                                            if (strSplit5.Length == 1)
                                            {
                                                real_ipv6_sip = entry.SIP;
                                            }


                                            // All seven values must match. A NetRoute row with the
                                            // same addresses and ports but a different DPortCare
                                            // does not set IsCheck.
                                            if ((hostdata.Type == "NetRoute") && (hostdata.Destination == real_ipv6_dip) && (hostdata.Source == real_ipv6_sip) &&
                                            (hostdata.Dpcare == entry.DPortCare) && (hostdata.Spcare == entry.SPortCare) &&
                                            (hostdata.Dport == entry.DPort) && (hostdata.Sport == entry.SPort))
                                            {
                                                entry.IsCheck = true;

                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // IPv4 network entries compare DIP and SIP with the
                                            // host row's Destination and Source exactly as
                                            // written, with no mask appended.
                                            if ((hostdata.Type == "NetRoute") && (hostdata.Destination == entry.DIP) && (hostdata.Source == entry.SIP) &&
                                            (hostdata.Dpcare == entry.DPortCare) && (hostdata.Spcare == entry.SPortCare) &&
                                            (hostdata.Dport == entry.DPort) && (hostdata.Sport == entry.SPort))
                                            {
                                                entry.IsCheck = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // Every network entry is added; network entries take no part in
                                // the image rebuild.
                                globalRouting.RoutingNetworkList.Add(entry);
                            }

                        }

                        // When the file had image lists, the first pass kept the stored host rows
                        // without filling the images, so both images are rebuilt here from the
                        // checked multicast and unicast entries. The unit's hash tables are reset
                        // once more first, so that the slots come only from the entries written
                        // below and not from the first pass.
                        if (!enable_RoutingMultiList_image)
                        {
                            // Clearing also removes StaticHost image rows that the first pass
                            // added when only the unicast image key was missing, because this
                            // rebuild depends on the multicast key alone.
                            RoutingMultiList_image.Clear();
                            RoutingUniList_image.Clear();

                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.colIdxTbl = new ushort[2];
                                    // The new 1024 x 12 table replaces the one the first pass
                                    // pinned and wrote; nothing from the old table is carried
                                    // over.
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

                            // The rebuilt entries take the unit's global firewall and TTL flags,
                            // not each entry's own flags. These are read before the TTL and
                            // RoutingFirewall keys of this file are loaded further down, so they
                            // hold the values that existed when the call began.
                            bool firewallset = false, ttlset = false;
                            // firewallset and ttlset are read once for the whole rebuild, so every
                            // rebuilt multicast and unicast entry uses the same pair.
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    firewallset = ToolConfig.RoutingFirewall;
                                    ttlset = ToolConfig.TTL;
                                    break;
                                case 1:
                                    firewallset = ToolConfig.RoutingFirewall_S1;
                                    ttlset = ToolConfig.TTL_S1;
                                    break;
                                case 2:
                                    firewallset = ToolConfig.RoutingFirewall_S2;
                                    ttlset = ToolConfig.TTL_S2;
                                    break;
                                case 3:
                                    firewallset = ToolConfig.RoutingFirewall_S3;
                                    ttlset = ToolConfig.TTL_S3;
                                    break;
                            }


                            // Add routing entry
                            foreach (EntryRoutingMultiVM mc_entry in RoutingMultiList.ToArray())
                            {

                                // Only entries marked IsCheck go into the image.
                                if (mc_entry.IsCheck == true)
                                {
                                    // These hold the expanded IPv6 addresses. They stay empty for
                                    // IPv4 entries, whose text is used directly.
                                    var real_ipv6_dip = "";
                                    var real_ipv6_sip = "";
                                    if (mc_entry != null)
                                    {
                                        // A multicast entry that fails isMultiEntryFormatCorrect
                                        // is skipped entirely. No native call is made and nothing
                                        // is added.
                                        bool result = isMultiEntryFormatCorrect(mc_entry);
                                        // tmp_api is the row that ends up in
                                        // RoutingMultiList_image. It is filled before the format
                                        // result is tested, but it is added only when the test
                                        // passes.
                                        EntryRoutingHostVM tmp_api = new EntryRoutingHostVM();
                                        tmp_api.Destination = mc_entry.Dip;
                                        tmp_api.Source = mc_entry.Sip;
                                        tmp_api.Sport = mc_entry.Sport;
                                        tmp_api.Dport = mc_entry.Dport;
                                        tmp_api.Firewall = firewallset;
                                        tmp_api.TTL = ttlset;
                                        // InterfaceList becomes the row's InterfaceIdx and is
                                        // split below into the eight next-hop bytes.
                                        tmp_api.InterfaceIdx = mc_entry.InterfaceList;
                                        tmp_api.IpType = mc_entry.IpType;
                                        if (result)
                                        {
                                            if (mc_entry.IpType == IpTypeEnum.IPv6)
                                            {
                                                string[] strSplit1, strSplit2, strSplit3, strSplit4;
                                                strSplit1 = new string[] { "::" };
                                                strSplit2 = new string[] { ":" };
                                                // The addresses are expanded here so that the hex
                                                // parse below always sees eight groups.
                                                strSplit3 = mc_entry.Dip.Split(strSplit1, System.StringSplitOptions.None);
                                                if (strSplit3.Length == 2)
                                                {
                                                    if ((strSplit3[0] == "") && (strSplit3[1] == ""))
                                                        real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                    else if ((strSplit3[0] == "") && (strSplit3[1] != ""))
                                                    {
                                                        strSplit4 = strSplit3[1].Split(strSplit2, System.StringSplitOptions.None);
                                                        switch (strSplit4.Length)
                                                        {
                                                            case 1:
                                                                // For example, a Dip of "::9" becomes seven "0000"
                                                                // groups followed by "9".
                                                                real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit4[0];
                                                                break;
                                                            case 2:
                                                                real_ipv6_dip = "0000:0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1];
                                                                break;
                                                            case 3:
                                                                real_ipv6_dip = "0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2];
                                                                break;
                                                            case 4:
                                                                real_ipv6_dip = "0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3];
                                                                break;
                                                            case 5:
                                                                real_ipv6_dip = "0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4];
                                                                break;
                                                            case 6:
                                                                real_ipv6_dip = "0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5];
                                                                break;
                                                            case 7:
                                                                real_ipv6_dip = "0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6];
                                                                break;
                                                        }
                                                    }
                                                    else if ((strSplit3[0] != "") && (strSplit3[1] == ""))
                                                    {
                                                        strSplit4 = strSplit3[0].Split(strSplit2, System.StringSplitOptions.None);
                                                        switch (strSplit4.Length)
                                                        {
                                                            case 1:
                                                                // For example, a Dip of "ff05::" becomes ff05
                                                                // followed by seven "0000" groups.
                                                                real_ipv6_dip = strSplit4[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                                break;
                                                            case 2:
                                                                real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":0000:0000:0000:0000:0000:0000";
                                                                break;
                                                            case 3:
                                                                real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":0000:0000:0000:0000:0000";
                                                                break;
                                                            case 4:
                                                                real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":0000:0000:0000:0000";
                                                                break;
                                                            case 5:
                                                                real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":0000:0000:0000";
                                                                break;
                                                            case 6:
                                                                real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":0000:0000";
                                                                break;
                                                            case 7:
                                                                real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6] + ":0000";
                                                                break;
                                                        }
                                                    }

                                                    if ((strSplit3[0] != "") && (strSplit3[1] != ""))
                                                    {
                                                        // For example, "ff05::1:3" has one group before and
                                                        // two after, so five "0000" groups go between.
                                                        string[] tmp_ipv6_first = strSplit3[0].Split(strSplit2, System.StringSplitOptions.None);
                                                        string[] tmp_ipv6_secon = strSplit3[1].Split(strSplit2, System.StringSplitOptions.None);
                                                        string tmp_ipv6_third = "";
                                                        for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                        {
                                                            tmp_ipv6_third += tmp_ipv6_first[i];
                                                            tmp_ipv6_third += ":";
                                                        }
                                                        for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                        {
                                                            tmp_ipv6_third += "0000";
                                                            tmp_ipv6_third += ":";
                                                        }
                                                        for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                        {
                                                            tmp_ipv6_third += tmp_ipv6_secon[i];
                                                            if (i < (tmp_ipv6_secon.Length - 1))
                                                                tmp_ipv6_third += ":";
                                                        }
                                                        real_ipv6_dip = tmp_ipv6_third;
                                                    }
                                                }
                                                if (strSplit3.Length == 1)
                                                {
                                                    real_ipv6_dip = mc_entry.Dip;
                                                }

                                                // The source reuses strSplit4 for its "::" pieces;
                                                // the destination pieces it held are no longer
                                                // needed at this point.
                                                strSplit4 = mc_entry.Sip.Split(strSplit1, System.StringSplitOptions.None);
                                                if (strSplit4.Length == 2)
                                                {
                                                    if ((strSplit4[0] == "") && (strSplit4[1] == ""))
                                                        real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                    else if ((strSplit4[0] == "") && (strSplit4[1] != ""))
                                                    {
                                                        // strSplit2 is reused here for the pieces of the
                                                        // source address. The split separator it held is
                                                        // taken before the assignment completes.
                                                        strSplit2 = strSplit4[1].Split(strSplit2, System.StringSplitOptions.None);
                                                        switch (strSplit2.Length)
                                                        {
                                                            case 1:
                                                                // For example, a Sip of "::8" becomes seven "0000"
                                                                // groups followed by "8".
                                                                real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit2[0];
                                                                break;
                                                            case 2:
                                                                real_ipv6_sip = "0000:0000:0000:0000:0000:0000:" + strSplit2[0] + ":" + strSplit2[1];
                                                                break;
                                                            case 3:
                                                                real_ipv6_sip = "0000:0000:0000:0000:0000:" + strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2];
                                                                break;
                                                            case 4:
                                                                real_ipv6_sip = "0000:0000:0000:0000:" + strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3];
                                                                break;
                                                            case 5:
                                                                real_ipv6_sip = "0000:0000:0000:" + strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3] + ":" + strSplit2[4];
                                                                break;
                                                            case 6:
                                                                real_ipv6_sip = "0000:0000:" + strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3] + ":" + strSplit2[4] + ":" + strSplit2[5];
                                                                break;
                                                            case 7:
                                                                real_ipv6_sip = "0000:" + strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3] + ":" + strSplit2[4] + ":" + strSplit2[5] + ":" + strSplit2[6];
                                                                break;
                                                        }
                                                    }
                                                    else if ((strSplit4[0] != "") && (strSplit4[1] == ""))
                                                    {
                                                        // Here too, the ":" separator in strSplit2 is read
                                                        // before the variable takes the source's groups, and
                                                        // only one of the two branches can run.
                                                        strSplit2 = strSplit4[0].Split(strSplit2, System.StringSplitOptions.None);
                                                        switch (strSplit2.Length)
                                                        {
                                                            case 1:
                                                                real_ipv6_sip = strSplit2[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                                break;
                                                            case 2:
                                                                real_ipv6_sip = strSplit2[0] + ":" + strSplit2[1] + ":0000:0000:0000:0000:0000:0000";
                                                                break;
                                                            case 3:
                                                                real_ipv6_sip = strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":0000:0000:0000:0000:0000";
                                                                break;
                                                            case 4:
                                                                real_ipv6_sip = strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3] + ":0000:0000:0000:0000";
                                                                break;
                                                            case 5:
                                                                real_ipv6_sip = strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3] + ":" + strSplit2[4] + ":0000:0000:0000";
                                                                break;
                                                            case 6:
                                                                real_ipv6_sip = strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3] + ":" + strSplit2[4] + ":" + strSplit2[5] + ":0000:0000";
                                                                break;
                                                            case 7:
                                                                real_ipv6_sip = strSplit2[0] + ":" + strSplit2[1] + ":" + strSplit2[2] + ":" + strSplit2[3] + ":" + strSplit2[4] + ":" + strSplit2[5] + ":" + strSplit2[6] + ":0000";
                                                                break;
                                                        }
                                                    }

                                                    if ((strSplit4[0] != "") && (strSplit4[1] != ""))
                                                    {
                                                        // This split still uses ":" because strSplit2 is
                                                        // overwritten only in the leading-"::" and
                                                        // trailing-"::" branches, which never run together
                                                        // with this one.
                                                        string[] tmp_ipv6_first = strSplit4[0].Split(strSplit2, System.StringSplitOptions.None);
                                                        string[] tmp_ipv6_secon = strSplit4[1].Split(strSplit2, System.StringSplitOptions.None);
                                                        string tmp_ipv6_third = "";
                                                        for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                        {
                                                            tmp_ipv6_third += tmp_ipv6_first[i];
                                                            tmp_ipv6_third += ":";
                                                        }
                                                        for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                        {
                                                            tmp_ipv6_third += "0000";
                                                            tmp_ipv6_third += ":";
                                                        }
                                                        for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                        {
                                                            tmp_ipv6_third += tmp_ipv6_secon[i];
                                                            if (i < (tmp_ipv6_secon.Length - 1))
                                                                tmp_ipv6_third += ":";
                                                        }
                                                        real_ipv6_sip = tmp_ipv6_third;
                                                    }
                                                }
                                                if (strSplit4.Length == 1)
                                                {
                                                    real_ipv6_sip = mc_entry.Sip;
                                                }
                                            }

                                            // rt_api_entry is built new for each entry, with the
                                            // same fields as in the first-pass multicast rehash.
                                            rt_hwmc_tbl_s rt_api_entry = new rt_hwmc_tbl_s();
                                            // Here the family comes from IpType rather than from
                                            // counting colons, so a compressed IPv6 address still
                                            // takes the IPv6 path through its expanded text.
                                            var ip_type = "IPv4";
                                            byte data = 0x0;

                                            tmp_api.Destination = mc_entry.Dip;
                                            tmp_api.Source = mc_entry.Sip;
                                            tmp_api.Sport = mc_entry.Sport;
                                            tmp_api.Dport = mc_entry.Dport;
                                            tmp_api.Firewall = firewallset;
                                            tmp_api.TTL = ttlset;
                                            tmp_api.InterfaceIdx = mc_entry.InterfaceList;
                                            tmp_api.IpType = mc_entry.IpType;

                                            if (tmp_api.IpType == IpTypeEnum.IPv6)
                                                ip_type = "IPv6";

                                            rt_api_entry.mc_dip_addr = new byte[16];
                                            rt_api_entry.mc_sip_addr = new byte[16];

                                            switch (ip_type)
                                            {
                                                case "IPv4":
                                                    //IPv4
                                                    rt_api_entry.ip_ver = 4;
                                                    // For IPv4, Dip and Sip must each hold four decimal
                                                    // octets; otherwise the conversion throws and the
                                                    // catch ends the load.
                                                    string[] s1 = mc_entry.Dip.Split('.');
                                                    string[] s2 = mc_entry.Sip.Split('.');
                                                    rt_api_entry.mc_dip_addr[0] = Convert.ToByte(s1[0], 10);
                                                    rt_api_entry.mc_dip_addr[1] = Convert.ToByte(s1[1], 10);
                                                    rt_api_entry.mc_dip_addr[2] = Convert.ToByte(s1[2], 10);
                                                    rt_api_entry.mc_dip_addr[3] = Convert.ToByte(s1[3], 10);

                                                    rt_api_entry.mc_sip_addr[0] = Convert.ToByte(s2[0], 10);
                                                    rt_api_entry.mc_sip_addr[1] = Convert.ToByte(s2[1], 10);
                                                    rt_api_entry.mc_sip_addr[2] = Convert.ToByte(s2[2], 10);
                                                    rt_api_entry.mc_sip_addr[3] = Convert.ToByte(s2[3], 10);
                                                    //累積byte  確保為0
                                                    for (int i = 4; i < 16; i++)
                                                    {
                                                        rt_api_entry.mc_dip_addr[i] = 0x0;
                                                        rt_api_entry.mc_dip_addr[i] = 0x0;
                                                        rt_api_entry.mc_sip_addr[i] = 0x0;
                                                        rt_api_entry.mc_sip_addr[i] = 0x0;
                                                    }
                                                    break;
                                                case "IPv6":
                                                    // The IPv6 bytes come from the expanded forms. A
                                                    // compressed address would not give eight groups to
                                                    // parse.
                                                    string[] s3 = real_ipv6_dip.Split(':');
                                                    // Each expanded group is parsed as hex. For example,
                                                    // "ff05" gives the bytes 0xFF and 0x05.
                                                    string[] s4 = real_ipv6_sip.Split(':');
                                                    rt_api_entry.ip_ver = 6;
                                                    for (int i = 0; i < 8; i++)
                                                    {
                                                        UInt16 ip_v6_seg_d = 0, ip_v6_seg_s = 0;
                                                        ip_v6_seg_d = (ushort)Convert.ToUInt16(s3[i], 16);
                                                        ip_v6_seg_s = (ushort)Convert.ToUInt16(s4[i], 16);
                                                        rt_api_entry.mc_dip_addr[i * 2] = (byte)(ip_v6_seg_d >> 8);
                                                        rt_api_entry.mc_dip_addr[i * 2 + 1] = (byte)(ip_v6_seg_d & 0x00FF);
                                                        rt_api_entry.mc_sip_addr[i * 2] = (byte)(ip_v6_seg_s >> 8);
                                                        rt_api_entry.mc_sip_addr[i * 2 + 1] = (byte)(ip_v6_seg_s & 0x00FF);
                                                    }
                                                    break;
                                            }

                                            // Ports are cut to 16 bits as in the first pass. For
                                            // example, 65540 becomes 4.
                                            rt_api_entry.mc_dp = (ushort)tmp_api.Dport;
                                            rt_api_entry.mc_sp = (ushort)tmp_api.Sport;
                                            rt_api_entry.hit = 0x00;
                                            rt_api_entry.valid = 0x01;
                                            // This uses the same config byte as before: bit 0 for
                                            // TTL and bit 1 for firewall, now taken from the
                                            // global flags. For example, firewall on with TTL off
                                            // gives 0x02.
                                            data = (byte)(tmp_api.TTL == true ? 0x1 : 0x0);
                                            data |= (byte)((tmp_api.Firewall == true) ? 0x02 : 0x00);
                                            rt_api_entry.config = data;

                                            rt_api_entry.next_hop_if = new byte[8];
                                            // For example, "03:00:00:00:00:00:00:00" sends 0x03 as
                                            // the first next-hop byte and zeros for the other
                                            // seven.
                                            string[] split_idx = tmp_api.InterfaceIdx.Split(':');
                                            for (int i = 0; i < 8; i++)
                                            {
                                                byte port_idx = Convert.ToByte(split_idx[i], 16);
                                                rt_api_entry.next_hop_if[i] = port_idx;
                                            }
                                            rt_api_entry.ip_ver = Convert.ToByte(ip_type == "IPv4" ? 4 : 6);

                                            // Each rebuilt multicast entry claims its slot in the
                                            // newly reset tables, in RoutingMultiList order,
                                            // before any unicast entry is hashed.
                                            switch (ToolConfig.SelectedSwitchUnit)
                                            {
                                                case 0:
                                                    fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl[0])
                                                    {
                                                        fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                                        {
                                                            fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl[0, 0])
                                                            {
                                                                ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl, colIdxTbl, rhAvailTbl);
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // The pointer names match case 0, but here they
                                                // point at the _S1 arrays.
                                                case 1:
                                                    fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl_S1[0])
                                                    {
                                                        fixed (byte* slotTbl = &ToolConfig.slotTbl_S1[0, 0])
                                                        {
                                                            fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S1[0, 0])
                                                            {
                                                                ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl, colIdxTbl, rhAvailTbl);
                                                            }
                                                        }
                                                    }
                                                    break;
                                                case 2:
                                                    fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl_S2[0])
                                                    {
                                                        fixed (byte* slotTbl = &ToolConfig.slotTbl_S2[0, 0])
                                                        {
                                                            fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S2[0, 0])
                                                            {
                                                                ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl, colIdxTbl, rhAvailTbl);
                                                            }
                                                        }
                                                    }
                                                    break;
                                                case 3:
                                                    fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl_S3[0])
                                                    {
                                                        fixed (byte* slotTbl = &ToolConfig.slotTbl_S3[0, 0])
                                                        {
                                                            fixed (byte* rhAvailTbl = &ToolConfig.rhAvailTbl_S3[0, 0])
                                                            {
                                                                ret_code = privevio_rt_mc_host_entry_idx_get(ref rt_api_entry, slotTbl, colIdxTbl, rhAvailTbl);
                                                            }
                                                        }
                                                    }
                                                    break;
                                            }

                                            // No collision check follows this multicast call.
                                            // Whatever index comes back, including 0xFFFFFFFF, is
                                            // stored on the image row.
                                            tmp_api.HostTblIdx = rt_api_entry.hostTblIdx;
                                            // The index text is written even for 0xFFFFFFFF,
                                            // giving "4294967295" on the image row.
                                            tmp_api.Hash_Index = rt_api_entry.hostTblIdx.ToString();
                                            // RhTblGrp and ConfigInfo are copied from the native
                                            // entry after the call, so the row holds what the call
                                            // returned.
                                            tmp_api.RhTblGrp = rt_api_entry.rhTblGrp;
                                            tmp_api.ConfigInfo = rt_api_entry.config;
                                            if (tmp_api.HostTblIdx == 0xFFFFFFFF)
                                            {
                                                if (tmp_api.IpType == IpTypeEnum.IPv6)
                                                {
                                                    // IPv6 image rows store the expanded addresses, so
                                                    // they compare equal to expanded host rows.
                                                    tmp_api.Destination = real_ipv6_dip;
                                                    tmp_api.Source = real_ipv6_sip;
                                                    RoutingMultiList_image.Add(tmp_api);
                                                }
                                                else
                                                {
                                                    // IPv4 rows keep Dip and Sip exactly as the
                                                    // multicast entry held them.
                                                    RoutingMultiList_image.Add(tmp_api);
                                                }
                                            }
                                            else
                                            {
                                                if (tmp_api.IpType == IpTypeEnum.IPv6)
                                                {
                                                    tmp_api.Destination = real_ipv6_dip;
                                                    tmp_api.Source = real_ipv6_sip;
                                                    RoutingMultiList_image.Add(tmp_api);
                                                }
                                                else
                                                {
                                                    RoutingMultiList_image.Add(tmp_api);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Add routing entry
                            foreach (EntrySpecialUnicastVM uni_entry in RoutingUniList.ToArray())
                            {
                                // Each checked unicast entry that passes the format check is
                                // hashed into the unit's tables; one that fails is skipped before
                                // any address conversion.
                                if (uni_entry.IsCheck == true)
                                {
                                    bool result = isUniEntryFormatCorrect(uni_entry);
                                    if (!result)
                                        continue;
                                    // mc_entry here is a unicast native struct, built new for each
                                    // checked entry that passed the format check.
                                    rt_static_host_tbl_s mc_entry = new rt_static_host_tbl_s();
                                    var real_ipv6_dip = "";
                                    var real_ipv6_sip = "";
                                    var ip_type = "IPv4";
                                    ushort buff = 0;
                                    // real_ip6 holds the source text actually hashed: the entry's
                                    // Sip when the firewall is on, and an all-zero address when it
                                    // is off.
                                    var real_ip6 = "";
                                    // The family comes from IpType, as in the multicast rebuild,
                                    // not from the colon count.
                                    if (uni_entry.IpType == IpTypeEnum.IPv6)
                                        ip_type = "IPv6";

                                    mc_entry.dip_addr = new byte[16];
                                    mc_entry.sip_addr = new byte[16];

                                    switch (ip_type)
                                    {
                                        case "IPv4":
                                            //IPv4 
                                            string[] s1 = uni_entry.Dip.Split('.');
                                            if (!firewallset)
                                                real_ip6 = "0.0.0.0";
                                            else
                                                real_ip6 = uni_entry.Sip;
                                            string[] s2 = real_ip6.Split('.');
                                            mc_entry.dip_addr[0] = Convert.ToByte(s1[0], 10);
                                            mc_entry.dip_addr[1] = Convert.ToByte(s1[1], 10);
                                            mc_entry.dip_addr[2] = Convert.ToByte(s1[2], 10);
                                            mc_entry.dip_addr[3] = Convert.ToByte(s1[3], 10);

                                            mc_entry.sip_addr[0] = Convert.ToByte(s2[0], 10);
                                            mc_entry.sip_addr[1] = Convert.ToByte(s2[1], 10);
                                            mc_entry.sip_addr[2] = Convert.ToByte(s2[2], 10);
                                            mc_entry.sip_addr[3] = Convert.ToByte(s2[3], 10);
                                            //累積byte  確保為0
                                            for (int i = 4; i < 16; i++)
                                            {
                                                mc_entry.dip_addr[i] = 0x0;
                                                mc_entry.dip_addr[i] = 0x0;
                                                mc_entry.dip_addr[i] = 0x0;
                                                mc_entry.dip_addr[i] = 0x0;
                                                mc_entry.sip_addr[i] = 0x0;
                                                mc_entry.sip_addr[i] = 0x0;
                                                mc_entry.sip_addr[i] = 0x0;
                                                mc_entry.sip_addr[i] = 0x0;
                                            }
                                            break;
                                        case "IPv6":
                                            string[] strSplit1, strSplit2, strSplit3, strSplit4;
                                            string[] strSplit5, strSplit6;
                                            strSplit1 = new string[] { "::" };
                                            strSplit2 = new string[] { ":" };
                                            // The IPv6 destination is expanded here because the
                                            // hex parse below reads the eight groups by position.
                                            strSplit3 = uni_entry.Dip.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit3.Length == 2)
                                            {
                                                if ((strSplit3[0] == "") && (strSplit3[1] == ""))
                                                    real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit3[0] == "") && (strSplit3[1] != ""))
                                                {
                                                    strSplit4 = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, a Dip of "::3" becomes seven "0000"
                                                            // groups followed by "3".
                                                            real_ipv6_dip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit4[0];
                                                            break;
                                                        case 2:
                                                            real_ipv6_dip = "0000:0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1];
                                                            break;
                                                        case 3:
                                                            real_ipv6_dip = "0000:0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2];
                                                            break;
                                                        case 4:
                                                            real_ipv6_dip = "0000:0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3];
                                                            break;
                                                        case 5:
                                                            real_ipv6_dip = "0000:0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4];
                                                            break;
                                                        case 6:
                                                            real_ipv6_dip = "0000:0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5];
                                                            break;
                                                        case 7:
                                                            real_ipv6_dip = "0000:" + strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit3[0] != "") && (strSplit3[1] == ""))
                                                {
                                                    strSplit4 = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit4.Length)
                                                    {
                                                        case 1:
                                                            // For example, a Dip of "fd12::" becomes fd12
                                                            // followed by seven "0000" groups.
                                                            real_ipv6_dip = strSplit4[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            real_ipv6_dip = strSplit4[0] + ":" + strSplit4[1] + ":" + strSplit4[2] + ":" + strSplit4[3] + ":" + strSplit4[4] + ":" + strSplit4[5] + ":" + strSplit4[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit3[0] != "") && (strSplit3[1] != ""))
                                                {
                                                    string[] tmp_ipv6_first = strSplit3[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit3[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    // For example, "fd12:1::2:3" has two groups before
                                                    // and two after, so four "0000" groups go between.
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    real_ipv6_dip = tmp_ipv6_third;
                                                }
                                            }
                                            if (strSplit3.Length == 1)
                                            {
                                                real_ipv6_dip = uni_entry.Dip;
                                            }

                                            // The source is expanded too, although its bytes are
                                            // used only when the global firewall is on.
                                            strSplit5 = uni_entry.Sip.Split(strSplit1, StringSplitOptions.None);
                                            if (strSplit5.Length == 2)
                                            {
                                                if ((strSplit5[0] == "") && (strSplit5[1] == ""))
                                                    real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else if ((strSplit5[0] == "") && (strSplit5[1] != ""))
                                                {
                                                    strSplit6 = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            // For example, a Sip of "::4" becomes seven "0000"
                                                            // groups followed by "4".
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:0000:0000:" + strSplit6[0];
                                                            break;
                                                        case 2:
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1];
                                                            break;
                                                        case 3:
                                                            real_ipv6_sip = "0000:0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2];
                                                            break;
                                                        case 4:
                                                            real_ipv6_sip = "0000:0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3];
                                                            break;
                                                        case 5:
                                                            real_ipv6_sip = "0000:0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4];
                                                            break;
                                                        case 6:
                                                            real_ipv6_sip = "0000:0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5];
                                                            break;
                                                        case 7:
                                                            real_ipv6_sip = "0000:" + strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6];
                                                            break;
                                                    }
                                                }
                                                else if ((strSplit5[0] != "") && (strSplit5[1] == ""))
                                                {
                                                    strSplit6 = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    switch (strSplit6.Length)
                                                    {
                                                        case 1:
                                                            // For example, a Sip of "fd12::" becomes fd12
                                                            // followed by seven "0000" groups.
                                                            real_ipv6_sip = strSplit6[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 2:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":0000:0000:0000:0000:0000:0000";
                                                            break;
                                                        case 3:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":0000:0000:0000:0000:0000";
                                                            break;
                                                        case 4:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":0000:0000:0000:0000";
                                                            break;
                                                        case 5:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":0000:0000:0000";
                                                            break;
                                                        case 6:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":0000:0000";
                                                            break;
                                                        case 7:
                                                            real_ipv6_sip = strSplit6[0] + ":" + strSplit6[1] + ":" + strSplit6[2] + ":" + strSplit6[3] + ":" + strSplit6[4] + ":" + strSplit6[5] + ":" + strSplit6[6] + ":0000";
                                                            break;
                                                    }
                                                }

                                                if ((strSplit5[0] != "") && (strSplit5[1] != ""))
                                                {
                                                    string[] tmp_ipv6_first = strSplit5[0].Split(strSplit2, StringSplitOptions.None);
                                                    string[] tmp_ipv6_secon = strSplit5[1].Split(strSplit2, StringSplitOptions.None);
                                                    string tmp_ipv6_third = "";
                                                    for (int i = 0; i < tmp_ipv6_first.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_first[i];
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < (8 - tmp_ipv6_first.Length - tmp_ipv6_secon.Length); i++)
                                                    {
                                                        tmp_ipv6_third += "0000";
                                                        tmp_ipv6_third += ":";
                                                    }
                                                    for (int i = 0; i < tmp_ipv6_secon.Length; i++)
                                                    {
                                                        tmp_ipv6_third += tmp_ipv6_secon[i];
                                                        if (i < (tmp_ipv6_secon.Length - 1))
                                                            tmp_ipv6_third += ":";
                                                    }
                                                    // For example, "fd12::3:4:5" has one group before
                                                    // and three after, so four "0000" groups go between.
                                                    real_ipv6_sip = tmp_ipv6_third;
                                                }
                                            }
                                            if (strSplit5.Length == 1)
                                            {
                                                real_ipv6_sip = uni_entry.Sip;
                                            }

                                            // The expanded destination is split into groups that
                                            // are read by position, 0 to 7.
                                            string[] strSplitipv6_1cursor = real_ipv6_dip.Split(':');
                                            for (int i = 0; i < 8; i++)
                                            {
                                                UInt16 ip_v6_seg_d = 0;
                                                UInt16 ip_v6_seg_s = 0;

                                                // An empty group is read as 0 without calling the
                                                // hex parse.
                                                if (strSplitipv6_1cursor[i] == "")
                                                    ip_v6_seg_d = 0;
                                                else
                                                    ip_v6_seg_d = (ushort)Convert.ToUInt16(strSplitipv6_1cursor[i], 16);

                                                // The IPv6 source follows the same rule: all zeros
                                                // when the firewall is off, and otherwise the
                                                // expanded source.
                                                if (!firewallset)
                                                    real_ip6 = "0000:0000:0000:0000:0000:0000:0000:0000";
                                                else
                                                    real_ip6 = real_ipv6_sip;
                                                // The source text is chosen inside the loop but is
                                                // the same on every pass, and its groups are read at
                                                // the same position i.
                                                string[] strSplitipv6_2cursor1 = real_ip6.Split(':');

                                                if (strSplitipv6_2cursor1[i] == "")
                                                    ip_v6_seg_s = 0;
                                                else
                                                    ip_v6_seg_s = (ushort)Convert.ToUInt16(strSplitipv6_2cursor1[i], 16);

                                                // Destination and source bytes are written high byte
                                                // first, as in the first-pass rehash. For example,
                                                // group "c0a8" gives 0xC0 and then 0xA8.
                                                mc_entry.dip_addr[i * 2] = (byte)(ip_v6_seg_d >> 8);
                                                mc_entry.dip_addr[i * 2 + 1] = (byte)(ip_v6_seg_d & 0x00FF);

                                                mc_entry.sip_addr[i * 2] = (byte)(ip_v6_seg_s >> 8);
                                                mc_entry.sip_addr[i * 2 + 1] = (byte)(ip_v6_seg_s & 0x00FF);
                                            }

                                            break;
                                    }

                                    // Ports take part in the unicast key only when the firewall is
                                    // on.
                                    if (!firewallset)
                                    {
                                        // With the firewall off, the entry passed to the native
                                        // call carries zero ports, whatever the unicast entry
                                        // holds.
                                        mc_entry.dport = 0;
                                        mc_entry.sport = 0;
                                    }
                                    else
                                    {
                                        // With the firewall on, the entry's own ports are cut to
                                        // 16 bits. For example, 443 passes unchanged.
                                        mc_entry.dport = (ushort)uni_entry.Dport;
                                        mc_entry.sport = (ushort)uni_entry.Sport;
                                    }
                                    // The L2 index is passed in both cases, cut to 16 bits.
                                    mc_entry.l2_idx = (ushort)uni_entry.L2Index;
                                    // This uses the same config_info layout as before, with
                                    // firewall and TTL taken from the global flags. For example,
                                    // IPv4 with firewall off, egress 1 and TTL on gives 0x0 | 0x4
                                    // | 0x100 = 0x104.
                                    buff = (ushort)((uni_entry.IpType == IpTypeEnum.IPv4) ? 0x0 : 0x1);
                                    if (firewallset)
                                    {
                                        buff = (ushort)(buff | 0x2);
                                    }
                                    // For example, EgressIdx 5 gives 5 << 2 = 0x14, which sets
                                    // bits 2 and 4.
                                    buff = (ushort)(buff | (uint)(uni_entry.EgressIdx << 2));
                                    // ttlset sets bit 8 the same way for every rebuilt unicast
                                    // entry, whatever UcTTL holds.
                                    if (ttlset)
                                    {
                                        buff = (ushort)(buff | 0x100);
                                    }
                                    // For example, IPv6 with firewall and TTL on and egress 0
                                    // gives 0x1 | 0x2 | 0x100 = 0x103.
                                    mc_entry.config_info = buff;

                                    // Only the slot and collision tables are pinned for the
                                    // unicast call, as in the first pass.
                                    switch (ToolConfig.SelectedSwitchUnit)
                                    {
                                        case 0:
                                            fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl[0])
                                            {
                                                fixed (byte* slotTbl = &ToolConfig.slotTbl[0, 0])
                                                {
                                                    ret_code = privevio_rt_uc_host_entry_idx_get(ref mc_entry, slotTbl, colIdxTbl);
                                                }
                                            }
                                            break;
                                        case 1:
                                            fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl_S1[0])
                                            {
                                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S1[0, 0])
                                                {
                                                    ret_code = privevio_rt_uc_host_entry_idx_get(ref mc_entry, slotTbl, colIdxTbl);
                                                }
                                            }
                                            break;
                                        case 2:
                                            fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl_S2[0])
                                            {
                                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S2[0, 0])
                                                {
                                                    ret_code = privevio_rt_uc_host_entry_idx_get(ref mc_entry, slotTbl, colIdxTbl);
                                                }
                                            }
                                            break;
                                        case 3:
                                            fixed (ushort* colIdxTbl = &ToolConfig.colIdxTbl_S3[0])
                                            {
                                                fixed (byte* slotTbl = &ToolConfig.slotTbl_S3[0, 0])
                                                {
                                                    ret_code = privevio_rt_uc_host_entry_idx_get(ref mc_entry, slotTbl, colIdxTbl);
                                                }
                                            }
                                            break;
                                    }

                                    // A negated 23 starts the network-table check; any other
                                    // result goes straight on to the image step.
                                    ret_code *= -1;
                                    // On a confirmed collision in the rebuild, the message is
                                    // shown, but the loop continues with the next entry.
                                    if (ret_code == 23)
                                    {
                                        byte use_ext = (byte)(globalRouting.SelectedACLExtension == "Off" ? 0 : 1);
                                        switch (ToolConfig.SelectedSwitchUnit)
                                        {
                                            case 0:
                                                ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum, use_ext);
                                                break;
                                            case 1:
                                                ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S1, use_ext);
                                                break;
                                            case 2:
                                                ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S2, use_ext);
                                                break;
                                            case 3:
                                                ret_code = privevio_rt_net_tbl_avail_entry_get(out ToolConfig.netRtNum_S3, use_ext);
                                                break;
                                        }

                                        ret_code *= -1;
                                        if (ret_code == 23)
                                        {
                                            // The message is built exactly as in the first pass,
                                            // from the unit's colIdxTbl in two-digit hex.
                                            name = "Collision happened at Index ";
                                            switch (ToolConfig.SelectedSwitchUnit)
                                            {
                                                case 0:
                                                    name = name + ToolConfig.colIdxTbl[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl[1].ToString("X2") + "!";
                                                    break;
                                                case 1:
                                                    name = name + ToolConfig.colIdxTbl_S1[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S1[1].ToString("X2") + "!";
                                                    break;
                                                case 2:
                                                    name = name + ToolConfig.colIdxTbl_S2[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S2[1].ToString("X2") + "!";
                                                    break;
                                                case 3:
                                                    name = name + ToolConfig.colIdxTbl_S3[0].ToString("X2") + " and Index " + ToolConfig.colIdxTbl_S3[1].ToString("X2") + "!";
                                                    break;
                                            }
                                            // After the message, execution continues to the image
                                            // step, so the colliding entry still gets an image row
                                            // with the index the unicast call left.
                                            ShowMessage(name);
                                        }
                                    }

                                    // The ordering scan below computes InterIndex, but rows here
                                    // are appended to the unicast image only. RoutingHostList is
                                    // not changed in this step.
                                    if (result)
                                    {
                                        int InterIndex = -1, First_Match_Index = 0, Match_Yes = 0, First_Match = 0;
                                        for (int i = 0; i < RoutingHostList.Count; i++)
                                        {
                                            if (RoutingHostList[i].Type == "StaticHost")
                                            {
                                                if (Match_Yes == 0)
                                                {
                                                    First_Match_Index = i;
                                                    Match_Yes = 1;
                                                    if (mc_entry.hostTblIdx == 0xFFFFFFFF)
                                                        break;
                                                }
                                                if (RoutingHostList[i].Hash_Index != "")
                                                {
                                                    uint index_compare = Convert.ToUInt32(RoutingHostList[i].Hash_Index, 10);
                                                    if (index_compare < mc_entry.hostTblIdx)
                                                    {
                                                        InterIndex = i + 1;
                                                        First_Match = 1;
                                                    }
                                                }
                                                else
                                                    InterIndex = i + 1;
                                            }
                                        }
                                        if (First_Match == 0)
                                        {
                                            if (Match_Yes == 0)
                                                InterIndex = 0;
                                            else
                                                InterIndex = First_Match_Index;
                                        }
                                        // With the firewall off, the image row records the zeroed
                                        // source and ports that were actually hashed. For IPv6,
                                        // that is the expanded all-zero source.
                                        if (firewallset == false)
                                        {
                                            if (uni_entry.IpType == IpTypeEnum.IPv4)
                                            {
                                                if (mc_entry.hostTblIdx == 0xFFFFFFFF)
                                                {
                                                    // An index of 0xFFFFFFFF leaves the row's index text
                                                    // empty, while the numeric index is still stored on
                                                    // the row.
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni_entry.IpType, "0.0.0.0", uni_entry.Dip, 0, 0, 0, 0, uni_entry.L2Index, "", false, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                                else
                                                {
                                                    // Otherwise the index text is the decimal
                                                    // hostTblIdx, for example "12".
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM(mc_entry.hostTblIdx.ToString(), "StaticHost", uni_entry.IpType, "0.0.0.0", uni_entry.Dip, 0, 0, 0, 0, uni_entry.L2Index, "", false, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                            }
                                            else
                                            {
                                                if (mc_entry.hostTblIdx == 0xFFFFFFFF)
                                                {
                                                    // IPv6 rows use the eight-group expanded destination
                                                    // and a source of eight "0000" groups.
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni_entry.IpType, "0000:0000:0000:0000:0000:0000:0000:0000", real_ipv6_dip, 0, 0, 0, 0, uni_entry.L2Index, "", false, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                                else
                                                {
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM(mc_entry.hostTblIdx.ToString(), "StaticHost", uni_entry.IpType, "0000:0000:0000:0000:0000:0000:0000:0000", real_ipv6_dip, 0, 0, 0, 0, uni_entry.L2Index, "", false, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With the firewall on, the row keeps the real source,
                                            // ports and the entry's own firewall flag. IPv6 rows
                                            // use the expanded addresses.
                                            if (uni_entry.IpType == IpTypeEnum.IPv6)
                                            {
                                                if (mc_entry.hostTblIdx == 0xFFFFFFFF)
                                                {
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni_entry.IpType, real_ipv6_sip, real_ipv6_dip, uni_entry.Sport, uni_entry.Dport, 0, 0, uni_entry.L2Index, "", uni_entry.UcFirewall, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                                else
                                                {
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM(mc_entry.hostTblIdx.ToString(), "StaticHost", uni_entry.IpType, real_ipv6_sip, real_ipv6_dip, uni_entry.Sport, uni_entry.Dport, 0, 0, uni_entry.L2Index, "", uni_entry.UcFirewall, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                            }
                                            else
                                            {
                                                if (mc_entry.hostTblIdx == 0xFFFFFFFF)
                                                {
                                                    // IPv4 rows keep Sip and Dip exactly as the unicast
                                                    // entry held them.
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM("", "StaticHost", uni_entry.IpType, uni_entry.Sip, uni_entry.Dip, uni_entry.Sport, uni_entry.Dport, 0, 0, uni_entry.L2Index, "", uni_entry.UcFirewall, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                                else
                                                {
                                                    RoutingUniList_image.Add(new EntryRoutingHostVM(mc_entry.hostTblIdx.ToString(), "StaticHost", uni_entry.IpType, uni_entry.Sip, uni_entry.Dip, uni_entry.Sport, uni_entry.Dport, 0, 0, uni_entry.L2Index, "", uni_entry.UcFirewall, uni_entry.EgressIdx, uni_entry.UcTTL, "", mc_entry.config_info, mc_entry.hostTblIdx, 0));
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }

                        // The unit's TTL, RoutingFirewall and DontCare flags default to false when
                        // their keys are missing.
                        var ttl_token = obj["TTL"];
                        // TTL is stored only after the rebuild has read the earlier value. This
                        // file's TTL is therefore what a later load of the same unit reads, unless
                        // other code changes it first.
                        if (ttl_token != null)
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    // Convert.ToBoolean on a JToken goes through IConvertible. A
                                    // value that cannot convert throws and ends the load.
                                    ToolConfig.TTL = Convert.ToBoolean(ttl_token);
                                    break;
                                case 1:
                                    ToolConfig.TTL_S1 = Convert.ToBoolean(ttl_token);
                                    break;
                                case 2:
                                    ToolConfig.TTL_S2 = Convert.ToBoolean(ttl_token);
                                    break;
                                case 3:
                                    ToolConfig.TTL_S3 = Convert.ToBoolean(ttl_token);
                                    break;
                            }
                        }
                        else
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    // A missing TTL key clears the unit's flag instead of keeping
                                    // the earlier value.
                                    ToolConfig.TTL = false;
                                    break;
                                case 1:
                                    ToolConfig.TTL_S1 = false;
                                    break;
                                case 2:
                                    ToolConfig.TTL_S2 = false;
                                    break;
                                case 3:
                                    ToolConfig.TTL_S3 = false;
                                    break;
                            }
                        }

                        // RoutingFirewall is stored after the rebuild and the unicast IsCheck
                        // search have read the earlier value, in the same way as TTL.
                        JToken firewall_token = obj["RoutingFirewall"];
                        if (firewall_token != null)
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    // Convert.ToBoolean on the token accepts a JSON boolean, a
                                    // number, or the text true or false in any letter case.
                                    ToolConfig.RoutingFirewall = Convert.ToBoolean(firewall_token);
                                    break;
                                case 1:
                                    ToolConfig.RoutingFirewall_S1 = Convert.ToBoolean(firewall_token);
                                    break;
                                case 2:
                                    ToolConfig.RoutingFirewall_S2 = Convert.ToBoolean(firewall_token);
                                    break;
                                case 3:
                                    ToolConfig.RoutingFirewall_S3 = Convert.ToBoolean(firewall_token);
                                    break;
                            }
                        }
                        else
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    // A missing RoutingFirewall key turns the flag off. A later
                                    // rebuild of this unit then passes zero sources and ports for
                                    // unicast entries.
                                    ToolConfig.RoutingFirewall = false;
                                    break;
                                case 1:
                                    ToolConfig.RoutingFirewall_S1 = false;
                                    break;
                                case 2:
                                    ToolConfig.RoutingFirewall_S2 = false;
                                    break;
                                case 3:
                                    ToolConfig.RoutingFirewall_S3 = false;
                                    break;
                            }
                        }


                        // DontCare is only stored for the unit; no step of this method reads it.
                        JToken dontcare_token = obj["DontCare"];
                        if (dontcare_token != null)
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    ToolConfig.Dontcare = Convert.ToBoolean(dontcare_token);
                                    break;
                                case 1:
                                    ToolConfig.Dontcare_S1 = Convert.ToBoolean(dontcare_token);
                                    break;
                                case 2:
                                    ToolConfig.Dontcare_S2 = Convert.ToBoolean(dontcare_token);
                                    break;
                                case 3:
                                    ToolConfig.Dontcare_S3 = Convert.ToBoolean(dontcare_token);
                                    break;
                            }
                        }
                        else
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0:
                                    // A missing DontCare key clears the flag instead of keeping
                                    // the earlier value.
                                    ToolConfig.Dontcare = false;
                                    break;
                                case 1:
                                    ToolConfig.Dontcare_S1 = false;
                                    break;
                                case 2:
                                    ToolConfig.Dontcare_S2 = false;
                                    break;
                                case 3:
                                    ToolConfig.Dontcare_S3 = false;
                                    break;
                            }
                        }

                    }


                    catch (Exception e)
                    {
                        // Any exception from parsing, conversion or the native calls lands here.
                        // The full exception text is shown, and the call reports a load error.
                        ret = Utilities.ErrorCode.ToolError.TOOL_ERR_CONFIG_LOAD;

                        ShowMessage(e.ToString());
                    }
                }
                else
                {
                    // The configuration is loaded but has no GlobalRouting section. Nothing is
                    // read, although the unit's tables were already reset at the start.
                    ret = Utilities.ErrorCode.ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                // No configuration is loaded at all. The same load error is returned, again after
                // the table reset.
                ret = Utilities.ErrorCode.ToolError.TOOL_ERR_CONFIG_LOAD;
            }

            // The caller gets TOOL_ERR_OK even when a collision message was shown, because
            // collisions are reported only through ShowMessage.
            return ret;

        }
    }
}
