/*
 * Shows PTP TAI settings bound to the shared PTP view model, which is set as the data context
 * before the markup loads. Each of the four click handlers opens its matching menu just below the
 * button that raised it. The handlers only open the menus and change no settings.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpTai.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpTai : UserControl
    {
        public GlobalPtpTai(GlobalPtpVM globalPtpVM)
        {
            this.DataContext = globalPtpVM;
            InitializeComponent();
        }

        private void PtpTaiSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            // The target and placement are assigned before IsOpen on every click, so the menu
            // always opens under this button.
            this.PtpTaiSelectMenu.PlacementTarget = PtpTaiSelectBtn;
            this.PtpTaiSelectMenu.Placement = PlacementMode.Bottom;
            this.PtpTaiSelectMenu.IsOpen = true;
        }

        private void PtpOutPulseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpOutPulseMenu.PlacementTarget = PtpOutPulseBtn;
            this.PtpOutPulseMenu.Placement = PlacementMode.Bottom;
            this.PtpOutPulseMenu.IsOpen = true;
        }

        private void PtpOutCtlBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpOutCtlMenu.PlacementTarget = PtpOutCtlBtn;
            this.PtpOutCtlMenu.Placement = PlacementMode.Bottom;
            this.PtpOutCtlMenu.IsOpen = true;
        }

        private void PtpInClockBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpInClockMenu.PlacementTarget = PtpInClockBtn;
            this.PtpInClockMenu.Placement = PlacementMode.Bottom;
            this.PtpInClockMenu.IsOpen = true;
        }
    }
}
