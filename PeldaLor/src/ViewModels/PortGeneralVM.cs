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
    /// View model of one 904x port's general page (PortGeneral view): WUP, master/slave role, PHY
    /// power, the interfaces of the combo port C0 and the extension ports E0/E1 (as the page's menu
    /// text, e.g. "RGMII", "SGMII", "N/A"), the LDO voltage, the RGMII delays and the SGMII port
    /// configurations, kept in the "PortGeneral" section of the port's configuration. The Show
    /// flags, which tell the page which groups to show, follow the chosen interfaces. The 904x SDK
    /// declares no port interface entry point, so the page holds the settings for the export only.
    /// </summary>
    public class PortGeneralVM : ViewModelBase
    {
        public PortGeneral portGeneral { get; set; }

        public PortGeneralVM(PortIndex portNum, SwitchIndex switchNum)
        {
            portGeneral = new PortGeneral();
            portGeneral.PortNum = portNum;
            portGeneral.SwitchNum = switchNum;

            // A failed load starts from a fresh model, so no half-loaded field stays.
            if (loadJsonConfig((int)portNum, portGeneral) != ToolError.TOOL_ERR_OK)
            {
                portGeneral = new PortGeneral();
                portGeneral.PortNum = portNum;
                portGeneral.SwitchNum = switchNum;
                portGeneral.IsWupEnabled = false;
                portGeneral.Role = false;
                portGeneral.PhyPower = true;
                portGeneral.SelectedC0PortIf = "N/A";
                portGeneral.SelectedE0PortIf = "N/A";
                portGeneral.SelectedE1PortIf = "N/A";
                portGeneral.SelectedLdoVoltage = "3.3V";
                portGeneral.SelectedRgmiiTxDelay = 0;
                portGeneral.SelectedRgmiiRxDelay = 0;
                portGeneral.SelectedSgmiiComboPortCfg = "N/A";
                portGeneral.SelectedSgmiiExternalPortCfg = "N/A";
                portGeneral.Mode = privevio_mode_ext_e.MODE_EXT_DISABLE;
            }
            updateShowItems();
        }

        #region Properties
        public bool IsWupEnabled
        {
            get { return portGeneral.IsWupEnabled; }
            set { portGeneral.IsWupEnabled = value; RaisePropertyChanged("IsWupEnabled"); }
        }

        /// <summary>Checked means Master, unchecked Slave.</summary>
        public bool Role
        {
            get { return portGeneral.Role; }
            set { portGeneral.Role = value; RaisePropertyChanged("Role"); }
        }

        public bool PhyPower
        {
            get { return portGeneral.PhyPower; }
            set { portGeneral.PhyPower = value; RaisePropertyChanged("PhyPower"); }
        }

        public bool ShowRgmiiDelayItems
        {
            get { return portGeneral.ShowRgmiiDelayItems; }
            set { portGeneral.ShowRgmiiDelayItems = value; RaisePropertyChanged("ShowRgmiiDelayItems"); }
        }

        public bool ShowLdoOutputItems
        {
            get { return portGeneral.ShowLdoOutputItems; }
            set { portGeneral.ShowLdoOutputItems = value; RaisePropertyChanged("ShowLdoOutputItems"); }
        }

        public bool ShowSgmiiComboPortCfg
        {
            get { return portGeneral.ShowSgmiiComboPortCfg; }
            set { portGeneral.ShowSgmiiComboPortCfg = value; RaisePropertyChanged("ShowSgmiiComboPortCfg"); }
        }

        public bool ShowSgmiiExternalPortCfg
        {
            get { return portGeneral.ShowSgmiiExternalPortCfg; }
            set { portGeneral.ShowSgmiiExternalPortCfg = value; RaisePropertyChanged("ShowSgmiiExternalPortCfg"); }
        }

        public string SelectedC0PortIf
        {
            get { return portGeneral.SelectedC0PortIf; }
            set { portGeneral.SelectedC0PortIf = value; RaisePropertyChanged("SelectedC0PortIf"); updateShowItems(); }
        }

        public string SelectedE0PortIf
        {
            get { return portGeneral.SelectedE0PortIf; }
            set { portGeneral.SelectedE0PortIf = value; RaisePropertyChanged("SelectedE0PortIf"); updateShowItems(); }
        }

        public string SelectedE1PortIf
        {
            get { return portGeneral.SelectedE1PortIf; }
            set { portGeneral.SelectedE1PortIf = value; RaisePropertyChanged("SelectedE1PortIf"); updateShowItems(); }
        }

        public string SelectedLdoVoltage
        {
            get { return portGeneral.SelectedLdoVoltage; }
            set { portGeneral.SelectedLdoVoltage = value; RaisePropertyChanged("SelectedLdoVoltage"); }
        }

        public byte SelectedRgmiiTxDelay
        {
            get { return portGeneral.SelectedRgmiiTxDelay; }
            set { portGeneral.SelectedRgmiiTxDelay = value; RaisePropertyChanged("SelectedRgmiiTxDelay"); }
        }

        public byte SelectedRgmiiRxDelay
        {
            get { return portGeneral.SelectedRgmiiRxDelay; }
            set { portGeneral.SelectedRgmiiRxDelay = value; RaisePropertyChanged("SelectedRgmiiRxDelay"); }
        }

        public string SelectedSgmiiComboPortCfg
        {
            get { return portGeneral.SelectedSgmiiComboPortCfg; }
            set { portGeneral.SelectedSgmiiComboPortCfg = value; RaisePropertyChanged("SelectedSgmiiComboPortCfg"); }
        }

        public string SelectedSgmiiExternalPortCfg
        {
            get { return portGeneral.SelectedSgmiiExternalPortCfg; }
            set { portGeneral.SelectedSgmiiExternalPortCfg = value; RaisePropertyChanged("SelectedSgmiiExternalPortCfg"); }
        }

        public privevio_mode_ext_e Mode
        {
            get { return portGeneral.Mode; }
            set { portGeneral.Mode = value; RaisePropertyChanged("Mode"); }
        }

        public string ExecutingResult
        {
            get { return portGeneral.ExecutingResult; }
            set { portGeneral.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Takes an RGMII delay step; the delays belong to an RGMII interface, so with none chosen
        /// the step is refused with a message.
        /// </summary>
        public void inputRgmiiDelay(object param, bool isTx)
        {
            if (!ShowRgmiiDelayItems)
            {
                ExecutingResult = "RGMII delays apply only when a port interface is RGMII";
                return;
            }
            byte step = Convert.ToByte(param);
            if (isTx)
                SelectedRgmiiTxDelay = step;
            else
                SelectedRgmiiRxDelay = step;
            ExecutingResult = "";
        }

        /// <summary>
        /// Takes the LDO output voltage, which feeds the (G/R)MII pins; with no such interface
        /// chosen it is refused with a message.
        /// </summary>
        public void inputLdoVoltage(object param)
        {
            if (!ShowLdoOutputItems)
            {
                ExecutingResult = "LDO output applies only when a port interface is RGMII, MII or RMII";
                return;
            }
            SelectedLdoVoltage = param.ToString();
            ExecutingResult = "";
        }

        /// <summary>
        /// Takes an SGMII configuration of the combo port (C0) or of the extension ports (E0/E1);
        /// it is refused with a message unless that port's interface is SGMII.
        /// </summary>
        public void inputSgmiiCfg(object param, bool isCombo)
        {
            if (isCombo ? !ShowSgmiiComboPortCfg : !ShowSgmiiExternalPortCfg)
            {
                ExecutingResult = (isCombo ? "C0" : "E0/E1") + " is not an SGMII port";
                return;
            }
            if (isCombo)
                SelectedSgmiiComboPortCfg = param.ToString();
            else
                SelectedSgmiiExternalPortCfg = param.ToString();
            ExecutingResult = "";
        }
        #endregion

        private static bool isMiiFamily(string portIf)
        {
            return portIf != null && (portIf.StartsWith("RGMII") || portIf.StartsWith("MII") || portIf.StartsWith("RMII"));
        }

        /// <summary>
        /// The RGMII delay group shows with an RGMII interface, the LDO group with any RGMII, MII or
        /// RMII interface, and each SGMII group with an SGMII interface on its port.
        /// </summary>
        private void updateShowItems()
        {
            string[] portIfs = { SelectedC0PortIf, SelectedE0PortIf, SelectedE1PortIf };
            ShowRgmiiDelayItems = Array.Exists(portIfs, x => x != null && x.StartsWith("RGMII"));
            ShowLdoOutputItems = Array.Exists(portIfs, isMiiFamily);
            ShowSgmiiComboPortCfg = SelectedC0PortIf == "SGMII";
            ShowSgmiiExternalPortCfg = SelectedE0PortIf == "SGMII" || SelectedE1PortIf == "SGMII";
        }

        /// <summary>
        /// Reads the "PortGeneral" section of this port; a missing section or key, or a value that
        /// does not convert, gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig(int port, PortGeneral portGeneral)
        {
            return loadPortConfig(port, "PortGeneral", jsonObj =>
            {
                portGeneral.IsWupEnabled = (bool)jsonObj["IsWupEnabled"];
                portGeneral.Role = (bool)jsonObj["Role"];
                portGeneral.PhyPower = (bool)jsonObj["PhyPower"];
                portGeneral.SelectedC0PortIf = jsonObj["SelectedC0PortIf"].ToString();
                portGeneral.SelectedE0PortIf = jsonObj["SelectedE0PortIf"].ToString();
                portGeneral.SelectedE1PortIf = jsonObj["SelectedE1PortIf"].ToString();
                portGeneral.SelectedLdoVoltage = jsonObj["SelectedLdoVoltage"].ToString();
                portGeneral.SelectedRgmiiTxDelay = (byte)jsonObj["SelectedRgmiiTxDelay"];
                portGeneral.SelectedRgmiiRxDelay = (byte)jsonObj["SelectedRgmiiRxDelay"];
                portGeneral.SelectedSgmiiComboPortCfg = jsonObj["SelectedSgmiiComboPortCfg"].ToString();
                portGeneral.SelectedSgmiiExternalPortCfg = jsonObj["SelectedSgmiiExternalPortCfg"].ToString();
                portGeneral.Mode = (privevio_mode_ext_e)Enum.Parse(typeof(privevio_mode_ext_e), jsonObj["Mode"].ToString());
            });
        }

        /// <summary>
        /// Writes the settings back under the keys loadJsonConfig reads; the port's "PortGeneral"
        /// section must already exist.
        /// </summary>
        public ToolError SaveConfig()
        {
            return savePortConfig((int)portGeneral.PortNum, "PortGeneral", jsonObj =>
            {
                jsonObj["IsWupEnabled"] = IsWupEnabled;
                jsonObj["Role"] = Role;
                jsonObj["PhyPower"] = PhyPower;
                jsonObj["SelectedC0PortIf"] = SelectedC0PortIf;
                jsonObj["SelectedE0PortIf"] = SelectedE0PortIf;
                jsonObj["SelectedE1PortIf"] = SelectedE1PortIf;
                jsonObj["SelectedLdoVoltage"] = SelectedLdoVoltage;
                jsonObj["SelectedRgmiiTxDelay"] = SelectedRgmiiTxDelay;
                jsonObj["SelectedRgmiiRxDelay"] = SelectedRgmiiRxDelay;
                jsonObj["SelectedSgmiiComboPortCfg"] = SelectedSgmiiComboPortCfg;
                jsonObj["SelectedSgmiiExternalPortCfg"] = SelectedSgmiiExternalPortCfg;
                jsonObj["Mode"] = Mode.ToString();
            });
        }
    }
}
