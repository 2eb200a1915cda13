/*
 * Shows the PSFP counters page, whose markup binds to the view model shared with the other PSFP
 * pages.
 */
using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    public partial class GlobalPsfpCounters : UserControl
    {
        public GlobalPsfpVM globalPsfpVM;

        public GlobalPsfpCounters(GlobalPsfpVM globalPsfpVM)
        {
            this.globalPsfpVM = globalPsfpVM;
            DataContext = globalPsfpVM;
            InitializeComponent();
        }
    }
}
