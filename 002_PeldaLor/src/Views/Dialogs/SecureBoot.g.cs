namespace PeldaLor.Views.Dialogs {
    public class SecureBoot : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        internal SecureBoot RoutingStaticRouteDialog;

        internal System.Windows.Controls.ContentControl SecureBootContent;

        private bool _contentLoaded;

        public SecureBoot() {
            this.InitializeComponent();
            this.SecureBootContent.Content = new SecureBootKeysGen();
        }

        private void KeysBtn_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.SecureBootContent.Content = new SecureBootKeysGen();

        }

        private void SecureImageBtn_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.SecureBootContent.Content = new SecureBootMsgExchange();
        }

        private void PythonPath_Click(object sender, System.Windows.RoutedEventArgs e) {
            System.String fileSel = "";
            System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult r = fb.ShowDialog();
            if (r != System.Windows.Forms.DialogResult.OK)
                return;
            fileSel = fb.SelectedPath.ToString();
            PeldaLor.Utilities.ToolConfig.PythonInstallPath = fileSel;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TalnoLor;component/views/dialogs/secureboot.xaml", System.UriKind.Relative);

#line 1 "..\..\..\..\views\dialogs\SecureBoot.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId) {
                case 1:
                    this.RoutingStaticRouteDialog = ((SecureBoot)(target));
                    return;
                case 2:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.KeysBtn_Click);
                    return;
                case 3:
                    this.SecureBootContent = ((System.Windows.Controls.ContentControl)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
