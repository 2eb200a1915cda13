using PeldaLor.ViewModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Stream filter page of GlobalPSFP, over the view model shared by the PSFP pages.
    /// </summary>
    public partial class GlobalPsfpStreamFilter : UserControl
    {
        public GlobalPsfpVM globalPsfpVM;

        public GlobalPsfpStreamFilter(GlobalPsfpVM globalPsfpVM)
        {
            this.globalPsfpVM = globalPsfpVM;
            DataContext = globalPsfpVM;
            InitializeComponent();

            BlockStreamEnable_Column.ItemsSource = new List<string> { "Disabled", "Enabled" };
        }
    }
}
