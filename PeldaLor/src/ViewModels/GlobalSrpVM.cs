using System.Collections.ObjectModel;
using PeldaLor.Models;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for the 904x SRP page: the domain table of the stream reservation classes.
    /// </summary>
    public class GlobalSrpVM : ViewModelBase
    {
        public GlobalSrp globalSrp { get; set; }

        /// <summary>
        /// Starts with the two classes of IEEE 802.1Q: class A on priority 3 and class B on
        /// priority 2, both on the default SR VLAN 2.
        /// </summary>
        public GlobalSrpVM()
        {
            globalSrp = new GlobalSrp();
            globalSrp.EntrySrpDreList = new ObservableCollection<EntrySrpDreVM>()
            {
                new EntrySrpDreVM("A", 3, 2),
                new EntrySrpDreVM("B", 2, 2)
            };
            globalSrp.EntrySrpDreList.CollectionChanged += EntryListChanged;
        }

        public ObservableCollection<EntrySrpDreVM> EntrySrpDreList
        {
            get { return globalSrp.EntrySrpDreList; }
            set { globalSrp.EntrySrpDreList = value; RaisePropertyChanged("EntrySrpDreList"); }
        }
    }
}
