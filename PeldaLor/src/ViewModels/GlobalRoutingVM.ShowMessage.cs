namespace PeldaLor.ViewModels
{
    public partial class GlobalRoutingVM
    {
        /// <summary>
        /// The message box of loadJsonConfig and selectStaticEntry, kept out of their bodies: the
        /// console converter loads this view model under Mono, and the tests select a static
        /// route through it there; Mono has no WPF and fails every method whose body names a WPF
        /// type, so only this one, when a message is due, may fail.
        /// </summary>
        private static void ShowMessage(string text)
        {
            System.Windows.MessageBox.Show(text);
        }
    }
}
