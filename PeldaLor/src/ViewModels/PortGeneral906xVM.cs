using System;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of one 906x port's general page: the interface mode (as the page's menu text,
    /// e.g. "RGMII", "SGMII", "N/A"), speed, link speed, duplex, driving and master/slave role,
    /// kept in the "PortGeneral" section of the port's configuration.
    /// </summary>
    public class PortGeneral906xVM : ViewModelBase
    {
        private RelayCommandParam _inputSpeed;
        private RelayCommandParam _inputLinkSpeed;
        private RelayCommandParam _inputDuplex;

        public PortGeneral906x portGeneral906x { get; set; }

        public PortGeneral906xVM(PortIndex portNum, SwitchIndex switchNum)
        {
            portGeneral906x = new PortGeneral906x();
            portGeneral906x.PortNum = portNum;
            portGeneral906x.SwitchNum = switchNum;

            // A failed load starts from a fresh model, so no half-loaded field stays.
            if (loadJsonConfig((int)portNum, portGeneral906x) != ToolError.TOOL_ERR_OK)
            {
                portGeneral906x = new PortGeneral906x();
                portGeneral906x.PortNum = portNum;
                portGeneral906x.SwitchNum = switchNum;
                loadBuiltInConfig(portGeneral906x);
            }
        }

        public string SelectedPortIf
        {
            get { return portGeneral906x.SelectedPortIf; }
            set { portGeneral906x.SelectedPortIf = value; RaisePropertyChanged("SelectedPortIf"); }
        }

        public string SelectedSpeed
        {
            get { return portGeneral906x.SelectedSpeed; }
            set { portGeneral906x.SelectedSpeed = value; RaisePropertyChanged("SelectedSpeed"); }
        }

        public string SelectedLinkSpeed
        {
            get { return portGeneral906x.SelectedLinkSpeed; }
            set { portGeneral906x.SelectedLinkSpeed = value; RaisePropertyChanged("SelectedLinkSpeed"); }
        }

        public string SelectedDuplex
        {
            get { return portGeneral906x.SelectedDuplex; }
            set { portGeneral906x.SelectedDuplex = value; RaisePropertyChanged("SelectedDuplex"); }
        }

        /// <summary>
        /// Checked means manual driving values ("Manual"), unchecked automatic ("Auto").
        /// </summary>
        public bool DrivingEnable
        {
            get { return portGeneral906x.DrivingEnable; }
            set { portGeneral906x.DrivingEnable = value; RaisePropertyChanged("DrivingEnable"); }
        }

        public string DrivingEnablelabel
        {
            get { return portGeneral906x.DrivingEnablelabel; }
            set { portGeneral906x.DrivingEnablelabel = value; RaisePropertyChanged("DrivingEnablelabel"); }
        }

        /// <summary>
        /// Checked means Master, unchecked Slave.
        /// </summary>
        public bool Role
        {
            get { return portGeneral906x.Role; }
            set { portGeneral906x.Role = value; RaisePropertyChanged("Role"); }
        }

        public string Rolelabel
        {
            get { return portGeneral906x.Rolelabel; }
            set { portGeneral906x.Rolelabel = value; RaisePropertyChanged("Rolelabel"); }
        }

        public string isForcelabel
        {
            get { return portGeneral906x.isForcelabel; }
            set { portGeneral906x.isForcelabel = value; RaisePropertyChanged("isForcelabel"); }
        }

        public string isSerdeslabel
        {
            get { return portGeneral906x.isSerdeslabel; }
            set { portGeneral906x.isSerdeslabel = value; RaisePropertyChanged("isSerdeslabel"); }
        }

        public string ExecutingResult
        {
            get { return portGeneral906x.ExecutingResult; }
            set { portGeneral906x.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        /// <summary>The speed, link speed and duplex menus; each parameter is the chosen item's text.</summary>
        public ICommand InputSpeed
        {
            get { return _inputSpeed ?? (_inputSpeed = new RelayCommandParam(p => SelectedSpeed = p.ToString())); }
        }

        public ICommand InputLinkSpeed
        {
            get { return _inputLinkSpeed ?? (_inputLinkSpeed = new RelayCommandParam(p => SelectedLinkSpeed = p.ToString())); }
        }

        public ICommand InputDuplex
        {
            get { return _inputDuplex ?? (_inputDuplex = new RelayCommandParam(p => SelectedDuplex = p.ToString())); }
        }

        private void loadBuiltInConfig(PortGeneral906x portGeneral906x)
        {
            portGeneral906x.SelectedPortIf = "N/A";
            portGeneral906x.SelectedSpeed = "1000M";
            portGeneral906x.SelectedLinkSpeed = "1000M";
            portGeneral906x.SelectedDuplex = "Full";
            portGeneral906x.DrivingEnable = false;
            portGeneral906x.Role = false;
            setLabels(portGeneral906x);
        }

        /// <summary>
        /// The labels follow their flags as the page's click handlers set them.
        /// </summary>
        private static void setLabels(PortGeneral906x portGeneral906x)
        {
            portGeneral906x.DrivingEnablelabel = portGeneral906x.DrivingEnable ? "Manual" : "Auto";
            portGeneral906x.Rolelabel = portGeneral906x.Role ? "Master" : "Slave";
            portGeneral906x.isForcelabel = "OFF";
            portGeneral906x.isSerdeslabel = "MAC";
        }

        /// <summary>
        /// Reads the "PortGeneral" section of this port; a missing section or key, or a value that
        /// does not convert, gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        private ToolError loadJsonConfig(int port, PortGeneral906x portGeneral906x)
        {
            return loadPortConfig(port, "PortGeneral", jsonObj =>
            {
                portGeneral906x.SelectedPortIf = jsonObj["SelectedPortIf"].ToString();
                portGeneral906x.SelectedSpeed = jsonObj["SelectedSpeed"].ToString();
                portGeneral906x.SelectedLinkSpeed = jsonObj["SelectedLinkSpeed"].ToString();
                portGeneral906x.SelectedDuplex = jsonObj["SelectedDuplex"].ToString();
                portGeneral906x.DrivingEnable = (bool)jsonObj["DrivingEnable"];
                portGeneral906x.Role = (bool)jsonObj["Role"];
                setLabels(portGeneral906x);
            });
        }

        /// <summary>
        /// Writes the settings back under the keys loadJsonConfig reads; the port's "PortGeneral"
        /// section must already exist.
        /// </summary>
        public ToolError SaveConfig()
        {
            return savePortConfig((int)portGeneral906x.PortNum, "PortGeneral", jsonObj =>
            {
                jsonObj["SelectedPortIf"] = SelectedPortIf;
                jsonObj["SelectedSpeed"] = SelectedSpeed;
                jsonObj["SelectedLinkSpeed"] = SelectedLinkSpeed;
                jsonObj["SelectedDuplex"] = SelectedDuplex;
                jsonObj["DrivingEnable"] = DrivingEnable;
                jsonObj["Role"] = Role;
            });
        }
    }
}
