using System;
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
    /// configuration. The tree declares no 906x port VLAN entry point, so the page holds settings
    /// for the export and image only.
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
