using System.Collections.ObjectModel;
using System.Collections.Specialized;
using PeldaLor.Models;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the debug tab's MIB counter page in 906x mode: the counter rows shown and the
    /// result text. The tree declares no 906x counter entry point, so the page has no device
    /// command of its own.
    /// </summary>
    public class DebugMibCounterVM : ViewModelBase
    {
        public TabDebug tabDebug { get; set; }

        public DebugMibCounterVM()
        {
            tabDebug = new TabDebug();
            tabDebug.MibCounterList = new ObservableCollection<MibCounterVM>();
            tabDebug.MibCounterList.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EntryListChanged);
            CounterResult = "";
        }

        public ObservableCollection<MibCounterVM> MibCounterList
        {
            get { return tabDebug.MibCounterList; }
            set { tabDebug.MibCounterList = value; RaisePropertyChanged("MibCounterList"); }
        }

        public string CounterResult
        {
            get { return tabDebug.CounterResult; }
            set { tabDebug.CounterResult = value; RaisePropertyChanged("CounterResult"); }
        }
    }
}
