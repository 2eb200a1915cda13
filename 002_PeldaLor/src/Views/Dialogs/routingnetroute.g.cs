namespace PeldaLor.Views.Dialogs {
    public class RoutingNetRoute : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        public PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM;

        internal RoutingNetRoute RoutingNetRouteDialog;

        internal System.Windows.Controls.DataGrid RoutingNetworkList;

        internal System.Windows.Controls.DataGridComboBoxColumn NetIPtype;

        internal System.Windows.Controls.Button select_all;

        private bool _contentLoaded;

        public RoutingNetRoute( PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM, bool inputIsHostContent) {
            this.globalRoutingVM = globalRoutingVM;
            this.DataContext = this.globalRoutingVM;
            this.InitializeComponent();
        }

        private void Select_all_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (this.select_all.Content.ToString() == "Select all") {
                this.select_all.Content = "Deselect all";
                switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                    case 0:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck = true;
                        break;
                    case 1:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck_S1 = true;
                        break;
                    case 2:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck_S2 = true;
                        break;
                    case 3:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck_S3 = true;
                        break;
                }
            }
            else {
                this.select_all.Content = "Select all";
                switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                    case 0:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck = false;
                        break;
                    case 1:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck_S1 = false;
                        break;
                    case 2:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck_S2 = false;
                        break;
                    case 3:
                        PeldaLor.Utilities.ToolConfig.IsNetCheck_S3 = false;
                        break;
                }

            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TalnoLor;component/views/dialogs/routingnetroute.xaml", System.UriKind.Relative);

#line 1 "..\..\..\..\views\dialogs\RoutingNetRoute.xaml"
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
                    this.RoutingNetRouteDialog = ((RoutingNetRoute)(target));
                    return;
                case 2:
                    this.RoutingNetworkList = ((System.Windows.Controls.DataGrid)(target));
                    return;
                case 3:
                    this.NetIPtype = ((System.Windows.Controls.DataGridComboBoxColumn)(target));
                    return;
                case 4:
                    this.select_all = ((System.Windows.Controls.Button)(target));

#line 67 "..\..\..\..\views\dialogs\RoutingNetRoute.xaml"
                    this.select_all.Click += new System.Windows.RoutedEventHandler(this.Select_all_Click);

#line default
#line hidden
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
