using System;
using System.Collections.ObjectModel;
using PeldaLor.ViewModels;

namespace PeldaLor.Models
{
    /// <summary>
    /// Stacking page state (GlobalStackingVM): group ID, the manual and dynamic stacking lists with their selected rows.
    /// </summary>
    public class GlobalStacking
    {
        public ObservableCollection<EntryStackingDynamicVM> DynamicStackingList { get; set; }
        public string ExecutingResult { get; set; }
        public string GroupID { get; set; }
        public EntryStackingDynamicVM SelectDynamicStackingEntry { get; set; }
        public EntryStackingVM SelectedStackingEntry { get; set; }
        public ObservableCollection<EntryStackingVM> StackingList { get; set; }
    }
}
