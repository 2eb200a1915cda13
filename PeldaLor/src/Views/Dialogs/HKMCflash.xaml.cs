/*
 * A window whose content area holds a fresh CombineFlash view at startup and on the Combine
 * button, and a fresh ProgramFlash view on the Program button.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    public partial class HKMCflash : Window
    {
        public HKMCflash()
        {
            InitializeComponent();
            // Ensure default content is loaded on startup
            QUARIRENContent.Content = new CombineFlash();
        }

        private void Combine_Btn_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a new view, so nothing entered in the previous one carries over.
            QUARIRENContent.Content = new CombineFlash();
        }

        private void Program_Btn_Click(object sender, RoutedEventArgs e)
        {
            QUARIRENContent.Content = new ProgramFlash();
        }
    }
}
