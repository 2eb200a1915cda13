/*
 * Shows the QoS priority-decoding settings for either view model type, with a button that opens
 * the priority menu below itself.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for PortQosPriDec.xaml
    /// </summary>
    public partial class PortQosPriDec : UserControl
    {
        public PortQosVM portQosVM = null;

        public PortQos906xVM portQos906xVM = null;

        /// <summary>
        /// Each constructor fills only its own field and uses it as the DataContext, so the XAML
        /// binds to whichever view model was given.
        /// </summary>
        public PortQosPriDec(PortQosVM portQosVM)
        {
            this.portQosVM = portQosVM;
            this.DataContext = this.portQosVM;
            InitializeComponent();
        }

        public PortQosPriDec(PortQos906xVM portQos906xVM)
        {
            this.portQos906xVM = portQos906xVM;
            this.DataContext = this.portQos906xVM;
            InitializeComponent();
        }

        private void PriorityBtn_Click(object sender, RoutedEventArgs e)
        {
            // Anchoring and placement are set before IsOpen so the menu opens directly beneath the
            // button.
            PriorityMenu.PlacementTarget = PriorityBtn;
            PriorityMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            PriorityMenu.IsOpen = true;
        }
    }
}
