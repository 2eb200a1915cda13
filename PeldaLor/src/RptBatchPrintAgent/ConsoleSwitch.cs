/*
 * Loads a JSON tool configuration into the shared static ToolConfig and StackingConfig state, then
 * builds programming images for one to four stacked switch units. LoadJson is expected to run
 * first: it sets the chip, the interface, the stacking members, the master position and the
 * stacking-port flags, and it rebuilds the per-unit settings. GenerateBinary906x reads a flag bit
 * from the firmware, then for each stack member either builds a one-time-programmable boot image
 * with Generate_QUARIREN_Image, or selects the unit through Refresh and hands it to
 * GenerateBinaryBtn906x. AddXgmiiParams and AddUsxgLastParams parse serdes command strings into
 * linked lists of PCS and direct PHY entries, merging repeated writes into one entry with a port
 * mask. CheckManual validates the stacking table.
 */
using System;
using System.Collections.Generic;
using System.IO;   //for read .bin file
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq; //json.net
using Newtonsoft.Json;
using System.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.RegDefaultInfo6620;
using static PeldaLor.Utilities.ToolConfig;
using PeldaLor.ViewModels;

namespace RptBatchPrintAgent
{
    public partial class ConsoleSwitch
    {
        public int PureFlashorPatch = 0;
        /// <summary>
        /// One-byte buffer that JudgeFwVersion fills with the firmware byte at offset 0x3FF1; it is
        /// a field, so it keeps its last content between calls.
        /// </summary>
        private Byte[] fwVer = new byte[1];
        /// <summary>
        /// Chip of the unit being built. GenerateBinary906x sets it to that unit's saved chip just
        /// before each Refresh call.
        /// </summary>
        private ToolConfig.Chip chip = ToolConfig.Chip.NORVOLIO9075AV2;
        /// <summary>
        /// Unit 0's global settings. The S1 to S3 fields hold the same for units 1 to 3, and all
        /// four are replaced with fresh defaults by the constructor and by LoadJson.
        /// </summary>
        public GlobalSetting906x globalMainS0;
        public GlobalSetting906x globalMainS1;  //save per port setting for S1
        public GlobalSetting906x globalMainS2;  //save per port setting for S2
        public GlobalSetting906x globalMainS3;  //save per port setting for S3
        /// <summary>
        /// Unit 0's port settings, one entry for each of P0 to P14 (15 entries). The S1 to S3 lists
        /// follow the same layout for the other units.
        /// </summary>
        public List<PortSetting906x> portMainListS0;
        public List<PortSetting906x> portMainListS1;  //save per port setting for S1
        public List<PortSetting906x> portMainListS2;  //save per port setting for S2
        public List<PortSetting906x> portMainListS3;  //save per port setting for S3
        /// <summary>
        /// Global settings of the currently selected unit. Refresh and Generate_QUARIREN_Image set
        /// it from the matching S0 to S3 field, so it is only meaningful after one of them has run.
        /// </summary>
        public GlobalSetting906x globalMain906X;  //save per port setting
        /// <summary>
        /// Port list of the currently selected unit, set together with globalMain906X.
        /// </summary>
        public List<PortSetting906x> portMainList906X;  //save per port setting
        /// <summary>
        /// Serdes lists for unit 0: the PCS list of pcs_serdis_struct and the direct PHY list of
        /// dphy_serdis_struct. The numbered fields that follow are the same pair for units 1 to 3,
        /// and the constructor creates each list empty.
        /// </summary>
        private LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLstHdr;
        private LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNodeNow;
        private LinkedList<dphy_serdis_struct> gPRIVEVIODphyLstHdr;
        private LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNodeNow;
        private LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLst1Hdr;
        private LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNode1Now;
        private LinkedList<dphy_serdis_struct> gPRIVEVIODphyLst1Hdr;
        private LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNode1Now;
        private LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLst2Hdr;
        private LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNode2Now;
        private LinkedList<dphy_serdis_struct> gPRIVEVIODphyLst2Hdr;
        private LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNode2Now;
        private LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLst3Hdr;
        private LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNode3Now;
        private LinkedList<dphy_serdis_struct> gPRIVEVIODphyLst3Hdr;
        private LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNode3Now;
        /// <summary>
        /// Sixteen bytes that Generate_QUARIREN_Image copies unchanged to offset 0x40000 of the
        /// image.
        /// </summary>
        private byte[] flash_speed_channel = new byte[] { 0x40, 0x3d, 0xc0, 0x02, 0x03, 0x15, 0xff, 0xf0,
            0xff, 0xff, 0xff, 0xff, 0xff, 0x99, 0x88, 0xfe,};
        /// <summary>
        /// Sixteen bytes that Generate_QUARIREN_Image copies unchanged to offset 0x40010, directly
        /// after flash_speed_channel.
        /// </summary>
        private byte[] flash_cal_pattern = new byte[] {0x99, 0x99, 0x96, 0x96, 0x3f, 0xcc, 0x66, 0xfc,
            0xc0, 0x33, 0xcc, 0x03, 0xe5, 0xdc, 0x31, 0x62, };
        /// <summary>
        /// View model handed to Refresh. Each Refresh call replaces it, and GenerateBinary906x
        /// passes a new instance for every unit it builds.
        /// </summary>
        public TabSwitchVM tabSwitchVM;
        /// <summary>
        /// Created only at the end of a successful LoadJson, so it stays null when the load fails
        /// or the chip check rejects the file.
        /// </summary>
        public BinaryUtil binaryUtil;
        /// <summary>
        /// Loads the default configuration and prepares empty settings for four units with ports P0
        /// to P14. Units 1 to 3 default to the NORVOLIO9075AV3 chip.
        /// </summary>
        public ConsoleSwitch()
        {
            // A fresh view model is created first so Refresh-style callers have one before any
            // JSON is loaded.
            tabSwitchVM = new TabSwitchVM();
            // The default file name is relative, so it resolves against the process working
            // directory. The result of loadConfig is not checked here.
            ConfigHandler configHandler = new ConfigHandler();
            string filePath = "DefaultConfig906x.json";

            configHandler.loadConfig(filePath);

            // Unit 0 starts with new global settings and one PortSetting906x per port from P0 to
            // P14, each tagged with switch index S0.
            globalMainS0 = new GlobalSetting906x();
            portMainListS0 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
            {
                new PortSetting906x(PortIndex.P0,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P1,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P2,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P3,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P4,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P5,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P6,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P7,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P8,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P9,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P10,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P11,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P12,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P13,SwitchIndex.S0),
                new PortSetting906x(PortIndex.P14,SwitchIndex.S0),
            };
            // Empty serdes lists for unit 0. AddXgmiiParams fills lists of these types when it is
            // given them.
            gPRIVEVIOPcsLstHdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLstHdr = new LinkedList<dphy_serdis_struct>();


            // Unit 1 gets the same fifteen-port layout as unit 0, tagged S1, followed by its own
            // empty serdes lists.
            globalMainS1 = new GlobalSetting906x();
            portMainListS1 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
            {
                new PortSetting906x(PortIndex.P0,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P1,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P2,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P3,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P4,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P5,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P6,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P7,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P8,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P9,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P10,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P11,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P12,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P13,SwitchIndex.S1),
                new PortSetting906x(PortIndex.P14,SwitchIndex.S1),
            };

            gPRIVEVIOPcsLst1Hdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLst1Hdr = new LinkedList<dphy_serdis_struct>();

            // Unit 2 is set up the same way, tagged S2.
            globalMainS2 = new GlobalSetting906x();
            portMainListS2 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
            {
                new PortSetting906x(PortIndex.P0,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P1,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P2,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P3,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P4,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P5,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P6,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P7,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P8,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P9,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P10,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P11,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P12,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P13,SwitchIndex.S2),
                new PortSetting906x(PortIndex.P14,SwitchIndex.S2),
            };

            gPRIVEVIOPcsLst2Hdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLst2Hdr = new LinkedList<dphy_serdis_struct>();

            // Unit 3 is set up the same way, tagged S3.
            globalMainS3 = new GlobalSetting906x();
            portMainListS3 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
            {
                new PortSetting906x(PortIndex.P0,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P1,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P2,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P3,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P4,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P5,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P6,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P7,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P8,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P9,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P10,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P11,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P12,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P13,SwitchIndex.S3),
                new PortSetting906x(PortIndex.P14,SwitchIndex.S3),
            };

            gPRIVEVIOPcsLst3Hdr = new LinkedList<pcs_serdis_struct>();
            gPRIVEVIODphyLst3Hdr = new LinkedList<dphy_serdis_struct>();

            // Leaves unit 0 selected, which Refresh reads to choose which unit's settings become
            // current.
            ToolConfig.SelectedSwitchUnit = 0;

            ToolConfig.SavedS1Chip = ToolConfig.Chip.NORVOLIO9075AV3;
            ToolConfig.SavedS2Chip = ToolConfig.Chip.NORVOLIO9075AV3;
            ToolConfig.SavedS3Chip = ToolConfig.Chip.NORVOLIO9075AV3;
        }
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static public extern int norvolio906x_st_GateEnabled_set(UInt32 port_id, UInt32 gate_enabled);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static public extern Int32 NORVOLIO906X_REGIF_SET(Int16 g_RegIFVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static public extern Int32 NORVOLIO906X_REGIF_GET(ref Int16 g_RegIFVal);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_tool_reg_read", CallingConvention = CallingConvention.Cdecl)]
        static public extern int privevio_tool_reg_read_906x(UInt32 unit, uint reg, ref UInt32 value);

        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_tool_reg_write", CallingConvention = CallingConvention.Cdecl)]
        static public extern int privevio_tool_reg_write_906x(UInt32 unit, uint reg, UInt32 value);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static public extern int privevio_tool_reg_field_read(UInt32 unit, privevio_reg_list_e reg, privevio_regField_list_e field, ref UInt32 value);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static public extern int privevio_tool_reg_field_write(UInt32 unit, privevio_reg_list_e reg, privevio_regField_list_e field, UInt32 value);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static public extern int _port_macForceLink_set(UInt32 port, ref privevio_port_mac_ability_s pPortability);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_portPTP_100TX_set(UInt32 port, Byte ptp_100tx);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void loadGlobalDefault(UInt32 mode);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void loadPtpSram();
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void writeGlobalConfig(UInt32 mode);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void writePtpSram();
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void writePTP2048SRAM();
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET(UInt32 regAddr, UInt32 regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET(UInt32 regAddr, out UInt32 regVal);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ptp_portTIME_SYNC_EN_set(UInt32 port, Byte time_sync_en);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ptp_SYS_PPS_EN_set(Byte ppsidx, Byte pps_en);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ptp_RMA_cpumask_set(UInt16 cpumask);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_RMA_act_set(Byte ptp_rma_act);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_portRX_LATENCY_set(UInt32 port, UInt16 rx_latency);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_lockClkTimerTarget_set(Byte domainidx, UInt16 data);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_exchangeInfo_set(Byte data);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_portTX_LATENCY_set(UInt32 port, UInt16 tx_latency);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe public int norvolio906x_st_table_access_init(StTableGet_t* TableInfo, UInt32 len);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe public int norvolio906x_sgot_table_access_init(St_QBV_SGOT_TableGet_t* rcvStSgotList, UInt32 len2);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern public int norvolio906x_stacking_dump_reg(UInt32 target, out norvolio906x_stkSwitch_info_s pThisSwitch);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe public int norvolio906x_table_data_access_init(St_Table_Data_Get_t* rcvTableDataList, UInt32 tableDataLen);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern public void Read_Reg_Field_Num(out UInt32 num);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern public int RefreshFile();
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe public int norvolio906x_stacking_manual_gen(UInt32 switchNum, UInt16 groupId, ref norvolio906x_stkSwitchManual_s devs, UInt32* masterCfg);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern public int privevio_phy_link_seq_patch(UInt32 portMask);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe public int privevio_phy_link_seq_patch_init(PHY_link_seq_patch* phy_link_ptr);
        /// <summary>
        /// Returns 1 when the file loads and the chip check passes, and 0 when loadConfig fails or
        /// the chip name in the file disagrees with the current one. Any other exception inside
        /// either JSON section is caught and ignored, so a partly bad file can still return 1 with
        /// only some values applied.
        /// </summary>
        public int LoadJson(string filePath)
        {
            int ret = 0;

            ConfigHandler configHandler = new ConfigHandler();
            // Any result other than TOOL_ERR_OK goes to the final else, which prints a message and
            // returns 0 before binaryUtil is created.
            ToolError error = configHandler.loadConfig(filePath);

            if (error == ToolError.TOOL_ERR_OK)
            {
                JObject json = new JObject();

                // Unit 0 is selected before the switch below, so only the case 0 branches
                // (ToolConfig.EtherDis) can run from here.
                ToolConfig.SelectedSwitchUnit = 0;
                json = configHandler.GetGlobalConfig("TabGeneral");

                if (json != null)
                {
                    try
                    {
                        // A missing EtherDis key is treated as true. A present key is cast with
                        // (bool), and a non-boolean token throws into the empty catch.
                        var etherDis = json["EtherDis"];
                        if (etherDis != null)
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0: ToolConfig.EtherDis = (bool)etherDis; break;
                                case 1: ToolConfig.EtherDis_S1 = (bool)etherDis; break;
                                case 2: ToolConfig.EtherDis_S2 = (bool)etherDis; break;
                                case 3: ToolConfig.EtherDis_S3 = (bool)etherDis; break;
                            }
                        }
                        else
                        {
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                case 0: ToolConfig.EtherDis = true; break;
                                case 1: ToolConfig.EtherDis_S1 = true; break;
                                case 2: ToolConfig.EtherDis_S2 = true; break;
                                case 3: ToolConfig.EtherDis_S3 = true; break;
                            }
                        }


                        // If SavedChip is missing, the indexer yields null and ToString throws.
                        // The catch then skips the chip parse, the interface setting and the
                        // native REGIF call.
                        string jsonSavedChip = json["SavedChip"].ToString();

                        //確認json是否版號衝到
                        if (jsonSavedChip.Contains("VA"))
                        {
                            if (!ToolConfig.SavedS0Chip.ToString().Contains("VA"))
                            {
                                Console.WriteLine("Chip version in .json is not matched.");
                                return ret;
                            }
                        }
                        else
                        {
                            if (ToolConfig.SavedS0Chip.ToString().Contains("VA"))
                            {
                                Console.WriteLine("Chip version in .json is not matched.");
                                return ret;
                            }
                        }


                        // Enum.Parse throws on a name that is not a Chip member, and the catch
                        // then skips the rest of this block.
                        ToolConfig.SavedS0Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), json["SavedChip"].ToString());
                        // An unknown interface name throws here and skips the rest of the block. A
                        // valid one is overwritten with BINARY a few lines below.
                        ToolConfig.SavedIF = (ToolConfig.Interface)Enum.Parse(typeof(ToolConfig.Interface), json["SavedIF"].ToString());
                        // The chip picks the tool version. The first four chips select OBRODEX,
                        // and the second group selects NORVOLIO906X. A chip in neither group
                        // leaves SelectedToolVersion as it was, which also decides whether the
                        // per-unit rebuild below runs.
                        if (ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9043AA || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9044AA
                             || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9044AB || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9047AA)
                            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.OBRODEX;
                        else if (ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9072AV2 || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9072AV3
                                || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9075AV2
                                || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9075AV3 || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9075AVA || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9068AVA
                                || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9072AVA || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9054AVA)
                            ToolConfig.SelectedToolVersion = ToolConfig.ToolVersion.NORVOLIO906X;
                        // The interface always ends as BINARY once parsing has reached this point,
                        // whatever the file held.
                        ToolConfig.SavedIF = ToolConfig.Interface.BINARY;

                        // Native call made only after the chip and interface parsed without
                        // throwing.
                        NORVOLIO906X_REGIF_SET(3);
                    }
                    catch (Exception) { }
                }

                // The stacking section is optional. When it is absent, StkConfig, GroupID, the
                // member list, Stackmem and StkPortEnbl keep their earlier values.
                JObject stackinginfo = new JObject();
                stackinginfo = configHandler.GetGlobalConfig("TabStacking");

                if (stackinginfo != null)
                {
                    // Set as soon as the section exists, even if reading its contents throws
                    // below.
                    StackingConfig.StkConfig = true;
                    try
                    {
                        // A missing GroupID falls back to "1".
                        if (stackinginfo["GroupID"] != null)
                            StackingConfig.GroupID = stackinginfo["GroupID"].ToString();
                        else StackingConfig.GroupID = "1";  //default         
                        // The member list and Stackmem are reset before refilling, so loading
                        // twice does not add entries twice.
                        StackingConfig.entryStackingVMs.Clear();
                        ToolConfig.Stackmem = 0;
                        if (stackinginfo["EntryStackingList"] != null)
                        {
                            // Each array element becomes one EntryStackingVM. Each missing
                            // property gets a default: the AVA model, an all-zero MAC, not master,
                            // a position-based unit ID, and "OFF" links.
                            JArray stackArray = stackinginfo["EntryStackingList"].ToObject<JArray>();
                            foreach (JToken token in stackArray.Children())
                            {
                                EntryStackingVM vm = new EntryStackingVM();
                                var prop = token.Children<JProperty>();
                                // Enum.Parse throws on an unknown model name. The catch then
                                // leaves Stackmem at 0 even though earlier entries were already
                                // added to the list.
                                var Name_ = prop.FirstOrDefault(x => x.Name == "Model");
                                if (Name_ != null)
                                    vm.Model = (ModelEnum)Enum.Parse(typeof(ModelEnum), Name_.Value.ToString());
                                else vm.Model = ModelEnum.NORVOLIO9075AVA;
                                var Name_2 = prop.FirstOrDefault(x => x.Name == "MAC Address");
                                if (Name_2 != null)
                                    vm.Mac_addr = Name_2.Value.ToString();
                                else vm.Mac_addr = "00:00:00:00:00:00";
                                var Name_3 = prop.FirstOrDefault(x => x.Name == "isMaster");
                                if (Name_3 != null)
                                    vm.Master = Convert.ToBoolean(Name_3.Value);
                                else vm.Master = false;
                                var Name_4 = prop.FirstOrDefault(x => x.Name == "Unit ID");
                                // The default unit ID is one more than the number of entries
                                // already read, so a third entry without "Unit ID" gets "3".
                                if (Name_4 != null)
                                    vm.Uid = Name_4.Value.ToString();
                                else vm.Uid = (StackingConfig.entryStackingVMs.Count + 1).ToString();
                                var Name_5 = prop.FirstOrDefault(x => x.Name == "S0 Link To");
                                if (Name_5 != null)
                                    vm.S0 = Name_5.Value.ToString();
                                else vm.S0 = "OFF";
                                var Name_6 = prop.FirstOrDefault(x => x.Name == "S1 Link To");
                                if (Name_6 != null)
                                    vm.S1 = Name_6.Value.ToString();
                                else vm.S1 = "OFF";
                                StackingConfig.entryStackingVMs.Add(vm);
                            }
                            // Stackmem counts the list only when it is present; without it Stackmem
                            // stays 0, as the list was cleared.
                            ToolConfig.Stackmem = StackingConfig.entryStackingVMs.Count;
                        }
                        // Each member gets two flags: index 2k for its S0 link and 2k+1 for its S1
                        // link. A link other than "OFF" or "N/A" sets its flag. For example, a
                        // first member with S0 "2" and S1 "OFF" sets flag 0 and leaves flag 1
                        // false.
                        int flagIndex = 0;
                        // All eight flags are cleared first, covering four members;
                        // JudgeifP10isStk and JudgeifP11isStk read them by unit index.
                        for (int q = 0; q < 8; q++)
                            ToolConfig.StkPortEnbl[q] = false;
                        foreach (EntryStackingVM vm in StackingConfig.entryStackingVMs)
                        {
                            if (vm.S0 != "OFF" && vm.S0 != "N/A")
                                ToolConfig.StkPortEnbl[flagIndex] = true;
                            if (vm.S1 != "OFF" && vm.S1 != "N/A")
                                ToolConfig.StkPortEnbl[flagIndex + 1] = true;
                            flagIndex += 2;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                // Only the NORVOLIO906X family rebuilds per-unit settings; OBRODEX leaves them as they
                // are.
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                {
                    //None yet
                }
                else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                {
                    // Every unit's settings are recreated with defaults in the order 1, 2, 3, 0,
                    // and SelectedSwitchUnit is set to each unit while its objects are built. The
                    // sequence ends with unit 0 selected.
                    ToolConfig.SelectedSwitchUnit = 1;
                    globalMainS1 = new GlobalSetting906x();
                    portMainListS1 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
                    {
                        new PortSetting906x(PortIndex.P0,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P1,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P2,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P3,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P4,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P5,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P6,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P7,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P8,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P9,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P10,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P11,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P12,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P13,SwitchIndex.S1),
                        new PortSetting906x(PortIndex.P14,SwitchIndex.S1),
                    };

                    ToolConfig.SelectedSwitchUnit = 2;
                    globalMainS2 = new GlobalSetting906x();
                    portMainListS2 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
                    {
                        new PortSetting906x(PortIndex.P0,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P1,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P2,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P3,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P4,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P5,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P6,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P7,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P8,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P9,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P10,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P11,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P12,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P13,SwitchIndex.S2),
                        new PortSetting906x(PortIndex.P14,SwitchIndex.S2),
                    };

                    ToolConfig.SelectedSwitchUnit = 3;
                    globalMainS3 = new GlobalSetting906x();
                    portMainListS3 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
                    {
                        new PortSetting906x(PortIndex.P0,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P1,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P2,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P3,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P4,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P5,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P6,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P7,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P8,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P9,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P10,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P11,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P12,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P13,SwitchIndex.S3),
                        new PortSetting906x(PortIndex.P14,SwitchIndex.S3),
                    };
                    ToolConfig.SelectedSwitchUnit = 0;
                    globalMainS0 = new GlobalSetting906x();
                    portMainListS0 = new List<PortSetting906x>() // Hyper port default not recnognized,8,9,16,17
                    {
                        new PortSetting906x(PortIndex.P0,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P1,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P2,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P3,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P4,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P5,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P6,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P7,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P8,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P9,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P10,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P11,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P12,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P13,SwitchIndex.S0),
                        new PortSetting906x(PortIndex.P14,SwitchIndex.S0),
                    };

                    // Member k's unit ID and model are copied into the ID and saved-chip fields
                    // for unit k, only for as many members as Stackmem counts. For example, with
                    // Stackmem 2 only units 0 and 1 are updated, and the S2 and S3 chips keep
                    // their earlier values. The model name must also be a Chip member, or
                    // Enum.Parse throws, and this part is outside any try.
                    if (ToolConfig.Stackmem > 0)//刪除 “STK details/Unit IDs” 後(=Non-STK狀態)，json斷訊自動化load會crash -> 刪除後json表為空
                    {
                        StackingConfig.S0id = StackingConfig.entryStackingVMs[0].Uid;
                        ToolConfig.SavedS0Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingConfig.entryStackingVMs[0].Model.ToString());
                        if (ToolConfig.Stackmem > 1)
                        {
                            StackingConfig.S1id = StackingConfig.entryStackingVMs[1].Uid;
                            ToolConfig.SavedS1Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingConfig.entryStackingVMs[1].Model.ToString());
                            if (ToolConfig.Stackmem > 2)
                            {
                                StackingConfig.S2id = StackingConfig.entryStackingVMs[2].Uid;
                                ToolConfig.SavedS2Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingConfig.entryStackingVMs[2].Model.ToString());
                                if (ToolConfig.Stackmem > 3)
                                {
                                    StackingConfig.S3id = StackingConfig.entryStackingVMs[3].Uid;
                                    ToolConfig.SavedS3Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingConfig.entryStackingVMs[3].Model.ToString());
                                }
                            }
                        }
                    }
                    // Every member is scanned, so if several are marked master the last one wins.
                    // If none is, Masterpos and Whoismaster keep their previous values.
                    for (int q = 0; q < ToolConfig.Stackmem; q++)
                    {
                        if (StackingConfig.entryStackingVMs[q].Master)
                        {
                            ToolConfig.Masterpos = q;//=0 ~ StkMem - 1
                            StackingConfig.Whoismaster = StackingConfig.entryStackingVMs[q].Uid;
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine("Fail to load json file.");
                return ret;
            }
            // Reached only on success, including when the tool version matched neither branch
            // above.
            binaryUtil = new BinaryUtil();
            ret = 1;
            return ret;
        }
        /// <summary>
        /// One PCS register write. portMask holds one bit per port: 1, 2, 4 and 8 for the codes 8,
        /// 9, 1010 and 1111. regPage and the 8-bit regAddr address the register, and
        /// regData0/regData1 hold the high and low bytes of the shifted 16-bit value.
        /// </summary>
        public class pcs_serdis_struct
        {
            public byte portMask;
            public byte regPage;
            public byte regAddr;
            public byte regData0;
            public byte regData1;
            public pcs_serdis_struct()
            {
            }
        }
        /// <summary>
        /// One direct PHY register write. It has no page; the 16-bit address is split into regAddr0
        /// (high byte) and regAddr1 (low byte), and the shifted value is split the same way into
        /// regData0 and regData1.
        /// </summary>
        public class dphy_serdis_struct
        {
            public byte portMask;
            public byte regAddr0;
            public byte regAddr1;
            public byte regData0;
            public byte regData1;
            public dphy_serdis_struct()
            {
            }
        }
        /// <summary>
        /// Fields of one parsed serdes command, in the order they appear in the command string. reg
        /// and value are read as hex and the rest as decimal.
        /// </summary>
        public class serdis_command_raw
        {
            public uint port;
            public uint page;
            public uint reg;
            public uint startBit;
            public uint endBit;
            public uint value;
            public serdis_command_raw()
            {
            }
        }
        /// <summary>
        /// With two or more stack members, manualGen runs first and the build stops unless
        /// ToolConfig.IsSavedToBin is set afterwards. Images are then produced in unit order 0, 1,
        /// 2, 3.
        /// </summary>
        public void GenerateBinary906x() //Generate Binary
        {
            if (ToolConfig.Stackmem >= 2)
            {
                manualGen();
                if (!ToolConfig.IsSavedToBin)
                {
                    Console.WriteLine("Please Click Save to Bin in Stacking-Manual Setup.");
                    return;
                }
            }
            //write to bin
            ToolConfig.StartDate = DateTime.Now.Ticks;
            // The stacking configuration length is reset before any image is generated.
            ToolConfig.Stackconfiglength = 0;
            uint binver = 0;
            // The version string is parsed as hex, so "1A" becomes 26. An empty or non-hex string
            // prints the message and stops before any image is written.
            try { binver = Convert.ToUInt32(ToolConfig.Binvernum, 16); }
            catch { Console.WriteLine("Invalid version number format!"); return; }

            // Runs before image generation so ToolConfig.PureFlashorPatch reflects the current
            // firmware file.
            JudgeFwVersion(); //Pure flash區分直接刷or寫入TCAM

            // In this branch the image count follows Stackmem only for 2, 3 and 4. Any other
            // value, including 0 or more than 4, builds a single image for unit 0.
            if (ToolConfig.IsQUARIREN)
            {
                if (ToolConfig.Stackmem == 4)
                {
                    ToolConfig.GenImagecount = 4;
                    Generate_QUARIREN_Image(0);
                    Generate_QUARIREN_Image(1);
                    Generate_QUARIREN_Image(2);
                    Generate_QUARIREN_Image(3);
                }
                else if (ToolConfig.Stackmem == 3)
                {
                    ToolConfig.GenImagecount = 3;
                    Generate_QUARIREN_Image(0);
                    Generate_QUARIREN_Image(1);
                    Generate_QUARIREN_Image(2);
                }
                else if (ToolConfig.Stackmem == 2)
                {
                    ToolConfig.GenImagecount = 2;
                    Generate_QUARIREN_Image(0);
                    Generate_QUARIREN_Image(1);
                }
                else
                {
                    ToolConfig.GenImagecount = 1;
                    Generate_QUARIREN_Image(0);
                }
            }
            else
            {
                // For each unit, the order matters. SelectedSwitchUnit and StackUnit are set
                // first, then the unit's saved chip, then Refresh, which uses SelectedSwitchUnit
                // to point globalMain906X and portMainList906X at that unit. Only after that does
                // GenerateBinaryBtn906x build the unit's binary.
                if (ToolConfig.Stackmem == 4)
                {
                    ToolConfig.GenImagecount = 4;
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(0, binver);

                    ToolConfig.SelectedSwitchUnit = 1;
                    ToolConfig.StackUnit = 1;
                    chip = ToolConfig.SavedS1Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(1, binver);

                    ToolConfig.SelectedSwitchUnit = 2;
                    ToolConfig.StackUnit = 2;
                    chip = ToolConfig.SavedS2Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(2, binver);

                    ToolConfig.SelectedSwitchUnit = 3;
                    ToolConfig.StackUnit = 3;
                    chip = ToolConfig.SavedS3Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(3, binver);
                }
                else if (ToolConfig.Stackmem == 3)
                {
                    ToolConfig.GenImagecount = 3;
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(0, binver);

                    ToolConfig.SelectedSwitchUnit = 1;
                    ToolConfig.StackUnit = 1;
                    chip = ToolConfig.SavedS1Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(1, binver);

                    ToolConfig.SelectedSwitchUnit = 2;
                    ToolConfig.StackUnit = 2;
                    chip = ToolConfig.SavedS2Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(2, binver);
                }
                else if (ToolConfig.Stackmem == 2)
                {
                    ToolConfig.GenImagecount = 2;
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(0, binver);

                    ToolConfig.SelectedSwitchUnit = 1;
                    ToolConfig.StackUnit = 1;
                    chip = ToolConfig.SavedS1Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(1, binver);
                }
                else
                {
                    // As in the other branch, any Stackmem outside 2 to 4 yields one image for
                    // unit 0.
                    ToolConfig.GenImagecount = 1;
                    ToolConfig.SelectedSwitchUnit = 0;
                    ToolConfig.StackUnit = 0;
                    chip = ToolConfig.SavedS0Chip;
                    Refresh(new TabSwitchVM());
                    GenerateBinaryBtn906x(0, binver);
                }
            }
        }
        /// <summary>
        /// Sets ToolConfig.PureFlashorPatch from bit 5 of the firmware byte at 0x3FF1. A byte of
        /// 0x20 or 0xFF gives 1, and 0xDF or 0x00 gives 0. If the file cannot be opened or read,
        /// the exception is printed and the flag keeps its earlier value.
        /// </summary>
        private void JudgeFwVersion() //Pure flash區分直接刷or寫入TCAM
        {
            try {
                FileStream fwimage = new FileStream(ToolConfig.FirmwarePath, FileMode.Open, FileAccess.Read);
                fwimage.Seek(0x3FF1, SeekOrigin.Begin);
                fwimage.Read(fwVer, 0, 1);
                // Masking with 0x20 keeps only bit 5, and shifting right by 5 turns it into 0 or
                // 1.
                int fwVersion___ = (fwVer[0] & 0x20) >> 5;
                if (fwVersion___ == 1)
                    ToolConfig.PureFlashorPatch = 1;
                else
                    ToolConfig.PureFlashorPatch = 0;
                fwimage.Close();  
            }
            catch (Exception e){Console.WriteLine(e.ToString()); }
        }
        /// <summary>
        /// Builds one OTP boot image for the given stack unit. It selects the unit's settings and
        /// checks the OTP identity strings, then fills an OTP buffer with the identity blocks,
        /// stacking byte, security byte and keys. Finally it writes firmware, fixed tables, a
        /// header, the OTP data and an XOR checksum into the unit's image file. Any failed check
        /// prints a message and returns before the image file is opened.
        /// </summary>
        private void Generate_QUARIREN_Image(int WhichStackUnit) //For Single Image
        {
            // Records the unit for other code that reads ToolConfig.Whichstk.
            ToolConfig.Whichstk = WhichStackUnit;
            // OTP buffer starts as 0xFF everywhere, so only fields set below differ from the
            // erased value. Every fixed offset used here, up to 2687, must lie below
            // QUARIREN_OTP_data_Len.
            Byte[] global_reg_data = Enumerable.Repeat((byte)0xFF, ToolConfig.QUARIREN_OTP_data_Len).ToArray();
            // A unit number outside 0 to 3 changes nothing here, so the previously selected unit's
            // settings would be used.
            switch (WhichStackUnit)
            {
                case 0:
                    globalMain906X = globalMainS0;
                    portMainList906X = portMainListS0;
                    ToolConfig.Savedchip = ToolConfig.SavedS0Chip;
                    ToolConfig.StackUnit = 0;
                    break;
                case 1:
                    globalMain906X = globalMainS1;
                    portMainList906X = portMainListS1;
                    ToolConfig.Savedchip = ToolConfig.SavedS1Chip;
                    ToolConfig.StackUnit = 1;
                    break;
                case 2:
                    globalMain906X = globalMainS2;
                    portMainList906X = portMainListS2;
                    ToolConfig.Savedchip = ToolConfig.SavedS2Chip;
                    ToolConfig.StackUnit = 2;
                    break;
                case 3:
                    globalMain906X = globalMainS3;
                    portMainList906X = portMainListS3;
                    ToolConfig.Savedchip = ToolConfig.SavedS3Chip;
                    ToolConfig.StackUnit = 3;
                    break;
                default:
                    break;
            }
            //Check Length
            if (globalMain906X.globalOtpVM.P10MacID != "" && globalMain906X.globalOtpVM.P10MacID != null && globalMain906X.globalOtpVM.P10MacID.Length < 12)
            {
                Console.WriteLine("Port 10 MAC ID Length incorrect, please input 6 bytes as data length");
                return;
            }
            if (globalMain906X.globalOtpVM.P10SMID != "" && globalMain906X.globalOtpVM.P10SMID != null && globalMain906X.globalOtpVM.P10SMID.Length < 8)
            {
                Console.WriteLine("Port 10 SMID Length incorrect, please input 4 bytes as data length");
                return;
            }
            if (globalMain906X.globalOtpVM.P10SerNum != "" && globalMain906X.globalOtpVM.P10SerNum != null && globalMain906X.globalOtpVM.P10SerNum.Length < 16)
            {
                Console.WriteLine("Port 10 SerNum Length incorrect, please input 8 bytes as data length");
                return;
            }
            if (globalMain906X.globalOtpVM.P11MacID != "" && globalMain906X.globalOtpVM.P11MacID != null && globalMain906X.globalOtpVM.P11MacID.Length < 12)
            {
                Console.WriteLine("Port 11 MAC ID Length incorrect, please input 6 bytes as data length");
                return;
            }
            if (globalMain906X.globalOtpVM.P11SMID != "" && globalMain906X.globalOtpVM.P11SMID != null && globalMain906X.globalOtpVM.P11SMID.Length < 8)
            {
                Console.WriteLine("Port 11 SMID Length incorrect, please input 4 bytes as data length");
                return;
            }
            if (globalMain906X.globalOtpVM.P11SerNum != "" && globalMain906X.globalOtpVM.P11SerNum != null && globalMain906X.globalOtpVM.P11SerNum.Length < 16)
            {
                Console.WriteLine("Port 11 SerNum Length incorrect, please input 8 bytes as data length");
                return;
            }
            // Port 10 identity block. Header byte 0 starts at 0xFF, and each present field clears
            // its own bit: bit 0 for the MAC, bit 1 for the SMID and bit 2 for the serial number.
            // All three present give 0xF8.
            byte[] p10_otp_header_byte = Enumerable.Repeat((byte)0xFF, 4).ToArray();
            byte[] p10_otp_data_byte = Enumerable.Repeat((byte)0xFF, 15).ToArray();
            if (globalMain906X.globalOtpVM.P10MacID != "" && globalMain906X.globalOtpVM.P10MacID != null)
            {
                p10_otp_header_byte[0] = (byte)(p10_otp_header_byte[0] & 0xfe);
                // The six MAC bytes are split across the block. For "001122334455", header bytes 1
                // to 3 become 00 11 22 and data bytes 0 to 2 become 33 44 55.
                byte[] inputData_p10 = string_to_byte(globalMain906X.globalOtpVM.P10MacID, 6);
                for (int i = 0; i < 3; i++)
                {
                    p10_otp_header_byte[1 + i] = inputData_p10[i];//port id enable
                }

                for (int i = 0; i < 3; i++)
                {
                    p10_otp_data_byte[0 + i] = inputData_p10[i + 3];
                }
            }

            if (globalMain906X.globalOtpVM.P10SMID != "" && globalMain906X.globalOtpVM.P10SMID != null)
            {
                // The SMID fills data bytes 3 to 6.
                byte[] inputData_p10 = string_to_byte(globalMain906X.globalOtpVM.P10SMID, 4);
                p10_otp_header_byte[0] = (byte)(p10_otp_header_byte[0] & 0xfd);//smid enable
                for (int i = 0; i < 4; i++)
                {
                    p10_otp_data_byte[3 + i] = inputData_p10[i];
                }
            }
            if (globalMain906X.globalOtpVM.P10SerNum != "" && globalMain906X.globalOtpVM.P10SerNum != null)
            {
                // The serial number fills data bytes 7 to 14, the end of the 15-byte data area.
                byte[] inputData_p10 = string_to_byte(globalMain906X.globalOtpVM.P10SerNum, 8);
                p10_otp_header_byte[0] = (byte)(p10_otp_header_byte[0] & 0xfb);//serial number enable
                for (int i = 0; i < 8; i++)
                {
                    p10_otp_data_byte[7 + i] = inputData_p10[i];
                }
            }

            // The port 10 header goes to OTP offsets 384 to 387 and its data to 388 to 402. Fields
            // left unset stay 0xFF.
            for (int i = 0; i < 4; i++)
            {
                global_reg_data[384 + i] = p10_otp_header_byte[i];
            }
            for (int i = 0; i < 15; i++)
            {
                global_reg_data[388 + i] = p10_otp_data_byte[i];//except header
            }



            // Port 11 uses the same bit layout and byte positions within its own header and data
            // arrays as port 10.
            byte[] p11_otp_header_byte = Enumerable.Repeat((byte)0xFF, 4).ToArray();
            byte[] p11_otp_data_byte = Enumerable.Repeat((byte)0xFF, 15).ToArray();
            if (globalMain906X.globalOtpVM.P11MacID != "" && globalMain906X.globalOtpVM.P11MacID != null)
            {
                p11_otp_header_byte[0] = (byte)(p11_otp_header_byte[0] & 0xfe);
                byte[] inputData_p11 = string_to_byte(globalMain906X.globalOtpVM.P11MacID, 6);
                for (int i = 0; i < 3; i++)
                {
                    p11_otp_header_byte[1 + i] = inputData_p11[i];//port id
                }

                for (int i = 0; i < 3; i++)
                {
                    p11_otp_data_byte[0 + i] = inputData_p11[i + 3];
                }
            }

            if (globalMain906X.globalOtpVM.P11SMID != "" && globalMain906X.globalOtpVM.P11SMID != null)
            {
                byte[] inputData_p11 = string_to_byte(globalMain906X.globalOtpVM.P11SMID, 4);
                p11_otp_header_byte[0] = (byte)(p11_otp_header_byte[0] & 0xfd);
                for (int i = 0; i < 4; i++)
                {
                    p11_otp_data_byte[3 + i] = inputData_p11[i];
                }
            }
            if (globalMain906X.globalOtpVM.P11SerNum != "" && globalMain906X.globalOtpVM.P11SerNum != null)
            {
                byte[] inputData_p11 = string_to_byte(globalMain906X.globalOtpVM.P11SerNum, 8);
                p11_otp_header_byte[0] = (byte)(p11_otp_header_byte[0] & 0xfb);
                for (int i = 0; i < 8; i++)
                {
                    p11_otp_data_byte[7 + i] = inputData_p11[i];
                }
            }

            // Port 11 block, as port 10's: 4 header bytes at 405 and 15 data bytes from 409 to 423.
            for (int i = 0; i < 4; i++)
            {
                global_reg_data[405 + i] = p11_otp_header_byte[i];
            }
            for (int i = 0; i < 15; i++)
            {
                global_reg_data[409 + i] = p11_otp_data_byte[i];//except header
            }

            // Stacking byte at OTP offset 196. A "Slave" role clears bit 6, enabling S0 clears
            // bits 7 and 2, and enabling S1 clears bits 7 and 3. A slave with both enabled gives
            // 0xFF, then 0xBF, then 0x3B, then 0x33. The string comparisons are exact and
            // case-sensitive.
            byte[] Otp_stacking = Enumerable.Repeat((byte)0xFF, 1).ToArray();
            Otp_stacking[0] = 0xFF;
            if (globalMain906X.globalOtpVM.OtpStackingRole == "Slave")
                Otp_stacking[0] = (byte)(Otp_stacking[0] & 0xBF);
            if (globalMain906X.globalOtpVM.OtpS0Enable == "Enabled")
                Otp_stacking[0] = (byte)(Otp_stacking[0] & 0x7B);
            if (globalMain906X.globalOtpVM.OtpS1Enable == "Enabled")
                Otp_stacking[0] = (byte)(Otp_stacking[0] & 0x77);

            global_reg_data[196] = Otp_stacking[0];

            //Authentication protect
            byte Secure_Auth = 0xff;

            bool isEncrypt = false;
            UInt32 aes = 0, rsa = 0, hash = 0;
            string aes_path = "", rsa_path = "";

            // Key settings are chosen by the unit being built.
            switch (WhichStackUnit)
            {
                case 0:
                    isEncrypt = ToolConfig.IsEncrypt;
                    aes = ToolConfig.Aes;
                    rsa = ToolConfig.Rsa;
                    hash = ToolConfig.Hash;
                    aes_path = ToolConfig.Aes_path;
                    rsa_path = ToolConfig.Rsa_path;
                    break;
                case 1:
                    isEncrypt = ToolConfig.IsEncrypt_S1;
                    aes = ToolConfig.Aes_S1;
                    rsa = ToolConfig.Rsa_S1;
                    hash = ToolConfig.Hash_S1;
                    aes_path = ToolConfig.Aes_path_S1;
                    rsa_path = ToolConfig.Rsa_path_S1;
                    break;
                case 2:
                    isEncrypt = ToolConfig.IsEncrypt_S2;
                    aes = ToolConfig.Aes_S2;
                    rsa = ToolConfig.Rsa_S2;
                    hash = ToolConfig.Hash_S2;
                    aes_path = ToolConfig.Aes_path_S2;
                    rsa_path = ToolConfig.Rsa_path_S2;
                    break;
                case 3:
                    isEncrypt = ToolConfig.IsEncrypt_S3;
                    aes = ToolConfig.Aes_S3;
                    rsa = ToolConfig.Rsa_S3;
                    hash = ToolConfig.Hash_S3;
                    aes_path = ToolConfig.Aes_path_S3;
                    rsa_path = ToolConfig.Rsa_path_S3;
                    break;
            }

            // Without encryption the low bits stay 11, giving action 3. With encryption, aes 0xFF
            // gives action 0, 0x10 gives action 1 and 0x20 gives action 2; any other aes value
            // leaves action 3.
            if (isEncrypt == false)
            {
                Secure_Auth = (byte)(Secure_Auth & 0xff);
            }
            else
            {
                if (aes == 0xff) Secure_Auth = (byte)(Secure_Auth & 0xfc);
                else if (aes == 0x10) Secure_Auth = (byte)(Secure_Auth & 0xfd);
                else if (aes == 0x20) Secure_Auth = (byte)(Secure_Auth & 0xfe);
            }

            // An rsa value of 0 clears bit 2, so rsa_sel becomes 0 and the RSA2048 file is
            // required. Any other value keeps bit 2, so rsa_sel becomes 4 and the RSA3072 file is
            // required.
            if (rsa == 0x00) Secure_Auth = (byte)(Secure_Auth & 0xfb);//check RSA enable

            // Hash 1 clears bit 7 and hash 2 clears bit 6. Hash 3 or any other value leaves both
            // set.
            if (hash == 0x01) Secure_Auth = (byte)(Secure_Auth & 0x7f);
            else if (hash == 0x02) Secure_Auth = (byte)(Secure_Auth & 0xbf);
            else if (hash == 0x03) Secure_Auth = (byte)(Secure_Auth & 0xff);
            
            global_reg_data[192] = Secure_Auth;

            // For example, encryption with aes 0x20, rsa 0 and hash 2 gives 0xFF, then 0xFE, then
            // 0xFA, then 0xBA. That is action 2 with rsa_sel 0, so the AES256 key and the RSA2048
            // key are both needed.
            byte secure_auth = Secure_Auth;
            byte action = (byte)(secure_auth & 0x3);
            byte rsa_sel = (byte)(secure_auth & 0x4);
            // Actions 1 and 2 require the key path to contain the matching AES file name. Actions
            // 0 and 3 require the AES path to be empty or null, and any AES path there stops the
            // build.
            if (action == 0x1)
            {
                if (!aes_path.Contains("AES128_OEM_KEY.bin"))
                {
                    Console.WriteLine("Please choose correct file 'AES128_OEM_KEY.bin', which generated by Key Gen page.");
                    return;
                }
            }
            else if (action == 0x2)
            {
                if (!aes_path.Contains("AES256_OEM_KEY.bin"))
                {
                    Console.WriteLine("Please choose correct file 'AES256_OEM_KEY.bin', which generated by Key Gen page.");
                    return;
                }
            }
            else
            {
                if (aes_path != null && aes_path != "")
                {
                    Console.WriteLine("Secure Mode is Disable or RSA only. No need AES key.");
                    return;
                }
            }

            // Only actions 1 and 2 read an AES key. The file must be exactly 16 or 32 bytes long;
            // it then goes to OTP offset 1024 onward, and offset 198 is set to 0xF8.
            if (action != 0x3 && action != 0x0)
            {
                byte[] AESDATA = File.ReadAllBytes(aes_path);
                if (AESDATA.Length != 16 && AESDATA.Length != 32)
                {
                    Console.WriteLine("Error AES key length");
                    return;
                }

                global_reg_data[198] = 0xf8;
                for (int i = 0; i < AESDATA.Length; i++)
                {
                    global_reg_data[1024 + i] = AESDATA[i];
                }
            }

            // Actions 0, 1 and 2 require the RSA path to contain the file name that matches
            // rsa_sel. Action 3 requires an empty or null RSA path instead.
            if (action != 0x3 && rsa_sel == 0x4) //check RSA3072 correct?
            {
                if (!rsa_path.Contains("OTP_SecureBoot_RSA3072_KEY.bin"))
                {
                    Console.WriteLine("Please choose correct file 'OTP_SecureBoot_RSA3072_KEY.bin', which generated by Key Gen page.");
                    return;
                }
            }
            else if (action != 0x3 && rsa_sel != 0x4) //check RSA2048 correct?
            {
                if (!rsa_path.Contains("OTP_SecureBoot_RSA2048_KEY.bin"))
                {
                    Console.WriteLine("Please choose correct file 'OTP_SecureBoot_RSA2048_KEY.bin', which generated by Key Gen page.");
                    return;
                }
            }

            if (rsa_path != null && rsa_path != "" && action == 0x3)
            {
                Console.WriteLine("Secure Boot Mode is Disable. No need RSA key.");
                return;
            }

            // The RSA key is read in modes 0, 1 and 2, which all pass the name check above.
            if (action == 0x0 || action == 0x1 || action == 0x2)
            {
                // The RSA file must be 264 or 392 bytes. It is padded with 0xFF to 392 bytes; the
                // first 8 bytes go to OTP offsets 376 to 383 and the next 384 bytes to offsets
                // 2304 to 2687. A 264-byte key therefore fills 2304 to 2559, and 2560 to 2687 stay
                // 0xFF.
                byte[] RSADATA = File.ReadAllBytes(rsa_path);
                if (RSADATA.Length != 0x108 && RSADATA.Length != 0x188)//264 or 392
                {
                    Console.WriteLine("Error RSA key length");
                    return;
                }
                byte[] RSABUF = Enumerable.Repeat((byte)0xFF, 0x188).ToArray();
                for (int i = 0; i < RSADATA.Length; i++)
                {
                    RSABUF[i] = RSADATA[i];
                }

                for (int i = 0; i < 8; i++)
                {
                    global_reg_data[376 + i] = RSABUF[i];
                }
                for (int i = 0; i < 0x180; i++)
                {
                    global_reg_data[2304 + i] = RSABUF[i + 8]; //0x900~0xA7F (max)
                }
            }

            // Turning off the dual check writes 0xFB at OTP offset 197; otherwise that byte stays
            // 0xFF.
            if (globalMain906X.globalOtpVM.DisDualChk)
            {
                global_reg_data[197] = 0xfb;
            }

            // OpenOrCreate does not truncate, so a longer file from an earlier run keeps its bytes
            // beyond 0x60000. Each unit writes its own file, named as its configuration is: unit 0
            // OTP_Boot_Image.bin, unit n OTP_Boot_Image_Sn.bin.
            string imageName = WhichStackUnit == 0 ? "OTP_Boot_Image.bin" : "OTP_Boot_Image_S" + WhichStackUnit + ".bin";
            // First pass: the first 0x60000 bytes are set to 0xFF so every area not written later
            // reads as erased.
            FileStream fm3 = new FileStream(imageName, FileMode.OpenOrCreate);
            fm3.Seek(0, SeekOrigin.Begin);
            for (int i = 0; i < 0x60000; i++)
                fm3.WriteByte(0xff);
            fm3.Close();
            // Second pass: the firmware is copied from offset 0. A firmware image longer than
            // 0x40000 bytes would have its tail overwritten by the fixed tables and header written
            // next.
            byte[] fw = File.ReadAllBytes(ToolConfig.FirmwarePath);
            FileStream fm3_1 = new FileStream(imageName, FileMode.OpenOrCreate);
            fm3_1.Seek(0, SeekOrigin.Begin);
            for (int i = 0; i < fw.Length; i++)
                fm3_1.WriteByte(fw[i]);

            fm3_1.Seek(0x40000, SeekOrigin.Begin);
            for (int i = 0; i < 16; i++)
                fm3_1.WriteByte(flash_speed_channel[i]);

            fm3_1.Seek(0x40010, SeekOrigin.Begin);
            for (int i = 0; i < 16; i++)
                fm3_1.WriteByte(flash_cal_pattern[i]);
            
            // The 32-byte header is written straight after the calibration pattern, at 0x40020 to
            // 0x4003F. Bytes 8 to 31 stay 0xFF, and 0x40040 to 0x4005F keep the fill from the
            // first pass.
            byte[] Stack_Data = Enumerable.Repeat((byte)0xff, 32).ToArray();
            Stack_Data[0] = 0x99;
            Stack_Data[1] = 0x88;

            // Byte 3 becomes 0xFB when ToolConfig.Cfglen is set and otherwise stays 0xFF.
            if (ToolConfig.Cfglen)
                Stack_Data[3] = 0xFB;

            // Firmware length in 16-byte units, rounded up and stored little-endian in bytes 4 and
            // 5. A firmware of 0x12345 bytes gives 0x1235, so byte 4 is 0x35 and byte 5 is 0x12.
            // Only the low 16 bits are stored.
            UInt32 len = (uint)((fw.Length + 15) >> 4);

            Stack_Data[4] = (byte)(len & 0xFF);
            Stack_Data[5] = (byte)((len & 0xFF00) >> 8);
            Stack_Data[2] = (byte)(Stack_Data[2] & 0xff); // default normal boot

            // The OTP data length is stored in 16-byte units, rounded up, little-endian in bytes 6
            // and 7, in the same way as the firmware length.
            Stack_Data[6] = (byte)(((ToolConfig.QUARIREN_OTP_data_Len + 15) >> 4) & 0xFF);
            Stack_Data[7] = (byte)((((ToolConfig.QUARIREN_OTP_data_Len + 15) >> 4) & 0xFF00) >> 8);

            // Byte 2 starts as 0xFF. A positive OTP length clears bit 1, and the next line always
            // clears bits 4 and 5, so byte 2 ends as 0xCD with OTP data and 0xCF without.
            if (ToolConfig.QUARIREN_OTP_data_Len > 0)//OTP HW
                Stack_Data[2] = (byte)(Stack_Data[2] & 0xfd); //enable otp function
            Stack_Data[2] = (byte)(Stack_Data[2] & 0xcf); //diable otp function

            for (int i = 0; i < 32; i++)
            {
                fm3_1.WriteByte(Stack_Data[i]);
            }

            // The OTP buffer is written from 0x40060, and its checksum byte follows immediately
            // after the last data byte.
            fm3_1.Seek(0x40060, SeekOrigin.Begin);
            for (int i = 0; i < ToolConfig.QUARIREN_OTP_data_Len; i++)
                fm3_1.WriteByte(global_reg_data[i]);

            // The checksum is the XOR of every OTP data byte. Starting from bytes 0 and 1 requires
            // QUARIREN_OTP_data_Len to be at least 2.
            byte csum = (byte)(global_reg_data[0] ^ global_reg_data[1]);
            for (int i = 2; i < ToolConfig.QUARIREN_OTP_data_Len; i++)
                csum ^= global_reg_data[i];

            fm3_1.WriteByte(csum);

            fm3_1.Close();
            Console.WriteLine("Generate OTP Programming Image success!");
        }
        /// <summary>
        /// Turns the serdes command script for port 10 or 11 into entries on the lists passed in;
        /// those parameters hide the same-named fields. For a stacking port, the stacking USXGMII
        /// script is used whatever the interface is. Otherwise the script follows selectedIf, and
        /// any other port number adds nothing.
        /// </summary>
        public void AddXgmiiParams(int port, string selectedIf, LinkedList<dphy_serdis_struct> gPRIVEVIODphyLstHdr, LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLstHdr,
            List<struct_final_reg> sgMacRegList, int whichstkunit)
        {
            List<String> XgmiiParams = new List<string>();

            if (port == 10)
            {
                if (JudgeifP10isStk(whichstkunit))
                {
                    // Line breaks and spaces are removed before splitting on ';', so the trailing
                    // piece after the last ';' is an empty string, which the loop below skips.
                    XgmiiParams = DataType.P10_stk_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();

                }
                else
                {
                    // The PCIe-disable script is picked first for any interface other than
                    // PCIE_5G, but SGMII, HISGMII and USXGMII replace it. It therefore survives
                    // only for other interface names. PCIE_5G itself leaves the list empty.
                    if (selectedIf != "PCIE_5G")
                    {
                        XgmiiParams = DataType.PCIE_Disable_P10.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    if (selectedIf == "SGMII")
                    {
                        XgmiiParams = DataType.P10_SGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "HISGMII")
                    {
                        XgmiiParams = DataType.P10_HISGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "USXGMII")
                    {
                        XgmiiParams = DataType.P10_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                }
            }
            else if (port == 11)
            {
                if (JudgeifP11isStk(whichstkunit))
                {
                    XgmiiParams = DataType.P11_stk_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();

                }
                else
                {
                    if (selectedIf != "PCIE_5G")
                    {
                        XgmiiParams = DataType.PCIE_Disable_P11.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    if (selectedIf == "SGMII")
                    {
                        XgmiiParams = DataType.P11_SGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "HISGMII")
                    {
                        XgmiiParams = DataType.P11_HISGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                    else if (selectedIf == "USXGMII")
                    {
                        XgmiiParams = DataType.P11_USXGMII_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();
                    }
                }
            }

            foreach (String XgmiiParam in XgmiiParams)
            {
                if (XgmiiParam != "")
                {

                    // Each entry has the form
                    // norvolio906x_setSerdesRegBitsRange(port,page,reg,start,end,value); the wrapper is
                    // stripped so the six fields split on commas.
                    string cleanString = XgmiiParam.Trim().Replace("norvolio906x_setSerdesRegBitsRange(", "").Replace(")", "");
                    List<String> cleanStringSplit = new List<string>();
                    cleanStringSplit = cleanString.Split(',').ToList();


                    serdis_command_raw serdisEntry = new serdis_command_raw();
                    // Port, page, start bit and end bit are decimal; register and value are hex. A
                    // command with fewer than six fields throws ArgumentOutOfRangeException and
                    // ends the whole call.
                    serdisEntry.port = Convert.ToUInt32(cleanStringSplit[0]);
                    serdisEntry.page = Convert.ToUInt32(cleanStringSplit[1]);
                    serdisEntry.reg = Convert.ToUInt32(cleanStringSplit[2], 16);
                    serdisEntry.startBit = Convert.ToUInt32(cleanStringSplit[3]);
                    serdisEntry.endBit = Convert.ToUInt32(cleanStringSplit[4]);
                    serdisEntry.value = Convert.ToUInt32(cleanStringSplit[5], 16);

                    // Port codes 8, 9, 1010 and 1111 go to the PCS list with mask bits 1, 2, 4 and
                    // 8. Every other code goes to the direct PHY list, where 88, 99, 10 and 11 map
                    // to the same four bits.
                    if (serdisEntry.port == 8 || serdisEntry.port == 9 || serdisEntry.port == 1010 || serdisEntry.port == 1111)
                    {
                        if (gPRIVEVIOPcsLstHdr.Count != 0)
                        {
                            var gPRIVEVIOPcsNodeNow = gPRIVEVIOPcsLstHdr.First;
                            bool isExistNow = false;
                            while (gPRIVEVIOPcsNodeNow != null)
                            {
                                // A matching entry (same page, same register, same shifted value)
                                // gains this port's bit instead of a new entry being added. If
                                // ports 1010 and 1111 both write value 3 at bit 4 of the same
                                // register, one entry remains with mask 0x0C and data bytes 0x00
                                // and 0x30.
                                if (checkIsExistingPcs(serdisEntry, gPRIVEVIOPcsNodeNow))
                                {
                                    if (serdisEntry.port == 1010) gPRIVEVIOPcsNodeNow.Value.portMask |= 0x4;//P10
                                    else if (serdisEntry.port == 1111) gPRIVEVIOPcsNodeNow.Value.portMask |= 0x8;//P11
                                    else if (serdisEntry.port == 8) gPRIVEVIOPcsNodeNow.Value.portMask |= 0x1;//hyper
                                    else if (serdisEntry.port == 9) gPRIVEVIOPcsNodeNow.Value.portMask |= 0x2;
                                    isExistNow = true;
                                    break;
                                }

                                gPRIVEVIOPcsNodeNow = gPRIVEVIOPcsNodeNow.Next;

                            }
                            if (!isExistNow)
                            {
                                pcs_serdis_struct pcsDtaNew = new pcs_serdis_struct();
                                if (serdisEntry.port == 1010) pcsDtaNew.portMask = Convert.ToByte(4);
                                else if (serdisEntry.port == 1111) pcsDtaNew.portMask = Convert.ToByte(8);
                                else if (serdisEntry.port == 8) pcsDtaNew.portMask = Convert.ToByte(1);
                                else if (serdisEntry.port == 9) pcsDtaNew.portMask = Convert.ToByte(2);
                                // Convert.ToByte throws OverflowException for a register or page
                                // above 0xFF, since PCS entries hold only one byte of each.
                                pcsDtaNew.regAddr = Convert.ToByte(serdisEntry.reg);
                                pcsDtaNew.regPage = Convert.ToByte(serdisEntry.page);
                                // The value is shifted to its start bit and split into high and
                                // low bytes; the end bit plays no part in packing. Value 5 at bit
                                // 12 becomes 0x5000, giving 0x50 and 0x00. Bits shifted above bit
                                // 15 are dropped.
                                pcsDtaNew.regData0 = (byte)((serdisEntry.value << (int)serdisEntry.startBit & 0xff00) >> 8);
                                pcsDtaNew.regData1 = (byte)(serdisEntry.value << (int)serdisEntry.startBit & 0x00ff);
                                gPRIVEVIOPcsLstHdr.AddLast(pcsDtaNew);

                            }
                        }
                        else
                        {
                            // The first PCS entry is built the same way as an unmatched one, since
                            // there is nothing to merge with yet.
                            pcs_serdis_struct pcsDtaNew = new pcs_serdis_struct();
                            if (serdisEntry.port == 1010) pcsDtaNew.portMask = Convert.ToByte(4);
                            else if (serdisEntry.port == 1111) pcsDtaNew.portMask = Convert.ToByte(8);
                            else if (serdisEntry.port == 8) pcsDtaNew.portMask = Convert.ToByte(1);
                            else if (serdisEntry.port == 9) pcsDtaNew.portMask = Convert.ToByte(2);
                            pcsDtaNew.regAddr = Convert.ToByte(serdisEntry.reg);
                            pcsDtaNew.regPage = Convert.ToByte(serdisEntry.page);
                            pcsDtaNew.regData0 = (byte)((serdisEntry.value << (int)serdisEntry.startBit & 0xff00) >> 8);
                            pcsDtaNew.regData1 = (byte)(serdisEntry.value << (int)serdisEntry.startBit & 0x00ff);
                            gPRIVEVIOPcsLstHdr.AddLast(pcsDtaNew);


                        }

                    }
                    else
                    {
                        if (gPRIVEVIODphyLstHdr.Count != 0)
                        {
                            var gPRIVEVIODphyNodeNow = gPRIVEVIODphyLstHdr.First;
                            bool isExistNow = false;
                            while (gPRIVEVIODphyNodeNow != null)
                            {
                                if (checkIsExistingDphy(serdisEntry, gPRIVEVIODphyNodeNow))
                                {
                                    // Direct PHY merges OR in the same four bits. A port code
                                    // outside the four known ones matches without adding any bit.
                                    if (serdisEntry.port == 88)
                                        gPRIVEVIODphyNodeNow.Value.portMask |= 1;
                                    else if (serdisEntry.port == 99)
                                        gPRIVEVIODphyNodeNow.Value.portMask |= 2;
                                    else if (serdisEntry.port == 10)
                                        gPRIVEVIODphyNodeNow.Value.portMask |= 4;
                                    else if (serdisEntry.port == 11)
                                        gPRIVEVIODphyNodeNow.Value.portMask |= 8;
                                    isExistNow = true;
                                    break;
                                }

                                gPRIVEVIODphyNodeNow = gPRIVEVIODphyNodeNow.Next;

                            }
                            if (!isExistNow)
                            {
                                // A direct PHY port code outside the four known ones leaves the
                                // new entry's mask at 0.
                                dphy_serdis_struct dphyDtaNew = new dphy_serdis_struct();
                                if (serdisEntry.port == 88)
                                    dphyDtaNew.portMask = Convert.ToByte(1);
                                else if (serdisEntry.port == 99)
                                    dphyDtaNew.portMask = Convert.ToByte(2);
                                else if (serdisEntry.port == 10)
                                    dphyDtaNew.portMask = Convert.ToByte(4);
                                else if (serdisEntry.port == 11)
                                    dphyDtaNew.portMask = Convert.ToByte(8);
                                // The 16-bit register is split high byte first, so 0x1A2B is
                                // stored as 0x1A and 0x2B.
                                dphyDtaNew.regAddr0 = (byte)(serdisEntry.reg >> 8);
                                dphyDtaNew.regAddr1 = (byte)(serdisEntry.reg & 0x00ff);
                                dphyDtaNew.regData0 = (byte)((serdisEntry.value << (int)serdisEntry.startBit & 0xff00) >> 8);
                                dphyDtaNew.regData1 = (byte)(serdisEntry.value << (int)serdisEntry.startBit & 0x00ff);
                                gPRIVEVIODphyLstHdr.AddLast(dphyDtaNew);

                            }
                        }
                        else
                        {

                            dphy_serdis_struct dphyDtaNew = new dphy_serdis_struct();
                            // When the direct PHY list is still empty, the same mapping is used
                            // as when it already has entries.
                            if (serdisEntry.port == 88)
                                dphyDtaNew.portMask = Convert.ToByte(1);
                            else if (serdisEntry.port == 99)
                                dphyDtaNew.portMask = Convert.ToByte(2);
                            else if (serdisEntry.port == 10)
                                dphyDtaNew.portMask = Convert.ToByte(4);
                            else if (serdisEntry.port == 11)
                                dphyDtaNew.portMask = Convert.ToByte(8);
                            dphyDtaNew.regAddr0 = (byte)(serdisEntry.reg >> 8);
                            dphyDtaNew.regAddr1 = (byte)(serdisEntry.reg & 0x00ff);
                            dphyDtaNew.regData0 = (byte)((serdisEntry.value << (int)serdisEntry.startBit & 0xff00) >> 8);
                            dphyDtaNew.regData1 = (byte)(serdisEntry.value << (int)serdisEntry.startBit & 0x00ff);
                            gPRIVEVIODphyLstHdr.AddLast(dphyDtaNew);

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Appends every command in the final USXGMII script to the given direct PHY list with the
        /// caller's port mask. The port field of each command is parsed but ignored, and no merging
        /// with existing entries is done, so calling it twice adds every entry twice.
        /// </summary>
        private void AddUsxgLastParams(byte portMask, LinkedList<dphy_serdis_struct> gPRIVEVIODphyLstHdr)
        {
            List<String> XgmiiParams = new List<string>();

            // The same cleanup and split as in AddXgmiiParams, with empty pieces skipped below.
            XgmiiParams = DataType.USXGMII_Last_Serdes_Param.Replace("\r\n", "").Replace(" ", "").Split(';').ToList();

            foreach (String XgmiiParam in XgmiiParams)
            {
                if (XgmiiParam != "")
                {

                    string cleanString = XgmiiParam.Trim().Replace("norvolio906x_setSerdesRegBitsRange(", "").Replace(")", "");
                    List<String> cleanStringSplit = new List<string>();
                    cleanStringSplit = cleanString.Split(',').ToList();


                    serdis_command_raw serdisEntry = new serdis_command_raw();
                    serdisEntry.port = Convert.ToUInt32(cleanStringSplit[0]);
                    serdisEntry.page = Convert.ToUInt32(cleanStringSplit[1]);
                    serdisEntry.reg = Convert.ToUInt32(cleanStringSplit[2], 16);
                    serdisEntry.startBit = Convert.ToUInt32(cleanStringSplit[3]);
                    serdisEntry.endBit = Convert.ToUInt32(cleanStringSplit[4]);
                    serdisEntry.value = Convert.ToUInt32(cleanStringSplit[5], 16);

                    dphy_serdis_struct dphyDtaNew = new dphy_serdis_struct();
                    dphyDtaNew.portMask = portMask;
                    // Address and data are packed exactly as in AddXgmiiParams: the address split
                    // high byte then low byte, and the value shifted to its start bit then split
                    // the same way.
                    dphyDtaNew.regAddr0 = (byte)(serdisEntry.reg >> 8);
                    dphyDtaNew.regAddr1 = (byte)(serdisEntry.reg & 0x00ff);
                    dphyDtaNew.regData0 = (byte)((serdisEntry.value << (int)serdisEntry.startBit & 0xff00) >> 8);
                    dphyDtaNew.regData1 = (byte)(serdisEntry.value << (int)serdisEntry.startBit & 0x00ff);
                    gPRIVEVIODphyLstHdr.AddLast(dphyDtaNew);


                }
            }
        }

        /// <summary>
        /// A PCS entry matches when the page and register are equal and the command's value,
        /// shifted to its start bit and cut to 16 bits, equals the stored two data bytes. A stored
        /// 0x00, 0x30 therefore matches value 3 at bit 4, and also value 0x30 at bit 0.
        /// </summary>
        private bool checkIsExistingPcs(serdis_command_raw serdisEntry, LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNodeNow)
        {

            if ((byte)serdisEntry.page != gPRIVEVIOPcsNodeNow.Value.regPage) return false;
            if ((UInt16)serdisEntry.reg != gPRIVEVIOPcsNodeNow.Value.regAddr) return false;

            UInt16 val = (UInt16)((UInt16)(gPRIVEVIOPcsNodeNow.Value.regData0 << 8) | gPRIVEVIOPcsNodeNow.Value.regData1);
            int mask = ~(-1 << ((int)serdisEntry.endBit - (int)serdisEntry.startBit + 1));
            int readedDataField = ((int)serdisEntry.value >> (int)serdisEntry.startBit) & mask;
            if ((UInt16)(serdisEntry.value << (int)serdisEntry.startBit) != val) return false;
            return true;
        }
        /// <summary>
        /// The same test as checkIsExistingPcs, but with no page and with the full 16-bit address
        /// rebuilt from regAddr0 and regAddr1.
        /// </summary>
        private bool checkIsExistingDphy(serdis_command_raw serdisEntry, LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNodeNow)
        {
            if ((UInt16)serdisEntry.reg != (UInt16)((gPRIVEVIODphyNodeNow.Value.regAddr0 << 8) | gPRIVEVIODphyNodeNow.Value.regAddr1)) return false;
            UInt16 val = (UInt16)((UInt16)(gPRIVEVIODphyNodeNow.Value.regData0 << 8) | gPRIVEVIODphyNodeNow.Value.regData1);
            int mask = ~(-1 << ((int)serdisEntry.endBit - (int)serdisEntry.startBit + 1));
            int readedDataField = ((int)serdisEntry.value >> (int)serdisEntry.startBit) & mask;
            if ((UInt16)(serdisEntry.value << (int)serdisEntry.startBit) != val) return false;
            return true;
        }

        /// <summary>
        /// Packs its six arguments into a new struct_final_reg in the same order they are given.
        /// </summary>
        private struct_final_reg forceWrittenReg(uint bitEn, uint regAddr, int regDomain, uint regDefVal, uint regCfgVal, bool valid)
        {
            struct_final_reg sgReg = new struct_final_reg();
            sgReg.bitEn = bitEn;
            sgReg.regAddr = regAddr;
            sgReg.regDomain = regDomain;
            sgReg.regDefVal = regDefVal;
            sgReg.regCfgVal = regCfgVal;
            sgReg.valid = valid;
            return sgReg;
        }
        /// <summary>
        /// Reads the S0 stacking flag for a unit at index 2×unit, so unit 3 reads flag 6. LoadJson
        /// sets these flags from the members' S0 links.
        /// </summary>
        private bool JudgeifP10isStk(int judge)
        {
            if (ToolConfig.StkPortEnbl[judge * 2] == true) return true;
            else return false;
        }
        /// <summary>
        /// Reads the S1 stacking flag at index 2×unit+1, so unit 3 reads flag 7.
        /// </summary>
        private bool JudgeifP11isStk(int judge)
        {
            if (ToolConfig.StkPortEnbl[judge * 2 + 1] == true) return true;
            else return false;
        }
        /// <summary>
        /// Parses length bytes from pairs of hex characters, so "A1B2" with length 2 gives 0xA1 and
        /// 0xB2. A string shorter than 2×length throws ArgumentOutOfRangeException, non-hex text
        /// throws FormatException, and characters beyond 2×length are ignored.
        /// </summary>
        static byte[] string_to_byte(string name, int length)//for stacking
        {
            byte[] output_arr = new byte[length];
            string split_buf = "";
            for (int i = 0; i < length; i++)
            {
                split_buf = name.Substring(2 * i, 2);
                output_arr[i] = Convert.ToByte(split_buf, 16);

            }
            return output_arr;
        }
        /// <summary>
        /// Makes the unit named by ToolConfig.SelectedSwitchUnit current by pointing
        /// globalMain906X, portMainList906X and ToolConfig.Savedchip at it. An out-of-range unit
        /// keeps the previous selection. It then stores the given view model, updates port
        /// availability for that chip, and performs one native register read.
        /// </summary>
        public void Refresh(TabSwitchVM tabSwitchVM)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    globalMain906X = globalMainS0;
                    portMainList906X = portMainListS0;
                    ToolConfig.Savedchip = ToolConfig.SavedS0Chip;
                    break;
                case 1:
                    globalMain906X = globalMainS1;
                    portMainList906X = portMainListS1;
                    ToolConfig.Savedchip = ToolConfig.SavedS1Chip;
                    break;
                case 2:
                    globalMain906X = globalMainS2;
                    portMainList906X = portMainListS2;
                    ToolConfig.Savedchip = ToolConfig.SavedS2Chip;
                    break;
                case 3:
                    globalMain906X = globalMainS3;
                    portMainList906X = portMainListS3;
                    ToolConfig.Savedchip = ToolConfig.SavedS3Chip;
                    break;
                default:
                    break;
            }

            this.tabSwitchVM = tabSwitchVM;
            // The view model and the enabled-port table are both updated from the chip just
            // chosen, so they stay in step with the selected unit.
            this.tabSwitchVM.UpdatePortAvailability(ToolConfig.Savedchip);
            ToolConfig.ModifyEnabledPorts(ToolConfig.Savedchip);

            // The first argument of the register read depends on the chip family: 5, 4, 3 or 2 for
            // the four groups. Chips in none of the groups skip the read. The value read is not
            // kept.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA)
            {
                UInt32 value = 0;
                privevio_tool_reg_read_906x(5, 0x4A180000, ref value);
            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV2)
            {
                UInt32 value = 0;
                privevio_tool_reg_read_906x(4, 0x4A180000, ref value);
            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2)
            {
                UInt32 value = 0;
                privevio_tool_reg_read_906x(3, 0x4A180000, ref value);
            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
            {
                UInt32 value = 0;
                privevio_tool_reg_read_906x(2, 0x4A180000, ref value);
            }
        }

        /// <summary>
        /// Valid only with exactly one master, unique MAC addresses and unit IDs, and every link
        /// that is not "OFF" or "N/A" answered by the target unit linking back to this one.
        /// </summary>
        public bool CheckManual()
        {
            // Zero masters, and also an empty member list, returns false, as does more than one
            // master.
            uint countTrue = 0;
            for (int i = 0; i < StackingConfig.entryStackingVMs.Count; i++)
            {
                if (StackingConfig.entryStackingVMs[i].Master == true)
                {
                    countTrue++;
                }
            }
            if (countTrue == 0)
            {
                return false;
            }
            else if (countTrue > 1)
            {
                return false;
            }
            else
            {
                // Each pair of members is compared once, and the first shared MAC address or unit
                // ID returns false.
                for (int i = 0; i < StackingConfig.entryStackingVMs.Count; i++)
                {
                    for (int j = i + 1; j < StackingConfig.entryStackingVMs.Count; j++)
                    {
                        if (StackingConfig.entryStackingVMs[i].Mac_addr == StackingConfig.entryStackingVMs[j].Mac_addr)
                        {
                            return false;
                        }
                        if (StackingConfig.entryStackingVMs[i].Uid == StackingConfig.entryStackingVMs[j].Uid)
                        {
                            return false;
                        }
                    }
                }
                for (int i = 0; i < StackingConfig.entryStackingVMs.Count; i++)
                {
                    // "OFF" and "N/A" both mean the stacking port is unused, as in the loader.
                    if (StackingConfig.entryStackingVMs[i].S0 != "OFF" && StackingConfig.entryStackingVMs[i].S0 != "N/A")
                    {
                        bool flag_exist = false;
                        // The member named by this link must be another member whose S0 or S1 link
                        // points back to this member's unit ID. With unit "1" S0 "2" and unit "2"
                        // S1 "1", the check passes. If unit "2" linked only to "3", it returns
                        // false.
                        for (int j = 0; j < StackingConfig.entryStackingVMs.Count; j++)
                        {
                            if (i != j)
                            {
                                if (StackingConfig.entryStackingVMs[j].Uid == StackingConfig.entryStackingVMs[i].S0)
                                {
                                    if (StackingConfig.entryStackingVMs[j].S0 == StackingConfig.entryStackingVMs[i].Uid || StackingConfig.entryStackingVMs[j].S1 == StackingConfig.entryStackingVMs[i].Uid)
                                    {
                                        flag_exist = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (flag_exist == false)
                        {
                            return false;
                        }
                    }
                    if (StackingConfig.entryStackingVMs[i].S1 != "OFF" && StackingConfig.entryStackingVMs[i].S1 != "N/A")
                    {
                        bool flag_exist = false;
                        // The same reciprocal test for the S1 link.
                        for (int j = 0; j < StackingConfig.entryStackingVMs.Count; j++)
                        {
                            if (i != j)
                            {
                                if (StackingConfig.entryStackingVMs[j].Uid == StackingConfig.entryStackingVMs[i].S1)
                                {
                                    if (StackingConfig.entryStackingVMs[j].S0 == StackingConfig.entryStackingVMs[i].Uid || StackingConfig.entryStackingVMs[j].S1 == StackingConfig.entryStackingVMs[i].Uid)
                                    {
                                        flag_exist = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (flag_exist == false)
                        {
                            return false;
                        }
                    }
                }
                // Reached only when there is exactly one master, no duplicate MAC address or unit
                // ID, and every active link is reciprocated.
                return true;
            }
        }
    }
}
