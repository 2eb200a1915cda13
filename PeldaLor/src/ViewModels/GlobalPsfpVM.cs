/*
 * Reads and writes the PSFP stream filter, stream gate and flow meter tables of a device through a
 * native library, and dumps per-row frame and error counters. Each command clears the log, probes
 * the connection when NotBinaryMode is set, checks a start..end range within 0..95, then loops
 * over that range calling native functions and logging each outcome. Read commands run on a
 * background task and replace rows of the bound collections through the WPF dispatcher. Write
 * commands run on the calling thread and read the rows the user edited. All state lives in the
 * globalPsfp model, which the constructor fills from the saved JSON configuration or from
 * defaults, and which SaveConfig writes back under the same keys.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Every public property here passes through to the globalPsfp model and raises PropertyChanged
    /// with its own name. The commands, the bindings, loadJsonConfig and SaveConfig therefore all
    /// read and write one shared store, and a value set by the loader is what a command later uses
    /// as its range.
    /// </summary>
    public class GlobalPsfpVM : ViewModelBase
    {
        #region  SDK
        /// <summary>
        /// Every import below binds to the same native library with the Cdecl convention and
        /// returns an int status. Callers multiply that status by -1 before comparing it with
        /// ErrorCode.SdkError.RT_ERR_OK. In every call made here, index is a table row that the
        /// commands keep within 0..95.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_ConfigChangeError_get(uint index, out UInt64 config_change_error_counter);

        /// <summary>
        /// countersGet calls this six times per row, with type 0 to 5 in the order listed below,
        /// and stores each counter in its own column of the row. A failed type leaves only that
        /// column blank.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_FrameCounters_get(uint index, uint type, out UInt64 counter);
        // type:
        //      0: Filter_Match 
        //      1: Gate_Pass
        //      2: Gate_Drop
        //      3: MaxSDU_pass
        //      4: MaxSDU_drop
        //      5: FlowMeter_drop

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_FlowMeterEntry_get(uint index, out uint CIR, out uint CBS, out uint EIR, out uint EBS, out uint CF, out uint CM, out uint drop_on_yellow, out uint DEI_selection, out uint is_enable_IPV_for_yellow, out uint IPV_for_yellow);
        /// <summary>
        /// Takes the ten values that flowMeterSet builds from one row's text. FlowMeterEntry_get
        /// returns the same fields in the same order, and flowMeterGet turns them back into the
        /// texts that flowMeterSet parses.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_FlowMeterEntry_set(uint index, uint CIR, uint CBS, uint EIR, uint EBS, uint CF, uint CM, uint drop_on_yellow, uint DEI_selection, uint is_enable_IPV_for_yellow, uint IPV_for_yellow);
        // CF:  0: False, 1: True 
        // CM:  0: Color Blind, 1: Color Aware
        // drop_on_yellow: 0: Disable, 1: Enable 
        // DEI_selection:  0: Inner Tag, 1: Outer Tag
        // is_enable_IPV_for_yellow: 0: Disable, 1: Enable
        // IPV_for_yellow: 0~7

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_MarkAllFramesRed_get(uint index, out uint is_enable, out uint status);
        /// <summary>
        /// flowMeterSet passes clear_status 1, so the latched status is cleared each time a row is
        /// written. The get form returns that status, which flowMeterGet shows as True or False
        /// next to the Enabled/Disabled setting.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_MarkAllFramesRed_set(uint index, uint is_enable, uint clear_status);

        /// <summary>
        /// valid is written as 1 or 0 apart from the meter fields. This lets flowMeterSet choose
        /// whether the valid write comes before or after the parameter write, depending on the
        /// row's Valid flag.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_FlowMeterEntry_valid_get(uint index, out uint valid);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_FlowMeterEntry_valid_set(uint index, uint valid);

        /// <summary>
        /// Used by streamFilterSet and streamFilterGet with the same 1/0 meaning, and ordered
        /// around the field write in the same way as the flow meter valid flag.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamFilterEntry_valid_get(uint index, out uint valid);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamFilterEntry_valid_set(uint index, uint valid);
        /// <summary>
        /// streamFilterGet treats -1 in an out value as unset. It shows -1 as blank text, except
        /// for the gate id, which it shows as 0 because the gate id cannot be left empty when
        /// writing.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamFilterEntry_get(uint index, out int stream_handle_spec, out int priority_spec, out int stream_gate_instance_id, out int stream_max_SDU, out int flow_meter_instance_id);
        /// <summary>
        /// streamFilterSet passes -1 for each optional field the user left blank.
        /// stream_gate_instance_id is the only field it insists on, and it falls back to 0 if that
        /// text fails to parse.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamFilterEntry_set(uint index, int stream_handle_spec, int priority_spec, int stream_gate_instance_id, int stream_max_SDU, int flow_meter_instance_id);

        /// <summary>
        /// The is_enable/status pair is shown as the row's BlockStreamEnable text and its status
        /// column. The setter is called with clear_status 1, which resets the latched status on
        /// every write.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamBlockedDueToOversizeFrame_get(uint index, out uint is_enable, out uint status);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamBlockedDueToOversizeFrame_set(uint index, uint is_enable, uint clear_status);

        /// <summary>
        /// streamGateSet writes this flag last for every gate row, after the admin state, admin
        /// IPV, list enable and invalid-rx settings, whether the new value is 0 or 1.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamGateEntry_valid_get(uint index, out uint valid);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_StreamGateEntry_valid_set(uint index, uint valid);

        /// <summary>
        /// gate_state 1 means Open and any other value means Closed. streamGateSet uses this
        /// mapping to encode the AdminGateState text, and streamGateGet uses it to format the admin
        /// state.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_AdminGateState_get(uint index, out uint gate_state);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_AdminGateState_set(uint index, uint gate_state);
        /// <summary>
        /// This is the read-only operational state. streamGateGet formats it with the same 1 = Open
        /// mapping as the admin state and stores it in a separate column.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_OperGateStates_get(uint index, out uint gate_state);


        /// <summary>
        /// An IPV of -1 stands for Bypass in both directions, through Ipv2int when writing and
        /// int2Ipv when reading. Any other value is passed through as the number typed or read.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_AdminIPV_get(uint index, out int IPV);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_AdminIPV_set(uint index, int IPV);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_OperIPV_get(uint index, out int IPV);

        /// <summary>
        /// gate_enabled 1 is shown as Enabled. streamGateGet also turns it into a boolean that is
        /// passed to the row with the text.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateEnabled_get(uint index, out uint gate_enabled);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateEnabled_set(uint index, uint gate_enabled);
        /// <summary>
        /// Each GateClosedDueTo pair returns an enable flag and a latched status. streamGateGet
        /// shows them as Enabled/Disabled and True/False, and streamGateSet calls the invalid-rx
        /// setter with clear_status 1.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateClosedDueToInvalidRx_get(uint index, out uint is_enable, out uint status);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateClosedDueToInvalidRx_set(uint index, uint is_enable, uint clear_status);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateClosedDueToOctetsExceeded_get(uint index, out uint is_enable, out uint status);
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateClosedDueToOctetsExceeded_set(uint index, uint is_enable, uint clear_status);
        
        /// <summary>
        /// psfpInitial calls this first and then enables the mode, inside a single try block.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_Init();      // 初始化6620 PSFP表： 1）Stream Filter 2）Stream Gate 3）FlowMeter 4）Counters

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_PSFPMode_set(uint mode);   // PSFP Mode： 0 -> Disabled, 1 -> Enabled
        #endregion

        public List<PsfpStreamGcl> psfpStreamGclList;
        /// <summary>
        /// Filled in the constructor with one PsfpStreamGclVM per index 0 to 95. Its position in
        /// the list matches the index passed to each constructor.
        /// </summary>
        public List<PsfpStreamGclVM> psfpStreamGclVMList;

        #region Get Counters Commands
        /// <summary>Get Frame Counters</summary>
        public ICommand CountersGet
        {
            get
            {
                // A new RelayCommand is built on every read of the property. It wraps countersGet
                // with the CanExecute predicate that all commands in this class share.
                return new RelayCommand(countersGet, CanExecute);
            }
        }

        /// <summary>
        /// Reads the six frame counters of each row in CountersStartIndex..CountersEndIndex and
        /// replaces those rows in EntryCountersList. The method returns as soon as the background
        /// task has started. The task writes the full log into ExecutingResult only after the last
        /// row has been read.
        /// </summary>
        public void countersGet()
        {
            // Emptying the result and replacing RuntimeExecLogs starts every command with a fresh
            // log, so ExecutingResult shows only this run's messages.
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            // The connection is probed only when NotBinaryMode is set. A failed probe logs,
            // publishes the log and returns before any native call or range check.
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            // Both ends must lie in 0..95 and start must not exceed end. For example, start 10
            // with end 5 is rejected, 5..5 dumps a single row, and 0..95 dumps every row.
            if (!(this.CountersStartIndex >= 0 && this.CountersStartIndex <= 95 && this.CountersEndIndex >= 0 && this.CountersEndIndex <= 95) || this.CountersStartIndex > this.CountersEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else
            {
                this.ExecLogsWriter("Start Table Dumping...");

                // The loop runs on a thread-pool task. Changes to the bound collection are queued
                // back to Application.Current.Dispatcher, because WPF-bound collections must be
                // changed on the UI thread.
                Task.Factory.StartNew(() =>
                {
                    for (int i=(int)this.CountersStartIndex; i<= (int)this.CountersEndIndex; i++)
                    {
                        // BeginInvoke queues the progress text without waiting, so the native
                        // reads that follow are not held up by the UI thread.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ExecutingResult = "Dumping Table...\r\nEntry Index " + i.ToString();
                        }));
                        // Every counter column starts as an empty string. A column whose read
                        // fails or throws therefore stays blank in the rebuilt row instead of
                        // showing a stale or zero value.
                        EntryPsfpCountersVM entry = new EntryPsfpCountersVM((uint)i, "", "", "", "", "", "");
                        #region privevio_psfp_FrameCounters_get  Filter_Match
                        UInt64 temp;
                        // Each of the six reads has its own try block. An exception on one counter
                        // is logged, and the remaining counters of the row are still read.
                        try
                        {
                            sdkRetCode = privevio_psfp_FrameCounters_get((uint)i, 0, out temp);
                            // The status is negated before the comparison. Every native call in
                            // this class uses this pattern, and the set commands also pass the
                            // negated value to Enum.GetName for the log.
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                // The ulong counter is stored as decimal text, so a count of 1234
                                // appears as "1234" in the Filter Match column.
                                entry.FilterMatch = temp.ToString();
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                        }
                        #endregion
                        #region privevio_psfp_FrameCounters_get  Gate_Pass
                        try
                        {
                            sdkRetCode = privevio_psfp_FrameCounters_get((uint)i, 1, out temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                entry.GatePass = temp.ToString();
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                        }
                        #endregion
                        #region privevio_psfp_FrameCounters_get  Gate_Drop
                        try
                        {
                            sdkRetCode = privevio_psfp_FrameCounters_get((uint)i, 2, out temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                entry.GateDrop = temp.ToString();
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                        }
                        #endregion
                        #region privevio_psfp_FrameCounters_get  MaxSDU_pass
                        try
                        {
                            sdkRetCode = privevio_psfp_FrameCounters_get((uint)i, 3, out temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                entry.MaxSDUpass = temp.ToString();
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                        }
                        #endregion
                        #region privevio_psfp_FrameCounters_get  MaxSDU_drop
                        try
                        {
                            sdkRetCode = privevio_psfp_FrameCounters_get((uint)i, 4, out temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                entry.MaxSDUdrop = temp.ToString();
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                        }
                        #endregion
                        #region privevio_psfp_FrameCounters_get  FlowMeter_drop
                        try
                        {
                            sdkRetCode = privevio_psfp_FrameCounters_get((uint)i, 5, out temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                entry.FlowMeterDrop = temp.ToString();
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                        }
                        #endregion
                        // rowIndex is copied fresh on each iteration because all iterations of a
                        // for loop share one i. The queued lambda runs later, when i may have
                        // moved on or reached its final value.
                        int rowIndex = i;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            #region Update ObserableCollection
                            // Remove then Insert at the same position replaces the row and raises
                            // collection notifications. It needs a row to exist at rowIndex, which
                            // the constructor guarantees by creating 96 counter rows.
                            this.EntryCountersList.Remove(this.EntryCountersList[rowIndex]);
                            this.EntryCountersList.Insert(rowIndex, entry);
                            #endregion
                        }));
                        // A blank line in the log separates one row's six OK/Failed results from
                        // the next row's.
                        this.ExecLogsNewLine();
                        // A 100 ms pause per row spaces out the native calls. The default 0..15
                        // range takes at least 1.6 s of pauses, and a full 0..95 dump takes at
                        // least 9.6 s.
                        Thread.Sleep(100);
                    }
                    // The summary line and the published log come only after the loop, so until
                    // then ExecutingResult holds the last progress message.
                    this.ExecLogsWriter("Table Dumping Finished");
                    this.ExecutingResult = this.RuntimeExecLogs.ToString();
                });
            }
        }
        #endregion

        #region Get Error Counter Commands

        public ICommand ErrorGet
        {
            get
            {
                // Same command pattern as CountersGet: a new RelayCommand on each read, sharing
                // CanExecute.
                return new RelayCommand(errorGet, CanExecute);
            }
        }

        /// <summary>
        /// Follows the same flow as countersGet, but makes one native read per row, the
        /// configuration change error counter. The results go into EntryErrorList, which the
        /// constructor also pre-fills with 96 blank rows so that every index up to 95 can be
        /// replaced.
        /// </summary>
        public void errorGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            // Uses the same rule as the counters range: both ends in 0..95 and start no greater
            // than end. Otherwise nothing is read and only the error is published.
            if (!(this.ErrorStartIndex >= 0 && this.ErrorStartIndex <= 95 && this.ErrorEndIndex >= 0 && this.ErrorEndIndex <= 95) || this.ErrorStartIndex > this.ErrorEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else
            {
                this.ExecLogsWriter("Start Table Dumping...");

                Task.Factory.StartNew(() =>
                {
                    for (int i = (int)this.ErrorStartIndex; i <= (int)this.ErrorEndIndex; i++)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ExecutingResult = "Dumping Table...\r\nEntry Index " + i.ToString();
                        }));
                        // The counter text starts empty, so a row whose read fails or throws is
                        // shown with a blank value rather than zero.
                        EntryPsfpErrorVM entry = new EntryPsfpErrorVM((uint)i, "");
                        #region privevio_psfp_ConfigChangeError_get
                        UInt64 temp;
                        try
                        {
                            // The ulong result is stored as decimal text on success only.
                            sdkRetCode = privevio_psfp_ConfigChangeError_get((uint)i, out temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                entry.ConfigChangeError = temp.ToString();
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                        }
                        #endregion

                        // The per-iteration copy has the same purpose as in countersGet: it keeps
                        // the queued replacement on the row being read.
                        int rowIndex = i;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            #region Update ObserableCollection
                            // This relies on EntryErrorList holding a row at every index up to
                            // ErrorEndIndex, as created in the constructor.
                            this.EntryErrorList.Remove(this.EntryErrorList[rowIndex]);
                            this.EntryErrorList.Insert(rowIndex, entry);
                            #endregion
                        }));
                        this.ExecLogsNewLine();
                        // Same 100 ms pacing per row as the counters dump.
                        Thread.Sleep(100);
                    }
                    this.ExecLogsWriter("Table Dumping Finished");
                    this.ExecutingResult = this.RuntimeExecLogs.ToString();
                });
            }
        }
        #endregion

        #region Properties

        /// <summary>Get CountersStartIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint CountersStartIndex
        {
            // The value is kept in the model, so the JSON loader, SaveConfig and the commands all
            // see the same number. No limit is enforced here; each command checks the 0..95 range
            // when it runs.
            get { return globalPsfp.CountersStartIndex; }
            set
            {
                globalPsfp.CountersStartIndex = value;
                RaisePropertyChanged("CountersStartIndex");
            }
        }
        /// <summary>Get CountersEndIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint CountersEndIndex
        {
            get { return globalPsfp.CountersEndIndex; }
            set
            {
                globalPsfp.CountersEndIndex = value;
                RaisePropertyChanged("CountersEndIndex");
            }
        }
        /// <summary>Get SelectedCountersEntry from Model</summary>
        public EntryPsfpCountersVM SelectedCountersEntry
        {
            get { return globalPsfp.SelectedCountersEntry; }
            set
            {
                globalPsfp.SelectedCountersEntry = value;
                RaisePropertyChanged("SelectedCountersEntry");
            }
        }
        /// <summary>Entry List vs. listview</summary>
        public ObservableCollection<EntryPsfpCountersVM> EntryCountersList
        {
            get
            {
                // The setter swaps the model's collection and notifies bindings. EntryListChanged
                // is subscribed only to the collections created in the constructor.
                return globalPsfp.EntryCountersList;
            }
            set
            {
                globalPsfp.EntryCountersList = value;
                RaisePropertyChanged("EntryCountersList");
            }
        }



        /// <summary>Get ErrorStartIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint ErrorStartIndex
        {
            get { return globalPsfp.ErrorStartIndex; }
            set
            {
                globalPsfp.ErrorStartIndex = value;
                RaisePropertyChanged("ErrorStartIndex");
            }
        }
        /// <summary>Get ErrorEndIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint ErrorEndIndex
        {
            get { return globalPsfp.ErrorEndIndex; }
            set
            {
                globalPsfp.ErrorEndIndex = value;
                RaisePropertyChanged("ErrorEndIndex");
            }
        }
        /// <summary>Get SelectedErrorEntry from Model</summary>
        public EntryPsfpErrorVM SelectedErrorEntry
        {
            get { return globalPsfp.SelectedErrorEntry; }
            set
            {
                globalPsfp.SelectedErrorEntry = value;
                RaisePropertyChanged("SelectedErrorEntry");
            }
        }
        /// <summary>Entry List vs. listview</summary>
        public ObservableCollection<EntryPsfpErrorVM> EntryErrorList
        {
            get
            {
                return globalPsfp.EntryErrorList;
            }
            set
            {
                globalPsfp.EntryErrorList = value;
                RaisePropertyChanged("EntryErrorList");
            }
        }


        #endregion

        #region Set FlowMeter Commands

        public ICommand FlowMeterSet
        {
            get
            {
                return new RelayCommand(flowMeterSet, CanExecute);
            }
        }

        /// <summary>
        /// Writes each edited row in FlowMeterStartIndex..FlowMeterEndIndex to the device on the
        /// calling thread. It converts the row's text into native values, then writes valid, the
        /// meter parameters and the mark-all-red setting in an order that depends on Valid. The log
        /// is published once, after all rows.
        /// </summary>
        public void flowMeterSet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            // Uses the same range rule as the other commands. An invalid range writes nothing and
            // publishes the error from whichever log matches the mode.
            if (!(this.FlowMeterStartIndex >= 0 && this.FlowMeterStartIndex <= 95 && this.FlowMeterEndIndex >= 0 && this.FlowMeterEndIndex <= 95) || this.FlowMeterStartIndex > this.FlowMeterEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                // In binary mode the result is taken from BinaryExecLogs instead of
                // RuntimeExecLogs. The set commands follow this choice each time they publish.
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }
            else
            {
                #region 參數轉換
                // Rows are read by position in EntryFlowMeterList, so the list must hold a row at
                // every index in the range.
                for (int i = (int)this.FlowMeterStartIndex; i <= (int)this.FlowMeterEndIndex; i++)
                {
                    this.ExecLogsWriter("Set Entry " + i + ":\n");
                    // Convert.ToByte turns the row's bool Valid into 1 or 0, which decides the
                    // write order further down.
                    UInt32 _valid = Convert.ToByte(EntryFlowMeterList[i].Valid);
                    // Rates and burst sizes stay 0 when their text is null or empty, and the
                    // device receives 0 for them.
                    UInt32 _CIR = 0;
                    UInt32 _CBS = 0;
                    UInt32 _EIR = 0;
                    UInt32 _EBS = 0;

                    if (EntryFlowMeterList[i].CommitInfoRate != null && EntryFlowMeterList[i].CommitInfoRate != "")
                    {
                        try
                        {
                            // The text is parsed as base 10 into a 16-bit value. Text above 65535
                            // or non-numeric text throws, is logged, and leaves _CIR at 0. For
                            // example, "1000" gives 1000, while "70000" gives 0 after an
                            // OverflowException.
                            _CIR = Convert.ToUInt16(EntryFlowMeterList[i].CommitInfoRate, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        
                    }                        
                    if (EntryFlowMeterList[i].CommitBurstSize != null && EntryFlowMeterList[i].CommitBurstSize != "")
                    {
                        try
                        {
                            // Uses the same base-10, 16-bit parse and fallback to 0 as the
                            // committed rate.
                            _CBS = Convert.ToUInt16(EntryFlowMeterList[i].CommitBurstSize, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        
                    }                        
                    if (EntryFlowMeterList[i].ExcessInfoRate != null && EntryFlowMeterList[i].ExcessInfoRate != "")
                    {
                        try
                        {
                            // The excess rate and, below, the excess burst size follow the same
                            // 16-bit parse with fallback to 0.
                            _EIR = Convert.ToUInt16(EntryFlowMeterList[i].ExcessInfoRate, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        
                    }                        
                    if (EntryFlowMeterList[i].ExcessBurstSize != null && EntryFlowMeterList[i].ExcessBurstSize != "")
                    {
                        try
                        {
                            _EBS = Convert.ToUInt16(EntryFlowMeterList[i].ExcessBurstSize, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        
                    }                        

                    // Each flag is 1 only for its exact text, and any other text, including null,
                    // gives 0. For example, ColorMode "ColorAware" gives 1, while "ColorBlind" or
                    // "" gives 0. DEI needs "OuterTag" for 1.
                    UInt32 _CF = (EntryFlowMeterList[i].CouplingFlag == "True") ? (UInt32)1 : (UInt32)0;
                    UInt32 _CM = (EntryFlowMeterList[i].ColorMode == "ColorAware") ? (UInt32)1 : (UInt32)0;
                    UInt32 _DEI = (EntryFlowMeterList[i].DeiSelection == "OuterTag") ? (UInt32)1 : (UInt32)0;
                    UInt32 _DYF = (EntryFlowMeterList[i].DropOnYellowFrame == "True") ? (UInt32)1 : (UInt32)0;
                    UInt32 _IPV_Enabled = 0;
                    UInt32 _IPV = 0;
                    // Any text other than Disabled must be numeric. For example, "5" sets
                    // _IPV_Enabled 1 and _IPV 5, which flowMeterGet shows again as "5" because the
                    // enable flag comes back as 1.
                    if (EntryFlowMeterList[i].IPVforYellowFrame != "Disabled")          // "Disabled" or 0 ~ 7
                    {
                        _IPV_Enabled = 1;
                        _IPV = Convert.ToUInt32(EntryFlowMeterList[i].IPVforYellowFrame);
                    }
                    else
                    {
                        _IPV_Enabled = 0;
                        _IPV = 0;
                    }
                    // Only the exact text Enabled turns mark-all-red on.
                    UInt32 _MarkAllFramesRed = (EntryFlowMeterList[i].MarkAllFramesRed == "Enabled") ? (UInt32)1 : (UInt32)0;


                    #endregion

                    #region 設定Entry
                    #region 當Valid為false時，先將Valid寫入，再進行參數寫入
                    // For a row being disabled, valid 0 is written before the parameters. The
                    // entry is therefore already invalid while its meter fields and mark-all-red
                    // setting change.
                    if (_valid == (UInt32)0)
                    {
                        try
                        {
                            this.ExecLogsWriter("Set Entry " + i + ":\n");
                            sdkRetCode = privevio_psfp_FlowMeterEntry_valid_set((uint)i, _valid);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                // Enum.GetName gives the error's name when the negated code is a
                                // defined SdkError value, and null otherwise.
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                    }

                    #endregion

                    #region privevio_psfp_FlowMeterEntry_set
                    try
                    {
                        // The parameters are written for every row in the range, whatever its
                        // Valid value, so a disabled row still keeps its edited settings on the
                        // device.
                        sdkRetCode = privevio_psfp_FlowMeterEntry_set((uint)i, _CIR, _CBS, _EIR, _EBS, _CF, _CM, _DYF, _DEI, _IPV_Enabled, _IPV);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion
       
                    #region privevio_psfp_MarkAllFramesRed_set
                    try
                    {
                        this.ExecLogsWriter("Set Entry " + i + ":\n");
                        // clear_status 1 clears the latched mark-all-red status while the enable
                        // setting is written.
                        sdkRetCode = privevio_psfp_MarkAllFramesRed_set((uint)i, _MarkAllFramesRed, 1);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion

                    #region 再次確認Valid狀態
                    // For a row being enabled, valid 1 is written last, after its parameters and
                    // mark-all-red setting are already on the device.
                    if (_valid == (UInt32)1)
                    {
                        try
                        {
                            this.ExecLogsWriter("Set Entry " + i + ":\n");
                            sdkRetCode = privevio_psfp_FlowMeterEntry_valid_set((uint)i, _valid);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                    }
                    #endregion
                    #endregion
                }
                // Published once, after the whole range, so a long write shows no intermediate
                // progress.
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }
            
        }

        #endregion

        #region Get FlowMeter Commands

        public ICommand FlowMeterGet
        {
            get
            {
                return new RelayCommand(flowMeterGet, CanExecute);
            }
        }



        /// <summary>
        /// Reads the meter parameters, mark-all-red state and valid flag of each row in range on a
        /// background task. It turns them into the texts the row editors use and replaces the rows
        /// of EntryFlowMeterList through the dispatcher.
        /// </summary>
        public void flowMeterGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            // Uses the same range rule as flowMeterSet. On failure the error is published from
            // RuntimeExecLogs, whatever the mode.
            if (!(this.FlowMeterStartIndex >= 0 && this.FlowMeterStartIndex <= 95 && this.FlowMeterEndIndex >= 0 && this.FlowMeterEndIndex <= 95) || this.FlowMeterStartIndex > this.FlowMeterEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else
            {
                this.ExecLogsWriter("Start Table Dumping...");

                Task.Factory.StartNew(() =>
                {
                    for (int i = (int)this.FlowMeterStartIndex; i <= (int)this.FlowMeterEndIndex; i++)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ExecutingResult = "Dumping Table...\r\nEntry Index " + i.ToString();
                        }));
                        #region privevio_psfp_FlowMeterEntry_get
                        // These zero defaults are what the row shows if the native call throws
                        // before returning values. The row would then appear as an all-zero,
                        // colour-blind, inner-tag entry.
                        UInt32 _CIR = 0;
                        UInt32 _CBS = 0;
                        UInt32 _EIR = 0;
                        UInt32 _EBS = 0;
                        UInt32 _CF = 0;
                        UInt32 _CM = 0;
                        UInt32 _drop_on_yellow = 0;
                        UInt32 _DEI_selection = 0;
                        UInt32 _is_enable_IPV_for_yellow = 0;
                        UInt32 _IPV_for_yellow = 0;
                        // The three reads for a row are in separate try blocks, so one exception
                        // does not stop the mark-all-red and valid reads.
                        try
                        {
                            sdkRetCode = privevio_psfp_FlowMeterEntry_get((uint)i, out _CIR, out _CBS, out _EIR, out _EBS, out _CF, out _CM, out _drop_on_yellow, out _DEI_selection, out _is_enable_IPV_for_yellow, out _IPV_for_yellow);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_MarkAllFramesRed_get
                        // _ren_enable holds the mark-all-red setting and _status holds its latched
                        // status. Both start at 0, which is shown as Disabled and False.
                        UInt32 _ren_enable = 0;
                        UInt32 _status = 0;
                        try
                        {
                            sdkRetCode = privevio_psfp_MarkAllFramesRed_get((uint)i, out _ren_enable, out _status);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_FlowMeterEntry_valid_get
                        // Only a value of exactly 1 is shown as valid; 0 or any other value is
                        // shown as not valid.
                        UInt32 _valid = 0;
                        try
                        {
                            sdkRetCode = privevio_psfp_FlowMeterEntry_valid_get((uint)i, out _valid);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region TO GUI
                        // Maps numbers back to the texts that flowMeterSet parses. ColorMode 0
                        // gives ColorBlind and anything else ColorAware. DEI 0 gives InnerTag and
                        // anything else OuterTag. The flag fields give False/True or
                        // Disabled/Enabled.
                        bool _valid_temp = (_valid == 1) ? true : false;
                        string _CIR_temp = _CIR.ToString();
                        string _CBS_temp = _CBS.ToString();
                        string _EIR_temp = _EIR.ToString();
                        string _EBS_temp = _EBS.ToString();
                        string _CM_temp = (_CM == 0) ? "ColorBlind" : "ColorAware";
                        string _DEI_temp = (_DEI_selection == 0) ? "InnerTag" : "OuterTag";
                        string _DYF_temp = (_drop_on_yellow == 0) ? "False" : "True";
                        string _IPV_temp = "Disabled";
                        string _MARF_temp = (_ren_enable == 0) ? "Disabled" : "Enabled";
                        string _MARF_status_temp = (_status == 0) ? "False" : "True";
                        string _CF_temp = (_CF == 0) ? "False" : "True";
                        // The IPV text is the number only when its enable flag is exactly 1. For
                        // example, enable 1 with IPV 3 gives "3", and enable 0 gives Disabled
                        // whatever the IPV.
                        if (_is_enable_IPV_for_yellow == (UInt32)1)
                        {
                            _IPV_temp = _IPV_for_yellow.ToString();
                        }

                        // The rebuilt row carries both the mark-all-red setting and its status.
                        // Only the setting is written back by flowMeterSet and saved by
                        // SaveConfig.
                        EntryPsfpFlowMeterVM entry = new EntryPsfpFlowMeterVM((uint)i, _valid_temp, _CIR_temp, _CBS_temp, _EIR_temp, _EBS_temp, _CF_temp, _CM_temp, _DEI_temp, _DYF_temp, _IPV_temp, _MARF_temp, _MARF_status_temp);
                        int rowIndex = i;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            #region Update ObserableCollection
                            // Uses the same remove-then-insert replacement as the counters dump,
                            // keeping the row at its index.
                            this.EntryFlowMeterList.Remove(this.EntryFlowMeterList[rowIndex]);
                            this.EntryFlowMeterList.Insert(rowIndex, entry);
                            #endregion
                        }));
                        #endregion
                        // Uses the same 100 ms pause per row, so the default 0..15 range takes at
                        // least 1.6 s.
                        Thread.Sleep(100);
                    }
                    this.ExecLogsWriter("Table Dumping Finished");
                    this.ExecutingResult = this.RuntimeExecLogs.ToString();
                });
            }
        }

        #endregion
        #region Properties

        /// <summary>Get FlowMeterStartIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint FlowMeterStartIndex
        {
            get { return globalPsfp.FlowMeterStartIndex; }
            set
            {
                globalPsfp.FlowMeterStartIndex = value;
                RaisePropertyChanged("FlowMeterStartIndex");
            }
        }
        /// <summary>Get FlowMeterEndIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint FlowMeterEndIndex
        {
            get { return globalPsfp.FlowMeterEndIndex; }
            set
            {
                globalPsfp.FlowMeterEndIndex = value;
                RaisePropertyChanged("FlowMeterEndIndex");
            }
        }
        /// <summary>Get SelectedFlowMeterEntry from Model</summary>
        public EntryPsfpFlowMeterVM SelectedFlowMeterEntry
        {
            get { return globalPsfp.SelectedFlowMeterEntry; }
            set
            {
                globalPsfp.SelectedFlowMeterEntry = value;
                RaisePropertyChanged("SelectedFlowMeterEntry");
            }
        }
        /// <summary>Entry List vs. listview</summary>
        public ObservableCollection<EntryPsfpFlowMeterVM> EntryFlowMeterList
        {
            get
            {
                return globalPsfp.EntryFlowMeterList;
            }
            set
            {
                globalPsfp.EntryFlowMeterList = value;
                RaisePropertyChanged("EntryFlowMeterList");
            }
        }

        #endregion

        #region Set StreamFilter Commands

        public ICommand StreamFilterSet
        {
            get
            {
                return new RelayCommand(streamFilterSet, CanExecute);
            }
        }

        /// <summary>
        /// Runs two passes over the range. First it asks the user to confirm each row whose
        /// FlowMeterID points at an invalid flow meter row, and a No answer returns before anything
        /// is written. Then it converts and writes each row, skipping rows without a stream gate
        /// id.
        /// </summary>
        public void streamFilterSet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            // Uses the same range rule as the other commands. Nothing is checked or written when
            // it fails.
            if (!(this.StreamFilterStartIndex >= 0 && this.StreamFilterStartIndex <= 95 && this.StreamFilterEndIndex >= 0 && this.StreamFilterEndIndex <= 95) || this.StreamFilterStartIndex > this.StreamFilterEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }
            else
            {
                #region 檢查
                // 重要檢查點：
                // 1. FlowMeter ID如果不為空，確保相對應的Entry是存在的
                for (int i = (int)this.StreamFilterStartIndex; i <= (int)this.StreamFilterEndIndex; i++)
                {
                    // A blank FlowMeterID means no meter is attached, so there is nothing to
                    // confirm for that row.
                    if (EntryStreamFilterList[i].FlowMeterID != null && EntryStreamFilterList[i].FlowMeterID != "")
                    {
                        try
                        {
                            // The referenced meter is looked up by position in EntryFlowMeterList.
                            // An ID that is not a number, or that has no row there, throws and is
                            // logged, and the check moves on without asking.
                            int flowMeterID = Convert.ToInt32(EntryStreamFilterList[i].FlowMeterID, 10);
                            // The check uses the Valid flag as edited in the flow meter list, not
                            // as stored on the device.
                            if (!EntryFlowMeterList[flowMeterID].Valid)
                            {
                                // Answering No returns at once, so no row in the range is written.
                                // Rows confirmed earlier are not written either.
                                MessageBoxResult result = MessageBox.Show("Flow Meter ID " + flowMeterID + " in Entry " + i + " will be bypassed.\r\nDo you really want to do this?", "Question", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                                if (result == MessageBoxResult.No)
                                    return;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }                        
                    }
                }
                #endregion

                #region Convert Data
                // In the second pass, a row with no stream gate id is logged and skipped. The
                // remaining rows are still converted and written.
                for (int i = (int)this.StreamFilterStartIndex; i <= (int)this.StreamFilterEndIndex; i++)
                {
                    // 2. StreamGateID 不能為空
                    if (EntryStreamFilterList[i].StreamGateID == null || EntryStreamFilterList[i].StreamGateID == "")
                    {
                        this.ExecLogsWriter("Please Input Stream Gate ID in Entry " + i + ".");
                        this.ExecLogsNewLine();
                        if (NotBinaryMode)
                            ExecutingResult = RuntimeExecLogs.ToString();
                        else
                            ExecutingResult = BinaryExecLogs.ToString();
                        continue;
                    }

                    // Each row's results follow this header in the log: the optional valid write,
                    // the field write, the oversize setting and the final valid write.
                    this.ExecLogsWriter("Set Entry " + i + ":\n");               

                    UInt32 _valid_temp = 0;                    
                    
                    // Unset optional fields are sent as -1. The gate id falls back to 0 and the
                    // oversize-block flag to 0.
                    int _stream_handle_spec_temp = -1;
                    int _priority_spec_temp = -1;
                    int _stream_gate_instance_id_temp = 0;
                    int _stream_max_SDU_temp = -1;
                    int _flow_meter_instance_id_temp = -1;                    
                    UInt32 _is_enable_temp = 0;

                    // string2uint reads the text as hexadecimal with or without a 0x prefix, so
                    // "0x1A" and "1A" both give 26. A "-1" fails its hex parse, logs Invalid
                    // Format, and the field stays -1.
                    if (EntryStreamFilterList[i].MatchingStreamHandle != null && EntryStreamFilterList[i].MatchingStreamHandle != "")          // "-1" or "0x00000001"
                    {
                        UInt32 Result;
                        if (string2uint(EntryStreamFilterList[i].MatchingStreamHandle, out Result))
                        {
                            // The cast keeps the bit pattern. In the default unchecked context,
                            // 0xFFFFFFFF becomes -1.
                            _stream_handle_spec_temp = (int)Result;
                        }
                    }
                    if (EntryStreamFilterList[i].MatchingPriority != null && EntryStreamFilterList[i].MatchingPriority != "")                   // "-1" or "0 ~ 7"
                    {
                        try
                        {
                            // This is a base-10 parse. Non-numeric text is logged and the priority
                            // stays -1; for example, "5" gives 5.
                            _priority_spec_temp = Convert.ToInt32(EntryStreamFilterList[i].MatchingPriority, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }                        
                    }
                    if (EntryStreamFilterList[i].StreamGateID != null && EntryStreamFilterList[i].StreamGateID != "")                   // necessary, "0 ~ 95"
                    {
                        try
                        {
                            // The check above guarantees the text is not empty here. A non-numeric
                            // value is logged and the gate id stays 0.
                            _stream_gate_instance_id_temp = Convert.ToInt32(EntryStreamFilterList[i].StreamGateID, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }                        
                    }
                    if (EntryStreamFilterList[i].FlowMeterID != null && EntryStreamFilterList[i].FlowMeterID != "")                    // "-1" or "0 ~ 95"
                    {
                        try
                        {
                            // This is a base-10 parse. An unparsable ID is logged and sent as -1,
                            // even if the first pass already logged it.
                            _flow_meter_instance_id_temp = Convert.ToInt32(EntryStreamFilterList[i].FlowMeterID, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }                        
                    }
                    if(EntryStreamFilterList[i].MaxSDUsize != null && EntryStreamFilterList[i].MaxSDUsize != "")
                    {
                        try
                        {
                            // A blank MaxSDUsize is sent as -1, and "1522" is sent as 1522.
                            _stream_max_SDU_temp = Convert.ToInt32(EntryStreamFilterList[i].MaxSDUsize, 10);
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        
                    }       
                    // Only the exact text Enabled gives 1.
                    _is_enable_temp = (EntryStreamFilterList[i].BlockStreamEnable == "Enabled") ? (UInt32)1 : (UInt32)0;

                    // Convert.ToUInt32 of the row's bool gives 1 for true and 0 for false. That
                    // value decides the order of the valid writes below.
                    _valid_temp = Convert.ToUInt32(EntryStreamFilterList[i].Valid);
                    #endregion

                    #region 設定Entry
                    #region 當Valid為false時，先將Valid寫入，再進行參數寫入
                    // Mirrors flowMeterSet: a row being disabled is invalidated before its filter
                    // fields and oversize setting are written.
                    if (_valid_temp == 0)
                    {
                        #region privevio_psfp_StreamFilterEntry_valid_set
                        try
                        {
                            sdkRetCode = privevio_psfp_StreamFilterEntry_valid_set((uint)i, _valid_temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        
                        #endregion
                    }
                    #endregion

                    #region privevio_psfp_StreamFilterEntry_set
                    try
                    {
                        // The filter fields are written for every row in range, whatever its Valid
                        // value.
                        sdkRetCode = privevio_psfp_StreamFilterEntry_set((uint)i, _stream_handle_spec_temp, _priority_spec_temp, _stream_gate_instance_id_temp, _stream_max_SDU_temp, _flow_meter_instance_id_temp);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion

                    #region privevio_psfp_StreamBlockedDueToOversizeFrame_set
                    try
                    {
                        // clear_status 1 resets the latched oversize-block status each time the
                        // row is written.
                        sdkRetCode = privevio_psfp_StreamBlockedDueToOversizeFrame_set((uint)i, _is_enable_temp, 1);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion
                    
                    #region 再次確認Valid狀態
                    // A row being enabled gets valid 1 only after its filter fields and oversize
                    // setting are on the device.
                    if(_valid_temp == 1)
                    {
                        #region privevio_psfp_StreamFilterEntry_valid_set
                        try
                        {
                            sdkRetCode = privevio_psfp_StreamFilterEntry_valid_set((uint)i, _valid_temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        
                        #endregion
                    }
                    #endregion
                    #endregion
                }
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }
            
        }

        #endregion

        #region Get StreamFilter Commands

        public ICommand StreamFilterGet
        {
            get
            {
                return new RelayCommand(streamFilterGet, CanExecute);
            }
        }

        /// <summary>
        /// Reads the filter fields, oversize-block state and valid flag of each row on a background
        /// task and rebuilds the rows. It turns -1 values into blank text, so a later
        /// streamFilterSet sends -1 again for them.
        /// </summary>
        public void streamFilterGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            if (!(this.StreamFilterStartIndex >= 0 && this.StreamFilterStartIndex <= 95 && this.StreamFilterEndIndex >= 0 && this.StreamFilterEndIndex <= 95) || this.StreamFilterStartIndex > this.StreamFilterEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else
            {
                this.ExecLogsWriter("Start Table Dumping...");

                Task.Factory.StartNew(() =>
                {
                    for (int i = (int)this.StreamFilterStartIndex; i <= (int)this.StreamFilterEndIndex; i++)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ExecutingResult = "Dumping Table...\r\nEntry Index " + i.ToString();
                        }));
                        #region privevio_psfp_StreamFilterEntry_get
                        // These are the values shown if a native call throws before returning. A
                        // row then displays blank handle and priority, gate id 0, blank flow meter
                        // id and max SDU 0.
                        int _stream_handle_spec_temp = -1;
                        int _priority_spec_temp = -1;
                        int _stream_gate_instance_id_temp = -1;
                        int _stream_max_SDU_temp = 0;
                        int _flow_meter_instance_id_temp = 0;
                        UInt32 _valid_temp = 0;
                        UInt32 _is_enable_temp = 0;
                        UInt32 _status_temp = 0;
                        try
                        {
                            // The out values come back in the order the native call declares:
                            // handle, priority, gate, max SDU, flow meter.
                            sdkRetCode = privevio_psfp_StreamFilterEntry_get((uint)i, out _stream_handle_spec_temp, out _priority_spec_temp, out _stream_gate_instance_id_temp, out _stream_max_SDU_temp, out _flow_meter_instance_id_temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_StreamBlockedDueToOversizeFrame_get
                        try
                        {
                            // _is_enable_temp and _status_temp feed the Enabled/Disabled and
                            // True/False texts of the oversize-block columns.
                            sdkRetCode = privevio_psfp_StreamBlockedDueToOversizeFrame_get((uint)i, out _is_enable_temp, out _status_temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_StreamFilterEntry_valid_get
                        try
                        {
                            sdkRetCode = privevio_psfp_StreamFilterEntry_valid_get((uint)i, out _valid_temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                            }
                            else
                            {
                                this.ExecLogsWriter("Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region TO GUI
                        bool   _valid = (_valid_temp == 1) ? true : false;
                        string _stream_handle_spec = "";
                        // The handle is shown as 0x followed by uppercase hex. For example, 26
                        // gives "0x1A", which string2uint reads back as 26. A value of -1 is shown
                        // blank.
                        if (_stream_handle_spec_temp != -1)
                            _stream_handle_spec = "0x" + _stream_handle_spec_temp.ToString("X");
                        string _priority_spec = "";
                        if (_priority_spec_temp != -1)
                            _priority_spec = _priority_spec_temp.ToString();
                        // A gate id of -1 is shown as "0", matching streamFilterSet's fallback,
                        // because streamFilterSet refuses a blank gate id.
                        string _stream_gate_instance_id = "0";
                        if (_stream_gate_instance_id_temp != -1)
                            _stream_gate_instance_id = _stream_gate_instance_id_temp.ToString();
                        // Max SDU and flow meter id of -1 are shown blank, so streamFilterSet
                        // sends them as -1 again.
                        string _stream_max_SDU = "";
                        if (_stream_max_SDU_temp != -1)
                            _stream_max_SDU = _stream_max_SDU_temp.ToString();
                        string _flow_meter_instance_id = "";
                        if(_flow_meter_instance_id_temp != -1)
                            _flow_meter_instance_id = _flow_meter_instance_id_temp.ToString();
                        
                        string _is_enable = (_is_enable_temp == 0) ? "Disabled" : "Enabled";
                        string _status = (_status_temp == 0) ? "False" : "True";
                        EntryPsfpStreamFilterVM entry = new EntryPsfpStreamFilterVM((uint)i, _valid, _stream_handle_spec, _priority_spec, _stream_gate_instance_id, _flow_meter_instance_id, _stream_max_SDU, _is_enable, _status);
                        int rowIndex = i;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            #region Update ObserableCollection
                            this.EntryStreamFilterList.Remove(this.EntryStreamFilterList[rowIndex]);
                            this.EntryStreamFilterList.Insert(rowIndex, entry);
                            #endregion
                        }));
                        #endregion
                        // Uses the same 100 ms pacing per row as the other dumps.
                        Thread.Sleep(100);
                    }
                    this.ExecLogsWriter("Table Dumping Finished");
                    this.ExecutingResult = this.RuntimeExecLogs.ToString();
                });
            }
        }

        #endregion

        #region Properties

        /// <summary>Get StreamFilterStartIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint StreamFilterStartIndex
        {
            get { return globalPsfp.StreamFilterStartIndex; }
            set
            {
                globalPsfp.StreamFilterStartIndex = value;
                RaisePropertyChanged("StreamFilterStartIndex");
            }
        }
        /// <summary>Get StreamFilterEndIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint StreamFilterEndIndex
        {
            get { return globalPsfp.StreamFilterEndIndex; }
            set
            {
                globalPsfp.StreamFilterEndIndex = value;
                RaisePropertyChanged("StreamFilterEndIndex");
            }
        }
        /// <summary>Get SelectedStreamFilterEntry from Model</summary>
        public EntryPsfpStreamFilterVM SelectedStreamFilterEntry
        {
            get { return globalPsfp.SelectedStreamFilterEntry; }
            set
            {
                globalPsfp.SelectedStreamFilterEntry = value;
                RaisePropertyChanged("SelectedStreamFilterEntry");
            }
        }
        /// <summary>Entry List vs. listview</summary>
        public ObservableCollection<EntryPsfpStreamFilterVM> EntryStreamFilterList
        {
            get
            {
                return globalPsfp.EntryStreamFilterList;
            }
            set
            {
                globalPsfp.EntryStreamFilterList = value;
                RaisePropertyChanged("EntryStreamFilterList");
            }
        }

        #endregion

        #region Set StreamGate Commands

        public ICommand StreamGateSet
        {
            get
            {
                return new RelayCommand(streamGateSet, CanExecute);
            }
        }

        /// <summary>
        /// Writes each gate row in range on the calling thread. It writes the admin state, admin
        /// IPV, gate-list enable and invalid-rx close setting, then valid last, whatever Valid's
        /// value. Unlike the filter and meter writers, it never writes valid first.
        /// </summary>
        public void streamGateSet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            if (!(this.StreamGateStartIndex >= 0 && this.StreamGateStartIndex <= 95 && this.StreamGateEndIndex >= 0 && this.StreamGateEndIndex <= 95) || this.StreamGateStartIndex > this.StreamGateEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }
            else
            {
                #region Convert Data
                // Rows are read by position in EntryStreamGateList, so a row must exist at every
                // index in the range.
                for (int i = (int)this.StreamGateStartIndex; i <= (int)this.StreamGateEndIndex; i++)
                {
                    this.ExecLogsWriter("Set Stream Entry " + i + ": ");
                    this.ExecLogsNewLine();

                    #region Valid
                    // Convert.ToUInt32 of the bool gives 1 or 0. It is only written at the end of
                    // the row.
                    UInt32 _valid = Convert.ToUInt32(EntryStreamGateList[i].Valid);
                    #endregion
                    #region privevio_psfp_AdminGateState_set
                    // The exact text Open gives 1; Closed or any other text gives 0.
                    UInt32 _AdminGateState = (EntryStreamGateList[i].AdminGateState == "Open") ? (UInt32)1 : (UInt32)0;
                    try
                    {
                        this.ExecLogsWriter("Admin Gate State:\n");
                        sdkRetCode = privevio_psfp_AdminGateState_set((uint)i, _AdminGateState);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion
                    #region privevio_psfp_AdminIPV_set
                    // Bypass becomes -1 and other text is parsed as base 10. A parse failure is
                    // logged inside Ipv2int and -1 is still sent, the same value as Bypass.
                    int _AdminIPV = Ipv2int(EntryStreamGateList[i].AdminIPV);
                    try
                    {
                        this.ExecLogsWriter("Admin IPV:\n");
                        sdkRetCode = privevio_psfp_AdminIPV_set((uint)i, _AdminIPV);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion
                    #region privevio_psfp_GateEnabled_set
                    // Only the exact text Enabled gives 1.
                    UInt32 _gateControlListEnable = (EntryStreamGateList[i].GateControlListEnable == "Enabled") ? (UInt32)1 : (UInt32)0;
                    try
                    {
                        this.ExecLogsWriter("Gate Control List Enable:\n");
                        sdkRetCode = privevio_psfp_GateEnabled_set((uint)i, _gateControlListEnable);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion
                    #region privevio_psfp_GateClosedDueToInvalidRx_set，status清除
                    UInt32 _GateClose_RX = (EntryStreamGateList[i].GateClose_RX == "Enabled") ? (UInt32)1 : (UInt32)0;
                    // A value of 1 clears the latched invalid-rx status while the enable flag is
                    // written.
                    UInt32 _clear_status = 1;
                    try
                    {
                        this.ExecLogsWriter("Gate Close due to Invalid RX:\n");
                        sdkRetCode = privevio_psfp_GateClosedDueToInvalidRx_set((uint)i, _GateClose_RX, _clear_status);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion
                    #region privevio_psfp_StreamGateEntry_valid_set
                    try
                    {
                        this.ExecLogsWriter("Valid:\n");
                        // Written last for each row, so the entry's valid state changes only after
                        // its settings are on the device.
                        sdkRetCode = privevio_psfp_StreamGateEntry_valid_set((uint)i, _valid);
                        sdkRetCode *= -1;
                        if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                        {
                            this.ExecLogsWriter("OK");
                        }
                        else
                        {
                            this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                        }
                        this.ExecLogsNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.ExecLogsWriter(ex.ToString());
                        this.ExecLogsNewLine();
                    }
                    #endregion

                    #endregion
                }
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }

        }

        #endregion

        #region Get StreamGate Commands

        public ICommand StreamGateGet
        {
            get
            {
                return new RelayCommand(streamGateGet, CanExecute);
            }
        }

        /// <summary>
        /// Reads each gate value through its own native call on a background task and rebuilds the
        /// row. Every text starts at a default, and each one is replaced only when its read returns
        /// success. A failed read therefore shows the default, for example Closed or Bypass.
        /// </summary>
        public void streamGateGet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    this.ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion

            if (!(this.StreamGateStartIndex >= 0 && this.StreamGateStartIndex <= 95 && this.StreamGateEndIndex >= 0 && this.StreamGateEndIndex <= 95) || this.StreamGateStartIndex > this.StreamGateEndIndex)
            {
                this.ExecLogsWriter("Invalid Table Range");
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else
            {
                this.ExecLogsWriter("Start Table Dumping...");

                Task.Factory.StartNew(() =>
                {
                    for (int i = (int)this.StreamGateStartIndex; i <= (int)this.StreamGateEndIndex; i++)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ExecutingResult = "Dumping Table...\r\nEntry Index " + i.ToString();
                        }));
                        // Operational fields and statuses default to empty text. A failed read
                        // leaves them blank instead of showing a state the device did not report.
                        bool _entryValidBool = false;
                        string _AdminGateState = "Closed";
                        string _OperGS_TO_GUI = "";
                        string _AdminIPV = "Bypass";
                        string _OperIPV_TO_GUI = "";
                        string _gateControlListEnable = "Disabled";
                        bool _gateControlListEnable_isEnable = false;
                        string _GateClose_RXState = "Disabled";
                        string _GateClose_RXStatus = "";
                        string _GateClose_OCState = "Disabled";
                        string _GateClose_OCStatus = "";
                        

                        #region privevio_psfp_StreamGateEntry_valid_get
                        UInt32 _valid = 0;
                        try
                        {
                            this.ExecLogsWriter("GetValid:\n");
                            sdkRetCode = privevio_psfp_StreamGateEntry_valid_get((uint)i, out _valid);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                // Only a value of exactly 1 counts as valid; a failed read leaves
                                // the row invalid.
                                _entryValidBool = (_valid == 1) ? true : false;
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_AdminGateState_get
                        UInt32 _adminGateState = 0;
                        try
                        {
                            this.ExecLogsWriter("Get Admin Gate State:\n");
                            sdkRetCode = privevio_psfp_AdminGateState_get((uint)i, out _adminGateState);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                _AdminGateState = (_adminGateState == 1) ? "Open" : "Closed";
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_OperGateStates_get
                        // The operational state is read separately from the admin state and can
                        // differ from it. It keeps the empty default when its read fails.
                        UInt32 _operGateState = 0;
                        try
                        {
                            this.ExecLogsWriter("Get Admin Gate State:\n");
                            sdkRetCode = privevio_psfp_OperGateStates_get((uint)i, out _operGateState);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                _OperGS_TO_GUI = (_operGateState == 1) ? "Open" : "Closed";
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_AdminIPV_get
                        int _adminIPV = 0;
                        try
                        {
                            this.ExecLogsWriter("Get Admin IPV:\n");
                            sdkRetCode = privevio_psfp_AdminIPV_get((uint)i, out _adminIPV);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                // int2Ipv turns -1 into Bypass and other values into their decimal
                                // text. For example, 4 gives "4".
                                _AdminIPV = int2Ipv(_adminIPV);
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_OperIPV_get
                        int _operIPV = 0;
                        try
                        {
                            this.ExecLogsWriter("Get Operation IPV:\n");
                            sdkRetCode = privevio_psfp_OperIPV_get((uint)i, out _operIPV);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                _OperIPV_TO_GUI = int2Ipv(_operIPV);
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion


                        #region privevio_psfp_GateEnabled_get
                        UInt32 _gateControlListEnable_temp = 0;
                        try
                        {
                            this.ExecLogsWriter("Get Gate Control List Enable:\n");
                            sdkRetCode = privevio_psfp_GateEnabled_get((uint)i, out _gateControlListEnable_temp);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                _gateControlListEnable = (_gateControlListEnable_temp == 1) ? "Enabled" : "Disabled";
                                // The boolean copy of the gate-list enable goes into the row
                                // together with its text, both from the same read.
                                _gateControlListEnable_isEnable = (_gateControlListEnable_temp == 1) ? true : false;
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region privevio_psfp_GateClosedDueToInvalidRx_get / privevio_psfp_GateClosedDueToOctetsExceeded_get
                        // The invalid-rx pair is read first and the octets-exceeded pair below.
                        // Each pair has its own try block, so one failure does not stop the other.
                        UInt32 _gcrxe = 0;
                        UInt32 _gcrxs = 0;
                        try
                        {
                            this.ExecLogsWriter("Get Gate Close due to Invalid RX:\n");
                            sdkRetCode = privevio_psfp_GateClosedDueToInvalidRx_get((uint)i, out _gcrxe, out _gcrxs);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                _GateClose_RXState = (_gcrxe == 1) ? "Enabled" : "Disabled";
                                _GateClose_RXStatus = (_gcrxs == 1) ? "True" : "False";
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }

                        UInt32 _gcocs = 0;
                        UInt32 _gcocss = 0;
                        try
                        {
                            this.ExecLogsWriter("Get Gate Close due to Exceed Octet:\n");
                            sdkRetCode = privevio_psfp_GateClosedDueToOctetsExceeded_get((uint)i, out _gcocs, out _gcocss);
                            sdkRetCode *= -1;
                            if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                            {
                                this.ExecLogsWriter("OK");
                                _GateClose_OCState = (_gcocs == 1) ? "Enabled" : "Disabled";
                                _GateClose_OCStatus = (_gcocss == 1) ? "True" : "False";
                            }
                            else
                            {
                                this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                            }
                            this.ExecLogsNewLine();
                        }
                        catch (Exception ex)
                        {
                            this.ExecLogsWriter(ex.ToString());
                            this.ExecLogsNewLine();
                        }
                        #endregion

                        #region TO GUI                        
                        // The row is built from whatever each text holds after the reads: the
                        // device value on success, or the default set above.
                        EntryPsfpStreamGateVM entry = new EntryPsfpStreamGateVM((uint)i, _entryValidBool, _AdminGateState, _OperGS_TO_GUI,  _AdminIPV, _OperIPV_TO_GUI,  _gateControlListEnable, _gateControlListEnable_isEnable, _GateClose_RXState, _GateClose_RXStatus, _GateClose_OCStatus);
                        int rowIndex = i;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            #region Update ObserableCollection
                            this.EntryStreamGateList.Remove(this.EntryStreamGateList[rowIndex]);
                            this.EntryStreamGateList.Insert(rowIndex, entry);
                            #endregion
                        }));
                        #endregion
                        // Uses the same 100 ms pacing per row as the other dumps.
                        Thread.Sleep(100);
                    }
                    this.ExecLogsWriter("Table Dumping Finished");
                    this.ExecutingResult = this.RuntimeExecLogs.ToString();
                });
            }
        }

        #endregion

        #region Properties

        /// <summary>Get StreamGateStartIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint StreamGateStartIndex
        {
            get { return globalPsfp.StreamGateStartIndex; }
            set
            {
                globalPsfp.StreamGateStartIndex = value;
                RaisePropertyChanged("StreamGateStartIndex");
            }
        }
        /// <summary>Get StreamGateEndIndex from Model</summary>
        /// <value>0 ~ 95</value>
        public uint StreamGateEndIndex
        {
            get { return globalPsfp.StreamGateEndIndex; }
            set
            {
                globalPsfp.StreamGateEndIndex = value;
                RaisePropertyChanged("StreamGateEndIndex");
            }
        }
        /// <summary>Get SelectedStreamGateEntry from Model</summary>
        public EntryPsfpStreamGateVM SelectedStreamGateEntry
        {
            get { return globalPsfp.SelectedStreamGateEntry; }
            set
            {
                globalPsfp.SelectedStreamGateEntry = value;
                RaisePropertyChanged("SelectedStreamGateEntry");
            }
        }
        /// <summary>Entry List vs. listview</summary>
        public ObservableCollection<EntryPsfpStreamGateVM> EntryStreamGateList
        {
            get
            {
                return globalPsfp.EntryStreamGateList;
            }
            set
            {
                globalPsfp.EntryStreamGateList = value;
                RaisePropertyChanged("EntryStreamGateList");
            }
        }

        #endregion

        /// <summary>Model</summary>
        public GlobalPsfp globalPsfp { get; set; }


        /// <summary>
        /// Creates the model and its collections and subscribes EntryListChanged to each. It
        /// pre-fills 96 counter rows, 96 error rows and 96 gate control list view models. It then
        /// fills the filter, gate and meter lists from the saved configuration, or with 96 default
        /// rows and 0..15 ranges when loading fails.
        /// </summary>
        public GlobalPsfpVM()
        {
            System.IO.StringWriter RuntimeExecLogs = new System.IO.StringWriter();
            globalPsfp = new GlobalPsfp();
            #region StreamFilterEntryList
            globalPsfp.EntryStreamFilterList = new ObservableCollection<EntryPsfpStreamFilterVM>();
            // The subscription is made before the list is filled, so every row added later by the
            // loader or the defaults raises EntryListChanged.
            globalPsfp.EntryStreamFilterList.CollectionChanged += EntryListChanged;
            #endregion

            #region StreamGateEntryList
            globalPsfp.EntryStreamGateList = new ObservableCollection<EntryPsfpStreamGateVM>();
            globalPsfp.EntryStreamGateList.CollectionChanged += EntryListChanged;
            #endregion

            psfpStreamGclVMList = new List<PsfpStreamGclVM>();
            for (uint i = 0; i < 96; i++)
            {
                psfpStreamGclVMList.Add(new PsfpStreamGclVM(i));
            }

            #region FlowMeterEntryList
            globalPsfp.EntryFlowMeterList = new ObservableCollection<EntryPsfpFlowMeterVM>();
            globalPsfp.EntryFlowMeterList.CollectionChanged += EntryListChanged;
            #endregion

            #region CountersList
            globalPsfp.EntryCountersList = new ObservableCollection<EntryPsfpCountersVM>();
            for (uint i = 0; i < 96; i++)
            {
                globalPsfp.EntryCountersList.Add(new EntryPsfpCountersVM(i, "", "", "", "", "", ""));
            }
            // The counters and error lists are subscribed after their 96 rows are added, so those
            // initial adds do not raise EntryListChanged.
            globalPsfp.EntryCountersList.CollectionChanged += EntryListChanged;
            #endregion

            #region ErrorList
            globalPsfp.EntryErrorList = new ObservableCollection<EntryPsfpErrorVM>();
            for (uint i = 0; i < 96; i++)
            {
                globalPsfp.EntryErrorList.Add(new EntryPsfpErrorVM(i, ""));
            }
            globalPsfp.EntryErrorList.CollectionChanged += EntryListChanged;
            #endregion


            #region Stream Filter Entries


            // On success, loadJsonConfig has already added the filter, gate and meter rows and set
            // all ten range properties, so nothing more is needed here.
            if (loadJsonConfig(globalPsfp) == ErrorCode.ToolError.TOOL_ERR_OK)
            {
            }
            else
            {
                this.ExecLogsWriter("Failed to load default setting");
                this.ExecutingResult = RuntimeExecLogs.ToString();

                // The fallback sets the model fields directly, without raising PropertyChanged,
                // since the view model is still being built.
                this.globalPsfp.StreamFilterStartIndex = 0;
                this.globalPsfp.StreamFilterEndIndex = 15;
                for (uint i = 0; i <= 95; i++)
                {
                    // The default filter row is invalid and empty, with gate id 0 and oversize
                    // blocking Disabled. This matches what streamFilterGet shows for a cleared
                    // entry.
                    globalPsfp.EntryStreamFilterList.Add(new EntryPsfpStreamFilterVM(i, false, "", "", "0", "", "", "Disabled", ""));
                }
                


                this.globalPsfp.StreamGateStartIndex = 0;
                this.globalPsfp.StreamGateEndIndex = 15;
                for (uint i = 0; i <= 95; i++)
                {
                    // The default gate row is invalid and Closed, with IPV Bypass and the gate
                    // list and invalid-rx close Disabled.
                    globalPsfp.EntryStreamGateList.Add(new EntryPsfpStreamGateVM(i, false, "Closed", "", "Bypass", "", "Disabled", false, "Disabled", "", ""));
                }


                this.globalPsfp.FlowMeterStartIndex = 0;
                this.globalPsfp.FlowMeterEndIndex = 15;
                for (uint i = 0; i <= 95; i++)
                {
                    // The default meter row is invalid with empty rates, ColorBlind, InnerTag, IPV
                    // Disabled and mark-all-red Disabled.
                    this.globalPsfp.EntryFlowMeterList.Add(new EntryPsfpFlowMeterVM(i, false, "", "", "", "", "False", "ColorBlind", "InnerTag", "False", "Disabled", "Disabled", ""));
                }

                this.globalPsfp.CountersStartIndex = 0;
                this.globalPsfp.CountersEndIndex = 15;

                this.globalPsfp.ErrorStartIndex = 0;
                this.globalPsfp.ErrorEndIndex = 15;
            }

            #endregion
        }

        /// <summary>Get/Set ExecutingResult</summary>
        /// <value>Content in Execute Log</value>
        public string ExecutingResult
        {
            // Stored on the model. Each command assigns it the full log text when it finishes, and
            // the dump tasks also assign a one-line progress message per row.
            get { return globalPsfp.ExecutingResult; }
            set
            {
                globalPsfp.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }


        public ICommand PsfpInitial
        {
            get
            {
                // A new RelayCommand is built on each read, wrapping psfpInitial.
                return new RelayCommand(psfpInitial, CanExecute);
            }
        }

        /// <summary>
        /// Initializes the PSFP tables and then enables the mode with value 1. The mode write runs
        /// even when the init call returns an error code, but an exception from the init call skips
        /// the mode write.
        /// </summary>
        public void psfpInitial()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new System.IO.StringWriter();
            this.ExecLogsWriter("PSFP Initialization: ");
            this.ExecLogsNewLine();
            int sdkRetCode;
            #region NotBinaryMode -> connTest
            if (NotBinaryMode)
            {
                bool isConnectOk = ToolConfig.CheckConn();
                if (!isConnectOk)
                {
                    this.ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            #endregion
            #region privevio_psfp_Init
            try
            {
                sdkRetCode = privevio_psfp_Init();
                sdkRetCode *= -1;
                if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                {
                    this.ExecLogsWriter("OK");
                }
                else
                {
                    this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                }
                this.ExecLogsNewLine();

                // Per the import's note, a mode value of 1 enables PSFP; 0 would disable it.
                UInt32 _mode = 1;   // Enable
                sdkRetCode = privevio_psfp_PSFPMode_set(_mode);
                sdkRetCode *= -1;
                if (sdkRetCode == (int)(ErrorCode.SdkError.RT_ERR_OK))
                {
                    this.ExecLogsWriter("OK");
                }
                else
                {
                    this.ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkRetCode));
                }
                this.ExecLogsNewLine();
            }
            catch (Exception ex)
            {
                this.ExecLogsWriter(ex.ToString());
                this.ExecLogsNewLine();
            }
            #endregion
            this.ExecLogsNewLine();
            // Publishes from the log that matches the mode, as the set commands do.
            if (NotBinaryMode)
                ExecutingResult = RuntimeExecLogs.ToString();
            else
                ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Fills the model from the GlobalPsfp section of the tool configuration. It returns
        /// TOOL_ERR_CONFIG_LOAD when ToolConfig.ConfigObj is null, when GetGlobalConfig returns
        /// null, or when anything in the section throws while being read.
        /// </summary>
        private ErrorCode.ToolError loadJsonConfig(GlobalPsfp globalPsfp)
        {
            ErrorCode.ToolError result = ErrorCode.ToolError.TOOL_ERR_OK;
            //取得GlobalConfig
            ConfigHandler configHandler = new ConfigHandler();
            JObject globalConfig = new JObject();
            if (ToolConfig.ConfigObj != null)
            {
                //取得GlobalConfig
                globalConfig = configHandler.GetGlobalConfig("GlobalPsfp");

                if (globalConfig != null)
                {
                    try
                    {
                        #region Stream Filter Setting
                        // Missing range keys fall back to 0 for starts and 15 for ends. A value
                        // that cannot be converted to uint throws and fails the whole load.
                        var t0 = globalConfig["StreamFilterStartIndex"];
                        if (t0 != null)
                            this.StreamFilterStartIndex = System.Convert.ToUInt32(t0);
                        else
                            this.StreamFilterStartIndex = 0;
                        var t1 = globalConfig["StreamFilterEndIndex"];
                        if (t1 != null)
                            this.StreamFilterEndIndex = System.Convert.ToUInt32(t1);
                        else
                            this.StreamFilterEndIndex = 15;

                        // A missing list key makes the indexer return null and the ToObject call
                        // throw. That also fails the load, after the filter ranges have already
                        // been applied.
                        JArray entryStreamFilterList = globalConfig["EntryStreamFilterList"].ToObject<JArray>();

                        // Rows are appended in array order. EntryIndex is copied into each row but
                        // does not decide its position, so the nth array element becomes row n for
                        // the index-based commands.
                        foreach (JToken item in entryStreamFilterList.Children())
                        {
                            // Properties absent from an element keep whatever the parameterless
                            // constructor sets.
                            EntryPsfpStreamFilterVM entryPsfpStreamFilterVM = new EntryPsfpStreamFilterVM();
                            // JObject contains the properties we're interested in
                            var entryProperties = item.Children<JProperty>();

                            var entryIndexProperty = entryProperties.FirstOrDefault(x => x.Name == "EntryIndex");
                            // The (uint) and (bool) casts on a JToken throw when the stored value
                            // has another type, which aborts the load.
                            if (entryIndexProperty != null)
                                entryPsfpStreamFilterVM.EntryIndex = (uint)entryIndexProperty.Value;

                            var entryValidProperty = entryProperties.FirstOrDefault(x => x.Name == "Valid");
                            if (entryValidProperty != null)
                                entryPsfpStreamFilterVM.Valid = (bool)entryValidProperty.Value;

                            var entryMatchingStreamHandleProperty = entryProperties.FirstOrDefault(x => x.Name == "MatchingStreamHandle");
                            if (entryMatchingStreamHandleProperty != null)
                                entryPsfpStreamFilterVM.MatchingStreamHandle = (string)entryMatchingStreamHandleProperty.Value;

                            var entryMatchingPriorityProperty = entryProperties.FirstOrDefault(x => x.Name == "MatchingPriority");
                            if (entryMatchingPriorityProperty != null)
                                entryPsfpStreamFilterVM.MatchingPriority = (string)entryMatchingPriorityProperty.Value;

                            var entryStreamGateIDProperty = entryProperties.FirstOrDefault(x => x.Name == "StreamGateID");
                            if (entryStreamGateIDProperty != null)
                                entryPsfpStreamFilterVM.StreamGateID = (string)entryStreamGateIDProperty.Value;

                            var entryFlowMeterIDProperty = entryProperties.FirstOrDefault(x => x.Name == "FlowMeterID");
                            if (entryFlowMeterIDProperty != null)
                                entryPsfpStreamFilterVM.FlowMeterID = (string)entryFlowMeterIDProperty.Value;

                            var entryMaxSDUsizeProperty = entryProperties.FirstOrDefault(x => x.Name == "MaxSDUsize");
                            if (entryMaxSDUsizeProperty != null)
                                entryPsfpStreamFilterVM.MaxSDUsize = (string)entryMaxSDUsizeProperty.Value;

                            var entryBlockStreamEnableProperty = entryProperties.FirstOrDefault(x => x.Name == "BlockStreamEnable");
                            if (entryBlockStreamEnableProperty != null)
                                entryPsfpStreamFilterVM.BlockStreamEnable = (string)entryBlockStreamEnableProperty.Value;

                            this.globalPsfp.EntryStreamFilterList.Add(entryPsfpStreamFilterVM);
                        }
                        #endregion
                        #region Stream Gate Setting
                        var t2 = globalConfig["StreamGateStartIndex"];
                        if (t2 != null)
                            this.StreamGateStartIndex = System.Convert.ToUInt32(t2);
                        else
                            this.StreamGateStartIndex = 0;
                        var t3 = globalConfig["StreamGateEndIndex"];
                        if (t3 != null)
                            this.StreamGateEndIndex = System.Convert.ToUInt32(t3);
                        else
                            this.StreamGateEndIndex = 15;

                        JArray entryStreamGateList = globalConfig["EntryStreamGateList"].ToObject<JArray>();

                        foreach (JToken item in entryStreamGateList.Children())
                        {
                            EntryPsfpStreamGateVM entryPsfpStreamGateVM = new EntryPsfpStreamGateVM();
                            // JObject contains the properties we're interested in
                            var entryProperties = item.Children<JProperty>();

                            var entryIndexProperty = entryProperties.FirstOrDefault(x => x.Name == "EntryIndex");
                            if (entryIndexProperty != null)
                                entryPsfpStreamGateVM.EntryIndex = (uint)entryIndexProperty.Value;

                            var entryValidProperty = entryProperties.FirstOrDefault(x => x.Name == "Valid");
                            if (entryValidProperty != null)
                                entryPsfpStreamGateVM.Valid = (bool)entryValidProperty.Value;

                            var entryAdminGateStateProperty = entryProperties.FirstOrDefault(x => x.Name == "AdminGateState");
                            if (entryAdminGateStateProperty != null)
                                entryPsfpStreamGateVM.AdminGateState = (string)entryAdminGateStateProperty.Value;

                            var entryAdminIPVProperty = entryProperties.FirstOrDefault(x => x.Name == "AdminIPV");
                            if (entryAdminIPVProperty != null)
                                entryPsfpStreamGateVM.AdminIPV = (string)entryAdminIPVProperty.Value;


                            var entryGateControlListEnableProperty = entryProperties.FirstOrDefault(x => x.Name == "GateControlListEnable");
                            if (entryGateControlListEnableProperty != null)
                            {
                                entryPsfpStreamGateVM.GateControlListEnable = (string)entryGateControlListEnableProperty.Value;
                                // IsGclEnabled is true exactly when the text is Enabled. It is not
                                // saved, so it is rebuilt here from the text.
                                entryPsfpStreamGateVM.IsGclEnabled = (((entryPsfpStreamGateVM.GateControlListEnable == "Enabled") ? 1 : 0) == 1) ? true : false;
                            }


                            var entryGateClose_RXProperty = entryProperties.FirstOrDefault(x => x.Name == "GateClose_RX");
                            if (entryGateClose_RXProperty != null)
                                entryPsfpStreamGateVM.GateClose_RX= (string)entryGateClose_RXProperty.Value;
                            
                            // Only the saved settings are restored for a gate. Operational state
                            // and statuses stay at constructor defaults until the next read from
                            // the device.
                            this.globalPsfp.EntryStreamGateList.Add(entryPsfpStreamGateVM);
                        }
                        #endregion
                        #region Flow Meter Setting
                        // Uses the same fallbacks as the filter and gate ranges: 0 for the start,
                        // 15 for the end.
                        var t4 = globalConfig["FlowMeterStartIndex"];
                        if (t4 != null)
                            this.FlowMeterStartIndex = System.Convert.ToUInt32(t4);
                        else
                            this.FlowMeterStartIndex = 0;
                        var t5 = globalConfig["FlowMeterEndIndex"];
                        if (t5 != null)
                            this.FlowMeterEndIndex = System.Convert.ToUInt32(t5);
                        else
                            this.FlowMeterEndIndex = 15;

                        JArray entryFlowMeterList = globalConfig["EntryFlowMeterList"].ToObject<JArray>();

                        foreach (JToken item in entryFlowMeterList.Children())
                        {
                            EntryPsfpFlowMeterVM entryPsfpFlowMeterVM = new EntryPsfpFlowMeterVM();
                            // JObject contains the properties we're interested in
                            var entryProperties = item.Children<JProperty>();

                            var entryIndexProperty = entryProperties.FirstOrDefault(x => x.Name == "EntryIndex");
                            if (entryIndexProperty != null)
                                entryPsfpFlowMeterVM.EntryIndex = (uint)entryIndexProperty.Value;

                            var entryValidProperty = entryProperties.FirstOrDefault(x => x.Name == "Valid");
                            if (entryValidProperty != null)
                                entryPsfpFlowMeterVM.Valid = (bool)entryValidProperty.Value;

                            var entryCommitInfoRateProperty = entryProperties.FirstOrDefault(x => x.Name == "CommitInfoRate");
                            if (entryCommitInfoRateProperty != null)
                                entryPsfpFlowMeterVM.CommitInfoRate = (string)entryCommitInfoRateProperty.Value;

                            var entryCommitBurstSizeProperty = entryProperties.FirstOrDefault(x => x.Name == "CommitBurstSize");
                            if (entryCommitBurstSizeProperty != null)
                                entryPsfpFlowMeterVM.CommitBurstSize = (string)entryCommitBurstSizeProperty.Value;

                            var entryExcessInfoRateProperty = entryProperties.FirstOrDefault(x => x.Name == "ExcessInfoRate");
                            if (entryExcessInfoRateProperty != null)
                                entryPsfpFlowMeterVM.ExcessInfoRate = (string)entryExcessInfoRateProperty.Value;

                            var entryExcessBurstSizeProperty = entryProperties.FirstOrDefault(x => x.Name == "ExcessBurstSize");
                            if (entryExcessBurstSizeProperty != null)
                                entryPsfpFlowMeterVM.ExcessBurstSize = (string)entryExcessBurstSizeProperty.Value;

                            var entryCouplingFlagProperty = entryProperties.FirstOrDefault(x => x.Name == "CouplingFlag");
                            if (entryCouplingFlagProperty != null)
                                entryPsfpFlowMeterVM.CouplingFlag = (string)entryCouplingFlagProperty.Value;

                            var entryColorModeProperty = entryProperties.FirstOrDefault(x => x.Name == "ColorMode");
                            if (entryColorModeProperty != null)
                                entryPsfpFlowMeterVM.ColorMode = (string)entryColorModeProperty.Value;

                            var entryDeiSelectionProperty = entryProperties.FirstOrDefault(x => x.Name == "DeiSelection");
                            if (entryDeiSelectionProperty != null)
                                entryPsfpFlowMeterVM.DeiSelection = (string)entryDeiSelectionProperty.Value;

                            var entryDropOnYellowFrameProperty = entryProperties.FirstOrDefault(x => x.Name == "DropOnYellowFrame");
                            if (entryDropOnYellowFrameProperty != null)
                                entryPsfpFlowMeterVM.DropOnYellowFrame = (string)entryDropOnYellowFrameProperty.Value;

                            var entryIPVforYellowFrameProperty = entryProperties.FirstOrDefault(x => x.Name == "IPVforYellowFrame");
                            if (entryIPVforYellowFrameProperty != null)
                                entryPsfpFlowMeterVM.IPVforYellowFrame = (string)entryIPVforYellowFrameProperty.Value;
                            var entryMarkAllFramesRedProperty = entryProperties.FirstOrDefault(x => x.Name == "MarkAllFramesRed");
                            if (entryMarkAllFramesRedProperty != null)
                                entryPsfpFlowMeterVM.MarkAllFramesRed = (string)entryMarkAllFramesRedProperty.Value;

                            this.globalPsfp.EntryFlowMeterList.Add(entryPsfpFlowMeterVM);
                        }
                        #endregion
                        #region Counters Setting
                        // Only ranges are stored for counters and errors. Their rows are the 96
                        // blank ones made in the constructor.
                        var t6 = globalConfig["CountersStartIndex"];
                        if (t6 != null)
                            this.CountersStartIndex = System.Convert.ToUInt32(t6);
                        else
                            this.CountersStartIndex = 0;
                        var t7 = globalConfig["CountersEndIndex"];
                        if (t7 != null)
                            this.CountersEndIndex = System.Convert.ToUInt32(t7);
                        else
                            this.CountersEndIndex = 15;
                        #endregion
                        #region Error Setting
                        var t8 = globalConfig["ErrorStartIndex"];
                        if (t8 != null)
                            this.ErrorStartIndex = System.Convert.ToUInt32(t8);
                        else
                            this.ErrorStartIndex = 0;
                        var t9 = globalConfig["ErrorEndIndex"];
                        if (t9 != null)
                            this.ErrorEndIndex = System.Convert.ToUInt32(t9);
                        else
                            this.ErrorEndIndex = 15;
                        #endregion
                        // Success is returned only after all three lists and all ten ranges have
                        // been read without an exception.
                        result = ErrorCode.ToolError.TOOL_ERR_OK;
                        return result;
                    }
                    catch (Exception)
                    {
                        result = ErrorCode.ToolError.TOOL_ERR_CONFIG_LOAD;
                        return result;
                    }
                }
                else
                {
                    result = ErrorCode.ToolError.TOOL_ERR_CONFIG_LOAD;
                    return result;
                }
            }
            else
            {
                result = ErrorCode.ToolError.TOOL_ERR_CONFIG_LOAD;
                return result;
            }
        }

        /// <summary>
        /// Writes all ten ranges and the editable fields of every filter, gate and meter row into
        /// the GlobalPsfp section, using the key names loadJsonConfig reads. It then stores the
        /// section with SetGlobalConfig and returns that call's result. A null section or any
        /// exception gives TOOL_ERR_CONFIG_SAVE.
        /// </summary>
        public ErrorCode.ToolError SaveConfig()
        {
            ErrorCode.ToolError result;
            ConfigHandler configHandler = new ConfigHandler();
            JObject globalConfig = configHandler.GetGlobalConfig("GlobalPsfp");

            if (globalConfig != null)
            {
                try
                {
                    #region General
                    globalConfig["StreamFilterStartIndex"] = StreamFilterStartIndex;
                    globalConfig["StreamFilterEndIndex"] = StreamFilterEndIndex;
                    globalConfig["StreamGateStartIndex"] = StreamGateStartIndex;
                    globalConfig["StreamGateEndIndex"] = StreamGateEndIndex;
                    globalConfig["FlowMeterStartIndex"] = FlowMeterStartIndex;
                    globalConfig["FlowMeterEndIndex"] = FlowMeterEndIndex;
                    globalConfig["CountersStartIndex"] = CountersStartIndex;
                    globalConfig["CountersEndIndex"] = CountersEndIndex;
                    globalConfig["ErrorStartIndex"] = ErrorStartIndex;
                    globalConfig["ErrorEndIndex"] = ErrorEndIndex;
                    #endregion

                    #region Entry
                    // Each list is rebuilt from scratch and replaces the stored array whole, so
                    // rows removed from a collection disappear from the configuration too.
                    JArray tempEntryStreamFilterList = new JArray();
                    JArray tempEntryStreamGateList = new JArray();
                    JArray tempEntryFlowMeterList = new JArray();
                    

                    // Every row is saved, not only the rows in the current range.
                    foreach (var item in EntryStreamFilterList)
                    {
                        tempEntryStreamFilterList.Add(new JObject
                        {
                            new JProperty("EntryIndex", item.EntryIndex),
                            new JProperty("Valid", item.Valid),
                            new JProperty("MatchingStreamHandle", item.MatchingStreamHandle),
                            new JProperty("MatchingPriority", item.MatchingPriority),
                            new JProperty("StreamGateID", item.StreamGateID),
                            new JProperty("FlowMeterID", item.FlowMeterID),
                            new JProperty("MaxSDUsize", item.MaxSDUsize),
                            new JProperty("BlockStreamEnable", item.BlockStreamEnable)
                        });
                    }
                    globalConfig["EntryStreamFilterList"] = tempEntryStreamFilterList;
                    // IsGclEnabled, operational values and statuses are left out. loadJsonConfig
                    // derives IsGclEnabled from GateControlListEnable.
                    foreach (var item in EntryStreamGateList)
                    {
                        tempEntryStreamGateList.Add(new JObject
                        {
                            new JProperty("EntryIndex", item.EntryIndex),
                            new JProperty("Valid", item.Valid),
                            new JProperty("AdminGateState", item.AdminGateState),
                            new JProperty("AdminIPV", item.AdminIPV),
                            new JProperty("GateControlListEnable", item.GateControlListEnable),
                            new JProperty("GateClose_RX", item.GateClose_RX),

                        });
                    }
                    globalConfig["EntryStreamGateList"] = tempEntryStreamGateList;
                    // Only the mark-all-red setting is saved, not its status.
                    foreach (var item in EntryFlowMeterList)
                    {
                        tempEntryFlowMeterList.Add(new JObject
                        {
                            new JProperty("EntryIndex", item.EntryIndex),
                            new JProperty("Valid", item.Valid),
                            new JProperty("CommitInfoRate", item.CommitInfoRate),
                            new JProperty("CommitBurstSize", item.CommitBurstSize),
                            new JProperty("ExcessInfoRate", item.ExcessInfoRate),
                            new JProperty("ExcessBurstSize", item.ExcessBurstSize),
                            new JProperty("CouplingFlag", item.CouplingFlag),
                            new JProperty("ColorMode", item.ColorMode),
                            new JProperty("DeiSelection", item.DeiSelection),
                            new JProperty("DropOnYellowFrame", item.DropOnYellowFrame),
                            new JProperty("IPVforYellowFrame", item.IPVforYellowFrame),
                            new JProperty("MarkAllFramesRed", item.MarkAllFramesRed)
                        });
                    }
                    globalConfig["EntryFlowMeterList"] = tempEntryFlowMeterList;

                    #endregion

                    result = configHandler.SetGlobalConfig("GlobalPsfp", globalConfig);
                    return result;
                }
                catch (Exception)
                {
                    result = ErrorCode.ToolError.TOOL_ERR_CONFIG_SAVE;
                    return result;
                }
            }
            else
            {
                result = ErrorCode.ToolError.TOOL_ERR_CONFIG_SAVE;
                return result;
            }

        }

        /// <summary>
        /// Turns the IPV text into the value passed to the native setter: Bypass gives -1 and "5"
        /// gives 5. Text that fails to parse is logged, the log is published, and -1 is returned,
        /// the same value as Bypass.
        /// </summary>
        public int Ipv2int(string IpvString)
        {
            int Ipv = -1;
            try
            {
                if (IpvString == "Bypass")
                {
                    Ipv = -1;
                }
                else
                {
                    Ipv = Convert.ToInt32(IpvString);
                }
            }
            catch(Exception ex)
            {
                this.ExecLogsWriter("Parsing IPV failed: " + ex.ToString());
                this.ExecLogsNewLine();
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }
            
            return Ipv;
        }
        /// <summary>
        /// Inverse of Ipv2int: -1 gives Bypass and any other value gives its decimal text. For
        /// example, 7 gives "7".
        /// </summary>
        public string int2Ipv(int Ipv)
        {
             string IpvString = "Bypass";
            try
            {
                if (Ipv == -1)
                {
                    IpvString = "Bypass";
                }
                else
                {
                    IpvString = Ipv.ToString();
                }
            }
            catch (Exception ex)
            {
                this.ExecLogsWriter("Parsing IPV failed: " + ex.ToString());
                this.ExecLogsNewLine();
                if (NotBinaryMode)
                    ExecutingResult = RuntimeExecLogs.ToString();
                else
                    ExecutingResult = BinaryExecLogs.ToString();
            }

            return IpvString;
        }

        /// <summary>
        /// Validates the text as hexadecimal, first removing a 0x or 0X prefix, then converts it
        /// with Convert.ToUInt32 in base 16, which accepts that prefix itself. Unprefixed text is
        /// also read as hex, so "10" gives 16. Overflow logs Input Overflow, and any other failure,
        /// including null text, logs Invalid Format. Both failures publish the log and return false
        /// with result 0.
        /// </summary>
        public bool string2uint(String StrName, out UInt32 result)
        {
            result = 0;
            try
            {
                if (StrName.StartsWith("0x") || StrName.StartsWith("0X"))
                {
                    // The parsed value is discarded; this call serves only to throw on text that
                    // is not valid hex or does not fit in 32 bits. For example, "0x100000000"
                    // raises OverflowException.
                    UInt32.Parse(StrName.Substring(2), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    UInt32.Parse(StrName, System.Globalization.NumberStyles.HexNumber);
                }
                // At this point the text has passed the check, so the base-16 conversion gives the
                // same value. For example, "0x00000001" gives 1.
                result = Convert.ToUInt32(StrName, 16);
                return true;
            }
            catch (OverflowException)
            {
                this.ExecLogsWriter("Input Overflow");                
                if (NotBinaryMode)
                {
                    ExecutingResult = RuntimeExecLogs.ToString();
                }
                else
                {
                    ExecutingResult = BinaryExecLogs.ToString();
                }
                return false;
            }
            catch (Exception)
            {
                this.ExecLogsWriter("Invalid Format");
                if (NotBinaryMode)
                {
                    ExecutingResult = RuntimeExecLogs.ToString();
                }
                else
                {
                    ExecutingResult = BinaryExecLogs.ToString();
                }
                return false;
            }
        }

    }
    
}
