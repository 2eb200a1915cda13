/*
 * Shows the stream identification settings bound to the shared view model. When the saved
 * interface is binary, it checks the table range typed into the start and end boxes as each box
 * loses focus.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for GlobalFrerStream.xaml
    /// </summary>
    public partial class GlobalFrerStream : UserControl
    {
        public GlobalFrerVM globalFrerVM;

        public GlobalFrerStream(GlobalFrerVM globalFrerVM)
        {
            this.globalFrerVM = globalFrerVM;
            this.DataContext = this.globalFrerVM;

            InitializeComponent();

        }

        private void Start_End_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
            {
                uint start, end;
                // Both boxes must parse as unsigned integers from 1 to 95, with start not above
                // end. For example, 10 and 5 fail, 0 and 3 fail, and text that is not a number
                // fails. A failure only shows a message and leaves the text as typed.
                if (!uint.TryParse(Start_Box.Text, out start) || !uint.TryParse(End_Box.Text, out end) ||
                   (!(start >= 1 && start <= 95)) ||
                   (!(end >= 1 && end <= 95)) ||
                   (start > end))
                {
                    MessageBox.Show("Invalid Stream Identification Table Range.");
                }
            }
            
        }
    }
}
