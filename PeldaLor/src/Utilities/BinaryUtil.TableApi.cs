/*
 * Parses comma-separated switch configuration tokens into records and turns those records into
 * packed 32-bit register words, as part of BinaryUtil. The parse_* methods either return a record
 * (register, table, L2 or VLAN entry) or write into the shared static arrays gACLRuleArray and
 * gACLTemplateArray. The Table_API methods then fill caller-supplied word arrays from a record,
 * with _906x variants using a different layout, and compute the two hash indexes for L2 entries.
 * Multicast hashing and layout depend on ToolConfig's tool version and selected switch unit, read
 * at call time. setFwVersion reads version bytes from a firmware image to set the config length,
 * ASIC index and boot-up mode, and static tables name the bit fields of ACL template and action
 * registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;

using PcapDotNet.Packets;
using static PeldaLor.Utilities.BinaryUtil;

namespace PeldaLor.Utilities
{
    public partial class BinaryUtil
    {
        /// <summary>
        /// Relative path, so FileStream resolves it against the process's current directory;
        /// setFwVersion resets it to "image.bin" only for ToolVersion.OBRODEX and reads it
        /// unchanged for versions other than NORVOLIO906X.
        /// </summary>
        private static string target_fw_path = "image.bin";
        private static int g_final_config_length = 0;
        private static UInt32[] g_l2Table_entry_occupied = new UInt32[128];
        private static UInt32[] g_vlanTable_entry_occupied = new UInt32[32];
        private static string g_occupied_ent_list = "";
        /// <summary>
        /// Indexed directly by the rule number in the first token of each CFG_ACL_RULE line, so
        /// parse_aclRule_toke accepts only numbers 0..63, and a later line with the same number
        /// overwrites the earlier slot.
        /// </summary>
        private static struct_aclRule_info_form[] gACLRuleArray = new struct_aclRule_info_form[64];
        /// <summary>
        /// Indexed by the template number parsed in parse_aclTemplate_toke, so only 0 and 1 are
        /// accepted; any other number throws IndexOutOfRangeException.
        /// </summary>
        private static struct_aclTemplate_info_form[] gACLTemplateArray = new struct_aclTemplate_info_form[2];//max 2 tempaltes
        private static string[] g_acl_rule_used_string = new string[2];

        /// <summary>
        /// Each entry names one bit field of an ACL template register: register index, field name,
        /// most and least significant bit, and an optional comma list naming each value in order.
        /// Where the list is given, its length matches the field width: L3FMT spans bits 5..4, so
        /// its four names cover values 0..3 (0 = ARP, 3 = others), and the three bits of L4FMT need
        /// eight names.
        /// </summary>
        public static struct_acl_customized_reg[] g_acl_customized_field = {
            //acl template register 0 : 0x3300 ~0x3307            
            new struct_acl_customized_reg(0x00 , "ARP_SWIP"                ,15 , 15 ,""),
            new struct_acl_customized_reg(0x00 , "NonZeroOffset"           ,14 , 14 ,""),
            new struct_acl_customized_reg(0x00 , "SrcPhy"                  ,13 , 10 ,""),
            new struct_acl_customized_reg(0x00 , "L2FMT"                   ,9  , 8  ,""),
            new struct_acl_customized_reg(0x00 , "ItagExist"               ,7  , 7  ,""),
            new struct_acl_customized_reg(0x00 , "OtagExist"               ,6  , 6  ,""),
            new struct_acl_customized_reg(0x00 , "L3FMT"                   ,5  , 4  , "ARP,IPv4,IPv6,others"),
            new struct_acl_customized_reg(0x00 , "L4FMT"                   ,3  , 1  , "TCP,UDP,ICMP,IGMPv4,others,Reserved,Reserved,Reserved"),
            new struct_acl_customized_reg(0x00 , "PPPoE"                   ,0  , 0  ,""),

            //acl template register 8 : 0x3365 
            new struct_acl_customized_reg(0x08 , "OPRI_PB"                 ,15 , 13 ,""),
            new struct_acl_customized_reg(0x08 , "DEI_PB"                 ,12 , 12  ,""),
            new struct_acl_customized_reg(0x08 , "OVID_PB"                 ,11 , 0  ,""),
            //acl template register 9 : 0x3366
            new struct_acl_customized_reg(0x09 , "IPRI_PB"                 ,15 , 13 ,""),
            new struct_acl_customized_reg(0x09 , "ItagExist"               ,12 , 12 ,""),
            new struct_acl_customized_reg(0x09 , "IVID_PB"                 ,11 , 0  ,""),
            //acl template register 10 : 0x3367            
            new struct_acl_customized_reg(0x0A , "IPRI"                    , 15 , 13 , ""),
            new struct_acl_customized_reg(0x0A , "ItagExist and IVID not 0", 12 , 12 , ""),
            new struct_acl_customized_reg(0x0A , "OPRI"                    ,11  , 9  , ""),
            new struct_acl_customized_reg(0x0A , "DEI"                     ,8   , 8  , ""),
            new struct_acl_customized_reg(0x0A , "OtagExist and OVID not 0", 7  , 7  , ""),
            new struct_acl_customized_reg(0x0A , "PRI"                     ,6   , 4  , ""),
            new struct_acl_customized_reg(0x0A , "CFI"                     ,0   , 0  , ""),
            //acl template register 16 : 0x336d
            new struct_acl_customized_reg(0x10 , "DS"                      ,15 , 10 ,""),
            new struct_acl_customized_reg(0x10 , "MF"                      ,9  , 9  ,""),
            new struct_acl_customized_reg(0x10 , "Non Zero Offset"         ,8  , 8  ,""),
            new struct_acl_customized_reg(0x10 , "PTL"                     ,7  , 0  ,""),
            //acl template register 18 : 0x336f
            new struct_acl_customized_reg(0x12 , "GPI"                     ,11 , 0  , ""),
            //acl template register 21 : 0x3375
            new struct_acl_customized_reg(0x15 , "TCP_FLAG"                ,15 , 10 ,""),
            new struct_acl_customized_reg(0x15 , "IGMP TYPE"               ,7  , 0  ,""),
            //acl template register 22 : 0x3376
            new struct_acl_customized_reg(0x16 , "ICMP CODE"               ,15 , 8  ,""),
            new struct_acl_customized_reg(0x16 , "ICMP TYPE"               ,7  , 0  ,""),
            //acl template register 23 : 0x3377
            new struct_acl_customized_reg(0x17 , "PRIVEVIO_RLDP"                ,13 , 13 ,""),
            new struct_acl_customized_reg(0x17 , "TTL"                     ,12 , 11 ,""),
            new struct_acl_customized_reg(0x17 , "DF"                      ,10 , 10 ,""),
            new struct_acl_customized_reg(0x17 , "Data Type"               ,9  , 8  , "Reserved,unicastDA,multicastDA,broadcastDA"),
            new struct_acl_customized_reg(0x17 , "SPORT"                   ,7  , 0  ,""),
            //acl template register 24 : 0x3378
            new struct_acl_customized_reg(0x18 , "ARP OP"                  ,15 , 12 ,""),
            new struct_acl_customized_reg(0x18 , "VID_RC"                  ,11 , 4  ,""),
            new struct_acl_customized_reg(0x18 , "LEN_RC"                  ,3  , 0  ,""),
            //acl template register 25 : 0x3379
            new struct_acl_customized_reg(0x19 , "PORT_RC"                 ,15 , 12 ,""),
            new struct_acl_customized_reg(0x19 , "SPMC"                    ,11 , 8  ,""),
            new struct_acl_customized_reg(0x19 , "IP_RC"                   ,7  , 0  ,""),
            //acl template register 27 : 0x337b 
            new struct_acl_customized_reg(0x1b , "SPHY_Original"           ,11 , 8  ,""),
            new struct_acl_customized_reg(0x1b , "SPORT_Original"          ,7  , 0  ,""),
        };

        /// <summary>
        /// Two nine-slot arrays, one per template slot in gACLTemplateArray, with every slot
        /// starting at 0xFFFF; nine is also the number of index/status pairs parse_aclTemplate_toke
        /// reads per template.
        /// </summary>
        static UInt16[] g_acl_temp_customized_idx0 = { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF,
                                                0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
        static UInt16[] g_acl_temp_customized_idx1 = { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF,
                                                0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };


        /// <summary>
        /// Same layout as the template table, but for 32-bit action registers whose fields lie
        /// between bits 30 and 15; OPCODE is a single bit, so its two names map value 0 to normal
        /// forward and 1 to trap.
        /// </summary>
        public static struct_acl_action_reg[] g_acl_action_field = {
            //acl action register 0 : 0x3359
            new struct_acl_action_reg(0x00 , "OPCODE"                  ,30 , 30 ,"normal forward,trap"),
            new struct_acl_action_reg(0x00 , "CROSSVLAN"               ,29 , 29 ,"forward in VLAN,Cross different VLANs"),
            new struct_acl_action_reg(0x00 , "DPM"                     ,28 , 21 ,""),
            //acl action register 1 : 0x3374
            new struct_acl_action_reg(0x01 , "InVIDCtl"                ,30 , 29 ,""),
            new struct_acl_action_reg(0x01 , "InVIDInfo"               ,28 , 17 ,""),
            new struct_acl_action_reg(0x01 , "InnerTagOP"              ,16 , 15 ,""),
            //acl action register 2 : 0x3370
            new struct_acl_action_reg(0x02 , "TagSel"                  ,30 , 28 ,""),
            new struct_acl_action_reg(0x02 , "InPri"                   ,27 , 25 ,""),
            new struct_acl_action_reg(0x02 , "OutPri"                  ,24 , 22 ,""),
            new struct_acl_action_reg(0x02 , "DEI"                     ,21 , 21 ,""),
            //acl action register 3 : 0x337b
            new struct_acl_action_reg(0x03 , "Copy CPU Port Mask(p7:p4)",30 , 27 ,""),
        };

        private static byte[] g_aclTemplate_indexToRegister_mapping = {
            0xFF,0x01,0x02,0x03,0x04,0x05,0x06,0x0E,0x0F,0x0C,
            0x0D,0x13,0x14,0x07,0xFF,
        };

        private partial class Table_API
        {
            //get l2 unicast hash0 index 
            public static UInt32 hash0_unicast_index_get(struct_L2table_info_form l2tableEnt)
            {
                // Splits the 60-bit key (48 MAC bits plus the 12-bit VLAN ID, or the filter ID
                // when isULFID is set) into seven chunks of at most nine bits, XORs them and
                // shifts left by 3, so the result is always a multiple of 8; with a VID below 4096
                // and a filter ID below 64 it lies in 0..4088.
                UInt32 val;
                UInt32[] node = new UInt32[7];
                UInt32 fidvid;


                // mac[0] is source_mac_addr[5], which parse_l2table_token fills from the first MAC
                // token, so mac[0] is the first octet as written in the config and mac[5] the
                // last.
                UInt32[] mac = new UInt32[6];
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }


                // Each node takes the bits left over from one octet plus a slice of the next:
                // node[0] holds all of mac[5] and bit 0 of mac[4], node[1] holds bits 7..1 of
                // mac[4] and bits 1..0 of mac[3], and so on until node[4] ends with the low five
                // bits of mac[0].
                node[0] = (((mac[4]) & 0x01) << 8) | (mac[5]);
                node[1] = (((mac[3]) & 0x03) << 7) | (mac[4] >> 1);
                node[2] = (((mac[2]) & 0x07) << 6) | (mac[3] >> 2);
                node[3] = (((mac[1]) & 0x0f) << 5) | (mac[2] >> 3);
                node[4] = (((mac[0]) & 0x1f) << 4) | (mac[1] >> 4);
                // The ULFID case keys on the whole filter ID instead of VID bits 5..0, and node[6]
                // is then zero, so the VLAN ID takes no part in the hash.
                if (l2tableEnt.isULFID == true)
                    fidvid = l2tableEnt.filterID;
                else
                    fidvid = (l2tableEnt.vlanID & 0x3F);

                // mac[0] >> 5 supplies the three top bits of the first octet, which node[4] does
                // not use.
                node[5] = (fidvid << 3) | (mac[0] >> 5);

                if (l2tableEnt.isULFID == true)
                    node[6] = 0;
                else
                    node[6] = l2tableEnt.vlanID >> 6;

                // Example: an all-zero MAC with VID 1 and no ULFID gives node[5] = 1 << 3 = 8 and
                // every other node 0, so val = 8 and the result is 64; VID 64 instead gives
                // node[5] = 0, node[6] = 1 and a result of 8.
                val = node[0] ^ node[1] ^ node[2] ^ node[3]
                    ^ node[4] ^ node[5] ^ node[6];


                return val << 3;
            }

            //get l2 unicast hash1 index 
            public static UInt32 hash1_unicast_index_get(struct_L2table_info_form l2tableEnt)
            {
                // Uses the same bits per node as hash0_unicast_index_get but in another order
                // inside each nine-bit node, then XORs and shifts by 3 in the same way, so the
                // result is again a multiple of 8.
                UInt32 val;
                UInt32[] node = new UInt32[7];
                UInt32 fidvid;

                UInt32[] mac = new UInt32[6];
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }

                node[0] = (mac[5]) | (((mac[4]) & 0x01) << 8);
                // node[1] puts bits 7..3 of mac[4] at 4..0, bits 1..0 of mac[3] at 6..5 and bits
                // 2..1 of mac[4] at 8..7, which are the same nine bits as node[1] of hash0
                // rearranged.
                node[1] = (mac[4] >> 3) & 0x1f |
                    (((mac[3]) & 0x03) << 5) | (((mac[4] >> 1) & 0x03) << 7);
                node[2] = ((mac[3] >> 5) & 0x07) |
                    (((mac[2]) & 0x07) << 3) | (((mac[3] >> 2) & 0x07) << 6);
                node[3] = ((mac[2] >> 7) & 0x01) |
                    (((mac[1]) & 0x0f) << 1) | (((mac[2] >> 3) & 0x0f) << 5);
                node[4] = ((mac[0] >> 1) & 0x0f) | (mac[1] & 0xf0) |
                    (((mac[0]) & 0x01) << 8);
                if (l2tableEnt.isULFID == true)
                    fidvid = l2tableEnt.filterID;
                else
                    fidvid = (l2tableEnt.vlanID & 0x3F);

                // node[5] puts fidvid bits 5..3 at 2..0, the top three MAC bits at 5..3 and fidvid
                // bits 2..0 at 8..6.
                node[5] = (fidvid >> 3) | (((mac[0] >> 5) & 0x07) << 3) | ((fidvid & 0x07) << 6);

                // In the VLAN case node[6] puts VID bit 11 at bit 0 and VID bits 10..6 at bits
                // 5..1.
                if (l2tableEnt.isULFID == true)
                    node[6] = 0;
                else
                    node[6] = (l2tableEnt.vlanID >> 11) | (((l2tableEnt.vlanID >> 6) & 0x1f) << 1);



                // Example: an all-zero MAC with VID 1 gives node[5] = (1 & 7) << 6 = 64, so the
                // result is 512 where hash0 gives 64 for the same entry; VID 64 gives node[6] = 2
                // and a result of 16.
                val = node[0] ^ node[1] ^ node[2] ^ node[3]
                    ^ node[4] ^ node[5] ^ node[6];

                return val << 3;
            }


            //get l2 multicast hash0 index 
            public static UInt32 hash0_multicast_index_get(struct_L2table_info_form l2tableEnt)
            {
                // Same MAC chunking as hash0_unicast_index_get; only the VLAN/FID part differs,
                // and here it is chosen by a configuration flag instead of the entry's isULFID.
                UInt32 val;
                UInt32[] node = new UInt32[7];

                UInt32[] mac = new UInt32[6];
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }

                node[0] = (((mac[4]) & 0x01) << 8) | (mac[5]);
                node[1] = (((mac[3]) & 0x03) << 7) | (mac[4] >> 1);
                node[2] = (((mac[2]) & 0x07) << 6) | (mac[3] >> 2);
                node[3] = (((mac[1]) & 0x0f) << 5) | (mac[2] >> 3);
                node[4] = (((mac[0]) & 0x1f) << 4) | (mac[1] >> 4);
                // The flag comes from ToolConfig for the current tool version and switch unit
                // 0..3; any other unit number or tool version leaves it false, which keys the hash
                // on the VLAN ID.
                bool lutHashWithFid = false;
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            lutHashWithFid = ToolConfig.LutHashWithFid;
                            break;
                        case 1:
                            lutHashWithFid = ToolConfig.LutHashWithFid_S1;
                            break;
                        case 2:
                            lutHashWithFid = ToolConfig.LutHashWithFid_S2;
                            break;
                        case 3:
                            lutHashWithFid = ToolConfig.LutHashWithFid_S3;
                            break;
                    }
                }
                else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072;
                            break;
                        case 1:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072_S1;
                            break;
                        case 2:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072_S2;
                            break;
                        case 3:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072_S3;
                            break;
                    }
                }

                if (!lutHashWithFid)
                {
                    // Without FID keying this equals hash0_unicast_index_get for a non-ULFID
                    // entry, so unicast and multicast entries with the same MAC and VID get the
                    // same index.
                    node[5] = ((l2tableEnt.vlanID & 0x3F) << 3) | (mac[0] >> 5);
                    node[6] = l2tableEnt.vlanID >> 6;
                }
                else
                {
                    // With FID keying only the low four bits of the filter ID enter the hash and
                    // node[6] is zero; filter ID 5 with an all-zero MAC gives node[5] = 40 and a
                    // result of 320.
                    node[5] = ((l2tableEnt.filterID & 0x0F) << 3) | (mac[0] >> 5);
                    node[6] = 0;
                }

                val = node[0] ^ node[1] ^ node[2] ^ node[3]
                    ^ node[4] ^ node[5] ^ node[6];


                return val << 3;
            }

            //get l2 multicast hash1 index 
            public static UInt32 hash1_multicast_index_get(struct_L2table_info_form l2tableEnt)
            {
                // Same rearranged MAC chunking as hash1_unicast_index_get.
                UInt32 val;
                UInt32[] node = new UInt32[7];

                UInt32[] mac = new UInt32[6];
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }

                node[0] = (mac[5]) | (((mac[4]) & 0x01) << 8);
                node[1] = (mac[4] >> 3) & 0x1f |
                    (((mac[3]) & 0x03) << 5) | (((mac[4] >> 1) & 0x03) << 7);
                node[2] = ((mac[3] >> 5) & 0x07) |
                    (((mac[2]) & 0x07) << 3) | (((mac[3] >> 2) & 0x07) << 6);
                node[3] = ((mac[2] >> 7) & 0x01) |
                    (((mac[1]) & 0x0f) << 1) | (((mac[2] >> 3) & 0x0f) << 5);
                node[4] = ((mac[0] >> 1) & 0x0f) | (mac[1] & 0xf0) |
                    (((mac[0]) & 0x01) << 8);


                bool lutHashWithFid = false;
                // As in hash0, the flags read depend on the tool version, so both multicast
                // hashes agree about FID keying.
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            lutHashWithFid = ToolConfig.LutHashWithFid;
                            break;
                        case 1:
                            lutHashWithFid = ToolConfig.LutHashWithFid_S1;
                            break;
                        case 2:
                            lutHashWithFid = ToolConfig.LutHashWithFid_S2;
                            break;
                        case 3:
                            lutHashWithFid = ToolConfig.LutHashWithFid_S3;
                            break;
                    }
                }
                else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                {
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072;
                            break;
                        case 1:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072_S1;
                            break;
                        case 2:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072_S2;
                            break;
                        case 3:
                            lutHashWithFid = ToolConfig.LutHashWithFid9072_S3;
                            break;
                    }
                }

                
                if (!lutHashWithFid)
                {
                    // Without FID keying node[5] and node[6] equal those of
                    // hash1_unicast_index_get for a non-ULFID entry, so both hash1 variants agree
                    // for the same MAC and VID.
                    node[5] = ((l2tableEnt.vlanID >> 3) & 0x07) | (((mac[0] >> 5) & 0x07) << 3) | ((l2tableEnt.vlanID & 0x07) << 6);
                    node[6] = (l2tableEnt.vlanID >> 11) | (((l2tableEnt.vlanID >> 6) & 0x1f) << 1);
                }
                else if (lutHashWithFid)
                {
                    // The top 3 MAC bits are mixed into node[5] at bits 5..3, as in the other branch.
                    node[5] = ((l2tableEnt.filterID >> 3) & 0x01) | (((mac[0] >> 5) & 0x07) << 3) | ((l2tableEnt.filterID & 0x07) << 6);
                    // With FID keying, filter ID bit 3 goes to bit 0 and bits 2..0 to bits 8..6;
                    // filter ID 9 with an all-zero MAC gives node[5] = 1 | 64 = 65 and, with
                    // node[6] zero, a result of 520.
                    node[6] = 0;
                }

                val = node[0] ^ node[1] ^ node[2] ^ node[3]
                    ^ node[4] ^ node[5] ^ node[6];

                return val = val << 3;
            }


            //translate config data struct to register value
            public static void L2Table_struct_to_regList_unicast(struct_L2table_info_form l2tableEnt, UInt32[] val)
            {
                // Writes only the first three elements of the caller's array, so val needs at
                // least three elements; the words are built from scratch and do not depend on what
                // val held before.
                Byte inverse_fid;
                UInt32[] mac = new UInt32[6];
                // With MAC 00:11:22:33:44:55, mac[0] = 0x00 and mac[4] = 0x44, so val[1] = 0x22 |
                // 0x33 << 7 | 0x22 << 15 | 0x11 << 23 = 0x089119A2.
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }

                // A non-ULFID entry writes 0xF into the four-bit FID field at bits 7..4; a ULFID
                // entry writes its filter ID cast to a byte.
                if (l2tableEnt.isULFID == false)
                    inverse_fid = 0xf;
                else
                    inverse_fid = (Byte)l2tableEnt.filterID;



                // Layout: val[0] has the FID at bits 7..4, the busy bit at 8, the source port from
                // bit 12 and the value 3 at bits 16..15; val[1] has bits 7..1 of mac[4] at 6..0,
                // then mac[3], mac[2] and mac[1] in successive bytes from bit 7, and bit 0 of
                // mac[0] at bit 31; val[2] has bits 7..1 of mac[0] at 6..0 and the VLAN ID from
                // bit 7. mac[5] and bit 0 of mac[4] go into no word, and these are exactly the
                // bits of node[0] in both hash functions.
                val[2] = val[1] = val[0] = 0;

                //L2 unicast table word2 (0x6004)
                val[0] = (UInt32)inverse_fid << 4
                    | 1 << 8//busy bit
                    | l2tableEnt.sourcePort << 12 //src_port
                    | 3 << 15; //wan port isolation

                //L2 unicast table word1 (0x6008)
                val[1] = ((mac[4] & 0xfe) >> 1) | (mac[3] << 7) | (mac[2] << 15)
                    | (mac[1] << 23) | ((mac[0] & 1) << 31);

                //L2 unicast table word0 (0x600c)
                val[2] = ((mac[0] & 0xfe) >> 1) | (l2tableEnt.vlanID << 7);

            }

            //translate config data struct to register value, For 906x
            public static void L2Table_struct_to_regList_unicast_906x(struct_L2table_info_form l2tableEnt, UInt32[] val)
            {
                // Same inputs as L2Table_struct_to_regList_unicast, but with a byte-aligned MAC
                // layout and ten port-isolation bits; val again needs at least three elements.
                Byte inverse_fid;
                UInt32[] mac = new UInt32[6];
                // The MAC 00:11:22:33:44:55 gives val[1] = 0x44 | 0x33 << 8 | 0x22 << 16 | 0x11 <<
                // 24 = 0x11223344 and val[2] = 0x00 | VID << 8.
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }

                if (l2tableEnt.isULFID == false)
                    inverse_fid = 0xf;
                else
                    inverse_fid = (Byte)l2tableEnt.filterID;

                val[2] = val[1] = val[0] = 0;

                // val[0] sets bits 25..16 for port isolation instead of 3 << 15; val[1] keeps
                // mac[4] with bit 0 cleared in bits 7..0, and val[2] holds mac[0] whole in bits
                // 7..0 and the VLAN ID cut to 12 bits from bit 8.
                val[0] = (UInt32)inverse_fid << 4
                    | 1 << 8//busy bit
                    | l2tableEnt.sourcePort << 12 //src_port
                    | 0x3FF << 16; //port isolation

                //L2 unicast table word1 (0x6008)
                val[1] = (mac[4] & 0xfe) | (mac[3] << 8) | (mac[2] << 16)
                    | (mac[1] << 24);

                //L2 unicast table word0 (0x600c)
                val[2] = mac[0] | ((l2tableEnt.vlanID & 0xfff) << 8);
            }

            //translate config data struct to register value
            public static void L2Table_struct_to_regList_multicast(struct_L2table_info_form l2tableEnt, UInt32[] val)
            {
                // Multicast word 0 has no busy bit and no isolation bits: the filter ID cut to
                // four bits sits at 7..4 and sourcePort starts at bit 8 unmasked; val[1] uses the
                // same MAC packing as the unicast form.
                UInt32[] mac = new UInt32[6];
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }

                val[2] = val[1] = val[0] = 0;


                //L2 unicast table word2 (0x6004)/multicast table word0
                val[0] = (l2tableEnt.filterID & 0xF) << 4 //fid
                    | l2tableEnt.sourcePort << 8; //src_port or tgtport

                //L2 unicast table word1 (0x6008)/multicast table word1
                val[1] = ((mac[4] & 0xfe) >> 1) | (mac[3] << 7) | (mac[2] << 15)
                    | (mac[1] << 23) | ((mac[0] & 1) << 31);

                // The flag is chosen by switch unit alone from the LutHashWithFid set, without
                // checking the tool version, and units outside 0..3 leave it false; when it is
                // set, val[2] carries the filter ID from bit 7 instead of the VLAN ID, matching
                // the choice hash0_multicast_index_get makes for ToolVersion.OBRODEX.
                bool lutHashWithFid = false;
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        lutHashWithFid = ToolConfig.LutHashWithFid;
                        break;
                    case 1:
                        lutHashWithFid = ToolConfig.LutHashWithFid_S1;
                        break;
                    case 2:
                        lutHashWithFid = ToolConfig.LutHashWithFid_S2;
                        break;
                    case 3:
                        lutHashWithFid = ToolConfig.LutHashWithFid_S3;
                        break;
                }

                //L2 multicast table word0 (0x600c)
                if (lutHashWithFid)
                    val[2] = ((mac[0] & 0xfe) >> 1) | (l2tableEnt.filterID << 7);
                else
                    val[2] = ((mac[0] & 0xfe) >> 1) | (l2tableEnt.vlanID << 7);

            }

            //translate config data struct to register value
            public static void L2Table_struct_to_regList_multicast_906x(struct_L2table_info_form l2tableEnt, UInt32[] val)
            {
                // The 906x multicast layout reads no flag: the filter ID goes unmasked to bit 4,
                // sourcePort is cut to 17 bits from bit 8, and val[2] always holds the VLAN ID, so
                // FID keying does not change these words.
                UInt32[] mac = new UInt32[6];
                for (Byte i = 0; i < 6; ++i)
                {
                    mac[i] = l2tableEnt.source_mac_addr[5 - i];
                }

                val[2] = val[1] = val[0] = 0;

                val[0] = l2tableEnt.filterID << 4 //fid
                    | (l2tableEnt.sourcePort&0x1ffff) << 8; //src_port or tgtport

                //L2 unicast table word1 (0x6008)/multicast table word1
                val[1] = (mac[4] & 0xfe) | (mac[3] << 8) | (mac[2] << 16)
                    | (mac[1] << 24);

                //L2 multicast table word0 (0x600c)
                val[2] = (mac[0] ) | ((l2tableEnt.vlanID & 0xfff) << 8);
            }

            //translate config data struct to register value
            public static void vlanTable_struct_to_regList(struct_VlanTable_info_form vlanTableEnt, UInt32[] val)
            {
                // val[0] is assigned whole, then flags are ORed in, and only val[0] is written.
                // Only VID bits 11..8 are stored, at bits 4..1 (VID 0x123 contributes 0x100 >> 7 =
                // 2), and the filter ID starts at bit 10, the untagged mask at 14 and the member
                // mask at 22.
                val[0] = 0x00000001 | //hardware lookup
                    ((vlanTableEnt.vlanID & 0x0f00) >> 7) | //vid_hi
                    (vlanTableEnt.filterID << 10) | //fid
                    ((UInt32)vlanTableEnt.untaggedPort << 14) | //egr_untag
                    ((UInt32)vlanTableEnt.memberPort << 22); //egr_mbr

                // ULFID is bit 9 and VLAN-based forwarding is bit 8; VID 0x123, FID 1, both flags
                // set and no ports give 1 | 2 | 0x400 | 0x200 | 0x100 = 0x703.
                if (vlanTableEnt.isULFID == true)//ulfid
                    val[0] |= 1 << 9;


                if (vlanTableEnt.vlanBaseForward == true)//vid_base_fwd
                    val[0] |= 1 << 8;
            }


            //translate config data struct to register value
            public static void vlanTable_struct_to_regList_906x(struct_VlanTable_info_form vlanTableEnt, UInt32[] val)
            {
                // The 906x layout stores no VID bits: the filter ID is at bit 3, the untagged mask
                // at bit 7, ULFID at bit 2, VLAN-based forwarding at bit 1, and the member mask
                // fills val[1].
                val[0] = 0x00000001 | //hardware lookup
                    (vlanTableEnt.filterID << 3) | //fid
                    ((UInt32)vlanTableEnt.untaggedPort << 7); //egr_untag

                val[1] = (UInt32)vlanTableEnt.memberPort; //egr_mbr

                if (vlanTableEnt.isULFID == true)//ulfid
                    val[0] |= 1 << 2;


                if (vlanTableEnt.vlanBaseForward == true)//vid_base_fwd
                    val[0] |= 1 << 1;

                // val[2] is only ORed with bits 17 and 18 here, so its other bits stay as the
                // caller left them; interface_id sets bit 18 only when it equals 1.
                if (vlanTableEnt.interface_valid == true)//interface valid
                    val[2] |= 1 << 17;
    
                if (vlanTableEnt.interface_id == 1)//interface id
                    val[2] |= 1 << 18;

            }

            //translate record struct (aclRule_info_form) to register value (for reg_list_by_data_ACL_rule_template)
            public static void aclTable_struct_to_regList(struct_aclRule_info_form aclTableEnt, UInt32[] val)
            {
                // Packs nine 16-bit hit values and nine masks into ten words, two per word with
                // the even index in the low half; the ninth value shares val[4] with the valid
                // flag at bit 16, so val needs ten elements. Example: rule_hit_value[0] = 0x1234
                // and rule_hit_value[1] = 0xABCD give val[0] = 0xABCD1234.
                val[0] = (aclTableEnt.rule_hit_value[0])
                    | ((UInt32)aclTableEnt.rule_hit_value[1] << 16);

                val[1] = (aclTableEnt.rule_hit_value[2])
                    | ((UInt32)aclTableEnt.rule_hit_value[3] << 16);

                val[2] = (aclTableEnt.rule_hit_value[4])
                    | ((UInt32)aclTableEnt.rule_hit_value[5] << 16);

                val[3] = (aclTableEnt.rule_hit_value[6])
                    | ((UInt32)aclTableEnt.rule_hit_value[7] << 16);

                val[4] = (aclTableEnt.rule_hit_value[8])
                    | ((UInt32)1 << 16); //rule_valid

                val[5] = (aclTableEnt.rule_mask[0])
                    | ((UInt32)aclTableEnt.rule_mask[1] << 16);

                val[6] = (aclTableEnt.rule_mask[2])
                    | ((UInt32)aclTableEnt.rule_mask[3] << 16);

                val[7] = (aclTableEnt.rule_mask[4])
                    | ((UInt32)aclTableEnt.rule_mask[5] << 16);

                val[8] = (aclTableEnt.rule_mask[6])
                    | ((UInt32)aclTableEnt.rule_mask[7] << 16);

                // The ninth mask has no partner, so val[9] holds it in the low half only.
                val[9] = (aclTableEnt.rule_mask[8]);

            }

            //translate record struct (aclRule_info_form_906x) to register value (for reg_list_by_data_ACL_rule_template), For 906x
            public static void aclTable_struct_to_regList_906x(struct_aclRule_info_form_906x aclTableEnt, UInt32[] val)
            {
                // The 906x rule has twelve values and twelve masks: values fill val[0..5], val[6]
                // is the valid flag, masks fill val[7..12] and val[13] is a second valid flag, so
                // val needs fourteen elements.
                val[0] = (aclTableEnt.rule_hit_value[0])
                    | ((UInt32)aclTableEnt.rule_hit_value[1] << 16);

                val[1] = (aclTableEnt.rule_hit_value[2])
                    | ((UInt32)aclTableEnt.rule_hit_value[3] << 16);

                val[2] = (aclTableEnt.rule_hit_value[4])
                    | ((UInt32)aclTableEnt.rule_hit_value[5] << 16);

                val[3] = (aclTableEnt.rule_hit_value[6])
                    | ((UInt32)aclTableEnt.rule_hit_value[7] << 16);

                val[4] = (aclTableEnt.rule_hit_value[8])
                    | ((UInt32)aclTableEnt.rule_hit_value[9] << 16);

                val[5] = (aclTableEnt.rule_hit_value[10])
                    | ((UInt32)aclTableEnt.rule_hit_value[11] << 16);

                val[6] = (UInt32)1; //rule_valid

                val[7] = (aclTableEnt.rule_mask[0])
                    | ((UInt32)aclTableEnt.rule_mask[1] << 16);

                val[8] = (aclTableEnt.rule_mask[2])
                    | ((UInt32)aclTableEnt.rule_mask[3] << 16);

                val[9] = (aclTableEnt.rule_mask[4])
                    | ((UInt32)aclTableEnt.rule_mask[5] << 16);

                val[10] = (aclTableEnt.rule_mask[6])
                    | ((UInt32)aclTableEnt.rule_mask[7] << 16);

                val[11] = (aclTableEnt.rule_mask[8])
                    | ((UInt32)aclTableEnt.rule_mask[9] << 16);
                val[12] = (aclTableEnt.rule_mask[10])
                    | ((UInt32)aclTableEnt.rule_mask[11] << 16);
                val[13] = (UInt32)1; //rule_valid
            }


            //translate record struct (aclRule_info_form) to register value (for reg_list_by_data_ACL_hit_action)
            public static void aclActionInfoField_struct_to_regList(struct_aclRule_info_form aclTableEnt, UInt32[] val)
            {
                // Action codes 0..6 become a single bit whose position comes from
                // g_aclAction_indexToRegister_mapping; any code above 6 clears val[0]. val[1]
                // carries acl_action_aif unchanged and val[2] and val[3] are cleared, so val needs
                // four elements.
                if (aclTableEnt.acl_hit_action > 6)
                    val[0] = 0; //bit0, UDP_do_not_care
                else                
                    val[0] = (UInt32)1 << g_aclAction_indexToRegister_mapping[(Byte)aclTableEnt.acl_hit_action];

                val[1] = aclTableEnt.acl_action_aif;
                val[2] = 0;
                val[3] = 0;
            }
            //translate record struct (aclRule_info_form) to register value (for reg_list_by_data_ACL_Policer)
            public static void aclPolicerField_struct_to_regList(struct_aclRule_info_form aclTableEnt, UInt32[] val)
            {
                // Bit 31 is always set, the token count starts at bit 8 and the threshold is ORed
                // into the low bits unmasked; token count 0x10 and threshold 0x05 give 0x80001005,
                // and val[1] carries policer_value.
                val[0] = (1u << 31) | aclTableEnt.policer_token_cnt << 8 | aclTableEnt.policer_threshole;
                val[1] = aclTableEnt.policer_value;
            }

            //translate record struct (aclRule_info_form_906x) to register value (for reg_list_by_data_ACL_hit_action), For 906x
            public static void aclActionInfoField_struct_to_regList_906x(struct_aclRule_info_form_906x aclTableEnt, UInt32[] val)
            {
                // The two lists are parallel only for hit actions: each of the three
                // acl_hit_action slots is kept with its acl_action_aif word unless it is 0x00 or
                // 0x07. The four acl_action_list entries are then appended to listFiledAct
                // whatever their value and without data words.
                List<UInt16> listFiledAct = new List<UInt16>();
                List<UInt32> listFiledData = new List<UInt32>();

                for (UInt16 i = 0; i < 3; i++)
                {
                    if ((aclTableEnt.acl_hit_action[i] != 0x00) && (aclTableEnt.acl_hit_action[i] != 0x07))
                    {
                        listFiledAct.Add(aclTableEnt.acl_hit_action[i]);
                        listFiledData.Add(aclTableEnt.acl_action_aif[i]);
                    }
                }

                for (int i = 0; i < 4; i++)
                {
                    listFiledAct.Add(aclTableEnt.acl_action_list[i]);
                }

                if (listFiledAct.Count == 0)
                {
                    val[0] = 0;  //bit0, UDP_do_not_care
                    val[1] = 0;
                    val[2] = 0;
                    val[3] = 0;
                }
                else
                {
                    // Data words fill val[1], val[2] and so on in the order their actions were
                    // kept, at most three; slots past the kept count are left as they were.
                    UInt16 iIdx = 1;

                    // Bits are ORed into val[0] without clearing it first, so the caller passes a
                    // cleared array; zero entries, such as unused acl_action_list slots, add no
                    // bit. Kept actions mapping to bits 3 and 5 give val[0] = 0x28.
                    foreach (UInt16 i_listFiledAct in listFiledAct)
                    {
                        if (i_listFiledAct != 0x00)
                            val[0] |= (UInt32)1 << g_aclAction_indexToRegister_mapping_906x[i_listFiledAct];
                    }

                    foreach (UInt32 i_listFiledData in listFiledData)
                    {
                        val[iIdx] = i_listFiledData;
                        iIdx++;
                    }
                }
            }
            //translate record struct (aclRule_info_form) to register value (for reg_list_by_data_ACL_Policer), For 906x
            public static void aclPolicerField_struct_to_regList_906x(struct_aclRule_info_form_906x aclTableEnt, UInt32[] val)
            {
                // Same packing as aclPolicerField_struct_to_regList, read from the 906x record.
                val[0] = (1u << 31) | aclTableEnt.policer_token_cnt << 8 | aclTableEnt.policer_threshole;
                val[1] = aclTableEnt.policer_value;
            }


        }

        //read firmware version from image, derive config length and boot up mode
        private bool setFwVersion()
        {
            // For ToolVersion.OBRODEX the image path is reset to "image.bin"; NORVOLIO906X returns
            // true at once without reading anything, and other versions read whatever
            // target_fw_path holds.
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                target_fw_path = "image.bin";
            else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                return true;

            // Any exception, such as a missing file or a failed read, makes the method return
            // false.
            try
            {
                int asicVer, fwMainVer, fwSubVer, fwDay, fwMonth;

                using (FileStream fs = new FileStream(target_fw_path, FileMode.Open, FileAccess.Read))
                {
                    // An OBRODEX image larger than 32 KiB is taken as a flash-boot image without
                    // reading its version, and fixed values are used.
                    if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX && fs.Length > 0x8000)
                    {
                        gBootUpModeSelIdx = 2;
                        gFWCfgLen = 475;
                        return true;
                    }

                    // The four version bytes come from offsets 0x7FFA..0x7FFD. The high nibble of
                    // byte 0 is the ASIC version, its low nibble and byte 1 form a 12-bit main
                    // version, byte 2 holds a 3-bit sub version over a 5-bit day, and the high
                    // nibble of byte 3 is the month; bytes 0x21 0x05 0x4F 0x30 give ASIC 2, main
                    // 0x105, sub 2, day 15 and month 3.
                    fs.Seek(0x7FFA, SeekOrigin.Begin);
                    fs.Read(fwVer, 0, 4);

                    asicVer = (fwVer[0] & 0xF0) >> 4;
                    fwMainVer = ((fwVer[0] & 0x0F) << 8) | fwVer[1];
                    fwSubVer = (fwVer[2] & 0xE0) >> 5;
                    fwDay = fwVer[2] & 0x1F;
                    fwMonth = (fwVer[3] & 0xF0) >> 4;

                    bool invalidVer;
                    // An ASIC nibble of 0 or 0xF, a zero day, or a month of 0 or above 12 marks
                    // the image invalid, and the method returns false before changing
                    // gAsicVerstionSelIdx, gIsRomCodeMode, gFWCfgLen or gBootUpModeSelIdx.
                    if (asicVer == 0xF || asicVer == 0)
                        invalidVer = true;
                    else if (fwDay == 0 || fwDay > 31 || fwMonth == 0)
                        invalidVer = true;
                    else
                        invalidVer = fwMonth > 12;

                    if (invalidVer)
                        return false;

                    // The index is the ASIC nibble minus one, so valid nibbles 1..14 give 0..13;
                    // ASIC 2 from the example gives index 1 and a config length of 124.
                    gAsicVerstionSelIdx = asicVer - 1;

                    // ROM code mode needs both the main and the sub version to be zero, while the
                    // boot-up mode below checks only the main version.
                    if (fwMainVer == 0 && fwSubVer == 0)
                        gIsRomCodeMode = true;
                    else
                        gIsRomCodeMode = false;

                    // Indexes 1, 3, 4, 5, 6 and 7 have their own lengths; 0, 2 and 8 or more fall
                    // through to 284.
                    if (gAsicVerstionSelIdx == 1)
                        gFWCfgLen = 124;
                    else if (gAsicVerstionSelIdx == 3)
                        gFWCfgLen = 436;
                    else if (gAsicVerstionSelIdx == 4)
                        gFWCfgLen = 460;
                    else if (gAsicVerstionSelIdx == 5)
                    {
                        // Index 5 gives 475 for either listed tool version; any other tool version
                        // leaves gFWCfgLen unchanged.
                        if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                            gFWCfgLen = 475;
                        else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                            gFWCfgLen = 475;
                    }
                    else if (gAsicVerstionSelIdx == 6)
                        gFWCfgLen = 467;
                    else if (gAsicVerstionSelIdx == 7)
                        gFWCfgLen = 475;
                    else
                        gFWCfgLen = 284;

                    // Any image larger than 32 KiB gets boot-up mode 2 (an OBRODEX image that
                    // large has already returned), a zero main version gives 0 and anything else
                    // gives 1; the example image of at most 32 KiB with main 0x105 gets mode 1.
                    if (fs.Length > 0x8000)
                        gBootUpModeSelIdx = 2;
                    else if (fwMainVer == 0)
                        gBootUpModeSelIdx = 0;
                    else
                        gBootUpModeSelIdx = 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        //parse config option token
        private privevio_config_value parse_cfg_token(string cfgStr)
        {
            // Tokens 0..4 hold index, type, valid flag, name and selection mode, then come one
            // token per selectable option and the selected index as the last token, so names and
            // option texts cannot contain commas. Convert.ToBoolean accepts only "True" or "False"
            // in any case and throws otherwise.
            privevio_config_value tmpOption = new privevio_config_value();

            string[] sArray_token = cfgStr.Split(',');

            tmpOption.index = Convert.ToInt32(sArray_token[0]);
            tmpOption.type = Convert.ToInt32(sArray_token[1]);

            if (Convert.ToBoolean(sArray_token[2]))
                tmpOption.valid = true;
            else
                tmpOption.valid = false;

            tmpOption.name = sArray_token[3];

            int sArray_token_idx = 5, reg_idx = 0;

            tmpOption.selMode = Convert.ToInt32(sArray_token[4]);

            // Options are tokens 5 through Length - 2: "1,0,True,Speed,0,A|...,B|...,1" has eight
            // tokens, parses tokens 5 and 6 as options and reads the selected index 1 from token
            // 7; with exactly six tokens there are no options and token 5 is the selected index.
            while (sArray_token_idx < (sArray_token.Length - 1))
            {
                string[] sel_token = sArray_token[sArray_token_idx].Split('|');
                sel_config_list tmp_sel_config_list = new sel_config_list();

                tmp_sel_config_list.selItem = sel_token[0];

                reg_idx = 0;
                // After the option text each register takes six '|' fields: domain, address (hex),
                // default value (hex), MSB, LSB and field value (decimal). "A|0|1A00|0|3|2|1"
                // yields one register at 0x1A00 with bits 3..2 set to 1, and a field count after
                // the text that is not a multiple of six makes the last group read past the array
                // and throw.
                while (((reg_idx * 6) + 1) < sel_token.Length)
                {
                    set_reg_list tmpRegLst = new set_reg_list();
                    tmpRegLst.regAddr = Convert.ToUInt32(sel_token[2 + reg_idx * 6], 16);
                    tmpRegLst.regDefVal = Convert.ToUInt32(sel_token[3 + reg_idx * 6], 16);
                    tmpRegLst.bitMsb = Convert.ToInt32(sel_token[4 + reg_idx * 6]);
                    tmpRegLst.bitLsb = Convert.ToInt32(sel_token[5 + reg_idx * 6]);
                    tmpRegLst.fieldVal = Convert.ToUInt32(sel_token[6 + reg_idx * 6]);
                    tmpRegLst.regDomain = Convert.ToInt32(sel_token[1 + reg_idx * 6]);

                    reg_idx++;
                    tmp_sel_config_list.setRegLstHdr.AddLast(tmpRegLst);
                }

                tmpOption.config_option_list_header.AddLast(tmp_sel_config_list);

                sArray_token_idx++;
            }

            // With at least six tokens the loop stops at Length - 1, so this reads the last token.
            tmpOption.selectedIndex = Convert.ToInt32(sArray_token[sArray_token_idx]);

            return tmpOption;
        }

        //parse OCP SWR REG token
        private struct_ocp_swr_reg parse_ocp_swr_reg_token(string cfgStr)
        {
            // Five tokens are read: valid flag, register type in decimal, then address, default
            // value and configured value in hexadecimal; extra tokens are ignored and fewer throw
            // IndexOutOfRangeException.
            struct_ocp_swr_reg tmpListHdr = new struct_ocp_swr_reg();

            string[] sArray_token = cfgStr.Split(',');

            tmpListHdr.valid = Convert.ToBoolean(sArray_token[0]);
            tmpListHdr.regType = Convert.ToInt32(sArray_token[1]);

            tmpListHdr.regAddr = Convert.ToUInt32(sArray_token[2], 16);
            tmpListHdr.regDefVal = Convert.ToUInt32(sArray_token[3], 16);
            tmpListHdr.regCfgVal = Convert.ToUInt32(sArray_token[4], 16);

            return tmpListHdr;
        }

        //parse OCP SWR TABLE token
        private struct_table_reg parse_table_token(string cfgStr)
        {
            // Eight tokens are read: valid flag, table type in decimal, then table address, length
            // and four data words in hexadecimal, the data words going into data_array slots 0..3.
            struct_table_reg tmpListHdr = new struct_table_reg();

            string[] sArray_token = cfgStr.Split(',');

            tmpListHdr.valid = Convert.ToBoolean(sArray_token[0]);
            tmpListHdr.tabType = Convert.ToUInt32(sArray_token[1]);

            tmpListHdr.tabAddr = Convert.ToUInt32(sArray_token[2], 16);
            tmpListHdr.tabLen = Convert.ToUInt32(sArray_token[3], 16);

            tmpListHdr.data_array[0] = Convert.ToUInt32(sArray_token[4], 16);
            tmpListHdr.data_array[1] = Convert.ToUInt32(sArray_token[5], 16);
            tmpListHdr.data_array[2] = Convert.ToUInt32(sArray_token[6], 16);
            tmpListHdr.data_array[3] = Convert.ToUInt32(sArray_token[7], 16);

            return tmpListHdr;
        }

        //parse L2 table token
        public struct_L2table_info_form parse_l2table_token(string cfgStr)
        {
            // Token 0 is the serial number and tokens 1..6 the MAC octets in hex, followed by hash
            // algorithm, source port, ULFID flag, VLAN ID and filter ID. The octets are stored
            // reversed, so "0,00,11,22,33,44,55,..." puts 0x55 in source_mac_addr[0] and 0x00 in
            // source_mac_addr[5], and the Table_API methods reverse them again so that their
            // mac[0] is the first octet written.
            struct_L2table_info_form tmpListHdr = new struct_L2table_info_form();

            string[] sArray_token = cfgStr.Split(',');

            tmpListHdr.serialNumber = Convert.ToUInt32(sArray_token[0]);

            for (int i = 0; i < 6; ++i)
            {
                tmpListHdr.source_mac_addr[5 - i] = Convert.ToByte(sArray_token[i + 1], 16);
            }

            tmpListHdr.hashAlgorithm = Convert.ToUInt32(sArray_token[7]);
            tmpListHdr.sourcePort = Convert.ToUInt32(sArray_token[8]);


            tmpListHdr.isULFID = Convert.ToBoolean(sArray_token[9]);

            tmpListHdr.vlanID = Convert.ToUInt32(sArray_token[10]);
            tmpListHdr.filterID = Convert.ToUInt32(sArray_token[11]);

            return tmpListHdr;
        }

        //parse vlan table token
        public struct_VlanTable_info_form parse_vlantable_token(string cfgStr)
        {
            // Serial number, VLAN ID and filter ID are decimal, then come the ULFID and
            // VLAN-based-forwarding flags and the member and untagged masks in hex, cut to 16
            // bits; "1,100,0,False,True,F,3" gives members 0xF and untagged 0x3.
            struct_VlanTable_info_form tmpListHdr = new struct_VlanTable_info_form();

            string[] sArray_token = cfgStr.Split(',');

            tmpListHdr.serialNumber = Convert.ToUInt32(sArray_token[0]);

            tmpListHdr.vlanID = Convert.ToUInt32(sArray_token[1]);
            tmpListHdr.filterID = Convert.ToUInt32(sArray_token[2]);

            tmpListHdr.isULFID = Convert.ToBoolean(sArray_token[3]);
            tmpListHdr.vlanBaseForward = Convert.ToBoolean(sArray_token[4]);
            tmpListHdr.memberPort = Convert.ToUInt16(sArray_token[5], 16);
            tmpListHdr.untaggedPort = Convert.ToUInt16(sArray_token[6], 16);

            return tmpListHdr;
        }

        //parse CFG_ACL_RULE token
        public void parse_aclRule_toke(string cfgStr)
        {
            // The rule is written in place into the gACLRuleArray slot named by token 0, replacing
            // that slot's fields, and at least 26 tokens are needed.
            UInt16 aclIndex;

            string[] sArray_token = cfgStr.Split(',');

            //set variable to known index
            aclIndex = Convert.ToUInt16(sArray_token[0]);

            //set variable to known state
            gACLRuleArray[aclIndex].ruleStatus = Convert.ToUInt16(sArray_token[1]);

            // Tokens 2..19 alternate mask and hit value for nine fields: field i reads its mask
            // from token 2 + 2i and its value from token 3 + 2i, so field 8 uses tokens 18 and 19.
            for (byte i = 0; i < 9; i++)
            {
                gACLRuleArray[aclIndex].rule_mask[i]
                    = Convert.ToUInt16(sArray_token[2 + 2 * i], 16);

                gACLRuleArray[aclIndex].rule_hit_value[i]
                    = Convert.ToUInt16(sArray_token[2 + 2 * i + 1], 16);
            }

            // The action code and its aif word are decimal, the policer enable flag is Boolean,
            // and the policer value, token count and threshold are hex;
            // aclPolicerField_struct_to_regList later packs those last three.
            gACLRuleArray[aclIndex].acl_hit_action
                = Convert.ToUInt16(sArray_token[20]);

            gACLRuleArray[aclIndex].acl_action_aif
                = Convert.ToUInt32(sArray_token[21]);

            gACLRuleArray[aclIndex].enPolicer
                = Convert.ToBoolean(sArray_token[22]);

            gACLRuleArray[aclIndex].policer_value
                = Convert.ToUInt32(sArray_token[23], 16);

            gACLRuleArray[aclIndex].policer_token_cnt
                = Convert.ToUInt32(sArray_token[24], 16);

            gACLRuleArray[aclIndex].policer_threshole
                = Convert.ToUInt32(sArray_token[25], 16);
        }

        //parse CFG_ACL_TEMPLATE token
        public void parse_aclTemplate_toke(string cfgStr)
        {
            // The part before the first '|' holds the template number (0 or 1) and nine pairs of
            // template index and status in decimal, pair i using comma tokens 1 + 2i and 2 + 2i,
            // so 19 tokens are read and that gACLTemplateArray slot is overwritten in place.
            UInt16 tempIndex;
            string[] sArray_token = cfgStr.Split('|');

            string[] sArray_token1 = sArray_token[0].Split(',');

            tempIndex = Convert.ToUInt16(sArray_token1[0]);
            for (int i = 0; i < 9; i++)
            {
                gACLTemplateArray[tempIndex].templateIndex[i] =
                    Convert.ToUInt32(sArray_token1[1 + i * 2]);

                gACLTemplateArray[tempIndex].templateStatus[i] =
                    Convert.ToUInt32(sArray_token1[1 + 2 * i + 1]);
            }

            string[] sArray_token2 = sArray_token[1].Split(',');
        }
    }
}
