/*
 * Shows the OTP stacking settings bound to a shared GlobalOtpVM and opens the stacking-role,
 * S0-enable and S1-enable drop-down menus below their buttons. DataContext is set before
 * InitializeComponent, so bindings resolve against the view model as soon as the XAML loads. The
 * Program element is hidden when the saved interface is binary or Ethernet.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalOtpStacking.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalOtpStacking : UserControl
    {
        public GlobalOtpStacking(ViewModels.GlobalOtpVM globalOtpVM)
        {
            this.DataContext = globalOtpVM;
            InitializeComponent();
            // Hidden rather than Collapsed keeps the element's layout space, so the rest of the
            // view does not move.
            if (Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.BINARY || Utilities.ToolConfig.SavedIF == Utilities.ToolConfig.Interface.ETHERNET)
                this.Program.Visibility = Visibility.Hidden;
        }
        private void StackingRoleBtn_Click(object sender, RoutedEventArgs e)
        {
            StackingRoleMenu.PlacementTarget = this.StackingRoleBtn;
            StackingRoleMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            StackingRoleMenu.IsOpen = true;
        }
        /// <summary>
        /// The S0 and S1 menus follow the role menu's pattern: the target and placement are set
        /// before IsOpen so each popup appears under its own button.
        /// </summary>
        private void S0EnableBtn_Click(object sender, RoutedEventArgs e)
        {
            S0EnableMenu.PlacementTarget = this.S0EnableBtn;
            S0EnableMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            S0EnableMenu.IsOpen = true;
        }
        private void S1EnableBtn_Click(object sender, RoutedEventArgs e)
        {
            S1EnableMenu.PlacementTarget = this.S1EnableBtn;
            S1EnableMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            S1EnableMenu.IsOpen = true;
        }
    }
}
