/*
 * Hosts several PTP pages in one content area. The constructor binds the control to the given view
 * model and shows the basic page. Each button handler then replaces the area's content with a
 * newly built page that gets the same view model, so all the pages read and write one shared
 * state.
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalPtp.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalPtp : UserControl
    {
        public GlobalPtpVM globalPtpVM;
        public GlobalPtp(GlobalPtpVM globalPtpVM)
        {
            this.globalPtpVM = globalPtpVM;
            this.DataContext = this.globalPtpVM;
            InitializeComponent();
            // Named elements exist only after InitializeComponent, so the default page has to be
            // assigned after that call.
            this.PtpContentControl.Content = new GlobalPtpBasic(this.globalPtpVM);
        }

        private void PtpBasicBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpContentControl.Content = new GlobalPtpBasic(globalPtpVM);
        }

        private void PtpIntervalBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpContentControl.Content = new GlobalPtpIntvl(globalPtpVM);
        }

        private void PtpTaiBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpContentControl.Content = new GlobalPtpTai(globalPtpVM);
        }

        private void PtpDebugBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpContentControl.Content = new GlobalPtpDebug(globalPtpVM);
        }

        private void PtpWizardBtn_Click(object sender, RoutedEventArgs e)
        {
            this.PtpContentControl.Content = new GlobalPtpWiz(globalPtpVM);
        }
    }
}
