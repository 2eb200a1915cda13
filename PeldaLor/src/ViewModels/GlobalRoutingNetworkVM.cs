using System.Collections.ObjectModel;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the network route page (GlobalRoutingNetwork view): the network route rows.
    /// </summary>
    public class GlobalRoutingNetworkVM : ViewModelBase
    {
        public GlobalRoutingNetworkVM() : base()
        {
            RoutingNetworkList = new ObservableCollection<EntryRoutingNetVM>();
            RoutingNetworkList.CollectionChanged += EntryListChanged;
        }

        public ObservableCollection<EntryRoutingNetVM> RoutingNetworkList { get; private set; }
    }
}
