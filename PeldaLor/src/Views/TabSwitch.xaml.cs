/*
 * Declares native entry points into two SDK libraries, one for the 904X register interface and one
 * for the 906x family, and holds state for up to four switch units, S0 to S3, next to the controls
 * of the switch tab. The constructor builds the whole visual tree in code through
 * InitializeComponent and only then sets the given TabSwitchVM as DataContext. The bindings
 * created during construction have no source until that assignment, and then resolve through the
 * inherited DataContext. Every named control is made by AddButton or AddLabel, which add it to its
 * panel and register its name in this control's own name scope.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using PcapDotNet.Core;
using PcapDotNet.Core.Extensions;
using PcapDotNet.Packets;
using PcapDotNet.Packets.Ethernet;
using System.Data.SqlTypes;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.RegDefaultInfo;
using static PeldaLor.Utilities.RegDefaultInfo6620;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for TabSwitch.xaml
    /// </summary>
    public partial class TabSwitch : UserControl
    {

        /// <summary>
        /// Cdecl means the caller cleans the stack, which must match how the native library exports
        /// the function. The Int16 argument crosses as a 16-bit value.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_SET(Int16 g_RegIFVal);

        /// <summary>
        /// Passed by ref, the native side receives a pointer and writes the current interface value
        /// into the caller's variable.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_GET(ref Int16 g_RegIFVal);

        /// <summary>
        /// The read result comes back through regVal by reference, and the int return carries the
        /// call's status.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_I2C_READ(uint regAddr, ref uint regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO9040_REGIF_I2C_WRITE(uint regAddr, uint regVal);

        /// <summary>
        /// The 904X register enum crosses as its underlying integer. It must come from
        /// RegDefaultInfo, not RegDefaultInfo6620, because the two libraries use separate register
        /// maps.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_tool_reg_read(uint unit, RegDefaultInfo.privevio_reg_list_e reg, ref uint value);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_tool_reg_write(uint unit, RegDefaultInfo.privevio_reg_list_e reg, uint value);

        /// <summary>
        /// The 906x entry points below load from the second library, so they resolve independently
        /// of the 904X ones above.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_st_GateEnabled_set(uint port_id, uint gate_enabled);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_SET(Int16 g_RegIFVal);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGIF_GET(ref Int16 g_RegIFVal);

        /// <summary>
        /// EntryPoint binds this name to the 6620 library's privevio_tool_reg_read, so it can live
        /// beside the 904X import of the same native name. Here the register is a plain uint, not
        /// an enum.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_tool_reg_read", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_tool_reg_read_906x(uint unit, uint reg, ref uint value);

        /// <summary>
        /// This is the 6620 library's writer, aliased the same way as the reader so it does not
        /// clash with privevio_tool_reg_write. Passing a 904X register value here would address the
        /// other chip family's register map.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_tool_reg_write", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_tool_reg_write_906x(uint unit, uint reg, uint value);

        /// <summary>
        /// Field access takes a register and a field from the RegDefaultInfo6620 enums together, so
        /// both must belong to the 6620 map.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_tool_reg_field_read(uint unit, RegDefaultInfo6620.privevio_reg_list_e reg, RegDefaultInfo6620.privevio_regField_list_e field, ref uint value);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_tool_reg_field_write(uint unit, RegDefaultInfo6620.privevio_reg_list_e reg, RegDefaultInfo6620.privevio_regField_list_e field, uint value);

        /// <summary>
        /// The struct is passed by reference, so the native side gets a pointer to the caller's
        /// copy and the struct layout must match the native one.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _port_macForceLink_set(uint port, ref privevio_port_mac_ability_s pPortability);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_portPTP_100TX_set(uint port, byte ptp_100tx);

        /// <summary>
        /// Declared void, so this and the loaders and writers below give the caller no status to
        /// check.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void loadGlobalDefault(uint mode);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void loadPtpSram();

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void writeGlobalConfig(uint mode);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void writePtpSram();

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void writePTP2048SRAM();

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET(uint regAddr, uint regVal);

        /// <summary>
        /// Declared out, so the marshaler passes no input value and regVal holds whatever the
        /// native side writes.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET(uint regAddr, out uint regVal);

        /// <summary>
        /// Takes a byte flag per port, like the other ptp setters below, which use byte or ushort
        /// to match the native widths.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ptp_portTIME_SYNC_EN_set(uint port, byte time_sync_en);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ptp_SYS_PPS_EN_set(byte ppsidx, byte pps_en);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ptp_RMA_cpumask_set(ushort cpumask);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_RMA_act_set(byte ptp_rma_act);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_portRX_LATENCY_set(uint port, ushort rx_latency);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_lockClkTimerTarget_set(byte domainidx, ushort data);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_exchangeInfo_set(byte data);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ptp_portTX_LATENCY_set(uint port, ushort tx_latency);

        /// <summary>
        /// Takes a raw pointer and a length, so the caller must pin the array, for example in a
        /// fixed block, for the length of the call, and len must not exceed its element count.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static unsafe extern int norvolio906x_st_table_access_init(StTableGet_t* TableInfo, uint len);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static unsafe extern int norvolio906x_sgot_table_access_init(St_QBV_SGOT_TableGet_t* rcvStSgotList, uint len2);

        /// <summary>
        /// The whole struct is filled by the native side through the out parameter.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_dump_reg(uint target, out norvolio906x_stkSwitch_info_s pThisSwitch);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static unsafe extern int norvolio906x_table_data_access_init(St_Table_Data_Get_t* rcvTableDataList, uint tableDataLen);

        /// <summary>
        /// Returns its count only through the out parameter.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Read_Reg_Field_Num(out uint num);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RefreshFile();

        /// <summary>
        /// Takes the ports as a single uint mask, not as a port number.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_phy_link_seq_patch(uint portMask);

        /// <summary>
        /// Like the table initialisers, it needs an unsafe context and a pinned pointer from the
        /// caller.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static unsafe extern int privevio_phy_link_seq_patch_init(PHY_link_seq_patch* phy_link_ptr);


        public int PureFlashorPatch = 0;

        /// <summary>
        /// globalMain uses the GlobalMain type, while the four per-unit fields below use
        /// GlobalMain906x, one for each of the S0 to S3 units.
        /// </summary>
        public GlobalMain globalMain;
        public GlobalMain906x globalMainS0;
        public GlobalMain906x globalMainS1;
        public GlobalMain906x globalMainS2;
        public GlobalMain906x globalMainS3;

        /// <summary>
        /// This is the seven-port list used only in OBRODEX mode. The 906x lists below hold fifteen
        /// ports per unit.
        /// </summary>
        public List<PortMain> portMainList;
        /// <summary>
        /// Each list pairs with the globalMainS field of the same suffix and holds that unit's port
        /// models.
        /// </summary>
        public List<PortMain906x> portMainListS0;
        public List<PortMain906x> portMainListS1;
        public List<PortMain906x> portMainListS2;
        public List<PortMain906x> portMainListS3;

        /// <summary>
        /// A unit-independent 906x global and port list, kept apart from the four per-unit sets.
        /// </summary>
        public GlobalMain906x globalMain906X;
        public List<PortMain906x> portMainList906X;
        /// <summary>
        /// Set from the constructor argument and used as the DataContext for every binding in the
        /// tree.
        /// </summary>
        public PeldaLor.ViewModels.TabSwitchVM tabSwitchVM;

        /// <summary>
        /// Each Hdr list is paired with a Now node. A LinkedListNode belongs to exactly one list,
        /// so a Now node must come from its own Hdr list before it is used with it, or LinkedList
        /// throws InvalidOperationException.
        /// </summary>
        LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLstHdr;
        LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNodeNow;
        LinkedList<dphy_serdis_struct> gPRIVEVIODphyLstHdr;
        LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNodeNow;

        /// <summary>
        /// The same list-and-cursor pairs repeat for units 1, 2 and 3, one pcs and one dphy pair
        /// each.
        /// </summary>
        LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLst1Hdr;
        LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNode1Now;
        LinkedList<dphy_serdis_struct> gPRIVEVIODphyLst1Hdr;
        LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNode1Now;

        LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLst2Hdr;
        LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNode2Now;
        LinkedList<dphy_serdis_struct> gPRIVEVIODphyLst2Hdr;
        LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNode2Now;

        LinkedList<pcs_serdis_struct> gPRIVEVIOPcsLst3Hdr;
        LinkedListNode<pcs_serdis_struct> gPRIVEVIOPcsNode3Now;
        LinkedList<dphy_serdis_struct> gPRIVEVIODphyLst3Hdr;
        LinkedListNode<dphy_serdis_struct> gPRIVEVIODphyNode3Now;

        public BinaryUtil binaryUtil;

        /// <summary>
        /// Points back at this control. InitializeComponent assigns it, together with the Name of
        /// the same text.
        /// </summary>
        internal TabSwitch switchUserControl;
        /// <summary>
        /// Unit selector buttons, added to the top bar in S0 to S3 order.
        /// </summary>
        internal Button S0;
        internal Button S1;
        internal Button S2;
        internal Button S3;
        internal Button UpdateIfButton;
        /// <summary>
        /// Port buttons P0 to P14. Each one's IsEnabled binds to PortAvailability at its own index,
        /// so the view model list needs at least 15 entries for every button to resolve.
        /// </summary>
        internal Button P0;
        internal Button P1;
        internal Button P2;
        internal Button P3;
        internal Button P4;
        internal Button P5;
        internal Button P6;
        internal Button P7;
        internal Button P8;
        internal Button P9;
        internal Button P10;
        internal Button P11;
        internal Button P12;
        internal Button P13;
        internal Button P14;
        /// <summary>
        /// Title labels for the S0 row of the port grid, each holding the text IF under its port
        /// column.
        /// </summary>
        internal Label P0IfTitle;
        internal Label P1IfTitle;
        internal Label P2IfTitle;
        internal Label P3IfTitle;
        internal Label P4IfTitle;
        internal Label P5IfTitle;
        internal Label P6IfTitle;
        internal Label P7IfTitle;
        internal Label P8IfTitle;
        internal Label P9IfTitle;
        internal Label P10IfTitle;
        internal Label P11IfTitle;
        internal Label P12IfTitle;
        internal Label P13IfTitle;
        internal Label P14IfTitle;
        /// <summary>
        /// Title rows for S1, S2 and S3 follow the same pattern, each coming right before its value
        /// row in the grid.
        /// </summary>
        internal Label P0IfTitleS1;
        internal Label P1IfTitleS1;
        internal Label P2IfTitleS1;
        internal Label P3IfTitleS1;
        internal Label P4IfTitleS1;
        internal Label P5IfTitleS1;
        internal Label P6IfTitleS1;
        internal Label P7IfTitleS1;
        internal Label P8IfTitleS1;
        internal Label P9IfTitleS1;
        internal Label P10IfTitleS1;
        internal Label P11IfTitleS1;
        internal Label P12IfTitleS1;
        internal Label P13IfTitleS1;
        internal Label P14IfTitleS1;
        internal Label P0IfTitleS2;
        internal Label P1IfTitleS2;
        internal Label P2IfTitleS2;
        internal Label P3IfTitleS2;
        internal Label P4IfTitleS2;
        internal Label P5IfTitleS2;
        internal Label P6IfTitleS2;
        internal Label P7IfTitleS2;
        internal Label P8IfTitleS2;
        internal Label P9IfTitleS2;
        internal Label P10IfTitleS2;
        internal Label P11IfTitleS2;
        internal Label P12IfTitleS2;
        internal Label P13IfTitleS2;
        internal Label P14IfTitleS2;
        internal Label P0IfTitleS3;
        internal Label P1IfTitleS3;
        internal Label P2IfTitleS3;
        internal Label P3IfTitleS3;
        internal Label P4IfTitleS3;
        internal Label P5IfTitleS3;
        internal Label P6IfTitleS3;
        internal Label P7IfTitleS3;
        internal Label P8IfTitleS3;
        internal Label P9IfTitleS3;
        internal Label P10IfTitleS3;
        internal Label P11IfTitleS3;
        internal Label P12IfTitleS3;
        internal Label P13IfTitleS3;
        internal Label P14IfTitleS3;
        /// <summary>
        /// S0 value labels start empty and fill the row under the S0 title row. Index n sits in
        /// port column n.
        /// </summary>
        internal Label P0If;
        internal Label P1If;
        internal Label P2If;
        internal Label P3If;
        internal Label P4If;
        internal Label P5If;
        internal Label P6If;
        internal Label P7If;
        internal Label P8If;
        internal Label P9If;
        internal Label P10If;
        internal Label P11If;
        internal Label P12If;
        internal Label P13If;
        internal Label P14If;
        internal Label P0IfS1;
        internal Label P1IfS1;
        internal Label P2IfS1;
        internal Label P3IfS1;
        internal Label P4IfS1;
        internal Label P5IfS1;
        internal Label P6IfS1;
        internal Label P7IfS1;
        internal Label P8IfS1;
        internal Label P9IfS1;
        internal Label P10IfS1;
        internal Label P11IfS1;
        internal Label P12IfS1;
        internal Label P13IfS1;
        internal Label P14IfS1;
        internal Label P0IfS2;
        internal Label P1IfS2;
        internal Label P2IfS2;
        internal Label P3IfS2;
        internal Label P4IfS2;
        internal Label P5IfS2;
        internal Label P6IfS2;
        internal Label P7IfS2;
        internal Label P8IfS2;
        internal Label P9IfS2;
        internal Label P10IfS2;
        internal Label P11IfS2;
        internal Label P12IfS2;
        internal Label P13IfS2;
        internal Label P14IfS2;
        internal Label P0IfS3;
        internal Label P1IfS3;
        internal Label P2IfS3;
        internal Label P3IfS3;
        internal Label P4IfS3;
        internal Label P5IfS3;
        internal Label P6IfS3;
        internal Label P7IfS3;
        internal Label P8IfS3;
        internal Label P9IfS3;
        internal Label P10IfS3;
        internal Label P11IfS3;
        internal Label P12IfS3;
        internal Label P13IfS3;
        internal Label P14IfS3;
        /// <summary>
        /// These field names differ in form (UpdateIfButton_S2 against UpdateIfButtonS1), and the
        /// registered names copy them exactly, so FindName needs the exact string.
        /// </summary>
        internal Button UpdateIfButtonS3;
        internal Button UpdateIfButton_S2;
        internal Button UpdateIfButtonS1;
        /// <summary>
        /// Each Copy label shows ID at the top of its unit's info column, above the ID and Model
        /// labels.
        /// </summary>
        internal Label P0IfTitle_Copy;
        internal Label S0ID;
        internal Label P0IfTitle_Copy1;
        internal Label P0IfTitle_Copy2;
        internal Label P0IfTitle_Copy3;
        internal Label S1ID;
        internal Label S2ID;
        internal Label S3ID;
        internal Label S0Model;
        internal Label S1Model;
        internal Label S2Model;
        internal Label S3Model;
        /// <summary>
        /// OCPLabel and OCPCheckBox sit side by side at the end of the top bar.
        /// </summary>
        internal Label OCPLabel;
        internal CheckBox IsStkEnbl;
        internal CheckBox OCPCheckBox;
        /// <summary>
        /// Sits in the json bar with empty content. It is distinct from the register bar's label
        /// bound to ExecutingResult.
        /// </summary>
        internal Label ExecutingResult_Label;
        internal Button stkid;
        /// <summary>
        /// Holds portGrid and is docked third, under the top bar and the info grid.
        /// </summary>
        internal Grid imagegrid;
        internal Button ImportJson;
        internal Button ExportJson;
        internal Button GenerBinBtn906x;
        internal Button JsonToBin;
        /// <summary>
        /// Added last to the DockPanel, so LastChildFill sizes it to the space left below the
        /// docked bars.
        /// </summary>
        internal ContentControl SwitchContentControl;

        public TabSwitch(PeldaLor.ViewModels.TabSwitchVM vm)
        {
            // Runs first, so every control field is set before anything else in the constructor
            // uses it.
            InitializeComponent();
            tabSwitchVM = vm;
            // Assigned after the tree exists. Bindings such as PortAvailability and InputRegAddr
            // then resolve against this view model through the inherited DataContext.
            this.DataContext = tabSwitchVM;
        }

        /// <summary>
        /// The layout is built in code. The order of the Children.Add calls is the layout itself.
        /// portGrid is a 15-column UniformGrid that fills row by row, so each run of 15 adds forms
        /// one row, with ports 0 to 14 left to right. There are 8 rows in total: 15 port buttons,
        /// then an IF title row and a value row for each of S0, S1, S2 and S3. Inserting or
        /// dropping a single element shifts every later label one column and puts it under the
        /// wrong port. In the DockPanel the five top-docked panels stack in the order they are
        /// added. SwitchContentControl must stay the last child, because LastChildFill gives it the
        /// remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            switchUserControl = this;
            this.Name = "switchUserControl";
            // The controls below are registered in this name scope, so FindName finds them.
            NameScope.SetNameScope(this, new NameScope());

            var switchBar = new StackPanel { Orientation = Orientation.Horizontal };
            S0 = AddButton(switchBar, "S0", "S0");
            S1 = AddButton(switchBar, "S1", "S1");
            S2 = AddButton(switchBar, "S2", "S2");
            S3 = AddButton(switchBar, "S3", "S3");
            S0.Click += S0_Click;
            S1.Click += S1_Click;
            S2.Click += S2_Click;
            S3.Click += S3_Click;
            AddButton(switchBar, "GlobalMainBtn", "Global").Click += GlobalMainBtn_Click;
            IsStkEnbl = new CheckBox { Name = "IsStkEnbl", Content = "Stacking", Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Center };
            switchBar.Children.Add(IsStkEnbl);
            stkid = AddButton(switchBar, "stkid", "Stacking ID");
            stkid.Click += Stkid_Click;
            OCPLabel = AddLabel(switchBar, "OCPLabel", "OCP");
            OCPCheckBox = new CheckBox { Name = "OCPCheckBox", Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Center };
            switchBar.Children.Add(OCPCheckBox);

            var infoGrid = new UniformGrid { Columns = 4 };

            var s0Info = new StackPanel();
            P0IfTitle_Copy = AddLabel(s0Info, "P0IfTitle_Copy", "ID");
            S0ID = AddLabel(s0Info, "S0ID");
            S0Model = AddLabel(s0Info, "S0Model");
            UpdateIfButton = AddButton(s0Info, "UpdateIfButton", "Update Interface");
            UpdateIfButton.Click += UpdateIFsButton_Click;
            infoGrid.Children.Add(s0Info);

            var s1Info = new StackPanel();
            P0IfTitle_Copy1 = AddLabel(s1Info, "P0IfTitle_Copy1", "ID");
            S1ID = AddLabel(s1Info, "S1ID");
            S1Model = AddLabel(s1Info, "S1Model");
            UpdateIfButtonS1 = AddButton(s1Info, "UpdateIfButtonS1", "Update Interface");
            UpdateIfButtonS1.Click += UpdateIFsButtonS1_Click;
            infoGrid.Children.Add(s1Info);

            var s2Info = new StackPanel();
            P0IfTitle_Copy2 = AddLabel(s2Info, "P0IfTitle_Copy2", "ID");
            S2ID = AddLabel(s2Info, "S2ID");
            S2Model = AddLabel(s2Info, "S2Model");
            UpdateIfButton_S2 = AddButton(s2Info, "UpdateIfButton_S2", "Update Interface");
            UpdateIfButton_S2.Click += UpdateIFsButtonS2_Click;
            infoGrid.Children.Add(s2Info);

            var s3Info = new StackPanel();
            P0IfTitle_Copy3 = AddLabel(s3Info, "P0IfTitle_Copy3", "ID");
            S3ID = AddLabel(s3Info, "S3ID");
            S3Model = AddLabel(s3Info, "S3Model");
            UpdateIfButtonS3 = AddButton(s3Info, "UpdateIfButtonS3", "Update Interface");
            UpdateIfButtonS3.Click += UpdateIFsButtonS3_Click;
            infoGrid.Children.Add(s3Info);

            var portGrid = new UniformGrid { Columns = 15 };
            P0 = AddButton(portGrid, "P0", "P0");
            P1 = AddButton(portGrid, "P1", "P1");
            P2 = AddButton(portGrid, "P2", "P2");
            P3 = AddButton(portGrid, "P3", "P3");
            P4 = AddButton(portGrid, "P4", "P4");
            P5 = AddButton(portGrid, "P5", "P5");
            P6 = AddButton(portGrid, "P6", "P6");
            P7 = AddButton(portGrid, "P7", "P7");
            P8 = AddButton(portGrid, "P8", "P8");
            P9 = AddButton(portGrid, "P9", "P9");
            P10 = AddButton(portGrid, "P10", "P10");
            P11 = AddButton(portGrid, "P11", "P11");
            P12 = AddButton(portGrid, "P12", "P12");
            P13 = AddButton(portGrid, "P13", "P13");
            P14 = AddButton(portGrid, "P14", "P14");
            // A port button is enabled only for the ports the selected chip has.
            Button[] portButtons = { P0, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10, P11, P12, P13, P14 };
            for (int i = 0; i < portButtons.Length; i++)
            {
                portButtons[i].Click += PortBtn_Click;
                portButtons[i].SetBinding(IsEnabledProperty, new System.Windows.Data.Binding("PortAvailability[" + i + "]"));
            }

            P0IfTitle = AddLabel(portGrid, "P0IfTitle", "IF");
            P1IfTitle = AddLabel(portGrid, "P1IfTitle", "IF");
            P2IfTitle = AddLabel(portGrid, "P2IfTitle", "IF");
            P3IfTitle = AddLabel(portGrid, "P3IfTitle", "IF");
            P4IfTitle = AddLabel(portGrid, "P4IfTitle", "IF");
            P5IfTitle = AddLabel(portGrid, "P5IfTitle", "IF");
            P6IfTitle = AddLabel(portGrid, "P6IfTitle", "IF");
            P7IfTitle = AddLabel(portGrid, "P7IfTitle", "IF");
            P8IfTitle = AddLabel(portGrid, "P8IfTitle", "IF");
            P9IfTitle = AddLabel(portGrid, "P9IfTitle", "IF");
            P10IfTitle = AddLabel(portGrid, "P10IfTitle", "IF");
            P11IfTitle = AddLabel(portGrid, "P11IfTitle", "IF");
            P12IfTitle = AddLabel(portGrid, "P12IfTitle", "IF");
            P13IfTitle = AddLabel(portGrid, "P13IfTitle", "IF");
            P14IfTitle = AddLabel(portGrid, "P14IfTitle", "IF");

            P0If = AddLabel(portGrid, "P0If");
            P1If = AddLabel(portGrid, "P1If");
            P2If = AddLabel(portGrid, "P2If");
            P3If = AddLabel(portGrid, "P3If");
            P4If = AddLabel(portGrid, "P4If");
            P5If = AddLabel(portGrid, "P5If");
            P6If = AddLabel(portGrid, "P6If");
            P7If = AddLabel(portGrid, "P7If");
            P8If = AddLabel(portGrid, "P8If");
            P9If = AddLabel(portGrid, "P9If");
            P10If = AddLabel(portGrid, "P10If");
            P11If = AddLabel(portGrid, "P11If");
            P12If = AddLabel(portGrid, "P12If");
            P13If = AddLabel(portGrid, "P13If");
            P14If = AddLabel(portGrid, "P14If");

            P0IfTitleS1 = AddLabel(portGrid, "P0IfTitleS1", "IF");
            P1IfTitleS1 = AddLabel(portGrid, "P1IfTitleS1", "IF");
            P2IfTitleS1 = AddLabel(portGrid, "P2IfTitleS1", "IF");
            P3IfTitleS1 = AddLabel(portGrid, "P3IfTitleS1", "IF");
            P4IfTitleS1 = AddLabel(portGrid, "P4IfTitleS1", "IF");
            P5IfTitleS1 = AddLabel(portGrid, "P5IfTitleS1", "IF");
            P6IfTitleS1 = AddLabel(portGrid, "P6IfTitleS1", "IF");
            P7IfTitleS1 = AddLabel(portGrid, "P7IfTitleS1", "IF");
            P8IfTitleS1 = AddLabel(portGrid, "P8IfTitleS1", "IF");
            P9IfTitleS1 = AddLabel(portGrid, "P9IfTitleS1", "IF");
            P10IfTitleS1 = AddLabel(portGrid, "P10IfTitleS1", "IF");
            P11IfTitleS1 = AddLabel(portGrid, "P11IfTitleS1", "IF");
            P12IfTitleS1 = AddLabel(portGrid, "P12IfTitleS1", "IF");
            P13IfTitleS1 = AddLabel(portGrid, "P13IfTitleS1", "IF");
            P14IfTitleS1 = AddLabel(portGrid, "P14IfTitleS1", "IF");

            P0IfS1 = AddLabel(portGrid, "P0IfS1");
            P1IfS1 = AddLabel(portGrid, "P1IfS1");
            P2IfS1 = AddLabel(portGrid, "P2IfS1");
            P3IfS1 = AddLabel(portGrid, "P3IfS1");
            P4IfS1 = AddLabel(portGrid, "P4IfS1");
            P5IfS1 = AddLabel(portGrid, "P5IfS1");
            P6IfS1 = AddLabel(portGrid, "P6IfS1");
            P7IfS1 = AddLabel(portGrid, "P7IfS1");
            P8IfS1 = AddLabel(portGrid, "P8IfS1");
            P9IfS1 = AddLabel(portGrid, "P9IfS1");
            P10IfS1 = AddLabel(portGrid, "P10IfS1");
            P11IfS1 = AddLabel(portGrid, "P11IfS1");
            P12IfS1 = AddLabel(portGrid, "P12IfS1");
            P13IfS1 = AddLabel(portGrid, "P13IfS1");
            P14IfS1 = AddLabel(portGrid, "P14IfS1");

            P0IfTitleS2 = AddLabel(portGrid, "P0IfTitleS2", "IF");
            P1IfTitleS2 = AddLabel(portGrid, "P1IfTitleS2", "IF");
            P2IfTitleS2 = AddLabel(portGrid, "P2IfTitleS2", "IF");
            P3IfTitleS2 = AddLabel(portGrid, "P3IfTitleS2", "IF");
            P4IfTitleS2 = AddLabel(portGrid, "P4IfTitleS2", "IF");
            P5IfTitleS2 = AddLabel(portGrid, "P5IfTitleS2", "IF");
            P6IfTitleS2 = AddLabel(portGrid, "P6IfTitleS2", "IF");
            P7IfTitleS2 = AddLabel(portGrid, "P7IfTitleS2", "IF");
            P8IfTitleS2 = AddLabel(portGrid, "P8IfTitleS2", "IF");
            P9IfTitleS2 = AddLabel(portGrid, "P9IfTitleS2", "IF");
            P10IfTitleS2 = AddLabel(portGrid, "P10IfTitleS2", "IF");
            P11IfTitleS2 = AddLabel(portGrid, "P11IfTitleS2", "IF");
            P12IfTitleS2 = AddLabel(portGrid, "P12IfTitleS2", "IF");
            P13IfTitleS2 = AddLabel(portGrid, "P13IfTitleS2", "IF");
            P14IfTitleS2 = AddLabel(portGrid, "P14IfTitleS2", "IF");

            P0IfS2 = AddLabel(portGrid, "P0IfS2");
            P1IfS2 = AddLabel(portGrid, "P1IfS2");
            P2IfS2 = AddLabel(portGrid, "P2IfS2");
            P3IfS2 = AddLabel(portGrid, "P3IfS2");
            P4IfS2 = AddLabel(portGrid, "P4IfS2");
            P5IfS2 = AddLabel(portGrid, "P5IfS2");
            P6IfS2 = AddLabel(portGrid, "P6IfS2");
            P7IfS2 = AddLabel(portGrid, "P7IfS2");
            P8IfS2 = AddLabel(portGrid, "P8IfS2");
            P9IfS2 = AddLabel(portGrid, "P9IfS2");
            P10IfS2 = AddLabel(portGrid, "P10IfS2");
            P11IfS2 = AddLabel(portGrid, "P11IfS2");
            P12IfS2 = AddLabel(portGrid, "P12IfS2");
            P13IfS2 = AddLabel(portGrid, "P13IfS2");
            P14IfS2 = AddLabel(portGrid, "P14IfS2");

            P0IfTitleS3 = AddLabel(portGrid, "P0IfTitleS3", "IF");
            P1IfTitleS3 = AddLabel(portGrid, "P1IfTitleS3", "IF");
            P2IfTitleS3 = AddLabel(portGrid, "P2IfTitleS3", "IF");
            P3IfTitleS3 = AddLabel(portGrid, "P3IfTitleS3", "IF");
            P4IfTitleS3 = AddLabel(portGrid, "P4IfTitleS3", "IF");
            P5IfTitleS3 = AddLabel(portGrid, "P5IfTitleS3", "IF");
            P6IfTitleS3 = AddLabel(portGrid, "P6IfTitleS3", "IF");
            P7IfTitleS3 = AddLabel(portGrid, "P7IfTitleS3", "IF");
            P8IfTitleS3 = AddLabel(portGrid, "P8IfTitleS3", "IF");
            P9IfTitleS3 = AddLabel(portGrid, "P9IfTitleS3", "IF");
            P10IfTitleS3 = AddLabel(portGrid, "P10IfTitleS3", "IF");
            P11IfTitleS3 = AddLabel(portGrid, "P11IfTitleS3", "IF");
            P12IfTitleS3 = AddLabel(portGrid, "P12IfTitleS3", "IF");
            P13IfTitleS3 = AddLabel(portGrid, "P13IfTitleS3", "IF");
            P14IfTitleS3 = AddLabel(portGrid, "P14IfTitleS3", "IF");

            P0IfS3 = AddLabel(portGrid, "P0IfS3");
            P1IfS3 = AddLabel(portGrid, "P1IfS3");
            P2IfS3 = AddLabel(portGrid, "P2IfS3");
            P3IfS3 = AddLabel(portGrid, "P3IfS3");
            P4IfS3 = AddLabel(portGrid, "P4IfS3");
            P5IfS3 = AddLabel(portGrid, "P5IfS3");
            P6IfS3 = AddLabel(portGrid, "P6IfS3");
            P7IfS3 = AddLabel(portGrid, "P7IfS3");
            P8IfS3 = AddLabel(portGrid, "P8IfS3");
            P9IfS3 = AddLabel(portGrid, "P9IfS3");
            P10IfS3 = AddLabel(portGrid, "P10IfS3");
            P11IfS3 = AddLabel(portGrid, "P11IfS3");
            P12IfS3 = AddLabel(portGrid, "P12IfS3");
            P13IfS3 = AddLabel(portGrid, "P13IfS3");
            P14IfS3 = AddLabel(portGrid, "P14IfS3");

            imagegrid = new Grid { Name = "imagegrid" };
            imagegrid.Children.Add(portGrid);

            var jsonBar = new StackPanel { Orientation = Orientation.Horizontal };
            ImportJson = AddButton(jsonBar, "ImportJson", "Import Json");
            ExportJson = AddButton(jsonBar, "ExportJson", "Export Json");
            GenerBinBtn906x = AddButton(jsonBar, "GenerBinBtn906x", "Generate Bin");
            JsonToBin = AddButton(jsonBar, "JsonToBin", "Json To Bin");
            ImportJson.Click += LoadConfigBtn_Click;
            ExportJson.Click += ExportConfigBtn_Click;
            GenerBinBtn906x.Click += GenerateBinaryBtn906x_Click;
            AddButton(jsonBar, "SecureBootBtn", "Secure Boot").Click += SecureBootBtn_Click;
            AddButton(jsonBar, "SecureImgBtn", "Secure Image").Click += SecureImgBtn_Click;
            ExecutingResult_Label = AddLabel(jsonBar, "ExecutingResult_Label");

            // Enter in the address box reads the register, Enter in the value box writes it. The
            // text reaches the view model on every keystroke, so it is there when Enter is pressed.
            var regBar = new StackPanel { Orientation = Orientation.Horizontal };
            AddLabel(regBar, "RegAddrLabel", "Reg Addr");
            var regAddr = new TextBox { Width = 100, Margin = new Thickness(2) };
            regAddr.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("InputRegAddr") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            regAddr.KeyDown += Read_KeyDown;
            regBar.Children.Add(regAddr);
            AddLabel(regBar, "RegValLabel", "Reg Val");
            var regVal = new TextBox { Width = 100, Margin = new Thickness(2) };
            regVal.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("InputRegVal") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            regVal.KeyDown += Write_KeyDown;
            regBar.Children.Add(regVal);
            AddLabel(regBar, "RegReadResultLabel").SetBinding(ContentProperty, new System.Windows.Data.Binding("RegReadResult"));
            AddLabel(regBar, "HexRegReadResultLabel").SetBinding(ContentProperty, new System.Windows.Data.Binding("HexRegReadResult"));
            AddLabel(regBar, "RegExecutingResultLabel").SetBinding(ContentProperty, new System.Windows.Data.Binding("ExecutingResult"));

            SwitchContentControl = new ContentControl { Name = "SwitchContentControl" };

            var root = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(switchBar, Dock.Top);
            DockPanel.SetDock(infoGrid, Dock.Top);
            DockPanel.SetDock(imagegrid, Dock.Top);
            DockPanel.SetDock(jsonBar, Dock.Top);
            DockPanel.SetDock(regBar, Dock.Top);
            root.Children.Add(switchBar);
            root.Children.Add(infoGrid);
            root.Children.Add(imagegrid);
            root.Children.Add(jsonBar);
            root.Children.Add(regBar);
            root.Children.Add(SwitchContentControl);

            this.Content = root;
        }

        /// <summary>
        /// Setting Name alone does not register the control in a WPF name scope, so the control is
        /// also registered in this control's own scope, where FindName looks it up. The name must
        /// be a valid identifier, or WPF throws when it is assigned, and unique, or RegisterName
        /// throws. The button is added to the panel before it is returned,
        /// so callers must not add it again, because a visual can only have one parent.
        /// </summary>
        private Button AddButton(Panel panel, string name, string content)
        {
            // Setting Name here only labels the element. The lookup entry comes from RegisterName
            // two lines below.
            var button = new Button { Name = name, Content = content, Margin = new Thickness(2) };
            panel.Children.Add(button);
            // RegisterName on this control stores the entry in the NameScope set at the start of
            // InitializeComponent. That scope must exist before the first AddButton or AddLabel
            // call.
            RegisterName(name, button);
            return button;
        }

        /// <summary>
        /// Same add-then-register steps as AddButton. Labels created without content, like the IF
        /// value labels and the ID and Model labels, start blank.
        /// </summary>
        private Label AddLabel(Panel panel, string name, string content = "")
        {
            var label = new Label { Name = name, Content = content, Margin = new Thickness(2) };
            panel.Children.Add(label);
            RegisterName(name, label);
            return label;
        }
    }
}
