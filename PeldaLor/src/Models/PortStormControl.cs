/*
 * Adds broadcast, multicast and unicast storm control settings to the members inherited from
 * PortMain. Each kind is repeated across four parallel string properties: setting, rate type, unit
 * label and rate.
 */
namespace PeldaLor.Models
{
    public class PortStormControl : PortMain
    {
        #region Storm Control - Broadcast / Multicast / Unicast

        public string BroadcastStormControl { get; set; }
        public string MulticastStormControl { get; set; }
        public string UnicastStormControl { get; set; }

        #endregion

        #region Storm Control - Data Rate Type

        public string BcDataRateType { get; set; }
        public string McDataRateType { get; set; }
        public string UcDataRateType { get; set; }

        #endregion

        #region Storm Control - Data Rate Unit Label

        /// <summary>
        /// The unit labels are stored, not computed, so changing a rate type leaves its label
        /// unchanged until the caller sets it. The rates are also text, so parsing and range checks
        /// fall to the code that reads them.
        /// </summary>
        public string BcDataRateUnitLabel { get; set; }
        public string McDataRateUnitLabel { get; set; }
        public string UcDataRateUnitLabel { get; set; }

        #endregion

        #region Storm Control - Data Rate Input

        public string BroadcastDataRate { get; set; }
        public string MulticastDataRate { get; set; }
        public string SelectedMulticastType { get; set; }

        public string UnicastDataRate { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion
    }
}
