using System;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of one 906x port's VLAN page: mode, learning base, default VLAN ID and priority,
    /// ingress/egress filters and accepted frame type, kept in the "PortVlan" section of the port's
    /// configuration. The tree declares no 906x port VLAN entry point, so the page checks the
    /// default VLAN ID and holds the settings for the export and image only.
    /// </summary>
    public class PortVlan906xVM : ViewModelBase
    {
        public PortVlan portVlan { get; set; }

        public PortVlan906xVM(PortIndex portNum, SwitchIndex switchNum)
        {
            portVlan = new PortVlan();
            portVlan.PortNum = portNum;
            portVlan.SwitchNum = switchNum;

            // A failed load starts from a fresh model, so no half-loaded field stays.
            if (loadJsonConfig((int)portNum, portVlan) != ToolError.TOOL_ERR_OK)
            {
                portVlan = new PortVlan();
                portVlan.PortNum = portNum;
                portVlan.SwitchNum = switchNum;
                loadBuiltInConfig(portVlan);
            }
        }

        public string SelectedMode
        {
            get { return portVlan.SelectedMode; }
            set { portVlan.SelectedMode = value; RaisePropertyChanged("SelectedMode"); }
        }

        public string SelectedLearningBased
        {
            get { return portVlan.SelectedLearningBased; }
            set { portVlan.SelectedLearningBased = value; RaisePropertyChanged("SelectedLearningBased"); }
        }

        public uint InputVId
        {
            get { return portVlan.InputVId; }
            set { portVlan.InputVId = value; RaisePropertyChanged("InputVId"); }
        }

        public uint InputPriority
        {
            get { return portVlan.InputPriority; }
            set { portVlan.InputPriority = value; RaisePropertyChanged("InputPriority"); }
        }

        public bool IngressFilter
        {
            get { return portVlan.IngressFilter; }
            set { portVlan.IngressFilter = value; RaisePropertyChanged("IngressFilter"); }
        }

        public bool EgressFilter
        {
            get { return portVlan.EgressFilter; }
            set { portVlan.EgressFilter = value; RaisePropertyChanged("EgressFilter"); }
        }

        public string IngressFilterLabel
        {
            get { return portVlan.IngressFilterLabel; }
            set { portVlan.IngressFilterLabel = value; RaisePropertyChanged("IngressFilterLabel"); }
        }

        public string EgressFilterLabel
        {
            get { return portVlan.EgressFilterLabel; }
            set { portVlan.EgressFilterLabel = value; RaisePropertyChanged("EgressFilterLabel"); }
        }

        public privevio_vlan_acceptFrameType_e SelectedFrameType
        {
            get { return portVlan.SelectedFrameType; }
            set { portVlan.SelectedFrameType = value; RaisePropertyChanged("SelectedFrameType"); }
        }

        public string DisplayedFrameType
        {
            get { return portVlan.DisplayedFrameType; }
            set { portVlan.DisplayedFrameType = value; RaisePropertyChanged("DisplayedFrameType"); }
        }

        public string ExecutingResult
        {
            get { return portVlan.ExecutingResult; }
            set { portVlan.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        private RelayCommandParam _inputMode;
        private RelayCommandParam _inputLearningBased;
        private RelayCommandParam _inputFrameType;

        /// <summary>The menu commands; each parameter is the chosen item's text.</summary>
        public ICommand InputMode
        {
            get { return _inputMode ?? (_inputMode = new RelayCommandParam(p => SelectedMode = p.ToString())); }
        }

        public ICommand InputLearningBased
        {
            get { return _inputLearningBased ?? (_inputLearningBased = new RelayCommandParam(p => SelectedLearningBased = p.ToString())); }
        }

        /// <summary>The frame type menu's command; its parameter is the privevio_vlan_acceptFrameType_e name.</summary>
        public ICommand InputFrameType
        {
            get { return _inputFrameType ?? (_inputFrameType = new RelayCommandParam(p => inputFrameType(p))); }
        }

        public ICommand DefaultVlanIdExe
        {
            get { return new RelayCommand(defaultVlanIdExe, CanExecute); }
        }

        /// <summary>
        /// Takes an accepted frame type by its enum name and shows it as "All", "Tag Only",
        /// "Untag Only" or "None"; the ACCEPT_FRAME_TYPE_END count and unknown names change nothing.
        /// </summary>
        public void inputFrameType(object param)
        {
            privevio_vlan_acceptFrameType_e frameType;
            if (!Enum.TryParse(param.ToString(), out frameType) || frameType == privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_END)
                return;
            SelectedFrameType = frameType;
            switch (frameType)
            {
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_ALL: DisplayedFrameType = "All"; break;
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_TAG_ONLY: DisplayedFrameType = "Tag Only"; break;
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_UNTAG_ONLY: DisplayedFrameType = "Untag Only"; break;
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_NONE: DisplayedFrameType = "None"; break;
            }
        }

        /// <summary>
        /// Checks the port's default VLAN ID (TOOL_MIN_VLAN_ID..TOOL_MAX_VLAN_ID) and priority
        /// (0..PRIVEVIO_PRIORITY_MAX) and reports the first one out of range.
        /// </summary>
        public void defaultVlanIdExe()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            ExecLogsWriter("Port VLAN - Port " + portVlan.PortNum + " Default VLAN ID, Check Input: ");
            if (InputVId < TOOL_MIN_VLAN_ID || InputVId > TOOL_MAX_VLAN_ID)
                ExecLogsWriter("VLAN ID must be " + TOOL_MIN_VLAN_ID + "-" + TOOL_MAX_VLAN_ID);
            else if (InputPriority > PRIVEVIO_PRIORITY_MAX)
                ExecLogsWriter("Priority must be 0-" + PRIVEVIO_PRIORITY_MAX);
            else
                ExecLogsWriter("OK");
            ExecLogsNewLine();
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        private void loadBuiltInConfig(PortVlan portVlan)
        {
            portVlan.SelectedMode = "Tag-aware";
            portVlan.SelectedLearningBased = "IVL";
            portVlan.InputVId = 1;
            portVlan.InputPriority = 0;
            portVlan.IngressFilter = false;
            portVlan.EgressFilter = false;
            portVlan.IngressFilterLabel = "Disable";
            portVlan.EgressFilterLabel = "Disable";
            portVlan.SelectedFrameType = privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_ALL;
            portVlan.DisplayedFrameType = "All";
        }

        /// <summary>
        /// Reads the "PortVlan" section of this port; a missing section or key, or a value that
        /// does not convert, gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig(int port, PortVlan portVlan)
        {
            return loadPortConfig(port, "PortVlan", jsonObj =>
            {
                portVlan.SelectedMode = jsonObj["SelectedMode"].ToString();
                portVlan.SelectedLearningBased = jsonObj["SelectedLearningBased"].ToString();
                portVlan.InputVId = (uint)jsonObj["InputVId"];
                portVlan.InputPriority = (uint)jsonObj["InputPriority"];
                portVlan.IngressFilter = (bool)jsonObj["IngressFilter"];
                portVlan.EgressFilter = (bool)jsonObj["EgressFilter"];
                portVlan.IngressFilterLabel = portVlan.IngressFilter ? "Enable" : "Disable";
                portVlan.EgressFilterLabel = portVlan.EgressFilter ? "Enable" : "Disable";
                portVlan.SelectedFrameType = (privevio_vlan_acceptFrameType_e)Enum.Parse(typeof(privevio_vlan_acceptFrameType_e), jsonObj["SelectedFrameType"].ToString());
                portVlan.DisplayedFrameType = jsonObj["DisplayedFrameType"].ToString();
            });
        }

        /// <summary>
        /// Writes the settings back under the keys loadJsonConfig reads; the port's "PortVlan"
        /// section must already exist.
        /// </summary>
        public ToolError SaveConfig()
        {
            return savePortConfig((int)portVlan.PortNum, "PortVlan", jsonObj =>
            {
                jsonObj["SelectedMode"] = SelectedMode;
                jsonObj["SelectedLearningBased"] = SelectedLearningBased;
                jsonObj["InputVId"] = InputVId;
                jsonObj["InputPriority"] = InputPriority;
                jsonObj["IngressFilter"] = IngressFilter;
                jsonObj["EgressFilter"] = EgressFilter;
                jsonObj["SelectedFrameType"] = SelectedFrameType.ToString();
                jsonObj["DisplayedFrameType"] = DisplayedFrameType;
            });
        }
    }
}
