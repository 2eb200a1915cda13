/*
 * Declares the shared enumerations: bit masks and positions for configuration sections, token and
 * field positions, table entry lengths, table type codes, ASIC versions, boot-up modes and grid
 * column orders. There are no methods or state, so the meaning lies in the explicit numbers. Each
 * mask equals 1 shifted left by the matching index, and most END members equal the count of
 * members before them.
 */
namespace PeldaLor.Utilities
{
    using PcapDotNet.Core;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml.XPath;
    using PeldaLor.Models;
    using PeldaLor.ViewModels;
    using PeldaLor.Views;
    using System.Net.NetworkInformation;
    using MahApps.Metro.Controls;
    using Newtonsoft.Json;
    using MessageBox = System.Windows.MessageBox;

    /// <summary>
    /// Gives each section one bit, equal to 1 shifted by the matching ENUM_906x_SPI_PARA_IDX value;
    /// for example, CFG_TABLE_MSK is 1 &lt;&lt; 7 = 0x80 and CFG_TABLE_IDX is 7. Masks cover only
    /// indexes 0 to 8.
    /// </summary>
    internal enum ENMU_906x_SPI_PARA_MSK
    {
        CFG_25UA_MSK        = 1 << 0,
        CFG_OPFSM_MSK       = 1 << 1,
        CFG_BR_PATCH_1_MSK  = 1 << 2,
        CFG_BR_PATCH_2_MSK  = 1 << 3,
        CFG_SGMII_PATCH_MSK = 1 << 4,
        CFG_FE_PATCH_MSK    = 1 << 5,
        CFG_MAC_CONF_MSK    = 1 << 6,
        CFG_TABLE_MSK       = 1 << 7,
        CFG_FWCFG_MSK       = 1 << 8,
    }

 
    /// <summary>
    /// Uses the same bit scheme, but CFG_OCP_CONF_MSK takes bit 7, which moves TABLE to 1 &lt;&lt;
    /// 8 = 0x100 and FWCFG to 1 &lt;&lt; 9 = 0x200, matching ENUM_SPI_PARA_IDX.
    /// </summary>
    public enum ENMU_SPI_PARA_MSK
    {
        CFG_25UA_MSK        = 1 << 0,
        CFG_OPFSM_MSK       = 1 << 1,
        CFG_BR_PATCH_1_MSK  = 1 << 2,
        CFG_BR_PATCH_2_MSK  = 1 << 3,
        CFG_SGMII_PATCH_MSK = 1 << 4,
        CFG_FE_PATCH_MSK    = 1 << 5,
        CFG_MAC_CONF_MSK    = 1 << 6,
        CFG_OCP_CONF_MSK    = 1 << 7,
        CFG_TABLE_MSK       = 1 << 8,
        CFG_FWCFG_MSK       = 1 << 9,
    }


    /// <summary>
    /// Positions run 0 to 22, and CFG_END_IDX (23) is their count; values 0 to 8 match the bit
    /// numbers of ENMU_906x_SPI_PARA_MSK.
    /// </summary>
    internal enum ENUM_906x_SPI_PARA_IDX
    {
        CFG_25UA_IDX        = 0 ,
        CFG_OPFSM_IDX       = 1 ,
        CFG_BR_PATCH_1_IDX  = 2 ,
        CFG_BR_PATCH_2_IDX  = 3 ,
        CFG_SGMII_PATCH_IDX = 4 ,
        CFG_FE_PATCH_IDX    = 5 ,
        CFG_MAC_CONF_IDX    = 6 ,
        CFG_TABLE_IDX       = 7 ,
        CFG_FWCFG_IDX       = 8 ,
        CFG_RTPG_PATCH_1_IDX = 9 ,
        CFG_RTPG_PATCH_2_IDX = 10,
        CFG_STACKING_IDX     = 11,
        CFG_PCIE_IDX         = 12,
        CFG_ROT_TBL_IDX      = 13,
        CFG_ROT_INTF_IDX     = 14,
        CFG_ROT_ARP_IDX      = 15,
        CFG_ROT_MC_IDX       = 16,
        CFG_PTP_SRAM_IDX     = 17,
        CFG_ROT_UNI_IDX      = 18,
        CFG_DUMMY_1_IDX      = 19,
        CFG_DUMMY_2_IDX      = 20,
        CFG_ROT_RN_IDX       = 21,
        CFG_REG_FIELD_WR_IDX = 22,
        CFG_END_IDX          = 23,
    }

    /// <summary>
    /// Ten positions, 0 to 9, with CFG_END_IDX (10) as their count; here OCP_CONF takes 7 and
    /// shifts TABLE and FWCFG up by one.
    /// </summary>
    public enum ENUM_SPI_PARA_IDX
    {
        CFG_25UA_IDX        = 0 ,
        CFG_OPFSM_IDX       = 1 ,
        CFG_BR_PATCH_1_IDX  = 2 ,
        CFG_BR_PATCH_2_IDX  = 3 ,
        CFG_SGMII_PATCH_IDX = 4 ,
        CFG_FE_PATCH_IDX    = 5 ,
        CFG_MAC_CONF_IDX    = 6 ,
        CFG_OCP_CONF_IDX    = 7 ,
        CFG_TABLE_IDX       = 8 ,
        CFG_FWCFG_IDX       = 9 ,
        CFG_END_IDX         = 10,
    }

    /// <summary>
    /// Because FREE is 0, it is also the default of an unset status; ACL_RULE_STS_END (3) counts
    /// the states.
    /// </summary>
    public enum ENUM_ACT_RULE_STATUS
    {
        ACL_RULE_STS_FREE = 0,
        ACL_RULE_STS_OCCUPIED_ROM,
        ACL_RULE_STS_INSERTED,
        ACL_RULE_STS_END,
    };

    public enum ENUM_ACL_HIT_ACTION_IDX
    {
        ACL_ACT_ACTION = 0,
        ACL_ACT_TRAP,
        ACL_ACT_DROP,
        ACL_ACT_FORWARD,
        ACL_ACT_COPY,
        ACL_ACT_CUSTOMIZED,
    };

    public enum PATCH_TOKEN_INDEX
    {
        eVALID      = 0,
        eREGDOMAIN  = 1,
        eREGADDR    = 2,
        eREGDEFVAL  = 3,
        eREGCFGVAL  = 4
    };

    /// <summary>
    /// Shares positions 1 to 3 (domain, address, default value) with PATCH_TOKEN_INDEX, then uses 4
    /// to 6 for the bit bounds and field value where the patch list has one config value.
    /// </summary>
    public enum REG_VAL_INDEX
    {
        eSELITEM    = 0,
        eREGDOMAIN  = 1,
        eREGADDR    = 2,
        eREGDEFVAL  = 3,
        eBITMSB     = 4,
        eBITLSB     = 5,
        eFIELDVAL   = 6
    };

    public enum ENUM_TALBE_LENGTH_DW
    {
        ENUM_L2TABLE_LEN        = 3,
        ENUM_VLANTABLE_LEN      = 1,
        ENUM_ACLTABLE_LEN       = 10,
        ENUM_ACTIONTABLE_LEN    = 4,
        ENUM_ACTIONPOLICER_LEN  = 2,
    };

    /// <summary>
    /// Compared with the other list, this widens VLAN entries from 1 to 3 and ACL entries from 10
    /// to 14. It keeps the L2, action and policer lengths and adds Qbv, FRER and PSFP lengths.
    /// </summary>
    public enum ENUM_TALBE_LENGTH_DW_906x
    {
        ENUM_L2TABLE_LEN        = 3,
        ENUM_VLANTABLE_LEN      = 3,
        ENUM_ACLTABLE_LEN       = 14,
        ENUM_ACTIONTABLE_LEN    = 4,
        ENUM_ACTIONPOLICER_LEN  = 2,
        ENUM_QBV_GATE_CONTROL_LIST_TABLE_LEN = 2,
        ENUM_QBV_SERIAL_GATE_OPEN_TIME_TABLE_LEN = 9,
        ENUM_FRER_STREAM_IDENTIFY_TABLE_LEN = 32,
        ENUM_PSFP_GCL_TABLE_LEN = 3,
        ENUM_PSFP_BASE_TIME_LEN = 6,
    };

    public enum CFG_TOKEN_INDEX
    {
        eINDEX      = 0 ,
        eTYPE       = 1 ,
        eVALID      = 2 ,
        eNAME       = 3 ,
        eSELMODE    = 4 ,
        eREGSTART   = 5 
    };

    public enum ENUM_SELECT_MODE
    {
        eSELECT     = 0 ,
        eFILLVALUE  = 1 
    };

    /// <summary>
    /// CFG_VERSION_END (8) equals the number of versions before it.
    /// </summary>
    public enum ENUM_ASIC_VERSION_IDX
    {
        CFG_VERSION_RLE0655A    = 0,
        CFG_VERSION_RLE0655B    = 1,
        CFG_VERSION_RLE0655C    = 2,
        CFG_VERSION_RL6483A     = 3,
        CFG_VERSION_RL6483B     = 4,
        CFG_VERSION_RL6483C     = 5,
        CFG_VERSION_RL6483D     = 6,
        CFG_VERSION_RL6483E     = 7,
        CFG_VERSION_END         = 8
    };

    /// <summary>
    /// Codes run 0 to 11, then jump to 29 and 30, so TYPE_END (31) is one above the largest code,
    /// not a member count.
    /// </summary>
    public enum ENUM_TABLE_TYPE_IDX {
        TYPE_VLAN               = 0,
        TYPE_VLANCAM            = 1,
        TYPE_L2TABLE            = 2,
        TYPE_LUTBCAM            = 3,
        TYPE_ACTIONTABLE        = 4,
        TYPE_ACLCOUNTER         = 5,
        TYPE_POLICER            = 6,
        TYPE_PIERULE            = 7,
        TYPE_GROUP              = 8,
        TYPE_QBV_GATE_CONTROL_LIST          = 9,
        TYPE_QBV_SERIAL_GATE_OPEN_TIME      = 10,
        STREAM_IDENTIFICATION_TABLE         = 11,
        QCI_GATE_FILTER                     = 29,
        QCI_CONTROL_LIST                    = 30,
        TYPE_END          = 31,
    };

    public enum ENUM_BOOTUP_MODE_IDX
    {
	    CFG_BOOTUP_PURE_VIAROM = 0,
	    CFG_BOOTUP_VIA_FLASH,
	    CFG_BOOTUP_PURE_FLASH
    };

    public enum ENUM_CFG_SOURCE
    {
        eCFGDEFAULT = 0,
        eCFGSAVED
    };

    /// <summary>
    /// Implicit values run 0 to 14, so eCFGMODULEEND is 15, the module count.
    /// </summary>
    public enum ENUM_CFG_MODULE
    {
        eVLAN = 0,
        eQOS,
        ePORTPROTPERTIES,
        eMIRROR,
        eIGMP_MLD,
        e8021X,
        eSTP,
        e8021QBV,
        ePTP,
        ePORTISOLATION,
        eLACP,
        eTABLE_ACCESS,
        eSRP,  
        eMISC,
        eOPFSM,
        eCFGMODULEEND
    };

    public enum ENUM_TABLE_TYPE
    {
        eVLAN_TABLE = 0,
        eVLAN_CAM,
        eL2_TABLE,
        eQBV_TABLE,
        eTABLE_END
    };

    /// <summary>
    /// Column positions in grid order; L2TAB_DGV_FIELD_END (7) and VLAN_DGV_FIELD_END (8) equal
    /// their field counts.
    /// </summary>
    public enum ENUM_L2TABLE_DGV_FIELD
    {
        L2TAB_DGV_FIELD_CKB = 0,
        L2TAB_DGV_FIELD_MAC,
        L2TAB_DGV_FIELD_PORT,
        L2TAB_DGV_FIELD_ULFID,
        L2TAB_DGV_FIELD_VLANID,
        L2TAB_DGV_FIELD_FID,
        L2TAB_DGV_FIELD_SN,
        L2TAB_DGV_FIELD_END
    };

    public enum ENUM_VLAN_DGV_FIELD
    {
        VLAN_DGV_FIELD_CKB = 0,
        VLAN_DGV_FIELD_VLANID,
        VLAN_DGV_FIELD_FID,
        VLAN_DGV_FIELD_ULFID,
        VLAN_DGV_FIELD_BASEFWD,
        VLAN_DGV_FIELD_MEMPORT,
        VLAN_DGV_FIELD_UTGPORT,
        VLAN_DGV_FIELD_SN,
        VLAN_DGV_FIELD_END
    };

 
    
    public enum RegType
    {
        OCP_25UA,
        OCP_OPFSM,
        OCP_BR_PATCH_1,
        OCP_BR_PATCH_2,
        OCP_SGMII_PATCH,
        OCP_FP_PATCH,
        SWR_MAC,
        OCP_COMM,
        SWR_TABLE,
        SWR_FW_CFG
    }
}
