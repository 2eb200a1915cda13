/*
 * Holds settings for two instances side by side, each property repeated with an Ins0 and an Ins1
 * suffix. One shared set of GPIO, event and pulse fields and one ExecutingResult sit alongside
 * them. All members are plain auto-properties with no logic, so the two instances never affect
 * each other through this class.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalPtp906X
    {
        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        #region IEEE 802.CovergenceFunction

        public bool PtpEnableIns0 { get; set; }
        public bool PtpEnableIns1 { get; set; }

        public string SelectedModeIns0 { get; set; }
        public string SelectedModeIns1 { get; set; }

        public string PtpModeIns0 { get; set; }
        public string PtpModeIns1 { get; set; }

        public string SelectedSyncGenModeIns0 { get; set; }
        public string SelectedSyncGenModeIns1 { get; set; }

        /// <summary>
        /// The domain numbers, intervals and event time parts are strings, so range checks and
        /// parsing fall to the code that reads them.
        /// </summary>
        public string DomainNumIns0 { get; set; }
        public string DomainNumIns1 { get; set; }

        public bool IsGMIns0 { get; set; }
        public bool IsGMIns1 { get; set; }

        public string SelectedSyncItvIns0 { get; set; }
        public string SelectedSyncItvIns1 { get; set; }

        public string SelectedPdelayItvIns0 { get; set; }
        public string SelectedPdelayItvIns1 { get; set; }

        public string SelectedGpioMode { get; set; }

        public string SelectedPtpInstance { get; set; }
        public string SelectedEventType { get; set; }
        public string EvenetTimeSecond { get; set; }
        public string EvenetTimeNanoSecond { get; set; }

        public string PulsePriod { get; set; }
        public string SelectedDuty { get; set; }

        /// <summary>
        /// The disabled, master and slave port flags are three separate collections per instance.
        /// Nothing here stops one index from being set in more than one of them, and nothing keeps
        /// the ...All flags below in step with them.
        /// </summary>
        public ObservableCollection<bool> DisabledPortIns0 { get; set; }
        public ObservableCollection<bool> DisabledPortIns1 { get; set; }

        public ObservableCollection<bool> MasterPortIns0 { get; set; }
        public ObservableCollection<bool> MasterPortIns1 { get; set; }

        public ObservableCollection<bool> SlavePortIns0 { get; set; }
        public ObservableCollection<bool> SlavePortIns1 { get; set; }

        public bool DisabledPortAllIns0 { get; set; }
        public bool DisabledPortAllIns1 { get; set; }

        public bool MasterPortAllIns0 { get; set; }
        public bool MasterPortAllIns1 { get; set; }

        public bool SlavePortAllIns0 { get; set; }
        public bool SlavePortAllIns1 { get; set; }
        #endregion

    }
}
