/*
 * Holds a list of EntryRegVM rows, the selected row, an add type and an execution result; nothing
 * checks that SelectedEntry is in EntryRegList.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalReg
    {
        public ViewModels.EntryRegVM SelectedEntry { get; set; }

        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion


        #region Table
        public ObservableCollection<ViewModels.EntryRegVM> EntryRegList { get; set; }
        #endregion
        public string AddRegType { get; set; }
    }
}
