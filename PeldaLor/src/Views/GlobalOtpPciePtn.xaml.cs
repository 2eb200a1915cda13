/*
 * PCIe OTP view bound to the given GlobalOtpVM that collapses the P10 and P11 program controls
 * when the saved interface is Ethernet or binary.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    // GlobalOtpPciePtn.xaml 的互動邏輯
    public partial class GlobalOtpPciePtn : UserControl
    {
        public GlobalOtpPciePtn(GlobalOtpVM globalOtpVM)
        {
            this.DataContext = globalOtpVM;
            InitializeComponent();

            //PCIe programming is only available over UART & USB
            if ((ToolConfig.SavedIF == ToolConfig.Interface.ETHERNET) || (ToolConfig.SavedIF == ToolConfig.Interface.BINARY))
            {
                P10Program.Visibility = Visibility.Collapsed;
                P11Program.Visibility = Visibility.Collapsed;
            }
        }
    }
}
