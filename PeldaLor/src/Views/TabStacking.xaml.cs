using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for TabStacking.xaml
    /// </summary>
    public partial class TabStacking : UserControl
    {
        public GlobalStackingVM globalStackingVM;
        public GlobalStacking globalStacking;

        public TabStacking()
        {

            globalStackingVM = new GlobalStackingVM();
            DataContext = this.globalStackingVM;

            // InitializeComponent must run before StackingContentControl is touched, since the
            // named control from the XAML is only assigned during this call.
            InitializeComponent();

            globalStacking = new GlobalStacking(globalStackingVM);
            StackingContentControl.Content = globalStacking;
        }

        /// <summary>
        /// Each call builds a fresh GlobalStacking view for the given model and replaces whatever
        /// the content area held before. The model first takes the stacking list TabSwitch may
        /// have imported since.
        /// </summary>
        public void RefreshContext(GlobalStackingVM globalStackingVM)
        {
            globalStackingVM.TakeStackingConfig();
            this.StackingContentControl.Content = new GlobalStacking(globalStackingVM);
        }
    }
}
