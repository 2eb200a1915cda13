/*
 * PTP settings page for a port, bound to a PortPtpVM. Each of its six click handlers opens a
 * drop-down menu directly under the button that was pressed: it anchors the menu to that button,
 * sets bottom placement, then sets IsOpen. The menus and buttons are named controls from the XAML,
 * so the handlers rely on the constructor's InitializeComponent call.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Newtonsoft.Json;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortPTP.xaml 的互動邏輯
    /// </summary> 
    public partial class PortPTP : System.Windows.Controls.UserControl
    {   
        public PortPTP(PortPtpVM portPtpVM, ToolConfig.PortIndex inputPortNum)
        {
            this.DataContext = portPtpVM;
            InitializeComponent();
        }

        public void PortPtpEnableBtn_Click(object sender, RoutedEventArgs e)
        {
            // Target and placement are set before IsOpen becomes true, so the menu is positioned
            // against the button at the moment it opens. Each click repeats all three steps, so
            // the menu opens under its button every time.
            PortPtpEnableMenu.PlacementTarget = PortPtpEnable_Btn;
            PortPtpEnableMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            PortPtpEnableMenu.IsOpen = true;
        }

        public void ComputeDelayBtn_Click(object sender, RoutedEventArgs e)
        {
            ComputeDelayMenu.PlacementTarget = ComputeDelay_Btn;
            ComputeDelayMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ComputeDelayMenu.IsOpen = true;
        }

        public void ComputeRatioBtn_Click(object sender, RoutedEventArgs e)
        {
            ComputeRatioMenu.PlacementTarget = ComputeRatio_Btn;
            ComputeRatioMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ComputeRatioMenu.IsOpen = true;
        }

        public void IniLogSyncIntBtn_Click(object sender, RoutedEventArgs e)
        {
            IniLogSyncIntMenu.PlacementTarget = IniLogSyncInt_Btn;
            IniLogSyncIntMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            IniLogSyncIntMenu.IsOpen = true;
        }

        public void IniLogPdelReqIntBtn_Click(object sender, RoutedEventArgs e)
        {
            IniLogPdelReqIntMenu.PlacementTarget = IniLogPdelReqInt_Btn;
            IniLogPdelReqIntMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            IniLogPdelReqIntMenu.IsOpen = true;
        }

        /// <summary>
        /// Same three steps as the handlers above, for OperLogPdelReqIntMenu and its button.
        /// </summary>
        public void OperLogPdelReqIntBtn_Click(object sender, RoutedEventArgs e)
        {
            OperLogPdelReqIntMenu.PlacementTarget = OperLogPdelReqInt_Btn;
            OperLogPdelReqIntMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            OperLogPdelReqIntMenu.IsOpen = true;
        }
    }
}
