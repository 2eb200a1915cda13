namespace PeldaLor.Views.Dialogs {
    public partial class RoutingStaticRoute : RoutingRouteDialog {
        public RoutingStaticRoute( PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM, bool inputIsHostContent)
            : base(globalRoutingVM) {
            this.InitializeComponent();
        }

        private void SelectBtn_Click(object sender, System.Windows.RoutedEventArgs e) {

        }

        private void Select_all_Click(object sender, System.Windows.RoutedEventArgs e) {
            bool selectAllRows = ToggleSelectAll(this.select_all);
            switch (PeldaLor.Utilities.ToolConfig.SelectedSwitchUnit) {
                case 0:
                    PeldaLor.Utilities.ToolConfig.IsStaticCheck = selectAllRows;
                    break;
                case 1:
                    PeldaLor.Utilities.ToolConfig.IsStaticCheck_S1 = selectAllRows;
                    break;
                case 2:
                    PeldaLor.Utilities.ToolConfig.IsStaticCheck_S2 = selectAllRows;
                    break;
                case 3:
                    PeldaLor.Utilities.ToolConfig.IsStaticCheck_S3 = selectAllRows;
                    break;
            }
        }
    }
}
