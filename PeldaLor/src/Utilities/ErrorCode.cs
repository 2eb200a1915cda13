using System;

namespace PeldaLor.Utilities
{
    /// <summary>
    /// Holds the result codes used by the tool: SdkError for values reported by the switch SDK and
    /// ToolError for the tool's own failures.
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// Each feature area starts its own block at a multiple of 0x10000, so the high bits of a
        /// value name the area and the low bits the error within it, e.g. 0x60002 is the third L2
        /// error.
        /// </summary>
        public enum SdkError
        {
            /* rt error no */
            RT_ERR_OK = 0,                              /* OK */
            /// <summary>
            /// The values 0 to 25 are written out explicitly, so adding a general code means
            /// choosing a free number below 0x10000.
            /// </summary>
            RT_ERR_FAILED = 1,                          /* General failure */
            RT_ERR_INPUT = 2,                           /* Wrong input parameter */
            RT_ERR_UNIT_ID = 3,                         /* Wrong input unit ID, for non-single chip */
            RT_ERR_PORT_ID = 4,                         /* Wrong input port ID */
            RT_ERR_PORT_MASK = 5,                       /* Wrong input port mask */
            RT_ERR_PORT_LINKDOWN = 6,                   /* Port link is down */
            RT_ERR_ENTRY_INDEX = 7,
            RT_ERR_NULL_POINTER = 8,
            RT_ERR_QUEUE_ID = 9,
            RT_ERR_QUEUE_NUM = 10,
            RT_ERR_BUSYWAIT_TIMEOUT = 11,
            RT_ERR_MAC = 12,
            RT_ERR_OUT_OF_RANGE = 13,
            RT_ERR_CHIP_NOT_SUPPORTED = 14,
            RT_ERR_SMI = 15,
            RT_ERR_NOT_INIT = 16,
            RT_ERR_CHIP_NOT_FOUND = 17,
            RT_ERR_NOT_ALLOWED = 18,
            RT_ERR_DRIVER_NOT_FOUND = 19,
            RT_ERR_SEM_LOCK_FAILED = 20,
            RT_ERR_SEM_UNLOCK_FAILED = 21,
            RT_ERR_ENABLE = 22,
            RT_ERR_TBL_FULL = 23,
            RT_ERR_NO_ACK = 24,
            RT_ERR_PORT_MODE = 25,

            /* Vlan error no */
            RT_ERR_VLAN_VID = 0x10000,
            /// <summary>
            /// Members without an initializer take the previous value plus one, so this is 0x10001;
            /// inserting a member mid-block shifts every later code in that block.
            /// </summary>
            RT_ERR_VLAN_PRIORITY,                       /* Wrong 802.1p priority */
            RT_ERR_VLAN_EMPTY_ENTRY,                    /* Empty entry */
            RT_ERR_VLAN_ACCEPT_FRAME_TYPE,              /* Wrong accept frame type */
            RT_ERR_VLAN_EXIST,                          /* Vlan entry is exist */
            RT_ERR_VLAN_ENTRY_NOT_FOUND,                /* Vlan entry not found */
            RT_ERR_VLAN_PORT_MBR_EXIST,                 /* Vlan member port is exist */
            RT_ERR_VLAN_PROTO_AND_PORT,                 /* VLAN exist in VLAN protocol and port */

            /* SVlan error no */
            RT_ERR_SVLAN_ENTRY_INDEX = 0x20000,
            /// <summary>
            /// Counting up from 0x20000, SVLAN_VID ends at 0x20005; existing values must not
            /// change, because a code reported by the SDK is matched by number.
            /// </summary>
            RT_ERR_SVLAN_ETHER_TYPE,
            RT_ERR_SVLAN_TABLE_FULL,
            RT_ERR_SVLAN_ENTRY_NOT_FOUND,
            RT_ERR_SVLAN_EXIST,
            RT_ERR_SVLAN_VID,

            /* Spanning tree error no */
            RT_ERR_MSTI = 0x30000,         /* Wrong MSTI */
            /// <summary>
            /// Each block gets 0x10000 values before it would run into the next area, far more than
            /// any block here uses.
            /// </summary>
            RT_ERR_MSTP_STATE,                       /* Wrong spanning tree port state */
            RT_ERR_MSTI_EXIST,               /* MSTI is exist */
            RT_ERR_MSTI_NOT_EXIST,         /* MSTI is not exist */
            RT_ERR_STP_BRIDGE_PRIORITY,              /* Wrong STP bridge priority */
            RT_ERR_STP_FORWARDDELAY,                 /* Wrong STP bridge forward delay */
            RT_ERR_STP_MAXAGE,                       /* Wrong STP bridge max age parameter */
            RT_ERR_STP_HELLOTIME,                    /* Wrong STP bridge hello time parameter */
            RT_ERR_STP_PORT_PRIORITY,                /* Wrong STP port priority */
            RT_ERR_STP_PORT_PATH_COST,               /* Wrong STP port path cost */
            RT_ERR_STP_PARAMETER_CHANGE_INT_CLEAR,   /* Clear-On-Read STP Parameter Change interrupt not except status clear */
            RT_ERR_STP_PARAMETER_CHANGE_INT_DONE,    /* The status of Clear-On-Read STP Parameter Change interrupt is not clean */

            /* Rate error no */
            RT_ERR_TIMESLOT = 0x40000,     /* Wrong timeslot */
            RT_ERR_TOKEN,                            /* Wrong token amount */
            RT_ERR_RATE,                             /* Wrong rate input */
            RT_ERR_TICK,

            /* Rma error no */
            RT_ERR_RMA_ADDR = 0x50000,
            RT_ERR_RMA_ACTION,

            /* L2 error no */
            RT_ERR_L2_HASH_KEY = 0x60000,              /* Wrong hash key */
            /// <summary>
            /// The L2 block runs from 0x60000 up to 0x60013 in declaration order.
            /// </summary>
            RT_ERR_L2_HASH_INDEX,                      /* Wrong hash entry index */
            RT_ERR_L2_CAM_INDEX,                       /* Wrong cam entry index */
            RT_ERR_L2_ENRTYSEL,                        /* Wrong entry selection */
            RT_ERR_L2_INDEXTABLE_INDEX,                /* Wrong entry index table index */
            RT_ERR_LIMITED_L2ENTRY_NUM,                /* Wrong limit learning entry number */
            RT_ERR_L2_AGGREG_PORT,
            RT_ERR_L2_FID,
            RT_ERR_L2_RVID,                            /* Invalid VID */
            RT_ERR_L2_NO_EMPTY_ENTRY,                  /* No empty entry in the bucket */
            RT_ERR_L2_ENTRY_NOTFOUND,                  /* L2 entry is not found */
            RT_ERR_L2_INDEXTBL_FULL,                   /* L2 index table is full */
            RT_ERR_L2_INVALID_FLOWTYPE,                /* Invalid flow type */
            RT_ERR_L2_L2UNI_PARAM,                     /* Invalid parameters for L2 UNI input */
            RT_ERR_L2_L2MULTI_PARAM,                   /* Invalid parameters for L2 multicast input */
            RT_ERR_L2_IPMULTI_PARAM,                   /* Invalid parameters for IP multicast input */
            RT_ERR_L2_PARTIAL_HASH_KEY,                /* Partial hash key is valid only for dynamic entry */
            RT_ERR_L2_EMPTY_ENTRY,                     /* The entry is empty */
            RT_ERR_L2_FLUSH_TYPE,
            RT_ERR_L2_NO_CPU_PORT,

            /* Filter/ACL */
            RT_ERR_FILTER_BLOCKNUM = 0x70000,
            /// <summary>
            /// The filter block is the largest, reaching 0x70019 with FILTER_COUNTER_NOTFOUND.
            /// </summary>
            RT_ERR_FILTER_ENTRYIDX,
            RT_ERR_FILTER_CUTLINE,
            RT_ERR_FILTER_FLOWTBLBLOCK,
            RT_ERR_FILTER_INACLBLOCK,
            RT_ERR_FILTER_ACTION,
            RT_ERR_FILTER_INACL_RULENUM,
            RT_ERR_FILTER_INACL_TYPE,
            RT_ERR_FILTER_INACL_EXIST,
            RT_ERR_FILTER_INACL_EMPTY,
            RT_ERR_FILTER_FLOWTBL_TYPE,
            RT_ERR_FILTER_FLOWTBL_RULENUM,
            RT_ERR_FILTER_FLOWTBL_EMPTY,
            RT_ERR_FILTER_FLOWTBL_EXIST,
            RT_ERR_FILTER_METER_ID,
            RT_ERR_FILTER_LOG_ID,
            RT_ERR_FILTER_INACL_NONE_BEGIN_IDX,
            RT_ERR_FILTER_ACTION_NUMBER,
            RT_ERR_FILTER_ACTION_NOTFOUND,
            RT_ERR_FILTER_RULEFIELD_NO,
            RT_ERR_FILTER_RULEFIELD_NOTFOUND,
            RT_ERR_FILTER_RULEAPPLY_FAILED,
            RT_ERR_FILTER_ACTIONAPPLY_FAILED,
            RT_ERR_FILTER_REVERSE,
            RT_ERR_FILTER_POLICER_NOTFOUND,
            RT_ERR_FILTER_COUNTER_NOTFOUND,

            /* ACL rate limit */
            RT_ERR_ACLRL_HTHR = 0x80000,   /* Wrong ACL rate limit Headroom threshold */
            RT_ERR_ACLRL_TIMESLOT,                   /* Wrong ACL rate limit timeslot */
            RT_ERR_ACLRL_TOKEN,                      /* Wrong ACL rate limit token */
            RT_ERR_ACLRL_RATE,

            /* Linkaggreation error no */
            RT_ERR_LA_CPUPORT = 0x90000,
            /// <summary>
            /// Only the first member of this block is given a value; every later one is implied by
            /// its position.
            /// </summary>
            RT_ERR_LA_TRUNK_ID,
            RT_ERR_LA_PORTMASK,            /* Wrong trunking port mask */
            RT_ERR_LA_HASHMASK,                      /* Wrong trunking hash mask */
            RT_ERR_LA_DUMB,                          /* API can't be used when trunk algorithm is not flow based */
            RT_ERR_LA_PORTNUM_DUMB,                  /* Number of port can't be used when trunk algorithm is flow based */
            RT_ERR_LA_PORTNUM_NORMAL,                /* Number of port can't be used when trunk algorithm is port based */
            RT_ERR_LA_MEMBER_OVERLAP,                /* Trunk member overlap */
            RT_ERR_LA_NOT_MEMBER_PORT,
            RT_ERR_LA_TRUNK_NOT_EXIST,

            /* LEDInd error no */
            RT_ERR_SFC_TICK_PERIOD = 0xA0000,
            RT_ERR_SFC_UNKNOWN_GROUP,

            /* PORT error no */
            RT_ERR_PM_MASK = 0xB0000,
            RT_ERR_PM_LENGTH,
            RT_ERR_PM_MODE,

            /* Storm control error no */
            RT_ERR_INBW_TICK_PERIOD = 0xC0000,   /* Wrong ASIC tick period */
            RT_ERR_INBW_TOKEN_AMOUNT,                /* Wrong storm control token amount */
            RT_ERR_INBW_FCON_VALUE,                  /* Wrong storm FCON value */
            RT_ERR_INBW_FCOFF_VALUE,                 /* Wrong storm FCOFF value */
            RT_ERR_INBW_FC_ALLOWANCE,                /* Wrong flow control allowance */
            RT_ERR_INBW_RATE,                        /* Wrong rate */

            /* Qos error no */
            RT_ERR_QOS_1P_PRIORITY = 0xD0000,    /* Wrong 802.1p priority value */
            RT_ERR_QOS_DSCP_VALUE,                   /* Wrong DSCP value */
            RT_ERR_QOS_INT_PRIORITY,                 /* Wrong internal priority value */
            RT_ERR_QOS_SEL_DSCP_PRI,                 /* Wrong selecton of using DSCP to internal priority mapping or remarkng */
            RT_ERR_QOS_SEL_PORT_PRI,                 /* Wrong selecton of port priority */
            RT_ERR_QOS_SEL_IN_ACL_PRI,               /* Wrong selecton of Ingress ACL priority */
            RT_ERR_QOS_SEL_CLASS_PRI,                /* Wrong selecton of PON ingress classification priority */
            RT_ERR_QOS_EBW_RATE,                     /* Wrong egress bandwidth */
            RT_ERR_QOS_SCHE_TYPE,                    /* Wrong queue type */
            RT_ERR_QOS_QUEUE_WEIGHT,                 /* Wrong queue weight */
            RT_ERR_QOS_SEL_PRI_SOURCE,               /* Wrong selecton of priority source */
            RT_ERR_QOS_SEL_PRI_GROUP,                /* Wrong selecton of priority group */
            RT_ERR_QOS_1P_DEI,                       /* Wrong 802.1p DEI value */
            RT_ERR_QOS_SCHEDULE,
            RT_ERR_QOS_INGRESS_LEAKY,
            RT_ERR_QOS_RATE,

            /* PHY error no */
            RT_ERR_PHY_PAGE_ID = 0xE0000,
            RT_ERR_PHY_REG_ID,
            RT_ERR_PHY_DATAMASK,
            RT_ERR_PHY_AUTO_NEGO_MODE,
            RT_ERR_PHY_SPEED,
            RT_ERR_PHY_DUPLEX,
            RT_ERR_PHY_FORCE_ABILITY,
            RT_ERR_PHY_FORCE_1000,
            RT_ERR_PHY_TXRX,               /* Wrong PHY TX/RX direction */
            RT_ERR_MAC_FORCE_1000,

            /* Mirror error no */
            RT_ERR_MIRROR_DIRECTION = 0xF0000,
            RT_ERR_MIRROR_SESSION_FULL,
            RT_ERR_MIRROR_SESSION_NOEXIST,
            RT_ERR_MIRROR_PORT_EXIST,
            RT_ERR_MIRROR_PORT_NOT_EXIST,
            RT_ERR_MIRROR_PORT_FULL,

            /* STATS error no */
            RT_ERR_STAT_INVALID_GLOBAL_CNTR = 0x100000,  /* Inlvalid global counter index input */
            RT_ERR_STAT_INVALID_PORT_CNTR,       /* Inlvalid port counter index input */
            RT_ERR_STAT_GLOBAL_CNTR_FAIL,        /* Invalid operat on global counter */
            RT_ERR_STAT_PORT_CNTR_FAIL,          /* Invalid operat on specific port counter */

            /* DOT1X error no */
            RT_ERR_DOT1X_INVALID_DIRECTION = 0x110000,  /* Invalid direction parameters */
            RT_ERR_DOT1X_PORTBASEDPNEN,          /* port based protocol enabling error */
            RT_ERR_DOT1X_PORTBASEDAUTH,          /* port based authorized status error */
            RT_ERR_DOT1X_PORTBASEDOPDIR,         /* port based operational direction error */
            RT_ERR_DOT1X_MACBASEDPNEN,           /* MAC based protocol enabling error */
            RT_ERR_DOT1X_MACBASEDOPDIR,          /* MAC based operational direction error */
            RT_ERR_DOT1X_PROC,                   /* TRAP_DOT1X Proccessing error */
            RT_ERR_DOT1X_GVLANIDX,               /* Guest VLAN Index error */
            RT_ERR_DOT1X_GVLANTALK,              /* Guest VLAN can't Talk error */
            RT_ERR_DOT1X_MAC_PORT_MISMATCH,      /* MAC and port are mismatch in mac based dot1x */

            /* WOL error no */
            RT_ERR_WOL_INVALID_NODEID = 0x120000,  /* invalid node ID */
            RT_ERR_WOL_CPU_PORT_NOT_EN,          /* CPU port not enabled yet */

            /*SPDIF error no*/
            RT_ERR_SPDIF_MULTI_SOURCE = 0x130000,  /* SPDIF multi source */
            RT_ERR_SPDIF_LOOP_DISABLED,     /* SPDIF loop disabled */
            RT_ERR_SPDIF_LOOP_ENABLED,      /* SPDIF loop enabled */

            /*FQTSS error no*/
            RT_ERR_FQTSS_INVALID_RATE = 0x140000,
            RT_ERR_FQTSS_UNKNOW_ALGORITHM,

            /*ST error no*/
            RT_ERR_ST_INVALID_LENGTH = 0x150000,
            RT_ERR_ST_WAIT_PENDING,
            RT_ERR_ST_INVALID_OPERAION,
            RT_ERR_ST_INVALID_TIME_INTERVAL,
            RT_ERR_ST_NONALIGNED_TIME_INTERVAL,
            RT_ERR_ST_INSUFFICIENT_TIME_INTERVAL,

            /*PSFP error no*/
            RT_ERR_PSFP_INVALID_ENTRY_INDEX = 0x160000,
            RT_ERR_PSFP_READ_ON_INACTIVE_ENTRY,
            /// <summary>
            /// This member uses an ER_ prefix instead of RT_; code that tells errors apart by name
            /// prefix treats it differently.
            /// </summary>
            ER_ERR_PSFP_WRITE_ON_ACTIVE_ENTRY,

            /* Other Return States */
            /* common return value */
            RT_SUCCESS = 0x170000,          /* the function operates success */
            /// <summary>
            /// From here to RT_DIPISMC the members count up from 0x170001; several name lookup
            /// hits, misses and match results rather than faults.
            /// </summary>
            RT_FAIL,                  /* the function be executed fail */
            RT_TIME_EXCD,
            RT_BUF_UNAVL,
            RT_LOOKHIT,
            RT_LOOKMISS,
            RT_ERRIPVER,
            RT_UNKNOWTAG,
            RT_IFIVIDNOEXIST,
            RT_IFIVIDEXIST,
            RT_IP4CHKSUMERR,
            RT_IP4TOTALLENERR,
            RT_PREFIXCHKHIT,
            RT_PREFIXCHKMISS,
            RT_SIPCHKFAIL,
            RT_DIPCHKFAIL,
            RT_IP4MCMATCH,
            RT_IP4MCUNMATCH,
            RT_DIPISMC,
            /// <summary>
            /// The stack block starts again at a fixed base, so members added above it cannot move
            /// these values.
            /// </summary>
            RT_ERR_STACK_NOT_INIT = 0x180000,
            RT_ERR_STACK_ALREADY_INIT,
            RT_ERR_STACK_CONFIGURE_ERROR,
            RT_ERR_STACK_REMOTE_REJECT,
            RT_ERR_STACK_REMOTE_NO_RESP,
            RT_ERR_STACK_LINK_FAIL,
            /// <summary>
            /// RT_ERR_END follows STACK_LINK_FAIL as 0x180006 and is the highest value in the enum;
            /// it marks the end of the list and names no error.
            /// </summary>
            RT_ERR_END
        }

        /// <summary>
        /// ToolError counts from zero on its own; its values overlap SdkError numbers, so a bare
        /// integer cannot show which enum it belongs to.
        /// </summary>
        public enum ToolError
        {
            TOOL_ERR_OK = 0,
            TOOL_ERR_CONFIG_SAVE,
            TOOL_ERR_CONFIG_LOAD
        }
    }
}
