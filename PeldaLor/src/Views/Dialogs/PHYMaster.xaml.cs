using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Help window opened from the question-mark picture of the PHY master page (GlobalPhyMaster).
    /// </summary>
    public partial class PHYMaster : Window
    {
        public PHYMaster()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
