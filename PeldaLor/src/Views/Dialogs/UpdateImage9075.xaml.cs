/*
 * Code-behind for the 9075 image-update window, whose data context is an UpdateImage9075VM. The
 * constructor and Calibrate_Check_Click keep the calibration checkbox, the calibration-name
 * controls and ToolConfig.Isgencali in step, so the choice carries over to the next window. The
 * host-number field is shown only when the saved interface is Ethernet. The button handlers open
 * the speed and channel menus and set ToolConfig.Calibrate9075.
 */
using PeldaLor.Utilities;
using MahApps.Metro.Controls;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Win32;
using PeldaLor.ViewModels;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// UpdateImage9075.xaml 的互動邏輯
    /// </summary>
    public partial class UpdateImage9075 : Window
    {
        public UpdateImage9075VM updateImage9075VM;

        public UpdateImage9075()
        {
            // The view model is in place before InitializeComponent, so the bindings it creates
            // find their source at once.
            updateImage9075VM = new UpdateImage9075VM();

            DataContext = updateImage9075VM;

			InitializeComponent();
            // The checkbox is restored from ToolConfig.Isgencali; Hidden, unlike Collapsed, keeps
            // the controls' layout space.
            if (ToolConfig.Isgencali == true)
            {
                Calibrate_Check.IsChecked = true;
                Calibrate_name_lbl.Visibility=Visibility.Visible;
                calibrate_name_txt.Visibility = Visibility.Visible;
            }
            else
            {
                Calibrate_Check.IsChecked = false;
                Calibrate_name_lbl.Visibility = Visibility.Hidden;
                calibrate_name_txt.Visibility = Visibility.Hidden;

            }
            // Host 1 is the default whether or not the field is shown.
            Host_Num.Text = "1";
            if (ToolConfig.SavedIF==ToolConfig.Interface.ETHERNET)
            {
                Host_Num.Visibility = Visibility.Visible;
                Host_Num_Label.Visibility = Visibility.Visible;
            }
            else
            {
                Host_Num.Visibility = Visibility.Hidden;
                Host_Num_Label.Visibility = Visibility.Hidden;
            }
            
        }

        private void SpeedBtn_Click(object sender, RoutedEventArgs e)
        {
            // Opening the menu in code anchors it below its button.
            SpeedMenu.PlacementTarget = SpeedBtn;
            SpeedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SpeedMenu.IsOpen = true;
        }

        private void ChannelBtn_Click(object sender, RoutedEventArgs e)
        {
            ChannelMenu.PlacementTarget = ChannelBtn;
            ChannelMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ChannelMenu.IsOpen = true;
        }

        private void Calibrate_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the shared flag; nothing in this window clears it.
            ToolConfig.Calibrate9075 = true;
        }

        private void Calibrate_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Calibrate_Check.IsChecked == true)
            {
                ToolConfig.Isgencali = true;
                Calibrate_name_lbl.Visibility = Visibility.Visible;
                calibrate_name_txt.Visibility = Visibility.Visible;
            }
            else
            {
                ToolConfig.Isgencali = false;
                Calibrate_name_lbl.Visibility = Visibility.Hidden;
                calibrate_name_txt.Visibility = Visibility.Hidden;
            }

        }
        /// <summary>
        /// Refreshes the name controls from the checkbox without writing ToolConfig.Isgencali,
        /// unlike Calibrate_Check_Click.
        /// </summary>
        public void calibraion_chk()
        {
            if (Calibrate_Check.IsChecked == true)
            {
                Calibrate_name_lbl.Visibility = Visibility.Visible;
                calibrate_name_txt.Visibility = Visibility.Visible;
            }
            else
            {
                Calibrate_name_lbl.Visibility = Visibility.Hidden;
                calibrate_name_txt.Visibility = Visibility.Hidden;
            }
        }
    }
}
