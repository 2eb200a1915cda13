/*
 * Holds global basic setup, packet intervals, TAI config, debug values and switch wizard settings
 * as plain auto-properties with no logic. Each per-port flag list has its own ...All bool beside
 * it. Both are plain properties, so setting one never changes the other, and code that reads the
 * bool as covering every port must keep them in step itself.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalPtp
    {
        #region Execution result
        public string ExecutingResult { get; set; }

        #endregion

        #region PTP Basic

        public ObservableCollection<bool> BasicJoinedPtpPorts { get; set; }
        public bool BasicIsJoinedPtpPortsAll { get; set; }
        public ObservableCollection<bool> BasicMasterPorts { get; set; }
        public bool BasicIsMasterPortsAll { get; set; }
        public bool BasicTimeSync { get; set; }
        public string BasicSlave { get; set; }
        public string BasicPtpMode { get; set; }
        public ObservableCollection<bool> BasicAcCheckPorts { get; set; }
        public bool BasicIsAcCheckPortsAll { get; set; }
        public string BasicAcCheck { get; set; }


        #endregion

        #region PTP Intervals (Packets Rates)

        /// <summary>
        /// The intervals are uint and cannot hold negative numbers, so a negative input has to be
        /// rejected before assignment.
        /// </summary>
        public uint IntvlAnnounce { get; set; }
        public uint IntvlSync { get; set; }
        public uint IntvlPdelayRequest { get; set; }
        public uint IntvlDelayRequest { get; set; }

        public bool IsEnableToSend { get; set; }

        #endregion

        #region Global - TAI Config

        public string TaiSelection { get; set; }
        public double TaiOutputPluse { get; set; }
        public string TaiOutputCtl { get; set; }
        public uint TaiInputClock { get; set; }
        #endregion

        #region Global - Debug Settings

        /// <summary>
        /// The debug values are plain strings with no parsing here, so empty or non-numeric text is
        /// stored as given.
        /// </summary>
        public string DebugNeighborPdelayThreshold { get; set; }
        public string DebugDeltaTimeForFirstSync { get; set; }
        public string DebugResidenceThreshold { get; set; }
        public string DebugKPKR1 { get; set; }
        public string DebugKPKR0 { get; set; }
        public string DebugNormalize { get; set; }

        #endregion

        #region Switch wizard

        public bool WizSwitchFwAllMsgFromGm { get; set; }
        public bool WizSwitchAsGm { get; set; }
        /// <summary>
        /// The enum-typed wizard values and their Displayed string twins are independent, so
        /// changing WizHwModel or WizComboPortUse does not refresh the displayed text.
        /// </summary>
        public Utilities.ToolConfig.Chip WizHwModel { get; set; }
        public string WizDisplayedHwModel { get; set; }
        public Utilities.DataType.privevio_mode_ext_e WizComboPortUse { get; set; }
        public string WizDisplayedComboPortUse { get; set; }
        public ObservableCollection<bool> WizJoinedPtpPorts { get; set; }
        public bool WizIsJoinedPtpPortsAll { get; set; }
        #endregion


    }
}
