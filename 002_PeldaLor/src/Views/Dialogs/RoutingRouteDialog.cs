namespace PeldaLor.Views.Dialogs {
    /// <summary>
    /// What the static, multicast and network route dialogs share: the routing view model they
    /// show (their DataContext) and the "Select all" / "Deselect all" button.
    /// </summary>
    public class RoutingRouteDialog : System.Windows.Window {
        public PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM;

        /// <summary>The XAML compiler asks for a public parameterless constructor on a root type that has x:Name.</summary>
        public RoutingRouteDialog() {
        }

        protected RoutingRouteDialog(PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM) {
            this.globalRoutingVM = globalRoutingVM;
            this.DataContext = this.globalRoutingVM;
        }

        /// <summary>
        /// Flips the button between "Select all" and "Deselect all"; true when it was "Select all",
        /// that is when every row of the selected switch unit is now to be ticked.
        /// </summary>
        protected static bool ToggleSelectAll(System.Windows.Controls.ContentControl selectAll) {
            bool selectAllRows = selectAll.Content.ToString() == "Select all";
            selectAll.Content = selectAllRows ? "Deselect all" : "Select all";
            return selectAllRows;
        }
    }
}
