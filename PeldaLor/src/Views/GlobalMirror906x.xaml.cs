/*
 * Shows one of two mirror-function views, both sharing one GlobalMirror906xVM. Each function
 * button stores its mirror number, 1 or 2, in the ToolConfig field for the selected switch unit.
 * It then swaps in that function's view and darkens its own button to mark it active. The
 * constructor opens on function 1 without writing any mirror number.
 */
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media;
using MahApps.Metro.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalMirror906x.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalMirror906x : UserControl
    {
        public GlobalMirror906xVM globalMirror906xVM;
        public GlobalMirror906x(GlobalMirror906xVM globalMirror906xVM)
        {
            this.globalMirror906xVM = globalMirror906xVM;
            DataContext = this.globalMirror906xVM;

            InitializeComponent();

            // DarkGray marks the active function and Gray the inactive one. The colours are set
            // after InitializeComponent because the buttons exist only from then on.
            Function1_Btn.Background = Brushes.DarkGray;
            Function2_Btn.Background = Brushes.Gray;

            //預設為鏡像1
            GlobalMirrorContentControl.Content = new GlobalMirrorFunction(this.globalMirror906xVM);
      
        }
        
        private void MirrorFunction1_Click(object sender, RoutedEventArgs e)
        {
            // Units 0 to 3 each have their own mirror-number field. For example, unit 2 with
            // function 1 sets Mirror_no_S2 to 1. Any other unit value writes nothing, but the view
            // still switches.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Mirror_no = 1;
                    break;
                case 1:
                    ToolConfig.Mirror_no_S1 = 1;
                    break;
                case 2:
                    ToolConfig.Mirror_no_S2 = 1;
                    break;
                case 3:
                    ToolConfig.Mirror_no_S3 = 1;
                    break;
            }
            GlobalMirrorContentControl.Content = new GlobalMirrorFunction(globalMirror906xVM);
            Function1_Btn.Background = Brushes.DarkGray;
            Function2_Btn.Background = Brushes.Gray;
        }

        private void MirrorFunction2_Click(object sender, RoutedEventArgs e)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.Mirror_no = 2;
                    break;
                case 1:
                    ToolConfig.Mirror_no_S1 = 2;
                    break;
                case 2:
                    ToolConfig.Mirror_no_S2 = 2;
                    break;
                case 3:
                    ToolConfig.Mirror_no_S3 = 2;
                    break;
            }
            // Function 2 uses a separate view type but receives the same view model as function 1.
            GlobalMirrorContentControl.Content = new GlobalMirrorFunction_2(globalMirror906xVM);

            Function1_Btn.Background = Brushes.Gray;
            Function2_Btn.Background = Brushes.DarkGray;
        }

    }
}
