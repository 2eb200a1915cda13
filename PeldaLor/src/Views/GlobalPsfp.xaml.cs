/*
 * Shows one of five pages inside a content control, chosen by tab buttons, and marks the chosen
 * tab. Every page is built afresh on each click with the same view model, so any state that must
 * outlast a tab switch lives in that view model, not in the page.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PeldaLor.Views
{
    public partial class GlobalPSFP : UserControl
    {
        public GlobalPsfpVM globalPsfpVM;

        public GlobalPSFP(GlobalPsfpVM globalPsfpVM)
        {
            this.globalPsfpVM = globalPsfpVM;
            DataContext = this.globalPsfpVM;
            InitializeComponent();
            // Starts on the Global page so the content area is filled as soon as the control is
            // built.
            ShowPage(new GlobalPsfpGlobal(this.globalPsfpVM), Global_Btn);
        }

        private void GlobalBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new GlobalPsfpGlobal(globalPsfpVM), Global_Btn);
        }

        private void StreamFilterBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new GlobalPsfpStreamFilter(globalPsfpVM), StreamFilter_Btn);
        }

        private void StreamGateBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new GlobalPsfpStreamGate(globalPsfpVM), StreamGate_Btn);
        }

        private void FlowMeterBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new GlobalPsfpFlowMeter(globalPsfpVM), FlowMeter_Btn);
        }

        private void CountersBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new GlobalPsfpCounters(globalPsfpVM), Counters_Btn);
        }

        private void ShowPage(object page, Button selectedButton)
        {
            GlobalPsfpContentControl.Content = page;

            Button[] tabButtons = { Global_Btn, StreamFilter_Btn, StreamGate_Btn, FlowMeter_Btn, Counters_Btn };
            foreach (Button button in tabButtons)
            {
                // The selected tab gets DarkGray and all others Gray; a button not in this array
                // would leave every tab Gray.
                button.Background = button == selectedButton ? Brushes.DarkGray : Brushes.Gray;
            }
        }
    }
}
