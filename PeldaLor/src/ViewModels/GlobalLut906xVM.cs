using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the L2 lookup table page of the 906x units (GlobalLut906x and GlobalLut views):
    /// the table kept on the tool, the dump range and whether the multicast hash keys on FID or on
    /// VLAN ID. The hash choice is handed to the image generation through
    /// ToolConfig.LutHashWithFid9072 of the selected unit. Settings are kept under "GlobalLut906x".
    /// The SDK declares no L2 table entry points, so the table is edited and checked here only.
    /// </summary>
    public class GlobalLut906xVM : ViewModelBase
    {
        /// <summary>The section the settings are kept under, the highest port, and the mask of all ports.</summary>
        private readonly string component;
        private readonly uint portMax;
        private readonly uint portMaskMax;

        public GlobalLut globalLut { get; set; }

        public GlobalLut906xVM() : this("GlobalLut906x", 14)
        {
        }

        /// <summary>The same page for other units: the 904x twin GlobalLutVM (P0..P6, under "GlobalLut").</summary>
        protected GlobalLut906xVM(string component, uint portMax) : base()
        {
            this.component = component;
            this.portMax = portMax;
            portMaskMax = (1u << (int)(portMax + 1)) - 1;
            globalLut = new GlobalLut();
            globalLut.EntryLutList = new ObservableCollection<EntryLutVM>();
            globalLut.EntryLutList.CollectionChanged += EntryListChanged;
            if (loadJsonConfig(globalLut) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                globalLut.EntryLutList.Clear();
                globalLut.InputStartIndex = 0;
                globalLut.InputEndIndex = 15;
                MulticastHash = false;
            }
        }

        #region Properties
        public ObservableCollection<EntryLutVM> EntryLutList
        {
            get { return globalLut.EntryLutList; }
            set { globalLut.EntryLutList = value; RaisePropertyChanged("EntryLutList"); }
        }

        public EntryLutVM SelectedEntry
        {
            get { return globalLut.SelectedEntry; }
            set { globalLut.SelectedEntry = value; RaisePropertyChanged("SelectedEntry"); }
        }

        public int InputStartIndex
        {
            get { return globalLut.InputStartIndex; }
            set { globalLut.InputStartIndex = value; RaisePropertyChanged("InputStartIndex"); }
        }

        public int InputEndIndex
        {
            get { return globalLut.InputEndIndex; }
            set { globalLut.InputEndIndex = value; RaisePropertyChanged("InputEndIndex"); }
        }

        /// <summary>True: the multicast hash uses the FID; false: the VLAN ID.</summary>
        public bool MulticastHash
        {
            get { return globalLut.MulticastHash; }
            set
            {
                globalLut.MulticastHash = value;
                handHashToImage(value);
                MultiHashStatusLabel = value ? "FID" : "VLAN ID";
                RaisePropertyChanged("MulticastHash");
            }
        }

        /// <summary>Hands the hash choice to the image generation of the selected unit.</summary>
        protected virtual void handHashToImage(bool value)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0: ToolConfig.LutHashWithFid9072 = value; break;
                case 1: ToolConfig.LutHashWithFid9072_S1 = value; break;
                case 2: ToolConfig.LutHashWithFid9072_S2 = value; break;
                case 3: ToolConfig.LutHashWithFid9072_S3 = value; break;
            }
        }

        public string MultiHashStatusLabel
        {
            get { return globalLut.MultiHashStatusLabel; }
            set { globalLut.MultiHashStatusLabel = value; RaisePropertyChanged("MultiHashStatusLabel"); }
        }

        public string ExecutingResult
        {
            get { return globalLut.ExecutingResult; }
            set { globalLut.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        public ICommand AddOnTool { get { return new RelayCommand(addOnTool, CanExecute); } }
        public ICommand DeleteOnTool { get { return new RelayCommand(deleteOnTool, CanExecute); } }
        public ICommand CleanOnTool { get { return new RelayCommand(cleanOnTool, CanExecute); } }
        public ICommand AddRuntime { get { return new RelayCommand(addRuntime, CanExecute); } }

        public void addOnTool()
        {
            EntryLutList.Add(new EntryLutVM("Unicast", "00:00:00:00:00:00", "1", "0", "0"));
        }

        public void deleteOnTool()
        {
            removeSelected(EntryLutList, SelectedEntry, text => ExecutingResult = text);
        }

        public void cleanOnTool()
        {
            EntryLutList.Clear();
        }

        /// <summary>
        /// Checks every row before the table is applied: a MAC of six hex pairs whose group bit
        /// matches the type, VID 0-4095, FID 0-15, a port 0-14 (0-6 on the 904x) for unicast or a
        /// port mask for multicast, and no MAC/VID pair twice. The first wrong row is reported and
        /// nothing is applied.
        /// </summary>
        public virtual void addRuntime()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            for (int i = 0; i < EntryLutList.Count; i++)
            {
                string error = checkEntry(i);
                if (error != null)
                {
                    ExecLogsWriter("Entry " + i + ": " + error);
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }
            ExecLogsWriter("Apply L2 table: OK");
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        private string checkEntry(int index)
        {
            EntryLutVM entry = EntryLutList[index];
            if (!isMac(entry.MacAddress))
                return "Invalid MAC address " + entry.MacAddress;
            bool isGroup = (Convert.ToByte(entry.MacAddress.Substring(0, 2), 16) & 0x01) == 1;
            if (entry.LutType == "Unicast" && isGroup)
                return "Unicast entry with a multicast MAC address";
            if (entry.LutType == "Multicast" && !isGroup)
                return "Multicast entry with a unicast MAC address";
            uint vid, fid, port;
            if (!uint.TryParse(entry.VID, out vid) || vid > DataType.TOOL_MAX_VLAN_ID)
                return "Invalid VID " + entry.VID;
            if (!uint.TryParse(entry.FId, out fid) || fid > 15)
                return "Invalid FID " + entry.FId;
            if (entry.LutType == "Multicast")
            {
                if (!parseHex(entry.Port, out port) || port > portMaskMax)
                    return "Invalid port mask " + entry.Port;
            }
            else if (!uint.TryParse(entry.Port, out port) || port > portMax)
                return "Invalid port " + entry.Port;
            for (int j = 0; j < index; j++)
            {
                if (string.Equals(EntryLutList[j].MacAddress.Replace('-', ':'), entry.MacAddress.Replace('-', ':'), StringComparison.OrdinalIgnoreCase)
                    && EntryLutList[j].VID == entry.VID)
                    return "Duplicate entry " + entry.MacAddress + " VID " + entry.VID;
            }
            return null;
        }
        #endregion

        #region JSON
        private ToolError loadJsonConfig(GlobalLut globalLut)
        {
            return loadGlobalConfig(component, obj =>
            {
                globalLut.InputStartIndex = obj["InputStartIndex"] != null ? (int)obj["InputStartIndex"] : 0;
                globalLut.InputEndIndex = obj["InputEndIndex"] != null ? (int)obj["InputEndIndex"] : 15;
                MulticastHash = obj["MulticastHash"] != null && (bool)obj["MulticastHash"];
                if (obj["EntryLutList"] != null)
                {
                    foreach (JToken item in obj["EntryLutList"].Children())
                    {
                        globalLut.EntryLutList.Add(new EntryLutVM(
                            (string)item["LutType"] ?? "Unicast",
                            (string)item["MacAddress"] ?? "00:00:00:00:00:00",
                            (string)item["VID"] ?? "1",
                            (string)item["FId"] ?? "0",
                            (string)item["Port"] ?? "0"));
                    }
                }
            });
        }

        public ToolError SaveConfig()
        {
            return saveGlobalConfig(component, obj =>
            {
                obj["InputStartIndex"] = InputStartIndex;
                obj["InputEndIndex"] = InputEndIndex;
                obj["MulticastHash"] = MulticastHash;
                obj["EntryLutList"] = saveRows(EntryLutList, "LutType", "MacAddress", "VID", "FId", "Port");
            });
        }
        #endregion
    }
}
