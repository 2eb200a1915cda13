using System;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the IGMP/MLD snooping page (GlobalIgmp view): the IGMP and MLD abilities,
    /// fast leave, cross-VLAN, the group member and last member settings, and the layer-2
    /// multicast default drop / customized lookup. The drop and customized choices of the selected
    /// unit are handed to ToolConfig (IsIgmp, IsCustomize), which the routing page reads to lock
    /// routing. Settings are kept under "GlobalIgmp".
    /// </summary>
    public class GlobalIgmpVM : ViewModelBase
    {
        private bool igmp, mld, fastLeave, crossVlan, l2Drop, isL2Customized;
        private string groupMember, lastMember;
        private bool isL2CustomizedEnabled, isL2DropEnabled, isL2lblEnabled, isAbilityEnabled = true;
        private string note_txt, executingResult;

        public GlobalIgmpVM() : base()
        {
            if (loadJsonConfig() != ToolError.TOOL_ERR_OK)
            {
                ExecLogsWriter("Failed to load default setting");
                IGMP = false;
                MLD = false;
                FastLeave = false;
                CrossVlan = false;
                GroupMember = "0";
                LastMember = "0";
                L2Drop = false;
                IsL2Customized = false;
            }
        }

        #region Settings
        public bool IGMP { get { return igmp; } set { igmp = value; RaisePropertyChanged("IGMP"); } }
        public bool MLD { get { return mld; } set { mld = value; RaisePropertyChanged("MLD"); } }
        public bool FastLeave { get { return fastLeave; } set { fastLeave = value; RaisePropertyChanged("FastLeave"); } }
        public bool CrossVlan { get { return crossVlan; } set { crossVlan = value; RaisePropertyChanged("CrossVlan"); } }
        public string GroupMember { get { return groupMember; } set { groupMember = value; RaisePropertyChanged("GroupMember"); } }
        public string LastMember { get { return lastMember; } set { lastMember = value; RaisePropertyChanged("LastMember"); } }

        /// <summary>Layer-2 multicast default drop of the selected unit.</summary>
        public bool L2Drop
        {
            get { return l2Drop; }
            set
            {
                l2Drop = value;
                updateToolConfig();
                RaisePropertyChanged("L2Drop");
            }
        }

        /// <summary>Customized layer-2 lookup (Bin Gen mode) of the selected unit.</summary>
        public bool IsL2Customized
        {
            get { return isL2Customized; }
            set
            {
                isL2Customized = value;
                updateToolConfig();
                RaisePropertyChanged("IsL2Customized");
            }
        }

        /// <summary>ToolConfig.IsIgmp: the layer-2 multicast mode (drop or customized) is on; IsCustomize: it is the customized one.</summary>
        private void updateToolConfig()
        {
            bool isIgmp = l2Drop || isL2Customized;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0: ToolConfig.IsIgmp = isIgmp; ToolConfig.IsCustomize = isL2Customized; break;
                case 1: ToolConfig.IsIgmp_S1 = isIgmp; ToolConfig.IsCustomize_S1 = isL2Customized; break;
                case 2: ToolConfig.IsIgmp_S2 = isIgmp; ToolConfig.IsCustomize_S2 = isL2Customized; break;
                case 3: ToolConfig.IsIgmp_S3 = isIgmp; ToolConfig.IsCustomize_S3 = isL2Customized; break;
            }
        }
        #endregion

        #region Page state
        public bool IsL2CustomizedEnabled { get { return isL2CustomizedEnabled; } set { isL2CustomizedEnabled = value; RaisePropertyChanged("IsL2CustomizedEnabled"); } }
        public bool IsL2DropEnabled { get { return isL2DropEnabled; } set { isL2DropEnabled = value; RaisePropertyChanged("IsL2DropEnabled"); } }
        public bool IsL2lblEnabled { get { return isL2lblEnabled; } set { isL2lblEnabled = value; RaisePropertyChanged("IsL2lblEnabled"); } }
        public bool IsAbilityEnabled { get { return isAbilityEnabled; } set { isAbilityEnabled = value; RaisePropertyChanged("IsAbilityEnabled"); } }
        public string Note_txt { get { return note_txt; } set { note_txt = value; RaisePropertyChanged("Note_txt"); } }
        public string ExecutingResult { get { return executingResult; } set { executingResult = value; RaisePropertyChanged("ExecutingResult"); } }
        #endregion

        /// <summary>The page's Get button: getIgmp.</summary>
        public ICommand GetIgmp { get { return new RelayCommand(getIgmp, CanExecute); } }

        /// <summary>
        /// Called by the page before it is shown outside Bin Gen mode, and by Get. The SDK declares no IGMP
        /// entry points, so only the connection is checked and reported.
        /// </summary>
        public void getIgmp()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            try
            {
                if (!ToolConfig.CheckConn())
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                }
            }
            catch (Exception ex)
            {
                ExecLogsWriter(ex.Message);
                ExecutingResult = RuntimeExecLogs.ToString();
            }
        }

        #region JSON
        private ToolError loadJsonConfig()
        {
            return loadGlobalConfig("GlobalIgmp", obj =>
            {
                IGMP = obj["IGMP"] != null && (bool)obj["IGMP"];
                MLD = obj["MLD"] != null && (bool)obj["MLD"];
                FastLeave = obj["FastLeave"] != null && (bool)obj["FastLeave"];
                CrossVlan = obj["CrossVlan"] != null && (bool)obj["CrossVlan"];
                GroupMember = (string)obj["GroupMember"] ?? "0";
                LastMember = (string)obj["LastMember"] ?? "0";
                L2Drop = obj["L2Drop"] != null && (bool)obj["L2Drop"];
                IsL2Customized = obj["IsL2Customized"] != null && (bool)obj["IsL2Customized"];
            });
        }

        public ToolError SaveConfig()
        {
            return saveGlobalConfig("GlobalIgmp", obj =>
            {
                obj["IGMP"] = IGMP;
                obj["MLD"] = MLD;
                obj["FastLeave"] = FastLeave;
                obj["CrossVlan"] = CrossVlan;
                obj["GroupMember"] = GroupMember;
                obj["LastMember"] = LastMember;
                obj["L2Drop"] = L2Drop;
                obj["IsL2Customized"] = IsL2Customized;
            });
        }
        #endregion
    }
}
