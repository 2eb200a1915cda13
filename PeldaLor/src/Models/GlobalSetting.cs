/*
 * Plain state holders for the ACL, FRER, gPTP, LUT and mirror settings, built from auto-properties
 * that hold selections, index ranges, unparsed text inputs and a result string. The only code with
 * behaviour is the sized constructor of GlobalAclTg906x, which allocates its per-field arrays, and
 * GetFirstAclTmpl, which reads the first table-group view model. No property checks its value or
 * keeps related properties in step.
 */
using System.Collections.ObjectModel;
using static PeldaLor.Utilities.DataType;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    /// <summary>
    /// Selected entries and their lists are independent auto-properties, so setting a Selected
    /// property does not check that the entry belongs to the matching collection.
    /// </summary>
    public class GlobalAcl906x
    {
        public string ExecutingResult { get; set; }
        public string SelectedTg { get; set; }
        public EntryAcl906xVM SelectedEntry { get; set; }
        /// <summary>
        /// GetFirstAclTmpl indexes element zero, so this array must be assigned and non-empty
        /// before that property is read.
        /// </summary>
        public GlobalAclTg906xVM[] GlobalAclTg906xVmList { get; set; }
        public ObservableCollection<EntryAcl906xVM> EntryAclList { get; set; }
        public bool IsBinaryMode { get; set; }
        public EntryAclUdfVM SelectedUdfEntry { get; set; }
        public ObservableCollection<EntryAclUdfVM> EntryAclUdfList { get; set; }
        public string SelectedUdfType { get; set; }
        public EntryAclRangeVM SelectedRangeEntry { get; set; }
        public EntryAclAggreVM SelectedAggreEntry { get; set; }
        public ObservableCollection<EntryAclRangeVM> EntryAclRangeList { get; set; }
        public string SelectedRangeType { get; set; }
        public string SelectedRangeSubType { get; set; }
        public EntryAclGroupVM SelectedGroupEntry { get; set; }
        public ObservableCollection<EntryAclGroupVM> EntryAclGroupList { get; set; }
        public ObservableCollection<EntryAclAggreVM> EntryAclAggreList { get; set; }
        public string SelectedGroupType { get; set; }
        public string SelectedGroupSubType { get; set; }

        /// <summary>
        /// The UDF index is a byte (0–255), while the range and group indexes are uint.
        /// </summary>
        public byte InputUdfIndex { get; set; }
        public uint InputRangeIndex { get; set; }
        public uint InputGroupIndex { get; set; }
        public uint InputOffset { get; set; }
        /// <summary>
        /// Bounds and value are held as unparsed text; nothing here converts or compares them.
        /// </summary>
        public string InputUpperValue { get; set; }
        public string InputLowerValue { get; set; }
        public string InputValue { get; set; }
        public bool DefaultAction { get; set; }
        public string DefaultAct { get; set; }
        public bool ReserveAction { get; set; }
        public string ReverseAct { get; set; }
        public string Selected_Aggre_tg { get; set; }
        public string Selected_Aggre_tg_1 { get; set; }
        public string Selected_Aggre_pie { get; set; }
        public string Selected_Aggre_pie_1 { get; set; }
        public string Selected_Oper { get; set; }
        public string startIdx { get; set; }
        public string endIdx { get; set; }
        public string InputCopyText { get; set; }

        /// <summary>
        /// The template of the first table group: the filter fields it shows, in field order.
        /// </summary>
        public Utilities.ComboAclTemplate GetFirstAclTmpl
        {
            // A new template is built on every read from element zero's DisplayedFltr; a null or
            // empty list throws NullReferenceException or IndexOutOfRangeException before the
            // template is made.
            get { return new Utilities.ComboAclTemplate(GlobalAclTg906xVmList[0].DisplayedFltr); }
        }
    }

    public class GlobalAclTg906x
    {
        /// <summary>
        /// Leaves all five per-field arrays null, so indexing SelectedFltr, DisplayedFltr,
        /// InputField, InputMask or IsFltrEnabled fails until they are assigned.
        /// </summary>
        public GlobalAclTg906x()
        {
        }
        /// <summary>
        /// Allocates all five arrays with the same length, so one index addresses the same slot in
        /// each; for example, fieldMax 4 gives four null strings per string array, four false flags
        /// and four enum entries at their zero value. Zero gives empty arrays, and a negative value
        /// throws OverflowException.
        /// </summary>
        public GlobalAclTg906x(int fieldMax)
        {
            this.SelectedFltr = new privevio_906x_filter_field_type_e[fieldMax];
            this.DisplayedFltr = new string[fieldMax];
            this.InputField = new string[fieldMax];
            this.InputMask = new string[fieldMax];
            this.IsFltrEnabled = new bool[fieldMax];
        }
        public string SelectedPie { get; set; }
        public string SelectedDrop { get; set; }
        public string SelectedFlow { get; set; }
        public string SelectedMirror { get; set; }
        public string SelectedCopy { get; set; }
        public string InputCopyText { get; set; }
        public string InputAIF { get; set; }
        public string InputAIF1 { get; set; }
        public string InputAIF2 { get; set; }
        public bool Policer { get; set; }
        public bool IsPolicerEnabled { get; set; }
        public string InputPolicerVal { get; set; }
        /// <summary>
        /// Each action has a display string with the same suffix, but they are separate properties,
        /// so changing one does not update the other.
        /// </summary>
        public norvolio906x_tool_acl_action SelectedAction { get; set; }
        public norvolio906x_tool_acl_action SelectedAction1 { get; set; }
        public norvolio906x_tool_acl_action SelectedAction2 { get; set; }
        public string DisplayedAction { get; set; }
        public string DisplayedAction1 { get; set; }
        public string DisplayedAction2 { get; set; }
        public privevio_906x_filter_field_type_e[] SelectedFltr { get; set; }
        public string[] DisplayedFltr { get; set; }
        public bool[] IsFltrEnabled { get; set; }
        public string[] InputField { get; set; }
        public string[] InputMask { get; set; }
        /// <summary>
        /// Neither constructor sets tgNumber, so it starts at 0.
        /// </summary>
        public int tgNumber { get; set; }
    }

    /// <summary>
    /// Has no members and internal visibility.
    /// </summary>
    class GlobalDynamicRouting
    {
    }

    public class GlobalFrer
    {
        public EntryFrerStreamVM SelectedStreamEntry { get; set; }
        /// <summary>
        /// Start and end indexes are separate uint values, with no check that start is not greater
        /// than end; the counters range below follows the same pattern.
        /// </summary>
        public uint StreamStartIndex { get; set; }
        public uint StreamEndIndex { get; set; }
        public ObservableCollection<EntryFrerStreamVM> EntryStreamList { get; set; }
        public EntryFrerCountersVM SelectedCountersEntry { get; set; }
        public uint CountersStartIndex { get; set; }
        public uint CountersEndIndex { get; set; }
        public ObservableCollection<EntryFrerCountersVM> EntryCountersList { get; set; }
        public string ExecutingResult { get; set; }
    }

    public class GlobalgPTP
    {
        /// <summary>
        /// Holds one flag per item, and its length is set by whoever assigns the collection.
        /// </summary>
        public ObservableCollection<bool> PortEnableStatus { get; set; }
        public string gPtpGlobalEnable { get; set; }
        public string GrandMasterEnable { get; set; }
        public string AutomotiveEnable { get; set; }
        public string PPSenable { get; set; }
        /// <summary>
        /// As a byte, Priority1 ranges from 0 to 255.
        /// </summary>
        public byte Priority1 { get; set; }
        public byte SlavePortID { get; set; }
        public byte ALPN { get; set; }
        public uint DelaySec { get; set; }
        public uint DelayNanoSec { get; set; }
        public byte SyncRXoutTime { get; set; }
        public ushort FirstBootupTimer { get; set; }
        /// <summary>
        /// These two interval fields are sbyte, so unlike the unsigned fields above they can hold
        /// negative values from -128 to 127.
        /// </summary>
        public sbyte SignalTimerInt { get; set; }
        public sbyte OperLogSyncInt { get; set; }
        public string ExecutingResult { get; set; }
    }

    public class GlobalLut
    {
        public EntryLutVM SelectedEntry { get; set; }
        /// <summary>
        /// The LUT range indexes are signed int, unlike the uint indexes in GlobalFrer, so negative
        /// values can be stored.
        /// </summary>
        public int InputStartIndex { get; set; }
        public int InputEndIndex { get; set; }
        public bool MulticastHash { get; set; }
        public string ExecutingResult { get; set; }
        public ObservableCollection<EntryLutVM> EntryLutList { get; set; }
        public string MultiHashStatusLabel { get; set; }
    }

    public class GlobalMirror
    {
        /// <summary>
        /// The Rx and Tx flags are separate collections, and nothing here requires them to have the
        /// same length.
        /// </summary>
        public ObservableCollection<bool> MirroredRxPorts { get; set; }
        public ObservableCollection<bool> MirroredTxPorts { get; set; }
        /// <summary>
        /// The Selected and Input values are distinct properties, and nothing here copies one into
        /// the other.
        /// </summary>
        public uint SelectedMirroringPort { get; set; }
        public uint InputMirroringPort { get; set; }
        public int SelectedMirroringNo { get; set; }
        public int InputMirroringNo { get; set; }
        public bool IsMirrorFilterOn { get; set; }
        public bool IsPortIsolation { get; set; }
        public string ExecutingResult { get; set; }
    }
}
