/*
 * Sets up the OTP RSA key page so that only the buttons for the saved interface are visible. Over
 * I2C, the two Exe buttons carry the program-key captions and the Send buttons are hidden. On any
 * other interface, the page is labelled Ethernet, the Send buttons take those captions and the Exe
 * buttons are hidden.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    public partial class GlobalOtpRSA
    {
        private enum RsaMode
        {
            RSA2048,
            RSA3072,
        }

        private enum HashMode
        {
            MD5,
            SHA1,
            SHA256,
        }

        private RsaMode rsamode;
        private HashMode hashMode;

        public GlobalOtpRSA()
        {
            InitializeComponent();
            // Every interface value other than I2C falls into the Ethernet branch. Hidden leaves
            // the unused pair's layout space in place, so the visible pair stays where the XAML
            // puts it.
            if (ToolConfig.SavedIF == ToolConfig.Interface.I2C)
            {
                Interface.Content = "I2C Interface";
                Exe_RSA_Key.Content = "Program Internal RSA Key";
                Exe_AES_Key.Content = "Program External RSA Key";
                Send_RSA_Key.Visibility = Visibility.Hidden;
                Send_AES_Key.Visibility = Visibility.Hidden;
            }
            else
            {
                Interface.Content = "Ethernet";
                Send_RSA_Key.Content = "Program Internal RSA Key";
                Send_AES_Key.Content = "Program External RSA Key";
                Exe_RSA_Key.Visibility = Visibility.Hidden;
                Exe_AES_Key.Visibility = Visibility.Hidden;
            }
        }

        private void Rsa_Click(object sender, RoutedEventArgs e)
        {
        }

        private void RsaKeyPath_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ExeRSAKey_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ExeAESKey_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SendRSAKey_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SendAESKey_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
