using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Help window opened from the question-mark picture of the xMII settings of PortGeneral906x.
    /// </summary>
    public partial class RGMIIRxDelay : Window
    {
        public RGMIIRxDelay()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
