namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM
    {
        /// <summary>
        /// The message box of loadJsonConfig, kept out of its body: the console converter loads
        /// this view model under Mono, which has no WPF and fails every method whose body names a
        /// WPF type, so only this one, when a message is due, may fail.
        /// </summary>
        private static void ShowMessage(string text)
        {
            System.Windows.MessageBox.Show(text);
        }
    }
}
