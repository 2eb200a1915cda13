/*
 * Adds mode, learning, tag, filter and frame type settings to the members inherited from PortMain
 * as plain auto-properties with no logic.
 */
namespace PeldaLor.Models
{
    public class PortVlan : PortMain
    {
        #region Mode Setting
        public string SelectedMode { get; set; }
        #endregion

        #region Learning
        public string SelectedLearningBased { get; set; }
        #endregion

        #region Tag-aware
        public uint InputVId { get; set; }
        public uint InputPriority { get; set; }

        #endregion

        #region Ingress/Egress
        public bool IngressFilter { get; set; }
        public bool EgressFilter { get; set; }
        #endregion

        #region Accept Frame Type
        /// <summary>
        /// SelectedFrameType and DisplayedFrameType are independent, as are the filter flags and
        /// their Label strings, so updating one leaves the other unchanged.
        /// </summary>
        public Utilities.DataType.privevio_vlan_acceptFrameType_e SelectedFrameType { get; set; }
        public string DisplayedFrameType { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        public string IngressFilterLabel { get; set; }
        public string EgressFilterLabel { get; set; }
    }
}
