/*
 * Holds the FRER stream identification rows and counters rows, with the index range each page
 * works on, and checks the chosen stream rows before reporting success. The constructor creates 96
 * blank counters rows and an empty stream list, then loads the "GlobalFrer" section, which appends
 * stream rows. If loading fails, the stream list is rebuilt as 96 disabled rows indexed 0 to 95,
 * and both ranges become 1 to 15. SaveConfig writes only the range bounds and the stream rows, so
 * the counters rows start blank on every construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the FRER pages (GlobalFRER, GlobalFrerGlobal, GlobalFrerStream,
    /// GlobalFrerCounters): the stream identification table (96 rows, index 0 to 95) with the range
    /// to work on, and the counters rows. The stream rows and the ranges are kept under
    /// "GlobalFrer"; the counters are not saved. The SDK declares no FRER entry points, so nothing
    /// is written to a switch from here.
    /// </summary>
    public class GlobalFrerVM : ViewModelBase
    {
        /// <summary>
        /// Row count of both tables; the highest usable index is ENTRY_NUM - 1 = 95, which bounds
        /// the range check in streamIdentifySet.
        /// </summary>
        private const uint ENTRY_NUM = 96;

        public GlobalFrer globalFrer { get; set; }

        public GlobalFrerVM() : base()
        {
            globalFrer = new GlobalFrer();
            // Left empty here because the loader appends rows to it rather than filling slots by
            // index.
            globalFrer.EntryStreamList = new ObservableCollection<EntryFrerStreamVM>();
            globalFrer.EntryStreamList.CollectionChanged += EntryListChanged;
            globalFrer.EntryCountersList = new ObservableCollection<EntryFrerCountersVM>();
            for (uint i = 0; i < ENTRY_NUM; i++)
                globalFrer.EntryCountersList.Add(new EntryFrerCountersVM(i, "", "", "", "", ""));
            globalFrer.EntryCountersList.CollectionChanged += EntryListChanged;

            if (loadJsonConfig(globalFrer) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // Cleared first so that rows the loader appended before it failed are not kept
                // alongside the 96 default rows.
                globalFrer.EntryStreamList.Clear();
                for (uint i = 0; i < ENTRY_NUM; i++)
                    globalFrer.EntryStreamList.Add(new EntryFrerStreamVM(i, false, "00:00:00:00:00:00", "0", "0", "Disabled"));
                globalFrer.StreamStartIndex = 1;
                globalFrer.StreamEndIndex = 15;
                globalFrer.CountersStartIndex = 1;
                globalFrer.CountersEndIndex = 15;
            }
        }

        #region Properties
        public ObservableCollection<EntryFrerStreamVM> EntryStreamList
        {
            get { return globalFrer.EntryStreamList; }
            set { globalFrer.EntryStreamList = value; RaisePropertyChanged("EntryStreamList"); }
        }

        public uint StreamStartIndex
        {
            get { return globalFrer.StreamStartIndex; }
            set { globalFrer.StreamStartIndex = value; RaisePropertyChanged("StreamStartIndex"); }
        }

        public uint StreamEndIndex
        {
            get { return globalFrer.StreamEndIndex; }
            set { globalFrer.StreamEndIndex = value; RaisePropertyChanged("StreamEndIndex"); }
        }

        public ObservableCollection<EntryFrerCountersVM> EntryCountersList
        {
            get { return globalFrer.EntryCountersList; }
            set { globalFrer.EntryCountersList = value; RaisePropertyChanged("EntryCountersList"); }
        }

        public uint CountersStartIndex
        {
            get { return globalFrer.CountersStartIndex; }
            set { globalFrer.CountersStartIndex = value; RaisePropertyChanged("CountersStartIndex"); }
        }

        public uint CountersEndIndex
        {
            get { return globalFrer.CountersEndIndex; }
            set { globalFrer.CountersEndIndex = value; RaisePropertyChanged("CountersEndIndex"); }
        }

        public string ExecutingResult
        {
            get { return globalFrer.ExecutingResult; }
            set { globalFrer.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        public ICommand StreamIdentifySet { get { return new RelayCommand(streamIdentifySet, CanExecute); } }

        /// <summary>
        /// Checks the range (1 to 95, start not after end) and then the rows in it: a valid row
        /// needs a MAC of six hex pairs, a VID of 0-4095 and a numeric stream handle. The first
        /// fault is reported and nothing is applied.
        /// </summary>
        private void streamIdentifySet()
        {
            // A fresh writer on each run, so ExecutingResult shows only this run's messages.
            RuntimeExecLogs = new System.IO.StringWriter();
            // Index 0 can never be in range. For example, 1..15 passes, 0..15 fails on the start,
            // 5..96 fails on the end, and 10..3 fails on the order; the values are uint, so they
            // cannot be negative.
            if (StreamStartIndex < 1 || StreamEndIndex > ENTRY_NUM - 1 || StreamStartIndex > StreamEndIndex)
            {
                ExecLogsWriter("Invalid Stream Identification Table Range.");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            for (uint i = StreamStartIndex; i <= StreamEndIndex; i++)
            {
                // Rows are found by EntryIndex rather than by list position, so a list in any
                // order still works; a missing index or a row that is not Valid is skipped without
                // any check.
                EntryFrerStreamVM entry = EntryStreamList.FirstOrDefault(x => x.EntryIndex == i);
                if (entry == null || !entry.Valid)
                    continue;
                uint value;
                if (!isMac(entry.DestMac))
                {
                    ExecLogsWriter("Entry " + i + ": Invalid MAC address " + entry.DestMac);
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
                // TryParse rejects empty, signed or non-numeric text before the upper bound is
                // compared.
                if (!uint.TryParse(entry.VID, out value) || value > DataType.TOOL_MAX_VLAN_ID)
                {
                    ExecLogsWriter("Entry " + i + ": Invalid VID " + entry.VID);
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
                // Any value that fits in a uint is accepted as a handle; no upper bound is
                // checked.
                if (!uint.TryParse(entry.StreamHandle, out value))
                {
                    ExecLogsWriter("Entry " + i + ": Invalid stream handle " + entry.StreamHandle);
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // Reached only when every valid row in range has passed.
            ExecLogsWriter("Stream Identification Set: OK");
            ExecutingResult = RuntimeExecLogs.ToString();
        }
        #endregion

        #region JSON
        private ToolError loadJsonConfig(GlobalFrer globalFrer)
        {
            return loadGlobalConfig("GlobalFrer", obj =>
            {
                // A missing bound falls back to the same 1..15 range that the failure path uses.
                globalFrer.StreamStartIndex = obj["StreamStartIndex"] != null ? (uint)obj["StreamStartIndex"] : 1;
                globalFrer.StreamEndIndex = obj["StreamEndIndex"] != null ? (uint)obj["StreamEndIndex"] : 15;
                globalFrer.CountersStartIndex = obj["CountersStartIndex"] != null ? (uint)obj["CountersStartIndex"] : 1;
                globalFrer.CountersEndIndex = obj["CountersEndIndex"] != null ? (uint)obj["CountersEndIndex"] : 15;
                foreach (JToken item in obj["EntryStreamList"].Children())
                {
                    // Rows are appended in stored order, and each missing text field gets the same
                    // default as a fresh row.
                    globalFrer.EntryStreamList.Add(new EntryFrerStreamVM(
                        (uint)item["EntryIndex"],
                        item["Valid"] != null && (bool)item["Valid"],
                        (string)item["DestMac"] ?? "00:00:00:00:00:00",
                        (string)item["VID"] ?? "0",
                        (string)item["StreamHandle"] ?? "0",
                        (string)item["SequenceRecovery"] ?? "Disabled"));
                }
            });
        }

        public ToolError SaveConfig()
        {
            return saveGlobalConfig("GlobalFrer", obj =>
            {
                obj["StreamStartIndex"] = StreamStartIndex;
                obj["StreamEndIndex"] = StreamEndIndex;
                obj["CountersStartIndex"] = CountersStartIndex;
                obj["CountersEndIndex"] = CountersEndIndex;
                // Only these six row properties are written, so they are the only ones the loader
                // can restore.
                obj["EntryStreamList"] = saveRows(EntryStreamList, "EntryIndex", "Valid", "DestMac", "VID", "StreamHandle", "SequenceRecovery");
            });
        }
        #endregion
    }
}
