/*
 * Drives the stacking tab by calling the native stacking SDK through P/Invoke and keeping two
 * lists in `globalStacking`: a manual `StackingList` the user edits, and a `DynamicStackingList`
 * rebuilt from hardware dumps. `stackingEnable` adds the local switch as the row with `Local` set,
 * and `dev_Search` places switches found behind port S0 above it and those behind S1 below it.
 * `CheckDynamic` relies on that ordering to count selected members on each side. `auto_Config` and
 * `SetOnTool` then use those counts, so enabling and searching must come before selecting rows and
 * configuring. `SetOnTool` copies whichever layout `ToolConfig.StkMode` picks into the static
 * `StackingConfig` and `ToolConfig` fields. Each command clears `ExecutingResult`, starts a fresh
 * `RuntimeExecLogs`, and publishes the log text when it finishes.
 */
namespace PeldaLor.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Models;
    using Newtonsoft.Json.Linq;
    using PeldaLor.Utilities;
    using static PeldaLor.Utilities.ErrorCode;
    using static PeldaLor.Utilities.DataType;
    using System.Timers;


    public partial class GlobalStackingVM : ViewModelBase
    {
        #region Stacking Map Dynamic Import DLL Methods
        /// <summary>
        /// Windows Dynamic Linkable Library Import Methods
        /// Enable Stacking
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_enable();

        /// <summary>
        /// Disable Stacking
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_disable();

        /// <summary>
        /// Search for switch
        /// </summary>
        /// <param name="numOnS0">Out : Switch on port0</param>
        /// <param name="numOnS1">Out : Switch on port1</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_devsearch(out uint numOnS0, out uint numOnS1);

        /// <summary>
        /// Refeash register and retrieve current status of all stacking switches.
        /// </summary>
        /// <param name="pAllSwitch">Out : Array of norvolio906x_stkSwitch_info_s represents stacking status of all switch</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_refresh_reg(out norvolio906x_stack_status_s pAllSwitch);

        /// <summary>
        /// Run auto config for stacking system, included master selection, configure ID.
        /// </summary>
        /// <param name="numOnS0">In : Stackable switch on port0 (norvolio906x_stacking_devsearch())</param>
        /// <param name="numOnS1">In : Stackable switch on port1 (norvolio906x_stacking_devsearch())</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_auto_config(uint numOnS0, uint numOnS1);

        /// <summary>
        /// Reads one register of the unit given by `stackUnit`. Passing a `uint` unit binds to this
        /// overload; passing a `byte` binds to the local-device overload further down, and both
        /// name the same SDK export.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_reg_read(uint stackUnit, uint address, out uint value);

        /// <summary>
        /// Writes one register value on the unit given by `stackUnit`. Like the read pair, the type
        /// of the unit argument chooses between this overload and the `byte` one.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_reg_write(uint stackUnit, uint address, uint value);

        /// <summary>
        /// Fills one status struct for a target. The targets used in this class are 0 in
        /// `stackingEnable` and `dump_reg`, `0x10` plus an index and `0x20` plus an index in
        /// `dev_Search`, and 1 through 4 in `auto_Config`. Callers negate a nonzero return to look
        /// up its `SdkError` name.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_dump_reg(uint target, out norvolio906x_stkSwitch_info_s pThisSwitch);

        /// <summary>
        /// `devs` is passed by reference and `masterCfg` as a raw pointer, so any caller must be
        /// compiled with `unsafe` enabled and must pass a pinned or stack address that stays valid
        /// for the whole call.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static unsafe extern int norvolio906x_stacking_manual_gen(uint switchNum, ushort groupId, ref norvolio906x_stkSwitchManual_s devs, uint* masterCfg);

        // Local Device
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_reg_read(byte stackUnit, uint address, out uint value);

        /// <summary>
        /// Local-device write that pairs with the `byte` read above; a `byte` unit argument selects
        /// it over the `uint` version.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_reg_write(byte stackUnit, uint address, uint value);

        #endregion

        /// <summary>
        /// Backing model for every tab property below. The getters and setters only forward to it,
        /// so `loadJsonConfig` can fill it directly without going through the properties.
        /// </summary>
        public GlobalStacking globalStacking { get; set; }
        /// <summary>
        /// Interval of 500 ms. `System.Timers.Timer` raises `Elapsed` on a thread-pool thread, so
        /// any handler that touches the bound collections must marshal back to the dispatcher.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(500);

        /// <summary>
        /// Both lists share EntryListChanged, so edits to the manual and dynamic lists raise the
        /// same change handling. The lists must exist before loadJsonConfig runs, because loading
        /// appends to StackingList. The loaded manual list and group ID are also the stacking
        /// setup TabSwitch exports (StackingConfig), as the console's ToolInit copies them.
        /// </summary>
        public GlobalStackingVM()
        {
            StringWriter buffer = new StringWriter();
            globalStacking = new GlobalStacking();
            globalStacking.DynamicStackingList = new ObservableCollection<EntryStackingDynamicVM>();
            globalStacking.DynamicStackingList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalStacking.StackingList = new ObservableCollection<EntryStackingVM>();
            globalStacking.StackingList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            // `stackingListChanged` is hooked to the manual list only, in addition to the shared
            // `EntryListChanged`. Both are attached before loading, so every row `loadJsonConfig`
            // adds raises them.
            globalStacking.StackingList.CollectionChanged += stackingListChanged;

            // Any load failure falls back to group "1". When `SelectedSwitchUnit` is not 0,
            // loading returns OK without touching `GroupID`, so it keeps its prior value, null on
            // a new model.
            if (loadJsonConfig(globalStacking) != ToolError.TOOL_ERR_OK)
            {
                GroupID = "1";
            }
            // `StackingConfig.GroupID` is copied once here. The `GroupID` setter below writes only
            // the model, so later edits on the page do not reach `StackingConfig` through this
            // class.
            StackingConfig.GroupID = GroupID;
        }

        #region Stacking Tab Properties
        /// <summary>
        /// Text shown to the user after a command. The validators also assign it from
        /// `RuntimeExecLogs`, so their messages appear even when the calling command returns early.
        /// </summary>
        public string ExecutingResult
        {
            get { return globalStacking.ExecutingResult; }
            set { globalStacking.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        public string GroupID
        {
            get { return globalStacking.GroupID; }
            set { globalStacking.GroupID = value; RaisePropertyChanged("GroupID"); }
        }

        /// <summary>
        /// Replacing the collection through this setter does not attach the constructor's
        /// `CollectionChanged` handlers to the new instance.
        /// </summary>
        public ObservableCollection<EntryStackingVM> StackingList
        {
            get { return globalStacking.StackingList; }
            set { globalStacking.StackingList = value; RaisePropertyChanged("StackingList"); }
        }

        /// <summary>
        /// Raises no change notification; `deleteStackingEntry` reads whatever row the view last
        /// pushed here.
        /// </summary>
        public EntryStackingVM SelectedStackingEntry
        {
            get { return globalStacking.SelectedStackingEntry; }
            set { globalStacking.SelectedStackingEntry = value; }
        }

        /// <summary>
        /// Same caveat as `StackingList`: a newly assigned collection does not carry the
        /// `EntryListChanged` subscription.
        /// </summary>
        public ObservableCollection<EntryStackingDynamicVM> DynamicStackingList
        {
            get { return globalStacking.DynamicStackingList; }
            set { globalStacking.DynamicStackingList = value; RaisePropertyChanged("DynamicStackingList"); }
        }

        /// <summary>
        /// Raises no change notification, unlike the list properties.
        /// </summary>
        public EntryStackingDynamicVM SelectDynamicStackingEntry
        {
            get { return globalStacking.SelectDynamicStackingEntry; }
            set { globalStacking.SelectDynamicStackingEntry = value; }
        }

        /// <summary>
        /// Each read of a command property builds a new `RelayCommand`, all gated by the same
        /// `CanExecute`. This one runs `SetOnTool`, which pushes the validated layout into the
        /// shared tool settings.
        /// </summary>
        public ICommand ManualSetOnTool
        {
            get
            {
                return new RelayCommand(this.SetOnTool, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `addStackingEntry`, which appends a default manual row up to four rows.
        /// </summary>
        public ICommand AddStackingEntry
        {
            get
            {
                return new RelayCommand(this.addStackingEntry, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `deleteStackingEntry` against the currently selected manual row.
        /// </summary>
        public ICommand DeleteStackingEntry
        {
            get
            {
                return new RelayCommand(this.deleteStackingEntry, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `clearStackingList`, which empties the discovered list rather than the manual one.
        /// </summary>
        public ICommand ClearStackingList
        {
            get
            {
                return new RelayCommand(this.clearStackingList, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `stackingEnable`, which also records the local switch as the anchor row for dynamic
        /// mode.
        /// </summary>
        public ICommand StkEnable
        {
            get
            {
                return new RelayCommand(this.stackingEnable, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `stackingDisable`, which drops the discovered rows on success.
        /// </summary>
        public ICommand StkDisable
        {
            get
            {
                return new RelayCommand(this.stackingDisable, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `dev_Search`, which places neighbours around the local row by port.
        /// </summary>
        public ICommand Dev_Search
        {
            get
            {
                return new RelayCommand(this.dev_Search, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `auto_Config` on the rows selected around the local switch.
        /// </summary>
        public ICommand Auto_Config
        {
            get
            {
                return new RelayCommand(this.auto_Config, this.CanExecute);
            }
        }

        /// <summary>
        /// Runs `dump_reg`, which lists the unit IDs in the local switch's unit map.
        /// </summary>
        public ICommand Dump_reg
        {
            get
            {
                return new RelayCommand(this.dump_reg, this.CanExecute);
            }
        }

        /// <summary>
        /// Wraps `manualGen` with the same `CanExecute` gate as the other commands.
        /// </summary>
        public ICommand ManualGen
        {
            get
            {
                return new RelayCommand(this.manualGen, this.CanExecute);
            }
        }
        #endregion

        /// <summary>
        /// Validates the current layout and copies it into `StackingConfig` unit IDs and
        /// `ToolConfig` chip and port flags. Slot S0 holds the local or first switch, and S1 to S3
        /// hold the other members in list order.
        /// </summary>
        public void SetOnTool()
        {
            // Slot IDs are blanked first so that slots the chosen layout does not fill stay empty
            // instead of keeping a previous run's IDs.
            StackingConfig.S0id = "";
            StackingConfig.S1id = "";
            StackingConfig.S2id = "";
            StackingConfig.S3id = "";
            ExecutingResult = "";

            // A fresh writer means this run's log holds only this run's messages, including those
            // written by the validators.
            RuntimeExecLogs = new StringWriter();
            // Exact string match: any other mode value, including null, takes the manual branch.
            if (ToolConfig.StkMode == "Dynamic") //Check Dynamic or Manual
            {
                uint selOnS0;
                uint selOnS1;
                // `CheckDynamic` is used here only as a gate; its per-side counts are ignored. On
                // failure the user may see its own message as well as "Invalid Stacking List".
                if (!CheckDynamic(out selOnS0, out selOnS1))
                {
                    MessageBox.Show("Invalid Stacking List");
                    return;
                }
                // Three slots are enough because `CheckDynamic` rejects more than three selected
                // non-local rows, so `mem` cannot pass 3 here.
                string[] memid = new string[3];
                ToolConfig.Chip[] memChip = new ToolConfig.Chip[3];
                int mem = 0;
                for (int i = 0; i < DynamicStackingList.Count; i++)
                {
                    // Unselected rows are ignored entirely, wherever they sit in the list.
                    if (DynamicStackingList[i].Select)
                    {
                        // The local row fills slot S0. Its port flags are true for any value other
                        // than "OFF", so a value such as "N/A" counts as enabled in this branch.
                        if (DynamicStackingList[i].Local)
                        {
                            StackingConfig.S0id = DynamicStackingList[i].UnitID;
                            // `Enum.Parse` maps the `ModelEnum` name onto the `Chip` member with
                            // the same name. A model with no matching `Chip` name throws
                            // `ArgumentException`, which this method does not catch.
                            ToolConfig.SavedS0Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), DynamicStackingList[i].Model.ToString());
                            if(DynamicStackingList[i].PortS0Enable == "OFF")
                            {
                                ToolConfig.IsP10stk = false;
                            }
                            else {
                                ToolConfig.IsP10stk = true;
                            }
                            if(DynamicStackingList[i].PortS1Enable == "OFF")
                            {
                                ToolConfig.IsP11stk = false;
                            }
                            else {
                                ToolConfig.IsP11stk = true;
                            }

                        }
                        else
                        {
                            // Members take slots in list order. For example, rows [A, Local, B]
                            // with A and B selected give `memid[0]`=A for S1 and `memid[1]`=B for
                            // S2, with `mem`=2.
                            memid[mem] = DynamicStackingList[i].UnitID;
                            memChip[mem] = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), DynamicStackingList[i].Model.ToString());
                            // `mem` is incremented before the port switches, so case 1 refers to
                            // the first member (slot S1), case 2 to S2, and case 3 to S3.
                            mem++;
                            if (DynamicStackingList[i].PortS0Enable == "OFF")
                            {
                                switch (mem)
                                {
                                    case 1:
                                        ToolConfig.IsP10stk_S1 = false;
                                        break;
                                    case 2:
                                        ToolConfig.IsP10stk_S2 = false;
                                        break;
                                    case 3:
                                        ToolConfig.IsP10stk_S3 = false;
                                        break;
                                }
                            }
                            else
                            {
                                switch (mem)
                                {
                                    case 1:
                                        ToolConfig.IsP10stk_S1 = true;
                                        break;
                                    case 2:
                                        ToolConfig.IsP10stk_S2 = true;
                                        break;
                                    case 3:
                                        ToolConfig.IsP10stk_S3 = true;
                                        break;
                                }
                            }
                            if (DynamicStackingList[i].PortS1Enable == "OFF")
                            {
                                switch (mem)
                                {
                                    case 1:
                                        ToolConfig.IsP11stk_S1 = false;
                                        break;
                                    case 2:
                                        ToolConfig.IsP11stk_S2 = false;
                                        break;
                                    case 3:
                                        ToolConfig.IsP11stk_S3 = false;
                                        break;
                                }
                            }
                            else
                            {
                                switch (mem)
                                {
                                    case 1:
                                        ToolConfig.IsP11stk_S1 = true;
                                        break;
                                    case 2:
                                        ToolConfig.IsP11stk_S2 = true;
                                        break;
                                    case 3:
                                        ToolConfig.IsP11stk_S3 = true;
                                        break;
                                }
                            }
                        }
                    }
                }
                // Only slots up to `mem` are written. `SavedS*Chip` fields for unused slots are
                // not reset and keep whatever they held before.
                switch (mem)
                {
                    case 1:
                        StackingConfig.S1id = memid[0];
                        ToolConfig.SavedS1Chip = memChip[0];
                        break;
                    case 2:
                        StackingConfig.S1id = memid[0];
                        StackingConfig.S2id = memid[1];
                        ToolConfig.SavedS1Chip = memChip[0];
                        ToolConfig.SavedS2Chip = memChip[1];
                        break;
                    case 3:
                        StackingConfig.S1id = memid[0];
                        StackingConfig.S2id = memid[1];
                        StackingConfig.S3id = memid[2];
                        ToolConfig.SavedS1Chip = memChip[0];
                        ToolConfig.SavedS2Chip = memChip[1];
                        ToolConfig.SavedS3Chip = memChip[2];
                        break;

                }
                // The member count includes the local switch, so the trace above gives
                // `Stackmem`=3.
                ToolConfig.Stackmem = mem + 1;
            }
            else
            {
                // `CheckManual` writes its reason to the log and `ExecutingResult`; the message
                // box adds a generic notice.
                if (!CheckManual())
                {
                    MessageBox.Show("Invalid Stacking List");
                    return;
                }
                // The count includes every row. Rows past index 3 count here but are not copied
                // into any slot below.
                ToolConfig.Stackmem = StackingList.Count;
                if (StackingList.Count > 0)
                {
                    // Slots follow list position, not the rows' `Uid` values: row 0 goes to S0
                    // whatever its unit ID is.
                    StackingConfig.S0id = StackingList[0].Uid;
                    ToolConfig.SavedS0Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingList[0].Model.ToString());
                    // Unlike the dynamic branch, the manual branch treats both "OFF" and "N/A" as
                    // a disabled port.
                    if (StackingList[0].S0 == "OFF" || StackingList[0].S0 == "N/A")
                    {
                        ToolConfig.IsP10stk = false;
                    }
                    else
                    {
                        ToolConfig.IsP10stk = true;
                    }
                    if (StackingList[0].S1 == "OFF" || StackingList[0].S1 == "N/A")
                    {
                        ToolConfig.IsP11stk = false;
                    }
                    else
                    {
                        ToolConfig.IsP11stk = true;
                    }
                    // Each deeper block needs one more row, so a two-row list fills S0 and S1 and
                    // leaves S2 and S3 blank.
                    if (StackingList.Count > 1)
                    {
                        StackingConfig.S1id = StackingList[1].Uid;
                        ToolConfig.SavedS1Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingList[1].Model.ToString());
                        if (StackingList[1].S0 == "OFF" || StackingList[1].S0 == "N/A")
                        {
                            ToolConfig.IsP10stk_S1 = false;
                        }
                        else
                        {
                            ToolConfig.IsP10stk_S1 = true;
                        }
                        if (StackingList[1].S1 == "OFF" || StackingList[1].S1 == "N/A")
                        {
                            ToolConfig.IsP11stk_S1 = false;
                        }
                        else
                        {
                            ToolConfig.IsP11stk_S1 = true;
                        }
                        if (StackingList.Count > 2)
                        {
                            StackingConfig.S2id = StackingList[2].Uid;
                            ToolConfig.SavedS2Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingList[2].Model.ToString());
                            if (StackingList[2].S0 == "OFF" || StackingList[2].S0 == "N/A")
                            {
                                ToolConfig.IsP10stk_S2 = false;
                            }
                            else
                            {
                                ToolConfig.IsP10stk_S2 = true;
                            }
                            if (StackingList[2].S1 == "OFF" || StackingList[2].S1 == "N/A")
                            {
                                ToolConfig.IsP11stk_S2 = false;
                            }
                            else
                            {
                                ToolConfig.IsP11stk_S2 = true;
                            }
                            if (StackingList.Count > 3)
                            {
                                StackingConfig.S3id = StackingList[3].Uid;
                                ToolConfig.SavedS3Chip = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), StackingList[3].Model.ToString());
                                if (StackingList[3].S0 == "OFF" || StackingList[3].S0 == "N/A")
                                {
                                    ToolConfig.IsP10stk_S3 = false;
                                }
                                else
                                {
                                    ToolConfig.IsP10stk_S3 = true;
                                }
                                if (StackingList[3].S1 == "OFF" || StackingList[3].S1 == "N/A")
                                {
                                    ToolConfig.IsP11stk_S3 = false;
                                }
                                else
                                {
                                    ToolConfig.IsP11stk_S3 = true;
                                }
                            }
                        }

                    }
                }
                // `CheckManual` has already guaranteed exactly one master, so this loop sets
                // `Masterpos` and `Whoismaster` once, using the master's list index and unit ID.
                for (int i = 0; i < StackingList.Count; i++)
                {
                    if (StackingList[i].Master)
                    {
                        ToolConfig.Masterpos = i;
                        StackingConfig.Whoismaster = StackingList[i].Uid;
                    }
                }
            }
            // Which log ends up on screen depends on `NotBinaryMode`; in binary mode the text
            // comes from `BinaryExecLogs` rather than from this run's writer.
            ExecLogsWriter("Update UI: OK");
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
            else ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Appends a default manual row, with at most four rows. The first row added to an empty
        /// list becomes master, and the unit ID is the new row count, so the third add gets "3".
        /// </summary>
        public void addStackingEntry()
        {
            if (StackingList.Count < 4)
            {
                // Every default row has MAC "00:00:00:00:00:00" and both links "OFF". Two unedited
                // rows therefore fail `CheckManual` with "Repeated MAC Address." until one MAC is
                // changed.
                if (StackingList.Count == 0)
                    StackingList.Add(new EntryStackingVM(ModelEnum.NORVOLIO9075AVA, "00:00:00:00:00:00", true, (StackingList.Count + 1).ToString(), "OFF", "OFF"));
                else
                    StackingList.Add(new EntryStackingVM(ModelEnum.NORVOLIO9075AVA, "00:00:00:00:00:00", false, (StackingList.Count + 1).ToString(), "OFF", "OFF"));
            }
            else
            {
                MessageBox.Show("Exceed Maximum number of Entries");
            }
        }

        /// <summary>
        /// Deleting does not renumber the remaining unit IDs or clear links that name the removed
        /// row. Deleting the master makes `CheckManual` report "No Master."
        /// </summary>
        public void deleteStackingEntry()
        {
            if (SelectedStackingEntry != null)
            {
                StackingList.Remove(SelectedStackingEntry);
            }
        }

        /// <summary>
        /// Empties the discovered list and forgets the chosen master; the manual `StackingList`
        /// keeps its rows.
        /// </summary>
        public void clearStackingList()
        {
            DynamicStackingList.Clear();
            StackingConfig.Whoismaster = null;
        }

        /// <summary>
        /// Turns stacking on and records the local switch as a selected `Local` row, the anchor
        /// `CheckDynamic` looks for.
        /// </summary>
        public void stackingEnable()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int returnstatus = 0;
            // The connection is checked only outside binary mode; in binary mode the SDK calls go
            // ahead directly.
            if (NotBinaryMode)
            {
                bool retv = ToolConfig.CheckConn();
                if (!retv)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            try
            {
                ExecLogsWriter("Setting Stacking Enable :");
                // Stacking is disabled before it is enabled, so enable is issued from the disabled
                // state even if stacking was already on. A failed disable skips the enable.
                returnstatus = norvolio906x_stacking_disable();
                // The SDK's nonzero results are negated so success stays 0 and a failure becomes a
                // value to look up in `SdkError`.
                returnstatus = 0 - returnstatus;
                if (returnstatus == 0)
                {
                    returnstatus = norvolio906x_stacking_enable();
                    returnstatus = 0 - returnstatus;
                    if (returnstatus == 0)
                    {
                        ExecLogsWriter(" OK");
                        ExecLogsNewLine();
                        try
                        {
                            norvolio906x_stkSwitch_info_s pThisSwitch = new norvolio906x_stkSwitch_info_s();
                            ModelEnum settmodel = ModelEnum.NORVOLIO9068AVA;
                            string setmac_addr = null;
                            string setuid = "";
                            string setps0enable = "";
                            string setps1enable = "";
                            string setumapP = null;

                            // Target 0 is the switch this method stores with `Local` and `Select`
                            // set to true.
                            returnstatus = norvolio906x_stacking_dump_reg(0, out pThisSwitch);
                            returnstatus = 0 - returnstatus;
                            if (returnstatus == 0)
                            {
                                // `Enum.Parse` also accepts a numeric string and returns that
                                // value even when `ModelEnum` defines no member for it.
                                settmodel = (ModelEnum)Enum.Parse(typeof(ModelEnum), pThisSwitch.model.ToString());
                                // Six bytes become two-digit uppercase hex joined by colons, for
                                // example "00:1A:2B:3C:4D:5E". Appending to a null string treats
                                // it as empty. If `macAddress` is null, the MAC stays null.
                                for (int i = 0; i < 6; i++)
                                {
                                    if (pThisSwitch.macAddress != null)
                                    {
                                        setmac_addr += pThisSwitch.macAddress[i].ToString("X2");
                                        if (i < 5)
                                            setmac_addr = setmac_addr + ":";
                                    }
                                }
                                setuid = pThisSwitch.unitID.ToString();
                                if (pThisSwitch.portS0Enable == 1)
                                    setps0enable = "ON";
                                else
                                    setps0enable = "OFF";
                                if (pThisSwitch.portS1Enable == 1)
                                    setps1enable = "ON";
                                else
                                    setps1enable = "OFF";
                                // The four `unitmap_port` bytes are joined with commas in decimal,
                                // for example "1,0,2,0".
                                for (int i = 0; i < 4; i++)
                                {
                                    if (pThisSwitch.unitmap_port != null)
                                    {
                                        setumapP += pThisSwitch.unitmap_port[i].ToString();
                                        if (i < 3)
                                            setumapP = setumapP + ",";
                                    }
                                }
                                // Rows whose MAC equals the dumped one are dropped before the
                                // fresh row is added, so re-enabling replaces the local row
                                // instead of piling up copies.
                                for (int j = 0; j < DynamicStackingList.Count; j++)
                                {
                                    if (DynamicStackingList[j].Mac_addr == setmac_addr)
                                    {
                                        DynamicStackingList.Remove(DynamicStackingList[j]);
                                    }
                                }
                                // The row is added with `Local` and `Select` both true, so
                                // `CheckDynamic` treats it as the local switch and as selected.
                                DynamicStackingList.Add(new EntryStackingDynamicVM(settmodel, setmac_addr, true, true, setuid, setps0enable, setps1enable, setumapP));
                                setmac_addr = null;
                            }
                        }
                        catch (Exception err)
                        {
                            // An exception while reading the dump logs only its message and
                            // publishes the log before returning; the outer handler below logs the
                            // full exception text.
                            ExecLogsWriter(err.Message);
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return;
                        }
                    }
                    else
                    {
                        // `Enum.GetName` returns null for a value with no `SdkError` member.
                        ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), returnstatus));
                    }
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), returnstatus));
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// On success the discovered rows are discarded; the manual list is left as it is.
        /// </summary>
        public void stackingDisable()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int returnstatus = 0;
            if (NotBinaryMode)
            {
                bool retv = ToolConfig.CheckConn();
                if (!retv)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            try
            {
                ExecLogsWriter("Setting Stacking Disable :");
                returnstatus = norvolio906x_stacking_disable();
                returnstatus = 0 - returnstatus;
                if (returnstatus == 0)
                {
                    ExecLogsWriter(" OK");
                    ExecLogsNewLine();
                    DynamicStackingList.Clear();
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), returnstatus));
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        public void dev_Search()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int returnstatus = 0;
            if (NotBinaryMode)
            {
                bool retv = ToolConfig.CheckConn();
                if (!retv)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // There is room for three dumps per port. A reported count above 3 makes
            // `pThisSwitch[i]` throw `IndexOutOfRangeException`, which the outer catch logs.
            norvolio906x_stkSwitch_info_s[] pThisSwitch = new norvolio906x_stkSwitch_info_s[3];
            try
            {
                uint numOnS0;
                uint numOnS1;
                ModelEnum tmodel = ModelEnum.NORVOLIO9068AVA;
                string mac_addr = null;
                string uid = "";
                string ps0enable = "";
                string ps1enable = "";
                string umapP = null;
                ExecLogsWriter("Searching for Devices :");
                returnstatus = norvolio906x_stacking_devsearch(out numOnS0, out numOnS1);
                // The raw return and both counts are logged before negation, so the log shows the
                // SDK's own value.
                ExecLogsWriter("call norvolio906x_stacking_devsearch(out numOnS0, out numOnS1)\n" + "return " + returnstatus + ", numOnS0 = " + numOnS0 + ", numOnS1 = " + numOnS1);
                returnstatus = 0 - returnstatus;
                if (returnstatus == 0)
                {
                    // Zero switches on both ports ends the search with a message, and the list is
                    // left unchanged.
                    if (numOnS0 == 0x00 && numOnS1 == 0x00)
                    {
                        ExecLogsWriter("No detectable stackable switches.");
                    }
                    else
                    {
                        ExecLogsWriter(" OK");
                        if (numOnS0 != 0x00)
                        {
                            for (uint i = 0; i < numOnS0; i++)
                            {
                                ExecLogsWriter("call norvolio906x_stacking_dump_reg(0x10 + " + i + ", out pThisSwitch[" + i + "])\n");
                                // S0 neighbours are dumped at `0x10` plus the index, so the second
                                // one is `0x11`.
                                returnstatus = norvolio906x_stacking_dump_reg(0x10 + i, out pThisSwitch[i]);
                                returnstatus = 0 - returnstatus;
                                if (returnstatus == 0)
                                {
                                    tmodel = (ModelEnum)Enum.ToObject(typeof(ModelEnum), pThisSwitch[i].model);

                                    for (int j = 0; j < 6; j++)
                                    {
                                        if (pThisSwitch[i].macAddress != null)
                                        {
                                            mac_addr += pThisSwitch[i].macAddress[j].ToString("X2");
                                            if (j < 5)
                                                mac_addr = mac_addr + ":";
                                        }
                                    }
                                    // Any row with the same MAC is removed first, so a repeated
                                    // search refreshes a switch instead of listing it twice.
                                    for (int j = 0; j < DynamicStackingList.Count; j++)
                                    {
                                        if (DynamicStackingList[j].Mac_addr == mac_addr)
                                        {
                                            DynamicStackingList.Remove(DynamicStackingList[j]);
                                        }
                                    }
                                    uid = pThisSwitch[i].unitID.ToString();
                                    if (pThisSwitch[i].portS0Enable == 1)
                                        ps0enable = "ON";
                                    else
                                        ps0enable = "OFF";
                                    if (pThisSwitch[i].portS1Enable == 1)
                                        ps1enable = "ON";
                                    else
                                        ps1enable = "OFF";
                                    for (int j = 0; j < 4; j++)
                                    {
                                        if (pThisSwitch[i].unitmap_port != null)
                                        {
                                            umapP += pThisSwitch[i].unitmap_port[j].ToString();
                                            if (j < 3)
                                                umapP = umapP + ",";
                                        }
                                    }
                                    // S0 rows are inserted at the top, so a later index lands
                                    // above earlier ones, giving [S0 #2, S0 #1, local, ...]. This
                                    // puts S0 switches before the local row, the side
                                    // `CheckDynamic` counts as `selOnS0`.
                                    DynamicStackingList.Insert(0, new EntryStackingDynamicVM(tmodel, mac_addr, false, false, uid, ps0enable, ps1enable, umapP));
                                    // `mac_addr` and `umapP` are reset because the next switch's
                                    // text is built by appending to them.
                                    mac_addr = null;
                                    umapP = null;
                                }
                                else
                                {
                                    // A failed dump of one switch is logged and the loop moves on
                                    // to the next index.
                                    ExecLogsWriter("Search for switch " + (i+1) + " failed");
                                }
                            }
                        }
                        if (numOnS1 != 0x00)
                        {
                            for (uint i = 0; i < numOnS1; i++)
                            {
                                ExecLogsWriter("call norvolio906x_stacking_dump_reg(0x20 + " + i + ", out pThisSwitch[" + i + "])\n");
                                // S1 neighbours are dumped at `0x20` plus the index. They reuse
                                // the same three-slot array as the S0 loop.
                                returnstatus = norvolio906x_stacking_dump_reg(0x20 + i, out pThisSwitch[i]);
                                returnstatus = 0 - returnstatus;
                                if (returnstatus == 0)
                                {
                                    tmodel = (ModelEnum)Enum.ToObject(typeof(ModelEnum), pThisSwitch[i].model);

                                    for (int j = 0; j < 6; j++)
                                    {
                                        // This loop indexes `macAddress` with no null test; a null
                                        // array throws, and the outer catch logs it.
                                        mac_addr += pThisSwitch[i].macAddress[j].ToString("X2");
                                        if (j < 5)
                                            mac_addr = mac_addr + ":";
                                    }
                                    for (int j = 0; j < DynamicStackingList.Count; j++)
                                    {
                                        if (DynamicStackingList[j].Mac_addr == mac_addr)
                                        {
                                            DynamicStackingList.Remove(DynamicStackingList[j]);
                                        }
                                    }
                                    uid = pThisSwitch[i].unitID.ToString();
                                    if (pThisSwitch[i].portS0Enable == 1)
                                        ps0enable = "ON";
                                    else
                                        ps0enable = "OFF";
                                    if (pThisSwitch[i].portS1Enable == 1)
                                        ps1enable = "ON";
                                    else
                                        ps1enable = "OFF";
                                    for (int j = 0; j < 4; j++)
                                    {
                                        if (pThisSwitch[i].unitmap_port != null)
                                        {
                                            umapP += pThisSwitch[i].unitmap_port[j].ToString();
                                            if (j < 3)
                                                umapP = umapP + ",";
                                        }
                                    }
                                    // S1 rows are appended after the local row, the side
                                    // `CheckDynamic` counts as `selOnS1`.
                                    DynamicStackingList.Add(new EntryStackingDynamicVM(tmodel, mac_addr, false, false, uid, ps0enable, ps1enable, umapP));
                                    mac_addr = null;
                                    umapP = null;
                                }
                                else
                                {
                                    ExecLogsWriter("Search for switch " + (i+1) + " failed");
                                }
                            }
                        }
                    }
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), returnstatus));
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Sends the selected counts on each side of the local row to the SDK's auto configuration,
        /// then rebuilds the discovered list by dumping each member.
        /// </summary>
        public void auto_Config()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int returnstatus = 0;
            if (NotBinaryMode)
            {
                bool retv = ToolConfig.CheckConn();
                if (!retv)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            uint selOnS0;
            uint selOnS1;
            // When validation fails, the method ends here; only the validator's own message, if
            // any, is shown.
            if (CheckDynamic(out selOnS0, out selOnS1))
            {
                try
                {
                    ExecLogsWriter("Setting Auto Config :");
                    // The counts passed are how many selected rows sit above and below the local
                    // row, not row indexes.
                    returnstatus = norvolio906x_stacking_auto_config(selOnS0, selOnS1);
                    ExecLogsWriter("call norvolio906x_stacking_auto_config(selOnS0, selOnS1)\n" + "return " + returnstatus + ", selOnS0 = " + selOnS0 + ", selOnS1 = " + selOnS1);
                    returnstatus = 0 - returnstatus;
                    if (returnstatus == 0)
                    {
                        ExecLogsWriter(" OK");
                        ExecLogsNewLine();
                        ExecLogsWriter("Dumping switches: \n");
                        // The list is cleared before the member-count check, so the error return
                        // just below also leaves it empty.
                        DynamicStackingList.Clear();
                        int ret;
                        // The local switch is counted as well. For example, one row selected above
                        // and two below give 1 + 2 + 1 = 4.
                        uint member_number = selOnS0 + selOnS1 + 1;
                        norvolio906x_stkSwitch_info_s[] pThisSwitch = new norvolio906x_stkSwitch_info_s[4];
                        ModelEnum tmodel = ModelEnum.NORVOLIO9068AVA;
                        string umac_addr = null;
                        string uuid = "";
                        string ups0enable = "";
                        string ups1enable = "";
                        string uumapP = null;

                        // A total of 1 means nothing beside the local switch was selected, so
                        // there is nothing to configure.
                        if (member_number == 1 || member_number > 4)
                        {
                            ExecLogsWriter("Error. Member_number: " + member_number);
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return;
                        }
                        // Targets 1 to `member_number` are dumped in turn and appended, so the
                        // rebuilt list follows that order and all its rows are unselected and
                        // non-local.
                        if (member_number >= 2)
                        {
                            ExecLogsWriter("call norvolio906x_stacking_dump_reg(1, out pThisSwitch[0])\n");
                            ret = norvolio906x_stacking_dump_reg(1, out pThisSwitch[0]);
                            ExecLogsWriter("return " + ret);
                            ret = 0 - ret;
                            if (ret == 0)
                            {
                                tmodel = (ModelEnum)Enum.ToObject(typeof(ModelEnum), pThisSwitch[0].model);

                                for (int j = 0; j < 6; j++)
                                {
                                    umac_addr += pThisSwitch[0].macAddress[j].ToString("X2");
                                    if (j < 5)
                                        umac_addr = umac_addr + ":";
                                }
                                uuid = pThisSwitch[0].unitID.ToString();
                                if (pThisSwitch[0].portS0Enable == 1)
                                    ups0enable = "ON";
                                else
                                    ups0enable = "OFF";
                                if (pThisSwitch[0].portS1Enable == 1)
                                    ups1enable = "ON";
                                else
                                    ups1enable = "OFF";
                                for (int j = 0; j < 4; j++)
                                {
                                    if (pThisSwitch[0].unitmap_port != null)
                                    {
                                        uumapP += pThisSwitch[0].unitmap_port[j].ToString();
                                        if (j < 3)
                                            uumapP = uumapP + ",";
                                    }
                                }
                                DynamicStackingList.Add(new EntryStackingDynamicVM(tmodel, umac_addr, false, false, uuid, ups0enable, ups1enable, uumapP));
                                umac_addr = null;
                                uumapP = null;
                            }
                            else
                            {
                                // A failed dump is logged and the next target is still tried, so
                                // the list can end up with fewer rows than `member_number`.
                                ExecLogsWriter("Search for switch 1 failed");
                            }
                            ExecLogsWriter("call norvolio906x_stacking_dump_reg(2, out pThisSwitch[1])\n");
                            ret = norvolio906x_stacking_dump_reg(2, out pThisSwitch[1]);
                            ExecLogsWriter("return " + ret);
                            ret = 0 - ret;
                            if (ret == 0)
                            {
                                tmodel = (ModelEnum)Enum.ToObject(typeof(ModelEnum), pThisSwitch[1].model);

                                for (int j = 0; j < 6; j++)
                                {
                                    umac_addr += pThisSwitch[1].macAddress[j].ToString("X2");
                                    if (j < 5)
                                        umac_addr = umac_addr + ":";
                                }
                                uuid = pThisSwitch[1].unitID.ToString();
                                if (pThisSwitch[1].portS0Enable == 1)
                                    ups0enable = "ON";
                                else
                                    ups0enable = "OFF";
                                if (pThisSwitch[1].portS1Enable == 1)
                                    ups1enable = "ON";
                                else
                                    ups1enable = "OFF";
                                for (int j = 0; j < 4; j++)
                                {
                                    if (pThisSwitch[1].unitmap_port != null)
                                    {
                                        uumapP += pThisSwitch[1].unitmap_port[j].ToString();
                                        if (j < 3)
                                            uumapP = uumapP + ",";
                                    }
                                }
                                DynamicStackingList.Add(new EntryStackingDynamicVM(tmodel, umac_addr, false, false, uuid, ups0enable, ups1enable, uumapP));
                                umac_addr = null;
                                uumapP = null;
                            }
                            else
                            {
                                ExecLogsWriter("Search for switch 2 failed");
                            }
                            // Targets 3 and 4 are dumped only when the total reaches them; the
                            // nesting mirrors the count.
                            if (member_number >= 3)
                            {
                                ExecLogsWriter("call norvolio906x_stacking_dump_reg(3, out pThisSwitch[2])\n");
                                ret = norvolio906x_stacking_dump_reg(3, out pThisSwitch[2]);
                                ExecLogsWriter("return " + ret);
                                ret = 0 - ret;
                                if (ret == 0)
                                {
                                    tmodel = (ModelEnum)Enum.ToObject(typeof(ModelEnum), pThisSwitch[2].model);

                                    for (int j = 0; j < 6; j++)
                                    {
                                        umac_addr += pThisSwitch[2].macAddress[j].ToString("X2");
                                        if (j < 5)
                                            umac_addr = umac_addr + ":";
                                    }
                                    uuid = pThisSwitch[2].unitID.ToString();
                                    if (pThisSwitch[2].portS0Enable == 1)
                                        ups0enable = "ON";
                                    else
                                        ups0enable = "OFF";
                                    if (pThisSwitch[2].portS1Enable == 1)
                                        ups1enable = "ON";
                                    else
                                        ups1enable = "OFF";
                                    for (int j = 0; j < 4; j++)
                                    {
                                        if (pThisSwitch[2].unitmap_port != null)
                                        {
                                            uumapP += pThisSwitch[2].unitmap_port[j].ToString();
                                            if (j < 3)
                                                uumapP = uumapP + ",";
                                        }
                                    }
                                    DynamicStackingList.Add(new EntryStackingDynamicVM(tmodel, umac_addr, false, false, uuid, ups0enable, ups1enable, uumapP));
                                    umac_addr = null;
                                    uumapP = null;
                                }
                                else
                                {
                                    ExecLogsWriter("Search for switch 3 failed");
                                }
                                if (member_number == 4)
                                {
                                    ExecLogsWriter("call norvolio906x_stacking_dump_reg(4, out pThisSwitch[3])\n");
                                    ret = norvolio906x_stacking_dump_reg(4, out pThisSwitch[3]);
                                    ExecLogsWriter("return " + ret);
                                    ret = 0 - ret;
                                    if (ret == 0)
                                    {
                                        tmodel = (ModelEnum)Enum.ToObject(typeof(ModelEnum), pThisSwitch[3].model);

                                        for (int j = 0; j < 6; j++)
                                        {
                                            umac_addr += pThisSwitch[3].macAddress[j].ToString("X2");
                                            if (j < 5)
                                                umac_addr = umac_addr + ":";
                                        }
                                        uuid = pThisSwitch[3].unitID.ToString();
                                        if (pThisSwitch[3].portS0Enable == 1)
                                            ups0enable = "ON";
                                        else
                                            ups0enable = "OFF";
                                        if (pThisSwitch[3].portS1Enable == 1)
                                            ups1enable = "ON";
                                        else
                                            ups1enable = "OFF";
                                        for (int j = 0; j < 4; j++)
                                        {
                                            if (pThisSwitch[3].unitmap_port != null)
                                            {
                                                uumapP += pThisSwitch[3].unitmap_port[j].ToString();
                                                if (j < 3)
                                                    uumapP = uumapP + ",";
                                            }
                                        }
                                        DynamicStackingList.Add(new EntryStackingDynamicVM(tmodel, umac_addr, false, false, uuid, ups0enable, ups1enable, uumapP));
                                        umac_addr = null;
                                        uumapP = null;
                                    }
                                    else
                                    {
                                        ExecLogsWriter("Search for switch 4 failed");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This failure logs no `SdkError` name; the raw return was already written
                        // in the log line above.
                        ExecLogsWriter(" Failed");
                    }
                    ExecLogsNewLine();
                }
                catch (Exception err)
                {
                    ExecLogsWriter(err.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = RuntimeExecLogs.ToString();
            }
        }

        /// <summary>
        /// Validates the dynamic selection around the local row and reports through the out
        /// parameters how many selected rows lie above it (S0 side) and below it (S1 side). Both
        /// out values are 0 whenever it returns false before counting.
        /// </summary>
        public bool CheckDynamic(out uint selOnS0, out uint selOnS1)
        {
            selOnS0 = 0;
            selOnS1 = 0;
            // The last row with `Local` set wins. With no such row, row 0 stands in as local.
            int localpos = 0;
            for (int i = 0; i < DynamicStackingList.Count; i++)
            {
                if (DynamicStackingList[i].Local)
                {
                    localpos = i;
                }
            }
            // Needs a non-empty list and a selected local row. This check alone uses a message
            // box; the others write to the log.
            if (DynamicStackingList.Count == 0 || DynamicStackingList[localpos].Select == false)
            {
                MessageBox.Show("Local Switch Not Selected.");
                return false;
            }
            for (int i = 0; i < localpos; i++)
            {
                if (DynamicStackingList[i].Select)
                    selOnS0++;
            }
            // Counting runs from the end, but only selected rows strictly below the local row are
            // counted.
            for (int i = DynamicStackingList.Count - 1; i > localpos; i--)
            {
                if (DynamicStackingList[i].Select)
                    selOnS1++;
            }
            // More than three selected members besides the local switch is rejected, so a stack
            // has at most four units.
            if ((selOnS1 + selOnS0) > 3)
            {
                ExecLogsWriter("Out of maximum stackable switch.");
                ExecutingResult = RuntimeExecLogs.ToString();
                return false;
            }
            switch (selOnS0)
            {
                case 0:
                    break;
                case 1:
                    // A single S0 member must be the row directly above the local row. For
                    // example, local at 2 with only row 0 selected fails because row 1 is not
                    // selected.
                    if ((localpos - 1) >= 0)
                    {
                        if (DynamicStackingList[localpos - 1].Select == false)
                        {
                            ExecLogsWriter("Not connected switches.");
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return false;
                        }
                    }
                    break;
                case 2:
                    // Checked only when there are exactly three rows above the local row. Row 0
                    // must then be unselected, so rows 1 and 2 carry the pair. Local at 3 with
                    // rows 0 and 2 selected fails.
                    if (localpos == 3)
                    {
                        if (DynamicStackingList[localpos - 3].Select)
                        {
                            ExecLogsWriter("Not connected switches.");
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return false;
                        }
                    }
                    break;
                // All three rows on the side are selected in this case, so no gap is possible and
                // no test is needed.
                case 3:
                    break;
            }
            switch (selOnS1)
            {
                case 0:
                    break;
                case 1:
                    // Mirror of the S0 rule: a single S1 member must be the row directly below the
                    // local row.
                    if ((localpos + 1) <= (DynamicStackingList.Count - 1))
                    {
                        if (DynamicStackingList[localpos + 1].Select == false)
                        {
                            ExecLogsWriter("Not connected switches.");
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return false;
                        }
                    }
                    break;
                case 2:
                    // Checked only when exactly three rows follow the local row; the farthest one
                    // must then be unselected.
                    if ((DynamicStackingList.Count - 1 - localpos) == 3)
                    {
                        if (DynamicStackingList[localpos + 3].Select)
                        {
                            ExecLogsWriter("Not connected switches.");
                            ExecutingResult = RuntimeExecLogs.ToString();
                            return false;
                        }
                    }
                    break;
                case 3:
                    break;
            }
            return true;
        }

        /// <summary>
        /// The manual list must have exactly one master, unique MACs and unique unit IDs. Each S0
        /// or S1 link that is not "OFF" or "N/A" must also be reciprocated. A link value holds the neighbour's unit ID, and
        /// that neighbour must point back through either of its ports. For example, unit 1 with S0
        /// = "2" needs unit 2 to have S0 or S1 = "1".
        /// </summary>
        public bool CheckManual()
        {
            // Counts master rows; fewer or more than one ends the check before the other tests
            // run.
            uint tmp = 0;
            for (int i = 0; i < StackingList.Count; i++)
            {
                if (StackingList[i].Master)
                {
                    tmp++;
                }
            }
            if (tmp == 0)
            {
                ExecLogsWriter("No Master.");
                ExecutingResult = RuntimeExecLogs.ToString();
                return false;
            }
            else if (tmp > 1)
            {
                ExecLogsWriter("There should be only one Master.");
                ExecutingResult = RuntimeExecLogs.ToString();
                return false;
            }

            // Every pair is compared once, and the first duplicate stops the check. The comparison
            // is exact, so "1" and "01" or upper- and lower-case MACs count as different.
            for (int i = 0; i < StackingList.Count; i++)
            {
                for (int j = i + 1; j < StackingList.Count; j++)
                {
                    if (StackingList[i].Mac_addr == StackingList[j].Mac_addr)
                    {
                        ExecLogsWriter("Repeated MAC Address.");
                        ExecutingResult = RuntimeExecLogs.ToString();
                        return false;
                    }
                    if (StackingList[i].Uid == StackingList[j].Uid)
                    {
                        ExecLogsWriter("Repeated Unit ID.");
                        ExecutingResult = RuntimeExecLogs.ToString();
                        return false;
                    }
                }
            }

            for (int i = 0; i < StackingList.Count; i++)
            {
                // "OFF" and "N/A" exempt a port, as when SetOnTool copies the flags. Any other
                // value must name a linked unit.
                if (StackingList[i].S0 != "OFF" && StackingList[i].S0 != "N/A")
                {
                    bool found = false;
                    // Searches the other rows for the one whose unit ID equals this link value and
                    // which links back through either port. Because a row is never compared with
                    // itself, a link naming its own unit ID always fails.
                    for (int j = 0; j < StackingList.Count; j++)
                    {
                        if (i != j)
                        {
                            if (StackingList[j].Uid == StackingList[i].S0)
                            {
                                if (StackingList[j].S0 == StackingList[i].Uid || StackingList[j].S1 == StackingList[i].Uid)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    // One unreciprocated link rejects the whole list.
                    if (!found)
                    {
                        ExecLogsWriter("Not connected switches.");
                        ExecutingResult = RuntimeExecLogs.ToString();
                        return false;
                    }
                }
                if (StackingList[i].S1 != "OFF" && StackingList[i].S1 != "N/A")
                {
                    bool found = false;
                    for (int j = 0; j < StackingList.Count; j++)
                    {
                        if (i != j)
                        {
                            if (StackingList[j].Uid == StackingList[i].S1)
                            {
                                if (StackingList[j].S0 == StackingList[i].Uid || StackingList[j].S1 == StackingList[i].Uid)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!found)
                    {
                        ExecLogsWriter("Not connected switches.");
                        ExecutingResult = RuntimeExecLogs.ToString();
                        return false;
                    }
                }
            }
            return true;
        }

            /// <summary>
            /// This loads the "TabStacking" section into the model. It fills entries only for
            /// switch unit 0. Missing fields get defaults: model NORVOLIO9075AVA, MAC all zero, master
            /// false, unit ID equal to the position, and links "OFF". If an exception occurs
            /// partway, the entries already added remain and TOOL_ERR_CONFIG_LOAD is returned.
            /// </summary>
            ToolError loadJsonConfig(GlobalStacking globalStacking)
            {
                // Starts as success and stays so when the selected unit is not 0, even though
                // nothing is loaded in that case.
                ToolError ret = ToolError.TOOL_ERR_OK;
                ConfigHandler handler = new ConfigHandler();
                JObject obj = new JObject();

                // A missing global config object counts as a load failure, so the constructor
                // falls back to group "1".
                if (ToolConfig.ConfigObj != null)
                {
                    obj = handler.GetGlobalConfig("TabStacking");

                    if (obj != null)
                    {
                        if (ToolConfig.SelectedSwitchUnit == 0)
                        {
                            try
                            {
                                // `GroupID` is read from the token's text; an absent key also
                                // gives "1".
                                var id = obj["GroupID"];
                                if (id != null)
                                    globalStacking.GroupID = id.ToString();
                                else
                                    globalStacking.GroupID = "1";
                                if (obj["EntryStackingList"] != null)
                                {
                                    // `ToObject<JArray>` throws if the value is not an array; the
                                    // catch turns that into `TOOL_ERR_CONFIG_LOAD`.
                                    JArray outArray = obj["EntryStackingList"].ToObject<JArray>();

                                    foreach (JToken item in outArray.Children())
                                    {
                                        var entry = new EntryStackingVM();

                                        // Fields are matched by exact name, including spaces such
                                        // as "MAC Address" and "S0 Link To".
                                        var cp = item.Children<JProperty>();
                                        var model = cp.FirstOrDefault(x => x.Name == "Model");
                                        if (model != null)
                                            entry.Model =(ModelEnum)Enum.Parse(typeof(ModelEnum), model.Value.ToString());
                                        else
                                            entry.Model = ModelEnum.NORVOLIO9075AVA;
                                        var mac = cp.FirstOrDefault(x => x.Name == "MAC Address");
                                        if (mac != null)
                                            entry.Mac_addr = mac.Value.ToString();
                                        else
                                            entry.Mac_addr = "00:00:00:00:00:00";
                                        var master = cp.FirstOrDefault(x => x.Name == "isMaster");
                                        if (master != null)
                                            entry.Master = Convert.ToBoolean(master.Value);
                                        else
                                            entry.Master = false;
                                        var unitid = cp.FirstOrDefault(x => x.Name == "Unit ID");
                                        if (unitid != null)
                                            entry.Uid = unitid.Value.ToString();
                                        else
                                            entry.Uid = (StackingList.Count + 1).ToString();
                                        var s0 = cp.FirstOrDefault(x => x.Name == "S0 Link To");
                                        if (s0 != null)
                                            entry.S0 = s0.Value.ToString();
                                        else
                                            entry.S0 = "OFF";
                                        var s1 = cp.FirstOrDefault(x => x.Name == "S1 Link To");
                                        if (s1 != null)
                                            entry.S1 = s1.Value.ToString();
                                        else
                                            entry.S1 = "OFF";
                                        // Each add raises both collection handlers attached in the
                                        // constructor.
                                        globalStacking.StackingList.Add(entry);
                                    }
                                    // `Stackmem` is set to the loaded row count, the same value
                                    // `SetOnTool` later assigns in manual mode.
                                    ToolConfig.Stackmem = StackingList.Count;
                                }
                            }
                            catch (Exception)
                            {
                                ret = ToolError.TOOL_ERR_CONFIG_LOAD;
                            }
                        }
                    }
                    else
                    {
                        ret = ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    ret = ToolError.TOOL_ERR_CONFIG_LOAD;
                }
                return ret;
            }

        /// <summary>
        /// Dumps target 0 and replaces the discovered list with one row per nonzero entry of its
        /// unit map.
        /// </summary>
        public void dump_reg()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int returnstatus = 0;
            if (NotBinaryMode)
            {
                bool retv = ToolConfig.CheckConn();
                if (!retv)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            norvolio906x_stkSwitch_info_s pThisSwitch = new norvolio906x_stkSwitch_info_s();
            // The sizes are 6 MAC bytes and 4 bytes for each unit map, the lengths the loops in
            // this class index.
            pThisSwitch.macAddress = new byte[6];
            pThisSwitch.unitmap_id = new byte[4];
            pThisSwitch.unitmap_port = new byte[4];

            // This method tests the raw return against zero: zero is success, and a nonzero value
            // is passed as is to the `SdkError` lookup.
            returnstatus = norvolio906x_stacking_dump_reg(0, out pThisSwitch);
            ExecLogsWriter("Dump Stacking Status :");
            if (returnstatus == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), returnstatus));
            // The log is published before the list is touched, so a failed dump returns with the
            // previous rows intact.
            ExecutingResult = RuntimeExecLogs.ToString();
            if (returnstatus != 0)
                return;
            DynamicStackingList.Clear();
            byte masterID = pThisSwitch.masterID;
            // Only nonzero unit map entries become rows, so up to four rows, and each row sets
            // nothing but `UnitID`.
            for (int i = 0; i < 4; ++i)
            {
                if (pThisSwitch.unitmap_id[i] != 0x00)
                {
                    EntryStackingDynamicVM temp = new EntryStackingDynamicVM();
                    // The ID is shown in lowercase hex with no padding: 10 becomes "a" and 3 stays
                    // "3".
                    temp.UnitID = Convert.ToString(pThisSwitch.unitmap_id[i], 16);
                    DynamicStackingList.Add(temp);
                }
            }
        }
    }
}
