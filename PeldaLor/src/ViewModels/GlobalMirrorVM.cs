/*
 * Holds the 904x mirror settings in one GlobalMirror model with seven-entry RX and TX port lists,
 * exposed through notifying properties. The constructor loads the "GlobalMirror" section directly
 * through ConfigHandler. When that fails, it replaces the model with one holding all-false lists
 * and zeroed fields. inputMirrorPort checks a requested mirroring port against the port range and
 * the mirrored lists before storing it, and SaveConfig writes the same keys back.
 */
using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for the 904x mirror page: which ports' received and transmitted traffic is
    /// copied, the port it is copied to, and the mirror filter and isolation switches.
    /// </summary>
    public class GlobalMirrorVM : ViewModelBase
    {
        /// <summary>The 904x switch has the seven ports P0 to P6.</summary>
        private const int portCount = 7;

        public GlobalMirror globalMirror { get; set; }

        public GlobalMirrorVM()
        {
            globalMirror = new GlobalMirror();
            if (loadJsonConfig(globalMirror) != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                // A fresh model drops anything the failed load had already stored. new
                // bool[portCount] gives seven false entries.
                globalMirror = new GlobalMirror();
                globalMirror.MirroredRxPorts = new ObservableCollection<bool>(new bool[portCount]);
                globalMirror.MirroredTxPorts = new ObservableCollection<bool>(new bool[portCount]);
                globalMirror.SelectedMirroringPort = 0;
                globalMirror.InputMirroringPort = 0;
                globalMirror.SelectedMirroringNo = 0;
                globalMirror.InputMirroringNo = 0;
                globalMirror.IsMirrorFilterOn = false;
                globalMirror.IsPortIsolation = false;
            }
            // Attached after both paths, so the handler sits on whichever lists the model ended up
            // with; the loader and the fallback both swap in new list objects.
            globalMirror.MirroredRxPorts.CollectionChanged += EntryListChanged;
            globalMirror.MirroredTxPorts.CollectionChanged += EntryListChanged;
        }

        public ObservableCollection<bool> MirroredRxPorts
        {
            get { return globalMirror.MirroredRxPorts; }
            set { globalMirror.MirroredRxPorts = value; RaisePropertyChanged("MirroredRxPorts"); }
        }

        public ObservableCollection<bool> MirroredTxPorts
        {
            get { return globalMirror.MirroredTxPorts; }
            set { globalMirror.MirroredTxPorts = value; RaisePropertyChanged("MirroredTxPorts"); }
        }

        public uint SelectedMirroringPort
        {
            get { return globalMirror.SelectedMirroringPort; }
            set { globalMirror.SelectedMirroringPort = value; RaisePropertyChanged("SelectedMirroringPort"); }
        }

        public uint InputMirroringPort
        {
            get { return globalMirror.InputMirroringPort; }
            set { globalMirror.InputMirroringPort = value; RaisePropertyChanged("InputMirroringPort"); }
        }

        public int SelectedMirroringNo
        {
            get { return globalMirror.SelectedMirroringNo; }
            set { globalMirror.SelectedMirroringNo = value; RaisePropertyChanged("SelectedMirroringNo"); }
        }

        public int InputMirroringNo
        {
            get { return globalMirror.InputMirroringNo; }
            set { globalMirror.InputMirroringNo = value; RaisePropertyChanged("InputMirroringNo"); }
        }

        public bool IsMirrorFilterOn
        {
            get { return globalMirror.IsMirrorFilterOn; }
            set { globalMirror.IsMirrorFilterOn = value; RaisePropertyChanged("IsMirrorFilterOn"); }
        }

        public bool IsPortIsolation
        {
            get { return globalMirror.IsPortIsolation; }
            set { globalMirror.IsPortIsolation = value; RaisePropertyChanged("IsPortIsolation"); }
        }

        public string ExecutingResult
        {
            get { return globalMirror.ExecutingResult; }
            set { globalMirror.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        /// <summary>
        /// Takes the mirroring port. A port outside P0 to P6, or one whose own traffic is mirrored,
        /// is refused with a message and the port stays as it was.
        /// </summary>
        public void inputMirrorPort(object param)
        {
            uint port;
            // TryParse takes the text of the parameter, so "3" gives port 3. "7", "-1" or
            // non-digits are refused, since the valid range is 0 to portCount - 1.
            if (!uint.TryParse(param.ToString(), out port) || port >= portCount)
            {
                ExecutingResult = "Mirroring port must be 0-" + (portCount - 1);
                return;
            }
            // A port cannot both be mirrored and receive the mirror copy, so it is refused if
            // either its RX or its TX entry is set. For example, with MirroredTxPorts[2] true, a
            // request for port 2 is turned down.
            if (MirroredRxPorts[(int)port] || MirroredTxPorts[(int)port])
            {
                ExecutingResult = "Port " + port + " is mirrored and cannot be the mirroring port";
                return;
            }
            // Both fields take the port, and the message is cleared so an earlier refusal no
            // longer shows.
            InputMirroringPort = port;
            SelectedMirroringPort = port;
            ExecutingResult = "";
        }

        /// <summary>
        /// Returns TOOL_ERR_CONFIG_LOAD when no configuration is open, the section is missing, any
        /// key is absent or of the wrong type, or either list is not seven long. Unlike the 906x
        /// loader, every key is required here.
        /// </summary>
        private ToolError loadJsonConfig(GlobalMirror globalMirror)
        {
            ConfigHandler confHandler = new ConfigHandler();
            if (ToolConfig.ConfigObj == null)
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            JObject config = confHandler.GetGlobalConfig("GlobalMirror");
            if (config == null)
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            try
            {
                globalMirror.MirroredRxPorts = config["MirroredRxPorts"].ToObject<ObservableCollection<bool>>();
                globalMirror.MirroredTxPorts = config["MirroredTxPorts"].ToObject<ObservableCollection<bool>>();
                globalMirror.SelectedMirroringPort = (uint)config["SelectedMirroringPort"];
                globalMirror.InputMirroringPort = (uint)config["InputMirroringPort"];
                globalMirror.SelectedMirroringNo = (int)config["SelectedMirroringNo"];
                globalMirror.InputMirroringNo = (int)config["InputMirroringNo"];
                globalMirror.IsMirrorFilterOn = (bool)config["IsMirrorFilterOn"];
                globalMirror.IsPortIsolation = (bool)config["IsPortIsolation"];
                // Checked after the fields are stored, so on failure the passed model already
                // holds the loaded values, which the constructor then discards.
                if (globalMirror.MirroredRxPorts.Count != portCount || globalMirror.MirroredTxPorts.Count != portCount)
                    return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            catch (Exception)
            {
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            return ToolError.TOOL_ERR_OK;
        }

        public ToolError SaveConfig()
        {
            // Uses the base saveGlobalConfig with exactly the keys loadJsonConfig requires, so a
            // saved section has every key the loader asks for.
            return saveGlobalConfig("GlobalMirror", config =>
            {
                config["MirroredRxPorts"] = JArray.FromObject(MirroredRxPorts);
                config["MirroredTxPorts"] = JArray.FromObject(MirroredTxPorts);
                config["SelectedMirroringPort"] = SelectedMirroringPort;
                config["InputMirroringPort"] = InputMirroringPort;
                config["SelectedMirroringNo"] = SelectedMirroringNo;
                config["InputMirroringNo"] = InputMirroringNo;
                config["IsMirrorFilterOn"] = IsMirrorFilterOn;
                config["IsPortIsolation"] = IsPortIsolation;
            });
        }
    }
}
