/*
 * Code-behind for a PCIe OTP view. It only keeps the given view model in globalOtpVM and sets it
 * as DataContext ahead of InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    // GlobalOtpPcie.xaml 的互動邏輯
    public partial class GlobalOtpPcie : UserControl
    {
        public GlobalOtpVM globalOtpVM; // 全局OTP狀態
        public GlobalOtpPcie(GlobalOtpVM globalOtpPcieVM)
        {
            globalOtpVM = globalOtpPcieVM;
            this.DataContext = globalOtpVM;
            InitializeComponent();
        }

    }
}
