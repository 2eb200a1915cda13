/*
 * Adds port interface, speed, driving, voltage and advertise settings to the members inherited
 * from PortMain, all as plain auto-properties with no logic.
 */
namespace PeldaLor.Models
{
    public class PortGeneral906x : PortMain
    {
        #region General 
        public string SelectedPortIf { get; set; }

        public bool ShowSgmiiExternalPortCfg { get; set; }

        public string SelectedSgmiiExternalPortCfg { get; set; }
        public string SelectedSpeed { get; set; }
        public string SelectedLinkSpeed { get; set; }
        /// <summary>
        /// RGMIIDriving, RGMIIDrivingBase and RGMIIDrivingLow are bytes, each holding 0 to 255, and
        /// nothing here relates the three values to each other.
        /// </summary>
        public byte RGMIIDrivingBase { get; set; }
        public string SelectedDuplex { get; set; }

        /// <summary>
        /// Mode is a string here, unlike the enum-typed Mode in PortGeneral, so values cannot be
        /// copied between the two models field for field without a conversion.
        /// </summary>
        public string Mode { get; set; }

        public string PortIfSetResult { get; set; }

        public string RxDelay { get; set; }
        public string TxDelay { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        #region Vision2 General - Driving 
        public byte RGMIIDriving { get; set; }
        public byte RGMIIDrivingLow { get; set; }
        public bool Role { get; set; }
        public bool DrivingEnable { get; set; }
        public bool isForce { get; set; }
        public bool isSerdes { get; set; }
        public bool PhyStatus { get; set; }

        public string SelectedLdoVoltage { get; set; }

        public string SelectedRGMIIVoltage { get; set; }

        /// <summary>
        /// The ...label strings sit beside the bools of the same stem but are not derived from
        /// them, so changing Role or isForce leaves its label as it was.
        /// </summary>
        public string Rolelabel { get; set; }
        public string DrivingEnablelabel { get; set; }
        public string isForcelabel { get; set; }
        public string isSerdeslabel { get; set; }
        #endregion

        #region Vision2 General - Advertise ability 

        public bool isAutoNego { get; set; }
        public bool Half_100m { get; set; }
        public bool Full_100m { get; set; }
        public bool Half_10m { get; set; }
        public bool Full_10m { get; set; }
        #endregion


    }
}
