/*
 * Holds wake and sleep settings as plain auto-properties: eight bool collections, a list of
 * OpRwakeFwVM entries and a SelectedEntry of that same type. Nothing checks that SelectedEntry is
 * a member of OpRwakeFwList, and every collection starts null until a caller assigns one.
 */
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class GlobalOp
    {

        #region Wake-On-Ring
        public ViewModels.OpRwakeFwVM SelectedEntry { get; set; }

        public ObservableCollection<bool> SendRwakeTo { get; set; }

        public ObservableCollection<bool> SendSleepTo { get; set; }

        public ObservableCollection<bool> WupCap { get; set; }

        public ObservableCollection<bool> WurSleepCap { get; set; }

        public ObservableCollection<bool> AcceptSleepCap { get; set; }

        public ObservableCollection<bool> SleepReqFwCap { get; set; }

        public ObservableCollection<bool> LwakeToRwakeSending { get; set; }

        public ObservableCollection<bool> WholeChipSleepMask { get; set; }

        public ObservableCollection<ViewModels.OpRwakeFwVM> OpRwakeFwList { get; set; }
        #endregion


        #region Execution result
        public string ExecutingResult { get; set; }
        #endregion

    }
}
