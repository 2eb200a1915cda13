/*
 * Collects the shared vocabulary of the switch-management code: numeric limits, PHY register
 * numbers and bit masks, serdes setup scripts kept as text, enums for chip settings and counters,
 * and plain structs whose field order is their marshalled native layout. No method is declared;
 * everything is a constant, a static field or a nested value type. Two chip families sit side by
 * side, one with 8-port limits and byte port masks and the 906x family with 13 ports, wider masks
 * and larger tables. Many types therefore come in pairs that look alike but differ in field width
 * or numbering, so values cannot always be cast or copied between the pair members.
 */
namespace PeldaLor.Utilities
{
    /// <summary>
    /// Every member is a constant, a static field or a nested type, so callers reach it by type
    /// name, for example DataType.ALLPORT or DataType.privevio_lut_param_s, and never need an
    /// instance.
    /// </summary>
    public class DataType
    {
		/// <summary>
		/// These int flags carry the same 1 and 0 as privevio_enable_e.ENABLED and DISABLED, so a
		/// value can be cast between the two without changing it.
		/// </summary>
		public const int ENABLE = 1;
		public const int DISABLE = 0;

		/// <summary>
		/// Registers 0, 1, 4, 5, 9 and 10 are the numbers the IEEE 802.3 clause 22 MII management
		/// layout gives to PHY control, status, auto-negotiation advertisement, link partner
		/// ability, and 1000BASE-T control and status.
		/// </summary>
		public const int PHY_CONTROL_REG = 0;
		public const int PHY_STATUS_REG = 1;
		public const int PHY_AN_ADVERTISEMENT_REG = 4;
		public const int PHY_AN_LINKPARTNER_REG = 5;
		public const int PHY_1000_BASET_CONTROL_REG = 9;
		public const int PHY_1000_BASET_STATUS_REG = 10;
		/// <summary>
		/// 17 and 21 fall in the 16 to 31 range that clause 22 leaves to each PHY maker, so their
		/// bit layout is set by the PHY, not by the standard.
		/// </summary>
		public const int PHY_RESOLVED_REG = 17;
		public const int PHY_POWERSAVING_REG = 21;
		/// <summary>
		/// The mask is derived from the offset: 0x1 &lt;&lt; 12 = 0x1000. Because the mask
		/// expression uses the offset constant, changing the offset moves the mask with it.
		/// </summary>
		public const int PHY_POWERSAVING_OFFSET = 12;
		public const int PHY_POWERSAVING_MASK = (0x1 << PHY_POWERSAVING_OFFSET);
		/// <summary>
		/// There are three port counts for three chip ranges: 8, then 13 for 906x and 16 for 9075.
		/// Each *_PORT_ID_MAX below is its count minus one, so the IDs run from 0 to 7, 0 to 12 and
		/// 0 to 15.
		/// </summary>
		public const int PRIVEVIO_MAX_NUM_OF_PORT = 8;
		public const int PRIVEVIO_MAX_NUM_OF_PORT_906X = 13;
		public const int PRIVEVIO_MAX_NUM_OF_PORT_9075 = 16;
		public const int PRIVEVIO_PORT_ID_MAX = (PRIVEVIO_MAX_NUM_OF_PORT - 1);
		public const int PRIVEVIO_PORT_ID_MAX_906X = (PRIVEVIO_MAX_NUM_OF_PORT_906X - 1);
		public const int PRIVEVIO_PORT_ID_MAX_9075 = (PRIVEVIO_MAX_NUM_OF_PORT_9075 - 1);
		/// <summary>
		/// This is one 32-bit word of port bits, the single int in privevio_portmask_s.bits and
		/// privevio_portmask_g_s.fc. Thirty-two bits exceed the 16 ports of the largest count
		/// above.
		/// </summary>
		public const int PRIVEVIO_TOTAL_NUM_OF_WORD_FOR_1BIT_PORT_LIST = 1;

		/// <summary>
		/// 0xFFFF is 65535, the largest value a 16-bit field can hold.
		/// </summary>
		public const int PRIVEVIO_MAX_NUM_OF_PROTO_TYPE = 0xFFFF;
		/// <summary>
		/// 0xFF has eight bits, one for each of the PRIVEVIO_MAX_NUM_OF_PORT ports. ALLPORT uses
		/// the same value.
		/// </summary>
		public const int PRIVEVIO_MAX_PORT_MASK = 0xFF;
		/// <summary>
		/// Priorities run from 0 to 7, which matches PRIVEVIO_MAX_NUM_OF_PRIORITY = 8.
		/// </summary>
		public const int PRIVEVIO_PRIORITY_MAX = 7;
		/// <summary>
		/// 4 blocks × 16 rules = 64, which equals PRIVEVIO_ACL_RULE_MAX.
		/// </summary>
		public const int PRIVEVIO_ACL_BLOCK_MAX = 4;
		public const int PRIVEVIO_ACL_BLOCKRULE_MAX = 16;
		public const int PRIVEVIO_ACL_RULE_MAX = 64;
		/// <summary>
		/// There are nine template fields, matching field0 to field8 in
		/// norvolio9040_tblAsic_templParam_s and obrodex_tblAsic_template_s.
		/// </summary>
		public const int PRIVEVIO_ACL_TEMPLFIELD_MAX = 9;
		/// <summary>
		/// There are 64 policing entries, the same number as PRIVEVIO_ACL_RULE_MAX and
		/// ObroDex_ACLACT_ENTRYNUM.
		/// </summary>
		public const int FILTER_POLICING_MAX = 64;
		/// <summary>
		/// 0x1FFF has 13 bits, one per port of PRIVEVIO_MAX_NUM_OF_PORT_906X. That is why 906x port
		/// masks such as dpm are ushort instead of byte.
		/// </summary>
		public const int PRIVEVIO_906x_MAX_PORT_MASK = 0x1FFF;
		/// <summary>
		/// The 906x limits are larger: 16 blocks and 512 rules, where 512 = 16 × 32, twice the 16
		/// rules of PRIVEVIO_ACL_BLOCKRULE_MAX per block.
		/// </summary>
		public const int PRIVEVIO_906x_ACL_BLOCK_MAX = 16;
		public const int PRIVEVIO_906x_ACL_RULE_MAX = 512;
		/// <summary>
		/// There are twelve template fields, matching field0 to field11 in
		/// norvolio906x_tblAsic_templParam_t and three more than the nine of
		/// PRIVEVIO_ACL_TEMPLFIELD_MAX.
		/// </summary>
		public const int PRIVEVIO_906x_ACL_TEMPLFIELD_MAX = 12;
		public const int PRIVEVIO_906x_ACL_TEMPL_MAX = 16;
		/// <summary>
		/// Each FILTER_*_MAX below caps one kind of range or mask entry. VID and IP ranges allow 8
		/// each, and the other three kinds allow 4 each.
		/// </summary>
		public const int FILTER_L4PORTRANGE_MAX = 4;
		public const int FILTER_VIDRANGE_MAX = 8;
		public const int FILTER_IPRANGE_MAX = 8;
		public const int FILTER_SRCPORTMASK_MAX = 4;
		public const int FILTER_PKTLENRANGE_MAX = 4;

		/// <summary>
		/// Each wake-on-LAN event owns one bit, with values 0x1, 0x2, 0x4, 0x8 and 0x10, so events
		/// combine with |. For example, LINKUP | MAGIC_PKT is 0x3, and (events &amp;
		/// WOL_EVENT_WAKEUP_PKT) != 0 tests a single event.
		/// </summary>
		public const int WOL_EVENT_LINKUP = (1 << 0);
		public const int WOL_EVENT_MAGIC_PKT = (1 << 1);
		public const int WOL_EVENT_WAKEUP_PKT = (1 << 2);
		public const int WOL_EVENT_ANY_PKT_PORT5 = (1 << 3);
		public const int WOL_EVENT_ANY_PKT_PORT6 = (1 << 4);
		/// <summary>
		/// Six bytes is the same as ETHER_ADDR_LEN below and the Size = 6 of the nested mac structs
		/// such as privevio_lut_uni_param_s.eu, so the two length constants are interchangeable.
		/// </summary>
		public const int MAC_ADDR_LEN = 6;
		/// <summary>
		/// 16 matches every SizeConst = 16 address array here, such as IPV6_ADDR_s.ipv6. 4 matches
		/// the Size = 4 dip and sip blocks in the ipMulti structs.
		/// </summary>
		public const int IPV6_ADDR_LEN = 16;
		public const int IPV4_ADDR_LEN = 4;
		/// <summary>
		/// 0xFF sets bits 0 to 7 only. On a 906x part with 13 ports it leaves ports 8 to 12 out;
		/// PRIVEVIO_906x_MAX_PORT_MASK, 0x1FFF, is the value that covers all thirteen.
		/// </summary>
		public const int ALLPORT = 0xFF;

		/// <summary>
		/// 2 blocks × 32 entries = 64, which equals ObroDex_ACLACT_ENTRYNUM.
		/// </summary>
		public const int ObroDex_PIEPHY_BLKNUM = 2;
		public const int ObroDex_PIEPHY_BLKENTRY = 32;
		public const int ObroDex_ACLACT_ENTRYNUM = 64;
		/// <summary>
		/// There are eight priorities, the 0 to 7 of PRIVEVIO_PRIORITY_MAX, against four queues.
		/// TOOL_MAX_QOS_NUM_OF_QUEUE below is 8, so the two queue counts are not interchangeable
		/// and each check must use the limit that matches its caller.
		/// </summary>
		public const int PRIVEVIO_MAX_NUM_OF_PRIORITY = 8;
		public const int PRIVEVIO_MAX_NUM_OF_QUEUE = 4;
		public const int ETHER_ADDR_LEN = 6;

		/// <summary>
		/// 4095 is 0xFFF, the largest 12-bit value, so together with TOOL_MIN_VLAN_ID the valid IDs
		/// run from 0 to 4095.
		/// </summary>
		public const int TOOL_MAX_VLAN_ID = 4095;
		/// <summary>
		/// The 906x table has 4096 entries, one per ID from 0 to 4095 (TOOL_MAX_VLAN_ID + 1). The
		/// other parts have 1024, a quarter of that, so an ID check and an entry-count check are
		/// different tests there.
		/// </summary>
		public const int TOOL_MAX_VLAN_ENTRY = 1024;
		public const int TOOL_MAX_VLAN_ENTRY_906X = 4096;

		public const int TOOL_MIN_VLAN_ID = 0;
		


		/// <summary>
		/// LUT indices run from 0 to 4095, so the entry count is the max index plus one, 4096, and
		/// a loop over the table runs while index &lt; TOOL_MAX_LUT_ENTRY.
		/// </summary>
		public const int TOOL_MAX_LUT_INDEX = 4095;
		public const int TOOL_MIN_LUT_INDEX = 0;
		public const int TOOL_MAX_LUT_ENTRY = 4096;

		/// <summary>
		/// Template 0 owns PIE entry IDs 0 to 31 and template 1 owns 32 to 63, 32 each, which
		/// matches ObroDex_PIEPHY_BLKENTRY. Together they span the 64 of ObroDex_ACLACT_ENTRYNUM,
		/// and an ID belongs to template 1 when it is 32 or more.
		/// </summary>
		public const int TOOL_MAX_ACL_TMPL0_PIE_ENTRY_ID = 31;
		public const int TOOL_MIN_ACL_TMPL0_PIE_ENTRY_ID = 0;
		public const int TOOL_MAX_ACL_TMPL1_PIE_ENTRY_ID = 63;
		public const int TOOL_MIN_ACL_TMPL1_PIE_ENTRY_ID = 32;

		/// <summary>
		/// This allows eight queues, against PRIVEVIO_MAX_NUM_OF_QUEUE = 4 above, so the two limits
		/// give different answers for queue IDs 4 to 7.
		/// </summary>
		public const int TOOL_MAX_QOS_NUM_OF_QUEUE = 8;
		/// <summary>
		/// A maximum index of 0 leaves one valid default table, index 0.
		/// </summary>
		public const int TOOL_MAX_QOS_DEFAULT_TABLE_INDEX = 0;
		/// <summary>
		/// 63 is the largest 6-bit value, so DSCP numbers run from 0 to 63.
		/// </summary>
		public const int TOOL_MAX_QOS_DSCP_NUMBER = 63;
		public const int TOOL_MAX_RoutingNet_ENTRY = 3;
		/// <summary>
		/// Unit codes 1 to 5 are distinct and none is 0, so an int left at its default 0 matches no
		/// unit.
		/// </summary>
		public const int NORVOLIO906X_UNIT = 1;
		public const int NORVOLIO9054_UNIT = 2;
		public const int NORVOLIO9068_UNIT = 3;
		public const int NORVOLIO9072_UNIT = 4;
		public const int NORVOLIO9075_UNIT = 5;

		public const int ST_SUPPORT_LIST_MAX = 128;

		/// <summary>
		/// Each script is a plain text block of norvolio906x_setSerdesRegBitsRange lines kept as a
		/// string. Leading whitespace and blank lines sit inside the literal, so anything that
		/// reads these scripts has to tolerate them. Every line passes the same 0 and 15 pair
		/// before the value; keep that pair when copying or adding lines.
		/// </summary>
		public static string P6_SGMII_Serdes_ForceMode_Param = @"
			norvolio906x_setSerdesRegBitsRange(6, 0, 2, 0, 15, 0x7180);
        ";
		/// <summary>
		/// The force-mode scripts for ports 6 to 11 are one line each. They are identical except
		/// for the first argument, which repeats the port number in the field name.
		/// </summary>
		public static string P7_SGMII_Serdes_ForceMode_Param = @"
			norvolio906x_setSerdesRegBitsRange(7, 0, 2, 0, 15, 0x7180);
        ";
		public static string P8_SGMII_Serdes_ForceMode_Param = @"
			norvolio906x_setSerdesRegBitsRange(8, 0, 2, 0, 15, 0x7180);
        ";
		public static string P9_SGMII_Serdes_ForceMode_Param = @"
			norvolio906x_setSerdesRegBitsRange(9, 0, 2, 0, 15, 0x7180);
        ";
		public static string P10_SGMII_Serdes_ForceMode_Param = @"
			norvolio906x_setSerdesRegBitsRange(10, 0, 2, 0, 15, 0x7180);
        ";
		public static string P11_SGMII_Serdes_ForceMode_Param = @"
			norvolio906x_setSerdesRegBitsRange(11, 0, 2, 0, 15, 0x7180);
        ";

		/// <summary>
		/// These script fields are static but not readonly, so any code can reassign one at run
		/// time and every later reader sees the new text. This script has nineteen lines: two with
		/// first argument 1010, then seventeen with first argument 10, ending with the 0x37a and
		/// 0x37b writes that the HISGMII and USXGMII scripts also end with.
		/// </summary>
		public static string P10_SGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1010, 6, 0xE, 0, 15, 0x55a);
		    norvolio906x_setSerdesRegBitsRange(1010, 7, 6, 0, 15, 0xd401);
           
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x104, 0, 15, 0x4595);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x105, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x106, 0, 15, 0xDA20);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x107, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x108, 0, 15, 0x8B51);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x109, 0, 15, 0x02B1);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x111, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x112, 0, 15, 0x2057);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x114, 0, 15, 0x15FF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x11d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x120, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x124, 0, 15, 0x8582);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x330, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x331, 0, 15, 0xBFCB);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x335, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// Compared with P10_SGMII_Serdes_Param, most register numbers sit 0x40 higher (0x105
		/// becomes 0x145, 0x124 becomes 0x164), and the 0x33x group moves to 0x34x. There is no
		/// counterpart to the SGMII 0x104 and 0x109 writes. Values such as 0x6308 and 0xDA20
		/// repeat, while 0x148, 0x152, 0x154 and 0x341 carry different values. Three lines with
		/// first argument 1010 lead here, one more than in the SGMII script.
		/// </summary>
		public static string P10_HISGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1010, 6, 0xE, 0, 15, 0x55a);
		    norvolio906x_setSerdesRegBitsRange(1010, 7, 6, 0, 15, 0xd401);
            norvolio906x_setSerdesRegBitsRange(1010, 1, 0x14, 0, 15, 0x0100));

            norvolio906x_setSerdesRegBitsRange(10, 0, 0x145, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x146, 0, 15, 0xDA20);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x147, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x148, 0, 15, 0x8851);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x151, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x152, 0, 15, 0x204F);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x154, 0, 15, 0x13FF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x15d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x160, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x164, 0, 15, 0x8582);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x340, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x341, 0, 15, 0xB848);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x345, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// Register numbers here sit 0x80 above their SGMII counterparts (0x105 becomes 0x185), and
		/// the 0x33x group moves to 0x35x. The script adds 0x18C and has no counterpart to the
		/// SGMII 0x104, 0x106 and 0x124 writes. Values at 0x188, 0x192, 0x194 and 0x351 differ from
		/// both other modes.
		/// </summary>
		public static string P10_USXGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1010, 6, 0xE, 0, 15, 0x55a);
			norvolio906x_setSerdesRegBitsRange(1010, 7,  6, 0, 15, 0xd401);

			norvolio906x_setSerdesRegBitsRange(10, 0, 0x185, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x187, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x188, 0, 15, 0x8899);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x189, 0, 15, 0x02B1);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x18C, 0, 15, 0x842F);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x191, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x192, 0, 15, 0x2047);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x194, 0, 15, 0x11FF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x19d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x1a0, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x350, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x351, 0, 15, 0xB949);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x355, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// Its text matches P10_USXGMII_Serdes_Param line for line. The two are separate strings,
		/// so an edit to one is not seen through the other.
		/// </summary>
		public static string P10_stk_USXGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1010, 6, 0xE, 0, 15, 0x55a);
			norvolio906x_setSerdesRegBitsRange(1010, 7,  6, 0, 15, 0xd401);

			norvolio906x_setSerdesRegBitsRange(10, 0, 0x185, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x187, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x188, 0, 15, 0x8899);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x189, 0, 15, 0x02B1);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x18C, 0, 15, 0x842F);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x191, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x192, 0, 15, 0x2047);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x194, 0, 15, 0x11FF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x19d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x1a0, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x350, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x351, 0, 15, 0xB949);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x355, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// This uses the same register numbers and values as P10_SGMII_Serdes_Param. Only the first
		/// argument changes, from 10 to 11 and from 1010 to 1111, and the same swap relates each
		/// P11 script below to its P10 twin.
		/// </summary>
		public static string P11_SGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1111, 6, 0xE, 0, 15, 0x55a);
			norvolio906x_setSerdesRegBitsRange(1111, 7,  6, 0, 15, 0xd401);
			
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x104, 0, 15, 0x4595);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x105, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x106, 0, 15, 0xDA20);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x107, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x108, 0, 15, 0x8B51);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x109, 0, 15, 0x02B1);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x111, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x112, 0, 15, 0x2057);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x114, 0, 15, 0x15FF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x11d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x120, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x124, 0, 15, 0x8582);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x330, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x331, 0, 15, 0xBFCB);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x335, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// This is the P11 form of P10_HISGMII_Serdes_Param, with 11 and 1111 as first arguments
		/// and the same three leading lines.
		/// </summary>
		public static string P11_HISGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1111, 6, 0xE, 0, 15, 0x55a);
			norvolio906x_setSerdesRegBitsRange(1111, 7,  6, 0, 15, 0xd401);
            norvolio906x_setSerdesRegBitsRange(1111, 1, 0x14, 0, 15, 0x0100));

            norvolio906x_setSerdesRegBitsRange(11, 0, 0x145, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x146, 0, 15, 0xDA20);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x147, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x148, 0, 15, 0x8851);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x151, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x152, 0, 15, 0x204F);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x154, 0, 15, 0x13FF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x15d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x160, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x164, 0, 15, 0x8582);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x340, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x341, 0, 15, 0xB848);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x345, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// This is the P11 form of P10_USXGMII_Serdes_Param, with identical register numbers and
		/// values.
		/// </summary>
		public static string P11_USXGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1111, 6, 0xE, 0, 15, 0x55a);
			norvolio906x_setSerdesRegBitsRange(1111, 7, 6, 0, 15, 0xd401);
			
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x185, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x187, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x188, 0, 15, 0x8899);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x189, 0, 15, 0x02B1);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x18C, 0, 15, 0x842F);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x191, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x192, 0, 15, 0x2047);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x194, 0, 15, 0x11FF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x19d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x1a0, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x350, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x351, 0, 15, 0xB949);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x355, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// It matches P11_USXGMII_Serdes_Param line for line, in the same way
		/// P10_stk_USXGMII_Serdes_Param matches its P10 twin.
		/// </summary>
		public static string P11_stk_USXGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(1111, 6, 0xE, 0, 15, 0x55a);
			norvolio906x_setSerdesRegBitsRange(1111, 7, 6, 0, 15, 0xd401);
			
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x185, 0, 15, 0x6308);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x187, 0, 15, 0x4514);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x188, 0, 15, 0x8899);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x189, 0, 15, 0x02B1);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x18C, 0, 15, 0x842F);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x191, 0, 15, 0x0178);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x192, 0, 15, 0x2047);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x194, 0, 15, 0x11FF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x19d, 0, 15, 0x8080);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x1a0, 0, 15, 0x3FFF);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x350, 0, 15, 0x9A60);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x351, 0, 15, 0xB949);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x355, 0, 15, 0x8000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37a, 0, 15, 0x5000);
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x37b, 0, 15, 0xc010);
        ";

		/// <summary>
		/// These are six writes of 0x145a to registers 0x30e through 0x35e, stepping by 0x10, all
		/// with first argument 11.
		/// </summary>
		public static string SGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x30e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x31e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x32e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x33e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x34e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x35e, 0, 15, 0x145a);
        ";

		/// <summary>
		/// It starts with the same six lines as SGMII_Serdes_Param, then adds three lines with
		/// first argument 99 that write registers 0x24, 0x04 and 0x03 in that order.
		/// </summary>
		public static string P9_SGMII_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x30e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x31e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x32e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x33e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x34e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x35e, 0, 15, 0x145a);
			norvolio906x_setSerdesRegBitsRange(99, 0, 0x24 ,0, 15, 0x4EE3);
			norvolio906x_setSerdesRegBitsRange(99, 0, 0x04 ,0, 15, 0x4008);
			norvolio906x_setSerdesRegBitsRange(99, 0, 0x03 ,0, 15, 0x6805);
        ";
		/// <summary>
		/// Both lines write register 0x370 with first argument 11: first 0x1500, then 0x1700,
		/// values that differ only in bit 0x0200. If a reader applies the lines in text order, the
		/// register ends at 0x1700. The first line is the same as the one in PCIE_Disable_P11.
		/// </summary>
		public static string USXGMII_Last_Serdes_Param = @"
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x370, 0, 15, 0x1500);
			norvolio906x_setSerdesRegBitsRange(11, 0, 0x370, 0, 15, 0x1700);
        ";

		/// <summary>
		/// There are three pairs of writes, at 0x307/0x304, 0x317/0x314 and 0x327/0x324, each pair
		/// 0x10 above the last and each writing 0x4e9f then 0x6290. Within a pair, the higher
		/// register comes first.
		/// </summary>
		public static string PCIE_25M_CY = @"
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x307, 0, 15, 0x4e9f);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x304, 0, 15, 0x6290);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x317, 0, 15, 0x4e9f);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x314, 0, 15, 0x6290);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x327, 0, 15, 0x4e9f);
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x324, 0, 15, 0x6290);
        ";

		/// <summary>
		/// This writes 0x1500 to register 0x370 with first argument 10. PCIE_Disable_P11 below is
		/// the same line with 11.
		/// </summary>
		public static string PCIE_Disable_P10 = @"
            norvolio906x_setSerdesRegBitsRange(10, 0, 0x370, 0, 15, 0x1500);
        ";

		public static string PCIE_Disable_P11 = @"
            norvolio906x_setSerdesRegBitsRange(11, 0, 0x370, 0, 15, 0x1500);
        ";

		/// <summary>
		/// Values 0 to 6 name the offset kinds, and ACL_OFFSET_TYPE_MAX, 7, is the count, one past
		/// the last valid value.
		/// </summary>
		public enum ACL_OFFSET_TYPE_e
		{
			ACL_OFFSET_TYPE_IPv4 = 0,
			ACL_OFFSET_TYPE_IPv6 = 1,
			ACL_OFFSET_TYPE_L3 = 2,
			ACL_OFFSET_TYPE_TCP = 3,
			ACL_OFFSET_TYPE_UDP = 4,
			ACL_OFFSET_TYPE_L4 = 5,
			ACL_OFFSET_TYPE_payload = 6,
			ACL_OFFSET_TYPE_MAX = 7,
		};
		/// <summary>
		/// A uint then a byte make 5 bytes of data, which the marshaller pads to 8 so that each
		/// element of an array stays on a 4-byte boundary.
		/// </summary>
		public struct FwCfgReg
		{
			public uint offset;
			public byte data;
		};
		/// <summary>
		/// SizeConst = 16 gives the native struct 16 inline bytes, matching IPV6_ADDR_LEN. Give
		/// ipv6 a 16-element array before marshalling.
		/// </summary>
		public struct IPV6_ADDR_s
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] ipv6;
		} ;
		/// <summary>
		/// A zeroed value reads as UnknownMulticastOnly, since that member is 0.
		/// </summary>
		public enum MulticastType
		{
			UnknownMulticastOnly = 0,
			AllMulticast = 1,
		}
		/// <summary>
		/// Two uints and a ushort make 10 bytes, padded to 12 when marshalled. regDomain sits last,
		/// and reordering the fields would change the native layout.
		/// </summary>
		public struct PHY_link_seq_patch
		{
			public uint regAddr;
			public uint regVal;
			public ushort regDomain;
		};
		/// <summary>
		/// A default or zeroed field reads as PTP_STATUS_UNKNOW (0). PTP_STATUS_ERROR, 8, is the
		/// last member.
		/// </summary>
		public enum PTPTIMEENITY_e
        {
			PTP_STATUS_UNKNOW = 0,
			PTP_STATUS_MASTER = 1,
			PTP_STATUS_SLAVE = 2,
			PTP_STATUS_E2ETC = 3,
			PTP_STATUS_P2PTC = 4,
			PTP_STATUS_E2ETC_SLAVE = 5,
			PTP_STATUS_P2PTC_SLAVE = 6,
			PTP_STATUS_SUBGM = 7,
			PTP_STATUS_ERROR = 8,
		}
		/// <summary>
		/// A ushort and a byte make 3 bytes padded to 4, which is the stride of each element in
		/// PtpQTaginfo.qtag.
		/// </summary>
		public struct PtpQTag
		{
			public ushort tci;
			public byte enable; 
		}
		public struct PtpQTaginfo
		{
			/// <summary>
			/// Two PtpQTag values sit inline as 8 bytes ahead of fix, enable and tagLength. With
			/// padding, the marshalled struct totals 12 bytes.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
			public DataType.PtpQTag[] qtag;
			public byte fix;
			public byte enable;
			public byte tagLength;
		}
		/// <summary>
		/// Three uints make 12 bytes: an address, then two data words.
		/// </summary>
		public struct StTableGet_t
		{
			public uint addr;
			public uint data0;
			public uint data1;
		}
		/// <summary>
		/// An address followed by nine data words makes 40 bytes, in declaration order.
		/// </summary>
		public struct St_QBV_SGOT_TableGet_t
		{
			public uint addr;
			public uint data0;
			public uint data1;
			public uint data2;
			public uint data3;
			public uint data4;
			public uint data5;
			public uint data6;
			public uint data7;
			public uint data8;
		}
		/// <summary>
		/// A table type, an address and thirty-two data words make 34 uints, or 136 bytes. The
		/// words are separate fields, not an array, so code that walks them by index has to map
		/// each index to its named field.
		/// </summary>
		public struct St_Table_Data_Get_t
		{
			public uint tabletype;
			public uint addr;
			public uint data0;
			public uint data1;
			public uint data2;
			public uint data3;
			public uint data4;
			public uint data5;
			public uint data6;
			public uint data7;
			public uint data8;
			public uint data9;
			public uint data10;
			public uint data11;
			public uint data12;
			public uint data13;
			public uint data14;
			public uint data15;
			public uint data16;
			public uint data17;
			public uint data18;
			public uint data19;
			public uint data20;
			public uint data21;
			public uint data22;
			public uint data23;
			public uint data24;
			public uint data25;
			public uint data26;
			public uint data27;
			public uint data28;
			public uint data29;
			public uint data30;
			public uint data31;
		}
		/// <summary>
		/// Values 0 to 3 are the selectable functions, and ERRORTAHFUNCSEL, 4, follows them. A
		/// zeroed value reads as DISABLETAI.
		/// </summary>
		public enum TAHFUNCSEL_e
		{
			DISABLETAI = 0,
			TRIGGERG = 1,
			EVNETCAP = 2,
			TRIGGERSTART = 3,
			ERRORTAHFUNCSEL = 4,
		}
		/// <summary>
		/// All three members share offset 0, so writing one overwrites the bytes of the others.
		/// Only the member that matches privevio_lut_param_s.type holds meaningful data. The union
		/// is as large as its largest member.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
		public struct ValUnion
		{
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.privevio_lut_uni_param_s uni;
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.privevio_lut_multi_param_s multi;
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.privevio_lut_ipMulti_param_s ip;
		}
		/// <summary>
		/// This is the 906x form of ValUnion, and the same overlay rule applies. Read the member
		/// that matches privevio_906x_lut_param_s.type and ignore the other two.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
		public struct ValUnion906x
		{
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.privevio_906x_lut_uni_param_s uni;
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.privevio_906x_lut_multi_param_s multi;
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.privevio_906x_lut_ipMulti_param_s ip;
		}
		/// <summary>
		/// A ushort comes before two uints. The marshaller puts low32Sec at offset 4, after 2 bytes
		/// of padding, and nanoSec at 8, so the native struct is 12 bytes, not 10.
		/// </summary>
		public struct  _PtpTs
		{
			public ushort up16Sec;
			public uint low32Sec;
			public uint nanoSec;
		};
		/// <summary>
		/// Seven uints make 28 bytes with no padding.
		/// </summary>
		public struct _TAICFG_S
		{
			public uint func_sel;
			public uint clk_sel;
			public uint gene_mode;
			public uint dc;
			public uint amt;
			public uint amt_unit;
			public uint capture_det;
		};

		/// <summary>
		/// All three members are one-byte structs at offset 0, so the union is one byte. Setting
		/// dscp.acldscp to 46 makes ipPrec.ipPrece and dtr.dtr read 46 as well, and the union
		/// itself stores nothing that says which member was meant.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
		public struct dscpRmkUnion
		{
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.dscp_s dscp;
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.ipPrec_s ipPrec;
			[System.Runtime.InteropServices.FieldOffset(0)]
			public DataType.dtr_s dtr;
		};
		/// <summary>
		/// Each of these three single-field structs wraps one byte so that it can be a member of
		/// dscpRmkUnion.
		/// </summary>
		public struct dscp_s
		{
			public byte acldscp ;
		};
		public struct dtr_s
		{
			public byte dtr ;
		};
		public struct ipPrec_s
		{
			public byte ipPrece ;
		};
		/// <summary>
		/// The states group by high nibble: 0x10 for reset, 0x20 for standby, 0x30 and 0x31 for
		/// normal and safety, and 0x40 and 0x41 for sleep and error. A zeroed value matches no
		/// member.
		/// </summary>
		public enum opstate_e
		{
			OP_ST_RESET = 0x10,
			OP_ST_STANDBY = 0x20,
			OP_ST_NORMAL = 0x30,
			OP_ST_SAFETY = 0x31,
			OP_ST_WHOLE_CHIP_SLEEP = 0x40,
			OP_ST_ERROR = 0x41,
		}
		/// <summary>
		/// 0x31 is OP_ST_LOCAL_ERROR here but OP_ST_SAFETY in opstate_e, so casting between the two
		/// enums by number turns a local error into safety. Only 0x10, 0x20 and 0x30 line up by
		/// name in both.
		/// </summary>
		public enum opstatelocal_e
		{
			OP_ST_LOCAL_RESET = 0x10,
			OP_ST_LOCAL_STANDBY = 0x20,
			OP_ST_LOCAL_NORMAL = 0x30,
			OP_ST_LOCAL_ERROR = 0x31,
		}
		/// <summary>
		/// Each enum element marshals as a 4-byte int, so each array takes 15 × 4 = 60 bytes and
		/// the struct takes 120.
		/// </summary>
		public struct port_cfg_info_H
		{
			/// <summary>
			/// This is exactly 15 entries, which is more than PRIVEVIO_MAX_NUM_OF_PORT_906X (13).
			/// Allocate all 15 entries anyway so that marshalling succeeds.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 15)]
			public DataType.privevio_906x_mode_ext_e[] port_inrerface;
			/// <summary>
			/// port_power has the same length as port_inrerface and likewise needs all 15 elements
			/// before marshalling.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 15)]
			public DataType.privevio_xmii_power_e[] port_power;
		}
		/// <summary>
		/// A ulong then a uint make 12 bytes of data, padded to 16 when marshalled. Both fields are
		/// private, so outside code can fill them only by copying raw memory in, for example with
		/// Marshal.PtrToStructure.
		/// </summary>
		public struct ptp_propdelay_s
		{
			private ulong lsb;
			private uint msb;
		}
		/// <summary>
		/// Each address array is 16 bytes, matching IPV6_ADDR_LEN, and next_hop_if is 8. In order,
		/// the marshalled struct is 56 bytes: 32 for the addresses, 4 for the two ushorts, 4 for
		/// the four bytes, 8 for next_hop_if and 8 for the two uints.
		/// </summary>
		public struct rt_hwmc_tbl_s
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] mc_sip_addr;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] mc_dip_addr;
			public ushort mc_sp;
			public ushort mc_dp;
			public byte ip_ver;
			public byte hit;
			public byte valid;
			public byte config;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] next_hop_if;
			public uint rhTblGrp;
			public uint hostTblIdx;
		}
		/// <summary>
		/// Two 16-byte addresses, four ushorts and a uint make 32 + 8 + 4 = 44 bytes with no
		/// padding.
		/// </summary>
		public struct rt_static_host_tbl_s
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] sip_addr;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] dip_addr;
			public ushort sport;
			public ushort dport;
			public ushort l2_idx;
			public ushort config_info;
			public uint hostTblIdx;
		}
		/// <summary>
		/// It has the same 0 and 1 as privevio_ACL_ONOFF_e, plus ACL_ONOFF_MAX as a count of 2.
		/// </summary>
		public enum privevio_906x_ACL_ONOFF_e
		{
			ACL_OFF = 0,
			ACL_ON = 1,
			ACL_ONOFF_MAX = 2,
		}
		/// <summary>
		/// It matches privevio_DEFACT_e value for value and adds DEFACT_MAX = 2.
		/// </summary>
		public enum privevio_906x_DEFACT_e
		{
			DEFACT_PERMIT = 0,
			DEFACT_DROP = 1,
			DEFACT_MAX = 2,
		}
		/// <summary>
		/// Every member has the same name and value as in privevio_filter_actionType_e, so the two
		/// cast into each other unchanged. ACLACTTYPE_END, 11, is one past the last action.
		/// </summary>
		public enum privevio_906x_filter_actionType_e
		{
			ACLACTTYPE_FNO = 0,
			ACLACTTYPE_DROP = 1,
			ACLACTTYPE_CP2CPU = 2,
			ACLACTTYPE_MIRROR = 3,
			ACLACTTYPE_OTAG = 4,
			ACLACTTYPE_ITAG = 5,
			ACLACTTYPE_PRIRMK = 6,
			ACLACTTYPE_REDIR = 7,
			ACLACTTYPE_DSCPRMK = 8,
			ACLACTTYPE_PRIORITY = 9,
			ACLACTTYPE_BYRATELMT = 10,
			ACLACTTYPE_END = 11,
		}
		/// <summary>
		/// Values 0 to 26 name the same fields as in privevio_filter_field_type_e, but from 27 on
		/// the two differ, so a cast between them holds only below 27. Two valid markers split the
		/// offset fields: OFFSET0 to OFFSET15 are 28 to 43, OFFSETVALID0TO15 is 44, OFFSET16 to
		/// OFFSET31 are 45 to 60, and OFFSETVALID16TO31 is 61. OFFSETn is therefore 28 + n below 16
		/// and 29 + n from 16 on; for example, OFFSET20 is 49.
		/// </summary>
		public enum privevio_906x_filter_field_type_e
		{
			FILTER_FIELD_FMT = 0,
			FILTER_FIELD_DMAC0 = 1,
			FILTER_FIELD_DMAC1 = 2,
			FILTER_FIELD_DMAC2 = 3,
			FILTER_FIELD_SMAC0 = 4,
			FILTER_FIELD_SMAC1 = 5,
			FILTER_FIELD_SMAC2 = 6,
			FILTER_FIELD_ETHERTYPE = 7,
			FILTER_FIELD_OTAG = 8,
			FILTER_FIELD_ITAG = 9,
			FILTER_FIELD_PRIORITY = 10,
			FILTER_FIELD_L2PROTOCOL = 11,
			FILTER_FIELD_SIP0 = 12,
			FILTER_FIELD_SIP1 = 13,
			FILTER_FIELD_DIP0 = 14,
			FILTER_FIELD_DIP1 = 15,
			FILTER_FIELD_IPHDR = 16,
			FILTER_FIELD_GIP0 = 17,
			FILTER_FIELD_GIP1 = 18,
			FILTER_FIELD_L4SPORT = 19,
			FILTER_FIELD_L4DPORT = 20,
			FILTER_FIELD_L4HDR = 21,
			FILTER_FIELD_ICMPCODETYPE = 22,
			FILTER_FIELD_SPM1 = 23,
			FILTER_FIELD_RANGE0 = 24,
			FILTER_FIELD_RANGE1 = 25,
			FILTER_FIELD_PAYLOAD = 26,
			FILTER_FIELD_RANGE2 = 27,
			FILTER_FIELD_OFFSET0 = 28,
			FILTER_FIELD_OFFSET1 = 29,
			FILTER_FIELD_OFFSET2 = 30,
			FILTER_FIELD_OFFSET3 = 31,
			FILTER_FIELD_OFFSET4 = 32,
			FILTER_FIELD_OFFSET5 = 33,
			FILTER_FIELD_OFFSET6 = 34,
			FILTER_FIELD_OFFSET7 = 35,
			FILTER_FIELD_OFFSET8 = 36,
			FILTER_FIELD_OFFSET9 = 37,
			FILTER_FIELD_OFFSET10 = 38,
			FILTER_FIELD_OFFSET11 = 39,
			FILTER_FIELD_OFFSET12 = 40,
			FILTER_FIELD_OFFSET13 = 41,
			FILTER_FIELD_OFFSET14 = 42,
			FILTER_FIELD_OFFSET15 = 43,
			FILTER_FIELD_OFFSETVALID0TO15 = 44,
			FILTER_FIELD_OFFSET16 = 45,
			FILTER_FIELD_OFFSET17 = 46,
			FILTER_FIELD_OFFSET18 = 47,
			FILTER_FIELD_OFFSET19 = 48,
			FILTER_FIELD_OFFSET20 = 49,
			FILTER_FIELD_OFFSET21 = 50,
			FILTER_FIELD_OFFSET22 = 51,
			FILTER_FIELD_OFFSET23 = 52,
			FILTER_FIELD_OFFSET24 = 53,
			FILTER_FIELD_OFFSET25 = 54,
			FILTER_FIELD_OFFSET26 = 55,
			FILTER_FIELD_OFFSET27 = 56,
			FILTER_FIELD_OFFSET28 = 57,
			FILTER_FIELD_OFFSET29 = 58,
			FILTER_FIELD_OFFSET30 = 59,
			FILTER_FIELD_OFFSET31 = 60,
			FILTER_FIELD_OFFSETVALID16TO31 = 61,
			/// <summary>
			/// Each IPv6 address field covers 16 bits. IP6SIP_k, counting k from 0, is 62 + k and
			/// holds bits 16k to 16k + 15, so IP6SIP_47_32 is 64, and the IP6DIP set repeats this
			/// pattern at 70 to 77.
			/// </summary>
			FILTER_FIELD_IP6SIP_15_0 = 62,
			FILTER_FIELD_IP6SIP_31_16 = 63,
			FILTER_FIELD_IP6SIP_47_32 = 64,
			FILTER_FIELD_IP6SIP_63_48 = 65,
			FILTER_FIELD_IP6SIP_79_64 = 66,
			FILTER_FIELD_IP6SIP_95_80 = 67,
			FILTER_FIELD_IP6SIP_111_96 = 68,
			FILTER_FIELD_IP6SIP_127_112 = 69,
			FILTER_FIELD_IP6DIP_15_0 = 70,
			FILTER_FIELD_IP6DIP_31_16 = 71,
			FILTER_FIELD_IP6DIP_47_32 = 72,
			FILTER_FIELD_IP6DIP_63_48 = 73,
			FILTER_FIELD_IP6DIP_79_64 = 74,
			FILTER_FIELD_IP6DIP_95_80 = 75,
			FILTER_FIELD_IP6DIP_111_96 = 76,
			FILTER_FIELD_IP6DIP_127_112 = 77,
			/// <summary>
			/// reserve0 to reserve17, which are 78 to 95, hold the numbering so that
			/// FILTER_FIELD_PORTMATCH lands on 96.
			/// </summary>
			reserve0 = 78,
			reserve1 = 79,
			reserve2 = 80,
			reserve3 = 81,
			reserve4 = 82,
			reserve5 = 83,
			reserve6 = 84,
			reserve7 = 85,
			reserve8 = 86,
			reserve9 = 87,
			reserve10 = 88,
			reserve11 = 89,
			reserve12 = 90,
			reserve13 = 91,
			reserve14 = 92,
			reserve15 = 93,
			reserve16 = 94,
			reserve17 = 95,
			FILTER_FIELD_PORTMATCH = 96,
			FILTER_FIELD_VIDMATCH = 97,
			FILTER_FIELD_IPMATCH = 98,
			FILTER_FIELD_LOGICPORT = 99,
			FILTER_FIELD_ORGPORT = 100,
			FILTER_FIELD_UNUSED = 101,
			FILTER_FIELD_UNSET = 102,
			FILTER_FIELD_END = 103,
		}
		/// <summary>
		/// dip and sip are 4-byte blocks of IPV4_ADDR_LEN each, and portmask is one byte.
		/// </summary>
		public struct privevio_906x_lut_ipMulti_param_s
		{
			public privevio_906x_lut_ipMulti_param_s.ey dip;
			public privevio_906x_lut_ipMulti_param_s.ez sip;
			public byte crsvlan;
			public byte portmask;
			public byte eav_pri_en;
			public byte eav_pri;
			/// <summary>
			/// A Size = 4 layout around one byte field makes a 4-byte inline buffer.
			/// FixedElementField is its first byte, and the other three are reachable only through
			/// a pointer taken from it in unsafe code, for example (&amp;dip.FixedElementField)[3].
			/// The nested ez, fa, fb, eu, ev, ew and ex structs follow the same pattern with their
			/// own sizes.
			/// </summary>
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct ey
			{
				public byte FixedElementField;
			}

			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct ez
			{
				public byte FixedElementField;
			}
		}
		/// <summary>
		/// This form is wider than privevio_lut_multi_param_s. mbr is a 32-bit uint where the 904x
		/// form has a byte portmask, and vleaky and l3entry appear only here.
		/// </summary>
		public struct privevio_906x_lut_multi_param_s
		{
			public byte eav_pri_en;
			public byte eav_pri;
			public byte fid;
			public uint mbr;
			public byte vleaky;
			public byte l3entry;
			public privevio_906x_lut_multi_param_s.fb mac;
			public ushort ppi_fid;
			public byte crsvlan;
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 6)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct fb
			{
				public byte FixedElementField;
			}
		}
		/// <summary>
		/// A zeroed value has type 0, PRIVEVIO_LUT_UNICAST, not PRIVEVIO_LUT_INVALID_ENTRY, so a
		/// freshly defaulted entry reads as unicast unless type is set.
		/// </summary>
		public struct privevio_906x_lut_param_s
		{
			public DataType.privevio_lut_entry_type_e type;
			public DataType.ValUnion906x val;
			public ushort index;
		}
		/// <summary>
		/// age is a ushort here but a byte in privevio_lut_uni_param_s, and the fields come in a
		/// different order. The two cannot be copied as raw bytes, so copy them field by field.
		/// </summary>
		public struct privevio_906x_lut_uni_param_s
		{
			public byte eav_pri_en;
			public byte eav_pri;
			public byte fid;
			public byte bstatic;
			public byte auth;
			public byte dablk;
			public byte sablk;
			public byte spa;
			public ushort age;
			public byte l3entry;
			public privevio_906x_lut_uni_param_s.fa mac;
			public ushort cvid;
			public byte ulfid;
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 6)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct fa
			{
				public byte FixedElementField;
			}
		}
		/// <summary>
		/// There are two members, with an END of 2.
		/// </summary>
		public enum privevio_906x_member_ipType_e
		{
			L3IP_MEMBER_SIP = 0,
			L3IP_MEMBER_DIP = 1,
			L3IP_MEMBER_END = 2,
		}
		public enum privevio_906x_member_l4portType_e
		{
			L4PORT_MEMBER_SRC_PORT = 0,
			L4PORT_MEMBER_DEST_PORT = 1,
			L4PORT_MEMBER_END = 2,
		}
		/// <summary>
		/// VID_MEMBER_ALL_VID, 3, is IVID | OVID (1 | 2). 0 is the invalid value, so a zeroed field
		/// reads as invalid.
		/// </summary>
		public enum privevio_906x_member_vidType_e
		{
			VID_MEMBER_INVALID = 0,
			VID_MEMBER_IVID = 1,
			VID_MEMBER_OVID = 2,
			VID_MEMBER_ALL_VID = 3,
			VID_MEMBER_END = 4,
		}
		/// <summary>
		/// This shares values 0 to 18 with privevio_mode_ext_e. One difference is that 0 is named
		/// PULLDOWN here but DISABLE there. Values from 19 on exist only for 906x.
		/// </summary>
		public enum privevio_906x_mode_ext_e
		{
			MODE_EXT_PULLDOWN = 0,
			MODE_EXT_RGMII_NODELAY = 1,
			MODE_EXT_RGMII_RXDELAY_ONLY = 2,
			MODE_EXT_RGMII_TXDELAY_ONLY = 3,
			MODE_EXT_RGMII_RXTXDELAY = 4,
			MODE_EXT_TMII_MII_MAC = 5,
			MODE_EXT_MII_PHY = 6,
			MODE_EXT_TMII_PHY = 7,
			MODE_EXT_RMII_INPUT = 8,
			MODE_EXT_RMII_OUTPUT = 9,
			MODE_EXT_HEAC = 10,
			MODE_EXT_FAST_ETHERNET = 11,
			MODE_EXT_GIGA = 12,
			MODE_EXT_100BASE_T1_PHY = 13,
			MODE_EXT_SGMII = 14,
			MODE_EXT_GMII = 15,
			MODE_EXT_RGMII = 16,
			MODE_EXT_MII = 17,
			MODE_EXT_RMII = 18,
			MODE_EXT_RMII_PHY = 19,
			MODE_EXT_RMII_MAC = 20,
			MODE_EXT_MII_MAC = 21,
			MODE_EXT_RTPG_T1_PHY = 22,
			MODE_EXT_RESERVED = 23,
			MODE_EXT_HISGMII = 24,
			MODE_EXT_USXGMII = 25,
			MODE_EXT_PCIE_1G_MAC_GMII = 26,
			MODE_EXT_PCIE_5G_MAC_GMII = 27,
			MODE_EXT_PCIE_5G_MAC_XGMII = 28,
			MODE_EXT_END = 29,
		}
		/// <summary>
		/// Unlike privevio_906x_ACL_ONOFF_e, it has no count member.
		/// </summary>
		public enum privevio_ACL_ONOFF_e
		{
			ACL_OFF = 0,
			ACL_ON = 1,
		}
		public enum privevio_ACL_REVERSE_e
		{
			NORMAL = 0,
			REVERSE = 1,
		}
		public enum privevio_DEFACT_e
		{
			DEFACT_PERMIT = 0,
			DEFACT_DROP = 1,
		}
		/// <summary>
		/// ENABLED and DISABLED share their numbers with the ENABLE and DISABLE constants, and
		/// PRIVEVIO_ENABLE_END, 2, is one past the last.
		/// </summary>
		public enum privevio_enable_e
		{
			DISABLED = 0,
			ENABLED = 1,
			PRIVEVIO_ENABLE_END = 2,
		}
		/// <summary>
		/// speed and duplex are uints here but bytes in privevio_fe_link_status_t, so the
		/// marshalled sizes differ: 12 bytes here and 6 there.
		/// </summary>
		public struct privevio_fe_link_ability_t
		{
			public uint speed;
			public uint duplex;
			public ushort autoNegoCapability;
			public byte autoNego;
		}
		public struct privevio_fe_link_status_t
		{
			public byte speed;
			public byte duplex;
			public ushort autoNegoCapability;
			public byte autoNego;
		}
		public enum privevio_filter_actionType_e
		{
			ACLACTTYPE_FNO = 0,
			ACLACTTYPE_DROP = 1,
			ACLACTTYPE_CP2CPU = 2,
			ACLACTTYPE_MIRROR = 3,
			ACLACTTYPE_OTAG = 4,
			ACLACTTYPE_ITAG = 5,
			ACLACTTYPE_PRIRMK = 6,
			ACLACTTYPE_REDIR = 7,
			ACLACTTYPE_DSCPRMK = 8,
			ACLACTTYPE_PRIORITY = 9,
			ACLACTTYPE_BYRATELMT = 10,
			ACLACTTYPE_END = 11,
		}
		/// <summary>
		/// The 904x field list keeps 0 to 26 in step with the 906x list. 27 is FILTER_FIELD_SPORT
		/// here but FILTER_FIELD_RANGE2 there, and UNUSED, UNSET and END are 28 to 30 here against
		/// 101 to 103 there.
		/// </summary>
		public enum privevio_filter_field_type_e
		{
			FILTER_FIELD_FMT = 0,
			FILTER_FIELD_DMAC0 = 1,
			FILTER_FIELD_DMAC1 = 2,
			FILTER_FIELD_DMAC2 = 3,
			FILTER_FIELD_SMAC0 = 4,
			FILTER_FIELD_SMAC1 = 5,
			FILTER_FIELD_SMAC2 = 6,
			FILTER_FIELD_ETHERTYPE = 7,
			FILTER_FIELD_OTAG = 8,
			FILTER_FIELD_ITAG = 9,
			FILTER_FIELD_PRIORITY = 10,
			FILTER_FIELD_L2PROTOCOL = 11,
			FILTER_FIELD_SIP0 = 12,
			FILTER_FIELD_SIP1 = 13,
			FILTER_FIELD_DIP0 = 14,
			FILTER_FIELD_DIP1 = 15,
			FILTER_FIELD_IPHDR = 16,
			FILTER_FIELD_GIP0 = 17,
			FILTER_FIELD_GIP1 = 18,
			FILTER_FIELD_L4SPORT = 19,
			FILTER_FIELD_L4DPORT = 20,
			FILTER_FIELD_L4HDR = 21,
			FILTER_FIELD_ICMPCODETYPE = 22,
			FILTER_FIELD_SPM1 = 23,
			FILTER_FIELD_RANGE0 = 24,
			FILTER_FIELD_RANGE1 = 25,
			FILTER_FIELD_PAYLOAD = 26,
			FILTER_FIELD_SPORT = 27,
			FILTER_FIELD_UNUSED = 28,
			FILTER_FIELD_UNSET = 29,
			FILTER_FIELD_END = 30,
		}
		/// <summary>
		/// A uint then a byte marshal as 8 bytes. As in ptp_propdelay_s, the fields are private, so
		/// only raw memory copies fill them.
		/// </summary>
		public struct privevio_filter_policer_s
		{
			private uint rate;
			private byte threshold;
		}
		/// <summary>
		/// Each match field is followed by its own _control byte. The MAC arrays need exactly 6
		/// elements and the IP arrays 16. port_mask is a 16-bit ushort, wide enough for the 13-port
		/// mask 0x1FFF.
		/// </summary>
		public struct privevio_frer_stream_identification_list_entry_s
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
			public byte[] destination_mac;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
			public byte[] source_mac;
			public ushort ethertype;
			public byte ethertype_control;
			public ushort vlan_id;
			public byte vlan_id_control;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] source_ip;
			public byte source_ip_control;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] destination_ip;
			public byte destination_ip_control;
			public byte dscp;
			public byte dscp_control;
			public byte next_protocol;
			public byte next_protocol_control;
			public ushort source_port;
			public byte source_port_control;
			public ushort destination_port;
			public byte destination_port_control;
			public uint selected_field_mask;
			public ushort port_mask;
			public byte stream_handle;
			public byte is_valid;
		}
		/// <summary>
		/// There are four ways, FIRST to FOURTH as 0 to 3, and END, 4, is the count.
		/// </summary>
		public enum privevio_lut_4way_idx_e
		{
			PRIVEVIO_LUT_4WAY_FIRST = 0,
			PRIVEVIO_LUT_4WAY_SECOND = 1,
			PRIVEVIO_LUT_4WAY_THIRD = 2,
			PRIVEVIO_LUT_4WAY_FOURTH = 3,
			PRIVEVIO_LUT_4WAY_END = 4,
		}
		/// <summary>
		/// PRIVEVIO_LUT_INVALID_ENTRY marks an unused slot. For such an entry, no member of the
		/// value union applies.
		/// </summary>
		public enum privevio_lut_entry_type_e
		{
			PRIVEVIO_LUT_UNICAST = 0,
			PRIVEVIO_LUT_MULTI = 1,
			PRIVEVIO_LUT_IPMULTI = 2,
			PRIVEVIO_LUT_INVALID_ENTRY = 3,
			PRIVEVIO_LUT_ENTRY_TYPE_END = 4,
		}
		/// <summary>
		/// It has the same members, in the same order, as privevio_906x_lut_ipMulti_param_s, with
		/// 4-byte dip and sip blocks.
		/// </summary>
		public struct privevio_lut_ipMulti_param_s
		{
			public privevio_lut_ipMulti_param_s.ew dip;
			public privevio_lut_ipMulti_param_s.ex sip;
			public byte crsvlan;
			public byte portmask;
			public byte eav_pri_en;
			public byte eav_pri;
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct ew
			{
				public byte FixedElementField;
			}

			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct ex
			{
				public byte FixedElementField;
			}
		}
		/// <summary>
		/// portmask is one byte of 8 bits, enough for PRIVEVIO_MAX_NUM_OF_PORT ports. mac is the
		/// 6-byte inline ev block.
		/// </summary>
		public struct privevio_lut_multi_param_s
		{
			public byte fid;
			public ushort ppi_fid;
			public privevio_lut_multi_param_s.ev mac;
			public byte crsvlan;
			public byte portmask;
			public byte eav_pri_en;
			public byte eav_pri;
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 6)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct ev
			{
				public byte FixedElementField;
			}
		}
		/// <summary>
		/// index follows the union, so its offset depends on the size of the largest union member.
		/// Growing any LUT member struct shifts index in the marshalled layout.
		/// </summary>
		public struct privevio_lut_param_s
		{
			public DataType.privevio_lut_entry_type_e type;
			public DataType.ValUnion val;
			public ushort index;
		}
		/// <summary>
		/// The marshalled layout follows declaration order: cvid at 0, fid at 2, the 6-byte mac at
		/// 3 to 8, then nine single bytes from spa to ulfid, 18 bytes in all.
		/// </summary>
		public struct privevio_lut_uni_param_s
		{
			public ushort cvid;
			public byte fid;
			public privevio_lut_uni_param_s.eu mac;
			public byte spa;
			public byte age;
			public byte bstatic;
			public byte auth;
			public byte sablk;
			public byte dablk;
			public byte eav_pri_en;
			public byte eav_pri;
			public byte ulfid;
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 6)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct eu
			{
				public byte FixedElementField;
			}
		}
		/// <summary>
		/// The number in each name is not its value: PRIVEVIO_MDX_PREAMBLE_16 is 2, not 16, so pass
		/// the enum value rather than the number in the name. END, 4, is the count.
		/// </summary>
		public enum privevio_mdx_preamble_e
		{
			PRIVEVIO_MDX_PREAMBLE_0 = 0,
			PRIVEVIO_MDX_PREAMBLE_8 = 1,
			PRIVEVIO_MDX_PREAMBLE_16 = 2,
			PRIVEVIO_MDX_PREAMBLE_32 = 3,
			PRIVEVIO_MDX_PREAMBLE_END = 4,
		}
		/// <summary>
		/// Counter IDs fall into two blocks, 0 to 189 and 1000 to 1090, with nothing between them,
		/// so a range check has to test both blocks. The SYS_DMY entries hold places in the first
		/// block's numbering.
		/// </summary>
		public enum privevio_mibcounter_type_e
		{
			PORTLINKDOWNDROP = 0,
			FLOWCTRLDROP = 1,
			TXDISABLEDROP = 2,
			MIRROREGRESSFILTERDROP = 3,
			LINKAGGRLINKDOWNDROP = 4,
			CPUPORTSELFFILTERDROP = 5,
			SYS_DMY_1 = 6,
			PORTISOLATIONDROP = 7,
			SPANTREEEGRESSDROP = 8,
			EGRESSVLANFILTERDROP = 9,
			STORMSUPPRESSIONDROP = 10,
			SOURCEPORTSELFFILTERDROP = 11,
			MULTICASTEGRESSFILTERDROP = 12,
			MACCONSTRAINDROP = 13,
			SAMOVINGDROP = 14,
			SABLOCKDROP = 15,
			SYS_DMY_2 = 16,
			INVALIDSADROP = 17,
			LOOKUPMISSDROP = 18,
			DABLOCKDROP = 19,
			L2MULTCASTDMACMULTICASIPDROP = 20,
			L2UNICASTDMACMULTICASTIPDROP = 21,
			TTLDROP = 22,
			IGMPMLDDROP = 23,
			SWITCHOWNMACDROP = 24,
			SPANTREEINGRESSDROP = 25,
			DOT1XEGRESSFILTERDROP = 26,
			DOT1XINGRESSFILTERDROP = 27,
			VLANINGRESSFILTERDROP = 28,
			VLANTABLELOOKUPMISSDROP = 29,
			VLANACCEPTTAGDROP = 30,
			SYS_DMY_3 = 31,
			SYS_DMY_4 = 32,
			SYS_DMY_5 = 33,
			SYS_DMY_6 = 34,
			SYS_DMY_7 = 35,
			SYS_DMY_8 = 36,
			SYS_DMY_9 = 37,
			INGRESSBANDWIDTHCTRLDROP = 38,
			ACLLOOKUPMISSDROP = 39,
			ACLPOLICEDROP = 40,
			ACLDROPACTIONDROP = 41,
			ACLREDIRECTACTIONDROP = 42,
			RMADROP = 43,
			SYS_DMY_10 = 44,
			CFIDROP = 45,
			RLDPTXFRAMES = 46,
			RLDPRXFRAMES = 47,
			DOT1DTPLEARNEDENTRYDISCARDS = 48,
			ROUTE_MC_HDR_OPT = 49,
			ROUTE_MC_ILLEGAL_IP = 50,
			ROUTE_MC_DMAC_MISMATCH = 51,
			ROUTE_MC_HDR_ERR = 52,
			ROUTE_UC_URPF = 53,
			ROUTE_UC_HDR_OPT = 54,
			ROUTE_UC_ILLEGAL_IP = 55,
			ROUTE_UC_DMAC_MISMATCH = 56,
			ROUTE_UC_HDR_ERR = 57,
			ROUTE_UC_TTLHL = 58,
			ROUTE_UC_ROUTE_DIS = 59,
			ROUTE_UC_DIP_ACT = 60,
			ROUTE_UC_LKMISS = 61,
			/// <summary>
			/// QMAXSDU_PnQm_DROP is 62 + 8n + m for ports 0 to 15 and queues 0 to 7, giving 128
			/// entries from 62 to 189. For example, QMAXSDU_P3Q5_DROP is 62 + 24 + 5 = 91.
			/// </summary>
			QMAXSDU_P0Q0_DROP = 62,
			QMAXSDU_P0Q1_DROP = 63,
			QMAXSDU_P0Q2_DROP = 64,
			QMAXSDU_P0Q3_DROP = 65,
			QMAXSDU_P0Q4_DROP = 66,
			QMAXSDU_P0Q5_DROP = 67,
			QMAXSDU_P0Q6_DROP = 68,
			QMAXSDU_P0Q7_DROP = 69,
			QMAXSDU_P1Q0_DROP = 70,
			QMAXSDU_P1Q1_DROP = 71,
			QMAXSDU_P1Q2_DROP = 72,
			QMAXSDU_P1Q3_DROP = 73,
			QMAXSDU_P1Q4_DROP = 74,
			QMAXSDU_P1Q5_DROP = 75,
			QMAXSDU_P1Q6_DROP = 76,
			QMAXSDU_P1Q7_DROP = 77,
			QMAXSDU_P2Q0_DROP = 78,
			QMAXSDU_P2Q1_DROP = 79,
			QMAXSDU_P2Q2_DROP = 80,
			QMAXSDU_P2Q3_DROP = 81,
			QMAXSDU_P2Q4_DROP = 82,
			QMAXSDU_P2Q5_DROP = 83,
			QMAXSDU_P2Q6_DROP = 84,
			QMAXSDU_P2Q7_DROP = 85,
			QMAXSDU_P3Q0_DROP = 86,
			QMAXSDU_P3Q1_DROP = 87,
			QMAXSDU_P3Q2_DROP = 88,
			QMAXSDU_P3Q3_DROP = 89,
			QMAXSDU_P3Q4_DROP = 90,
			QMAXSDU_P3Q5_DROP = 91,
			QMAXSDU_P3Q6_DROP = 92,
			QMAXSDU_P3Q7_DROP = 93,
			QMAXSDU_P4Q0_DROP = 94,
			QMAXSDU_P4Q1_DROP = 95,
			QMAXSDU_P4Q2_DROP = 96,
			QMAXSDU_P4Q3_DROP = 97,
			QMAXSDU_P4Q4_DROP = 98,
			QMAXSDU_P4Q5_DROP = 99,
			QMAXSDU_P4Q6_DROP = 100,
			QMAXSDU_P4Q7_DROP = 101,
			QMAXSDU_P5Q0_DROP = 102,
			QMAXSDU_P5Q1_DROP = 103,
			QMAXSDU_P5Q2_DROP = 104,
			QMAXSDU_P5Q3_DROP = 105,
			QMAXSDU_P5Q4_DROP = 106,
			QMAXSDU_P5Q5_DROP = 107,
			QMAXSDU_P5Q6_DROP = 108,
			QMAXSDU_P5Q7_DROP = 109,
			QMAXSDU_P6Q0_DROP = 110,
			QMAXSDU_P6Q1_DROP = 111,
			QMAXSDU_P6Q2_DROP = 112,
			QMAXSDU_P6Q3_DROP = 113,
			QMAXSDU_P6Q4_DROP = 114,
			QMAXSDU_P6Q5_DROP = 115,
			QMAXSDU_P6Q6_DROP = 116,
			QMAXSDU_P6Q7_DROP = 117,
			QMAXSDU_P7Q0_DROP = 118,
			QMAXSDU_P7Q1_DROP = 119,
			QMAXSDU_P7Q2_DROP = 120,
			QMAXSDU_P7Q3_DROP = 121,
			QMAXSDU_P7Q4_DROP = 122,
			QMAXSDU_P7Q5_DROP = 123,
			QMAXSDU_P7Q6_DROP = 124,
			QMAXSDU_P7Q7_DROP = 125,
			QMAXSDU_P8Q0_DROP = 126,
			QMAXSDU_P8Q1_DROP = 127,
			QMAXSDU_P8Q2_DROP = 128,
			QMAXSDU_P8Q3_DROP = 129,
			QMAXSDU_P8Q4_DROP = 130,
			QMAXSDU_P8Q5_DROP = 131,
			QMAXSDU_P8Q6_DROP = 132,
			QMAXSDU_P8Q7_DROP = 133,
			QMAXSDU_P9Q0_DROP = 134,
			QMAXSDU_P9Q1_DROP = 135,
			QMAXSDU_P9Q2_DROP = 136,
			QMAXSDU_P9Q3_DROP = 137,
			QMAXSDU_P9Q4_DROP = 138,
			QMAXSDU_P9Q5_DROP = 139,
			QMAXSDU_P9Q6_DROP = 140,
			QMAXSDU_P9Q7_DROP = 141,
			QMAXSDU_P10Q0_DROP = 142,
			QMAXSDU_P10Q1_DROP = 143,
			QMAXSDU_P10Q2_DROP = 144,
			QMAXSDU_P10Q3_DROP = 145,
			QMAXSDU_P10Q4_DROP = 146,
			QMAXSDU_P10Q5_DROP = 147,
			QMAXSDU_P10Q6_DROP = 148,
			QMAXSDU_P10Q7_DROP = 149,
			QMAXSDU_P11Q0_DROP = 150,
			QMAXSDU_P11Q1_DROP = 151,
			QMAXSDU_P11Q2_DROP = 152,
			QMAXSDU_P11Q3_DROP = 153,
			QMAXSDU_P11Q4_DROP = 154,
			QMAXSDU_P11Q5_DROP = 155,
			QMAXSDU_P11Q6_DROP = 156,
			QMAXSDU_P11Q7_DROP = 157,
			QMAXSDU_P12Q0_DROP = 158,
			QMAXSDU_P12Q1_DROP = 159,
			QMAXSDU_P12Q2_DROP = 160,
			QMAXSDU_P12Q3_DROP = 161,
			QMAXSDU_P12Q4_DROP = 162,
			QMAXSDU_P12Q5_DROP = 163,
			QMAXSDU_P12Q6_DROP = 164,
			QMAXSDU_P12Q7_DROP = 165,
			QMAXSDU_P13Q0_DROP = 166,
			QMAXSDU_P13Q1_DROP = 167,
			QMAXSDU_P13Q2_DROP = 168,
			QMAXSDU_P13Q3_DROP = 169,
			QMAXSDU_P13Q4_DROP = 170,
			QMAXSDU_P13Q5_DROP = 171,
			QMAXSDU_P13Q6_DROP = 172,
			QMAXSDU_P13Q7_DROP = 173,
			QMAXSDU_P14Q0_DROP = 174,
			QMAXSDU_P14Q1_DROP = 175,
			QMAXSDU_P14Q2_DROP = 176,
			QMAXSDU_P14Q3_DROP = 177,
			QMAXSDU_P14Q4_DROP = 178,
			QMAXSDU_P14Q5_DROP = 179,
			QMAXSDU_P14Q6_DROP = 180,
			QMAXSDU_P14Q7_DROP = 181,
			QMAXSDU_P15Q0_DROP = 182,
			QMAXSDU_P15Q1_DROP = 183,
			QMAXSDU_P15Q2_DROP = 184,
			QMAXSDU_P15Q3_DROP = 185,
			QMAXSDU_P15Q4_DROP = 186,
			QMAXSDU_P15Q5_DROP = 187,
			QMAXSDU_P15Q6_DROP = 188,
			QMAXSDU_P15Q7_DROP = 189,
			/// <summary>
			/// Wide counters come as LSB and MSB pairs on consecutive values, LSB first, such as
			/// IFOUTOCTETS at 1000 and 1001.
			/// </summary>
			IFOUTOCTETS_LSB = 1000,
			IFOUTOCTETS_MSB = 1001,
			DOT1DTPPORTOUTFRAMES = 1002,
			DOT3OUTPAUSEFRAMES = 1003,
			IFOUTUCASTPKTS = 1004,
			IFOUTMULTICASTPKTS = 1005,
			IFOUTBROADCASTPKTS = 1006,
			DOT3STATSSINGLECOLLISIONFRAMES = 1007,
			DOT3STATMULTIPLECOLLISIONFRAMES = 1008,
			ETHERSTATSCOLLISIONS = 1009,
			DOT3STATSDEFERREDTRANSMISSIONS = 1010,
			DOT3STATSLATECOLLISIONS = 1011,
			DOT3STATSEXCESSIVECOLLISIONS = 1012,
			TXPKT = 1013,
			IFINOCTETS_LSB = 1014,
			IFINOCTETS_MSB = 1015,
			ETHERSTATSOCTETS_LSB = 1016,
			ETHERSTATSOCTETS_MSB = 1017,
			DOT1DTPPORTINFRAMES = 1018,
			DOT3INPAUSEFRAMES = 1019,
			IFINUCASTPKTS = 1020,
			ETHERSTATSMULTICASTPKTS = 1021,
			ETHERSTATSBROADCASTPKTS = 1022,
			ETHERSTATSFRAGMENTS = 1023,
			RXPKTBELOW64 = 1024,
			ETHERSTATSJABBERS = 1025,
			DOT3STATSFRAMETOOLONGS = 1026,
			DOT3STATSFCSERRORS = 1027,
			DOT3STATSALIGNMENTERRORS = 1028,
			DOT3STATSSYMBOLERRORS = 1029,
			DOT3CONTROLINUNKNOWNOPCODES = 1030,
			ETHERSTATSDROPEVENTS = 1031,
			DOT1DTPPORTINDISCATDS = 1032,
			IFOUTDISCARDS = 1033,
			ETHERSTATSPKTS64OCTETS = 1034,
			ETHERSTATSPKTS65TO127OCTETS = 1035,
			ETHERSTATSPKTS128TO255OCTETS = 1036,
			ETHERSTATSPKTS256TO511OCTETS = 1037,
			ETHERSTATSPKTS512TO1023OCTETS = 1038,
			ETHERSTATSPKTS1024TO1518OCTETS = 1039,
			ETHERSTATSOVERSIZEPKTS = 1040,
			ETHERSTATSUNDERSIZEPKTS = 1041,
			ETHERSTATSPKTS = 1042,
			ETHERSTATSCRCALIGNERRORS = 1043,
			PORTOUTUCASTPKTS = 1044,
			PORTOUTMULTICASTPKTS = 1045,
			PORTOUTBROADCASTPKTS = 1046,
			PORTOUTDISCARDS = 1047,
			ALEBWLIMDROPPKTCNT = 1048,
			MIB48PASS1DROPPKTCNT = 1049,
			IOLLENERRDROPPKTCNT = 1050,
			IOLMAXLENDROPPKTCNT = 1051,
			FLOWCTRLONRXDROPPKTCNT = 1052,
			PnShortIFGRxDropPktCnt = 1053,
			EGRESSDROPPKTCNT = 1054,
			/// <summary>
			/// QnTXPKTCNT is 1055 + n, so Q7TXPKTCNT is 1062.
			/// </summary>
			Q0TXPKTCNT = 1055,
			Q1TXPKTCNT = 1056,
			Q2TXPKTCNT = 1057,
			Q3TXPKTCNT = 1058,
			Q4TXPKTCNT = 1059,
			Q5TXPKTCNT = 1060,
			Q6TXPKTCNT = 1061,
			Q7TXPKTCNT = 1062,
			LINKDOWNTXDROPCNT = 1063,
			/// <summary>
			/// QnTOVERRUNCNT_LSB is 1064 + 2n and its MSB is one higher, so Q5 gives 1074 and 1075.
			/// </summary>
			Q0TOVERRUNCNT_LSB = 1064,
			Q0TOVERRUNCNT_MSB = 1065,
			Q1TOVERRUNCNT_LSB = 1066,
			Q1TOVERRUNCNT_MSB = 1067,
			Q2TOVERRUNCNT_LSB = 1068,
			Q2TOVERRUNCNT_MSB = 1069,
			Q3TOVERRUNCNT_LSB = 1070,
			Q3TOVERRUNCNT_MSB = 1071,
			Q4TOVERRUNCNT_LSB = 1072,
			Q4TOVERRUNCNT_MSB = 1073,
			Q5TOVERRUNCNT_LSB = 1074,
			Q5TOVERRUNCNT_MSB = 1075,
			Q6TOVERRUNCNT_LSB = 1076,
			Q6TOVERRUNCNT_MSB = 1077,
			Q7TOVERRUNCNT_LSB = 1078,
			Q7TOVERRUNCNT_MSB = 1079,
			STCONFIGCHGERRCNT_LSB = 1080,
			STCONFIGCHGERRCNT_MSB = 1081,
			TXOCTETS_LSB = 1082,
			TXOCTETS_MSB = 1083,
			TXUNICASTPKTS = 1084,
			TXMULTICASTPKTS = 1085,
			ROUTE_MC_RPF_DROP = 1086,
			ROUTE_MC_MTU_FAIL_DROP = 1087,
			ROUTE_MC_TTLHL_FAIL_DROP = 1088,
			ROUTE_UC_ICMP_REDIR_DROP = 1089,
			ROUTE_UC_MTU_DROP = 1090,
		}
		/// <summary>
		/// MODE_UNKNOWN is -1, below every real mode. This enum stops at 19, while
		/// privevio_906x_mode_ext_e continues to 28, so a 906x mode value may have no entry here.
		/// </summary>
		public enum privevio_mode_ext_e
		{
			MODE_UNKNOWN = -1,
			MODE_EXT_DISABLE = 0,
			MODE_EXT_RGMII_NODELAY = 1,
			MODE_EXT_RGMII_RXDELAY_ONLY = 2,
			MODE_EXT_RGMII_TXDELAY_ONLY = 3,
			MODE_EXT_RGMII_RXTXDELAY = 4,
			MODE_EXT_TMII_MII_MAC = 5,
			MODE_EXT_MII_PHY = 6,
			MODE_EXT_TMII_PHY = 7,
			MODE_EXT_RMII_INPUT = 8,
			MODE_EXT_RMII_OUTPUT = 9,
			MODE_EXT_HEAC = 10,
			MODE_EXT_FAST_ETHERNET = 11,
			MODE_EXT_GIGA = 12,
			MODE_EXT_100BASE_T1_PHY = 13,
			MODE_EXT_SGMII = 14,
			MODE_EXT_GMII = 15,
			MODE_EXT_RGMII = 16,
			MODE_EXT_MII = 17,
			MODE_EXT_RMII = 18,
			MODE_EXT_END = 19,
		}
		/// <summary>
		/// No member is 0: half duplex is 1 and full duplex is 2, so a zeroed field names neither.
		/// </summary>
		public enum privevio_port_duplex_e
		{
			PORT_HALF_DUPLEX = 1,
			PORT_FULL_DUPLEX = 2,
			PORT_DUPLEX_END = 3,
		}
		/// <summary>
		/// Link down is 0, so a zeroed status reads as link down.
		/// </summary>
		public enum privevio_port_linkStatus_e
		{
			PORT_LINKDOWN = 0,
			PORT_LINKUP = 1,
			PORT_LINKSTATUS_END = 2,
		}
		/// <summary>
		/// It is six bytes. privevio_port_link_status_s below has the same fields, in the same
		/// order, without nway, for five bytes.
		/// </summary>
		public struct privevio_port_link_ability_s
		{
			public byte speed;
			public byte duplex;
			public byte link;
			public byte nway;
			public byte txpause;
			public byte rxpause;
		}
		public struct privevio_port_link_status_s
		{
			public byte speed;
			public byte duplex;
			public byte link;
			public byte txpause;
			public byte rxpause;
		}
		/// <summary>
		/// Seven uints make 28 bytes. They hold the same kinds of value as
		/// privevio_port_link_ability_s, but each is 4 bytes wide, and forcemode leads.
		/// </summary>
		public struct privevio_port_mac_ability_s
		{
			public uint forcemode;
			public uint speed;
			public uint duplex;
			public uint link;
			public uint nway;
			public uint txpause;
			public uint rxpause;
		}
		/// <summary>
		/// The values are 1, 2 and 4, not 0 to 2. 3 names no speed, so a value below
		/// PORT_SPEED_END, 5, is not always a member, and a zeroed field names no speed.
		/// </summary>
		public enum privevio_port_speed_e
		{
			PORT_SPEED_10M = 1,
			PORT_SPEED_100M = 2,
			PORT_SPEED_1000M = 4,
			PORT_SPEED_END = 5,
		}
		/// <summary>
		/// It holds the same single word as privevio_portmask_s, but inline through fc rather than
		/// as a managed array, so it needs no allocation before marshalling.
		/// </summary>
		public struct privevio_portmask_g_s
		{
			public privevio_portmask_g_s.fc bits;
			/// <summary>
			/// This is a single four-byte word that holds the port bits. It matches
			/// PRIVEVIO_TOTAL_NUM_OF_WORD_FOR_1BIT_PORT_LIST = 1.
			/// </summary>
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
			[System.Runtime.CompilerServices.UnsafeValueType]
			public struct fc
			{
				/// <summary>
				/// With an int element and Size = 4, the buffer holds exactly this one element, so
				/// bits 0 to 31 are all reachable through FixedElementField without pointer
				/// arithmetic.
				/// </summary>
				public int FixedElementField;
			}
		}
		public struct privevio_portmask_s
		{
			/// <summary>
			/// This is one int word of port bits, per
			/// PRIVEVIO_TOTAL_NUM_OF_WORD_FOR_1BIT_PORT_LIST. The array must be allocated with
			/// exactly one element before it is marshalled.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1)]
			public int[] bits;
		}
		/// <summary>
		/// There are six sources, 0 to 5, and END, 6, is the count.
		/// </summary>
		public enum privevio_priority_extraction_source_e
		{
			QOS_PORT_BASE_PRIORITY = 0,
			QOS_DOT1Q_PORT_BASE_PRIORITY = 1,
			QOS_DSCP_BASE_PRIORITY = 2,
			QOS_ITAG_PRIORITY = 3,
			QOS_OTAG_PRIORITY = 4,
			QOS_DEFAULT_PRIORITY = 5,
			QOS_PRIORITY_END = 6,
		}
		/// <summary>
		/// Six uints make 24 bytes.
		/// </summary>
		public struct privevio_priority_select_s
		{
			public uint group;
			public uint port_pri;
			public uint dot1q_pri;
			public uint dscp_pri;
			public uint cvlan_pri;
			public uint svlan_pri;
		}
		/// <summary>
		/// internal_priority is a signed int while the other numeric fields are unsigned. In the
		/// marshalled layout, gate_state sits at 0, three bytes of padding follow, then
		/// internal_priority at 4, time_interval at 8 and interval_octect_max at 12, for 16 bytes
		/// in all.
		/// </summary>
		public struct privevio_psfp_gate_control_list_entry_s
		{
			public byte gate_state;
			public int internal_priority;
			public uint time_interval;
			public uint interval_octect_max;
		}
		/// <summary>
		/// There are four schedule types, 0 to 3, followed by QOS_SCHEDULE_END, 4.
		/// </summary>
		public enum privevio_queue_scheduleType_e
		{
			QOS_WFQ = 0,
			QOS_WRR = 1,
			QOS_CREDIT_BASED = 2,
			QOS_STRICT_PRIORITY = 3,
			QOS_SCHEDULE_END = 4,
		}
		/// <summary>
		/// IP_RANGE_SOURCE_OR_DEST_IP, 3, is SOURCE | DEST (1 | 2). 0 is invalid, so a zeroed field
		/// reads as invalid.
		/// </summary>
		public enum privevio_range_ipType_e
		{
			IP_RANGE_INVALID = 0,
			IP_RANGE_SOURCE_IP = 1,
			IP_RANGE_DEST_IP = 2,
			IP_RANGE_SOURCE_OR_DEST_IP = 3,
			IP_RANGE_END = 4,
		}
		/// <summary>
		/// The values are bit combinations. Adding 4 turns a source kind into its destination kind
		/// (1 becomes 5, 2 becomes 6), and each OR kind is TCP | UDP, so 1 | 2 = 3 and 5 | 6 = 7. 4
		/// names nothing, so a value below L4PORT_RANGE_END, 8, is not always a member.
		/// </summary>
		public enum privevio_range_l4portType_e
		{
			L4PORT_RANGE_INVALID = 0,
			L4PORT_RANGE_TCP_SOURCE_PORT = 1,
			L4PORT_RANGE_UDP_SOURCE_PORT = 2,
			L4PORT_RANGE_TCP_OR_UDP_SOURCE_PORT = 3,
			L4PORT_RANGE_TCP_DEST_PORT = 5,
			L4PORT_RANGE_UDP_DEST_PORT = 6,
			L4PORT_RANGE_TCP_OR_UDP_DEST_PORT = 7,
			L4PORT_RANGE_END = 8,
		}
		/// <summary>
		/// VID_RANGE_IVID_OR_OVID, 3, is IVID_ONLY | OVID_ONLY (1 | 2). 0 is invalid.
		/// </summary>
		public enum privevio_range_vidType_e
		{
			VID_RANGE_INVALID = 0,
			VID_RANGE_IVID_ONLY = 1,
			VID_RANGE_OVID_ONLY = 2,
			VID_RANGE_IVID_OR_OVID = 3,
			VID_RANGE_END = 4,
		}
		/// <summary>
		/// There are five interfaces, 0 to 4, followed by REGIF_END, 5.
		/// </summary>
		public enum privevio_register_interface_e
		{
			REGIF_I2C = 0,
			REGIF_MDCMDIO = 1,
			REGIF_SPI = 2,
			REGIF_BINARY = 3,
			REGIF_ETHERNET = 4,
			REGIF_END = 5,
		}
		/// <summary>
		/// There are four actions, 0 to 3, and a zeroed value reads as RSPAN_TXTAG_RETAIN.
		/// </summary>
		public enum privevio_rspan_txtag_action_t
		{
			RSPAN_TXTAG_RETAIN = 0,
			RSPAN_TXTAG_ADD = 1,
			RSPAN_TXTAG_CHANGE = 2,
			RSPAN_TXTAG_REMOVE = 3,
		}
		/// <summary>
		/// A ushort, two bytes and a ushort make 6 bytes with no padding, with vid at 0 and tpid at
		/// 4.
		/// </summary>
		public struct privevio_rspan_txtag_t
		{
			public ushort vid;
			public byte cfi;
			public byte pri;
			public ushort tpid;
		}
		/// <summary>
		/// pattern must hold exactly 32 bytes for marshalling.
		/// </summary>
		public struct privevio_spic_pattern_s
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] pattern;
		}
		/// <summary>
		/// Two bytes then a uint put time_interval at offset 4, making 8 bytes.
		/// </summary>
		public struct privevio_st_gate_control_list_entry_s
		{
			public byte operation;
			public byte gate_state;
			public uint time_interval;
		}
		/// <summary>
		/// Port statistics run 0 to 39, and STAT_MIB_PORT_CNTR_END, 40, is the count. These numbers
		/// are unrelated to privevio_mibcounter_type_e: STAT_IfInOctets is 0 here, while
		/// IFINOCTETS_LSB is 1014 there.
		/// </summary>
		public enum privevio_stat_port_type_e
		{
			STAT_IfInOctets = 0,
			STAT_Dot3StatsFCSErrors = 1,
			STAT_Dot3StatsSymbolErrors = 2,
			STAT_Dot3InPauseFrames = 3,
			STAT_Dot3ControlInUnknownOpcodes = 4,
			STAT_EtherStatsFragments = 5,
			STAT_EtherStatsJabbers = 6,
			STAT_IfInUcastPkts = 7,
			STAT_EtherStatsDropEvents = 8,
			STAT_EtherStatsOctets = 9,
			STAT_EtherStatsUnderSizePkts = 10,
			STAT_EtherOversizeStats = 11,
			STAT_EtherStatsPkts64Octets = 12,
			STAT_EtherStatsPkts65to127Octets = 13,
			STAT_EtherStatsPkts128to255Octets = 14,
			STAT_EtherStatsPkts256to511Octets = 15,
			STAT_EtherStatsPkts512to1023Octets = 16,
			STAT_EtherStatsPkts1024to1518Octets = 17,
			STAT_EtherStatsMulticastPkts = 18,
			STAT_EtherStatsBroadcastPkts = 19,
			STAT_IfOutOctets = 20,
			STAT_Dot3StatsSingleCollisionFrames = 21,
			STAT_Dot3StatMultipleCollisionFrames = 22,
			STAT_Dot3SDeferredTransmissions = 23,
			STAT_Dot3StatsLateCollisions = 24,
			STAT_EtherStatsCollisions = 25,
			STAT_Dot3StatsExcessiveCollisions = 26,
			STAT_Dot3OutPauseFrames = 27,
			STAT_Dot1dBasePortDelayExceededDiscards = 28,
			STAT_Dot1dTpPortInDiscards = 29,
			STAT_IfOutUcastPkts = 30,
			STAT_IfOutMulticastPkts = 31,
			STAT_IfOutBroadcastPkts = 32,
			STAT_OutOampduPkts = 33,
			STAT_InOampduPkts = 34,
			STAT_PktgenPkts = 35,
			STAT_Dot1dTpPortOutFrames = 36,
			STAT_Dot1dTpPortInFrames = 37,
			STAT_Dot3StatsFrameTooLongs = 38,
			STAT_Dot3StatsAlignmentErrors = 39,
			STAT_MIB_PORT_CNTR_END = 40,
		}
		/// <summary>
		/// A zeroed value reads as STORM_UNIT_PPS.
		/// </summary>
		public enum privevio_storm_unit_t
		{
			STORM_UNIT_PPS = 0,
			STORM_UNIT_BPS = 1,
		}
		/// <summary>
		/// Two uints make 8 bytes, with numerator first.
		/// </summary>
		public struct privevio_tsn_cycle_time_s
		{
			public uint numerator;
			public uint denominator;
		}
		/// <summary>
		/// There are four frame types, 0 to 3, then ACCEPT_FRAME_TYPE_END. A zeroed value reads as
		/// ACCEPT_FRAME_TYPE_ALL.
		/// </summary>
		public enum privevio_vlan_acceptFrameType_e
		{
			ACCEPT_FRAME_TYPE_ALL = 0,
			ACCEPT_FRAME_TYPE_TAG_ONLY = 1,
			ACCEPT_FRAME_TYPE_UNTAG_ONLY = 2,
			ACCEPT_FRAME_TYPE_NONE = 3,
			ACCEPT_FRAME_TYPE_END = 4,
		}
		/// <summary>
		/// A zeroed value reads as ALE_BASED_FWD.
		/// </summary>
		public enum privevio_vlan_fwdmode_e
		{
			ALE_BASED_FWD = 0,
			VLAN_BASED_FWD = 1,
			VLAN_FWDMODE_END = 2,
		}
		/// <summary>
		/// A zeroed value reads as VLAN_IVL.
		/// </summary>
		public enum privevio_vlan_ivlsvl_e
		{
			VLAN_IVL = 0,
			VLAN_SVL = 1,
			VLAN_IVLSVL_END = 2,
		}
		/// <summary>
		/// TAG_STATUS_WITH_TAG is 0, so an unset field reads as tagged.
		/// </summary>
		public enum privevio_vlan_txTagStatus_e
		{
			TAG_STATUS_WITH_TAG = 0,
			TAG_STATUS_WITHOUT_TAG = 1,
			TAG_STATUS_END = 2,
		}
		/// <summary>
		/// 3V3, 2V5 and 1V8 are 0, 1 and 2, so a zeroed port_power entry in port_cfg_info_H reads
		/// as XMII_PWR_3V3.
		/// </summary>
		public enum privevio_xmii_power_e
		{
			XMII_PWR_3V3 = 0,
			XMII_PWR_2V5 = 1,
			XMII_PWR_1V8 = 2,
			XMII_PWR_END = 3,
		}
		/// <summary>
		/// The fields are a byte, a uint, a byte and a uint. Each byte is followed by three bytes
		/// of padding, so the fields sit at 0, 4, 8 and 12 and the struct marshals as 16 bytes,
		/// double the 8 of norvolio906x_policerTbl_param_s.
		/// </summary>
		public struct norvolio9040_policerTbl_param_s
		{
			public byte type;
			public uint tokencnt;
			public byte threshold;
			public uint rate;
		}
		/// <summary>
		/// Nine ushorts take 18 bytes, and valid, a uint, aligns to offset 20, so the struct is 24
		/// bytes. obrodex_tblAsic_template_s has the same nine fields with a ushort valid and is 20
		/// bytes, so the two cannot be swapped.
		/// </summary>
		public struct norvolio9040_tblAsic_templParam_s
		{
			public ushort field0;
			public ushort field1;
			public ushort field2;
			public ushort field3;
			public ushort field4;
			public ushort field5;
			public ushort field6;
			public ushort field7;
			public ushort field8;
			public uint valid;
		}
		/// <summary>
		/// A uint and two ushorts make 8 bytes. The fields are private, so values come in only by
		/// copying raw memory.
		/// </summary>
		public struct norvolio9040_timestamp_s
		{
			private uint secondLSB;
			private ushort secondMSB;
			private ushort ns;
		}
		/// <summary>
		/// The same action names carry other numbers in norvolio906x_tool_acl_action:
		/// TOOL_ACL_ACTION_FORWARD is 3 here and 1 there, and PRI_REMARK is 6 here and 4 there, so
		/// one enum must never be cast to the other.
		/// </summary>
		public enum norvolio9040_tool_acl_action
		{
			TOOL_ACL_ACTION_NONE = 0,
			TOOL_ACL_ACTION_DROP = 1,
			TOOL_ACL_ACTION_BYPASS = 2,
			TOOL_ACL_ACTION_FORWARD = 3,
			TOOL_ACL_ACTION_COPY = 4,
			TOOL_ACL_ACTION_VID_REMARK = 5,
			TOOL_ACL_ACTION_PRI_REMARK = 6,
			TOOL_ACL_ACTION_FLOW_1 = 7,
		}
		/// <summary>
		/// Success is 0. Values 1 to 4 are the other outcomes, with EXCEPTION last.
		/// </summary>
		public enum norvolio9040_tool_dev_new_result
		{
			USBIO_DEVICE_NEW_SUCCESS = 0,
			USBIO_DEVICE_NOT_FOUND = 1,
			USBIO_DEVICE_CONFIG_ERROR = 2,
			USBIO_DEVICE_EXISTS = 3,
			EXCEPTION = 4,
		}
		/// <summary>
		/// The clock choices are codes 0 to 2, not frequencies; INPUT_125MHZ is 2.
		/// </summary>
		public enum norvolio9040_tool_ptp_input_clock
		{
			INPUT_5MHZ = 0,
			INPUT_10MHZ = 1,
			INPUT_125MHZ = 2,
		}
		/// <summary>
		/// P2PTC is 0, so a zeroed mode reads as P2PTC.
		/// </summary>
		public enum norvolio9040_tool_ptp_mode
		{
			P2PTC = 0,
			GRANDMASTER = 1,
			SUBGM = 2,
		}
		public enum norvolio9040_tool_ptp_output_ctl
		{
			FIRMWARE = 0,
			HARDWARE = 1,
		}
		public enum norvolio9040_tool_ptp_output_pluse
		{
			ONE_SECOND = 0,
			HALF_SECOND = 1,
		}
		/// <summary>
		/// DISABLED is 0, so a zeroed setting reads as disabled.
		/// </summary>
		public enum norvolio9040_tool_ptp_tai
		{
			DISABLED = 0,
			OUTPUT_PULSE = 1,
			INPUT_CLOCK_FOR_TIME_SYNC = 2,
		}
		/// <summary>
		/// The 904x action entry holds one flag byte per action kind, then the parameters for each
		/// kind. The norvolio906x_aclAction_entry_t layout differs, so the two cannot be swapped.
		/// </summary>
		public struct obrodex_aclAct_entry_s
		{
			public byte fno;
			public byte drop;
			public byte copytocpu;
			public byte mirror;
			public byte otag;
			public byte itag;
			public byte priormk;
			public byte redir;
			public byte dscprmk;
			public byte prioasn;
			public byte byratelmt;
			public byte actNum;
			public DataType.obrodex_tblAsic_aclOtagopParam_s outTagOpInfo;
			public DataType.obrodex_tblAsic_aclRedirectParam_s redirInfo;
			public DataType.obrodex_tblAsic_aclIntagopParam_s inTagOpInfo;
			public DataType.obrodex_tblAsic_aclPriorityParam_s prioInfo;
			public DataType.obrodex_tblAsic_aclDscpRmkParam_s dscpRmkInfo;
			public DataType.obrodex_tblAsic_aclPrioRmkParam_s PriRmkInfo;
		}
		/// <summary>
		/// Two bytes then the one-byte dscpRmkUnion make 3 bytes in all.
		/// </summary>
		public struct obrodex_tblAsic_aclDscpRmkParam_s
		{
			public byte withdraw;
			public byte opcode;
			public DataType.dscpRmkUnion dscpRmk;
		}
		/// <summary>
		/// It is five bytes with no padding. inVidInfo is a byte here but a ushort in
		/// norvolio906x_tblAccess_aclIntagopParam_t.
		/// </summary>
		public struct obrodex_tblAsic_aclIntagopParam_s
		{
			public byte withdraw;
			public byte inVidCtl;
			public byte inVidInfo;
			public byte inTagOp;
			public byte reserved;
		}
		/// <summary>
		/// Four single bytes marshal as 4 bytes.
		/// </summary>
		public struct obrodex_tblAsic_aclOtagopParam_s
		{
			public byte withdraw;
			public byte outVidCtl;
			public byte outVidInfo;
			public byte outTagOp;
		}
		/// <summary>
		/// It has the same fields, in the same order, as norvolio906x_tblAccess_aclPrioRmkParam_t.
		/// </summary>
		public struct obrodex_tblAsic_aclPrioRmkParam_s
		{
			public byte withdraw;
			public byte TagSel;
			public byte InPri;
			public byte OutPri;
			public byte dei;
		}
		/// <summary>
		/// It has the same two bytes as norvolio906x_tblAccess_aclPriorityParam_t.
		/// </summary>
		public struct obrodex_tblAsic_aclPriorityParam_s
		{
			public byte withdraw;
			public byte priority;
		}
		/// <summary>
		/// dpm is one byte of 8 bits, which fits the 0xFF mask of PRIVEVIO_MAX_PORT_MASK but not
		/// the 13-bit 0x1FFF of 906x.
		/// </summary>
		public struct obrodex_tblAsic_aclRedirectParam_s
		{
			public byte withdraw;
			public byte opcode;
			public byte crsvlan;
			public byte dpm;
		}
		/// <summary>
		/// Ten ushorts make 20 bytes.
		/// </summary>
		public struct obrodex_tblAsic_template_s
		{
			public ushort field0;
			public ushort field1;
			public ushort field2;
			public ushort field3;
			public ushort field4;
			public ushort field5;
			public ushort field6;
			public ushort field7;
			public ushort field8;
			public ushort valid;
		}
		public struct obrodex_tool_aclAct_aif_s
		{
			/// <summary>
			/// There are 11 words here against 12 in norvolio906x_tool_aclAct_aif_s. Keep each size with
			/// its chip family.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 11)]
			public uint[] val;
		}
		/// <summary>
		/// Compared with obrodex_aclAct_entry_s, this has two mirror flags and adds uc/mc
		/// parameters. Its VID and port-mask parameters are ushort rather than byte.
		/// </summary>
		public struct norvolio906x_aclAction_entry_t
		{
			public byte fno;
			public byte drop;
			public byte copytocpu;
			/// <summary>
			/// mirror1 comes before mirror0. That order is part of the marshalled layout, so keep
			/// it.
			/// </summary>
			public byte mirror1;
			public byte mirror0;
			public byte otag;
			public byte itag;
			public byte priormk;
			public byte redir;
			public byte dscprmk;
			public byte prioasn;
			public byte byratelmt;
			public byte actNum;
			/// <summary>
			/// uc and mc follow actNum, after the flags shared with obrodex_aclAct_entry_s, and
			/// they pair by name with ucInfo and mcInfo at the end.
			/// </summary>
			public byte uc;
			public byte mc;
			public DataType.norvolio906x_tblAccess_aclOtagopParam_t outTagOpInfo;
			public DataType.norvolio906x_tblAccess_aclRedirectParam_t redirInfo;
			public DataType.norvolio906x_tblAccess_aclIntagopParam_t inTagOpInfo;
			public DataType.norvolio906x_tblAccess_aclPriorityParam_t prioInfo;
			public DataType.norvolio906x_tblAccess_aclDscpRmkParam_t dscpRmkInfo;
			public DataType.norvolio906x_tblAccess_aclPrioRmkParam_t PriRmkInfo;
			public DataType.norvolio906x_tblAccess_aclucParam_t ucInfo;
			public DataType.norvolio906x_tblAccess_aclmcParam_t mcInfo;
		}
		/// <summary>
		/// Two uints make 8 bytes.
		/// </summary>
		public struct norvolio906x_policerTbl_param_s
		{
			public uint enable;
			public uint rate;
		}
		/// <summary>
		/// There are four port types, 0 to 3, ordered by the speed in their names, followed by END,
		/// 4.
		/// </summary>
		public enum norvolio906x_st_portType_s
		{
			NORVOLIO906X_ST_PORT_TYPE_100 = 0,
			NORVOLIO906X_ST_PORT_TYPE_1000 = 1,
			NORVOLIO906X_ST_PORT_TYPE_2500 = 2,
			NORVOLIO906X_ST_PORT_TYPE_5000 = 3,
			NORVOLIO906X_ST_PORT_TYPE_END = 4,
		}
		/// <summary>
		/// Four status bytes come first, then seven inline norvolio906x_stkSwitch_info_s entries.
		/// Each entry marshals as 30 bytes, so the struct is 4 + 7 × 30 = 214 bytes. Before
		/// marshalling, list must have exactly 7 elements, each with its own arrays allocated.
		/// </summary>
		public struct norvolio906x_stack_status_s
		{
			public byte refreshResult;
			public byte thisDevLocate;
			public byte availableListStart;
			public byte availableListEnd;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 7)]
			public DataType.norvolio906x_stkSwitch_info_s[] list;
		}
		/// <summary>
		/// Each one-dimensional array holds 4 elements, and the three two-dimensional arrays
		/// declare 16 elements each.
		/// </summary>
		public struct norvolio906x_stkSwitchManual_s
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public ushort[] model;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public ushort[] mac;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] isMaster;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] id;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] s0to;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] s1to;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[,] unitmap_id;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[,] unitmap_port;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public uint[,] reg;
		}
		/// <summary>
		/// In the marshalled layout, two bytes come first, then the 6-byte MAC at 2 to 7, four
		/// bytes up to 11, groupID and model as ushorts at 12 and 14, five bytes at 16 to 20, and
		/// then the two 4-byte unit maps, for 29 bytes padded to 30.
		/// </summary>
		public struct norvolio906x_stkSwitch_info_s
		{
			public byte available;
			public byte status;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
			public byte[] macAddress;
			public byte portS0Enable;
			public byte portS1Enable;
			public byte unitID;
			public byte masterID;
			public ushort groupID;
			public ushort model;
			public byte portToInit;
			public byte portToRelay;
			public byte master_locate;
			public byte numOnS0;
			public byte numOnS1;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] unitmap_id;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] unitmap_port;
		}
		/// <summary>
		/// It has the same fields as obrodex_tblAsic_aclDscpRmkParam_s, for 3 bytes.
		/// </summary>
		public struct norvolio906x_tblAccess_aclDscpRmkParam_t
		{
			public byte withdraw;
			public byte opcode;
			public DataType.dscpRmkUnion dscpRmk;
		}
		/// <summary>
		/// inVidInfo is a ushort, so it sits at offset 2 and the struct is 6 bytes, against 5 for
		/// the obrodex form.
		/// </summary>
		public struct norvolio906x_tblAccess_aclIntagopParam_t
		{
			public byte withdraw;
			public byte inVidCtl;
			public ushort inVidInfo;
			public byte inTagOp;
			public byte reserved;
		}
		/// <summary>
		/// outVidInfo is a ushort here but a byte in obrodex_tblAsic_aclOtagopParam_s. Do not copy
		/// values between the two without widening.
		/// </summary>
		public struct norvolio906x_tblAccess_aclOtagopParam_t
		{
			public byte withdraw;
			public byte outVidCtl;
			public ushort outVidInfo;
			public byte outTagOp;
		}
		public struct norvolio906x_tblAccess_aclPrioRmkParam_t
		{
			public byte withdraw;
			public byte TagSel;
			public byte InPri;
			public byte OutPri;
			public byte dei;
		}
		public struct norvolio906x_tblAccess_aclPriorityParam_t
		{
			public byte withdraw;
			public byte priority;
		}
		/// <summary>
		/// dpm is a ushort that holds the 13-bit 906x port mask. After three bytes it aligns to
		/// offset 4, and bypassLA_LUT at 6 brings the struct to 8 bytes.
		/// </summary>
		public struct norvolio906x_tblAccess_aclRedirectParam_t
		{
			public byte withdraw;
			public byte opcode;
			public byte crsvlan;
			public ushort dpm;
			public byte bypassLA_LUT;
		}
		/// <summary>
		/// A byte then two ushorts at 2 and 4 make 6 bytes.
		/// </summary>
		public struct norvolio906x_tblAccess_aclmcParam_t
		{
			public byte withdraw;
			public ushort rh_idx;
			public ushort epp_dpm;
		}
		/// <summary>
		/// A byte then a ushort at 2 make 4 bytes.
		/// </summary>
		public struct norvolio906x_tblAccess_aclucParam_t
		{
			public byte withdraw;
			public ushort nh_idx;
		}
		/// <summary>
		/// Twelve ushorts take 24 bytes, then valid sits at 24, for 28 bytes in all.
		/// </summary>
		public struct norvolio906x_tblAsic_templParam_t
		{
			public ushort field0;
			public ushort field1;
			public ushort field2;
			public ushort field3;
			public ushort field4;
			public ushort field5;
			public ushort field6;
			public ushort field7;
			public ushort field8;
			public ushort field9;
			public ushort field10;
			public ushort field11;
			public uint valid;
		}
		public struct norvolio906x_tool_aclAct_aif_s
		{
			/// <summary>
			/// There are 12 words here, one more than obrodex_tool_aclAct_aif_s.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 12)]
			public uint[] val;
		}
		/// <summary>
		/// FORWARD is 1 here but 3 in norvolio9040_tool_acl_action. DROP, BYPASS and COPY have no
		/// member here, and DSCP and PRIOASN have none there.
		/// </summary>
		public enum norvolio906x_tool_acl_action
		{
			TOOL_ACL_ACTION_NONE = 0,
			TOOL_ACL_ACTION_FORWARD = 1,
			TOOL_ACL_ACTION_OVID_REMARK = 2,
			TOOL_ACL_ACTION_IVID_REMARK = 3,
			TOOL_ACL_ACTION_PRI_REMARK = 4,
			TOOL_ACL_ACTION_DSCP = 5,
			TOOL_ACL_ACTION_PRIOASN = 6,
		}
	}
}
