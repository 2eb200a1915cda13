/*
 * Window whose bindings use an UpdateImage906xVM created in its constructor and exposed through a
 * public field. DataContext is set before InitializeComponent, so it is already present while the
 * markup loads.
 */
using System.Windows;
using PeldaLor.ViewModels;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for UpdateImage906x.xaml
    /// </summary>
    public partial class UpdateImage906x : Window
    {
        public UpdateImage906xVM updateImage906xVM;
        public UpdateImage906x()
        {
            updateImage906xVM = new UpdateImage906xVM();
            this.DataContext = updateImage906xVM;
            InitializeComponent();
        }
    }
}
