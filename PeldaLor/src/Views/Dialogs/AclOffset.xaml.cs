/*
 * Dialog window whose constructor loads its XAML content and whose one click handler just closes
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for AclOffset.xaml
    /// </summary>
    public partial class AclOffset : Window
    {
        public AclOffset()
        {
            InitializeComponent();
        }

        private void OffsetBtn_Click(object sneder, RoutedEventArgs e) {
            // No DialogResult is set before closing.
            Close();
        }

    }
}
