namespace PeldaLor.Views.Dialogs {
    public class RoutingMulticastRoute : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        public PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM;

        internal RoutingMulticastRoute RoutingMulticastRouteDialog;

        internal System.Windows.Controls.DataGrid RoutingMultiList;

        internal System.Windows.Controls.DataGridComboBoxColumn IpTypeEnum;

        internal System.Windows.Controls.DataGridTextColumn sport;

        internal System.Windows.Controls.DataGridTextColumn Dport;

        internal System.Windows.Controls.Label dont_care_label;

        internal System.Windows.Controls.CheckBox dont_care;

        internal System.Windows.Controls.Button select_all;

        private bool _contentLoaded;

        public string StrValue { get; set; }

        public RoutingMulticastRoute( PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM, bool inputIsHostContent) {
            this.globalRoutingVM = globalRoutingVM;
            this.DataContext = this.globalRoutingVM;
            this.InitializeComponent();
            bool check = false;
            bool state = false;
            switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                case 0:
                    state = PeldaLor.Utilities.ToolConfig.RoutingFirewall;
                    check = PeldaLor.Utilities.ToolConfig.Dontcare;
                    break;
                case 1:
                    state = PeldaLor.Utilities.ToolConfig.RoutingFirewall_S1;
                    check = PeldaLor.Utilities.ToolConfig.Dontcare_S1;
                    break;
                case 2:
                    state = PeldaLor.Utilities.ToolConfig.RoutingFirewall_S2;
                    check = PeldaLor.Utilities.ToolConfig.Dontcare_S2;
                    break;
                case 3:
                    state = PeldaLor.Utilities.ToolConfig.RoutingFirewall_S3;
                    check = PeldaLor.Utilities.ToolConfig.Dontcare_S3;
                    break;
            }
            if (check)
                dont_care.IsChecked = true;
            else
                dont_care.IsChecked = false;
            if (!state) {
                sport.IsReadOnly = true;
                Dport.IsReadOnly = true;
                dont_care.Visibility = System.Windows.Visibility.Collapsed;
                dont_care_label.Visibility = System.Windows.Visibility.Collapsed;
            }
            else {
                sport.IsReadOnly = false;
                Dport.IsReadOnly = false;
                dont_care.Visibility = System.Windows.Visibility.Visible;
                dont_care_label.Visibility = System.Windows.Visibility.Visible;            
            }
        }

        private void Add_Click(object sender, System.Windows.RoutedEventArgs e) {
            PeldaLor.ViewModels.GlobalRoutingVM _dataSettings = ((PeldaLor.ViewModels.GlobalRoutingVM)(this.DataContext));
            MaskSetting maskSetting_window = new MaskSetting(this.globalRoutingVM);
            maskSetting_window.Owner = this;
            maskSetting_window.ShowDialog();
            _dataSettings.addMultiEntry(this.StrValue);
        }

        private void SelectBtn_Click(object sender, System.Windows.RoutedEventArgs e) {

        }


        private void Dont_care_Click(object sender, System.Windows.RoutedEventArgs e) {
            if ((dont_care.IsChecked == true)) {
                sport.IsReadOnly = true;
                Dport.IsReadOnly = true;
                switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                    case 0:
                        PeldaLor.Utilities.ToolConfig.Dontcare = true;
                        break;
                    case 1:
                        PeldaLor.Utilities.ToolConfig.Dontcare_S1 = true;
                        break;
                    case 2:
                        PeldaLor.Utilities.ToolConfig.Dontcare_S2 = true;
                        break;
                    case 3:
                        PeldaLor.Utilities.ToolConfig.Dontcare_S3 = true;
                        break;
                }
            }
            else {
                sport.IsReadOnly = false;
                Dport.IsReadOnly = false;
                switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                    case 0:
                        PeldaLor.Utilities.ToolConfig.Dontcare = false;
                        break;
                    case 1:
                        PeldaLor.Utilities.ToolConfig.Dontcare_S1 = false;
                        break;
                    case 2:
                        PeldaLor.Utilities.ToolConfig.Dontcare_S2 = false;
                        break;
                    case 3:
                        PeldaLor.Utilities.ToolConfig.Dontcare_S3 = false;
                        break;
                }

            }
        }

        private void Row_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            System.Windows.Controls.DataGridRow row =
                System.Windows.Controls.ItemsControl.ContainerFromElement((System.Windows.Controls.DataGrid)sender, e.OriginalSource as System.Windows.DependencyObject) as System.Windows.Controls.DataGridRow;
            if (row == null) return;

            PeldaLor.ViewModels.EntryRoutingMultiVM item = (PeldaLor.ViewModels.EntryRoutingMultiVM)this.RoutingMultiList.SelectedItem;
            item.IsCheck = true;
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (this.select_all.Content.ToString() == "Select all") {
                this.select_all.Content = "Deselect all";
                switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                    case 0:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck = true;
                        break;
                    case 1:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck_S1 = true;
                        break;
                    case 2:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck_S2 = true;
                        break;
                    case 3:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck_S3 = true;
                        break;
                }
            }
            else {
                this.select_all.Content = "Select all";
                switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                    case 0:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck = false;
                        break;
                    case 1:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck_S1 = false;
                        break;
                    case 2:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck_S2 = false;
                        break;
                    case 3:
                        PeldaLor.Utilities.ToolConfig.IsMultiCheck_S3 = false;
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
            System.Uri resourceLocater = new System.Uri("/TalnoLor;component/views/dialogs/routingmulticastroute.xaml", System.UriKind.Relative);

#line 1 "..\..\..\..\views\dialogs\RoutingMulticastRoute.xaml"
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
                    this.RoutingMulticastRouteDialog = ((RoutingMulticastRoute)(target));
                    return;
                case 2:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Add_Click);
                    return;
                case 3:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.SelectBtn_Click);
                    return;
                case 4:
                    this.RoutingMultiList = ((System.Windows.Controls.DataGrid)(target));
                    return;
                case 6:
                    this.IpTypeEnum = ((System.Windows.Controls.DataGridComboBoxColumn)(target));
                    return;
                case 7:
                    this.sport = ((System.Windows.Controls.DataGridTextColumn)(target));
                    return;
                case 8:
                    this.Dport = ((System.Windows.Controls.DataGridTextColumn)(target));
                    return;
                case 9:
                    this.dont_care_label = ((System.Windows.Controls.Label)(target));
                    return;
                case 10:
                    this.dont_care = ((System.Windows.Controls.CheckBox)(target));
                    this.dont_care.Click += new System.Windows.RoutedEventHandler(this.Dont_care_Click);
                    return;
                case 11:
                    this.select_all = ((System.Windows.Controls.Button)(target));

#line 170 "..\..\..\..\views\dialogs\RoutingMulticastRoute.xaml"
                    this.select_all.Click += new System.Windows.RoutedEventHandler(this.Button_Click);

#line default
#line hidden
                    return;
            }
            this._contentLoaded = true;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId) {
                case 5:

#line 37 "..\..\..\..\views\dialogs\RoutingMulticastRoute.xaml"
                    ((System.Windows.Style)(target)).Setters.Add(new System.Windows.EventSetter(System.Windows.UIElement.MouseDownEvent, new System.Windows.Input.MouseButtonEventHandler(this.Row_DoubleClick)));

#line default
#line hidden
                    break;
            }
        }
    }
}
