/*
 * Holds one stream gate's control list: its indexes, a base time split over three strings, a cycle
 * time, a length, a gate close octet value, the rows and the selected row, plus an execution
 * result.
 */
namespace PeldaLor.Models
{
    public class PsfpStreamGcl
    {
        #region Gate Controll List in Stream Gate
        public ViewModels.EntryPsfpGateControlListVM SelectedGclEntry { get; set; }

        public uint StreamGateIndex { get; set; }
        public uint ListIndex { get; set; }
        public string BaseTime_MsbSec { get; set; }
        public string BaseTime_LsbSec { get; set; }
        public string BaseTime_ns { get; set; }
        public string CycleTimeEtn { get; set; }
        /// <summary>
        /// SelectedGclLength is stored apart from EntryGclList, so nothing keeps it equal to the
        /// list's count.
        /// </summary>
        public uint SelectedGclLength { get; set; }
        public string GateClose_Octet { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<ViewModels.EntryPsfpGateControlListVM> EntryGclList { get; set; }

        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion
    }
}
