/*
 * Modal yes/no prompt: each button stores its answer in ReturnValue and closes the window, so
 * callers read ReturnValue after the window closes.
 */
using MahApps.Metro.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// OTPcheck.xaml 的交互逻辑
    /// </summary>
    public partial class OTPcheck : System.Windows.Window
    {
        /// <summary>
        /// Starts at 0, so closing the window without either button reads the same as No.
        /// </summary>
        uint returnValue;
        public uint ReturnValue
        {
            get { return returnValue; }
            set { returnValue = value; }
        }


        public OTPcheck()
        {
            InitializeComponent();
        }
        
        private void NoBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ReturnValue = 0;

            this.Close();
        }

        private void OkBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // 1 marks confirmation.
            ReturnValue = 1;
            this.Close();
        }
    }
}
