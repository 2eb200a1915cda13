/*
 * Shows mirror settings bound to the given GlobalMirrorVM and, when the port button is clicked,
 * opens the port menu directly beneath that button.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalMirror.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalMirror : UserControl
    {
        public GlobalMirror(GlobalMirrorVM globalMirrorVM)
        {
            DataContext = globalMirrorVM;
            InitializeComponent();
        }

        private void MirroringPort_Click(object sender, RoutedEventArgs e)
        {
            // The anchor and placement are set before IsOpen so the menu appears under the button.
            MirroringPortMenu.PlacementTarget = MirroringPortBtn;
            MirroringPortMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            MirroringPortMenu.IsOpen = true;
            return;
        }
    }
}
