/*
 * Hosts the QoS page for one port and swaps its inner area between four sub-views: priority
 * decoding, priority remarking, queue and bound-port settings. It works with either the general
 * PortQosVM or the 906x view model. The constructor used decides which field is filled, and the
 * other field stays null. Both constructors open on priority decoding.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for PortQos.xaml
    /// </summary>
    public partial class PortQos : UserControl
    {
        /// <summary>
        /// Set only by the PortQosVM constructor; the sub-tab buttons use it when the tool version
        /// is OBRODEX.
        /// </summary>
        public PortQosVM portQosVM = null;

        /// <summary>
        /// Set only by the PortQos906xVM constructor; the sub-tab buttons use it when the tool
        /// version is NORVOLIO906X.
        /// </summary>
        public PortQos906xVM portQos906xVM = null;

        public PortQos(PortQosVM portQosVM)
        {
            this.portQosVM = portQosVM;
            this.DataContext = this.portQosVM;
            InitializeComponent();
            PortQosContentControl.Content = new PortQosPriDec(this.portQosVM);
        }

        public PortQos(PortQos906xVM portQos906xVM)
        {
            this.portQos906xVM = portQos906xVM;
            this.DataContext = this.portQos906xVM;
            InitializeComponent();
            PortQosContentControl.Content = new PortQosPriDec(this.portQos906xVM);
        }

        private void QosPdBtn_Click(object sender, RoutedEventArgs e)
        {
            // The view model is picked by SelectedToolVersion, not by which constructor ran, so
            // the two must agree or the sub-view receives a null field. Any other version leaves
            // the content unchanged. The other three buttons follow the same rule.
            if (ToolConfig.SelectedToolVersion == ToolVersion.OBRODEX) PortQosContentControl.Content = new PortQosPriDec(portQosVM);
            else if (ToolConfig.SelectedToolVersion == ToolVersion.NORVOLIO906X) PortQosContentControl.Content = new PortQosPriDec(portQos906xVM);
        }

        private void QosPrBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SelectedToolVersion == ToolVersion.OBRODEX) PortQosContentControl.Content = new PortQosPriRmk(portQosVM);
            else if (ToolConfig.SelectedToolVersion == ToolVersion.NORVOLIO906X) PortQosContentControl.Content = new PortQosPriRmk(portQos906xVM);
        }

        private void QosQsBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SelectedToolVersion == ToolVersion.OBRODEX) PortQosContentControl.Content = new PortQosQueue(portQosVM);
            else if (ToolConfig.SelectedToolVersion == ToolVersion.NORVOLIO906X) PortQosContentControl.Content = new PortQosQueue(portQos906xVM);
        }

        private void QosBpBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SelectedToolVersion == ToolVersion.OBRODEX) PortQosContentControl.Content = new PortQosBoundPort(portQosVM);
            else if (ToolConfig.SelectedToolVersion == ToolVersion.NORVOLIO906X) PortQosContentControl.Content = new PortQosBoundPort(portQos906xVM);
        }
    }
}
