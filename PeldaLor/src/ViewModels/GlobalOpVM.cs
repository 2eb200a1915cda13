/*
 * Holds the 904x OP page settings in one GlobalOp model: eight per-port boolean flag lists and a
 * remote-wake forwarding table. The constructor fills them from the "GlobalOp" config section
 * through loadJsonConfig. If that fails, it falls back to all-off flags and one empty forwarding
 * row per port. Flag lists are stored through setFlagList, which hooks EntryListChanged and writes
 * each list into the GlobalOp property of the same name by reflection. SaveConfig writes the same
 * keys back, so a saved section reads back with loadJsonConfig.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for the 904x OP page: per-port sleep and wake capabilities, the whole-chip
    /// sleep mask and the remote-wake forwarding table, kept in the "GlobalOp" config section.
    /// </summary>
    public class GlobalOpVM : ViewModelBase
    {
        /// <summary>The 904x switch has the seven ports P0 to P6.</summary>
        private const int portCount = 7;

        /// <summary>
        /// Each name is at once a config key and a GlobalOp property name. If a name has no
        /// matching property, GetProperty returns null and the reflective SetValue or GetValue call
        /// on it throws.
        /// </summary>
        private static readonly string[] flagLists = { "SendRwakeTo", "SendSleepTo", "WupCap", "WurSleepCap",
            "AcceptSleepCap", "SleepReqFwCap", "LwakeToRwakeSending", "WholeChipSleepMask" };

        public GlobalOp globalOp { get; set; }

        /// <summary>
        /// Loaded from the config; on failure every flag is off and the forwarding table has one
        /// empty row per port.
        /// </summary>
        public GlobalOpVM()
        {
            globalOp = new GlobalOp();
            // loadJsonConfig fills the model passed here. Flag lists go through setFlagList, which
            // writes into the globalOp field, the same object at this point.
            if (loadJsonConfig(globalOp) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // The model is replaced rather than patched because a failed load may already have
                // stored some lists. For example, if the first two lists load and the third has
                // six entries, the first two would stay without this reset.
                globalOp = new GlobalOp();
                foreach (string name in flagLists)
                    setFlagList(name, new ObservableCollection<bool>(new bool[portCount]));
                globalOp.OpRwakeFwList = new ObservableCollection<OpRwakeFwVM>();
                // Default rows are labelled "P0" to "P6", one per port.
                for (int i = 0; i < portCount; i++)
                    globalOp.OpRwakeFwList.Add(new OpRwakeFwVM("P" + i));
            }
            // Hooked after both paths because each one leaves a new table collection. Flag lists
            // get their handler in setFlagList instead.
            globalOp.OpRwakeFwList.CollectionChanged += EntryListChanged;
        }

        public OpRwakeFwVM SelectedEntry
        {
            get { return globalOp.SelectedEntry; }
            set { globalOp.SelectedEntry = value; RaisePropertyChanged("SelectedEntry"); }
        }

        public ObservableCollection<bool> SendRwakeTo
        {
            get { return globalOp.SendRwakeTo; }
            set { globalOp.SendRwakeTo = value; RaisePropertyChanged("SendRwakeTo"); }
        }

        public ObservableCollection<bool> SendSleepTo
        {
            get { return globalOp.SendSleepTo; }
            set { globalOp.SendSleepTo = value; RaisePropertyChanged("SendSleepTo"); }
        }

        public ObservableCollection<bool> WupCap
        {
            get { return globalOp.WupCap; }
            set { globalOp.WupCap = value; RaisePropertyChanged("WupCap"); }
        }

        public ObservableCollection<bool> WurSleepCap
        {
            get { return globalOp.WurSleepCap; }
            set { globalOp.WurSleepCap = value; RaisePropertyChanged("WurSleepCap"); }
        }

        public ObservableCollection<bool> AcceptSleepCap
        {
            get { return globalOp.AcceptSleepCap; }
            set { globalOp.AcceptSleepCap = value; RaisePropertyChanged("AcceptSleepCap"); }
        }

        public ObservableCollection<bool> SleepReqFwCap
        {
            get { return globalOp.SleepReqFwCap; }
            set { globalOp.SleepReqFwCap = value; RaisePropertyChanged("SleepReqFwCap"); }
        }

        public ObservableCollection<bool> LwakeToRwakeSending
        {
            get { return globalOp.LwakeToRwakeSending; }
            set { globalOp.LwakeToRwakeSending = value; RaisePropertyChanged("LwakeToRwakeSending"); }
        }

        public ObservableCollection<bool> WholeChipSleepMask
        {
            get { return globalOp.WholeChipSleepMask; }
            set { globalOp.WholeChipSleepMask = value; RaisePropertyChanged("WholeChipSleepMask"); }
        }

        public ObservableCollection<OpRwakeFwVM> OpRwakeFwList
        {
            get { return globalOp.OpRwakeFwList; }
            set { globalOp.OpRwakeFwList = value; RaisePropertyChanged("OpRwakeFwList"); }
        }

        public string ExecutingResult
        {
            get { return globalOp.ExecutingResult; }
            set { globalOp.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        /// <summary>
        /// Stores a per-port flag list into the model property of the same name, subscribed so that
        /// a flag edit refreshes the bindings.
        /// </summary>
        private void setFlagList(string name, ObservableCollection<bool> list)
        {
            list.CollectionChanged += EntryListChanged;
            // The property must accept an ObservableCollection<bool>, which the matching view
            // model properties above expose.
            typeof(GlobalOp).GetProperty(name).SetValue(globalOp, list);
        }

        /// <summary>
        /// Every key is required; a missing one or a flag list of another length than the port
        /// count gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig(GlobalOp globalOp)
        {
            ConfigHandler confHandler = new ConfigHandler();
            if (ToolConfig.ConfigObj == null)
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            JObject config = confHandler.GetGlobalConfig("GlobalOp");
            if (config == null)
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            try
            {
                foreach (string name in flagLists)
                {
                    // A missing key gives a null token, and calling ToObject on it throws; the
                    // catch below turns that into TOOL_ERR_CONFIG_LOAD. A list of seven booleans
                    // passes, and a list of six returns at once.
                    var list = config[name].ToObject<ObservableCollection<bool>>();
                    if (list.Count != portCount)
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    setFlagList(name, list);
                }
                var rows = new ObservableCollection<OpRwakeFwVM>();
                // The number of rows is taken as stored, not checked against the port count. Each
                // row needs a Port value and the seven keys P0 to P6.
                foreach (JToken row in config["OpRwakeFwList"].ToObject<JArray>())
                {
                    OpRwakeFwVM entry = new OpRwakeFwVM(row["Port"].ToString());
                    for (int i = 0; i < portCount; i++)
                        typeof(OpRwakeFwVM).GetProperty("P" + i).SetValue(entry, (bool)row["P" + i]);
                    rows.Add(entry);
                }
                // The table is assigned only after every row parsed, so a bad row never leaves a
                // partial table in the model.
                globalOp.OpRwakeFwList = rows;
            }
            catch (Exception)
            {
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            return ToolError.TOOL_ERR_OK;
        }

        /// <summary>
        /// Writes the flag lists and the forwarding table back into the "GlobalOp" section, with
        /// the keys loadJsonConfig reads.
        /// </summary>
        public ToolError SaveConfig()
        {
            return saveGlobalConfig("GlobalOp", config =>
            {
                foreach (string name in flagLists)
                    config[name] = JArray.FromObject(typeof(GlobalOp).GetProperty(name).GetValue(globalOp));
                JArray rows = new JArray();
                foreach (OpRwakeFwVM entry in OpRwakeFwList)
                {
                    // Each row is rebuilt as an object with Port plus P0 to P6, the exact shape
                    // loadJsonConfig expects.
                    JObject row = new JObject(new JProperty("Port", entry.Port));
                    for (int i = 0; i < portCount; i++)
                        row["P" + i] = (bool)typeof(OpRwakeFwVM).GetProperty("P" + i).GetValue(entry);
                    rows.Add(row);
                }
                config["OpRwakeFwList"] = rows;
            });
        }
    }
}
