/*
 * Holds VLAN table rows, the selected row, TPID and SPID strings, an index range and an execution
 * result as plain auto-properties.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalVlan
    {

        #region 802.1QD VLAN Settings
        public ViewModels.EntryVlanVM SelectedEntry { get; set; }

        #region EtherType Setting 
        public string TPID { get; set; }

        public string SPID { get; set; }
        #endregion
        #endregion

        #region Range Setting 
        /// <summary>
        /// The start and end indexes are uint, and nothing checks that start is no greater than
        /// end, so a reversed range must be caught by the caller.
        /// </summary>
        public uint InputStartIndex { get; set; }

        public uint InputEndIndex { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        #region 802.1QD VLAN Settings
        public ObservableCollection<ViewModels.EntryVlanVM> EntryVlanList { get; set; }

        #endregion
    }
}
