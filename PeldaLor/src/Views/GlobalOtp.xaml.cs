/*
 * Hosts the OTP editor's function switcher: each button swaps a fresh child view into
 * GlobalOtpContentControl and updates the FunctionName label. The chosen function is remembered
 * per switch unit in four static ToolConfig slots, picked by ToolConfig.SelectedSwitchUnit (0 to
 * 3). PtnNumClick later reads that slot back to rebuild the matching view. The main, stacking,
 * PCIe and dual-image views all receive the same GlobalOtpVM instance, so values edited in one
 * stay visible after switching.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PeldaLor.Utilities; 
using PeldaLor.ViewModels;
using System.Windows.Threading;

namespace PeldaLor.Views
{
    // GlobalOtp.xaml 的互動邏輯
    public partial class GlobalOtp : UserControl
    {
        public GlobalOtpMain globalOtpMain;
        public GlobalOtpPciePtn globalOtpPciePtn;
        public GlobalOtpSecure globalOtpSecure;
        public GlobalOtpVM globalOtpVM; // 全局OTP狀態
        /// <summary>
        /// Stores the shared view model and makes it the DataContext before InitializeComponent. It
        /// then shows the main view and resets all four per-unit function slots to Main, so
        /// PtnNumClick starts from Main whichever unit is selected.
        /// </summary>
        public GlobalOtp(GlobalOtpVM globalOtpVM) 
        {
            this.globalOtpVM = globalOtpVM;
            this.DataContext = this.globalOtpVM;
            InitializeComponent(); 
            FunctionName.Content = "Secure Boot";
            GlobalOtpContentControl.Content = new GlobalOtpMain(globalOtpVM);
            ToolConfig.SelectedOtpFunction = ToolConfig.OtpFunction.Main;
            ToolConfig.SelectedOtpFunction_S1 = ToolConfig.OtpFunction.Main;
            ToolConfig.SelectedOtpFunction_S2 = ToolConfig.OtpFunction.Main;
            ToolConfig.SelectedOtpFunction_S3 = ToolConfig.OtpFunction.Main;

            // Builds five styled menu items headed "0" through "4", each routed to PtnNumClick.
            // The array has 0xFF slots, but only indexes 0 to MaxMenu-1 are filled.
            MenuItem[] PtnNumItem = new MenuItem[0xFF];
            // TryFindResource returns null instead of throwing when the key is absent. In that
            // case the items keep default styling plus the explicit colours and sizes set below.
            var findstyle = Application.Current.TryFindResource("MenuItemAclStyle") as Style;
            int MaxMenu = 5;
            for (int i = 0; i < MaxMenu; i++)
            {
                PtnNumItem[i] = new MenuItem();
                PtnNumItem[i].Style = findstyle;
                BrushConverter bc = new BrushConverter();
                PtnNumItem[i].Background = (Brush)bc.ConvertFrom("#1C1C1C");
                PtnNumItem[i].Foreground = Brushes.LightGray;
                PtnNumItem[i].FontSize = 16;
                PtnNumItem[i].Width = 60;
                PtnNumItem[i].Height = 25;
                PtnNumItem[i].BorderBrush = (Brush)bc.ConvertFrom("#1C1C1C");
                PtnNumItem[i].Header = i.ToString();
                // Using the routed ClickEvent means PtnNumClick receives the clicked item as
                // e.Source, which it casts back to read the header number.
                PtnNumItem[i].AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(PtnNumClick));
            }
        }

        /// <summary>
        /// Each function button follows the same pattern: record the function in the slot for the
        /// current switch unit, then replace the content with a new view instance. A
        /// SelectedSwitchUnit outside 0 to 3 matches no case, so no slot changes, but the view is
        /// still swapped.
        /// </summary>
        private void OtpMainBtn_Click(object sender, RoutedEventArgs e)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.SelectedOtpFunction = ToolConfig.OtpFunction.Main;
                    break;
                case 1:
                    ToolConfig.SelectedOtpFunction_S1 = ToolConfig.OtpFunction.Main;
                    break;
                case 2:
                    ToolConfig.SelectedOtpFunction_S2 = ToolConfig.OtpFunction.Main;
                    break;
                case 3:
                    ToolConfig.SelectedOtpFunction_S3 = ToolConfig.OtpFunction.Main;
                    break;
            }
            GlobalOtpContentControl.Content = new GlobalOtpMain(globalOtpVM);
            // Of the button handlers, only this one reassigns the host's DataContext, pointing it
            // back at the shared view model.
            this.DataContext = globalOtpVM;
            FunctionName.Content = "Main";
        }

        private void OtpStackingBtn_Click(object sender, RoutedEventArgs e)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.SelectedOtpFunction = ToolConfig.OtpFunction.Stacking;
                    break;
                case 1:
                    ToolConfig.SelectedOtpFunction_S1 = ToolConfig.OtpFunction.Stacking;
                    break;
                case 2:
                    ToolConfig.SelectedOtpFunction_S2 = ToolConfig.OtpFunction.Stacking;
                    break;
                case 3:
                    ToolConfig.SelectedOtpFunction_S3 = ToolConfig.OtpFunction.Stacking;
                    break;
            }
            GlobalOtpContentControl.Content = new GlobalOtpStacking(globalOtpVM);
            FunctionName.Content = "Stacking OTP Configuration";
        }

        private void OtpPcieBtn_Click(object sender, RoutedEventArgs e)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.SelectedOtpFunction = ToolConfig.OtpFunction.Pcie;
                    break;
                case 1:
                    ToolConfig.SelectedOtpFunction_S1 = ToolConfig.OtpFunction.Pcie;
                    break;
                case 2:
                    ToolConfig.SelectedOtpFunction_S2 = ToolConfig.OtpFunction.Pcie;
                    break;
                case 3:
                    ToolConfig.SelectedOtpFunction_S3 = ToolConfig.OtpFunction.Pcie;
                    break;
            }
            GlobalOtpContentControl.Content = new GlobalOtpPciePtn(globalOtpVM);
            FunctionName.Content = "Pcie";
        }

        private void OtpSecureBtn_Click(object sender, RoutedEventArgs e)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.SelectedOtpFunction = ToolConfig.OtpFunction.Secure;
                    break;
                case 1:
                    ToolConfig.SelectedOtpFunction_S1 = ToolConfig.OtpFunction.Secure;
                    break;
                case 2:
                    ToolConfig.SelectedOtpFunction_S2 = ToolConfig.OtpFunction.Secure;
                    break;
                case 3:
                    ToolConfig.SelectedOtpFunction_S3 = ToolConfig.OtpFunction.Secure;
                    break;
            }
            // GlobalOtpSecure is constructed without the view model, so it does not receive the
            // GlobalOtpVM passed to the other views.
            GlobalOtpContentControl.Content = new GlobalOtpSecure();
            FunctionName.Content = "Secure Boot";
        }

        private void OtpDualImgBtn_Click(object sender, RoutedEventArgs e)
        {
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    ToolConfig.SelectedOtpFunction = ToolConfig.OtpFunction.DualImg;
                    break;
                case 1:
                    ToolConfig.SelectedOtpFunction_S1 = ToolConfig.OtpFunction.DualImg;
                    break;
                case 2:
                    ToolConfig.SelectedOtpFunction_S2 = ToolConfig.OtpFunction.DualImg;
                    break;
                case 3:
                    ToolConfig.SelectedOtpFunction_S3 = ToolConfig.OtpFunction.DualImg;
                    break;
            }
            GlobalOtpContentControl.Content = new GlobalOtpDualImg(globalOtpVM);
            FunctionName.Content = "Dual Image";
        }

        /// <summary>
        /// Rebuilds the child view for whatever function is stored in the current unit's slot. For
        /// example, with unit 2 and SelectedOtpFunction_S2 = Pcie, it shows a new GlobalOtpPciePtn.
        /// Only Main, Secure and Pcie map to views here; any other function shows a message box
        /// instead.
        /// </summary>
        private void PtnNumClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var selects = e.Source as MenuItem;
                // Header holds the string set in the constructor, so this parses "0" to "4". If
                // Source is not a MenuItem, selects is null and the resulting exception is
                // reported by the catch below.
                int selectNum = Convert.ToInt32(selects.Header);
                // Starts at Main, so a unit number outside 0 to 3 leaves it unchanged and leads to
                // the main view.
                ToolConfig.OtpFunction SelectedOtpFunction = ToolConfig.OtpFunction.Main;
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        SelectedOtpFunction = ToolConfig.SelectedOtpFunction;
                        break;
                    case 1:
                        SelectedOtpFunction = ToolConfig.SelectedOtpFunction_S1;
                        break;
                    case 2:
                        SelectedOtpFunction = ToolConfig.SelectedOtpFunction_S2;
                        break;
                    case 3:
                        SelectedOtpFunction = ToolConfig.SelectedOtpFunction_S3;
                        break;
                }
                if (SelectedOtpFunction == ToolConfig.OtpFunction.Main)
                {
                    GlobalOtpContentControl.Content = new GlobalOtpMain(globalOtpVM);
                    var dataContextVM = (GlobalOtpVM)this.DataContext;
                   

                }
                else if (SelectedOtpFunction == ToolConfig.OtpFunction.Secure)
                {
                    GlobalOtpContentControl.Content = new GlobalOtpSecure();
                }
                else if (SelectedOtpFunction == ToolConfig.OtpFunction.Pcie)
                {
                    GlobalOtpContentControl.Content = new GlobalOtpPciePtn(globalOtpVM);
                }
                else { MessageBox.Show("to do next"); }
                
            }
            catch (Exception restart)
            {
                // Any failure is shown to the user as the full exception text rather than escaping
                // the event handler.
                MessageBox.Show(restart.ToString());
            }
        }

        /// <summary>
        /// Unlike the other buttons, this one leaves the per-unit function slots and FunctionName
        /// unchanged. PtnNumClick therefore still rebuilds the previously chosen function's view.
        /// </summary>
        private void OtpRegLockBtn_Click(object sender, RoutedEventArgs e)
        {
            // 連到 OTP Control Register Lock
            GlobalOtpContentControl.Content = new GlobalOtpRegLock();
        }
    }
}
