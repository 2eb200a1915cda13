/*
 * A window over the routing page's GlobalRoutingVM whose select button toggles its own label
 * between "Select all" and "Deselect all" and sets the net check flag in ToolConfig of the
 * selected stack unit to match the click.
 */
namespace PeldaLor.Views.Dialogs {
    public partial class RoutingNetRoute : System.Windows.Window {
        public PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM;

        public RoutingNetRoute( PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM, bool inputIsHostContent) {
            this.globalRoutingVM = globalRoutingVM;
            this.DataContext = this.globalRoutingVM;
            this.InitializeComponent();
        }

        private void Select_all_Click(object sender, System.Windows.RoutedEventArgs e) {
            // The button's label carries the toggle state: while it reads "Select all" a click
            // sets the flag and relabels the button, and any other label clears the flag and
            // restores "Select all".
            if (this.select_all.Content.ToString() == "Select all") {
                this.select_all.Content = "Deselect all";
                // Each stack unit 0 to 3 has its own flag; for any other unit value no flag
                // changes, though the label still flips.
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
    }
}
