/*
 * Hosts a PTP settings page whose content area switches among instance 0, instance 1 and GPIO
 * subviews. All of them receive the single GlobalPtp906xVM passed in, and instance 0 is shown on
 * construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPTP906x.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtp906x : UserControl
    {
        /// <summary>
        /// Stored so that each button click can pass the same view model to the subview it creates.
        /// </summary>
        public ViewModels.GlobalPtp906xVM globalPtp906xVM;
        public GlobalPtp906x(ViewModels.GlobalPtp906xVM globalPtp906XVM)
        {
            globalPtp906xVM = globalPtp906XVM;
            this.DataContext = globalPtp906xVM;
            InitializeComponent();
            this.PtpContentControl.Content = new GlobalPtpInstance0(globalPtp906xVM);
        }
        private void PtpGpioBtn_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new subview rather than reusing the previous instance.
            PtpContentControl.Content = new GlobalPtpGpio(globalPtp906xVM);
        }
        private void PtpInstance0Btn_Click(object sender, RoutedEventArgs e)
        {
            PtpContentControl.Content = new GlobalPtpInstance0(globalPtp906xVM);
        }

        private void PtpInstance1Btn_Click(object sender, RoutedEventArgs e)
        {
            PtpContentControl.Content = new GlobalPtpInstance1(globalPtp906xVM);
        }
    }
}
