/*
 * Adds per-port priority decision, remarking, queue scheduling, rate and remapping settings to the
 * members inherited from PortMain as plain auto-properties with no logic. Much of it is parallel
 * per-queue collections, and every collection starts null until a caller assigns it.
 */
using System.Collections.ObjectModel;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    public class PortQos : PortMain
    {
        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        #region Priority Decision - Priority
        public uint PriDecPriority { get; set; }
        #endregion

        #region Priority Remarking - Inner Tag / Outer Tag / Dscp

        public string PriRmkInnerTag { get; set; } //Index
        public string PriRmkOuterTag { get; set; } //Index
        public string PriRmkDscp { get; set; } //Index
        #endregion

        #region Priority Remarking - Remarking Source

        public string PriRmkBoundaryPort { get; set; } //Index
        public ObservableCollection<TableQosVM> PriRmkBoundaryPortList { get; set; }

        #endregion

        #region Queue Scheduling - Queue Scheduling combination

        /// <summary>
        /// QueueSchedComb, SelectedQueueSchedComb and the two DisplayedSchedItem strings are
        /// independent properties, so setting the number does not refresh the strings.
        /// </summary>
        public uint QueueSchedComb { get; set; }
        public string SelectedQueueSchedComb { get; set; }

        public string DisplayedSchedItem0 { get; set; }
        public string DisplayedSchedItem1 { get; set; }

        #endregion

        #region Queue Scheduling - Queue Scheduling for per queue
        public ObservableCollection<string> QueueSchedItem0 { get; set; }
        public ObservableCollection<string> QueueSchedItem1 { get; set; }
        public ObservableCollection<string> SelectedQueueSched { get; set; }
        #endregion

        #region Queue Scheduling - PerQueue Config


        /// <summary>
        /// The enable flags and the input values form parallel lists of different element types
        /// with no enforced common count, so reading index i from each requires checking every
        /// list's length.
        /// </summary>
        public ObservableCollection<bool> IsCbsBwEnabled { get; set; }
        public ObservableCollection<bool> IsQueueWeightEnabled { get; set; }
        public ObservableCollection<bool> IsRateLimitingEnabled { get; set; }
        /// <summary>
        /// InputCbsBw uses ulong while the weights and rates use uint, so copying a bandwidth above
        /// 4294967295 into a uint slot does not fit.
        /// </summary>
        public ObservableCollection<ulong> InputCbsBw { get; set; }
        public ObservableCollection<uint> InputQueueWeight { get; set; }
        public ObservableCollection<uint> InputRateLimiting { get; set; }

        #endregion

        #region Queue Scheduling - Rate Limiting

        public ObservableCollection<bool> IsRateEnableOn { get; set; }

        #endregion

        #region Regeneration/Remapping - Regeneration

        public ObservableCollection<bool> IsRegenerationEnabled { get; set; }
        #endregion

        #region Regeneration/Remapping - Remapping

        /// <summary>
        /// IsPriEnabled, SelectedPri and InputPri are also parallel lists with no enforced common
        /// length.
        /// </summary>
        public ObservableCollection<bool> IsPriEnabled { get; set; }
        public ObservableCollection<string> SelectedPri { get; set; }
        public ObservableCollection<uint> InputPri { get; set; }

        #endregion
    }
}
