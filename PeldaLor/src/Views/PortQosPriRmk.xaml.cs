/*
 * Shows the QoS priority-remarking settings for either view model type. Three buttons, for the
 * inner tag, the outer tag and DSCP, each open their own menu directly below themselves. Only the
 * field that matches the constructor used is non-null.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for PortQosPriRmk.xaml
    /// </summary>
    public partial class PortQosPriRmk : UserControl
    {
        public PortQosVM portQosVM = null;

        public PortQos906xVM portQos906xVM = null;

        /// <summary>
        /// DataContext is assigned before InitializeComponent, so bindings start out on the
        /// supplied view model.
        /// </summary>
        public PortQosPriRmk(PortQosVM portQosVM)
        {
            this.portQosVM = portQosVM;
            this.DataContext = this.portQosVM;
            InitializeComponent();
        }

        public PortQosPriRmk(PortQos906xVM portQos906xVM)
        {
            this.portQos906xVM = portQos906xVM;
            this.DataContext = this.portQos906xVM;
            InitializeComponent();
        }

        private void InnerTagBtn_Click(object sender, RoutedEventArgs e)
        {
            // Placement is set before IsOpen so the menu opens anchored under this button.
            InnerTagMenu.PlacementTarget = InnerTagBtn;
            InnerTagMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            InnerTagMenu.IsOpen = true;
        }

        private void OuterTagBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same order as the inner-tag handler, applied to the outer-tag menu.
            OuterTagMenu.PlacementTarget = OuterTagBtn;
            OuterTagMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            OuterTagMenu.IsOpen = true;
        }


        private void DscpBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same order again, for the DSCP menu and its button.
            DscpMenu.PlacementTarget = DscpBtn;
            DscpMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            DscpMenu.IsOpen = true;

        }
    }
}
