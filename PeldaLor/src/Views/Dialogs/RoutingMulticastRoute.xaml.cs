namespace PeldaLor.Views.Dialogs {
    public partial class RoutingMulticastRoute : System.Windows.Window {
        /// <summary>
        /// Shared routing view model. It is also the DataContext, and the same instance is handed
        /// to the MaskSetting dialog.
        /// </summary>
        public PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM;

        /// <summary>
        /// Add_Click reads this as the new multicast entry once the mask dialog has closed.
        /// </summary>
        public string StrValue { get; set; }

        public RoutingMulticastRoute( PeldaLor.ViewModels.GlobalRoutingVM globalRoutingVM, bool inputIsHostContent) {
            this.globalRoutingVM = globalRoutingVM;
            // DataContext is set before InitializeComponent, so the XAML bindings find the routing
            // view model as soon as they are created.
            this.DataContext = this.globalRoutingVM;
            this.InitializeComponent();
            bool check = false;
            bool state = false;
            // Only units 0 to 3 have their own flags. Any other unit leaves both flags false, so
            // the ports become read-only, the don't-care box is hidden and it shows unchecked.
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
            // Restores the don't-care box from the flag that Dont_care_Click stored for this unit,
            // so the choice survives reopening the dialog.
            if (check)
                dont_care.IsChecked = true;
            else
                dont_care.IsChecked = false;
            // With the routing firewall off for this unit, the port fields cannot be edited and
            // the don't-care option is not offered.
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

        /// <summary>
        /// ShowDialog blocks, so the entry is added only after the mask dialog closes. The dialog
        /// result is not checked, so the add runs however the dialog was closed.
        /// </summary>
        private void Add_Click(object sender, System.Windows.RoutedEventArgs e) {
            PeldaLor.ViewModels.GlobalRoutingVM _dataSettings = ((PeldaLor.ViewModels.GlobalRoutingVM)(this.DataContext));
            MaskSetting maskSetting_window = new MaskSetting(this.globalRoutingVM);
            // Owning the mask dialog keeps it above this window and ties its lifetime to it.
            maskSetting_window.Owner = this;
            maskSetting_window.ShowDialog();
            _dataSettings.addMultiEntry(this.StrValue);
        }

        private void SelectBtn_Click(object sender, System.Windows.RoutedEventArgs e) {

        }


        /// <summary>
        /// Locks or unlocks the port fields and stores the choice in the selected unit's flag,
        /// which the constructor reads on the next opening. For a unit outside 0 to 3 only the
        /// fields change.
        /// </summary>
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

        /// <summary>
        /// ContainerFromElement gives null when the double click lands outside a row, such as on a
        /// header or empty space, and the handler then does nothing.
        /// </summary>
        private void Row_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            System.Windows.Controls.DataGridRow row =
                System.Windows.Controls.ItemsControl.ContainerFromElement((System.Windows.Controls.DataGrid)sender, e.OriginalSource as System.Windows.DependencyObject) as System.Windows.Controls.DataGridRow;
            if (row == null) return;

            // The row found above only confirms that a row was hit. The item marked is the grid's
            // current selection.
            PeldaLor.ViewModels.EntryRoutingMultiVM item = (PeldaLor.ViewModels.EntryRoutingMultiVM)this.RoutingMultiList.SelectedItem;
            item.IsCheck = true;
        }

        /// <summary>
        /// The button caption doubles as the toggle state. Changing the "Select all" text here or
        /// in the XAML changes which branch runs.
        /// </summary>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (this.select_all.Content.ToString() == "Select all") {
                this.select_all.Content = "Deselect all";
                // Only the selected unit's multicast check flag changes. For a unit outside 0 to 3
                // only the caption flips.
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
    }
}
