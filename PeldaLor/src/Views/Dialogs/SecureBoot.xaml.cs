/*
 * A window that swaps its content pane between the key generation view and the secure image
 * message exchange view, opening on key generation, and stores a folder the user picks as
 * ToolConfig.PythonInstallPath.
 */
namespace PeldaLor.Views.Dialogs {
    public partial class SecureBoot : System.Windows.Window {

        public SecureBoot() {
            this.InitializeComponent();
            this.SecureBootContent.Content = new SecureBootKeysGen();
        }

        private void KeysBtn_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Each click builds a new view instance to replace the shown one.
            this.SecureBootContent.Content = new SecureBootKeysGen();

        }

        private void SecureImageBtn_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.SecureBootContent.Content = new SecureBootMsgExchange();
        }

        private void PythonPath_Click(object sender, System.Windows.RoutedEventArgs e) {
            System.String fileSel = "";
            System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult r = fb.ShowDialog();
            // A cancelled or closed folder dialog leaves the stored path as it was.
            if (r != System.Windows.Forms.DialogResult.OK)
                return;
            fileSel = fb.SelectedPath.ToString();
            PeldaLor.Utilities.ToolConfig.PythonInstallPath = fileSel;
        }
    }
}
