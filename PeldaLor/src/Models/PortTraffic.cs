/*
 * Adds gate state, per-queue SDU strings, scheduled-traffic timing and a table of
 * EntryPortTrafficVM rows to the members inherited from PortMain, all as plain auto-properties.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class PortTraffic : PortMain
    {
        #region Gate Configuration

        public string AdminGateState { get; set; }

        public string OperGateState { get; set; }

        public string GateEnableState { get; set; }
        #endregion

        #region SDU Configuration
        public ObservableCollection<string> QueueMaxSDU { get; set; }
        #endregion

        #region Scheduled Traffic Configuration

        /// <summary>
        /// The base time is split over three strings, for MSB seconds, LSB seconds and nanoseconds,
        /// and nothing here combines or parses them.
        /// </summary>
        public string BaseTime_MsbSec { get; set; }

        public string BaseTime_LsbSec { get; set; }

        public string BaseTime_ns { get; set; }

        public string CycleTimeEtn { get; set; }

        public string CycleTime { get; set; }

        /// <summary>
        /// ControlListLength is stored apart from EntryTrafficList, so it is not kept equal to the
        /// list's count.
        /// </summary>
        public uint ControlListLength { get; set; }

        public string SelectedPortType { get; set; }

        public bool IsGateEnabled { get; set; }
        #endregion

        #region Table
        public ObservableCollection<ViewModels.EntryPortTrafficVM> EntryTrafficList { get; set; }
        public ViewModels.EntryPortTrafficVM SelectedEntry { get; set; }

        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

    }
}
