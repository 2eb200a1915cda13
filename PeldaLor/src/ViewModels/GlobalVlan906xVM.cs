/*
 * Keeps the tag EtherTypes, the start and end index and the VLAN rows in a GlobalVlan model, with
 * pass-through properties that raise change notices. The protected constructor takes the section
 * name and the port mask bound, so a derived page can reuse all of this logic. Construction loads
 * the saved section and falls back to fixed defaults with an empty table if the load fails.
 * addEntry picks the lowest free VID, and applyEntry runs checkEntry on each row in order,
 * stopping at the first error. On success it only writes an OK message. SaveConfig writes back the
 * same keys that the loader reads.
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
    /// View model of the VLAN page of the 906x units (GlobalVlan view): the tag EtherTypes, the
    /// table range and the VLAN table kept on the tool. Settings are kept under "GlobalVlan906x".
    /// The SDK declares no VLAN entry points, so the table is edited and checked here only.
    /// </summary>
    public class GlobalVlan906xVM : ViewModelBase
    {
        /// <summary>The section the settings are kept under, and the mask of all ports.</summary>
        private readonly string component;
        /// <summary>
        /// The largest member or untagged mask accepted. 0x7FFF is bits 0-14, so 0x8000 (bit 15) is
        /// rejected.
        /// </summary>
        private readonly uint portMaskMax;

        public GlobalVlan globalVlan { get; set; }

        /// <summary>The 15-port chips (P0..P14).</summary>
        public GlobalVlan906xVM() : this("GlobalVlan906x", 0x7FFF)
        {
        }

        /// <summary>The same page for other units: the 904x twin GlobalVlanVM (P0..P6, under "GlobalVlan").</summary>
        protected GlobalVlan906xVM(string component, uint portMaskMax) : base()
        {
            // Set before loadJsonConfig runs, because the loader picks its section from this
            // field.
            this.component = component;
            this.portMaskMax = portMaskMax;
            globalVlan = new GlobalVlan();
            globalVlan.EntryVlanList = new ObservableCollection<EntryVlanVM>();
            // Hooked before loading, so rows added by the load also reach EntryListChanged.
            globalVlan.EntryVlanList.CollectionChanged += EntryListChanged;
            if (loadJsonConfig(globalVlan) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // These values match the loader's defaults for missing keys: 0x8100 is the 802.1Q
                // C-tag EtherType and 0x88A8 the 802.1ad S-tag one.
                globalVlan.TPID = "0x8100";
                globalVlan.SPID = "0x88A8";
                globalVlan.InputStartIndex = 1;
                globalVlan.InputEndIndex = 15;
                // Drops any rows the callback added before the load reported failure.
                globalVlan.EntryVlanList.Clear();
            }
        }

        #region Properties
        public string TPID
        {
            get { return globalVlan.TPID; }
            set { globalVlan.TPID = value; RaisePropertyChanged("TPID"); }
        }

        public string SPID
        {
            get { return globalVlan.SPID; }
            set { globalVlan.SPID = value; RaisePropertyChanged("SPID"); }
        }

        public uint InputStartIndex
        {
            get { return globalVlan.InputStartIndex; }
            set { globalVlan.InputStartIndex = value; RaisePropertyChanged("InputStartIndex"); }
        }

        public uint InputEndIndex
        {
            get { return globalVlan.InputEndIndex; }
            set { globalVlan.InputEndIndex = value; RaisePropertyChanged("InputEndIndex"); }
        }

        public ObservableCollection<EntryVlanVM> EntryVlanList
        {
            get { return globalVlan.EntryVlanList; }
            set { globalVlan.EntryVlanList = value; RaisePropertyChanged("EntryVlanList"); }
        }

        public EntryVlanVM SelectedEntry
        {
            get { return globalVlan.SelectedEntry; }
            set { globalVlan.SelectedEntry = value; RaisePropertyChanged("SelectedEntry"); }
        }

        public string ExecutingResult
        {
            get { return globalVlan.ExecutingResult; }
            set { globalVlan.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        public ICommand AddEntry { get { return new RelayCommand(addEntry, CanExecute); } }
        public ICommand DeleteEntry { get { return new RelayCommand(deleteEntry, CanExecute); } }
        public ICommand CleanTable { get { return new RelayCommand(cleanTable, CanExecute); } }
        public ICommand ApplyEntry { get { return new RelayCommand(applyEntry, CanExecute); } }

        /// <summary>Adds a row with the lowest VID not in the table yet, no member ports and no shared learning.</summary>
        public virtual void addEntry()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            // The search compares text, so a row whose VID reads "01" does not count as VID 1. For
            // example, with 1, 2 and 4 in the table, 3 is added.
            for (uint vid = 1; vid <= DataType.TOOL_MAX_VLAN_ID; vid++)
            {
                if (!EntryVlanList.Any(x => x.VID == vid.ToString()))
                {
                    // The arguments are VID, member mask, untagged mask, shared flag and FID.
                    EntryVlanList.Add(new EntryVlanVM(vid.ToString(), "0x0", "0x0", "No", "0"));
                    return;
                }
            }
            // Reached only when every VID from 1 to TOOL_MAX_VLAN_ID is already in the table.
            ExecLogsWriter("VLAN table is full");
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        public void deleteEntry()
        {
            removeSelected(EntryVlanList, SelectedEntry, text => ExecutingResult = text);
        }

        public void cleanTable()
        {
            EntryVlanList.Clear();
        }

        /// <summary>
        /// Checks every row before anything is applied: VID 1-4095 and not repeated, port masks
        /// within P0..P14, and a filter ID of 0-15 on a shared VLAN. The first wrong row is
        /// reported and nothing is applied.
        /// </summary>
        public virtual void applyEntry()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            // Rows are checked in table order, so the reported index is the first row that fails.
            for (int i = 0; i < EntryVlanList.Count; i++)
            {
                // checkEntry returns null for a good row and otherwise the reason text.
                string error = checkEntry(EntryVlanList[i], i);
                if (error != null)
                {
                    ExecLogsWriter("Entry " + i + ": " + error);
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            // Reached only when every row passes. Nothing else is done here, so an empty table
            // also reports OK.
            ExecLogsWriter("Apply VLAN table: OK");
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        private string checkEntry(EntryVlanVM entry, int index)
        {
            uint vid;
            // Text that does not parse, such as "abc", and 0 are both rejected here.
            if (!uint.TryParse(entry.VID, out vid) || vid < 1 || vid > DataType.TOOL_MAX_VLAN_ID)
                return "Invalid VID " + entry.VID;
            // Only earlier rows are compared, so a repeat is reported at its later row. If rows 0
            // and 3 both hold "10", the message is "Entry 3: Duplicate VID 10".
            for (int j = 0; j < index; j++)
            {
                if (EntryVlanList[j].VID == entry.VID)
                    return "Duplicate VID " + entry.VID;
            }
            uint mask;
            // The same variable is reused for both masks, since each check only needs the parsed
            // value for its own bound test.
            if (!parseHex(entry.MemberPort, out mask) || mask > portMaskMax)
                return "Invalid member ports " + entry.MemberPort;
            if (!parseHex(entry.UntagPort, out mask) || mask > portMaskMax)
                return "Invalid untagged ports " + entry.UntagPort;
            uint fid;
            // The FID is checked only when SharedVlan is exactly "Yes"; on any other row it is not
            // read.
            if (entry.SharedVlan == "Yes" && (!uint.TryParse(entry.FId, out fid) || fid > 15))
                return "Invalid FID " + entry.FId;
            return null;
        }
        #endregion

        #region JSON
        private ToolError loadJsonConfig(GlobalVlan globalVlan)
        {
            return loadGlobalConfig(component, obj =>
            {
                globalVlan.TPID = (string)obj["TPID"] ?? "0x8100";
                globalVlan.SPID = (string)obj["SPID"] ?? "0x88A8";
                // A present value is cast to uint, and a missing one falls back to the same 1 and
                // 15 the constructor uses on failure.
                globalVlan.InputStartIndex = obj["InputStartIndex"] != null ? (uint)obj["InputStartIndex"] : 1;
                globalVlan.InputEndIndex = obj["InputEndIndex"] != null ? (uint)obj["InputEndIndex"] : 15;
                if (obj["EntryVlanList"] != null)
                {
                    foreach (JToken item in obj["EntryVlanList"].Children())
                    {
                        // Each array element becomes one row, and a missing field takes the
                        // default that addEntry gives a new row.
                        globalVlan.EntryVlanList.Add(new EntryVlanVM(
                            (string)item["VID"] ?? "1",
                            (string)item["MemberPort"] ?? "0x0",
                            (string)item["UntagPort"] ?? "0x0",
                            (string)item["SharedVlan"] ?? "No",
                            (string)item["FId"] ?? "0"));
                    }
                }
            });
        }

        public ToolError SaveConfig()
        {
            // The same section name as loading, so the derived page saves under its own key.
            return saveGlobalConfig(component, obj =>
            {
                obj["TPID"] = TPID;
                obj["SPID"] = SPID;
                obj["InputStartIndex"] = InputStartIndex;
                obj["InputEndIndex"] = InputEndIndex;
                // Key order matches the EntryVlanVM constructor arguments used when loading.
                obj["EntryVlanList"] = saveRows(EntryVlanList, "VID", "MemberPort", "UntagPort", "SharedVlan", "FId");
            });
        }
        #endregion
    }
}
