/*
 * A WPF user control that can be built around either of two view models, each through its own
 * constructor. The chosen view model is stored in its field and used as the data context. The
 * other field stays null. Eight click handlers, one for each queue from 0 to 7, open the matching
 * priority menu directly below that queue's button.
 */
using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortQosBoundPort.xaml 的交互逻辑
    /// </summary>
    public partial class PortQosBoundPort : UserControl
    {
        /// <summary>
        /// Public fields. Each constructor sets only one of these, so on any instance exactly one
        /// is non-null. Code that reads them must check which view model the control was built
        /// with.
        /// </summary>
        public PortQosVM portQosVM;
        public PortQos906xVM portQos906xVM;

        /// <summary>
        /// Assigns the field first and then sets the data context from it before loading the
        /// markup, so bindings see this view model when they are created.
        /// </summary>
        public PortQosBoundPort(PortQosVM portQosVM)
        {
            this.portQosVM = portQosVM;
            DataContext = this.portQosVM;
            InitializeComponent();
        }

        /// <summary>
        /// Mirrors the other constructor for the second view model type, with the same order of
        /// steps.
        /// </summary>
        public PortQosBoundPort(PortQos906xVM portQos906xVM)
        {
            this.portQos906xVM = portQos906xVM; 
            DataContext = this.portQos906xVM;
            InitializeComponent();
        }

        /// <summary>
        /// The queue number in a button name matches the priority menu number, so Queue0PriBtn
        /// opens Priority0Menu directly below itself.
        /// </summary>
        private void Queue0PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority0Menu.PlacementTarget = Queue0PriBtn;
            Priority0Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority0Menu.IsOpen = true;
        }

        private void Queue1PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority1Menu.PlacementTarget = Queue1PriBtn;
            Priority1Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority1Menu.IsOpen = true;
        }

        private void Queue2PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority2Menu.PlacementTarget = Queue2PriBtn;
            Priority2Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority2Menu.IsOpen = true;
        }

        /// <summary>
        /// Target and placement are set before IsOpen, because the menu works out its position when
        /// it opens.
        /// </summary>
        private void Queue3PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority3Menu.PlacementTarget = Queue3PriBtn;
            Priority3Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority3Menu.IsOpen = true;
        }

        private void Queue4PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority4Menu.PlacementTarget = Queue4PriBtn;
            Priority4Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority4Menu.IsOpen = true;
        }

        private void Queue5PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority5Menu.PlacementTarget = Queue5PriBtn;
            Priority5Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority5Menu.IsOpen = true;
        }

        private void Queue6PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority6Menu.PlacementTarget = Queue6PriBtn;
            Priority6Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority6Menu.IsOpen = true;
        }

        /// <summary>
        /// Queue 7 is the last of the eight queue handlers, each using the same three steps.
        /// </summary>
        private void Queue7PriBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Priority7Menu.PlacementTarget = Queue7PriBtn;
            Priority7Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Priority7Menu.IsOpen = true;
        }
    }
}
