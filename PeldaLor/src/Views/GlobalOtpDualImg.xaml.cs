/*
 * Code-behind for the dual-image OTP view. It only stores the shared GlobalOtpVM and makes it the
 * DataContext before InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    // GlobalOtpDualImg.xaml 的互動邏輯
    public partial class GlobalOtpDualImg : UserControl
    {
        public GlobalOtpVM globalOtpVM; // 全局OTP狀態
        public GlobalOtpDualImg(GlobalOtpVM globalOtpVM)
        {
            this.globalOtpVM = globalOtpVM;
            this.DataContext = this.globalOtpVM;
            InitializeComponent();
        }
    }
}
