/*
 * Hosts a PTP settings page whose content area switches among basic, interval, PPS and
 * miscellaneous subviews. Each subview receives the GlobalPtp9075VM held in a field. That view
 * model is set as DataContext before InitializeComponent, and the basic subview is shown first.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPTP9075.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtp9075 : UserControl
    {
        /// <summary>
        /// Stored so that later tab clicks can pass the same view model to each new subview.
        /// </summary>
        public ViewModels.GlobalPtp9075VM globalPtp9075VM;
        public GlobalPtp9075(ViewModels.GlobalPtp9075VM globalPtp9075VM)
        {
            this.globalPtp9075VM = globalPtp9075VM;
            this.DataContext = this.globalPtp9075VM;
            InitializeComponent();
            this.PtpContentControl.Content = new GlobalPtpBasic_9075(this.globalPtp9075VM);
        }
        private void PtpBasicBtn_Click(object sender, RoutedEventArgs e)
        {
            // Each tab click replaces the content with a new subview built on the stored view
            // model.
            PtpContentControl.Content = new GlobalPtpBasic_9075(globalPtp9075VM);
        }
        private void PtpIntervalBtn_Click(object sender, RoutedEventArgs e)
        {
            globalPtp9075VM = globalPtp9075VM;
            this.DataContext = globalPtp9075VM;
            InitializeComponent();
            // The interval subview is created with the stored view model, the same one the other
            // tab buttons pass.
            PtpContentControl.Content = new GlobalPtp9075_Interval(globalPtp9075VM);
        }
        private void PtpPPSBtn_Click(object sender, RoutedEventArgs e)
        {
            PtpContentControl.Content = new GlobalPtp9075_PPS(globalPtp9075VM);
        }
        private void PtpMiscBtn_Click(object sender, RoutedEventArgs e)
        {
            PtpContentControl.Content = new GlobalPtp9075_MiscTab(globalPtp9075VM);
        }
    }
}
