using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Stream gate page of GlobalPSFP, over the view model shared by the PSFP pages. Each gate's
    /// control list is edited in the PsfpStreamGateControlList dialog, over the gate's own
    /// PsfpStreamGclVM from GlobalPsfpVM.psfpStreamGclVMList.
    /// </summary>
    public partial class GlobalPsfpStreamGate : UserControl
    {
        public GlobalPsfpVM globalPsfpVM;

        public GlobalPsfpStreamGate(GlobalPsfpVM globalPsfpVM)
        {
            this.globalPsfpVM = globalPsfpVM;
            DataContext = globalPsfpVM;
            InitializeComponent();

            List<string> disabledEnabled = new List<string> { "Disabled", "Enabled" };
            AdminGateState_Column.ItemsSource = new List<string> { "Closed", "Open" };
            AdminIPV_Column.ItemsSource = new List<string> { "Bypass", "0", "1", "2", "3", "4", "5", "6", "7" };
            GateControlListEnable_Column.ItemsSource = disabledEnabled;
            GateClose_RX_Column.ItemsSource = disabledEnabled;
        }

        private void GclBtn_Click(object sender, RoutedEventArgs e)
        {
            EntryPsfpStreamGateVM entry = (EntryPsfpStreamGateVM)((FrameworkElement)sender).DataContext;
            PsfpStreamGateControlList dialog = new PsfpStreamGateControlList(globalPsfpVM.psfpStreamGclVMList[(int)entry.EntryIndex], entry.EntryIndex);
            dialog.ShowDialog();
        }
    }
}
