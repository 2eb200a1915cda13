/*
 * Drives four external PHYs through a native SDK from a WPF screen, and keeps every screen value
 * in one GlobalPhyMaster object. The bound properties forward to that object. The commands call
 * methods that send the four PHY IDs and a clock value to the SDK, play fixed register write
 * sequences with status polls on one PHY, read or write a single register, or compute a mapped
 * address. Each command method checks the connection outside binary mode, builds a text log in
 * RuntimeExecLogs, and copies it to ExecutingResult when it finishes normally. The sequence
 * methods take their two target addresses from SelectedPhyIdMode, so the PHY choice must be made
 * before they run. The constructor loads the model from the tool configuration, and SaveConfig
 * writes it back; nothing in this class calls SaveConfig.
 */
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for the PHY master screen: it pushes PHY IDs and bus clock to the SDK, runs fixed
    /// register sequences on one of four PHYs, reads and writes single registers, computes mapped
    /// addresses, and keeps every field in a GlobalPhyMaster that SaveConfig writes back to the
    /// tool configuration.
    /// </summary>
    public class GlobalPhyMasterVM : ViewModelBase
    {
        /// <summary>
        /// Native SDK entry points. The return value is an int where 0 means success; the callers
        /// negate it and look the result up in SdkError, so failures are expected to come back as
        /// negative numbers.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_mdx_init", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_mdx_init(byte[] phyID, byte baudr, byte preamble);

        /// <summary>
        /// Writes one 16-bit value to a mapped register address of the kind that mapping()
        /// produces.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_mdx_register_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_mdx_register_set(uint regAddr, ushort data);

        /// <summary>
        /// Reads one 16-bit value; the data out-parameter is filled by the native side.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_mdx_register_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_mdx_register_get(uint regAddr, out ushort data);

        /// <summary>
        /// Fields holding the last parsed address and value from regWrite and regRead; they are
        /// kept between calls.
        /// </summary>
        private uint regAddr;
        /// <summary>
        /// regVal holds the full 32-bit result of parsing PhyVal. regWrite narrows it to a ushort
        /// only in the SDK call itself.
        /// </summary>
        private uint regVal;
        /// <summary>
        /// This is the single store behind every bound property. Assigning a new object through
        /// this setter raises no PropertyChanged, so no binding is told that the values behind it
        /// have changed.
        /// </summary>
        public GlobalPhyMaster globalPhyMaster { get; set; }

        /// <summary>
        /// Defaults apply only when loadJsonConfig reports an error. On success the loaded values
        /// stay, and nothing here fills fields that the loader left unset.
        /// </summary>
        public GlobalPhyMasterVM()
        {
            StringWriter Writer = new StringWriter();
            // The model is created before loading, so loadJsonConfig and the fallback block below
            // both write into this same instance. The properties read from it afterwards.
            globalPhyMaster = new GlobalPhyMaster();
            // The loader returns TOOL_ERR_OK only when every read in the section succeeded. Any
            // other result can leave some fields loaded and others not, so the block below sets
            // every field the loader would have set.
            if (loadJsonConfig(globalPhyMaster) != ToolError.TOOL_ERR_OK)
            {
                // Four IDs, one per PHY slot. sumbitControl indexes 0..3, so the list must keep
                // exactly four entries.
                globalPhyMaster.InputPhyID = new ObservableCollection<byte> { 01, 02, 03, 04 };
                // This list replaces the one that loadJsonConfig created and subscribed, so it
                // needs its own EntryListChanged subscription.
                globalPhyMaster.InputPhyID.CollectionChanged += EntryListChanged;
                // SelectPower_Rate must stay within 1..31 or sumbitControl refuses to run; 5 is
                // the same fallback loadJsonConfig uses.
                globalPhyMaster.SelectPower_Rate = 5;
                // The preamble must be 0, 8, 16 or 32, the only values sumbitControl can turn into
                // an index for the SDK.
                globalPhyMaster.SelectedPreamble = 32;
                // "PHY 0".."PHY 3" are the only strings the sequence methods and mapping()
                // recognise. The sequences treat any other text as PHY 3, while mapping() leaves
                // the address at 0.
                globalPhyMaster.SelectedPhyIdMode = "PHY 0";
                // Both selectors start on the first PHY. The sequence methods read
                // SelectedPhyIdMode and mapping() reads SelectedMappingMode, so the two can point
                // at different PHYs.
                globalPhyMaster.SelectedMappingMode = "PHY 0";
                // With PhyAddr empty, regRead and regWrite stop at their empty-field checks until
                // an address is typed.
                globalPhyMaster.PhyAddr = "";
                // An empty PhyVal is also what sumbitControl leaves behind, because it clears both
                // register fields on each run.
                globalPhyMaster.PhyVal = "";
                // While the page is empty, mapping() only shows "Please input page" and computes
                // nothing.
                globalPhyMaster.Mapping_Page = "";
                // mapping() checks the register only after the page. An empty register is
                // therefore reported only when a page is present.
                globalPhyMaster.Mapping_Reg = "";
                // Mapping_Ext is output only. mapping() overwrites it, and nothing in this class
                // parses it back.
                globalPhyMaster.Mapping_Ext = "";
            }
        }

        /// <summary>
        /// The bound properties below all forward to globalPhyMaster, so SaveConfig sees the edits,
        /// and each raises PropertyChanged under its own name for the WPF bindings.
        /// </summary>
        public ObservableCollection<byte> InputPhyID
        {
            // Read by index 0..3 in sumbitControl and serialised as a whole by SaveConfig.
            get { return globalPhyMaster.InputPhyID; }
            set
            {
                // A list assigned here is stored without an EntryListChanged subscription, unlike
                // the lists built in the constructor and in loadJsonConfig.
                globalPhyMaster.InputPhyID = value;
                // The name passed must match the property name exactly, because bindings identify
                // the property by this string.
                RaisePropertyChanged("InputPhyID");
            }
        }

        /// <summary>
        /// The text area for the last command's output. Most command methods clear it at the start
        /// and fill it from RuntimeExecLogs at the end; regRead and regWrite only fill it.
        /// </summary>
        public string ExecutingResult
        {
            get { return globalPhyMaster.ExecutingResult; }
            set 
            { 
                globalPhyMaster.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }

        /// <summary>
        /// This holds the bit count chosen in the menu, not an index. sumbitControl looks it up in
        /// the 0, 8, 16, 32 list before calling the SDK.
        /// </summary>
        public uint SelectedPreamble
        {
            get { return globalPhyMaster.SelectedPreamble; }
            set
            {
                globalPhyMaster.SelectedPreamble = value;
                RaisePropertyChanged("SelectedPreamble");
            }
        }

        /// <summary>
        /// The sequence methods compare this with ==, so the text must match "PHY 0" to "PHY 3"
        /// exactly, including case and the single space.
        /// </summary>
        public string SelectedPhyIdMode
        {
            get { return globalPhyMaster.SelectedPhyIdMode; }
            set
            {
                globalPhyMaster.SelectedPhyIdMode = value;
                RaisePropertyChanged("SelectedPhyIdMode");
            }
        }

        /// <summary>
        /// Only mapping() reads this. The sequence methods and the single register commands ignore
        /// it.
        /// </summary>
        public string SelectedMappingMode
        {
            get { return globalPhyMaster.SelectedMappingMode; }
            set
            {
                globalPhyMaster.SelectedMappingMode = value;
                RaisePropertyChanged("SelectedMappingMode");
            }
        }

        /// <summary>
        /// Sent to the SDK cast to a byte. sumbitControl first checks that it is within 1..31, so
        /// the value fits a byte on that path.
        /// </summary>
        public uint SelectPower_Rate
        {
            get { return globalPhyMaster.SelectPower_Rate; }
            set
            {
                globalPhyMaster.SelectPower_Rate = value;
                RaisePropertyChanged("SelectPower_Rate");
            }
        }

        /// <summary>
        /// Target of the out-parameter in regRead; it holds the last value read and is shown as
        /// PhyVal.
        /// </summary>
        private ushort data = 0;

        /// <summary>
        /// Hex text for mapping(). mapping() may rewrite it through this setter to remove a leading
        /// 0x.
        /// </summary>
        public string Mapping_Page
        {
            get { return globalPhyMaster.Mapping_Page; }
            set { 
                globalPhyMaster.Mapping_Page = value;
                RaisePropertyChanged("Mapping_Page");
            }
        }
        /// <summary>
        /// Decimal text. mapping() checks it with int.TryParse and then parses it again with
        /// Convert.ToUInt32 to compute the address.
        /// </summary>
        public string Mapping_Reg
        {
            get { return globalPhyMaster.Mapping_Reg; }
            set
            {
                globalPhyMaster.Mapping_Reg = value;
                RaisePropertyChanged("Mapping_Reg");
            }
        }
        /// <summary>
        /// mapping() writes this as lowercase hex without a prefix. For example, page 0xA43 with
        /// register 16 on PHY 0 gives 3948a0.
        /// </summary>
        public string Mapping_Ext
        {
            get { return globalPhyMaster.Mapping_Ext; }
            set
            {
                globalPhyMaster.Mapping_Ext = value;
                RaisePropertyChanged("Mapping_Ext");
            }
        }
        /// <summary>
        /// Hex text shared by regRead and regWrite. sumbitControl clears it, and the sequence
        /// methods never read it.
        /// </summary>
        public string PhyAddr
        {
            get { return globalPhyMaster.PhyAddr; }
            set
            {
                globalPhyMaster.PhyAddr = value;
                RaisePropertyChanged("PhyAddr");
            }
        }
        /// <summary>
        /// Input for regWrite and output for regRead. regRead writes it as 0x followed by uppercase
        /// hex digits.
        /// </summary>
        public string PhyVal
        {
            get { return globalPhyMaster.PhyVal; }
            set
            {
                globalPhyMaster.PhyVal = value;
                RaisePropertyChanged("PhyVal");
            }
        }

        /// <summary>
        /// The parameterised commands are created once and cached. The plain RelayCommand
        /// properties further down build a new instance on every get.
        /// </summary>
        private ICommand _inputPreamble;

        /// <summary>
        /// Calls inputPreamble with the command parameter unchanged, so the parameter must convert
        /// to one of 0, 8, 16 or 32.
        /// </summary>
        public ICommand InputPreamble
        {
            get
            {
                // Lazy creation: the first get builds the command, and every later get returns
                // that same instance.
                if (_inputPreamble == null)
                {
                    // The lambda captures this view model, so the cached command always updates
                    // this instance's SelectedPreamble.
                    _inputPreamble = new RelayCommandParam((param) => this.inputPreamble(param));
                }

                return _inputPreamble;
            }
        }

        private ICommand _inputModePhyId;

        /// <summary>
        /// Sets SelectedPhyIdMode. That value decides which address pair each sequence method
        /// writes to.
        /// </summary>
        public ICommand InputModePhyId
        {
            get
            {
                if (_inputModePhyId == null)
                {
                    _inputModePhyId = new RelayCommandParam((param) => this.inputModePhyId(param));
                }

                return _inputModePhyId;
            }
        }

        private ICommand _inputMappingPhyId;

        /// <summary>
        /// Sets SelectedMappingMode, which only mapping() reads.
        /// </summary>
        public ICommand InputMappingPhyId
        {
            get
            {
                if (_inputMappingPhyId == null)
                {
                    _inputMappingPhyId = new RelayCommandParam((param) => this.inputMappingPhyId(param));
                }

                return _inputMappingPhyId;
            }
        }

        /// <summary>
        /// Rebuilt on each access; CanExecute comes from the base class.
        /// </summary>
        public ICommand SumbitControl
        {
            get
            {
                // A new RelayCommand is built on every get, so each read of the property returns a
                // different object that wraps the same method.
                return new RelayCommand(sumbitControl, CanExecute);
            }
        }

        /// <summary>
        /// Runs sumbitParam9010_NWAY on the PHY chosen in SelectedPhyIdMode.
        /// </summary>
        public ICommand SumbitParam9010_NWAY
        {
            get
            {
                return new RelayCommand(sumbitParam9010_NWAY, CanExecute);
            }
        }

        /// <summary>
        /// Runs sumbitParam9010_Errata_1 on the PHY chosen in SelectedPhyIdMode.
        /// </summary>
        public ICommand SumbitParam9010_Errata_1
        {
            get
            {
                return new RelayCommand(sumbitParam9010_Errata_1, CanExecute);
            }
        }

        /// <summary>
        /// Runs mapping(), which computes and shows an address but makes no SDK call.
        /// </summary>
        public ICommand Mapping
        {
            get
            {
                return new RelayCommand(mapping, CanExecute);
            }
        }

        #region Utility

        /// <summary>
        /// The parameter arrives from XAML as an object, often a string, so Convert.ToUInt32 is
        /// used; text that is not a number throws here.
        /// </summary>
        public void inputPreamble(Object paramChip)
        {
            // Convert.ToUInt32 turns a null parameter into 0, which is one of the four valid
            // preamble values.
            SelectedPreamble = Convert.ToUInt32(paramChip);
        }

        /// <summary>
        /// Convert.ToString turns a null parameter into an empty string. The sequence methods then
        /// fall through to their PHY 3 branch.
        /// </summary>
        public void inputModePhyId(Object paramChip)
        {
            SelectedPhyIdMode = Convert.ToString(paramChip);
        }

        /// <summary>
        /// A null parameter becomes an empty string here. mapping() then leaves the address at 0.
        /// </summary>
        public void inputMappingPhyId(Object paramChip)
        {
            SelectedMappingMode = Convert.ToString(paramChip);
        }

        /// <summary>
        /// Turns a page (hex text) and register (decimal text) into the mapped address used by the
        /// SDK calls and shows it as lowercase hex without a prefix in Mapping_Ext.
        /// </summary>
        public void mapping()
        {
            // After this line mapping() sets ExecutingResult again only when the connection check
            // fails. After a normal run the result area stays empty, and the output appears in
            // Mapping_Ext instead.
            ExecutingResult = "";
            // A fresh log for each run. mapping() writes to it only on the connection failure
            // path.
            RuntimeExecLogs = new StringWriter();
            UInt32 data;
            UInt32 page;
            UInt32 reg;
            // Starts at 0 so that a mapping mode outside the four PHY strings still gives a value
            // to display.
            UInt32 addr = 0;
            int i, j;
            bool isPage;
            bool isReg;

            // The connection is checked only outside binary mode; in binary mode the command goes
            // straight on.
            if (NotBinaryMode)
            {
                // CheckConn is called on every run; this class keeps no cached connection state.
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    // The failure text goes to the log and straight into ExecutingResult, because
                    // the method returns right after this.
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }

            // Empty page or register shows a message box and leaves Mapping_Ext unchanged.
            if (Mapping_Page == "")
                MessageBox.Show("Please input page");
            else if (Mapping_Reg == "")
                MessageBox.Show("Please input reg");
            else
            {
                // j receives the TryParse result below, but the address is computed from a
                // separate Convert.ToUInt32 parse of the same text.
                i = 0; j = 0;
                // Only the prefix is removed, and it is written back through the property, so the
                // page field in the UI loses its "0x" too.
                if (Mapping_Page.StartsWith("0x") || Mapping_Page.StartsWith("0X"))
                    Mapping_Page = Mapping_Page.Substring(2);
                // The pattern needs at least one hex digit and nothing else, so spaces, a sign or
                // a second prefix fail. A page typed as "0x" alone becomes empty after the prefix
                // is removed and fails here too.
                isPage = System.Text.RegularExpressions.Regex.IsMatch(Mapping_Page, @"^[A-Fa-f0-9]+$");
                // The register is parsed as decimal while the page is parsed as hex.
                var resultReg = int.TryParse(Mapping_Reg, out j);

                // Either failure shows the same message. Mapping_Ext keeps its previous value, and
                // the page field keeps any prefix removal already done.
                if (!isPage || !resultReg)
                    MessageBox.Show("page and reg should be number");
                else
                {
                    // Parsed as base 16 after the regex check, so "A43" becomes 2627.
                    page = Convert.ToUInt32(Mapping_Page, 16);
                    // Base 10 matches the decimal TryParse check above, so "16" means sixteen and
                    // not 0x16.
                    reg = Convert.ToUInt32(Mapping_Reg, 10);
                    // Pages 0xA40..0xA43 use the register number as given; every other page has 16
                    // subtracted first. Both cases then use addr = (base | (page << 4) | reg * 2)
                    // * 2.
                    if (page >= 0xA40 && page <= 0xA43)
                    {
                        // Example for page 0xA43, register 16, PHY 0: (0x1C0000 | 0xA430 | 0x20) *
                        // 2 = 0x1CA450 * 2 = 0x3948A0, which is shown as 3948a0.
                        switch (SelectedMappingMode)
                        {
                            // The PHY bases step by 0x10000 (0x1C0000, 0x1D0000, ...), so after
                            // the final *2 the addresses of neighbouring PHYs are 0x20000 apart.
                            case "PHY 0":
                                // The shifted page and the doubled register share bits once reg is
                                // 8 or more, because OR merges them. For page 0xA40 and register
                                // 16 the inner term is 0xA400 | 0x20 = 0xA420.
                                addr = ((0x1c0000) | ((page << 4) | ((reg) * 2))) * 2;
                                break;
                            case "PHY 1":
                                addr = ((0x1d0000) | ((page << 4) | ((reg) * 2))) * 2;
                                break;
                            case "PHY 2":
                                addr = ((0x1e0000) | ((page << 4) | ((reg) * 2))) * 2;
                                break;
                            case "PHY 3":
                                addr = ((0x1f0000) | ((page << 4) | ((reg) * 2))) * 2;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Example outside 0xA40..0xA43: page 0xBC4 with register 18 gives (18 -
                        // 16) * 2 = 4, and (0x1C0000 | 0xBC40 | 0x04) * 2 = 0x1CBC44 * 2 =
                        // 0x397888, shown as 397888.
                        switch (SelectedMappingMode)
                        {
                            case "PHY 0":
                                // On these pages register 16 maps to the address that register 0
                                // would have on pages 0xA40..0xA43, since 16 - 16 = 0.
                                addr = ((0x1c0000) | ((page << 4) | ((reg - 16) * 2))) * 2;
                                break;
                            case "PHY 1":
                                addr = ((0x1d0000) | ((page << 4) | ((reg - 16) * 2))) * 2;
                                break;
                            case "PHY 2":
                                addr = ((0x1e0000) | ((page << 4) | ((reg - 16) * 2))) * 2;
                                break;
                            case "PHY 3":
                                addr = ((0x1f0000) | ((page << 4) | ((reg - 16) * 2))) * 2;
                                break;
                            default:
                                break;
                        }
                    }
                    // addr stays 0 when the mapping mode is not one of the four PHY strings, so
                    // "0" is shown.
                    Mapping_Ext = Convert.ToString(addr, 16);
                }
            }

        }

        /// <summary>
        /// Runs sumbitParam on the PHY chosen in SelectedPhyIdMode. Like the other sequence
        /// commands, it is rebuilt on every get.
        /// </summary>
        public ICommand SumbitParam
        {
            get
            {
                return new RelayCommand(sumbitParam, CanExecute);
            }
        }

        /// <summary>
        /// Runs the sleep/wake sequence in sumbit1000BT1, which mixes direct offset writes with the
        /// usual address pair.
        /// </summary>
        public ICommand Sumbit1000BT1
        {
            get
            {
                return new RelayCommand(sumbit1000BT1, CanExecute);
            }
        }

        /// <summary>
        /// Runs sumbitParam9010_100B on the PHY chosen in SelectedPhyIdMode.
        /// </summary>
        public ICommand SumbitParam9010_100B
        {
            get
            {
                return new RelayCommand(sumbitParam9010_100B, CanExecute);
            }
        }

        /// <summary>
        /// Runs sumbitParam9000_100B, where every write is followed by a 1 ms pause and the polls
        /// compare whole words.
        /// </summary>
        public ICommand SumbitParam9000_100B
        {
            get
            {
                return new RelayCommand(sumbitParam9000_100B, CanExecute);
            }
        }

        /// <summary>
        /// RegRead and RegWrite take their address only from PhyAddr and ignore SelectedPhyIdMode,
        /// so the PHY is chosen by the address typed.
        /// </summary>
        public ICommand RegRead
        {
            get
            {
                return new RelayCommand(regRead, CanExecute);
            }
        }

        /// <summary>
        /// RegWrite writes PhyVal to the address in PhyAddr; both fields must hold hex text.
        /// </summary>
        public ICommand RegWrite
        {
            get
            {
                return new RelayCommand(regWrite, CanExecute);
            }
        }

        /// <summary>
        /// Sends the four PHY IDs and the clock value to the SDK in one init call and logs OK or
        /// the SdkError name.
        /// </summary>
        public void sumbitControl()
        {

            // Cleared first, so a run that stops at a range check message box leaves an empty
            // result instead of the previous command's log.
            ExecutingResult = "";
            // Each command starts a new writer. ExecLogsWriter and ExecLogsNewLine append to
            // whatever RuntimeExecLogs holds at the time.
            RuntimeExecLogs = new StringWriter();
            // The heading is written before the connection check, so it also precedes "Connection
            // Failed" in the result.
            ExecLogsWriter("External Phy ID Setting: ");
            int ret;
            int i = 0;
            // The register fields are cleared each time the IDs are applied.
            PhyAddr = "";
            PhyVal = "";
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            // The try covers the range checks, the list copy and the native call. An exception
            // from any of them, for example when InputPhyID has fewer than four entries, is
            // written to the log instead of leaving the command.
            try
            {
                // Every ID must be within 0..31 and the clock within 1..31; the first failure
                // shows a message box and returns without calling the SDK.
                for (int k = 0; k < 4; k++)
                {
                    if (InputPhyID[k] < 0 || InputPhyID[k] > 31)
                    {
                        System.Windows.MessageBox.Show("Phy ID out of range.");
                        return;
                    }
                    // This check sits inside the loop, so it runs after slot 0's ID check and
                    // again on each pass. A rate out of range is reported on the first pass.
                    if (SelectPower_Rate < 1 || SelectPower_Rate > 31)
                    {
                        System.Windows.MessageBox.Show("Frequency out of range.");
                        return;
                    }
                }
                // ToArray copies the four IDs in slot order; slot k is the ID used for "PHY k".
                byte[] PhyIDArray = InputPhyID.ToArray();
                // The preamble goes as its place in the menu's 0, 8, 16, 32 bits: the default 32
                // is 0x03.
                ret = privevio_mdx_init(PhyIDArray, (byte)SelectPower_Rate, (byte)Array.IndexOf(new uint[] { 0, 8, 16, 32 }, SelectedPreamble));
                // The SDK reports failure as a negative code, so it is negated to match the
                // positive SdkError values. GetName returns null for a code SdkError does not
                // define.
                ret *= -1;
                // After the negation, 0 is success and a positive value is looked up by name in
                // SdkError.
                if (ret == 0)
                    ExecLogsWriter("OK"); 
                else
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));

                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                // Exception.ToString includes the type, the message and the stack trace, so a
                // failure in the native call appears in full in the result area.
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            // The log is copied to the screen only outside binary mode.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Fixed register sequence for the selected PHY that ends by logging "100B-T1
        /// initialization success".
        /// </summary>
        public void sumbitParam9010_100B()
        {
            // Cleared so that an early return, such as a poll timeout, leaves an empty result
            // rather than an older log.
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            // The same heading is used by every sequence method except sumbit1000BT1, so the
            // heading alone does not show which sequence ran.
            ExecLogsWriter("Phy Initialization: ");
            int ret;
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            // An exception from any SDK call ends the sequence at that write and is logged.
            // Nothing here undoes the writes already made.
            try
            {
                // reg0Addr and regAddr are the mapped addresses of two neighbouring registers. For
                // PHY 0, 3754092 = 0x39486C = (0x1C0000 | 0xA436) * 2 and 3754096 = 0x394870 =
                // (0x1C0000 | 0xA438) * 2, the same formula sumbit1000BT1 applies in code.
                UInt32 reg0Addr = 0;
                // These locals hide the regAddr field, so no sequence method changes the address
                // that regRead and regWrite last parsed.
                UInt32 regAddr = 0;

                // The same four-way choice of address pair appears in each of the six sequence
                // methods. Changing a PHY's addresses means editing every copy.
                if (SelectedPhyIdMode == "PHY 0")
                {
                    reg0Addr = 3754092;
                    regAddr = 3754096;
                }
                else if (SelectedPhyIdMode == "PHY 1")
                {
                    // Each further PHY adds 131072 (0x20000) to both addresses, matching the
                    // 0x10000 step of the base before the *2.
                    reg0Addr = 3885164;
                    regAddr = 3885168;
                }
                else if (SelectedPhyIdMode == "PHY 2")
                {
                    // PHY 2: 3754092 + 2 × 131072 = 4016236; regAddr is 4 higher.
                    reg0Addr = 4016236;
                    regAddr = 4016240;
                }
                else
                {
                    // Any text other than "PHY 0" to "PHY 2" lands here, including null. PHY 3:
                    // 3754092 + 3 × 131072 = 4147308.
                    reg0Addr = 4147308;
                    regAddr = 4147312;
                }

                // Writes come in pairs: a value to reg0Addr, then one or more values to regAddr.
                // The order within and between pairs must be kept as it is; moving a line changes
                // which reg0Addr value a regAddr write follows.
                ret = privevio_mdx_register_set(reg0Addr, 48192);
                // The 1 ms pauses space out the writes of this first block; the later blocks are
                // sent back to back.
                Thread.Sleep(1);
                // The first regAddr value, 4058, is written again after the 48192 selector repeats
                // a few pairs below.
                ret = privevio_mdx_register_set(regAddr, 4058);
                Thread.Sleep(1); 
                // Selectors 48324, 48326 and 48328 step by 2, each followed by its own value.
                ret = privevio_mdx_register_set(reg0Addr, 48324);
                Thread.Sleep(1);
                // This method writes 33547 after 48324, while sumbitParam and sumbit1000BT1 write
                // 33543 at the same step.
                ret = privevio_mdx_register_set(regAddr, 33547);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48326);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4619);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48328);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5);
                Thread.Sleep(1);
                // 48192 with 4058 is written a second time here. sumbitParam and sumbit1000BT1
                // repeat it at the same point.
                ret = privevio_mdx_register_set(reg0Addr, 48192);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4058);
                Thread.Sleep(1);
                // 44054/0 and 44058/644 also appear in sumbitParam and sumbit1000BT1. After them,
                // this method continues with 33424, while those two continue with 33340.
                ret = privevio_mdx_register_set(reg0Addr, 44054);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 44058);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 644);
                Thread.Sleep(1);
                // The pairs from 33424 up to 33428 belong to this method only. The sequences
                // rejoin at 33303/20282.
                ret = privevio_mdx_register_set(reg0Addr, 33424);
                Thread.Sleep(1);
                // 16410 and 44 are written for 33424/33426 and again for 33466/33468, which are 42
                // higher.
                ret = privevio_mdx_register_set(regAddr, 16410);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33426);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33466);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16410);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33468);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44);
                Thread.Sleep(1);
                // Eight selectors, 33285 to 33299 in steps of 2, each take one value.
                ret = privevio_mdx_register_set(reg0Addr, 33285);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33287);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 293);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33289);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 293);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33291);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 293);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33293);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33295);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 288);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33297);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 293);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33299);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 304);
                Thread.Sleep(1);
                // 33430, 33472, 33470 and 33428 do not follow a steady step, so their order has to
                // be copied exactly as written.
                ret = privevio_mdx_register_set(reg0Addr, 33430);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 677);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33472);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 512);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33470);
                Thread.Sleep(1);
                // 41012 goes to regAddr after 33470 and again after 33428.
                ret = privevio_mdx_register_set(regAddr, 41012);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33428);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41012);
                Thread.Sleep(1);
                // From 33303/20282 to the handshake, the pairs match sumbitParam's.
                ret = privevio_mdx_register_set(reg0Addr, 33303);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 20282);
                Thread.Sleep(1);
                // Offsets 49176, 49172, 49190 and 49198 with 264, 265, 1886 and 1332 are the ones
                // sumbit1000BT1 writes directly as (phyAddr | offset) * 2.
                ret = privevio_mdx_register_set(reg0Addr, 49176);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 264);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 49172);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 265);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 49190);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1886);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 49198);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1332);
                Thread.Sleep(1);
                // The selectors 47136, 47152 and 47104 open the handshake in all six sequence
                // methods. Here, as in sumbitParam and sumbit1000BT1, they are sent without
                // pauses.
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 16);
                ret = privevio_mdx_register_set(reg0Addr, 47152);
                ret = privevio_mdx_register_set(regAddr, 0x8000);
                // After this write the loop waits for bit 6 (0x40) of the value read from regAddr
                // to become 1 before the next block is written.
                ret = privevio_mdx_register_set(reg0Addr, 47104);
                // This local hides the data field, so these polls never change the value that
                // regRead keeps.
                ushort data = 0;
                // i counts reads for the first poll and is set back to 0 before the second one.
                UInt32 i = 0;
                do
                {
                    // The read is tried 201 times (i = 0..200) with no pause between reads. On
                    // timeout a message box is shown and the method returns, skipping the success
                    // line and the rest of the sequence.
                    if (i > 200)
                    {
                        // The return happens inside the try and also skips the last line of the
                        // method, so ExecutingResult stays at the empty string set at the start.
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    // Masking with 0x40 and shifting right by 6 leaves 1 or 0; for example a read
                    // of 0x00C5 gives 0xC5 & 0x40 = 0x40, which becomes 1.
                    data &= 0x40;
                    data >>= 6;
                    i++;
                } while (data != 0x01);

                // From this pair to the end, the writes and the second poll are the same as in
                // sumbitParam. sumbitParam9000_100B writes 32769 here, and the NWAY and Errata
                // methods write 37120.
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 8960);
                // 47150/1, 47136/656, 40978/0 and the 40980 selector follow in this order in all
                // six sequence methods.
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 656);
                ret = privevio_mdx_register_set(reg0Addr, 40978);
                ret = privevio_mdx_register_set(regAddr, 0);
                // From here on, a run of regAddr writes follows a single reg0Addr write. The order
                // and the repeated values are part of the sequence, including consecutive
                // identical values.
                ret = privevio_mdx_register_set(reg0Addr, 40980);
                // This run holds 68 values, from 11270 to 10308, and matches sumbitParam's run
                // value for value. Comparing the counts is a quick check that an edit did not drop
                // or double a value.
                ret = privevio_mdx_register_set(regAddr, 11270);
                ret = privevio_mdx_register_set(regAddr, 11304);
                ret = privevio_mdx_register_set(regAddr, 11307);
                ret = privevio_mdx_register_set(regAddr, 11307);
                ret = privevio_mdx_register_set(regAddr, 11310);
                ret = privevio_mdx_register_set(regAddr, 11329);
                ret = privevio_mdx_register_set(regAddr, 12288);
                ret = privevio_mdx_register_set(regAddr, 7189);
                ret = privevio_mdx_register_set(regAddr, 12321);
                ret = privevio_mdx_register_set(regAddr, 5330);
                ret = privevio_mdx_register_set(regAddr, 12354);
                ret = privevio_mdx_register_set(regAddr, 5392);
                ret = privevio_mdx_register_set(regAddr, 12750);
                ret = privevio_mdx_register_set(regAddr, 20583);
                ret = privevio_mdx_register_set(regAddr, 12387);
                ret = privevio_mdx_register_set(regAddr, 3095);
                ret = privevio_mdx_register_set(regAddr, 12484);
                ret = privevio_mdx_register_set(regAddr, 23578);
                ret = privevio_mdx_register_set(regAddr, 12484);
                ret = privevio_mdx_register_set(regAddr, 12545);
                ret = privevio_mdx_register_set(regAddr, 8295);
                ret = privevio_mdx_register_set(regAddr, 7199);
                ret = privevio_mdx_register_set(regAddr, 9407);
                ret = privevio_mdx_register_set(regAddr, 7199);
                ret = privevio_mdx_register_set(regAddr, 42507);
                ret = privevio_mdx_register_set(regAddr, 8324);
                ret = privevio_mdx_register_set(regAddr, 55041);
                ret = privevio_mdx_register_set(regAddr, 12782);
                ret = privevio_mdx_register_set(regAddr, 4743);
                ret = privevio_mdx_register_set(regAddr, 7199);
                ret = privevio_mdx_register_set(regAddr, 8831);
                ret = privevio_mdx_register_set(regAddr, 54529);
                ret = privevio_mdx_register_set(regAddr, 33344);
                ret = privevio_mdx_register_set(regAddr, 42505);
                ret = privevio_mdx_register_set(regAddr, 34310);
                ret = privevio_mdx_register_set(regAddr, 41246);
                ret = privevio_mdx_register_set(regAddr, 54016);
                ret = privevio_mdx_register_set(regAddr, 53288);
                ret = privevio_mdx_register_set(regAddr, 53634);
                ret = privevio_mdx_register_set(regAddr, 2048);
                ret = privevio_mdx_register_set(regAddr, 53288);
                ret = privevio_mdx_register_set(regAddr, 53666);
                ret = privevio_mdx_register_set(regAddr, 8469);
                ret = privevio_mdx_register_set(regAddr, 49535);
                ret = privevio_mdx_register_set(regAddr, 49664);
                ret = privevio_mdx_register_set(regAddr, 10266);
                ret = privevio_mdx_register_set(regAddr, 25132);
                ret = privevio_mdx_register_set(regAddr, 43268);
                ret = privevio_mdx_register_set(regAddr, 32799);
                // The two zeros with 40976 between them belong to the run; none of them is a
                // reg0Addr selector.
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(regAddr, 40976);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(regAddr, 43272);
                ret = privevio_mdx_register_set(regAddr, 53348);
                ret = privevio_mdx_register_set(regAddr, 53635);
                ret = privevio_mdx_register_set(regAddr, 55041);
                ret = privevio_mdx_register_set(regAddr, 24678);
                ret = privevio_mdx_register_set(regAddr, 24568);
                ret = privevio_mdx_register_set(regAddr, 8874);
                ret = privevio_mdx_register_set(regAddr, 5537);
                ret = privevio_mdx_register_set(regAddr, 55041);
                ret = privevio_mdx_register_set(regAddr, 24516);
                ret = privevio_mdx_register_set(regAddr, 11310);
                ret = privevio_mdx_register_set(regAddr, 50306);
                ret = privevio_mdx_register_set(regAddr, 8870);
                ret = privevio_mdx_register_set(regAddr, 49533);
                ret = privevio_mdx_register_set(regAddr, 49664);
                ret = privevio_mdx_register_set(regAddr, 10308);
                // Selector 40986 ends the run. Its value 0 is followed by the 40970..40960 pairs.
                ret = privevio_mdx_register_set(reg0Addr, 40986);
                ret = privevio_mdx_register_set(regAddr, 0);
                // Selectors 40970, 40968, 40966, 40964, 40962 and 40960 count down by 2. This
                // method writes 2112, 677, 2070, 0, 12563 and 45146 to them.
                ret = privevio_mdx_register_set(reg0Addr, 40970);
                ret = privevio_mdx_register_set(regAddr, 2112);
                ret = privevio_mdx_register_set(reg0Addr, 40968);
                ret = privevio_mdx_register_set(regAddr, 677);
                ret = privevio_mdx_register_set(reg0Addr, 40966);
                ret = privevio_mdx_register_set(regAddr, 2070);
                ret = privevio_mdx_register_set(reg0Addr, 40964);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 40962);
                ret = privevio_mdx_register_set(regAddr, 12563);
                ret = privevio_mdx_register_set(reg0Addr, 40960);
                ret = privevio_mdx_register_set(regAddr, 45146);
                // 47136 takes 528 here. It took 16 at the start of the handshake and takes 0 in
                // the closing writes.
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 528);

                // 47150, 32800 and 47136 each get 0, replacing the 1, 8960 and 656 written after
                // the first poll (47136 last held 528).
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 0);
                // The second poll waits for bit 6 to drop back to 0, with the same 201-read limit
                // and early return.
                ret = privevio_mdx_register_set(reg0Addr, 47104);

                // Reset so that the second poll gets its own limit of 201 reads.
                i = 0;
                do
                {
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    data &= 0x40;
                    data >>= 6;
                    i++;
                } while (data != 0x00);

                // Reached only when both polls ended without a timeout and no exception was
                // raised.
                ExecLogsWriter("9010A-V2 100B-T1 initialization success");
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                // The error text follows the heading, so the result reads "Phy Initialization: "
                // followed by the exception.
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            // In binary mode the log is kept only in RuntimeExecLogs; this method copies it
            // nowhere else.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Same layout as sumbitParam9010_100B with a different value list; its polls compare the
        /// whole word read, not just bit 6.
        /// </summary>
        public void sumbitParam9000_100B()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Phy Initialization: ");
            int ret;
            // Declared before the try, so both polls and the checks after them share one variable.
            ushort data = 0;
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            try
            {
                UInt32 reg0Addr = 0;
                UInt32 regAddr = 0;

                // The same four address pairs as in the other sequence methods, with PHY 3 as the
                // fallback.
                if (SelectedPhyIdMode == "PHY 0")
                {
                    reg0Addr = 3754092;
                    regAddr = 3754096;
                }
                else if (SelectedPhyIdMode == "PHY 1")
                {
                    reg0Addr = 3885164;
                    regAddr = 3885168;
                }
                else if (SelectedPhyIdMode == "PHY 2")
                {
                    reg0Addr = 4016236;
                    regAddr = 4016240;
                }
                else
                {
                    reg0Addr = 4147308;
                    regAddr = 4147312;
                }

                // The trailing hex note gives the same value as the decimal 56326.
                ret = privevio_mdx_register_set(reg0Addr, 56326); //dc06
                // Every write in this method is followed by a 1 ms pause, including the long run
                // of regAddr values.
                Thread.Sleep(1);
                // 56326/3576 is the only pair before the handshake here. The 9010 sequences have a
                // long block at this point.
                ret = privevio_mdx_register_set(regAddr, 3576);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47152);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0x8000);
                Thread.Sleep(1);
                // This loop ends only when the full 16-bit word equals exactly 0x40. A read of
                // 0x41 keeps looping, unlike the masked polls in the other methods.
                ret = privevio_mdx_register_set(reg0Addr, 47104);
                // This pause comes before the first read. In the 9010 sequences the poll starts
                // right after the 47104 write.
                Thread.Sleep(1);
                UInt32 i = 0;
                do
                {
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    // Only a read of exactly 0x0040 ends this loop. Reads such as 0x00C0 or 0x0000
                    // keep it going until the limit.
                    ret = privevio_mdx_register_get(regAddr, out data);
                    i++;
                } while (data != 0x40);

                ret = privevio_mdx_register_set(reg0Addr, 32800);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 32769);
                Thread.Sleep(1);
                // After the poll, 47150/1, 47136/656, 40978/0 and the 40980 selector follow, as in
                // the other methods.
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 656);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40978);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40980);
                Thread.Sleep(1);
                // This run holds 41 values, from 11270 to the second 8538, and is written only by
                // this method.
                ret = privevio_mdx_register_set(regAddr, 11270);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11280);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11283);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11287);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11291);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11299);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55056);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24704);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55070);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 32684);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 9942);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12578);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1698);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41480);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 33057);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 9881);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57511);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1313);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8858);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12948);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 21505);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 9209);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42528);
                Thread.Sleep(1);
                // 34320 appears three times in this run, here and two more times further down.
                ret = privevio_mdx_register_set(regAddr, 34320);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4733);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8353);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42512);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4702);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55041);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16412);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24643);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34320);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55052);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8470);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55041);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12407);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 15399);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8538);
                Thread.Sleep(1);
                // The run ends with 8538, 34320, 8538. Both 8538 writes are kept.
                ret = privevio_mdx_register_set(regAddr, 34320);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8538);
                Thread.Sleep(1);
                // 40986 ends the run. The 40970..40960 pairs that follow take 379, 277, 160, 1016,
                // 12952 and 63136, which are not the values the 9010 sequences use.
                ret = privevio_mdx_register_set(reg0Addr, 40986);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40970);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 379);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40968);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 277);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40966);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 160);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40964);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40962);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12952);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40960);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63136);
                Thread.Sleep(1);
                // 47136 takes 528 here, the same value as at this step in sumbitParam9010_100B.
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 528);
                Thread.Sleep(1);
                // This pair writes 0 to reg0Addr itself before the closing writes; it is kept in
                // this position.
                ret = privevio_mdx_register_set(reg0Addr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                // Then 47150, 32800 and 47136 are set to 0, as in the other sequences.
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                // The loop exits only when the whole word reads 0, within the same 201-read limit.
                ret = privevio_mdx_register_set(reg0Addr, 47104);
                // A pause after the selector before the second poll starts reading.
                Thread.Sleep(1);

                // Reset so that the second poll gets its own limit of 201 reads.
                i = 0;
                do
                {
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    i++;
                } while (data != 0x00);

                // These writes come after the poll and before the success line, so a timeout skips
                // them.
                ret = privevio_mdx_register_set(reg0Addr, 48320);
                // These pairs follow the second poll and are written only by this method. 48320
                // and 48322 step by 2.
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 329);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48322);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58);
                Thread.Sleep(1);
                // 42408 takes 1 between the 4832x pairs and the two 48132 writes.
                ret = privevio_mdx_register_set(reg0Addr, 42408);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48132);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16155);
                Thread.Sleep(1);
                // 48132 is selected twice in a row. It takes 16155 first and then 16027, and both
                // writes stay in this order.
                ret = privevio_mdx_register_set(reg0Addr, 48132);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16027);
                Thread.Sleep(1);

                // The success text matches the one in sumbitParam9010_100B, so the log does not
                // tell the two methods apart.
                ExecLogsWriter("9010A-V2 100B-T1 initialization success");
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                // Exceptions are logged after the heading. Writes already sent are not undone.
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            // The log is shown only outside binary mode. A timeout return never reaches this line.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Sleep/wake setup for the selected PHY. Some registers are addressed directly as (phyAddr
        /// | offset) * 2 instead of through the reg0Addr/regAddr pair.
        /// </summary>
        public void sumbit1000BT1()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            // This heading differs from the "Phy Initialization: " used by the other five sequence
            // methods.
            ExecLogsWriter("1000B-T1 Sleep/Wake Initialization: ");
            int ret;
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            try
            {
                UInt32 reg0Addr = 0;
                UInt32 regAddr = 0;
                // phyAddr is the unshifted base of the selected PHY. With it, (phyAddr | 48192) *
                // 2 for PHY 0 = (0x1C0000 | 0xBC40) * 2 = 0x397880.
                UInt32 phyAddr = 0;

                // The three values in each branch belong together: reg0Addr and regAddr equal
                // (phyAddr | 0xA436) * 2 and (phyAddr | 0xA438) * 2 for the same phyAddr. For PHY
                // 1, 0x1DA436 * 2 = 3885164.
                if (SelectedPhyIdMode == "PHY 0")
                {
                    reg0Addr = 3754092;
                    regAddr = 3754096;
                    // The same PHY 0 base that mapping() uses.
                    phyAddr = 0x1c0000;
                }
                else if (SelectedPhyIdMode == "PHY 1")
                {
                    reg0Addr = 3885164;
                    regAddr = 3885168;
                    phyAddr = 0x1d0000;
                }
                else if (SelectedPhyIdMode == "PHY 2")
                {
                    reg0Addr = 4016236;
                    regAddr = 4016240;
                    phyAddr = 0x1e0000;
                }
                else
                {
                    reg0Addr = 4147308;
                    regAddr = 4147312;
                    phyAddr = 0x1f0000;
                }

                // These direct writes use offsets that sumbitParam sends through reg0Addr/regAddr.
                // Keep the * 2 outside the OR: (phyAddr | x) * 2 differs from phyAddr | (x * 2).
                ret = privevio_mdx_register_set((phyAddr | 48192) * 2, 4058);
                // Example for PHY 0 and offset 48324 (0xBCC4): (0x1C0000 | 0xBCC4) * 2 = 0x1CBCC4
                // * 2 = 0x397988.
                Thread.Sleep(1);
                // 33543 here. sumbitParam9010_100B writes 33547 to offset 48324 through its
                // address pair.
                ret = privevio_mdx_register_set((phyAddr | 48324) * 2, 33543);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set((phyAddr | 48326) * 2, 4619);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set((phyAddr | 48328) * 2, 5);
                Thread.Sleep(1);
                // Offset 48192 is written a second time with the same 4058, as in the paired
                // versions in the other methods.
                ret = privevio_mdx_register_set((phyAddr | 48192) * 2, 4058);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set((phyAddr | 44054) * 2, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set((phyAddr | 44058) * 2, 644);
                Thread.Sleep(1);
                // Here the sequence returns to pairs through reg0Addr and regAddr; the order of
                // the pairs is kept as it is.
                ret = privevio_mdx_register_set(reg0Addr, 33340);
                Thread.Sleep(1);
                // The pairs from 33340 to 33388 are the same, value for value, as the list at this
                // point in sumbitParam.
                ret = privevio_mdx_register_set(regAddr, 16418);
                Thread.Sleep(1);
                // Each value belongs to the selector written just before it. Swapping two lines
                // pairs a value with the wrong selector.
                ret = privevio_mdx_register_set(reg0Addr, 33342);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 124);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33382);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16418);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33384);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 124);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33355);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55836);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33363);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7168);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33257);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 224);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33259);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 255);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33265);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 218);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33269);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 261);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33357);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12057);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33365);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8192);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33353);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 60937);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33361);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8724);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33349);
                Thread.Sleep(1);
                // 13 followed by 5638 is written here for 33349/33351 and again for 33307/33309.
                ret = privevio_mdx_register_set(regAddr, 13);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33351);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5638);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33307);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33309);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5638);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33346);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2560);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33388);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2725);
                Thread.Sleep(1);
                // A direct write of 3 to offset 44062, placed between two pairs.
                ret = privevio_mdx_register_set((phyAddr | 44062) * 2, 3);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33303);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 20282);
                Thread.Sleep(1);
                // Offsets 49176..49198 take 264, 265, 1886 and 1332 here, written directly without
                // the address pair.
                ret = privevio_mdx_register_set((phyAddr | 49176) * 2, 264);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set((phyAddr | 49172) * 2, 265);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set((phyAddr | 49190) * 2, 1886);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set((phyAddr | 49198) * 2, 1332);
                Thread.Sleep(1);
                // These four writes and the 47104 selector are sent without pauses, as in
                // sumbitParam.
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 16);
                ret = privevio_mdx_register_set(reg0Addr, 47152);
                ret = privevio_mdx_register_set(regAddr, 0x8000);
                // Waits for bit 6 to become 1, up to 201 reads, before the long block of values
                // goes to regAddr.
                ret = privevio_mdx_register_set(reg0Addr, 47104);
                ushort data = 0;
                UInt32 i = 0;
                do
                {
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    data &= 0x40;
                    data >>= 6;
                    i++;
                } while (data != 0x01);

                // 32800/8960 matches sumbitParam. Unlike that method, every write from here on is
                // followed by a 1 ms pause.
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8960);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 656);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40978);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40980);
                Thread.Sleep(1);
                // Every value from here until the next reg0Addr write goes to regAddr in turn,
                // with a 1 ms pause after each; inserting or dropping one shifts all later values.
                ret = privevio_mdx_register_set(regAddr, 11270);
                Thread.Sleep(1);
                // The run from 11270 to the final 2048 holds 247 values. It begins with the same
                // 11270 as sumbitParam's run and then differs.
                ret = privevio_mdx_register_set(regAddr, 11275);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11278);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11282);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11285);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11288);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7199);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7205);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7208);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5645);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 9318);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44296);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7195);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 9364);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7220);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7277);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5537);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 9373);
                Thread.Sleep(1);
                // 53288 followed by 53634 appears three times close together, followed each time
                // by a different value: 8324, 8831 and 9407.
                ret = privevio_mdx_register_set(regAddr, 53288);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53634);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8324);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53288);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53634);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8831);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53288);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53634);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 9407);
                Thread.Sleep(1);
                // 54531, 33392, 54528 is the first of many groups in which 54531 and 54528
                // surround one changing value.
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 33392);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2048);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52738);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52993);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16385);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2048);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57359);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 6657);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2048);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                // The same shape with 49152 in the middle. 54531, 49152, 54528 recurs later in
                // this run.
                ret = privevio_mdx_register_set(regAddr, 49152);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 35896);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7214);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2048);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52740);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52993);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16386);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2048);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55070);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24784);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24977);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 25778);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57359);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 6657);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11372);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55042);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 17928);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55049);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 17209);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53340);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53670);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55049);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12388);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7252);
                Thread.Sleep(1);
                // Each 57400 in this run is followed by a value from 3080 to 3112: here 3096,
                // later 3104, 3080 and 3112.
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3096);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52740);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52993);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16386);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57359);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 6658);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55049);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13212);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3159);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55042);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16936);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11372);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41744);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52768);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52993);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16389);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57359);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 6660);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55042);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 25000);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55049);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12388);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7274);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3104);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52740);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52993);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16386);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57359);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 6657);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2048);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55049);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13113);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 23795);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24672);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 25960);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11507);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49152);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24820);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55040);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 25579);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41536);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11510);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49155);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                // 54016, 53370, 53639, 55070, 16529 occurs here and once more further down.
                ret = privevio_mdx_register_set(regAddr, 54016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53370);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53639);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55070);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16529);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41744);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                // 57400, 3080, 7214 occurs four times in this run.
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3080);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7214);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53340);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53702);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7220);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3080);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7214);
                Thread.Sleep(1);
                // 55040, 13304 is followed by 7405 here and by 7397 where it appears again later.
                ret = privevio_mdx_register_set(regAddr, 55040);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13304);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7405);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 25835);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11406);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41730);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53492);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53702);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49160);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55049);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24723);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12958);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7339);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11510);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41536);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3112);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7214);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11507);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49155);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53370);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53639);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55070);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16529);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41744);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3080);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7214);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53340);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53702);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49156);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7220);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3080);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7214);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55049);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13306);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7405);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24382);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49157);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41217);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3088);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52740);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52993);
                Thread.Sleep(1);
                // This 55040, 13304 pair is followed by 7397, unlike the earlier pair, which is
                // followed by 7405.
                ret = privevio_mdx_register_set(regAddr, 55040);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13304);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7397);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55052);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24450);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24386);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49158);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52800);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44802);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 52993);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16390);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49159);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55040);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16415);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11507);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49152);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41732);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55045);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16386);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11510);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41732);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 41568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 35896);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7214);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54531);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49152);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54528);
                Thread.Sleep(1);
                // The last value of the run. The 40986 selector that follows ends it, as in the
                // other sequences.
                ret = privevio_mdx_register_set(regAddr, 2048);
                Thread.Sleep(1);
                // The 40970..40960 countdown takes a third set of values in this method: 1213,
                // 637, 130, 1179, 13459 and 62565.
                ret = privevio_mdx_register_set(reg0Addr, 40986);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40970);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1213);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40968);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 637);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40966);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 130);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40964);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1179);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40962);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13459);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 40960);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 62565);
                Thread.Sleep(1);
                // 47136/528 comes before extra pairs that only this method writes: 42392/2 and
                // 42262/1.
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 528);
                Thread.Sleep(1);
                // 42392 and 42262 each take one small value before the second long run starts.
                ret = privevio_mdx_register_set(reg0Addr, 42392);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 42262);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1);
                Thread.Sleep(1);
                // Selector 34206 opens a second run of 251 regAddr values, from 44933 to the final
                // 0x0000.
                ret = privevio_mdx_register_set(reg0Addr, 34206);
                Thread.Sleep(1);
                // As in the first run, values go to regAddr one after another with no selector
                // between them.
                ret = privevio_mdx_register_set(regAddr, 44933);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 43695);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34228);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44933);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 47791);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34262);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 61058);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 50432);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 645);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55727);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2141);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 646);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 23983);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2548);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57475);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8108);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8707);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44809);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 60640);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 33567);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63010);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58499);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8160);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 33556);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63010);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58499);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5295);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2548);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44933);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55032);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 61289);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24834);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12790);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44328);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 28863);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34660);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 561);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63149);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 10343);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 26370);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12790);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44328);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24255);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34666);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 561);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63149);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 10325);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 27906);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12790);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 61233);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14593);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 40465);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 61203);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14594);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 40475);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57735);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 36780);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 10277);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44073);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11438);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14527);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34672);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13537);
                Thread.Sleep(1);
                // 34703 is followed by a value near 63000 and then 58759, four times: 63272,
                // 63273, 63016 and 63017.
                ret = privevio_mdx_register_set(regAddr, 34703);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58759);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 36782);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8895);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34681);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13537);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34703);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63273);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58759);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 36782);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4833);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34703);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63016);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58759);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 36782);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2273);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34703);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63017);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58759);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 36799);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34675);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 561);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63215);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 38654);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 65020);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63994);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 61289);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 64430);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 943);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34636);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 25602);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12790);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 61233);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 26370);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12790);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7473);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 24834);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12790);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7473);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44344);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 26815);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34684);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 561);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 63215);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12601);
                Thread.Sleep(1);
                // From here the run repeats 4921 followed by a value that grows by 256: 158, 414,
                // 670, 926, 1182 and 1438.
                ret = privevio_mdx_register_set(regAddr, 158);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 10223);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4921);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 414);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 17903);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4921);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 670);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 23535);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4921);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 926);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4847);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4921);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1182);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8687);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4921);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1438);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 943);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34636);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44935);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16559);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34607);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 191);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34687);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 561);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 45759);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34690);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13487);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34624);
                Thread.Sleep(1);
                // The group 54272, 191, 34687, 561, 45759, 34690, 568 appears three times. The
                // third copy has 447 and ends with 13486 instead of 13487.
                ret = privevio_mdx_register_set(regAddr, 54272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 191);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34687);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 561);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 45759);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34690);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13487);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34636);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 54272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 447);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34687);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 561);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 45759);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34690);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13486);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 23508);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 32514);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12722);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44618);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57991);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 35811);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34700);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 61301);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57510);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 19169);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42571);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3332);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 22543);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14341);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 40874);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57512);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 50401);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 43205);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44322);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1660);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2047);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 11264);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 482);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34701);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 58247);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 36379);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 17835);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 53687);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55231);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34693);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 568);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13486);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7636);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 32514);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12722);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 33282);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14388);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 44556);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 28674);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14380);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34050);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14380);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 49031);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 34818);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 14388);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 57475);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5366);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8932);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 33556);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 65519);
                Thread.Sleep(1);
                // 38654, 65020 also appears earlier in this run. It is followed by 1272 there and
                // by 1024 here.
                ret = privevio_mdx_register_set(regAddr, 38654);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 65020);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1024);
                Thread.Sleep(1);
                // 42262 here is a value written to regAddr, although the same number is used
                // earlier as a reg0Addr selector.
                ret = privevio_mdx_register_set(regAddr, 42262);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4517);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 38946);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42036);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 65445);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 47728);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42428);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 48036);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 27896);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42434);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12496);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12800);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 56836);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 21412);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 28272);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42418);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 65445);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 45090);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 42028);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8868);
                Thread.Sleep(1);
                // 47104 here is a value in the run written to regAddr. It is not the reg0Addr
                // 47104 write that starts a poll.
                ret = privevio_mdx_register_set(regAddr, 47104);
                Thread.Sleep(1);
                // The hex literals are part of the same run as the decimal values before them; the
                // choice of notation carries no meaning.
                ret = privevio_mdx_register_set(regAddr, 0x1E00);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0x6400);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0x0000);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0x0000);
                Thread.Sleep(1);
                // Selectors 47128, 47130, 47132 and 47134 step by 2 and take 2137, 2546, 2534 and
                // 0.
                ret = privevio_mdx_register_set(reg0Addr, 47128);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2137);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47130);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2546);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47132);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2534);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47134);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                // 47154 with 7 is written only in this method and ends the extra block.
                ret = privevio_mdx_register_set(reg0Addr, 47154);
                Thread.Sleep(1);
                // No pause follows this write before the next pair.
                ret = privevio_mdx_register_set(regAddr, 7);
                // The three closing zeros for 47150, 32800 and 47136 follow, as in the other
                // sequences.
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                // Final poll for bit 6 to read 0; on timeout the success line is not written.
                ret = privevio_mdx_register_set(reg0Addr, 47104);

                // Reset so that the final poll gets its own limit of 201 reads.
                i = 0;
                do
                {
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    data &= 0x40;
                    data >>= 6;
                    i++;
                } while (data != 0x00);

                // This success text names the sleep handshake, so the log tells this sequence
                // apart from sumbitParam.
                ExecLogsWriter("9010A-V2 1000B-T1 sleep handshake initialization success");
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            // A poll timeout returns before this line, so the log is not shown in that case.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// The same sequence as sumbitParam9010_100B after its first block, but that first block
        /// here contains the extra pairs also found in sumbit1000BT1. Its success line names
        /// 1000B-T1.
        /// </summary>
        public void sumbitParam()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            // The common heading. The success line at the end is what names 1000B-T1.
            ExecLogsWriter("Phy Initialization: ");
            int ret;
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            try
            {
                UInt32 reg0Addr = 0;
                UInt32 regAddr = 0;

                // The same address pairs as in the other sequences. Any other text targets PHY 3.
                if (SelectedPhyIdMode == "PHY 0")
                {
                    reg0Addr = 3754092;
                    regAddr = 3754096;
                }
                else if (SelectedPhyIdMode == "PHY 1")
                {
                    reg0Addr = 3885164;
                    regAddr = 3885168;
                }
                else if (SelectedPhyIdMode == "PHY 2")
                {
                    reg0Addr = 4016236;
                    regAddr = 4016240;
                }
                else
                {
                    reg0Addr = 4147308;
                    regAddr = 4147312;
                }
                // Every write in this first block is followed by a 1 ms pause, up to the 47136
                // selector of the handshake.
                ret = privevio_mdx_register_set(reg0Addr, 48192);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4058);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48324);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 33543);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48326);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4619);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48328);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48192);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 4058);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 44054);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 44058);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 644);
                Thread.Sleep(1);
                // The pairs from 33340 to 33388 are the same as at this point in sumbit1000BT1.
                ret = privevio_mdx_register_set(reg0Addr, 33340);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16418);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33342);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 124);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33382);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16418);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33384);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 124);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33355);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 55836);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33363);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 7168);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33257);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 224);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33259);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 255);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33265);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 218);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33269);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 261);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33357);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 12057);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33365);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8192);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33353);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 60937);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33361);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 8724);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33349);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33351);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5638);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33307);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 13);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33309);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5638);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33346);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2560);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33388);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 2725);
                Thread.Sleep(1);
                // Offset 44062 is written through the pair here, while sumbit1000BT1 writes it
                // directly as (phyAddr | 44062) * 2.
                ret = privevio_mdx_register_set(reg0Addr, 44062);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 3);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 33303);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 20282);
                Thread.Sleep(1);
                // Offsets 49176..49198 go through the address pair here, while sumbit1000BT1
                // writes them directly.
                ret = privevio_mdx_register_set(reg0Addr, 49176);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 264);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 49172);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 265);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 49190);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1886);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 49198);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 1332);
                Thread.Sleep(1);
                // From here on, the writes and both polls are the same as in sumbitParam9010_100B.
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 16);
                ret = privevio_mdx_register_set(reg0Addr, 47152);
                ret = privevio_mdx_register_set(regAddr, 0x8000);
                ret = privevio_mdx_register_set(reg0Addr, 47104);
                // Waits for bit 6 to become 1 before the block of regAddr values is sent without
                // pauses.
                ushort data = 0;
                UInt32 i = 0;
                do
                {
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    data &= 0x40;
                    data >>= 6;
                    i++;
                } while (data != 0x01);

                // After the poll, the pairs run without pauses.
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 8960);
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 656);
                ret = privevio_mdx_register_set(reg0Addr, 40978);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 40980);
                // The same 68-value run as in sumbitParam9010_100B.
                ret = privevio_mdx_register_set(regAddr, 11270);
                ret = privevio_mdx_register_set(regAddr, 11304);
                ret = privevio_mdx_register_set(regAddr, 11307);
                ret = privevio_mdx_register_set(regAddr, 11307);
                ret = privevio_mdx_register_set(regAddr, 11310);
                ret = privevio_mdx_register_set(regAddr, 11329);
                ret = privevio_mdx_register_set(regAddr, 12288);
                ret = privevio_mdx_register_set(regAddr, 7189);
                ret = privevio_mdx_register_set(regAddr, 12321);
                ret = privevio_mdx_register_set(regAddr, 5330);
                ret = privevio_mdx_register_set(regAddr, 12354);
                ret = privevio_mdx_register_set(regAddr, 5392);
                ret = privevio_mdx_register_set(regAddr, 12750);
                ret = privevio_mdx_register_set(regAddr, 20583);
                ret = privevio_mdx_register_set(regAddr, 12387);
                ret = privevio_mdx_register_set(regAddr, 3095);
                ret = privevio_mdx_register_set(regAddr, 12484);
                ret = privevio_mdx_register_set(regAddr, 23578);
                ret = privevio_mdx_register_set(regAddr, 12484);
                ret = privevio_mdx_register_set(regAddr, 12545);
                ret = privevio_mdx_register_set(regAddr, 8295);
                ret = privevio_mdx_register_set(regAddr, 7199);
                ret = privevio_mdx_register_set(regAddr, 9407);
                ret = privevio_mdx_register_set(regAddr, 7199);
                ret = privevio_mdx_register_set(regAddr, 42507);
                ret = privevio_mdx_register_set(regAddr, 8324);
                ret = privevio_mdx_register_set(regAddr, 55041);
                ret = privevio_mdx_register_set(regAddr, 12782);
                ret = privevio_mdx_register_set(regAddr, 4743);
                ret = privevio_mdx_register_set(regAddr, 7199);
                ret = privevio_mdx_register_set(regAddr, 8831);
                ret = privevio_mdx_register_set(regAddr, 54529);
                ret = privevio_mdx_register_set(regAddr, 33344);
                ret = privevio_mdx_register_set(regAddr, 42505);
                ret = privevio_mdx_register_set(regAddr, 34310);
                ret = privevio_mdx_register_set(regAddr, 41246);
                ret = privevio_mdx_register_set(regAddr, 54016);
                ret = privevio_mdx_register_set(regAddr, 53288);
                ret = privevio_mdx_register_set(regAddr, 53634);
                ret = privevio_mdx_register_set(regAddr, 2048);
                ret = privevio_mdx_register_set(regAddr, 53288);
                ret = privevio_mdx_register_set(regAddr, 53666);
                ret = privevio_mdx_register_set(regAddr, 8469);
                ret = privevio_mdx_register_set(regAddr, 49535);
                ret = privevio_mdx_register_set(regAddr, 49664);
                ret = privevio_mdx_register_set(regAddr, 10266);
                ret = privevio_mdx_register_set(regAddr, 25132);
                ret = privevio_mdx_register_set(regAddr, 43268);
                ret = privevio_mdx_register_set(regAddr, 32799);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(regAddr, 40976);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(regAddr, 43272);
                ret = privevio_mdx_register_set(regAddr, 53348);
                ret = privevio_mdx_register_set(regAddr, 53635);
                ret = privevio_mdx_register_set(regAddr, 55041);
                ret = privevio_mdx_register_set(regAddr, 24678);
                ret = privevio_mdx_register_set(regAddr, 24568);
                ret = privevio_mdx_register_set(regAddr, 8874);
                ret = privevio_mdx_register_set(regAddr, 5537);
                ret = privevio_mdx_register_set(regAddr, 55041);
                ret = privevio_mdx_register_set(regAddr, 24516);
                ret = privevio_mdx_register_set(regAddr, 11310);
                ret = privevio_mdx_register_set(regAddr, 50306);
                ret = privevio_mdx_register_set(regAddr, 8870);
                ret = privevio_mdx_register_set(regAddr, 49533);
                ret = privevio_mdx_register_set(regAddr, 49664);
                ret = privevio_mdx_register_set(regAddr, 10308);
                // 40986 ends the run. The countdown values match sumbitParam9010_100B.
                ret = privevio_mdx_register_set(reg0Addr, 40986);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 40970);
                ret = privevio_mdx_register_set(regAddr, 2112);
                ret = privevio_mdx_register_set(reg0Addr, 40968);
                ret = privevio_mdx_register_set(regAddr, 677);
                ret = privevio_mdx_register_set(reg0Addr, 40966);
                ret = privevio_mdx_register_set(regAddr, 2070);
                ret = privevio_mdx_register_set(reg0Addr, 40964);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 40962);
                ret = privevio_mdx_register_set(regAddr, 12563);
                ret = privevio_mdx_register_set(reg0Addr, 40960);
                ret = privevio_mdx_register_set(regAddr, 45146);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 528);

                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 0);
                // This selector comes just before the final poll for bit 6 to clear.
                ret = privevio_mdx_register_set(reg0Addr, 47104);

                // Waits for bit 6 to clear; up to 201 reads, then a message box and an early
                // return.
                i = 0;
                do
                {
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    data &= 0x40;
                    data >>= 6;
                    i++;
                } while (data != 0x00);

                // The text names 1000B-T1, which tells this run apart from sumbitParam9010_100B in
                // the log.
                ExecLogsWriter("9010A-V2 1000B-T1 initialization success");
                ExecLogsNewLine();
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Short sequence with whole-word polls. The second poll allows up to 2001 reads instead of
        /// 201, and no success line is logged, so on success the log holds only the heading.
        /// </summary>
        public void sumbitParam9010_NWAY()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Phy Initialization: ");
            int ret;
            // Declared before the try, so both whole-word polls share one variable.
            ushort data = 0;
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            try
            {
                UInt32 reg0Addr = 0;
                UInt32 regAddr = 0;

                if (SelectedPhyIdMode == "PHY 0")
                {
                    reg0Addr = 3754092;
                    regAddr = 3754096;
                }
                else if (SelectedPhyIdMode == "PHY 1")
                {
                    reg0Addr = 3885164;
                    regAddr = 3885168;
                }
                else if (SelectedPhyIdMode == "PHY 2")
                {
                    reg0Addr = 4016236;
                    regAddr = 4016240;
                }
                else
                {
                    reg0Addr = 4147308;
                    regAddr = 4147312;
                }

                // 42314/64006 is written only here. sumbitParam9010_Errata_1 starts at the next
                // pair, 48202/5886.
                ret = privevio_mdx_register_set(reg0Addr, 42314);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 64006);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 48202);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5886);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47152);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0x8000);
                Thread.Sleep(1);
                // The 47104 selector and a 1 ms pause come before the first read.
                ret = privevio_mdx_register_set(reg0Addr, 47104);
                Thread.Sleep(1);
                UInt32 i = 0;
                do
                {
                    // The first poll keeps the limit of 201 reads; the second one below allows
                    // 2001.
                    if (i > 200)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    // The loop ends only when the word read is exactly 0x40.
                    ret = privevio_mdx_register_get(regAddr, out data);
                    i++;
                } while (data != 0x40);

                // 37120 is written here, and sumbitParam9010_Errata_1 writes the same value at
                // this step.
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 37120);
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 656);
                ret = privevio_mdx_register_set(reg0Addr, 40978);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 40980);
                // A run of 14 values. Its last three, 55040, 34831 and 9773, make up the whole run
                // in sumbitParam9010_Errata_1.
                ret = privevio_mdx_register_set(regAddr, 11267);
                ret = privevio_mdx_register_set(regAddr, 11271);
                ret = privevio_mdx_register_set(regAddr, 11275);
                ret = privevio_mdx_register_set(regAddr, 24660);
                ret = privevio_mdx_register_set(regAddr, 42753);
                ret = privevio_mdx_register_set(regAddr, 54528);
                ret = privevio_mdx_register_set(regAddr, 8456);
                ret = privevio_mdx_register_set(regAddr, 16468);
                ret = privevio_mdx_register_set(regAddr, 34561);
                ret = privevio_mdx_register_set(regAddr, 42826);
                ret = privevio_mdx_register_set(regAddr, 8414);
                ret = privevio_mdx_register_set(regAddr, 55040);
                ret = privevio_mdx_register_set(regAddr, 34831);
                ret = privevio_mdx_register_set(regAddr, 9773);
                // Only 40964, 40962 and 40960 get values here. The 40970, 40968 and 40966 pairs of
                // the longer sequences are not written.
                ret = privevio_mdx_register_set(reg0Addr, 40986);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 40964);
                ret = privevio_mdx_register_set(regAddr, 1580);
                ret = privevio_mdx_register_set(reg0Addr, 40962);
                ret = privevio_mdx_register_set(regAddr, 221);
                ret = privevio_mdx_register_set(reg0Addr, 40960);
                ret = privevio_mdx_register_set(regAddr, 28935);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 528);

                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 0);
                // Written right before the final poll, with no pause.
                ret = privevio_mdx_register_set(reg0Addr, 47104);

                i = 0;
                do
                {
                    // The higher limit gives this final poll about ten times as many reads before
                    // the timeout message.
                    if (i > 2000)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    // Whole-word test for 0, as in sumbitParam9000_100B.
                    ret = privevio_mdx_register_get(regAddr, out data);
                    i++;
                } while (data != 0x00);
            }
            catch (Exception err)
            {
                // On success the log holds only the heading. An exception adds its text after it.
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// A shorter variant of sumbitParam9010_NWAY. Both of its polls allow up to 2001 reads, and
        /// again no success line is written.
        /// </summary>
        public void sumbitParam9010_Errata_1()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Phy Initialization: ");
            int ret;
            // Shared by both polls, which compare whole words.
            ushort data = 0;
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            try
            {
                UInt32 reg0Addr = 0;
                UInt32 regAddr = 0;

                if (SelectedPhyIdMode == "PHY 0")
                {
                    reg0Addr = 3754092;
                    regAddr = 3754096;
                }
                else if (SelectedPhyIdMode == "PHY 1")
                {
                    reg0Addr = 3885164;
                    regAddr = 3885168;
                }
                else if (SelectedPhyIdMode == "PHY 2")
                {
                    reg0Addr = 4016236;
                    regAddr = 4016240;
                }
                else
                {
                    reg0Addr = 4147308;
                    regAddr = 4147312;
                }

                // Starts with the second pair of sumbitParam9010_NWAY.
                ret = privevio_mdx_register_set(reg0Addr, 48202);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 5886);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 16);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47152);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(regAddr, 0x8000);
                Thread.Sleep(1);
                ret = privevio_mdx_register_set(reg0Addr, 47104);
                Thread.Sleep(1);
                UInt32 i = 0;
                do
                {
                    // Both polls in this method allow 2001 reads, with i running from 0 to 2000.
                    if (i > 2000)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    ret = privevio_mdx_register_get(regAddr, out data);
                    i++;
                } while (data != 0x40);

                // 37120 is written here, as in sumbitParam9010_NWAY.
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 37120);
                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 1);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 656);
                ret = privevio_mdx_register_set(reg0Addr, 40978);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 40980);
                // Three values, the last three of the run in sumbitParam9010_NWAY.
                ret = privevio_mdx_register_set(regAddr, 55040);
                ret = privevio_mdx_register_set(regAddr, 34831);
                ret = privevio_mdx_register_set(regAddr, 9773);
                ret = privevio_mdx_register_set(reg0Addr, 40986);
                ret = privevio_mdx_register_set(regAddr, 0);
                // Only 40960 is set here, to 5676, where sumbitParam9010_NWAY sets 40964, 40962
                // and 40960.
                ret = privevio_mdx_register_set(reg0Addr, 40960);
                ret = privevio_mdx_register_set(regAddr, 5676);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 528);

                ret = privevio_mdx_register_set(reg0Addr, 47150);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 32800);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 47136);
                ret = privevio_mdx_register_set(regAddr, 0);
                ret = privevio_mdx_register_set(reg0Addr, 47104);

                i = 0;
                do
                {
                    if (i > 2000)
                    {
                        System.Windows.MessageBox.Show("Time out");
                        return;
                    }
                    // The loop ends when the whole word reads 0.
                    ret = privevio_mdx_register_get(regAddr, out data);
                    i++;
                } while (data != 0x00);
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }

            // A timeout returns before this line.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Writes one register from the PhyAddr and PhyVal text fields, both read as hex with or
        /// without a 0x prefix.
        /// </summary>
        public void regWrite()
        {
            // Overwritten by the SDK call before it is read.
            int ret = 0;
            // This method neither clears ExecutingResult nor starts a new RuntimeExecLogs. Its OK
            // or error name is appended to the log the previous command left.
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    // On a failed connection the message is added to the existing log text.
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            // Empty or null fields show a message box and return before anything is sent.
            if (PhyVal == "" || PhyVal == null)
            {
                MessageBox.Show("Register Value is null!");
                return;
            }
            if (PhyAddr == "" || PhyAddr == null)
            {
                MessageBox.Show("Register Address is null!");
                return;
            }
            // Text that is not valid hex shows a message box and returns before anything is sent.
            try
            {
                // UInt32.Parse with HexNumber rejects a sign or a second prefix. The catch below
                // reports both cases.
                if (PhyAddr.StartsWith("0x") || PhyAddr.StartsWith("0X"))
                    regAddr = UInt32.Parse(PhyAddr.Substring(2), System.Globalization.NumberStyles.HexNumber);
                else
                    regAddr = Convert.ToUInt32(PhyAddr, 16);
                // PhyVal is parsed the same way, so a value above 0xFFFF still parses here.
                if (PhyVal.StartsWith("0x") || PhyVal.StartsWith("0X"))
                    regVal = UInt32.Parse(PhyVal.Substring(2), System.Globalization.NumberStyles.HexNumber);
                else
                {
                    // Convert.ToUInt32 with base 16 also accepts a 0x prefix, so both branches
                    // give the same result for prefixed text.
                    regVal = Convert.ToUInt32(PhyVal, 16);
                }
            }
            catch (Exception)
            {
                // One message covers both fields, so it does not say which one failed.
                MessageBox.Show("Register address and value should be hex numbers");
                return;
            }
            // Only the low 16 bits of the parsed value are sent; 0x12345 is written as 0x2345.
            ret = privevio_mdx_register_set(regAddr, (ushort)regVal);
            // The result is negated the same way as in sumbitControl so it can be looked up in
            // SdkError.
            ret *= -1;
            // A write does not change PhyVal. Only the log records OK or the SdkError name.
            if (ret == 0)
                ExecLogsWriter("OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
            ExecLogsNewLine();
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Reads one register at the hex address in PhyAddr and shows the result in PhyVal as
        /// uppercase hex with a 0x prefix, for example 0x1F.
        /// </summary>
        public void regRead()
        {
            int ret;
            // As in regWrite, the log is appended to rather than replaced.
            if (NotBinaryMode)
            {
                bool isConsoleConnect = ToolConfig.CheckConn();
                if (!isConsoleConnect)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    ExecLogsNewLine();
                    return;
                }
            }
            // An empty or null address shows a message box and returns before any SDK call.
            if (PhyAddr == ""|| PhyAddr == null)
            {
                MessageBox.Show("Register Address is null!");
                return;
            }
            try
            {
                // The same prefix handling as in regWrite. "0x1F" and "1F" both give 31.
                if (PhyAddr.StartsWith("0x") || PhyAddr.StartsWith("0X"))
                    regAddr = UInt32.Parse(PhyAddr.Substring(2), System.Globalization.NumberStyles.HexNumber);
                else
                    regAddr = Convert.ToUInt32(PhyAddr, 16);
            }
            catch (Exception)
            {
                // A parse failure stops before any SDK call and leaves PhyVal unchanged.
                MessageBox.Show("Register address should be a hex number");
                return;
            }
            // Reads into the data field rather than a local, so the last value read stays in data.
            ret = privevio_mdx_register_get(regAddr, out data);
            ret *= -1;
            if (ret == 0)
            {
                // OK is logged and PhyVal updated only on success. For example, a read of 31 shows
                // 0x1F.
                ExecLogsWriter("OK");
                // PhyVal is updated only on success; after a failed read it keeps its previous
                // text.
                PhyVal = "0x" + data.ToString("X");
            }
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
            ExecLogsNewLine();
            // The updated log is shown only outside binary mode.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Fills globalPhyMaster from the "GlobalPhyMaster" section of the tool configuration. It
        /// returns TOOL_ERR_CONFIG_LOAD when there is no config, no section, or any read fails, and
        /// the constructor then applies its defaults.
        /// </summary>
        private ToolError loadJsonConfig(GlobalPhyMaster globalPhyMaster)
        {
            StringWriter Writer = new StringWriter();
            // Starts as OK. Every failure path returns early, so reaching the end means every read
            // succeeded.
            ToolError ret = ToolError.TOOL_ERR_OK;
            // A fresh, empty, subscribed list is set first, so a failed load leaves an empty list
            // rather than null.
            globalPhyMaster.InputPhyID = new ObservableCollection<byte>();
            globalPhyMaster.InputPhyID.CollectionChanged += EntryListChanged;
            // A new handler is made for each call and is not kept on the view model.
            ConfigHandler configHandle = new ConfigHandler();
            JObject GloablPhyMasterJson = new JObject();
            // When ConfigObj is null nothing is read, and the constructor falls back to its
            // defaults.
            if (ToolConfig.ConfigObj != null)
            {
                // The section name must match the one SaveConfig writes.
                GloablPhyMasterJson = configHandle.GetGlobalConfig("GlobalPhyMaster");
                if (GloablPhyMasterJson != null)
                {
                    try
                    {
                        // Raises an exception when the InputPhyID key is missing or holds a value
                        // that is not a byte in 0..255; the catch turns that into
                        // TOOL_ERR_CONFIG_LOAD.
                        ObservableCollection<byte> inputPhyID = GloablPhyMasterJson["InputPhyID"].ToObject<JArray>().ToObject<ObservableCollection<byte>>();
                        InputPhyID.CollectionChanged += EntryListChanged;
                        // The parsed list replaces the empty one set above. Its length is whatever
                        // the JSON holds, and sumbitControl needs four entries to get through its
                        // loop.
                        globalPhyMaster.InputPhyID = inputPhyID;
                        // SaveConfig stores the rate as a string; the explicit (uint) conversion
                        // from a JToken also accepts a numeric string such as "5".
                        SelectPower_Rate = GloablPhyMasterJson["SelectPower_Rate"] != null ? (uint)GloablPhyMasterJson["SelectPower_Rate"] : 5;
                        // This field and those below are set on the model directly. Of the loaded
                        // values, only SelectPower_Rate goes through a property that calls
                        // RaisePropertyChanged.
                        globalPhyMaster.SelectedPreamble = GloablPhyMasterJson["SelectedPreamble"] != null ? (uint)GloablPhyMasterJson["SelectedPreamble"] : 32;
                        // Each remaining key is optional and falls back to the same value the
                        // constructor uses when the key is absent.
                        globalPhyMaster.SelectedPhyIdMode = GloablPhyMasterJson["SelectedPhyIdMode"] != null ? GloablPhyMasterJson["SelectedPhyIdMode"].ToString() : "PHY 0";
                        // Register text is restored as saved, with or without a 0x prefix.
                        globalPhyMaster.PhyAddr = GloablPhyMasterJson["PhyAddr"] != null ? GloablPhyMasterJson["PhyAddr"].ToString() : "";
                        globalPhyMaster.PhyVal = GloablPhyMasterJson["PhyVal"] != null ? GloablPhyMasterJson["PhyVal"].ToString() : "";
                        globalPhyMaster.SelectedMappingMode = GloablPhyMasterJson["SelectedMappingMode"] != null ? GloablPhyMasterJson["SelectedMappingMode"].ToString() : "PHY 0";
                        globalPhyMaster.Mapping_Page = GloablPhyMasterJson["Mapping_Page"] != null ? GloablPhyMasterJson["Mapping_Page"].ToString() : "";
                        globalPhyMaster.Mapping_Reg = GloablPhyMasterJson["Mapping_Reg"] != null ? GloablPhyMasterJson["Mapping_Reg"].ToString() : "";
                        // A saved Mapping_Ext is restored as text only; it is not recomputed from
                        // the page and register.
                        globalPhyMaster.Mapping_Ext = GloablPhyMasterJson["Mapping_Ext"] != null ? GloablPhyMasterJson["Mapping_Ext"].ToString() : "";
                       
                        ret = ToolError.TOOL_ERR_OK;
                    }
                    catch (Exception excp)
                    {
                        // An exception part way through returns an error, but fields assigned
                        // before it keep their loaded values. The constructor then overwrites them
                        // with defaults.
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    // When the section is missing, the constructor's defaults are used.
                    return ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            // Reached only after the try block completed, so ret is TOOL_ERR_OK here.
            return ret;
        }
        /// <summary>
        /// Writes the current screen values back into the "GlobalPhyMaster" section and returns the
        /// handler's result. It returns TOOL_ERR_CONFIG_SAVE when the section is missing or an
        /// exception occurs.
        /// </summary>
        public ToolError SaveConfig()
        {
            ToolError ret;
            // A new handler for each save. Only a section that GetGlobalConfig already returns is
            // updated.
            ConfigHandler configHandle = new ConfigHandler();
            JObject rosPhyTestJson = configHandle.GetGlobalConfig("GlobalPhyMaster");
            // The section object is changed in place and then handed back to SetGlobalConfig.
            if (rosPhyTestJson != null)
            {
                try
                {
                    //byteToJson
                    rosPhyTestJson["InputPhyID"] = JArray.FromObject(InputPhyID);
                    // Stored as a string; loadJsonConfig converts it back with a uint cast.
                    rosPhyTestJson["SelectPower_Rate"] = SelectPower_Rate.ToString();
                    // The preamble is also saved as a string. The uint cast in loadJsonConfig
                    // reads "32" back as 32.
                    rosPhyTestJson["SelectedPreamble"] = SelectedPreamble.ToString();
                    // Saved as typed. Nothing here checks that the text is one of the four PHY
                    // strings.
                    rosPhyTestJson["SelectedPhyIdMode"] = SelectedPhyIdMode;
                    rosPhyTestJson["PhyAddr"] = PhyAddr;
                    rosPhyTestJson["PhyVal"] = PhyVal;
                    rosPhyTestJson["SelectedMappingMode"] = SelectedMappingMode;
                    rosPhyTestJson["Mapping_Page"] = Mapping_Page;
                    rosPhyTestJson["Mapping_Reg"] = Mapping_Reg;
                    // Saving Mapping_Ext makes the last computed address reappear the next time
                    // the view model is built.
                    rosPhyTestJson["Mapping_Ext"] = Mapping_Ext;
                    // Only keys read by loadJsonConfig are written; any other keys already present
                    // in the section are left as they are.
                    ret = configHandle.SetGlobalConfig("GlobalPhyMaster", rosPhyTestJson);
                }
                catch (Exception err)
                {
                    // Any exception while filling the section or from SetGlobalConfig becomes
                    // TOOL_ERR_CONFIG_SAVE. The section object may already hold some of the new
                    // values.
                    ret = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                // A missing section is reported as a save error, and nothing is written.
                ret = ToolError.TOOL_ERR_CONFIG_SAVE;
            }
            return ret;
        }
    }
}
#endregion
