/*
 * Hosts an SRP settings area whose inner content region shows a GlobalSrpDre panel built over the
 * view model given to the constructor. The Dre and Fqtss buttons each put a new GlobalSrpDre, over
 * that same shared view model, into the region; the Dynamic button does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Newtonsoft.Json;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalSrp.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalSrp : UserControl
    {
        public GlobalSrpVM globalSrpVM;

        private void SrpDreBtn_Click(object sender, RoutedEventArgs e)
        {
            this.SrpContentControl.Content = new GlobalSrpDre(globalSrpVM);
        }

        private void SrpFqtssBtn_Click(object sender, RoutedEventArgs e)
        {
            this.SrpContentControl.Content = new GlobalSrpDre(globalSrpVM);
        }

        private void SrpDynamicBtn_Click(object sender, RoutedEventArgs e)
        {
            
        }

        public GlobalSrp(GlobalSrpVM globalSrpVM)
        {
            this.globalSrpVM = globalSrpVM;
            this.DataContext = this.globalSrpVM;
            InitializeComponent();
            // Fills the region at start, before any click. This must come after
            // InitializeComponent, which creates SrpContentControl.
            SrpContentControl.Content = new GlobalSrpDre(this.globalSrpVM);
        }
    }
}
