/*
 * Shows PTP wizard settings bound to the shared PTP view model. Its menu handlers each anchor a
 * menu below the clicked button and open it.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpWiz.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpWiz : UserControl
    {
        public GlobalPtpWiz(GlobalPtpVM globalPtpVM)
        {
            this.DataContext = globalPtpVM;
            InitializeComponent();
        }

        private void PtpHwModelBtn_Click(object sender, RoutedEventArgs e)
        {
            // The anchor is set before the menu opens, so the menu appears beneath this button.
            this.PtpHwModelMenu.PlacementTarget = PtpHwModelBtn;
            this.PtpHwModelMenu.Placement = PlacementMode.Bottom;
            this.PtpHwModelMenu.IsOpen = true;
        }

        private void PtpComboPortUseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpComboPortUseMenu.PlacementTarget = PtpComboPortUseBtn;
            this.PtpComboPortUseMenu.Placement = PlacementMode.Bottom;
            this.PtpComboPortUseMenu.IsOpen = true;
        }

        private void SaveWizBtn_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
