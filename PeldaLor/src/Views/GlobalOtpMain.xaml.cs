/*
 * Lists every local capture adapter reported by Pcap.Net in a drop-down menu. When one is picked,
 * the device and its MAC address are written into the view model that is the DataContext. Each
 * adapter's MAC is read once while the menu is built and kept per item, so a click only formats
 * it. NicBtn opens the menu beneath itself and shows the chosen adapter's description.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using PcapDotNet.Core;
using PcapDotNet.Core.Extensions;
using PcapDotNet.Packets.Ethernet;
using System.Linq;

namespace PeldaLor.Views
{
    // GlobalOtpMain.xaml 的互動邏輯
    public partial class GlobalOtpMain : UserControl
    {
        public GlobalOtpVM globalOtpVM;  // 全局OTP狀態               
        private IList<LivePacketDevice> allDevices;
        /// <summary>
        /// Caption shown on NicBtn until an adapter is chosen.
        /// </summary>
        private string selectedEtherIfView = "Select An Interface";

        public GlobalOtpMain(GlobalOtpVM globalOtpVM)
        {
            this.DataContext = globalOtpVM;
            InitializeComponent();
            allDevices = LivePacketDevice.AllLocalMachine;
            var findstyle = this.FindResource("MenuItemStyle") as Style;
            BrushConverter bc = new BrushConverter();
            for (int i = 0; i < allDevices.Count; i++)
            {
                LivePacketDevice device = allDevices[i];
                MenuItem deviceMI = new MenuItem();
                deviceMI.Header = device.Description;
                deviceMI.Style = findstyle;
                deviceMI.Background = (Brush)bc.ConvertFrom("#1C1C1C");
                deviceMI.Foreground = Brushes.LightGray;
                byte[] macResult = new byte[6];
                // 支持IP的過濾器版本無法取MAC，會raise exception
                try
                {
                    // Reading the MAC is guarded with its conversion, so an adapter whose MAC
                    // cannot be read falls back to zeros below.
                    MacAddress mac = device.GetMacAddress();
                    // ToValue gives the 48-bit MAC as a number. On a little-endian machine its low
                    // six bytes come out last octet first, so they are copied and reversed.
                    // Example: 00:11:22:33:44:55 yields 55 44 33 22 11 00, reversed to 00 11 22 33
                    // 44 55.
                    byte[] byteMAC = BitConverter.GetBytes((long)mac.ToValue());
                    Array.Copy(byteMAC, 0, macResult, 0, 6);
                    Array.Reverse(macResult);
                }
                catch
                {
                    for (int k = 0; k < 6; k++)
                        macResult[k] = 0;
                }
                // device, deviceMI and macResult are declared inside the loop, so each closure
                // captures its own iteration's values and reports its own adapter.
                deviceMI.Click += (sender, e) =>
                {
                    NicBtn.Content = deviceMI.Header.ToString();
                    NicBtn.FontSize = 12;
                    GlobalOtpVM selectedVM = (GlobalOtpVM)this.DataContext;
                    selectedVM.SelectedEtherIfDevice = device;
                    string selectedEtherMac = "";
                    // Joins six uppercase two-digit hex bytes with colons, e.g. 00:11:22:33:44:55.
                    // An adapter whose MAC read failed yields 00:00:00:00:00:00.
                    for (int j = 0; j < 6; j++)
                    {
                        selectedEtherMac += macResult[j].ToString("X2");
                        if (j < 5)
                            selectedEtherMac += ":";
                    }
                    selectedVM.SelectedEtherMac = selectedEtherMac;
                };
                // add menu item
                NicMenu.Items.Add(deviceMI);
            }

            NicBtn.Content = selectedEtherIfView;
        }

        private void NicBtn_Click(object sender, RoutedEventArgs e)
        {
            NicMenu.PlacementTarget = NicBtn; //將 Popup 的依附物件設定為按鈕本身
            NicMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            NicMenu.IsOpen = true;
        }
    }
}
