/*
 * Hosts the port Qbv settings page, bound to the PortQbvVM supplied by the caller. The admin
 * gate-state button is the one handler with behaviour: it opens its menu directly below the
 * button.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using static PeldaLor.Utilities.ToolConfig;
using System.Windows.Media.TextFormatting;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for PortQbv.xaml
    /// </summary>
    public partial class PortQbv : UserControl
    {
        public PortQbv(PortQbvVM portQbvVM)
        {
            // 设置数据上下文
            this.DataContext = portQbvVM;

            // Runs after DataContext is set, so the XAML bindings resolve against the supplied
            // view model from the start.
            InitializeComponent();

        }
        #region 按键操作
        private void AdminGSBtn_Click(object sender, RoutedEventArgs e)
        {
            // Target and placement are set before IsOpen so the menu appears under this button
            // when it opens.
            AdminAGSMenu.PlacementTarget = AdminGSBtn;
            AdminAGSMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            AdminAGSMenu.IsOpen = true;
        }

        private void ImportBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ExportBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ValidateBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {

        }
        private void ImportCtrBtn_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void ExportCtrBtn_Click(object sender, RoutedEventArgs e)
        {
            
        }
        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        #endregion


    }
}
