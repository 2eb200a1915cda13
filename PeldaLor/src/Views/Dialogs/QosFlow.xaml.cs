using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Help window opened from the question-mark picture of the Priority Decision page of GlobalQosPriDec.
    /// </summary>
    public partial class QosFlow : Window
    {
        public QosFlow()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
