/*
 * Adds general port settings to the members inherited from PortMain as plain auto-properties with
 * no logic. The Show... flags and the Selected... values are independent, so nothing here hides or
 * clears a value when its Show flag is false.
 */
namespace PeldaLor.Models
{
    public class PortGeneral : PortMain
    {

        #region General - WUP

        public bool IsWupEnabled { get; set; }
        #endregion

        #region General - Master/Slave (Role)

        public bool Role { get; set; }
        #endregion

        #region General - Phy Power

        public bool PhyPower { get; set; }
        #endregion

        #region General
        public bool ShowRgmiiDelayItems { get; set; }

        public bool ShowLdoOutputItems { get; set; }

        public bool ShowSgmiiComboPortCfg { get; set; }

        public bool ShowSgmiiExternalPortCfg { get; set; }

        public string SelectedC0PortIf { get; set; }

        public string SelectedE0PortIf { get; set; }

        public string SelectedE1PortIf { get; set; }

        public string SelectedLdoVoltage { get; set; }

        /// <summary>
        /// The RGMII delays are bytes, so only 0 to 255 fit. A larger int cast into one wraps
        /// silently in an unchecked context; for example, 300 becomes 44.
        /// </summary>
        public byte SelectedRgmiiTxDelay { get; set; }

        public byte SelectedRgmiiRxDelay { get; set; }

        public string SelectedSgmiiComboPortCfg { get; set; }

        public string SelectedSgmiiExternalPortCfg { get; set; }
        #endregion

        #region General - Basic MII

        public Utilities.DataType.privevio_mode_ext_e Mode { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion
    }
}
