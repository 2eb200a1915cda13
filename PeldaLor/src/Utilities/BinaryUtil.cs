/*
 * Keeps the working state of a binary configuration tool: many linked lists, each paired with a
 * "NodeNow" node field used as a walking cursor, plus firmware-config sizes, fixed label tables
 * and index tables. The constructor calls setFwVersion and, only when it returns true, numbers the
 * entries of gPRIVEVIOCfgLstHdr in list order. Two parsers turn comma-separated text into state:
 * one builds a 64-word occupancy bitmap of L2 table entries, the other rebuilds the skip-register
 * list. getMD5Hash produces a 16-byte digest, chaining two MD5 passes for inputs over 2048 bytes,
 * and loadCfgFile resets both ACL arrays to fresh objects.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows;

namespace PeldaLor.Utilities
{
    public partial class BinaryUtil
    {
        // 型態1 : Skip register read/write
        private LinkedList<privevio_skip_redundant_check_reg> gSkipChkLstHdr = new LinkedList<privevio_skip_redundant_check_reg>();
        /// <summary>
        /// Cursor for gSkipChkLstHdr; parse_skip_reg_token clears the list without touching this
        /// field, and LinkedList.Clear detaches every node, so a node held here before a reparse no
        /// longer belongs to the list afterwards.
        /// </summary>
        private LinkedListNode<privevio_skip_redundant_check_reg> gSkipChkNodeNow = null;

        // 型態2 : CMD Type if CMD = OCP/MDIO/SWR
        public LinkedList<privevio_config_value> gPRIVEVIOCfgLstHdr = new LinkedList<privevio_config_value>();
        public LinkedListNode<privevio_config_value> gPRIVEVIOCfgNodeNow = null;

        // 型態3 : OCP1/OCP2/PHY/SWR
        public LinkedList<struct_ocp_swr_reg> gOCPSWRLstHdr = new LinkedList<struct_ocp_swr_reg>();
        public LinkedListNode<struct_ocp_swr_reg> gOCPSWRNodeNow = null;

        // 型態4 : Table items configuration
        public LinkedList<struct_table_reg> gTABLELstHdr = new LinkedList<struct_table_reg>();
        public LinkedListNode<struct_table_reg> gTABLENodeNow = null;

        public LinkedList<struct_table_reg_906x> gTABLELstHdr906x = new LinkedList<struct_table_reg_906x>();
        public LinkedListNode<struct_table_reg_906x> gTABLENodeNow906x = null;

        public LinkedList<struct_final_reg> gFinalRegLstHdr = new LinkedList<struct_final_reg>();
        public LinkedListNode<struct_final_reg> gFinalRegNodeNow = null;

        public LinkedList<struct_L2table_info_form> gL2TableHdr = new LinkedList<struct_L2table_info_form>();
        public LinkedListNode<struct_L2table_info_form> gL2TableNodeNow = null;

        public LinkedList<struct_VlanTable_info_form> gVlanTableHdr = new LinkedList<struct_VlanTable_info_form>();
        public LinkedListNode<struct_VlanTable_info_form> gVlanTableNodeNow = null;

        public LinkedList<struct_RoutingTable_info_form_906x> gRoutingTableHdr = new LinkedList<struct_RoutingTable_info_form_906x>();
        public LinkedListNode<struct_RoutingTable_info_form_906x> gRoutingTableNodeNow = null;

        public LinkedList<DataType.rt_hwmc_tbl_s> gRoutingMcHdr = new LinkedList<DataType.rt_hwmc_tbl_s>();
        public LinkedListNode<DataType.rt_hwmc_tbl_s> gRoutingMcNodeNow = null;

        public LinkedList<struct_RoutingNet_info_form_906x> gRoutingNetHdr = new LinkedList<struct_RoutingNet_info_form_906x>();
        public LinkedListNode<struct_RoutingNet_info_form_906x> gRoutingNetNodeNow = null;

        public LinkedList<DataType.rt_static_host_tbl_s> gRoutingUniHdr = new LinkedList<DataType.rt_static_host_tbl_s>();
        public LinkedListNode<DataType.rt_static_host_tbl_s> gRoutingUniNodeNow = null;

        public LinkedList<struct_RoutingIntf_info_form_906x> gRoutingIntfHdr = new LinkedList<struct_RoutingIntf_info_form_906x>();
        public LinkedListNode<struct_RoutingIntf_info_form_906x> gRoutingIntfNodeNow = null;

        public LinkedList<struct_RoutingArp_info_form_906x> gRoutingArpHdr = new LinkedList<struct_RoutingArp_info_form_906x>();
        public LinkedListNode<struct_RoutingArp_info_form_906x> gRoutingArpNodeNow = null;

        public LinkedList<struct_routing_table_reg> gRoutingTableDataHdr = new LinkedList<struct_routing_table_reg>();
        public LinkedListNode<struct_routing_table_reg> gRoutingTableDataNodeNow = null;

        public LinkedList<struct_routing_mc_reg> gRoutingMcDataHdr = new LinkedList<struct_routing_mc_reg>();
        public LinkedListNode<struct_routing_mc_reg> gRoutingMcDataNodeNow = null;

        public LinkedList<struct_routing_network_tbl> gRoutingNetDataHdr = new LinkedList<struct_routing_network_tbl>();
        public LinkedListNode<struct_routing_network_tbl> gRoutingNetDataNodeNow = null;

        public LinkedList<struct_routing_static_host_tbl_s> gRoutingUniDataHdr = new LinkedList<struct_routing_static_host_tbl_s>();
        public LinkedListNode<struct_routing_static_host_tbl_s> gRoutingUniDataNodeNow = null;

        public LinkedList<struct_routing_intf_reg> gRoutingIntfDataHdr = new LinkedList<struct_routing_intf_reg>();
        public LinkedListNode<struct_routing_intf_reg> gRoutingIntfDataNodeNow = null;

        public LinkedList<struct_routing_arp_reg> gRoutingArpDataHdr = new LinkedList<struct_routing_arp_reg>();
        public LinkedListNode<struct_routing_arp_reg> gRoutingArpDataNodeNow = null;

        private byte[] gFWCfgBuf = null;
        private string verStr;

        private bool gFWCfgChanged = false;
        private bool gFWCfgAdded = false;
        private int gFWCfgLen = 6296;
        private int gFWCfgLen_ES3 = 6688;
        private int gFWCfgLen_VA = 6538;
        private int gFWCfgLen_pureflash = 7284;

        private const int const_portDis_addr_in_fwConfig_verC = 248;

        private const int const_portRole_addr_in_fwConfig_verC = 255;

        private const int const_numOfT1PHY_RL6483 = 5;

        private const int const_numOfT1PHY_RLE0655 = 5;
        private int ptpsramlen = 20;

        // Tab 1 UI item & selection
        private int gCfgModuleSelIdx = 0;

        private string[] str_cfg_module = { "VLAN","QoS","PORT PROPERTIES", "MIRROR", "IGMP/MLD", "802.1X", "STP", "802.1QBV", "PTP", "PORTISOLATION", "LACP", "TABLE ACCESS" ,"SRP","MISC", "OPFSM", "Flow Control" };


        private int gAsicVerstionSelIdx = 0;
        private string[] str_asic_version = {"NORVOLIO9040A","ObroDex V0","ObroDex V1","NORVOLIO9040 Formal Chip VA",
                                             "NORVOLIO9040 Formal Chip VB","NORVOLIO9040 Formal Chip VC",
                                             "NORVOLIO9040 Formal Chip VD","NORVOLIO9040 Formal Chip VE"};

        private int gBootUpModeSelIdx = 2;
        private bool gIsRomCodeMode = true;
        /// <summary>
        /// Image_len_stk is exactly twice Image_len_nostk (786432 = 2 × 393216), and ConfigLen is
        /// 131072 bytes, a third of the non-stacked image length.
        /// </summary>
        public int ConfigLen = 131072;
        public int Image_len_nostk = 393216;
        public int Image_len_stk = 786432;

        /// <summary>
        /// Parallel with fw_cfg_items_len: both hold 44 entries and entry i of one pairs with entry
        /// i of the other, e.g. "switch_ip" at index 6 pairs with 4 and "radius_udp_port" at index
        /// 9 with 2; adding or removing a name without its matching length shifts every later pair.
        /// </summary>
        private string[] fw_cfg_items_text = {"s_key[0]", "s_key[1]", "s_key[2]", "s_key[3]", "s_key[4]", "s_key[5]",
                                       "switch_ip", "radius_ip", "dot1x_port_mask_en",
                                       "radius_udp_port", "dot1x_timer_en",
                                       "fw_version","LDO_OUT","LED_MODE","Announce_iterval",
                                       "Sync_iterval","Delay_req_iterval","Pdelay_req_iterval","qbvEnableInterrupt","SoCPortMask",
                                       "softwareCtlPM","lacp_enable","lacp_activity","lacp_timeout",
                                       "lacp_ports_priority[0]","lacp_ports_priority[1]","lacp_ports_priority[2]","lacp_ports_priority[3]",
                                       "lacp_ports_priority[4]", "lacp_ports_key[0]","lacp_ports_key[1]","lacp_ports_key[2]","lacp_ports_key[3]",
                                       "lacp_ports_key[4]", "g_BREnMsk","g_EnLogECCErrSts", "g_BRIntMsk","g_extIntMode","g_EnBootupPwrSave","g_EnDeepSleep",
                                        "g_BRPHY_role_msk","ptpTimeIntervaleOffset","ptpHW2StepIns","ptpResetPTP"};

        byte[] fw_cfg_items_len = {    1, 1, 1, 1, 1, 1, 4, 4, 1,
                                       2, 1, 4, 2, 2, 1, 4 ,1,4,1,1,1,1,1,1,
                                       2,2,2,2,2,2,2,2,2,2,1,1,2,1,1,1,1,4,1,1};


        string[] str_register_type = { "OCP_25UA","OCP_OPFSM", "OCP_BR_PATCH_1",
                                       "OCP_BR_PATCH_2", "OCP_SGMII_PATCH",
                                       "OCP_FP_PATCH", "SWR_MAC", "OCP_COMM",
                                       "SWR_TABLE", "SWR_FW_CFG" };

        // Tab 2 UI item & selection
        byte[] flash_cal_pattern = { 0x99, 0x99, 0x96, 0x96, 0x3f, 0xcc, 0x66, 0xfc,
                                      0xc0, 0x33, 0xcc, 0x03, 0xe5, 0xdc, 0x31, 0x62 };
        byte[] flash_speed_channel = { 0x40, 0x3d, 0xc0, 0x02, 0x03, 0x15, 0xff, 0xf0,
                                        0xff, 0xff, 0xff, 0xff, 0xff, 0x99, 0x88, 0xfe };
        // Tab 3 UI item & selection
        string[] str_table_type = { "VLAN_TABLE", "VLAN_CAM", "L2_TABLE", "QBV_TABLE" };
        int[] table_data_len = { 1, 1, 3, 4, 4, 4, 4, 10 };
        int[] table_data_len_906x = {3,1,3,3,4,2,2,14,2,2,9,32,3,3,3,9,1,3,8,27,21,13,1,2,2,2,2,2,2,6,3};

        /// <summary>
        /// Index-aligned with str_table_type, so "QBV_TABLE" at index 3 yields 9, while the first
        /// three names map to 0, 1 and 2.
        /// </summary>
        int[] table_index_in_hw = { 0, 1, 2, 9 };

        string[] str_acl_template = {"DMAC[15:0]", "DMAC[31:16]","DMAC[47:32]",
                                    "SMAC[15:0]", "SMAC[31:16]", "SMAC[47:32]",
                                    "DIP[15:0]", "DIP[31:16]", "SIP[15:0]",
                                    "SIP[31:16]", "Source Port",
                                    "L3 DPORT", "L3 SPORT",
                                    "Ether Type", "Customize"
                                   };

        string[] str_acl_action = {"Action", "Drop", "Forward",
                                    "Copy", "VID Remark", "PRI Remark", "Flow 1"
                                  };

        public BinaryUtil()
        {
            // The list starts empty from its field initializer, so only entries present after
            // setFwVersion returns get numbered, and only when it returns true.
            if (setFwVersion()) //get current version
            {
                // Assign index
                int index = 0;
                // Reuses the public gPRIVEVIOCfgNodeNow field as the loop cursor, so when the
                // constructor finishes that field is null rather than pointing at any entry.
                this.gPRIVEVIOCfgNodeNow = this.gPRIVEVIOCfgLstHdr.First;
                while (this.gPRIVEVIOCfgNodeNow != null)
                {
                    // Writing through Value changes the stored object, which the compiler only
                    // allows because privevio_config_value is a reference type; a three-entry list
                    // gets indexes 0, 1 and 2 in list order.
                    gPRIVEVIOCfgNodeNow.Value.index = index;
                    index++;
                    gPRIVEVIOCfgNodeNow = gPRIVEVIOCfgNodeNow.Next;
                }
            }

        }


        /// <summary>
        /// Rebuilds g_l2Table_entry_occupied as a bitmap of 64 words of 32 bits from a
        /// comma-separated list of decimal entry numbers, where entry n sets bit n % 32 of word n /
        /// 32.
        /// </summary>
        public void parse_occupiedL2TableEnt_toke(string cfgStr)
        {
            uint l2Enty_occpuied_row;
            byte l2Enty_occpuied_bit;
            uint l2Enty;

            string[] strSplit = cfgStr.Split(new char[] { ',' });

            // Clearing comes before the empty-string test, so an empty input still leaves all 64
            // words at zero.
            for (int i = 0; i < 64; i++)
            {
                g_l2Table_entry_occupied[i] = 0;

            }

            // Without this return, Split on "" yields one empty field and Convert.ToUInt32 would
            // throw a FormatException on it.
            if (String.Compare(cfgStr, "") == 0)
                return;

            for (int i = 0; i < strSplit.Length; i++)
            {
                l2Enty = Convert.ToUInt32(strSplit[i]);
                // Example: entry 70 gives row 70 / 32 = 2 and bit 70 % 32 = 6, so bit 6 of word 2
                // is set.
                l2Enty_occpuied_row = l2Enty / 32;
                l2Enty_occpuied_bit = (byte)(l2Enty % 32);
                // The low two bits pick a slot in a bucket of four and n / 4 names the bucket;
                // slot 3 is refused, e.g. entry 7 reports bucket 1. The refused entry is not
                // recorded, and the return ends parsing, so entries before it stay set and entries
                // after it are never read.
                if ((l2Enty & 0x3) >= 3)
                {
                    MessageBox.Show("entry in one bucket " + (l2Enty / 4) + " is run out");
                    return;
                }
                g_l2Table_entry_occupied[l2Enty_occpuied_row] |= 1u << l2Enty_occpuied_bit;
            }
        }

        /*
         * MD5 dose not guarantee secure,
         * So here use MD5 Hash Once for first 2048 bytes
         * and Having hashed 2nd time  
         * for output total hash output 
         * */
        private byte[] getMD5Hash(byte[] originalData, int originalLen)
        {
            byte[] newData;
            int newDataLen = originalLen;
            byte[] hashResult = new byte[16];
            MD5 md5 = new MD5CryptoServiceProvider();

            // Longer inputs are hashed in two chained passes. Example: originalLen 3000 first
            // hashes bytes 0..2047, then builds a 968-byte buffer holding bytes 2048..2999 (952
            // bytes) followed by the 16-byte first digest, and returns the MD5 of that buffer.
            if (originalLen > 2048)
            {
                newData = new byte[2048];
                for (int i = 0; i < 2048; i++)
                {
                    newData[i] = originalData[i];
                }
                hashResult = md5.ComputeHash(newData);


                newData = new byte[originalLen - 2048 + 16];
                for (int i = 0; i < (originalLen - 2048); i++)
                {
                    newData[i] = originalData[2048 + i];
                }
                // The first digest starts at offset originalLen - 2048, directly after the copied
                // tail, so it fills exactly the last 16 bytes of the buffer.
                for (int i = 0; i < 16; i++)
                {
                    newData[originalLen - 2048 + i] = hashResult[i];
                }
                hashResult = md5.ComputeHash(newData);
                return hashResult;
            }
            else
            {
                // At exactly 2048 bytes this single-pass branch is taken. In both branches only
                // the first originalLen bytes are read, so originalData may be longer than
                // originalLen, but a shorter array makes the copy loop throw
                // IndexOutOfRangeException.
                newData = new byte[originalLen];
                for (int i = 0; i < originalLen; i++)
                {
                    newData[i] = originalData[i];
                }
                hashResult = md5.ComputeHash(newData);
                return hashResult;
            }
        }

        /// <summary>
        /// Replaces every slot of gACLRuleArray and gACLTemplateArray with a newly constructed
        /// object, discarding any rule or template held before; the array lengths stay the same.
        /// </summary>
        private void loadCfgFile(int isSavedValue)
        {
            for (int i = 0; i < gACLRuleArray.Length; i++)
            {
                gACLRuleArray[i] = new struct_aclRule_info_form();
            }

            for (int i = 0; i < gACLTemplateArray.Length; i++)
            {
                gACLTemplateArray[i] = new struct_aclTemplate_info_form();
            }
        }

        private void parse_skip_reg_token(string cfgStr)
        {
            // Parsing starts at field 1, so the first comma field is skipped; "x,1|1A2B,2|40"
            // yields two entries, (1, 0x1A2B) and (2, 0x40).
            int i = 1;
            string[] strSplit = cfgStr.Split(new char[] { ',' });

            // Clearing first makes each call replace the list instead of appending to what an
            // earlier call left.
            gSkipChkLstHdr.Clear();
            while (i < strSplit.Length)
            {
                string[] regSplit = strSplit[i].Split(new char[] { '|' });
                privevio_skip_redundant_check_reg skipCheckReg = new privevio_skip_redundant_check_reg();

                // The type is read as decimal and the address as hexadecimal; a field without '|'
                // leaves regSplit with one element, so reading regSplit[1] throws
                // IndexOutOfRangeException.
                skipCheckReg.regType = Convert.ToUInt32(regSplit[0]);
                skipCheckReg.regAddr = Convert.ToUInt32(regSplit[1], 16);
                gSkipChkLstHdr.AddLast(skipCheckReg);
                i++;
            }
        }
        private int data_error = 0;
        int key_state = 0;
        int user_mode = 1;
        int[] key_on_arr = { (int)'8', (int)'8', (int)'9', (int)'1', (int)'9' };
        int[] key_off_arr = { (int)'5', (int)'4', (int)'0', (int)'8', (int)'8' };
        byte[] fwVer = new byte[4];
    }


}
