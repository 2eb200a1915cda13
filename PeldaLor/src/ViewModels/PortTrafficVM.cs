using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of one 906x port's scheduled traffic (Qbv) page: gate states, per-queue max SDU,
    /// base time, cycle time extension and the gate control list whose intervals add up to the
    /// cycle time, kept in the "PortTraffic" section of the port's configuration. The gate enable
    /// goes to the switch through norvolio906x_st_GateEnabled_set; the tree declares no entry
    /// point for the other settings, so they are held for the export only.
    /// </summary>
    public class PortTrafficVM : ViewModelBase
    {
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_st_GateEnabled_set(uint port_id, uint gate_enabled);

        private RelayCommandParam _inputGateEnable;

        public PortTraffic portTraffic { get; set; }

        public PortTrafficVM(PortIndex portNum, SwitchIndex switchNum)
        {
            portTraffic = new PortTraffic();
            portTraffic.PortNum = portNum;
            portTraffic.SwitchNum = switchNum;

            // A failed load starts from a fresh model, so no half-loaded field stays.
            if (loadJsonConfig((int)portNum, portTraffic) != ToolError.TOOL_ERR_OK)
            {
                portTraffic = new PortTraffic();
                portTraffic.PortNum = portNum;
                portTraffic.SwitchNum = switchNum;
                loadBuiltInConfig(portTraffic);
            }
            // The page shows its gate settings from the per-unit flag, so the flag follows the
            // loaded state.
            IsGateEnabled = portTraffic.IsGateEnabled;
            CalculateCycleTime();
        }

        #region Commands

        public ICommand AddEntry
        {
            get { return new RelayCommand(addEntry, CanExecute); }
        }

        public ICommand DeleteEntry
        {
            get { return new RelayCommand(deleteEntry, CanExecute); }
        }

        public ICommand CleanTable
        {
            get { return new RelayCommand(cleanTable, CanExecute); }
        }

        public ICommand ImportTable
        {
            get { return new RelayCommand(importTable, CanExecute); }
        }

        public ICommand ExportTable
        {
            get { return new RelayCommand(exportTable, CanExecute); }
        }

        public ICommand GateEnabledSet
        {
            get { return new RelayCommand(gateEnabledSet, CanExecute); }
        }

        /// <summary>
        /// The Gate Enable menu: "Enabled" turns the gate on, "Disabled" off (see IsGateEnabled).
        /// </summary>
        public ICommand InputGateEnable
        {
            get { return _inputGateEnable ?? (_inputGateEnable = new RelayCommandParam(p => IsGateEnabled = p.ToString() == "Enabled")); }
        }

        #endregion

        #region Properties

        public string AdminGateState
        {
            get { return portTraffic.AdminGateState; }
            set { portTraffic.AdminGateState = value; RaisePropertyChanged("AdminGateState"); }
        }

        public string OperGateState
        {
            get { return portTraffic.OperGateState; }
            set { portTraffic.OperGateState = value; RaisePropertyChanged("OperGateState"); }
        }

        public string GateEnableState
        {
            get { return portTraffic.GateEnableState; }
            set { portTraffic.GateEnableState = value; RaisePropertyChanged("GateEnableState"); }
        }

        /// <summary>
        /// Also kept in ToolConfig's per-unit gate flags, which the page reads to show or hide
        /// the gate settings.
        /// </summary>
        public bool IsGateEnabled
        {
            get { return portTraffic.IsGateEnabled; }
            set
            {
                portTraffic.IsGateEnabled = value;
                GateEnableState = value ? "Enabled" : "Disabled";
                switch (portTraffic.SwitchNum)
                {
                    case SwitchIndex.S0: ToolConfig.IsGateEnabled[(int)portTraffic.PortNum] = value; break;
                    case SwitchIndex.S1: ToolConfig.IsGateEnabled_S1[(int)portTraffic.PortNum] = value; break;
                    case SwitchIndex.S2: ToolConfig.IsGateEnabled_S2[(int)portTraffic.PortNum] = value; break;
                    case SwitchIndex.S3: ToolConfig.IsGateEnabled_S3[(int)portTraffic.PortNum] = value; break;
                }
                RaisePropertyChanged("IsGateEnabled");
            }
        }

        /// <summary>
        /// One max SDU per queue 0..7, as text.
        /// </summary>
        public ObservableCollection<string> QueueMaxSDU
        {
            get { return portTraffic.QueueMaxSDU; }
            set { portTraffic.QueueMaxSDU = value; RaisePropertyChanged("QueueMaxSDU"); }
        }

        public string BaseTime_MsbSec
        {
            get { return portTraffic.BaseTime_MsbSec; }
            set { portTraffic.BaseTime_MsbSec = value; RaisePropertyChanged("BaseTime_MsbSec"); }
        }

        public string BaseTime_LsbSec
        {
            get { return portTraffic.BaseTime_LsbSec; }
            set { portTraffic.BaseTime_LsbSec = value; RaisePropertyChanged("BaseTime_LsbSec"); }
        }

        public string BaseTime_ns
        {
            get { return portTraffic.BaseTime_ns; }
            set { portTraffic.BaseTime_ns = value; RaisePropertyChanged("BaseTime_ns"); }
        }

        public string CycleTimeEtn
        {
            get { return portTraffic.CycleTimeEtn; }
            set { portTraffic.CycleTimeEtn = value; RaisePropertyChanged("CycleTimeEtn"); }
        }

        /// <summary>
        /// Sum of the list's time intervals in nanoseconds; see CalculateCycleTime.
        /// </summary>
        public string CycleTime
        {
            get { return portTraffic.CycleTime; }
            set { portTraffic.CycleTime = value; RaisePropertyChanged("CycleTime"); }
        }

        public uint ControlListLength
        {
            get { return portTraffic.ControlListLength; }
            set { portTraffic.ControlListLength = value; RaisePropertyChanged("ControlListLength"); }
        }

        public string SelectedPortType
        {
            get { return portTraffic.SelectedPortType; }
            set { portTraffic.SelectedPortType = value; RaisePropertyChanged("SelectedPortType"); }
        }

        public ObservableCollection<EntryPortTrafficVM> EntryTrafficList
        {
            get { return portTraffic.EntryTrafficList; }
            set { portTraffic.EntryTrafficList = value; RaisePropertyChanged("EntryTrafficList"); }
        }

        public EntryPortTrafficVM SelectedEntry
        {
            get { return portTraffic.SelectedEntry; }
            set { portTraffic.SelectedEntry = value; RaisePropertyChanged("SelectedEntry"); }
        }

        public string ExecutingResult
        {
            get { return portTraffic.ExecutingResult; }
            set { portTraffic.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        #endregion

        #region Functions

        /// <summary>
        /// The cycle time is the sum of the time intervals of the list's rows; the page calls this
        /// after each cell edit.
        /// </summary>
        public void CalculateCycleTime()
        {
            ulong sum = 0;
            foreach (EntryPortTrafficVM entry in EntryTrafficList)
                sum += entry.TimeInterval;
            CycleTime = sum.ToString();
        }

        public void addEntry()
        {
            EntryTrafficList.Add(new EntryPortTrafficVM((uint)EntryTrafficList.Count, "SetGateStates", "FF", 0));
            renumber();
        }

        /// <summary>
        /// Removes the selected row, or the last one when none is selected.
        /// </summary>
        public void deleteEntry()
        {
            if (EntryTrafficList.Count == 0)
                return;
            EntryPortTrafficVM entry = SelectedEntry ?? EntryTrafficList.Last();
            EntryTrafficList.Remove(entry);
            SelectedEntry = null;
            renumber();
        }

        public void cleanTable()
        {
            EntryTrafficList.Clear();
            renumber();
        }

        /// <summary>
        /// Rows keep their list position as Index; the list length and cycle time follow the rows.
        /// </summary>
        private void renumber()
        {
            for (int i = 0; i < EntryTrafficList.Count; i++)
                EntryTrafficList[i].Index = (uint)i;
            ControlListLength = (uint)EntryTrafficList.Count;
            CalculateCycleTime();
        }

        /// <summary>
        /// The Import button: the .csv the user picks goes through LoadTable.
        /// </summary>
        public void importTable()
        {
            string path;
            using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
            {
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK) path = ofd.FileName;
                else return;
            }
            ExecutingResult = LoadTable(path);
        }

        /// <summary>
        /// Reads a .csv written by exportTable (Index,Operation,GateState,TimeInterval per row) into
        /// the list, replacing it. Reading stops at the first row that does not convert; a file that
        /// cannot be read leaves the list as it was.
        /// </summary>
        public string LoadTable(string path)
        {
            if (!path.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                return "Please choose .csv file";

            string[] lines;
            try
            {
                lines = File.ReadAllLines(path, Encoding.Default);
            }
            catch (Exception)
            {
                return "Open .csv failed";
            }
            EntryTrafficList.Clear();
            string result = "Import completed";
            foreach (string line in lines)
            {
                string[] arr = line.Split(',');
                uint interval;
                if (arr.Length < 4 || !uint.TryParse(arr[3], out interval))
                {
                    result = "Invalid row: " + line;
                    break;
                }
                EntryTrafficList.Add(new EntryPortTrafficVM((uint)EntryTrafficList.Count, arr[1], arr[2], interval));
            }
            renumber();
            return result;
        }

        /// <summary>
        /// Writes the list to Port{n}_GateControlList.csv in the working directory, one row per
        /// entry in the form LoadTable reads.
        /// </summary>
        public void exportTable()
        {
            string path = "Port" + (int)portTraffic.PortNum + "_GateControlList.csv";
            try
            {
                File.WriteAllLines(path, EntryTrafficList.Select(e => e.Index + "," + e.Operation + "," + e.GateState + "," + e.TimeInterval), Encoding.Default);
                ExecutingResult = path + " has been generated successfully.";
            }
            catch (Exception e)
            {
                ExecutingResult = e.Message;
            }
        }

        /// <summary>
        /// Sends IsGateEnabled to the switch (in Bin Gen mode to the image being built).
        /// </summary>
        public void gateEnabledSet()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Set Port " + (int)portTraffic.PortNum + " Gate Enabled: ");

            if (NotBinaryMode && !ToolConfig.CheckConn())
            {
                ExecLogsWriter("Connection Failed");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }

            try
            {
                int ret = norvolio906x_st_GateEnabled_set((uint)portTraffic.PortNum, IsGateEnabled ? 1u : 0u);
                // The driver returns zero or a negative code; the sign is flipped to match SdkError.
                ret = ret * -1;
                if (ret == 0) ExecLogsWriter("OK");
                else ExecLogsWriter(Enum.GetName(typeof(SdkError), ret));
            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.ToString());
            }
            ExecLogsNewLine();
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        #endregion

        #region Config Handling

        private void loadBuiltInConfig(PortTraffic portTraffic)
        {
            portTraffic.AdminGateState = "FF";
            portTraffic.OperGateState = "";
            portTraffic.GateEnableState = "Disabled";
            portTraffic.IsGateEnabled = false;
            portTraffic.QueueMaxSDU = new ObservableCollection<string>(Enumerable.Repeat("1500", 8));
            portTraffic.QueueMaxSDU.CollectionChanged += EntryListChanged;
            portTraffic.BaseTime_MsbSec = "0";
            portTraffic.BaseTime_LsbSec = "0";
            portTraffic.BaseTime_ns = "0";
            portTraffic.CycleTimeEtn = "0";
            portTraffic.SelectedPortType = "";
            portTraffic.EntryTrafficList = new ObservableCollection<EntryPortTrafficVM>();
            portTraffic.EntryTrafficList.CollectionChanged += EntryListChanged;
            portTraffic.ControlListLength = 0;
        }

        /// <summary>
        /// Reads the "PortTraffic" section of this port; a missing section or key, or a value that
        /// does not convert, gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig(int port, PortTraffic portTraffic)
        {
            return loadPortConfig(port, "PortTraffic", jsonObj =>
            {
                portTraffic.AdminGateState = jsonObj["AdminGateState"].ToString();
                portTraffic.OperGateState = "";
                portTraffic.IsGateEnabled = (bool)jsonObj["IsGateEnabled"];
                portTraffic.GateEnableState = portTraffic.IsGateEnabled ? "Enabled" : "Disabled";
                portTraffic.QueueMaxSDU = jsonObj["QueueMaxSDU"].ToObject<ObservableCollection<string>>();
                portTraffic.QueueMaxSDU.CollectionChanged += EntryListChanged;
                portTraffic.BaseTime_MsbSec = jsonObj["BaseTime_MsbSec"].ToString();
                portTraffic.BaseTime_LsbSec = jsonObj["BaseTime_LsbSec"].ToString();
                portTraffic.BaseTime_ns = jsonObj["BaseTime_ns"].ToString();
                portTraffic.CycleTimeEtn = jsonObj["CycleTimeEtn"].ToString();
                portTraffic.SelectedPortType = jsonObj["SelectedPortType"].ToString();
                portTraffic.EntryTrafficList = new ObservableCollection<EntryPortTrafficVM>();
                portTraffic.EntryTrafficList.CollectionChanged += EntryListChanged;
                foreach (JToken row in jsonObj["EntryTrafficList"].ToObject<JArray>())
                {
                    portTraffic.EntryTrafficList.Add(new EntryPortTrafficVM((uint)portTraffic.EntryTrafficList.Count,
                        row["Operation"].ToString(), row["GateState"].ToString(), (uint)row["TimeInterval"]));
                }
                portTraffic.ControlListLength = (uint)portTraffic.EntryTrafficList.Count;
            });
        }

        /// <summary>
        /// Writes the settings back under the keys loadJsonConfig reads; the port's "PortTraffic"
        /// section must already exist.
        /// </summary>
        public ToolError SaveConfig()
        {
            return savePortConfig((int)portTraffic.PortNum, "PortTraffic", jsonObj =>
            {
                jsonObj["AdminGateState"] = AdminGateState;
                jsonObj["IsGateEnabled"] = IsGateEnabled;
                jsonObj["QueueMaxSDU"] = JArray.FromObject(QueueMaxSDU);
                jsonObj["BaseTime_MsbSec"] = BaseTime_MsbSec;
                jsonObj["BaseTime_LsbSec"] = BaseTime_LsbSec;
                jsonObj["BaseTime_ns"] = BaseTime_ns;
                jsonObj["CycleTimeEtn"] = CycleTimeEtn;
                jsonObj["SelectedPortType"] = SelectedPortType;
                jsonObj["EntryTrafficList"] = saveRows(EntryTrafficList, "Operation", "GateState", "TimeInterval");
            });
        }

        #endregion
    }
}
