/*
 * Keeps the 904x PTP page settings in one GlobalPtp model. Every bound property reads and writes
 * that model directly and raises PropertyChanged under its own name. The constructor first tries
 * loadJsonConfig on the "GlobalPtp" section. On any failure it starts over with a fresh model and
 * fixed defaults, then hooks EntryListChanged to the four per-port lists, whichever path filled
 * them. The slave-port and hardware-model inputs check their value before storing it and report
 * through ExecutingResult. Loading and SaveConfig walk the same portLists and valueKeys by
 * reflection, so a name added to either array is both read and written.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the 904x PTP pages (GlobalPtp with its Basic, Interval, TAI, Debug and
    /// Wizard pages): the PTP port roles, message intervals, TAI settings, debug values and the
    /// switch wizard's choices, kept under "GlobalPtp". The 904x SDK declares no PTP entry point,
    /// so the pages hold and check the settings for the export only.
    /// </summary>
    public class GlobalPtpVM : ViewModelBase
    {
        /// <summary>The 904x switch has the seven ports P0 to P6.</summary>
        private const int portCount = 7;

        /// <summary>The chips of the 904x family, the hardware models the wizard offers.</summary>
        private static readonly ToolConfig.Chip[] chips904x = { ToolConfig.Chip.NORVOLIO9043AA,
            ToolConfig.Chip.NORVOLIO9044AA, ToolConfig.Chip.NORVOLIO9044AB, ToolConfig.Chip.NORVOLIO9047AA };

        /// <summary>
        /// These are the GlobalPtp property names of the per-port bool lists, used by reflection in
        /// the constructor, the load and the save. Each name must be an
        /// ObservableCollection&lt;bool&gt; property of GlobalPtp, or GetProperty returns null and
        /// the call on that result throws.
        /// </summary>
        private static readonly string[] portLists = { "BasicJoinedPtpPorts", "BasicMasterPorts", "BasicAcCheckPorts", "WizJoinedPtpPorts" };

        /// <summary>
        /// Each command instance is built on the first read of its property and reused on every
        /// later read.
        /// </summary>
        private RelayCommandParam _inputTaiSelection;
        private RelayCommandParam _inputTaiOutputPluse;
        private RelayCommandParam _inputTaiInputClock;
        private RelayCommandParam _inputWizHwModel;

        /// <summary>
        /// This is the one model behind every property below; the constructor replaces it when the
        /// load fails.
        /// </summary>
        public GlobalPtp globalPtp { get; set; }

        public GlobalPtpVM()
        {
            globalPtp = new GlobalPtp();
            // loadJsonConfig writes into this instance as it goes, so a failure part way through
            // leaves some values already set.
            if (loadJsonConfig(globalPtp) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // A new model drops whatever the failed load had already set, for example port
                // lists read before a later key turned out to be missing.
                globalPtp = new GlobalPtp();
                foreach (string name in portLists)
                    typeof(GlobalPtp).GetProperty(name).SetValue(globalPtp, new ObservableCollection<bool>(new bool[portCount]));
                globalPtp.BasicTimeSync = false;
                globalPtp.BasicSlave = "None";
                globalPtp.BasicPtpMode = "gPTP";
                globalPtp.BasicAcCheck = "Disable";
                globalPtp.IntvlAnnounce = 0;
                globalPtp.IntvlSync = 0;
                globalPtp.IntvlPdelayRequest = 0;
                globalPtp.IntvlDelayRequest = 0;
                globalPtp.IsEnableToSend = false;
                globalPtp.TaiSelection = "0";
                globalPtp.TaiOutputPluse = 1;
                globalPtp.TaiOutputCtl = "Disable";
                globalPtp.TaiInputClock = 25;
                globalPtp.DebugNeighborPdelayThreshold = "0";
                globalPtp.DebugDeltaTimeForFirstSync = "0";
                globalPtp.DebugResidenceThreshold = "0";
                globalPtp.DebugKPKR1 = "0";
                globalPtp.DebugKPKR0 = "0";
                globalPtp.DebugNormalize = "0";
                globalPtp.WizSwitchFwAllMsgFromGm = false;
                globalPtp.WizSwitchAsGm = false;
                // The wizard chip is kept both as the enum and as its display text, and both are
                // set here to the same model.
                globalPtp.WizHwModel = ToolConfig.Chip.NORVOLIO9047AA;
                globalPtp.WizDisplayedHwModel = ToolConfig.Chip.NORVOLIO9047AA.ToString();
                globalPtp.WizComboPortUse = privevio_mode_ext_e.MODE_EXT_DISABLE;
                globalPtp.WizDisplayedComboPortUse = privevio_mode_ext_e.MODE_EXT_DISABLE.ToString();
            }
            // This runs after either path, so the handler attaches to the lists that ended up in
            // globalPtp. A list assigned later through a setter is not subscribed here.
            foreach (string name in portLists)
                ((ObservableCollection<bool>)typeof(GlobalPtp).GetProperty(name).GetValue(globalPtp)).CollectionChanged += EntryListChanged;
        }

        #region Properties
        public ObservableCollection<bool> BasicJoinedPtpPorts
        {
            get { return globalPtp.BasicJoinedPtpPorts; }
            // Setting replaces the model's list with the given instance and raises the change
            // under this property's name.
            set { globalPtp.BasicJoinedPtpPorts = value; RaisePropertyChanged("BasicJoinedPtpPorts"); }
        }

        public ObservableCollection<bool> BasicMasterPorts
        {
            get { return globalPtp.BasicMasterPorts; }
            set { globalPtp.BasicMasterPorts = value; RaisePropertyChanged("BasicMasterPorts"); }
        }

        public string BasicSlave
        {
            get { return globalPtp.BasicSlave; }
            set { globalPtp.BasicSlave = value; RaisePropertyChanged("BasicSlave"); }
        }

        public uint IntvlAnnounce
        {
            get { return globalPtp.IntvlAnnounce; }
            set { globalPtp.IntvlAnnounce = value; RaisePropertyChanged("IntvlAnnounce"); }
        }

        public uint IntvlSync
        {
            get { return globalPtp.IntvlSync; }
            set { globalPtp.IntvlSync = value; RaisePropertyChanged("IntvlSync"); }
        }

        public uint IntvlPdelayRequest
        {
            get { return globalPtp.IntvlPdelayRequest; }
            set { globalPtp.IntvlPdelayRequest = value; RaisePropertyChanged("IntvlPdelayRequest"); }
        }

        public bool IsEnableToSend
        {
            get { return globalPtp.IsEnableToSend; }
            set { globalPtp.IsEnableToSend = value; RaisePropertyChanged("IsEnableToSend"); }
        }

        public string TaiSelection
        {
            get { return globalPtp.TaiSelection; }
            set { globalPtp.TaiSelection = value; RaisePropertyChanged("TaiSelection"); }
        }

        /// <summary>
        /// The value is held as a double; InputTaiOutputPluse parses its menu value with the
        /// invariant culture.
        /// </summary>
        public double TaiOutputPluse
        {
            get { return globalPtp.TaiOutputPluse; }
            set { globalPtp.TaiOutputPluse = value; RaisePropertyChanged("TaiOutputPluse"); }
        }

        public string TaiOutputCtl
        {
            get { return globalPtp.TaiOutputCtl; }
            set { globalPtp.TaiOutputCtl = value; RaisePropertyChanged("TaiOutputCtl"); }
        }

        public uint TaiInputClock
        {
            get { return globalPtp.TaiInputClock; }
            set { globalPtp.TaiInputClock = value; RaisePropertyChanged("TaiInputClock"); }
        }

        public bool WizSwitchFwAllMsgFromGm
        {
            get { return globalPtp.WizSwitchFwAllMsgFromGm; }
            set { globalPtp.WizSwitchFwAllMsgFromGm = value; RaisePropertyChanged("WizSwitchFwAllMsgFromGm"); }
        }

        public bool WizSwitchAsGm
        {
            get { return globalPtp.WizSwitchAsGm; }
            set { globalPtp.WizSwitchAsGm = value; RaisePropertyChanged("WizSwitchAsGm"); }
        }

        public ToolConfig.Chip WizHwModel
        {
            get { return globalPtp.WizHwModel; }
            set { globalPtp.WizHwModel = value; RaisePropertyChanged("WizHwModel"); }
        }

        /// <summary>
        /// This is the display text of WizHwModel. inputWizHwModel sets both, but setting either
        /// property directly leaves the other as it was.
        /// </summary>
        public string WizDisplayedHwModel
        {
            get { return globalPtp.WizDisplayedHwModel; }
            set { globalPtp.WizDisplayedHwModel = value; RaisePropertyChanged("WizDisplayedHwModel"); }
        }

        public privevio_mode_ext_e WizComboPortUse
        {
            get { return globalPtp.WizComboPortUse; }
            set { globalPtp.WizComboPortUse = value; RaisePropertyChanged("WizComboPortUse"); }
        }

        public string WizDisplayedComboPortUse
        {
            get { return globalPtp.WizDisplayedComboPortUse; }
            set { globalPtp.WizDisplayedComboPortUse = value; RaisePropertyChanged("WizDisplayedComboPortUse"); }
        }

        public ObservableCollection<bool> WizJoinedPtpPorts
        {
            get { return globalPtp.WizJoinedPtpPorts; }
            set { globalPtp.WizJoinedPtpPorts = value; RaisePropertyChanged("WizJoinedPtpPorts"); }
        }

        /// <summary>
        /// This is the page's status line: the input methods put their refusal text here, or clear
        /// it to "" on success.
        /// </summary>
        public string ExecutingResult
        {
            get { return globalPtp.ExecutingResult; }
            set { globalPtp.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        /// <summary>
        /// The select-all boxes: setting one copies its value to every port of its list.
        /// </summary>
        public bool BasicIsJoinedPtpPortsAll
        {
            get { return globalPtp.BasicIsJoinedPtpPortsAll; }
            // The flag is stored first, then each port is overwritten in place, raising one
            // Replace notification per port, and only then is the flag's own change raised.
            // Ticking single ports does not touch the flag.
            set { globalPtp.BasicIsJoinedPtpPortsAll = value; setAll(BasicJoinedPtpPorts, value); RaisePropertyChanged("BasicIsJoinedPtpPortsAll"); }
        }

        public bool BasicIsMasterPortsAll
        {
            get { return globalPtp.BasicIsMasterPortsAll; }
            set { globalPtp.BasicIsMasterPortsAll = value; setAll(BasicMasterPorts, value); RaisePropertyChanged("BasicIsMasterPortsAll"); }
        }

        public bool WizIsJoinedPtpPortsAll
        {
            get { return globalPtp.WizIsJoinedPtpPortsAll; }
            set { globalPtp.WizIsJoinedPtpPortsAll = value; setAll(WizJoinedPtpPorts, value); RaisePropertyChanged("WizIsJoinedPtpPortsAll"); }
        }

        /// <summary>
        /// Writing by index keeps the bound collection as the same instance. For the seven-port
        /// lists this makes seven assignments, and an empty list is left alone.
        /// </summary>
        private static void setAll(ObservableCollection<bool> ports, bool value)
        {
            for (int i = 0; i < ports.Count; i++)
                ports[i] = value;
        }
        #endregion

        #region Commands
        /// <summary>The menu commands; each parameter is the chosen item's value.</summary>
        public ICommand InputTaiSelection
        {
            // p.ToString() stores the menu item's text as it comes; a null parameter throws
            // NullReferenceException.
            get { return _inputTaiSelection ?? (_inputTaiSelection = new RelayCommandParam(p => TaiSelection = p.ToString())); }
        }

        public ICommand InputTaiOutputPluse
        {
            // The invariant culture reads "0.5" with a dot whatever the UI culture is; text that
            // is not a number throws FormatException.
            get { return _inputTaiOutputPluse ?? (_inputTaiOutputPluse = new RelayCommandParam(p => TaiOutputPluse = Convert.ToDouble(p, System.Globalization.CultureInfo.InvariantCulture))); }
        }

        public ICommand InputTaiInputClock
        {
            // A string parameter is parsed with the current culture; "-1" or a value above
            // uint.MaxValue throws OverflowException.
            get { return _inputTaiInputClock ?? (_inputTaiInputClock = new RelayCommandParam(p => TaiInputClock = Convert.ToUInt32(p))); }
        }

        public ICommand InputWizHwModel
        {
            // The value is routed through inputWizHwModel so the chip is checked before it is
            // stored.
            get { return _inputWizHwModel ?? (_inputWizHwModel = new RelayCommandParam(p => inputWizHwModel(p))); }
        }

        /// <summary>
        /// Takes the slave port as "None" or "P0".."P6". The slave must be a port that joined PTP
        /// and is not a master port; otherwise a message is shown and the slave stays as it was.
        /// </summary>
        public void inputSlave(object param)
        {
            // A null parameter throws here, before any check runs.
            string slave = param.ToString();
            if (slave != "None")
            {
                int port;
                // "P3" passes with port 3. "P7" fails the range check, and "p3" or "Port3" fails
                // the prefix or the parse; each failure leaves BasicSlave unchanged.
                if (!slave.StartsWith("P") || !int.TryParse(slave.Substring(1), out port) || port < 0 || port >= portCount)
                {
                    ExecutingResult = "Slave port must be P0-P" + (portCount - 1) + " or None";
                    return;
                }
                // The joined check comes first, so a port that is neither joined nor a master
                // reports "has not joined PTP".
                if (!BasicJoinedPtpPorts[port])
                {
                    ExecutingResult = slave + " has not joined PTP";
                    return;
                }
                if (BasicMasterPorts[port])
                {
                    ExecutingResult = slave + " is a master port";
                    return;
                }
            }
            // "None" skips every check and is always stored.
            BasicSlave = slave;
            ExecutingResult = "";
        }

        /// <summary>
        /// Takes the wizard's hardware model by its ToolConfig.Chip name; only the 904x chips are
        /// accepted, any other is refused with a message.
        /// </summary>
        public void inputWizHwModel(object param)
        {
            ToolConfig.Chip chip;
            // Enum.TryParse also accepts a numeric string, so the lookup in chips904x is what
            // limits the value to the four listed chips.
            if (!Enum.TryParse(param.ToString(), out chip) || Array.IndexOf(chips904x, chip) < 0)
            {
                ExecutingResult = param + " is not a 904x hardware model";
                return;
            }
            WizHwModel = chip;
            // Both the enum and its text are updated here, which keeps them in step.
            WizDisplayedHwModel = chip.ToString();
            ExecutingResult = "";
        }
        #endregion

        #region JSON
        /// <summary>
        /// These are GlobalPtp properties loaded and saved as single values. Each entry must match
        /// a property name exactly, since reflection finds the property and its type decides the
        /// conversion. The port lists and the two wizard enums are handled separately from these.
        /// </summary>
        private static readonly string[] valueKeys = { "BasicIsJoinedPtpPortsAll", "BasicIsMasterPortsAll", "BasicTimeSync",
            "BasicSlave", "BasicPtpMode", "BasicIsAcCheckPortsAll", "BasicAcCheck", "IntvlAnnounce", "IntvlSync",
            "IntvlPdelayRequest", "IntvlDelayRequest", "IsEnableToSend", "TaiSelection", "TaiOutputPluse", "TaiOutputCtl",
            "TaiInputClock", "DebugNeighborPdelayThreshold", "DebugDeltaTimeForFirstSync", "DebugResidenceThreshold",
            "DebugKPKR1", "DebugKPKR0", "DebugNormalize", "WizSwitchFwAllMsgFromGm", "WizSwitchAsGm",
            "WizDisplayedHwModel", "WizDisplayedComboPortUse", "WizIsJoinedPtpPortsAll" };

        /// <summary>
        /// Every key is required: the per-port lists, the plain values under their property names,
        /// and the two wizard enums by name. A missing key, a value that does not convert or a
        /// port list of another length gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig(GlobalPtp globalPtp)
        {
            // Without a loaded configuration object there is nothing to read, so the load fails
            // before it touches the model.
            if (ToolConfig.ConfigObj == null)
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            JObject config = new ConfigHandler().GetGlobalConfig("GlobalPtp");
            if (config == null)
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            try
            {
                foreach (string name in portLists)
                {
                    // A missing key yields null and the call on it throws, which the catch turns
                    // into TOOL_ERR_CONFIG_LOAD.
                    var ports = config[name].ToObject<ObservableCollection<bool>>();
                    // A saved list of eight entries fails here, while a list of seven is put on
                    // the model.
                    if (ports.Count != portCount)
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    typeof(GlobalPtp).GetProperty(name).SetValue(globalPtp, ports);
                }
                foreach (string name in valueKeys)
                {
                    var property = typeof(GlobalPtp).GetProperty(name);
                    // ToObject converts to the property's own type, so JSON 2 becomes uint 2 for
                    // an interval. A value of -1 or text for a uint property throws.
                    property.SetValue(globalPtp, config[name].ToObject(property.PropertyType));
                }
                // The enums are stored by name, matching SaveConfig; an unknown name throws
                // ArgumentException.
                globalPtp.WizHwModel = (ToolConfig.Chip)Enum.Parse(typeof(ToolConfig.Chip), config["WizHwModel"].ToString());
                globalPtp.WizComboPortUse = (privevio_mode_ext_e)Enum.Parse(typeof(privevio_mode_ext_e), config["WizComboPortUse"].ToString());
            }
            catch (Exception)
            {
                // Every error during reading ends here, and the constructor then falls back to its
                // defaults.
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            return ToolError.TOOL_ERR_OK;
        }

        public ToolError SaveConfig()
        {
            // The callback writes the same keys loadJsonConfig reads, so a saved section loads
            // back.
            return saveGlobalConfig("GlobalPtp", config =>
            {
                foreach (string name in portLists)
                    config[name] = JArray.FromObject(typeof(GlobalPtp).GetProperty(name).GetValue(globalPtp));
                foreach (string name in valueKeys)
                    config[name] = JToken.FromObject(typeof(GlobalPtp).GetProperty(name).GetValue(globalPtp));
                // Enums are written by name so that Enum.Parse can read them on load.
                config["WizHwModel"] = WizHwModel.ToString();
                config["WizComboPortUse"] = WizComboPortUse.ToString();
            });
        }
        #endregion
    }
}
