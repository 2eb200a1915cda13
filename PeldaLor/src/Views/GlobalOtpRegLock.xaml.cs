using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// OTP control register lock page of GlobalOtp. Nothing in the tree declares a register lock
    /// step, so the page holds no control.
    /// </summary>
    public partial class GlobalOtpRegLock : UserControl
    {
        public GlobalOtpRegLock()
        {
            InitializeComponent();
        }
    }
}
