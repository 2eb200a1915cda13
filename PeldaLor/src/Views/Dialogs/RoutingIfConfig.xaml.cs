/*
 * Configures routing interfaces through a window bound to a caller-supplied GlobalRoutingVM. The
 * ID column header changes depending on whether the source is VLAN-based. Closing is allowed only
 * if every routing interface passes the view model's close check. When the list is empty, the view
 * model must also accept entering filter mode. The select-all button toggles an interface-check
 * flag in ToolConfig chosen by the currently selected switch unit.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;


namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for RoutingIfConfig.xaml
    /// </summary>
    public partial class RoutingIfConfig : Window
    {
        public GlobalRoutingVM globalRoutingVM;

        public RoutingIfConfig(GlobalRoutingVM globalRoutingVM, bool inputIsHostContent)
        {
            this.globalRoutingVM = globalRoutingVM;
            this.DataContext = this.globalRoutingVM;

            InitializeComponent();

            this.Closing += OnWindowClosing;
            // A VLAN source labels the column VID; any other source labels it Interface ID.
            if(globalRoutingVM.IsVlanSource == false)
            {
                this.ID.Header = "Interface ID";
            }
            else
            {
                this.ID.Header = "VID";
            }
        }

        private void SelectBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        public void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // Interfaces are checked in list order. The first one that fails cancels the close,
            // and the rest are not checked.
            foreach(var intf in globalRoutingVM.RoutingInterfaceList)
            {
                bool result = globalRoutingVM.closeIntfWindow(intf, globalRoutingVM);
                if(!result)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // An empty list skips the loop above, so the only close condition is whether
            // enterFilterMode succeeds.
            if(globalRoutingVM.RoutingInterfaceList.Count == 0)
            {
                bool result = globalRoutingVM.enterFilterMode(globalRoutingVM);
                if(!result)
                {
                    e.Cancel = true;
                    return;
                }
            }
            e.Cancel = false;
        }

        private void Select_all_Click(object sender, RoutedEventArgs e)
        {
            // The button's own caption holds the toggle state. "Select all" sets the flag to true
            // and relabels the button, and any other caption clears the flag.
            if(select_all.Content.ToString() == "Select all")
            {
                this.select_all.Content = "Deselect all";
                // Units 0 to 3 each have their own flag. For any other unit value only the caption
                // changes.
                switch(ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsIntfCheck = true;
                        break;
                    case 1:
                        ToolConfig.IsIntfCheck_S1 = true;
                        break;
                    case 2:
                        ToolConfig.IsIntfCheck_S2 = true;
                        break;
                    case 3:
                        ToolConfig.IsIntfCheck_S3 = true;
                        break;
                }
            }
            else
            {
                this.select_all.Content = "Select all";
                switch(ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.IsIntfCheck = false;
                        break;
                    case 1:
                        ToolConfig.IsIntfCheck_S1 = false;
                        break;
                    case 2:
                        ToolConfig.IsIntfCheck_S2 = false;
                        break;
                    case 3:
                        ToolConfig.IsIntfCheck_S3 = false;
                        break;
                }
            }
        }
    }
}
