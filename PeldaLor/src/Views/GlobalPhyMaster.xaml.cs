/*
 * Hosts the global PHY master view: it is bound to the view model passed in, its buttons open
 * context menus below themselves, and clicking the picture opens a PHYMaster window modally.
 */
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace PeldaLor.Views
{
    public partial class GlobalPhyMaster : UserControl
    {
        public GlobalPhyMaster(GlobalPhyMasterVM globalPhyMasterVM)
        {
            // Set before InitializeComponent so the bindings built from the markup resolve against
            // the view model at once.
            DataContext = globalPhyMasterVM;
            InitializeComponent();
        }

        private void GigaInitBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenMenuBelow(phyidMenu, phyidBtn);
        }

        private void MappingBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenMenuBelow(MappingMenu, MappingBtn);
        }

        private void PreambleBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenMenuBelow(PreambleMenu, PreambleBtn);
        }

        private void QMPicture_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PHYMaster dialog = new PHYMaster();
            // ShowDialog blocks this handler until the window closes.
            dialog.ShowDialog();
        }

        private static void OpenMenuBelow(ContextMenu menu, UIElement anchor)
        {
            menu.PlacementTarget = anchor;
            menu.Placement = PlacementMode.Bottom;
            menu.IsOpen = true;
        }
    }
}
