using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// ACL aggregator entries of the 906x ACL page, over the page's GlobalAcl906xVM.
    /// </summary>
    public partial class AclAggregator : Window
    {
        public GlobalAcl906xVM globalAcl906xVM;

        public AclAggregator(GlobalAcl906xVM globalAcl906xVM)
        {
            this.globalAcl906xVM = globalAcl906xVM;
            this.DataContext = this.globalAcl906xVM;
            InitializeComponent();
        }

        private void AggreTgBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenMenuBelow(AggreTgMenu, AggreTgBtn);
        }

        private void AggrePieBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenMenuBelow(AggrePieMenu, AggrePieBtn);
        }

        private void AggreOperBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenMenuBelow(AggreOperMenu, AggreOperBtn);
        }

        /// <summary>
        /// Opens the menu under its button on a left click.
        /// </summary>
        private static void OpenMenuBelow(ContextMenu menu, UIElement anchor)
        {
            menu.PlacementTarget = anchor;
            menu.Placement = PlacementMode.Bottom;
            menu.IsOpen = true;
        }
    }
}
