/*
 * Holds a list of EntrySrpDreVM rows, the selected row and an execution result; SelectedEntry is
 * not checked against the list, and the list starts null.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalSrp
    {
        #region SRP-DRE
        public ViewModels.EntrySrpDreVM SelectedEntry { get; set; }
        #endregion

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

        #region Table
        public ObservableCollection<ViewModels.EntrySrpDreVM> EntrySrpDreList { get; set; }
        #endregion
    }
}
