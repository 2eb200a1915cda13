/*
 * Code-behind for a PTP debug view that binds to the GlobalPtpVM it is given. The view model
 * becomes the DataContext, and the XAML declares the click handlers.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtpDebug.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtpDebug : UserControl
    {
        public GlobalPtpDebug(GlobalPtpVM globalPtpVM)
        {
            // The DataContext is assigned before InitializeComponent, so the XAML bindings find
            // the view model as soon as they are created.
            DataContext = globalPtpVM;
            InitializeComponent();
        }

        private void PtpDtffsBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void PtpKpkr0Btn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void PtpKpkr1Btn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void PtpNmBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void PtpNptBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void PtpRtBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void PtpSlaveBtn_Click(object sender, RoutedEventArgs e)
        {

        }

    }

}
