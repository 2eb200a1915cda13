using System.Collections.ObjectModel;
using System.Windows.Input;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the network route page (GlobalRoutingNetwork view): the routing switch of the
    /// selected unit and the network route rows, added and deleted on the tool. The routing switch
    /// is handed to ToolConfig (Routingenb of the unit), as GlobalRoutingVM does.
    /// </summary>
    public class GlobalRoutingNetworkVM : ViewModelBase
    {
        private bool routingEnable;
        private EntryRoutingNetVM selectedNetEntry;
        private string executingResult;

        public GlobalRoutingNetworkVM() : base()
        {
            RoutingNetworkList = new ObservableCollection<EntryRoutingNetVM>();
            RoutingNetworkList.CollectionChanged += EntryListChanged;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0: routingEnable = ToolConfig.Routingenb; break;
                case 1: routingEnable = ToolConfig.Routingenb_S1; break;
                case 2: routingEnable = ToolConfig.Routingenb_S2; break;
                case 3: routingEnable = ToolConfig.Routingenb_S3; break;
            }
        }

        public bool RoutingEnable
        {
            get { return routingEnable; }
            set
            {
                routingEnable = value;
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0: ToolConfig.Routingenb = value; break;
                    case 1: ToolConfig.Routingenb_S1 = value; break;
                    case 2: ToolConfig.Routingenb_S2 = value; break;
                    case 3: ToolConfig.Routingenb_S3 = value; break;
                }
                RaisePropertyChanged("RoutingEnable");
            }
        }

        public ObservableCollection<EntryRoutingNetVM> RoutingNetworkList { get; private set; }

        public EntryRoutingNetVM SelectedNetEntry
        {
            get { return selectedNetEntry; }
            set { selectedNetEntry = value; RaisePropertyChanged("SelectedNetEntry"); }
        }

        public string ExecutingResult
        {
            get { return executingResult; }
            set { executingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        public ICommand AddNetEntry { get { return new RelayCommand(addNetEntry, CanExecute); } }
        public ICommand DeleteNetEntry { get { return new RelayCommand(deleteNetEntry, CanExecute); } }

        private void addNetEntry()
        {
            RoutingNetworkList.Add(new EntryRoutingNetVM
            {
                IPType = IpTypeEnum.IPv4,
                IsIPv4 = true,
                SIP = "0.0.0.0",
                DIP = "0.0.0.0"
            });
        }

        private void deleteNetEntry()
        {
            removeSelected(RoutingNetworkList, SelectedNetEntry, text => ExecutingResult = text);
        }
    }
}
