/*
 * Code-behind for a WPF control that shows per-port QoS queue settings, built from either of two
 * view models, PortQosVM or PortQos906xVM. Each constructor keeps its view model in the matching
 * field and makes it the DataContext, so XAML bindings read from whichever one was passed in. The
 * other field stays null. The click handlers do no data work: each anchors one named menu below
 * its button and opens it, and the menu's items and their effects come from the markup and the
 * bound view model.
 */
using PeldaLor.ViewModels;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortQosQueue.xaml 的交互逻辑
    /// </summary>
    public partial class PortQosQueue : UserControl
    {
        /// <summary>
        /// Set only by the constructor that takes a PortQosVM; it stays null when the control is
        /// built with the 906x view model, so code reading it must first check which model is
        /// present.
        /// </summary>
        public PortQosVM portQosVM;
        /// <summary>
        /// Counterpart of portQosVM: set only by the PortQos906xVM constructor, and null otherwise.
        /// </summary>
        public PortQos906xVM portQos906xVM;
        /// <summary>
        /// DataContext is set before InitializeComponent, so the elements created from the XAML
        /// inherit the view model as their binding source as soon as they exist.
        /// </summary>
        public PortQosQueue(PortQosVM portQosVM)
        {
            this.portQosVM = portQosVM;
            this.DataContext = this.portQosVM;
            InitializeComponent();
        }
        /// <summary>
        /// Mirrors the other constructor for the 906x view model and leaves portQosVM null.
        /// </summary>
        public PortQosQueue(PortQos906xVM portQos906xVM)
        {
            this.portQos906xVM = portQos906xVM;
            this.DataContext = this.portQos906xVM;
            InitializeComponent();
        }

        /// <summary>
        /// Target and placement are assigned before IsOpen, so the menu opens already positioned
        /// directly below its button.
        /// </summary>
        private void QueueSchedCombBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            QueueSchedCombMenu.PlacementTarget = QueueSchedCombBtn;
            QueueSchedCombMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            QueueSchedCombMenu.IsOpen = true;
        }

        /// <summary>
        /// The eight per-queue handlers, queues 0 to 7, repeat this pattern and pair QueueNSchedBtn
        /// with QueueNSchedMenu by name; adding a queue needs a new handler and matching element
        /// names in the markup.
        /// </summary>
        private void Queue0SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue0SchedMenu.PlacementTarget = Queue0SchedBtn;
            Queue0SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue0SchedMenu.IsOpen = true;
        }

        private void Queue1SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue1SchedMenu.PlacementTarget = Queue1SchedBtn;
            Queue1SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue1SchedMenu.IsOpen = true;
        }

        private void Queue2SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue2SchedMenu.PlacementTarget = Queue2SchedBtn;
            Queue2SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue2SchedMenu.IsOpen = true;
        }

        private void Queue3SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue3SchedMenu.PlacementTarget = Queue3SchedBtn;
            Queue3SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue3SchedMenu.IsOpen = true;
        }

        private void Queue4SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue4SchedMenu.PlacementTarget = Queue4SchedBtn;
            Queue4SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue4SchedMenu.IsOpen = true;
        }

        private void Queue5SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue5SchedMenu.PlacementTarget = Queue5SchedBtn;
            Queue5SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue5SchedMenu.IsOpen = true;
        }

        private void Queue6SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue6SchedMenu.PlacementTarget = Queue6SchedBtn;
            Queue6SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue6SchedMenu.IsOpen = true;
        }

        private void Queue7SchedBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Queue7SchedMenu.PlacementTarget = Queue7SchedBtn;
            Queue7SchedMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Queue7SchedMenu.IsOpen = true;
        }
    }
}
