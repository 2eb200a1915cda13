using System.Collections.Generic;

namespace PeldaLor.Utilities
{
    // Records the binary generator (BinaryUtil) keeps in its lists and arrays. They are classes:
    // the generator changes them in place through LinkedListNode.Value and array elements.

    /// <summary>One register of the final configuration: domain, address, default and configured value.</summary>
    public class struct_final_reg
    {
        public uint bitEn;
        public uint regAddr;
        public int regDomain;
        public uint regDefVal;
        public uint regCfgVal;
        public bool valid;
    }

    /// <summary>One register field an option sets: bits bitMsb..bitLsb of regAddr take fieldVal.</summary>
    public class set_reg_list
    {
        public int regDomain;
        public uint regAddr;
        public uint regDefVal;
        public int bitMsb;
        public int bitLsb;
        public uint fieldVal;
    }

    /// <summary>One selectable item of a configuration option, with the registers it sets.</summary>
    public class sel_config_list
    {
        public string selItem;
        public LinkedList<set_reg_list> setRegLstHdr = new LinkedList<set_reg_list>();
    }

    /// <summary>A configuration option of the config file: its items and which one is selected.</summary>
    public class privevio_config_value
    {
        public int index;
        public int type;
        public bool valid;
        public string name;
        public int selMode;
        public int selectedIndex;
        public LinkedList<sel_config_list> config_option_list_header = new LinkedList<sel_config_list>();
        public LinkedListNode<sel_config_list> config_option_node_now;
    }

    /// <summary>A register the redundancy check leaves out.</summary>
    public class privevio_skip_redundant_check_reg
    {
        public uint regType;
        public uint regAddr;
    }

    /// <summary>An OCP/SWR register line of the config file.</summary>
    public class struct_ocp_swr_reg
    {
        public bool valid;
        public int regType;
        public uint regAddr;
        public uint regDefVal;
        public uint regCfgVal;
    }

    /// <summary>A table entry of the 904x image: type, address, length in bytes and data words.</summary>
    public class struct_table_reg
    {
        public bool valid;
        public uint tabType;
        public uint tabAddr;
        public uint tabLen;
        // The longest entry, the ACL filter, has 10 words.
        public uint[] data_array = new uint[10];
    }

    /// <summary>A table entry of the 906x image; the longest (FRER, 128 bytes) has 32 words.</summary>
    public class struct_table_reg_906x
    {
        public uint tabType;
        public uint tabAddr;
        public uint tabLen;
        public uint[] data_array = new uint[32];
    }

    /// <summary>An L2 table entry; the MAC is held in reversed byte order.</summary>
    public class struct_L2table_info_form
    {
        public uint serialNumber;
        public byte[] source_mac_addr = new byte[6];
        public uint hashAlgorithm;
        public uint sourcePort;
        public bool isULFID;
        public uint vlanID;
        public uint filterID;
    }

    /// <summary>A VLAN table entry.</summary>
    public class struct_VlanTable_info_form
    {
        public uint serialNumber;
        public uint vlanID;
        public uint filterID;
        public bool isULFID;
        public bool vlanBaseForward;
        public ushort memberPort;
        public ushort untaggedPort;
        public bool interface_valid;
        public uint interface_id;
    }

    /// <summary>A 904x ACL rule: nine template fields (care value and mask), action and policer.</summary>
    public class struct_aclRule_info_form
    {
        public ushort ruleStatus;
        public ushort[] rule_mask = new ushort[DataType.PRIVEVIO_ACL_TEMPLFIELD_MAX];
        public ushort[] rule_hit_value = new ushort[DataType.PRIVEVIO_ACL_TEMPLFIELD_MAX];
        public ushort acl_hit_action;
        public uint acl_action_aif;
        public bool enPolicer;
        public uint policer_value;
        public uint policer_token_cnt;
        public uint policer_threshole;
    }

    /// <summary>A 906x ACL rule: twelve fields, three actions with their data, four list actions.</summary>
    public class struct_aclRule_info_form_906x
    {
        public ushort ruleStatus;
        public ushort[] rule_mask = new ushort[DataType.PRIVEVIO_906x_ACL_TEMPLFIELD_MAX];
        public ushort[] rule_hit_value = new ushort[DataType.PRIVEVIO_906x_ACL_TEMPLFIELD_MAX];
        public ushort[] acl_hit_action = new ushort[3];
        public uint[] acl_action_aif = new uint[3];
        public ushort[] acl_action_list = new ushort[4];
        public int reverse;
        public bool enPolicer;
        public uint policer_value;
        public uint policer_token_cnt;
        public uint policer_threshole;
    }

    /// <summary>A 904x ACL template: the field index and status of its nine slots.</summary>
    public class struct_aclTemplate_info_form
    {
        public uint[] templateIndex = new uint[DataType.PRIVEVIO_ACL_TEMPLFIELD_MAX];
        public uint[] templateStatus = new uint[DataType.PRIVEVIO_ACL_TEMPLFIELD_MAX];
    }

    /// <summary>A 906x ACL template, handed to the generator with the rules.</summary>
    public class struct_aclTemplate_info_form_906x
    {
    }

    /// <summary>A field of an ACL template register: register, name, bits msb..lsb, value names.</summary>
    public class struct_acl_customized_reg
    {
        public int regIndex;
        public string fieldName;
        public int bitMsb;
        public int bitLsb;
        public string valueNames;

        public struct_acl_customized_reg(int regIndex, string fieldName, int bitMsb, int bitLsb, string valueNames)
        {
            this.regIndex = regIndex;
            this.fieldName = fieldName;
            this.bitMsb = bitMsb;
            this.bitLsb = bitLsb;
            this.valueNames = valueNames;
        }
    }

    /// <summary>A field of an ACL action register: register, name, bits msb..lsb, value names.</summary>
    public class struct_acl_action_reg
    {
        public int regIndex;
        public string fieldName;
        public int bitMsb;
        public int bitLsb;
        public string valueNames;

        public struct_acl_action_reg(int regIndex, string fieldName, int bitMsb, int bitLsb, string valueNames)
        {
            this.regIndex = regIndex;
            this.fieldName = fieldName;
            this.bitMsb = bitMsb;
            this.bitLsb = bitLsb;
            this.valueNames = valueNames;
        }
    }

    /// <summary>A 906x routing table entry (IP addresses are 16 bytes, IPv4 in the first four).</summary>
    public class struct_RoutingTable_info_form_906x
    {
        public byte[] dest_ip_addr = new byte[16];
        public byte[] subnet_mask = new byte[16];
        public byte next_hop_intf_id;
        public byte ip_ver;
        public byte hit;
        public byte valid;
        public byte[] next_hop_ip = new byte[16];
        public ushort sp;
        public ushort dp;
        public byte[] spi = new byte[16];
    }

    /// <summary>A 906x routing interface entry.</summary>
    public class struct_RoutingIntf_info_form_906x
    {
        public ushort IVID;
        public byte[] MAC = new byte[6];
        public byte[] gateway_ip_addr = new byte[16];
        public byte valid;
        public byte physical_PN;
        public ushort MTU_IDX;
        public ushort sp;
        public ushort dp;
    }

    /// <summary>A 906x routing network entry; l2_idx is an L2 serial number until the generator places it.</summary>
    public class struct_RoutingNet_info_form_906x
    {
        public byte[] dip_addr = new byte[16];
        public byte[] dip_care = new byte[16];
        public byte[] sip_addr = new byte[16];
        public byte[] sip_care = new byte[16];
        public byte ip_ver;
        public byte hit;
        public byte valid;
        public byte egrif_idx;
        public ushort sp;
        public ushort dp;
        public ushort sp_care;
        public ushort dp_care;
        public ushort l2_idx;
        public byte ttl_chk;
        public byte ttl_dec;
    }

    /// <summary>A 906x routing ARP entry.</summary>
    public class struct_RoutingArp_info_form_906x
    {
    }

    // The image bytes of the routing entries, as the generator lays them out.

    public class struct_routing_table_reg
    {
        public bool valid;
        public byte[] data_array = new byte[72];
    }

    public class struct_routing_intf_reg
    {
        public bool valid;
        public byte[] data_array = new byte[32];
    }

    public class struct_routing_mc_reg
    {
        public bool valid;
        public byte[] data_array = new byte[56];
    }

    public class struct_routing_network_tbl
    {
        public bool valid;
        public byte[] data_array = new byte[84];
    }

    public class struct_routing_static_host_tbl_s
    {
        public bool valid;
        public byte[] data_array = new byte[44];
    }

    public class struct_routing_arp_reg
    {
    }

    public partial class BinaryUtil
    {
        /// <summary>selMode of a configuration option whose value is picked from its item list.</summary>
        public enum EditMode_en
        {
            ListType = 0,
        }

        /// <summary>
        /// Register domains of the 904x image (see str_register_type). Switch core and ACL
        /// registers are SWR_MAC registers, domain 6, the one domain with 24-bit addresses.
        /// </summary>
        public enum RegisterType
        {
            SWRCoreRegister = 6,
            ACLRegister = 6,
        }

        /// <summary>904x table types: the index into table_data_len (words per entry).</summary>
        public enum TableType_en : uint
        {
            Vlan_TableType = 0,
            SpecAddr_TableType = 2,
            ACL_ActionInfoField_TableType = 4,
            ACL_PolicerField_TableType = 6,
            ACL_FilterAndNextHopTable_TableType = 7,
        }

        // Entry lengths in bytes: table_data_len[type] words of 4 bytes.
        public enum SpecAddr_TableAttr_en : uint { SpecAddrField_TableLength = 12 }
        public enum Vlan_TableAttr_en : uint { Vlan_TableAttrField_TableLength = 4 }
        public enum ACL_FilterAndNextHopTable_TableAttr_en : uint { ACL_FilterAndNextHopTable_TableAttrField_TableLength = 40 }
        public enum ACL_ActionInfoField_TableAttr_en : uint { ACL_ActionInfoField_TableAttrField_TableLength = 16 }
        public enum ACL_PolicerField_TableAttr_en : uint { ACL_PolicerField_TableAttrField_TableLength = 16 }
    }
}
