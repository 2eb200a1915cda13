/*
 * Backs a WPF editing window for the gate control list of one stream gate, chosen by the index
 * passed to the constructor, and moves that list between the screen, a JSON settings store, CSV
 * files and a native SDK. Every bound property reads and writes one PsfpStreamGcl instance and
 * raises a change notification, so the model and the view stay in step. adminGet and operGet call
 * the SDK, copy its base time, cycle time extension and entries into those properties, and resize
 * EntryGclList to match. gateSet runs checkValid first and only then pushes the octet-exceeded
 * setting and the admin configuration back. Status text is built up in a log writer and copied
 * into ExecutingResult at the exits of each operation, which is how the window reports what
 * happened; base time and extension are hexadecimal strings, while durations and interval octets
 * are decimal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Input;
using NJson = Newtonsoft.Json;
using PeldaLor.Utilities;
using PeldaLor.Models;
using static PeldaLor.Utilities.ErrorCode;
using System.IO;
using System.Windows.Forms;

namespace PeldaLor.ViewModels
{
    public class PsfpStreamGclVM : ViewModelBase
    {
        /// <summary>
        /// Cached command instances, created on first access by InputGclLength and
        /// InputGateClose_Octet so that the same object is returned on every later read.
        /// </summary>
        private RelayCommandParam _inputGclLength;
        private RelayCommandParam _inputGateClose_Octet;
        /// <summary>
        /// All bound properties below read and write through this object, and SaveConfig and
        /// exportTable serialize what it holds.
        /// </summary>
        public PsfpStreamGcl psfpStreamGcl { get; set; }
        /// <summary>
        /// Builds an empty model for the given gate, then tries the saved settings. On any load
        /// failure the scalar fields fall back to a zero base time, a zero extension and
        /// octet-based closing disabled, and two open, Bypass rows with zero duration and zero
        /// octets are added.
        /// </summary>
        public PsfpStreamGclVM(uint streamGateIndex)
        {
            var execLogs = new StringWriter();
            psfpStreamGcl = new PsfpStreamGcl();
            // Set before loadJsonConfig because the JSON lookup keys on
            // StreamGateIndex.ToString().
            psfpStreamGcl.StreamGateIndex = streamGateIndex;
            psfpStreamGcl.EntryGclList = new ObservableCollection<EntryPsfpGateControlListVM>();
            // The handler is attached before loading, so rows that loadJsonConfig adds already
            // raise it.
            psfpStreamGcl.EntryGclList.CollectionChanged += EntryListChanged;

            if (loadJsonConfig(psfpStreamGcl) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = execLogs.ToString();
                psfpStreamGcl.BaseTime_MsbSec = "0x0";
                psfpStreamGcl.BaseTime_LsbSec = "0x0";
                psfpStreamGcl.BaseTime_ns = "0x0";
                psfpStreamGcl.CycleTimeEtn = "0x0";
                // Two is the smallest list length the rest of the class accepts, matching the 2 to
                // 8 checks in adminGet, operGet and importTable.
                psfpStreamGcl.SelectedGclLength = 2;
                psfpStreamGcl.GateClose_Octet = "Disabled";
                for (uint i = 0; i < 2; i++)
                {
                    psfpStreamGcl.EntryGclList.Add(new EntryPsfpGateControlListVM(streamGateIndex, i, "Open", "Bypass", "0", "0"));
                }
            }
        }

        // import the gate control list from .csv file
        public ICommand ImportTable
        {
            get
            {
                // A new RelayCommand is built on every read of this property. The other file,
                // query and set command properties here do the same, and all of them use
                // CanExecute as their guard.
                return new RelayCommand(() => importTable(), () => CanExecute());
            }
        }

        // export the gate control list into .csv file
        public ICommand ExportTable
        {
            get
            {
                return new RelayCommand(() => exportTable(), () => CanExecute());
            }
        }

        // Get Admin Gate Configuration
        public ICommand AdminGet
        {
            get
            {
                return new RelayCommand(() => adminGet(), () => CanExecute());
            }
        }

        // Get Oper Gate Configuration
        public ICommand OperGet
        {
            get
            {
                return new RelayCommand(() => operGet(), () => CanExecute());
            }
        }

        // Set Admin Gate Configuration
        public ICommand GateSet
        {
            get
            {
                return new RelayCommand(() => gateSet(), () => CanExecute());
            }
        }

        public uint ListIndex
        {
            get
            {
                return psfpStreamGcl.ListIndex;
            }
            set
            {
                psfpStreamGcl.ListIndex = value;
                RaisePropertyChanged("ListIndex");
            }
        }

        public uint StreamGateIndex
        {
            get
            {
                return psfpStreamGcl.StreamGateIndex;
            }
            set
            {
                psfpStreamGcl.StreamGateIndex = value;
                RaisePropertyChanged("StreamGateIndex");
            }
        }

        /// <summary>
        /// Seconds above the low 32 bits, kept as a hexadecimal string; gateSet rejects values over
        /// 0xFFFF because the number is stored in the 16-bit up16Sec field.
        /// </summary>
        public string BaseTime_MsbSec
        {
            get
            {
                return psfpStreamGcl.BaseTime_MsbSec;
            }
            set
            {
                psfpStreamGcl.BaseTime_MsbSec = value;
                RaisePropertyChanged("BaseTime_MsbSec");
            }
        }

        /// <summary>
        /// Low 32 bits of the base time seconds, as a hexadecimal string that string2uint parses.
        /// </summary>
        public string BaseTime_LsbSec
        {
            get
            {
                return psfpStreamGcl.BaseTime_LsbSec;
            }
            set
            {
                psfpStreamGcl.BaseTime_LsbSec = value;
                RaisePropertyChanged("BaseTime_LsbSec");
            }
        }

        /// <summary>
        /// Nanoseconds part of the base time as a hexadecimal string. checkValid and gateSet accept
        /// at most 999999999 after decoding, which the user types as 3B9AC9FF.
        /// </summary>
        public string BaseTime_ns
        {
            get
            {
                return psfpStreamGcl.BaseTime_ns;
            }
            set
            {
                psfpStreamGcl.BaseTime_ns = value;
                RaisePropertyChanged("BaseTime_ns");
            }
        }

        /// <summary>
        /// Cycle time extension as a hexadecimal string; only its format and its 32-bit range are
        /// checked before it is sent.
        /// </summary>
        public string CycleTimeEtn
        {
            get
            {
                return psfpStreamGcl.CycleTimeEtn;
            }
            set
            {
                psfpStreamGcl.CycleTimeEtn = value;
                RaisePropertyChanged("CycleTimeEtn");
            }
        }

        /// <summary>
        /// Number of rows the user asked for; gateSet and checkValid refuse to run unless it equals
        /// EntryGclList.Count.
        /// </summary>
        public uint SelectedGclLength
        {
            get
            {
                return psfpStreamGcl.SelectedGclLength;
            }
            set
            {
                psfpStreamGcl.SelectedGclLength = value;
                RaisePropertyChanged("SelectedGclLength");
            }
        }

        /// <summary>
        /// Holds "Enabled" or "Disabled"; gateSet sends 1 only for the exact string "Enabled".
        /// </summary>
        public string GateClose_Octet
        {
            get
            {
                return psfpStreamGcl.GateClose_Octet;
            }
            set
            {
                psfpStreamGcl.GateClose_Octet = value;
                RaisePropertyChanged("GateClose_Octet");
            }
        }

        /// <summary>
        /// Setting a new collection replaces the model's list, but the CollectionChanged handler
        /// attached in the constructor stays on the original collection.
        /// </summary>
        public ObservableCollection<EntryPsfpGateControlListVM> EntryGclList
        {
            get
            {
                return psfpStreamGcl.EntryGclList;
            }
            set
            {
                psfpStreamGcl.EntryGclList = value;
                RaisePropertyChanged("EntryGclList");
            }
        }

        /// <summary>
        /// Text shown as the result of the last operation; each operation clears it at the start or
        /// overwrites it with the accumulated log.
        /// </summary>
        public string ExecutingResult
        {
            get
            {
                return psfpStreamGcl.ExecutingResult;
            }
            set
            {
                psfpStreamGcl.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }

        // change gate control list size
        public ICommand InputGclLength
        {
            get
            {
                // Created once and reused, unlike the command properties above, which build a new
                // command on every read.
                if (_inputGclLength == null)
                {
                    _inputGclLength = new RelayCommandParam((param) => inputGclLength(param));
                }
                return _inputGclLength;
            }
        }

        // change gate close due to exceed octet
        public ICommand InputGateClose_Octet
        {
            get
            {
                if (_inputGateClose_Octet == null)
                {
                    _inputGateClose_Octet = new RelayCommandParam((param) => inputGateClose_Octet(param));
                }
                return _inputGateClose_Octet;
            }
        }

        // change gate control list size function
        public void inputGclLength(object paramObject)
        {
            // Grows or shrinks EntryGclList to the new length by adding default rows at the end or
            // removing rows from the end, so the rows that remain keep their values. Example:
            // going from 3 to 5 adds rows with list indexes 3 and 4, and going from 5 to 2 removes
            // the rows at positions 4, 3 and 2. The removal loop assumes that the list already
            // holds oldGclLength rows.
            uint oldGclLength = SelectedGclLength;
            // Convert.ToUInt32 parses a string parameter as decimal and turns a null parameter
            // into 0, which empties the list.
            SelectedGclLength = Convert.ToUInt32(paramObject);

            if (SelectedGclLength > oldGclLength)
            {
                for (int i = (int)oldGclLength; i < SelectedGclLength; i++)
                {
                    EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, (uint)i, "Open", "Bypass", "0", "0"));
                }
            }
            else if (SelectedGclLength < oldGclLength)
            {
                // i counts down from the old length and removes position i - 1, so the last row
                // goes first and no index shifts under the loop.
                for (int i = (int)oldGclLength; i > SelectedGclLength; i--)
                {
                    EntryGclList.Remove(EntryGclList[i - 1]);
                }
            }
        }

        // change gate close due to exceed octet
        public void inputGateClose_Octet(object paramObject)
        {
            // Stores the parameter's text unchanged; a null parameter throws here.
            GateClose_Octet = paramObject.ToString();
        }

        /// <summary>
        /// The SDK functions below use the C calling convention and return 0 on success. Callers
        /// negate a failing result and look it up by name in ErrorCode.SdkError.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_ConfigPending_get(UInt32 index, out UInt32 config_pending);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateClosedDueToOctetsExceeded_set(UInt32 index, UInt32 is_enable, UInt32 clear_status);

        /// <summary>
        /// Writes the list entries through a raw pointer into a buffer the caller owns, and reports
        /// how many it wrote in control_list_length; the callers here pin an eight-entry array for
        /// it.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int privevio_psfp_AdminGateConfiguration_get(UInt32 index, out DataType._PtpTs base_time, out UInt32 cycle_time, out UInt32 cycle_time_extension, DataType.privevio_psfp_gate_control_list_entry_s* gate_control_list, out UInt32 control_list_length);

        /// <summary>
        /// Takes the entries as a managed array sized to control_list_length. gateSet passes 1 as
        /// the last argument outside binary mode and 0 inside it.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_AdminGateConfiguration_set(UInt32 index, DataType._PtpTs base_time, UInt32 cycle_time_extension, DataType.privevio_psfp_gate_control_list_entry_s[] gate_control_list, UInt32 control_list_length, UInt32 set_ConfigChange);

        /// <summary>
        /// Same signature as the admin getter; operGet handles its output exactly as adminGet
        /// handles the admin result.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int privevio_psfp_OperGateConfiguration_get(UInt32 index, out DataType._PtpTs base_time, out UInt32 cycle_time, out UInt32 cycle_time_extension, DataType.privevio_psfp_gate_control_list_entry_s* gate_control_list, out UInt32 control_list_length);

        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_psfp_GateClosedDueToOctetsExceeded_get(UInt32 index, out UInt32 is_enable, out UInt32 status);

        // get adming gate configuration
        public unsafe void adminGet()
        {
            // Starts a fresh log for this run. The connection is checked only outside binary mode,
            // and a failed check ends the run with only that message shown.
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int sdkError;
            if (NotBinaryMode)
            {

                bool Flag = ToolConfig.CheckConn();
                if (!Flag)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            

            ExecLogsWriter("Stream Gate Entry " + (StreamGateIndex));
            ExecLogsNewLine();
            ExecLogsWriter("Get Admin:");
            ExecLogsNewLine();
            DataType._PtpTs adminBaseTime = new DataType._PtpTs();
            uint adminCycleTime;
            uint adminCycleTimeExtension;
            // This value matters only before the call; the SDK overwrites the out parameter.
            uint adminControlListLength = 2;
            // Eight slots is the largest list the table accepts, so the native side is expected to
            // write no more than eight entries into this buffer.
            DataType.privevio_psfp_gate_control_list_entry_s[] adminGateControlList = new DataType.privevio_psfp_gate_control_list_entry_s[8];
            try
            {
                // fixed pins the array so the garbage collector cannot move it while native code
                // writes through ptr; the pointer is valid only inside this block.
                fixed (DataType.privevio_psfp_gate_control_list_entry_s* ptr = &adminGateControlList[0])
                {
                    sdkError = privevio_psfp_AdminGateConfiguration_get(StreamGateIndex, out adminBaseTime, out adminCycleTime, out adminCycleTimeExtension, ptr, out adminControlListLength);

                    // Negation turns the SDK's negative error code into the positive value used by
                    // the SdkError enum, while 0 stays 0.
                    sdkError = sdkError * (-1);
                    if (sdkError == 0)

                    {
                        ExecLogsWriter("Base Time:");
                        ExecLogsWriter(Convert.ToString(adminBaseTime.up16Sec, 16) + " " + Convert.ToString(adminBaseTime.low32Sec, 16) + " Second ");
                        ExecLogsWriter(Convert.ToString(adminBaseTime.nanoSec, 16) + " nanosecond");
                        ExecLogsNewLine();
                        // Stored as lowercase hexadecimal without a 0x prefix: 255 becomes "ff",
                        // which string2uint reads back as the same number when gateSet runs.
                        BaseTime_MsbSec = Convert.ToString(adminBaseTime.up16Sec, 16);
                        BaseTime_LsbSec = Convert.ToString(adminBaseTime.low32Sec, 16);
                        BaseTime_ns = Convert.ToString(adminBaseTime.nanoSec, 16);
                        ExecLogsWriter("Cycle Time Extension:");
                        ExecLogsWriter(Convert.ToString(adminCycleTimeExtension, 16) + " nanosecond");
                        ExecLogsNewLine();
                        CycleTimeEtn = Convert.ToString(adminCycleTimeExtension, 16);

                        ExecLogsWriter("Control List Length:");
                        ExecLogsWriter(Convert.ToString(adminControlListLength, 16));
                        ExecLogsNewLine();
                        // A length outside 2 to 8 does not fit the eight-slot buffer or the
                        // table's limits, so the table is reset to two default rows instead of
                        // copying entries.
                        if (adminControlListLength < 2 || adminControlListLength > 8)
                        {
                            ExecLogsWriter("Control List Length Overfow.");
                            ExecLogsNewLine();
                            SelectedGclLength = 2;
                            EntryGclList.Clear();
                            EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, 0, "Open", "Bypass", "0", "0"));
                            EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, 1, "Open", "Bypass", "0", "0"));
                        }
                        else
                        {
                            SelectedGclLength = adminControlListLength;
                            ExecLogsWriter("Gate Control List is shown in this table on the left.");
                            ExecLogsNewLine();

                            // Reuses the existing row objects and only adds or removes rows at the
                            // end, so the copy loop below can overwrite every position. Example: 5
                            // rows and a length of 3 removes positions 4 and 3, and 2 rows and a
                            // length of 4 adds rows 2 and 3.
                            int oldControlListLength = EntryGclList.Count;
                            if (oldControlListLength > adminControlListLength)
                            {
                                for (int i = oldControlListLength - 1; i >= adminControlListLength; i--)
                                {
                                    EntryGclList.Remove(EntryGclList[i]);
                                }
                            }
                            else if (adminControlListLength > oldControlListLength)
                            {
                                for (int i = oldControlListLength; i < adminControlListLength; i++)
                                {
                                    EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, (uint)i, "Open", "Bypass", "0", "0"));
                                }
                            }
                            // gate_state 1 maps to "Open" and any other value maps to "Closed". An
                            // internal priority of -1 shows as "Bypass". Duration and octet limit
                            // are written in decimal, the form that checkValid parses.
                            for (int i = 0; i < adminControlListLength; i++)
                            {
                                EntryGclList[i].ListIndex = (uint)i;
                                EntryGclList[i].GateState = adminGateControlList[i].gate_state == 1 ? "Open" : "Closed";
                                EntryGclList[i].IPV = int2Ipv(adminGateControlList[i].internal_priority);
                                EntryGclList[i].Duration = Convert.ToString(adminGateControlList[i].time_interval, 10);
                                EntryGclList[i].IntervalOctets = Convert.ToString(adminGateControlList[i].interval_octect_max, 10);
                            }
                            
                        }
                    }

                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkError));

                    }
                }
            }
            catch (Exception e)
            {
                // An exception from the native call or from the copy is logged, and the run still
                // goes on to the octet-exceeded query.
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            // The octet-exceeded setting is read in a separate try block, so it is reported even
            // when the gate configuration query failed; the status output is read but not shown.
            uint adminIsEnable = 0;
            uint adminStatus = 0;
            try
            {
                ExecLogsWriter("Get Gate Close due to Exceed Octet:\n");
                sdkError = privevio_psfp_GateClosedDueToOctetsExceeded_get(StreamGateIndex, out adminIsEnable, out adminStatus);
                sdkError = sdkError * (-1);
                if (sdkError == 0)
                {
                    ExecLogsWriter("OK");
                    // Only an enable value of exactly 1 shows as "Enabled".
                    GateClose_Octet = adminIsEnable == 1 ? "Enabled" : "Disabled";
                }
                else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkError));
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            // Publishes the accumulated log once both queries are done.
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        // get oper gate configuration
        public unsafe void operGet()
        {
            // Mirrors adminGet step for step but reads the oper configuration. Both methods fill
            // the same bound properties, so whichever ran last is what the table shows and what
            // gateSet would send.
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int sdkError;
            if (NotBinaryMode)
            {

                bool Flag = ToolConfig.CheckConn();
                if (!Flag)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            

            ExecLogsWriter("Stream Gate Entry " + (StreamGateIndex));
            ExecLogsNewLine();
            ExecLogsWriter("Get Oper:");
            ExecLogsNewLine();
            DataType._PtpTs operBaseTime = new DataType._PtpTs();
            uint operCycleTime;
            uint operCycleTimeExtension;
            uint operControlListLength = 2;
            // Same pinned eight-slot buffer as in adminGet.
            DataType.privevio_psfp_gate_control_list_entry_s[] operGateControlList = new DataType.privevio_psfp_gate_control_list_entry_s[8];
            try
            {
                fixed (DataType.privevio_psfp_gate_control_list_entry_s* ptr = &operGateControlList[0])
                {
                    sdkError = privevio_psfp_OperGateConfiguration_get(StreamGateIndex, out operBaseTime, out operCycleTime, out operCycleTimeExtension, ptr, out operControlListLength);

                    sdkError = sdkError * (-1);
                    if (sdkError == 0)

                    {
                        ExecLogsWriter("Base Time:");
                        ExecLogsWriter(Convert.ToString(operBaseTime.up16Sec, 16) + " " + Convert.ToString(operBaseTime.low32Sec, 16) + " Second ");
                        ExecLogsWriter(Convert.ToString(operBaseTime.nanoSec, 16) + " nanosecond");
                        ExecLogsNewLine();
                        BaseTime_MsbSec = Convert.ToString(operBaseTime.up16Sec, 16);
                        BaseTime_LsbSec = Convert.ToString(operBaseTime.low32Sec, 16);
                        BaseTime_ns = Convert.ToString(operBaseTime.nanoSec, 16);
                        ExecLogsWriter("Cycle Time Extension:");
                        ExecLogsWriter(Convert.ToString(operCycleTimeExtension, 16) + " nanosecond");
                        ExecLogsNewLine();
                        CycleTimeEtn = Convert.ToString(operCycleTimeExtension, 16);

                        ExecLogsWriter("Control List Length:");
                        ExecLogsWriter(Convert.ToString(operControlListLength, 16));
                        ExecLogsNewLine();
                        // Same 2 to 8 guard and two-row reset as in adminGet.
                        if (operControlListLength < 2 || operControlListLength > 8)
                        {
                            ExecLogsWriter("Control List Length Overfow.");
                            ExecLogsNewLine();
                            SelectedGclLength = 2;
                            EntryGclList.Clear();
                            EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, 0, "Open", "Bypass", "0", "0"));
                            EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, 1, "Open", "Bypass", "0", "0"));
                        }
                        else
                        {
                            SelectedGclLength = operControlListLength;
                            ExecLogsWriter("Gate Control List is shown in this table on the left.");
                            ExecLogsNewLine();

                            int oldControlListLength = EntryGclList.Count;
                            if (oldControlListLength > operControlListLength)
                            {
                                for (int i = oldControlListLength - 1; i >= operControlListLength; i--)
                                {
                                    EntryGclList.Remove(EntryGclList[i]);
                                }
                            }
                            else if (operControlListLength > oldControlListLength)
                            {
                                for (int i = oldControlListLength; i < operControlListLength; i++)
                                {
                                    EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, (uint)i, "Open", "Bypass", "0", "0"));
                                }
                            }
                            for (int i = 0; i < operControlListLength; i++)
                            {
                                EntryGclList[i].ListIndex = (uint)i;
                                EntryGclList[i].GateState = operGateControlList[i].gate_state == 1 ? "Open" : "Closed";
                                EntryGclList[i].IPV = int2Ipv(operGateControlList[i].internal_priority);
                                EntryGclList[i].Duration = Convert.ToString(operGateControlList[i].time_interval, 10);
                                EntryGclList[i].IntervalOctets = Convert.ToString(operGateControlList[i].interval_octect_max, 10);
                            }
                            
                        }
                    }
                    else
                    {
                        ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkError));
                    }
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            uint operIsEnable = 0;
            uint operStatus = 0;
            try
            {
                ExecLogsWriter("Get Gate Close due to Exceed Octet:\n");
                // The same call with the same arguments as in adminGet, so both views show the
                // same octet-exceeded setting.
                sdkError = privevio_psfp_GateClosedDueToOctetsExceeded_get(StreamGateIndex, out operIsEnable, out operStatus);
                sdkError = sdkError * (-1);
                if (sdkError == 0)
                {
                    ExecLogsWriter("OK");
                    GateClose_Octet = operIsEnable == 1 ? "Enabled" : "Disabled";
                }
                else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkError));
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = RuntimeExecLogs.ToString();
        }

        // set gate configuration
        public void gateSet()
        {
            // The order matters: connection check, then checkValid, then the octet-exceeded
            // setting, then the admin gate configuration. The octet setting is written before the
            // list is built, so it stays applied even when a later step returns early.
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int sdkError;
            if (NotBinaryMode)
            {
                bool Flag = ToolConfig.CheckConn();
                if (!Flag)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // check empty entry and valid number
            if (!checkValid())
            {
                return;
            }

            // "Enabled" sends 1, and any other text, including "Disabled", sends 0. The
            // clear_status argument is always 1.
            uint gateCloseEnable = (uint)(GateClose_Octet == "Enabled" ? 1 : 0);
            uint gateCloseClearStatus = 1;
            try
            {
                ExecLogsWriter("Gate Close due to Exceed Octet:\n");
                sdkError = privevio_psfp_GateClosedDueToOctetsExceeded_set(StreamGateIndex, gateCloseEnable, gateCloseClearStatus);
                sdkError = sdkError * (-1);
                if (sdkError == 0) ExecLogsWriter("OK");
                else ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkError));
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            uint baseTimeMsbSec = 0;
            uint baseTimeLsbSec = 0;
            uint baseTimeNs = 0;
            uint cycleTimeEtn = 0;

            // Repeats the length and base time checks from checkValid so that the parsed numbers
            // are available in this method.
            if (SelectedGclLength != EntryGclList.Count)
            {
                ExecLogsWriter("Control List Length does not equal the entry number of Gate Control List.");
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
                return;
            }

            // string2uint logs the error and sets ExecutingResult itself on failure, so a bare
            // return is enough.
            if (!string2uint(BaseTime_MsbSec, out baseTimeMsbSec)) return;
            // The MSB seconds go into the 16-bit up16Sec field, so 65535 (0xFFFF) is the largest
            // value that survives the cast below unchanged.
            if (baseTimeMsbSec > 65535)
            {
                ExecLogsWriter("Input Overflow. Please input a number between 0 and 0xFFFF.");
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
                return;
            }
            if (!string2uint(BaseTime_LsbSec, out baseTimeLsbSec)) return;

            if (!string2uint(BaseTime_ns, out baseTimeNs)) return;
            // The input is hexadecimal, so this limit corresponds to the user typing 3B9AC9FF.
            if (baseTimeNs > 999999999)
            {
                ExecLogsWriter("Input Overflow. Please input a number between 0 and 999999999.");
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
                return;
            }

            if (!string2uint(CycleTimeEtn, out cycleTimeEtn)) return;

            // Packs the three parsed parts into the timestamp structure passed to the SDK.
            DataType._PtpTs adminBaseTime = new DataType._PtpTs();
            adminBaseTime.up16Sec = (UInt16)baseTimeMsbSec;
            adminBaseTime.low32Sec = baseTimeLsbSec;
            adminBaseTime.nanoSec = baseTimeNs;
            // Sized to SelectedGclLength, which the check above made equal to EntryGclList.Count,
            // so every index in the loop exists in both.
            DataType.privevio_psfp_gate_control_list_entry_s[] adminGateControlList = new DataType.privevio_psfp_gate_control_list_entry_s[SelectedGclLength];
            for (int i = 0; i < SelectedGclLength; i++)
            {
                // Only the exact text "Open" becomes 1; anything else, including "Closed", becomes
                // 0.
                adminGateControlList[i].gate_state = (byte)(EntryGclList[i].GateState == "Open" ? 1 : 0);
                // "Bypass" becomes -1 and digits become their decimal value. Text that does not
                // parse also becomes -1 after Ipv2int logs it.
                adminGateControlList[i].internal_priority = Ipv2int(EntryGclList[i].IPV);

                // An empty Duration leaves time_interval at 0 from the new array, but checkValid
                // has already rejected empty durations.
                if (EntryGclList[i].Duration != null && EntryGclList[i].Duration != "")
                {
                    try
                    {
                        uint duration = Convert.ToUInt32(EntryGclList[i].Duration, 10);
                        if (duration != 0) adminGateControlList[i].time_interval = duration;
                        else
                        {
                            ExecLogsWriter("Duration cannot be 0.");
                            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                            else ExecutingResult = BinaryExecLogs.ToString();
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        ExecLogsWriter(e.ToString());
                        ExecLogsNewLine();
                    }
                }

                if (EntryGclList[i].IntervalOctets != null && EntryGclList[i].IntervalOctets != "")
                {
                    try
                    {
                        // Decimal, matching how adminGet and operGet display the value.
                        adminGateControlList[i].interval_octect_max = Convert.ToUInt32(EntryGclList[i].IntervalOctets, 10);
                    }
                    catch (Exception e)
                    {
                        ExecLogsWriter(e.ToString());
                        ExecLogsNewLine();
                    }
                }
            }
            // for binary operation
           uint FlagNotBinMode1 = 1;
            // The flag becomes the SDK's set_ConfigChange argument: 1 outside binary mode and 0
            // inside it.
            if (!NotBinaryMode)
            {
                FlagNotBinMode1 =0;
            }
            try
            {
                // The managed array is marshaled for the call, so no fixed block is needed here as
                // it is in the getters.
                sdkError = privevio_psfp_AdminGateConfiguration_set(StreamGateIndex, adminBaseTime, cycleTimeEtn, adminGateControlList, SelectedGclLength, FlagNotBinMode1);
               sdkError *= (-1);
                if (sdkError == 0)
                {
                    ExecLogsWriter("OK");
                    ExecLogsNewLine();
                }
                else
                {
                    ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), sdkError));
                }
            }
            catch (Exception e)
            {
                if (!NotBinaryMode)
                {
                    ExecLogsWriter(e.ToString());
                }
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            // The result is taken from BinaryExecLogs in binary mode and from RuntimeExecLogs
            // otherwise.
            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
            else ExecutingResult = BinaryExecLogs.ToString();
        }

        // import the gate control list from .csv file
        public void importTable()
        {
            // Reads a comma-separated file in the layout exportTable writes: list index, gate
            // state, IPV, duration and interval octets, one row per line with no header. The first
            // column is ignored and rows are renumbered from 0 in file order.
            string path;
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                DialogResult r = ofd.ShowDialog();
                // Cancelling the dialog leaves the table untouched.
                if (r == System.Windows.Forms.DialogResult.OK) path = ofd.FileName;
                else return;
            }

            // This is a substring test, so any path that contains ".csv" anywhere passes.
            if (!path.Contains(".csv"))
            {
                System.Windows.MessageBox.Show("Please choose .csv file");
                return;
            }
            // The FileStream constructor throws rather than returning null when the file cannot be
            // opened, so that case is caught and left as null.
            FileStream fs = null;
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
            }
            if (fs == null)
            {
                System.Windows.MessageBox.Show("Open .csv failed");
                return;
            }

            // Encoding.Default matches the encoding exportTable writes with.
            StreamReader rd = new StreamReader(fs, Encoding.Default);
            string line = "";
            string[] arr = null;
            int index = 0;
            // The table is cleared before any line is read, so a file that fails part way leaves
            // only the rows read so far, subject to the length check below.
            EntryGclList.Clear();

            while ((line = rd.ReadLine()) != null)
            {
                try
                {
                    arr = line.Split(',');
                    // A default row is added first and then overwritten field by field. A line
                    // with fewer than five fields throws on the missing column, shows the
                    // exception and stops the reading. The values are taken as text with no
                    // checks; checkValid sees them only when gateSet runs.
                    EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, (uint)index, "Open", "Bypass", "0", "0"));
                    EntryGclList[index].GateState = arr[1];
                    EntryGclList[index].IPV = arr[2];
                    EntryGclList[index].Duration = arr[3];
                    EntryGclList[index].IntervalOctets = arr[4];
                    index += 1;
                }
                catch (Exception e)
                {
                    System.Windows.MessageBox.Show(e.ToString());
                    break;
                }
            }

            rd.Close();
            fs.Close();

            // Fewer than 2 or more than 8 rows, including an empty file, resets the table to two
            // default rows; otherwise the selected length follows the row count.
            if (EntryGclList.Count < 2 || EntryGclList.Count > 8)
            {
                System.Windows.MessageBox.Show("Number of Entries Overflow.");
                EntryGclList.Clear();
                SelectedGclLength = 2;
                for (uint i = 0; i < 2; i++)
                {
                    EntryGclList.Add(new EntryPsfpGateControlListVM(StreamGateIndex, i, "Open", "Bypass", "0", "0"));
                }
            }
            else
            {
                SelectedGclLength = (uint)EntryGclList.Count;
            }

        }

        // export the gate control list into .csv file
        public void exportTable()
        {
            // Writes one line per row in the order ListIndex, GateState, IPV, Duration,
            // IntervalOctets, the layout importTable reads. The file name is relative, so the file
            // is created in the process's current directory, and an existing file of that name is
            // overwritten.
            var tempStr = "";
            try
            {
                StreamWriter sw = new StreamWriter("StreamGateEntry" + StreamGateIndex + "_GateControlList.csv", false, Encoding.Default);
                for (int i = 0; i < EntryGclList.Count; i++)
                {
                    tempStr = EntryGclList[i].ListIndex + "," + EntryGclList[i].GateState + "," + EntryGclList[i].IPV + "," + EntryGclList[i].Duration + "," + EntryGclList[i].IntervalOctets;
                    sw.WriteLine(tempStr);
                }
                sw.Flush();
                sw.Close();
                sw.Dispose();
                System.Windows.MessageBox.Show(".csv file has been generated successfully.");
            }
            catch (Exception e)
            {
                // Any failure while creating or writing the file is shown in a message box.
                System.Windows.MessageBox.Show(e.ToString());
            }
        }

        private ToolError loadJsonConfig(PsfpStreamGcl psfpStreamGcl)
        {
            // Reads the section "GlobalPsfp", then the object under "EntryGclWindow" keyed by this
            // gate's index as text, which is the same path SaveConfig writes. Each scalar falls
            // back to its default when its key is absent. If "EntryGclWindow", the gate key or
            // "EntryGclList" is missing, a member access on a null token throws and the method
            // returns TOOL_ERR_CONFIG_LOAD.
            ToolError ret = ToolError.TOOL_ERR_OK;
            ConfigHandler configHandler = new ConfigHandler();
            NJson.Linq.JObject jsonConfig = new NJson.Linq.JObject();

            if (ToolConfig.ConfigObj != null)
            {
                jsonConfig = configHandler.GetGlobalConfig("GlobalPsfp");
                if (jsonConfig != null)
                {
                    try
                    {
                        var BaseTime_MsbSec = jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["BaseTime_MsbSec"];
                        // Writes go through the properties, which store into this.psfpStreamGcl.
                        // The constructor passes that same object as the parameter, so both paths
                        // reach one model.
                        if (BaseTime_MsbSec != null) this.BaseTime_MsbSec = Convert.ToString(BaseTime_MsbSec);
                        else this.BaseTime_MsbSec = "0x0";

                        var BaseTime_LsbSec = jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["BaseTime_LsbSec"];
                        if (BaseTime_LsbSec != null) this.BaseTime_LsbSec = Convert.ToString(BaseTime_LsbSec);
                        else this.BaseTime_LsbSec = "0x0";

                        var BaseTime_ns = jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["BaseTime_ns"];
                        if (BaseTime_ns != null) this.BaseTime_ns = Convert.ToString(BaseTime_ns);
                        else this.BaseTime_ns = "0x0";

                        var CycleTimeEtn = jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["CycleTimeEtn"];
                        if (CycleTimeEtn != null) this.CycleTimeEtn = Convert.ToString(CycleTimeEtn);
                        else this.CycleTimeEtn = "0x0";

                        var SelectedGclLength = jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["SelectedGclLength"];
                        // The stored count is taken as is and is not compared with the number of
                        // rows read below.
                        if (SelectedGclLength != null) this.SelectedGclLength = Convert.ToUInt32(SelectedGclLength);
                        else this.SelectedGclLength = 2;

                        var GateClose_Octet = jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["GateClose_Octet"];
                        if (GateClose_Octet != null) this.GateClose_Octet = Convert.ToString(GateClose_Octet);
                        else this.GateClose_Octet = "Disabled";

                        // Each array element becomes a new row. A missing GateState or IPV
                        // defaults to "Open" or "Bypass", while a missing StreamGateIndex,
                        // ListIndex, Duration or IntervalOctets keeps what the parameterless row
                        // constructor sets.
                        var EntryGclWindowArray = jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["EntryGclList"].ToObject<NJson.Linq.JArray>();
                        foreach (var item in EntryGclWindowArray.Children())
                        {
                            var itemProperties = item.Children<NJson.Linq.JProperty>();

                            var myElementStreamGateIndex = itemProperties.FirstOrDefault(x => x.Name == "StreamGateIndex");
                            EntryPsfpGateControlListVM entryPsfpGateControlListVM = new EntryPsfpGateControlListVM();
                            if (myElementStreamGateIndex != null)
                                entryPsfpGateControlListVM.StreamGateIndex = (UInt32)myElementStreamGateIndex.Value;

                            var myElementListIndex = itemProperties.FirstOrDefault(x => x.Name == "ListIndex");
                            if (myElementListIndex != null)
                                entryPsfpGateControlListVM.ListIndex = (UInt32)myElementListIndex.Value;

                            var myElementGateState = itemProperties.FirstOrDefault(x => x.Name == "GateState");
                            if (myElementGateState != null)
                                entryPsfpGateControlListVM.GateState = (string)myElementGateState.Value;
                            else
                                entryPsfpGateControlListVM.GateState = "Open";

                            var myElementIPV = itemProperties.FirstOrDefault(x => x.Name == "IPV");
                            if (myElementIPV != null)
                                entryPsfpGateControlListVM.IPV = (string)myElementIPV.Value;
                            else
                                entryPsfpGateControlListVM.IPV = "Bypass";

                            var myElementDuration = itemProperties.FirstOrDefault(x => x.Name == "Duration");
                            if (myElementDuration != null)
                                entryPsfpGateControlListVM.Duration = (string)myElementDuration.Value;

                            var myElementIntervalOctets = itemProperties.FirstOrDefault(x => x.Name == "IntervalOctets");
                            if (myElementIntervalOctets != null)
                                entryPsfpGateControlListVM.IntervalOctets = (string)myElementIntervalOctets.Value;

                            // Rows are appended in array order, and each one raises the
                            // CollectionChanged handler.
                            psfpStreamGcl.EntryGclList.Add(entryPsfpGateControlListVM);
                        }
                        ret = ToolError.TOOL_ERR_OK;
                    }
                    catch (Exception)
                    {
                        ret = ToolError.TOOL_ERR_CONFIG_LOAD;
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

        public ToolError SaveConfig()
        {
            // Overwrites the values under GlobalPsfp, EntryGclWindow and this gate's index key,
            // then hands the whole section to SetGlobalConfig and returns its result. Those
            // containers must already exist; a missing one makes the indexer chain throw, and the
            // method returns TOOL_ERR_CONFIG_SAVE.
            ToolError ret;
            ConfigHandler configHandler = new ConfigHandler();
            NJson.Linq.JObject jsonConfig = configHandler.GetGlobalConfig("GlobalPsfp");

            if (jsonConfig != null)
            {

                try
                {
                    jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["BaseTime_MsbSec"] = BaseTime_MsbSec;
                    jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["BaseTime_LsbSec"] = BaseTime_LsbSec;
                    jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["BaseTime_ns"] = BaseTime_ns;
                    jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["CycleTimeEtn"] = CycleTimeEtn;
                    jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["SelectedGclLength"] = SelectedGclLength;
                    jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["GateClose_Octet"] = GateClose_Octet;
                    // The array is rebuilt in full, so rows removed in the window also disappear
                    // from the saved settings. Values are saved as the strings shown, not as
                    // parsed numbers.
                    NJson.Linq.JArray jsonArray = new NJson.Linq.JArray();
                    foreach (EntryPsfpGateControlListVM item in EntryGclList)
                    {
                        jsonArray.Add(new NJson.Linq.JObject{
                            new NJson.Linq.JProperty("StreamGateIndex", item.StreamGateIndex),
                            new NJson.Linq.JProperty("ListIndex", item.ListIndex),
                            new NJson.Linq.JProperty("GateState", item.GateState),
                            new NJson.Linq.JProperty("IPV", item.IPV),
                            new NJson.Linq.JProperty("Duration", item.Duration),
                            new NJson.Linq.JProperty("IntervalOctets", item.IntervalOctets)});
                    }
                    jsonConfig["EntryGclWindow"][StreamGateIndex.ToString()]["EntryGclList"] = jsonArray;
                    ret = configHandler.SetGlobalConfig("GlobalPsfp", jsonConfig);
                }
                catch (Exception)
                {
                    ret = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                ret = ToolError.TOOL_ERR_CONFIG_SAVE;
            }

            return ret;
        }

        public bool checkValid()
        {
            // Checks everything gateSet sends before anything is written: the length match, the
            // hexadecimal base time and extension, and each row's duration and interval octets.
            // The first failure logs a message, copies the log to ExecutingResult and returns
            // false.
            uint baseTimeMsbSec = 0;
            uint baseTimeLsbSec = 0;
            uint baseTimeNs = 0;
            uint cycleTimeEtn = 0;

            if (SelectedGclLength != EntryGclList.Count)
            {
                ExecLogsWriter("Control List Length does not equal the entry number of Gate Control List.");
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
                return false;
            }

            if (!string2uint(BaseTime_MsbSec, out baseTimeMsbSec)) return false;
            if (baseTimeMsbSec > 65535)
            {
                ExecLogsWriter("Input Overflow. Please input a number between 0 and 0xFFFF.");
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
                return false;
            }
            if (!string2uint(BaseTime_LsbSec, out baseTimeLsbSec)) return false;

            if (!string2uint(BaseTime_ns, out baseTimeNs)) return false;
            if (baseTimeNs > 999999999)
            {
                ExecLogsWriter("Input Overflow. Please input a number between 0 and 999999999.");
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
                return false;
            }

            if (!string2uint(CycleTimeEtn, out cycleTimeEtn)) return false;

            // Summed in a ulong so the total of 31-bit durations cannot wrap. Three rows of
            // 0x7FFFFFFF give 6442450941, which exceeds 4294967295 and is rejected.
            ulong sumDuration = 0;
            for (int i = 0; i < SelectedGclLength; i++)
            {
                if (EntryGclList[i].Duration != null && EntryGclList[i].Duration != "")
                {
                    try
                    {
                        uint duration = Convert.ToUInt32(EntryGclList[i].Duration, 10);
                        if (duration == 0)
                        {
                            ExecLogsWriter("Duration cannot be 0.");
                            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                            else ExecutingResult = BinaryExecLogs.ToString();
                            return false;
                        }
                        // Durations are decimal and must lie between 64 and 2147483647; 0 is
                        // caught just above with its own message.
                        if (duration < 64 || duration > 2147483647)
                        {
                            ExecLogsWriter("Duration out of range. Please input a number between 64 and 0x7FFFFFFF.");
                            if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                            else ExecutingResult = BinaryExecLogs.ToString();
                            return false;
                        }
                        sumDuration += duration;
                    }
                    catch (Exception e)
                    {
                        ExecLogsWriter(e.ToString());
                        if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                        else ExecutingResult = BinaryExecLogs.ToString();
                        return false;
                    }
                }
                else
                {
                    ExecLogsWriter("Please input Duration.");
                    if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                    else ExecutingResult = BinaryExecLogs.ToString();
                    return false;
                }

                // An empty Interval Octets value is an error here, even though gateSet alone would
                // send 0 for it.
                if (EntryGclList[i].IntervalOctets != null && EntryGclList[i].IntervalOctets != "")
                {
                    try
                    {
                        // Parsed only to prove the text is a decimal 32-bit unsigned number; the
                        // value is discarded and parsed again in gateSet.
                        Convert.ToUInt32(EntryGclList[i].IntervalOctets, 10);
                    }
                    catch (Exception e)
                    {
                        ExecLogsWriter(e.ToString());
                        if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                        else ExecutingResult = BinaryExecLogs.ToString();
                        return false;
                    }
                }
                else
                {
                    ExecLogsWriter("Please input Interval Octets.");
                    if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                    else ExecutingResult = BinaryExecLogs.ToString();
                    return false;
                }
            }
            if (sumDuration > uint.MaxValue)
            {
                ExecLogsWriter("Sum of Duration cannot exceed 0xFFFFFFFF.");
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();

                return false;
            }
            return true;
        }

        public int Ipv2int(string IpvString)
        {
            // "Bypass" maps to -1, the same value int2Ipv turns back into "Bypass", and other text
            // is parsed as a decimal int. Text that does not parse is logged and also returns -1,
            // so it is sent as Bypass.
            int IpvInt = -1;
            try
            {
                if (IpvString == "Bypass")
                {
                    IpvInt = -1;
                }
                else
                {
                    IpvInt = Convert.ToInt32(IpvString);
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter("Parsing IPV failed: " + e.ToString());
                ExecLogsNewLine();
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
            }
            return IpvInt;
        }

        public string int2Ipv(int Ipv)
        {
            // Inverse of Ipv2int: -1 gives "Bypass" and any other value gives its decimal text, so
            // 5 gives "5".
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
            catch (Exception e)
            {
                ExecLogsWriter("Parsing IPV failed: " + e.ToString());
                ExecLogsNewLine();
                if (NotBinaryMode) ExecutingResult = RuntimeExecLogs.ToString();
                else ExecutingResult = BinaryExecLogs.ToString();
            }
            return IpvString;
        }

        public bool string2uint(string StrName, out uint result)
        {
            // Reads the text as hexadecimal with or without a 0x or 0X prefix: "0x1A" and "1A"
            // both give 26, and "10" gives 16, not 10. The uint.Parse call only sorts the errors,
            // so a value above 0xFFFFFFFF reports "Input Overflow", while bad digits, empty text
            // or null report "Invalid Format". result stays 0 on failure.
            result = 0;
            try
            {
                if (StrName.StartsWith("0x") || StrName.StartsWith("0X"))
                    uint.Parse(StrName.Substring(2), System.Globalization.NumberStyles.HexNumber);
                else
                    uint.Parse(StrName, System.Globalization.NumberStyles.HexNumber);
                // Convert.ToUInt32 with base 16 accepts the optional prefix itself, so it is given
                // the original string.
                result = Convert.ToUInt32(StrName, 16);
                return true;
            }
            catch (OverflowException)
            {
                ExecLogsWriter("Input Overflow");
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
                ExecLogsWriter("Invalid Format");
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
