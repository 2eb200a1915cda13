/*
 * User control that builds its XAML-declared content and defines two click-event handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for SecureBootMsgExchange.xaml
    /// </summary>
    public partial class SecureBootMsgExchange : UserControl
    {
        public SecureBootMsgExchange()
        {
            // Builds the XAML-declared elements; fields for named elements stay null until this
            // runs.
            InitializeComponent();
        }

        private void RsaKeyPath_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Rsa_Click(object sender, RoutedEventArgs e)
        {

        }

    }
}
