/*
 * Holds the global gPTP settings for the configuration UI and pushes them to the switch through
 * native SDK calls. At construction the values come from the "GlobalgPTP" section of the JSON
 * config, or from hard-coded defaults if that load fails. testSet runs every setter in a fixed
 * order. Each setter appends to the shared BinaryExecLogs writer and copies it into
 * ExecutingResult, and only gPtpGlobalSet starts a fresh writer. Per-port enable flags live in
 * four ToolConfig arrays chosen by SelectedSwitchUnit (0 to 3). The port mask, PortEnableStatus
 * and SaveConfig all read the array for the current unit.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;

using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Bound properties keep no state of their own: they read and write through the globalgPTP
    /// model and raise change notifications through RaisePropertyChanged from ViewModelBase.
    /// </summary>
    public class GlobalgPtpVM : ViewModelBase
    {
        /// <summary>
        /// The backing model for every bound property. loadJsonConfig fills it, SaveConfig reads it
        /// back through the properties, and the device setters read from it when they build their
        /// SDK arguments.
        /// </summary>
        public GlobalgPTP globalgPTP { get; set; }

        /// <summary>
        /// Command caches for the Input* properties. Each getter creates its RelayCommandParam on
        /// first access and returns the same instance afterwards.
        /// </summary>
        private RelayCommandParam _inputgPtpGlobalEnable;
        private RelayCommandParam _inputGrandMasterEnable;
        private RelayCommandParam _inputAutomotiveAs;
        private RelayCommandParam _inputPPS;
        private RelayCommandParam _inputSlavePortID;
        private RelayCommandParam _inputSignalTimerInt;
        private RelayCommandParam _inputOperLogSyncInt;

        /// <summary>
        /// Every native entry point uses the Cdecl convention and returns an Int32. Each caller
        /// negates the result, treats 0 as success, and looks up the negated value as an SdkError
        /// member name for the log.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_integrated_enable_set(UInt16 portmask, Byte isGMenable, Byte enabledDomainMask, Byte enable);

        /// <summary>
        /// Receives the same Enable/Disable choice that gPtpGlobalSet also passes as its isGMenable
        /// argument.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_cfggm_set(Byte cfggm);

        /// <summary>
        /// Called once per port index 0 to 14 by automotiveSet, with one shared enable byte.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_autoasenable_set(UInt32 port, Byte autoasenable);

        /// <summary>
        /// ppsSet calls this twice, with ppsidx 0 and 1, and always passes clksrc 2.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_integrated_pps_enable_set(Byte ppsidx, Byte clksrc, Byte enable);

        /// <summary>
        /// priority1Set calls this for domain IDs 0, 1 and 2 with the same byte.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_priority1_set(UInt16 domainid, Byte data);

        /// <summary>
        /// Used together with ptp_slaveportmask_set. slavePortIdSet sets the ID for domains 0 to 2
        /// and then sets a mask with only that port's bit.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_slaveportid_set(UInt16 domainid, Byte data);

        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_slaveportmask_set(UInt16 data);

        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_allowlostrespnum_set(Byte allowlostrespnum);

        /// <summary>
        /// Takes a pointer to a _PtpTs, so the declaration and its caller DelayThUnitSet must be
        /// unsafe. The caller passes the address of a stack local.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe extern public static Int32 ptp_delaythresh_set(_PtpTs* delaythresh);

        /// <summary>
        /// The second argument receives SyncRXoutTime from syncRXSet, whatever its parameter name
        /// says. The first argument is the ID 0, 1 or 2.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_syncrxtimernumintval_set(UInt32 id, Byte autoasenable);

        /// <summary>
        /// Takes a signed log value, so negative SignalTimerInt values pass through unchanged.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_signaltimertarget_set(UInt32 domain, SByte log);

        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_firstbootuptimetarget_set(UInt16 data);

        /// <summary>
        /// Like the signal timer call, this takes a signed value, which operLogSyncIntSet applies
        /// for IDs 0 to 2.
        /// </summary>
        [DllImport(@"PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        extern public static Int32 ptp_operlogsyncintval_set(UInt32 domainid, SByte data);

        /// <summary>
        /// Sets up state in a fixed order. The model and a 15-entry all-true PortEnableStatus come
        /// first. Next, all four ToolConfig per-port arrays are reset to all true. Then the JSON
        /// load may overwrite the model and the current unit's array. Because of this order, every
        /// new instance wipes per-port flags that other code stored in ToolConfig for any unit.
        /// </summary>
        public GlobalgPtpVM()
        {
            StringWriter mStringWriter = new StringWriter();
            
            globalgPTP = new GlobalgPTP();

            globalgPTP = new GlobalgPTP();

            // One entry per port index 0 to 14, matching the 15-iteration loops in gPtpGlobalSet
            // and automotiveSet.
            globalgPTP.PortEnableStatus = new ObservableCollection<bool>() { true, true, true, true, 
                                                                             true, true, true, true, 
                                                                             true, true, true, true, 
                                                                             true, true, true };
            // Subscribing here sends edits to individual entries to EntryListChanged.
            // loadJsonConfig subscribes its replacement collection the same way.
            globalgPTP.PortEnableStatus.CollectionChanged += EntryListChanged;
            // These are shared static arrays, one per switch unit (0 = PerPortPtp, 1 to 3 = _S1 to
            // _S3). gPtpGlobalSet builds its port mask from them, not from PortEnableStatus.
            ToolConfig.PerPortPtp = new bool[] { true, true, true, true,
                                                   true, true, true, true, 
                                                   true, true, true, true, 
                                                   true, true, true };
            ToolConfig.PerPortPtp_S1 = new bool[] { true, true, true, true,
                                                   true, true, true, true,
                                                   true, true, true, true,
                                                   true, true, true };
            ToolConfig.PerPortPtp_S2 = new bool[] { true, true, true, true,
                                                   true, true, true, true,
                                                   true, true, true, true,
                                                   true, true, true };
            ToolConfig.PerPortPtp_S3 = new bool[] { true, true, true, true,
                                                   true, true, true, true,
                                                   true, true, true, true,
                                                   true, true, true };
            // Defaults apply whenever the load fails: no config object, no GlobalgPTP section, or
            // an exception while reading keys. They go through the properties, so each raises a
            // change notification. They also overwrite any fields that a partial load had already
            // set. PortEnableStatus keeps the constructor's all-true collection in that case.
            if (loadJsonConfig(globalgPTP) != ToolError.TOOL_ERR_OK)
            {
                gPtpGlobalEnable = "Disable";
                GrandMasterEnable = "Disable";
                AutomotiveEnable = "Enable";
                PPSenable = "Disable";
                Priority1 = 248;
                SlavePortID = 0;
                ALPN = 5;
                DelaySec = 0;
                // This default lies within the 999,999,999 nanosecond limit that DelayThUnitSet
                // enforces.
                DelayNanoSec = 524296000;
                SyncRXoutTime = 5;
                SignalTimerInt = 1;
                FirstBootupTimer = 5000;
                OperLogSyncInt = 0;
            }
        }

        /// <summary>
        /// Unlike the Input* commands, this getter and TestSet build a new RelayCommand on every
        /// read. CanExecute comes from the base class.
        /// </summary>
        public ICommand PortEnableStatusShow { get { return new RelayCommand(portEnableStatusShow, CanExecute); } }

        public ICommand TestSet { get { return new RelayCommand(testSet, CanExecute); } }

        /// <summary>
        /// Replaces the bound collection with a copy of the current unit's ToolConfig array, so the
        /// view shows that unit's flags. If SelectedSwitchUnit is outside 0 to 3, nothing changes.
        /// </summary>
        public void portEnableStatusShow()
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp);
                    break;
                case 1:
                    PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp_S1);
                    break;
                case 2:
                    PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp_S2);
                    break;
                case 3:
                    PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp_S3);
                    break;
            }
        }

        /// <summary>
        /// Runs every setter in order, even when an earlier one fails. gPtpGlobalSet goes first
        /// because it creates the fresh log writer that the rest append to, so after the run
        /// ExecutingResult holds the whole run's log.
        /// </summary>
        public void testSet()
        {
            gPtpGlobalSet();
            grandMasterSet();
            automotiveSet();
            ppsSet();
            priority1Set();
            slavePortIdSet();
            ALPNSet();
            DelayThUnitSet();
            syncRXSet();
            signalTimerIntSet();
            firstBootupTimerSet();
            operLogSyncIntSet();
        }

        /// <summary>
        /// Sends the port mask, the GrandMaster flag and the global enable in one integrated call.
        /// Bit i of the mask is set when the current unit's flag for port i is true. For example,
        /// unit 0 with all 15 flags true gives 0x7FFF. On the four chip models listed below, ports
        /// 0 to 3 are skipped, so the same flags give 0x7FF0.
        /// </summary>
        public void gPtpGlobalSet()
        {
            int ret;
            ExecutingResult = "";
            // Replaces the shared writer, which discards any log left from earlier calls. The
            // other setters only append to this writer.
            BinaryExecLogs = new StringWriter();
            ExecLogsWriter("gPTP Global: ");
            UInt16 portmask = 0;
            byte isGMenable;
            byte enable;

            for (int i = 0; i < 15; i++)
            {
                // On these four chip models, ports 0 to 3 never enter the mask, whatever their
                // flags say.
                if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 ||
                    ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 ||
                    ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA ||
                    ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) &&
                    i < 4)
                {
                    continue;
                }
                // If SelectedSwitchUnit is outside 0 to 3, no case matches and portmask stays 0.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        if (ToolConfig.PerPortPtp[i])
                        {
                            // The shift is done as int and then cast. The highest index is 14, so
                            // the result always fits in UInt16.
                            portmask = (UInt16)(portmask | (1 << i));
                        }
                        break;
                    case 1:
                        if (ToolConfig.PerPortPtp_S1[i])
                        {
                            portmask = (UInt16)(portmask | (1 << i));
                        }
                        break;
                    case 2:
                        if (ToolConfig.PerPortPtp_S2[i])
                        {
                            portmask = (UInt16)(portmask | (1 << i));
                        }
                        break;
                    case 3:
                        if (ToolConfig.PerPortPtp_S3[i])
                        {
                            portmask = (UInt16)(portmask | (1 << i));
                        }
                        break;
                }
            }
            // Only the exact, case-sensitive string "Enable" gives 1. Any other value, null
            // included, gives 0.
            isGMenable =(byte)(GrandMasterEnable == "Enable"? 1 : 0);
            enable = (byte)(gPtpGlobalEnable == "Enable" ? 1 : 0);
            try
            {
                // The enabled-domain mask argument is fixed at 0x1 here.
                ret = ptp_integrated_enable_set(portmask, isGMenable, 0x1, enable);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    // Enum.GetName returns null when the negated code has no SdkError member.
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
            }

            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            // Copies the accumulated log into the bound property, which raises a change
            // notification.
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Appends to the current writer and does not reset it, so its line follows whatever the
        /// previous setter wrote.
        /// </summary>
        public void grandMasterSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("GrandMaster: ");
            byte enable = (byte)(GrandMasterEnable == "Enable" ? 1 : 0);
            try
            {
                ret = ptp_cfggm_set(enable);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
            }

            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Sends the Automotive AS flag to every port index 0 to 14. Unlike gPtpGlobalSet, this
        /// ignores the per-port flags and chip model. A header line comes first, then one "Port n :
        /// result" line per port. An exception stops the loop, so later ports are not attempted.
        /// </summary>
        public void automotiveSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("Automotive As: ");
            ExecLogsNewLine();
            byte enable = (byte)(AutomotiveEnable == "Enable" ? 1 : 0);

            try
            {
                for (UInt32 port = 0; port < 15; port++)
                {
                    ExecLogsWriter("Port " + port + " : ");
                    ret = ptp_autoasenable_set(port, enable);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                }
            }

            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Applies the same enable to PPS outputs 0 and 1. The two results appear as consecutive
        /// lines after the single "PPS: " label. The second call runs even if the first reports an
        /// error, but an exception in the first skips it.
        /// </summary>
        public void ppsSet()
        {
            int ret, ret1;
            ExecutingResult = "";
            ExecLogsWriter("PPS: ");
            byte enable = (byte)(PPSenable == "Enable" ? 1 : 0);
            try
            {
                ret = ptp_integrated_pps_enable_set(0, 2, enable);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }

                ret1 = ptp_integrated_pps_enable_set(1, 2, enable);
                ret1 = ret1 * (-1);
                if (ret1 == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret1));
                    ExecLogsNewLine();
                }
            }

            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Priority1 is a byte, so the 1 to 255 check rejects only 0. In that case no SDK call is
        /// made and only the overflow message is written.
        /// </summary>
        public void priority1Set()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("Priority1: ");
            if (this.Priority1 < 1 || this.Priority1 > 255)
            {
                ExecLogsWriter("Input Priority1 Overflow.");
            }
            else
            {
                try
                {
                    // The same priority goes to domain IDs 0, 1 and 2 in turn. Each result gets
                    // its own line, with no domain label.
                    ret = ptp_priority1_set(0, Priority1);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                    ret = ptp_priority1_set(1, Priority1);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                    ret = ptp_priority1_set(2, Priority1);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                }
                catch (Exception err)
                {
                    ExecLogsWriter(err.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }

        /// <summary>
        /// Sets the slave port ID for domains 0 to 2, then a slave port mask holding that port's
        /// single bit. For example, SlavePortID 3 gives mask 0x0008. The value is not
        /// range-checked: for 16 the shifted bit falls outside UInt16 and the cast yields 0.
        /// </summary>
        public void slavePortIdSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("Slave Port ID: ");
            try
            {
                ret = ptp_slaveportid_set(0, SlavePortID);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
                ret = ptp_slaveportid_set(1, SlavePortID);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
                ret = ptp_slaveportid_set(2, SlavePortID);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
                // The shift uses int arithmetic and the cast to UInt16 keeps only the low 16 bits.
                ret = ptp_slaveportmask_set((UInt16)(1 << SlavePortID));
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Sends ALPN as one byte with no range check. The default is 5.
        /// </summary>
        public void ALPNSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("ALPN: ");
            try
            {
                ret = ptp_allowlostrespnum_set(ALPN);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Builds a _PtpTs from whole seconds and nanoseconds and passes its address. The
        /// nanosecond part must stay below one second, so DelayNanoSec must be at most 999,999,999.
        /// For example, DelaySec 0 with DelayNanoSec 524296000 is sent as {low32Sec 0, nanoSec
        /// 524296000}. A larger nanosecond value writes the overflow message and skips the call.
        /// </summary>
        public unsafe void DelayThUnitSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("Delay Threshold Unit: ");
            if (DelayNanoSec > 999999999)
            {
                ExecLogsWriter("Input Second Overflow.");
            }
            else
            {
                // A local struct lives on the stack, so taking its address with & needs no
                // pinning.
                _PtpTs delayTh;
                delayTh = new _PtpTs();
                delayTh.low32Sec = DelaySec;
                delayTh.nanoSec = DelayNanoSec;
                try
                {
                    ret = ptp_delaythresh_set(&delayTh);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                }
                catch (Exception err)
                {
                    ExecLogsWriter(err.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }

        /// <summary>
        /// Accepts SyncRXoutTime from 2 to 255, so 0 and 1 are rejected without an SDK call. Valid
        /// values go to IDs 0, 1 and 2, one log line each.
        /// </summary>
        public void syncRXSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("Signal timer interval: ");
            if (SyncRXoutTime < 2 || SyncRXoutTime > 255)
            {
                ExecLogsWriter("Input Sync RX Time out time Overflow.");
            }
            else
            {
                try
                {
                    ret = ptp_syncrxtimernumintval_set(0, SyncRXoutTime);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                    ret = ptp_syncrxtimernumintval_set(1, SyncRXoutTime);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                    ret = ptp_syncrxtimernumintval_set(2, SyncRXoutTime);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                }
                catch (Exception err)
                {
                    ExecLogsWriter(err.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }

        /// <summary>
        /// Sends the signed SignalTimerInt unchanged to domains 0 to 2, with no range check. The
        /// sbyte type limits it to -128 through 127.
        /// </summary>
        public void signalTimerIntSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("Signal timer interval: ");
            try
            {
                ret = ptp_signaltimertarget_set(0, SignalTimerInt);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
                ret = ptp_signaltimertarget_set(1, SignalTimerInt);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
                ret = ptp_signaltimertarget_set(2, SignalTimerInt);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Sends FirstBootupTimer as a UInt16, so any value from 0 to 65535 is passed through. The
        /// default is 5000.
        /// </summary>
        public void firstBootupTimerSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("The First bootup send sync timer: ");
            try
            {
                ret = ptp_firstbootuptimetarget_set(FirstBootupTimer);
                ret = ret * (-1);
                if (ret == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                    ExecLogsNewLine();
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Writes a header line, then one line per ID from 0 to 2. An exception inside the loop
        /// stops the remaining IDs.
        /// </summary>
        public void operLogSyncIntSet()
        {
            int ret;
            ExecutingResult = "";
            ExecLogsWriter("operLogSyncInterval positive at slave: ");
            ExecLogsNewLine();
            try
            {
                // The SDK takes a domain ID here, so the loop covers IDs 0 to 2.
                for (UInt32 domainId = 0; domainId < 3; domainId++)
                {
                    ExecLogsWriter("Port " + domainId + " : ");
                    ret = ptp_operlogsyncintval_set(domainId, OperLogSyncInt);
                    ret = ret * (-1);
                    if (ret == 0)
                    {
                        ExecLogsWriter("OK");
                        ExecLogsNewLine();
                    }
                    else
                    {
                        ExecLogsWriter(System.Enum.GetName(typeof(SdkError), ret));
                        ExecLogsNewLine();
                    }
                }
            }
            catch (Exception err)
            {
                ExecLogsWriter(err.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }



        /// <summary>
        /// The command forwards its CommandParameter to inputgPtpGlobalEnable. The instance is
        /// created once and reused.
        /// </summary>
        public ICommand InputgPtpGlobalEnable
        {
            get
            {
                if (_inputgPtpGlobalEnable == null)
                {
                    _inputgPtpGlobalEnable = new RelayCommandParam((param) => inputgPtpGlobalEnable(param));
                }
                return _inputgPtpGlobalEnable;
            }
        }

        /// <summary>
        /// Records the choice in the current unit's ToolConfig gPtpenable flag and warns when plain
        /// PTP is already on for that unit. Then it stores the string on the model.
        /// Convert.ToString turns a null parameter into an empty string, which takes the disable
        /// branch. For a unit outside 0 to 3, no flag is written and no warning appears.
        /// </summary>
        public void inputgPtpGlobalEnable(object paramChip)
        {
            if (Convert.ToString(paramChip) == "Enable")
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.gPtpenable = true;
                        break;
                    case 1:
                        ToolConfig.gPtpenable_S1 = true;
                        break;
                    case 2:
                        ToolConfig.gPtpenable_S2 = true;
                        break;
                    case 3:
                        ToolConfig.gPtpenable_S3 = true;
                        break;
                }
            }
            else
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.gPtpenable = false;
                        break;
                    case 1:
                        ToolConfig.gPtpenable_S1 = false;
                        break;
                    case 2:
                        ToolConfig.gPtpenable_S2 = false;
                        break;
                    case 3:
                        ToolConfig.gPtpenable_S3 = false;
                        break;
                }
            }
            // The PTP flag is read for the same unit the choice was recorded for, so the warning
            // reflects only that unit.
            bool Ptpenable = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    Ptpenable = ToolConfig.Ptpenable;
                    break;
                case 1:
                    Ptpenable = ToolConfig.Ptpenable_S1;
                    break;
                case 2:
                    Ptpenable = ToolConfig.Ptpenable_S2;
                    break;
                case 3:
                    Ptpenable = ToolConfig.Ptpenable_S3;
                    break;
            }
            // The message box is modal and appears before gPtpGlobalEnable changes, so the bound
            // value updates only after it is dismissed.
            if (Ptpenable && Convert.ToString(paramChip) == "Enable")
                MessageBox.Show("PTP has been enabled and may cause gPTP configuration being overwritten");
            // Stores the raw string. Only an exact "Enable" later turns into 1 in gPtpGlobalSet.
            this.gPtpGlobalEnable = Convert.ToString(paramChip);
        }

        public ICommand InputGrandMasterEnable
        {
            get
            {
                if (_inputGrandMasterEnable == null)
                {
                    _inputGrandMasterEnable = new RelayCommandParam((param) => inputGrandMasterEnable(param));

                }
                return _inputGrandMasterEnable;
            }
        }

        /// <summary>
        /// Stores the parameter text as given. gPtpGlobalSet and grandMasterSet both treat only
        /// "Enable" as on.
        /// </summary>
        public void inputGrandMasterEnable(object paramChip)
        {
            this.GrandMasterEnable = Convert.ToString(paramChip);
        }

        public ICommand InputAutomotiveAs
        {
            get
            {
                if (_inputAutomotiveAs == null)
                {
                    _inputAutomotiveAs = new RelayCommandParam((param) => inputAutomotiveAs(param));

                }
                return _inputAutomotiveAs;
            }
        }

        /// <summary>
        /// As with the other toggles, any text other than "Enable" later becomes 0 in
        /// automotiveSet.
        /// </summary>
        public void inputAutomotiveAs(object paramChip)
        {
            this.AutomotiveEnable = Convert.ToString(paramChip);
        }

        public ICommand InputPPS
        {
            get
            {
                if (_inputPPS == null)
                {
                    _inputPPS = new RelayCommandParam((param) => inputPPS(param));

                }
                return _inputPPS;
            }
        }

        /// <summary>
        /// ppsSet reads this string and treats only "Enable" as on.
        /// </summary>
        public void inputPPS(object paramChip)
        {
            this.PPSenable = Convert.ToString(paramChip);
        }

        public ICommand InputSlavePortID
        {
            get
            {
                if (_inputSlavePortID == null)
                {
                    _inputSlavePortID = new RelayCommandParam((param) => inputSlavePortID(param));

                }
                return _inputSlavePortID;
            }
        }

        public void inputSlavePortID(object paramChip)
        {
            // Convert.ToByte throws for text that isn't a number or for values outside 0 to 255,
            // such as "256". Nothing here catches it, so the exception reaches the command's
            // caller.
            this.SlavePortID = Convert.ToByte(paramChip);
        }
        public ICommand InputSignalTimerInt
        {
            get
            {
                if (_inputSignalTimerInt == null)
                {
                    _inputSignalTimerInt = new RelayCommandParam((param) => inputSignalTimerInt(param));

                }
                return _inputSignalTimerInt;
            }
        }

        public void inputSignalTimerInt(object paramChip)
        {
            // Convert.ToSByte accepts only -128 to 127 and throws otherwise. The value is used as
            // given by signalTimerIntSet.
            this.SignalTimerInt = Convert.ToSByte(paramChip);
        }

        public ICommand InputOperLogSyncInt
        {
            get
            {
                if (_inputOperLogSyncInt == null)
                {
                    _inputOperLogSyncInt = new RelayCommandParam((param) => inputOperLogSyncInt(param));

                }
                return _inputOperLogSyncInt;
            }
        }

        public void inputOperLogSyncInt(object paramChip)
        {
            // Parsed the same way as SignalTimerInt. operLogSyncIntSet sends it to IDs 0 to 2.
            this.OperLogSyncInt = Convert.ToSByte(paramChip);
        }

        #region get/set

        /// <summary>
        /// Setting any of these properties changes only the model and the view. Nothing reaches the
        /// device until the matching setter or testSet runs.
        /// </summary>
        public string gPtpGlobalEnable
        {
            get
            {
                return globalgPTP.gPtpGlobalEnable;
            }
            set
            {
                globalgPTP.gPtpGlobalEnable = value;
                this.RaisePropertyChanged(nameof(gPtpGlobalEnable));
            }
        }

        public string GrandMasterEnable
        {
            get
            {
                return globalgPTP.GrandMasterEnable;
            }
            set
            {
                globalgPTP.GrandMasterEnable = value;
                this.RaisePropertyChanged(nameof(GrandMasterEnable));
            }
        }

        public string AutomotiveEnable
        {
            get
            {
                return globalgPTP.AutomotiveEnable;
            }
            set
            {
                globalgPTP.AutomotiveEnable = value;
                this.RaisePropertyChanged(nameof(AutomotiveEnable));
            }
        }

        public string PPSenable
        {
            get
            {
                return globalgPTP.PPSenable;
            }
            set
            {
                globalgPTP.PPSenable = value;
                this.RaisePropertyChanged(nameof(PPSenable));
            }
        }

        public byte Priority1
        {
            get
            {
                return globalgPTP.Priority1;
            }
            set
            {
                globalgPTP.Priority1 = value;
                this.RaisePropertyChanged(nameof(Priority1));
            }
        }

        public byte SlavePortID
        {
            get
            {
                return globalgPTP.SlavePortID;
            }
            set
            {
                globalgPTP.SlavePortID = value;
                this.RaisePropertyChanged(nameof(SlavePortID));
            }
        }

        public byte ALPN
        {
            get
            {
                return globalgPTP.ALPN;
            }
            set
            {
                globalgPTP.ALPN = value;
                this.RaisePropertyChanged(nameof(ALPN));
            }
        }

        /// <summary>
        /// Stored as-is. DelayThUnitSet places it in low32Sec without a range check.
        /// </summary>
        public uint DelaySec
        {
            get
            {
                return globalgPTP.DelaySec;
            }
            set
            {
                globalgPTP.DelaySec = value;
                this.RaisePropertyChanged(nameof(DelaySec));
            }
        }

        /// <summary>
        /// Must be at most 999,999,999 for DelayThUnitSet to send it. Larger values are stored here
        /// but rejected there.
        /// </summary>
        public UInt32 DelayNanoSec
        {
            get
            {
                return globalgPTP.DelayNanoSec;
            }
            set
            {
                globalgPTP.DelayNanoSec = value;
                this.RaisePropertyChanged(nameof(DelayNanoSec));
            }
        }

        public byte SyncRXoutTime
        {
            get
            {
                return globalgPTP.SyncRXoutTime;
            }
            set
            {
                globalgPTP.SyncRXoutTime = value;
                this.RaisePropertyChanged(nameof(SyncRXoutTime));
            }
        }

        public sbyte SignalTimerInt
        {
            get
            {
                return globalgPTP.SignalTimerInt;
            }
            set
            {
                globalgPTP.SignalTimerInt = value;
                this.RaisePropertyChanged(nameof(SignalTimerInt));
            }
        }

        public UInt16 FirstBootupTimer
        {
            get
            {
                return globalgPTP.FirstBootupTimer;
            }
            set
            {
                globalgPTP.FirstBootupTimer = value;
                this.RaisePropertyChanged(nameof(FirstBootupTimer));
            }
        }

        public sbyte OperLogSyncInt
        {
            get
            {
                return globalgPTP.OperLogSyncInt;
            }
            set
            {
                globalgPTP.OperLogSyncInt = value;
                this.RaisePropertyChanged(nameof(OperLogSyncInt));
            }
        }

        /// <summary>
        /// The setter replaces the whole collection and does not subscribe EntryListChanged to the
        /// new one.
        /// </summary>
        public ObservableCollection<bool> PortEnableStatus
        {
            get
            {
                return globalgPTP.PortEnableStatus;
            }
            set
            {
                globalgPTP.PortEnableStatus = value;
                this.RaisePropertyChanged(nameof(PortEnableStatus));
            }
        }

        /// <summary>
        /// Each setter overwrites this with the full contents of the shared log writer, so it
        /// always shows every line since gPtpGlobalSet last reset the writer.
        /// </summary>
        public String ExecutingResult
        {
            get
            {
                return globalgPTP.ExecutingResult;
            }
            set
            {
                globalgPTP.ExecutingResult = value;
                this.RaisePropertyChanged(nameof(ExecutingResult));
            }
        }
        #endregion

        /// <summary>
        /// Loads the "GlobalgPTP" section into the given model and returns TOOL_ERR_CONFIG_LOAD on
        /// any failure. JObject's indexer returns null for a missing key. A missing string key
        /// therefore throws on ToString and is caught. Convert.ToByte and similar calls return 0
        /// for a null object, so a missing numeric key loads as 0 without an error.
        /// </summary>
        private ToolError loadJsonConfig(GlobalgPTP globalgPTP)
        {
            ToolError err = ToolError.TOOL_ERR_OK;
            ConfigHandler configHandler = new ConfigHandler();
            JObject globalConfig = new JObject();

            // Without a loaded config object there is nothing to read, so the caller falls back to
            // its defaults.
            if (ToolConfig.ConfigObj != null)
            {
                globalConfig = configHandler.GetGlobalConfig("GlobalgPTP");
                if (globalConfig != null)
                {
                    try
                    {
                        globalgPTP.gPtpGlobalEnable = globalConfig["gPtpGlobalEnable"].ToString();
                        globalgPTP.GrandMasterEnable = globalConfig["GrandMasterEnable"].ToString();
                        globalgPTP.AutomotiveEnable = globalConfig["AutomotiveEnable"].ToString();
                        globalgPTP.PPSenable = globalConfig["PPSenable"].ToString();
                        globalgPTP.Priority1 = Convert.ToByte(globalConfig["Priority1"]);
                        globalgPTP.SlavePortID = Convert.ToByte(globalConfig["SlavePortID"]);
                        globalgPTP.ALPN = Convert.ToByte(globalConfig["ALPN"]);
                        globalgPTP.DelaySec = Convert.ToUInt32(globalConfig["DelaySec"]);
                        globalgPTP.DelayNanoSec = Convert.ToUInt32(globalConfig["DelayNanoSec"]);
                        globalgPTP.SyncRXoutTime = Convert.ToByte(globalConfig["SyncRXoutTime"]);
                        globalgPTP.FirstBootupTimer = Convert.ToUInt16(globalConfig["FirstBootupTimer"]);
                        globalgPTP.SignalTimerInt = Convert.ToSByte(globalConfig["SignalTimerInt"]);
                        globalgPTP.OperLogSyncInt = Convert.ToSByte(globalConfig["OperLogSyncInt"]);
                        // The stored array is turned into a new observable collection. If the key
                        // is missing, the call on null throws and the whole load reports failure.
                        ObservableCollection<bool> PortEnableCollection = (globalConfig["PortEnableStatus"].ToObject<JArray>()).ToObject<ObservableCollection<bool>>();
                        PortEnableCollection.CollectionChanged += EntryListChanged;
                        // This assigns to the model field, not the PortEnableStatus property, so
                        // no change notification is raised here.
                        globalgPTP.PortEnableStatus = PortEnableCollection;
                        // The PortEnableStatus property reads this.globalgPTP. When called from
                        // the constructor, that is the same object as the parameter, so the loaded
                        // flags are copied into the current unit's ToolConfig array. gPtpGlobalSet
                        // then builds its mask from them.
                        switch (ToolConfig.SelectedSwitchUnit)
                        {
                            case 0:
                                ToolConfig.PerPortPtp = PortEnableStatus.ToArray();
                                break;
                            case 1:
                                ToolConfig.PerPortPtp_S1 = PortEnableStatus.ToArray();
                                break;
                            case 2:
                                ToolConfig.PerPortPtp_S2 = PortEnableStatus.ToArray();
                                break;
                            case 3:
                                ToolConfig.PerPortPtp_S3 = PortEnableStatus.ToArray();
                                break;
                        }
                        err = ToolError.TOOL_ERR_OK;
                    }
                    catch (Exception)
                    {
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    return ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            return err;
        }

        /// <summary>
        /// Writes the current values back into the "GlobalgPTP" section and returns the result of
        /// SetGlobalConfig. Port flags are taken from the current unit's ToolConfig array, which
        /// also replaces the bound collection. A missing section or any exception returns
        /// TOOL_ERR_CONFIG_SAVE, and no new section is created.
        /// </summary>
        public ToolError SaveConfig()
        {
            ToolError err;
            ConfigHandler configHandler = new ConfigHandler();
            // The returned JObject is modified in place and then passed back to SetGlobalConfig.
            JObject globalConfig = configHandler.GetGlobalConfig("GlobalgPTP");

            if (globalConfig != null)
            {
                try
                {
                    globalConfig["gPtpGlobalEnable"] = gPtpGlobalEnable;
                    globalConfig["GrandMasterEnable"] = GrandMasterEnable;
                    globalConfig["AutomotiveEnable"] = AutomotiveEnable;
                    globalConfig["PPSenable"] = PPSenable;
                    globalConfig["Priority1"] = Priority1;
                    globalConfig["SlavePortID"] = SlavePortID;
                    globalConfig["ALPN"] = ALPN;
                    globalConfig["DelaySec"] = DelaySec;
                    globalConfig["DelayNanoSec"] = DelayNanoSec;
                    globalConfig["SyncRXoutTime"] = SyncRXoutTime;
                    globalConfig["FirstBootupTimer"] = FirstBootupTimer;
                    globalConfig["SignalTimerInt"] = SignalTimerInt;
                    globalConfig["OperLogSyncInt"] = OperLogSyncInt;
                    // Rebuilding PortEnableStatus from ToolConfig means the saved per-port state
                    // is the unit's array, not direct edits to the old collection. For a unit
                    // outside 0 to 3, the existing collection is saved.
                    switch (ToolConfig.SelectedSwitchUnit)
                    {
                        case 0:
                            PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp);
                            break;
                        case 1:
                            PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp_S1);
                            break;
                        case 2:
                            PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp_S2);
                            break;
                        case 3:
                            PortEnableStatus = new ObservableCollection<bool>(ToolConfig.PerPortPtp_S3);
                            break;
                    }
                    // JArray.FromObject serializes the booleans in index order, the same layout
                    // loadJsonConfig reads back.
                    globalConfig["PortEnableStatus"] = JArray.FromObject(PortEnableStatus);
                    err = configHandler.SetGlobalConfig("GlobalgPTP", globalConfig);
                }
                catch (Exception)
                {
                    err = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                err = ToolError.TOOL_ERR_CONFIG_SAVE;
            }
            return err;
        }
    }
}
