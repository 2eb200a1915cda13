/*
 * Lets the user pick zone A and zone B flash image files for combining. The control creates a
 * CombineFlashVM as its data context, and stores each chosen path in that view model while also
 * showing it in a label. The speed and channel buttons open their context menus below themselves,
 * and the calibrate button sets a shared ToolConfig flag.
 */
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Forms;
using PeldaLor.Utilities;
using Newtonsoft.Json;
using System.Windows.Threading;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// CombineFlash.xaml 的交互逻辑
    /// </summary>
    public partial class CombineFlash : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Public so hosting code can read the chosen zone paths from it.
        /// </summary>
        public CombineFlashVM combineFlashVM;

        public CombineFlash()
        {
            // The view model is assigned before InitializeComponent, so bindings declared in the
            // XAML find it as soon as they are created.
            this.combineFlashVM = new CombineFlashVM();
            this.DataContext = this.combineFlashVM;
            this.InitializeComponent();
        }

        private void ZoneB_Btn_Click(object sender, RoutedEventArgs e)
        {
            using (OpenFileDialog load = new OpenFileDialog())
            {
                load.InitialDirectory = @System.Windows.Forms.Application.StartupPath;
                DialogResult selectResult = load.ShowDialog();
                if (selectResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The path goes both to the view model and to the visible label; cancelling
                    // the picker leaves both unchanged.
                    combineFlashVM.ZoneBpath = load.FileName;
                    ZoneB_Path.Content = load.FileName;
                }
                else
                {
                    return;
                }
            }
        }

        private void ZoneA_Btn_Click(object sender, RoutedEventArgs e)
        {
            using (OpenFileDialog load = new OpenFileDialog())
            {
                load.InitialDirectory = @System.Windows.Forms.Application.StartupPath;
                DialogResult selectResult = load.ShowDialog();
                if (selectResult == System.Windows.Forms.DialogResult.OK)
                {
                    combineFlashVM.ZoneApath = load.FileName;
                    ZoneA_Path.Content = load.FileName;
                }
                else
                {
                    return;
                }
            }
        }

        private void Combine_Btn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SpeedBtn_Click(object sender, RoutedEventArgs e)
        {
            // The menu is anchored to its button on every click, so it always opens just below the
            // button.
            SpeedMenu.PlacementTarget = this.SpeedBtn;
            SpeedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SpeedMenu.IsOpen = true;
        }

        private void ChannelBtn_Click(object sender, RoutedEventArgs e)
        {
            ChannelMenu.PlacementTarget = this.ChannelBtn;
            ChannelMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ChannelMenu.IsOpen = true;
        }

        private void Calibrate_Click(object sender, RoutedEventArgs e)
        {
            // This handler only ever sets the flag to true.
            ToolConfig.CalibrateQUARIREN = true;
        }
    }
}
