/*
 * Shows the FRER counters by binding its markup to the shared view model it receives; its only
 * logic is storing that model.
 */
using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for GlobalFrerCounters.xaml
    /// </summary>
    public partial class GlobalFrerCounters : UserControl
    {
        public GlobalFrerVM globalFrerVM;

        public GlobalFrerCounters(GlobalFrerVM globalFrerVM)
        {
            this.globalFrerVM = globalFrerVM;
            this.DataContext = globalFrerVM;

            InitializeComponent();

        }
    }
}
