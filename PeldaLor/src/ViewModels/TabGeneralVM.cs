using PcapDotNet.Core;
using PeldaLor.Models;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the general tab: the Ethernet adapter chosen for switch access, the PC
    /// (source) and switch (destination) MAC octets as two-digit hex text, and the unicast and
    /// stacking-check flags.
    /// </summary>
    public class TabGeneralVM : ViewModelBase
    {
        public TabGeneral tabGeneral { get; set; }

        public TabGeneralVM(string selectedEtherIf, string[] sourceMac, string[] destMac, bool isUnicast, bool isStackingCheck)
        {
            tabGeneral = new TabGeneral();
            tabGeneral.SelectedEtherIf = selectedEtherIf;
            tabGeneral.SourceMac = sourceMac;
            tabGeneral.DestMac = destMac;
            tabGeneral.IsUnicast = isUnicast;
            tabGeneral.IsStackingCheck = isStackingCheck;
        }

        /// <summary>
        /// The capture library's name of the chosen adapter.
        /// </summary>
        public string SelectedEtherIf
        {
            get { return tabGeneral.SelectedEtherIf; }
            set { tabGeneral.SelectedEtherIf = value; RaisePropertyChanged("SelectedEtherIf"); }
        }

        /// <summary>
        /// The chosen adapter.
        /// </summary>
        public LivePacketDevice SelectedEtherIfDevice
        {
            get { return tabGeneral.SelectedEtherIfDevice; }
            set { tabGeneral.SelectedEtherIfDevice = value; RaisePropertyChanged("SelectedEtherIfDevice"); }
        }

        public string[] SourceMac
        {
            get { return tabGeneral.SourceMac; }
            set { tabGeneral.SourceMac = value; RaisePropertyChanged("SourceMac"); }
        }

        public string[] DestMac
        {
            get { return tabGeneral.DestMac; }
            set { tabGeneral.DestMac = value; RaisePropertyChanged("DestMac"); }
        }
    }
}
