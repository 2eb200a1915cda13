/*
 * Hosts the flash-programming dialog as a user control bound to a ProgramFlashVM that it creates
 * itself. The view model is assigned as DataContext before InitializeComponent, so bindings
 * declared in the markup find it as soon as they are built.
 */
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ProgramFlash.xaml
    /// </summary>
    public partial class ProgramFlash : UserControl
    {
        ProgramFlashVM programFlashVM;
        public ProgramFlash()
        {
            programFlashVM = new ProgramFlashVM();
            this.DataContext = programFlashVM;
            InitializeComponent();
        }

        private void Browse_Btn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Program_Btn_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
