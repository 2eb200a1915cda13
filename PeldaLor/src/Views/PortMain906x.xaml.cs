/*
 * Builds the workspace for one switch port. The constructor creates one view model per tab
 * (general, VLAN, QoS, isolation, storm control, traffic, PTP) plus a separate page view model
 * used as the DataContext, then shows the General tab. Each tab button builds a fresh view around
 * the stored view model, so state held in a view model survives tab switches while the view is
 * recreated. LayoutRefresh returns to the General tab and reapplies the PTP button's visibility.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.ViewModels;
using static PeldaLor.Utilities.ToolConfig;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Windows.Threading;
using PcapDotNet.Packets;
using PcapDotNet.Packets.Ethernet;
using System.Security.RightsManagement;

namespace PeldaLor.Views
{
    /// <summary>
    /// Interaction logic for PortMain906x.xaml
    /// </summary>
    public partial class PortMain906x : UserControl
    {
        /// <summary>
        /// Port index passed to every tab view model and to the General, isolation, storm control,
        /// traffic and PTP views.
        /// </summary>
        private PortIndex portNum;
        private SwitchIndex switchNum;

        /// <summary>
        /// Created once in the constructor and reused on every later click of the matching tab.
        /// </summary>
        public PortGeneral906xVM portGeneral906xVM;
        public PortVlan906xVM portVlan906xVM;
        public PortQos906xVM portQos906xVM;
        public PortIsolationVM portIsolationVM;
        public PortStormControlVM portStormControlVM;
        public PortTrafficVM portTrafficVM;
        public PortPtpVM portPtpVM;

        public PortMain906x(PortIndex inputPortNum, SwitchIndex switchNum)
        {
            portNum = inputPortNum;

            portGeneral906xVM = new PortGeneral906xVM(this.portNum, switchNum);
            portVlan906xVM = new PortVlan906xVM(this.portNum, switchNum);
            portQos906xVM = new PortQos906xVM(this.portNum, switchNum);
            portIsolationVM = new PortIsolationVM(this.portNum, switchNum);
            portStormControlVM = new PortStormControlVM(this.portNum, switchNum);
            portTrafficVM = new PortTrafficVM(this.portNum, switchNum);
            portPtpVM = new PortPtpVM(this.portNum, switchNum);
            this.DataContext = new PortMain906xVM(this.portNum, switchNum);

            // Must run after the view models exist and before PortContentControl or PortPTP_Btn
            // are used, because the generated code assigns those named elements here.
            InitializeComponent();

            // Native Port工作台显示切换
            // Native Port General显示
            PortContentControl.Content = new PortGeneral906x(portGeneral906xVM, portNum);

            // Both branches leave the PTP button invisible; only the second collapses it, which
            // also frees its layout space, while Hidden keeps the space.
            if (SavedIF == Interface.BINARY)
            {
                PortPTP_Btn.Visibility = Visibility.Hidden;
            }
            else
            {
                PortPTP_Btn.Visibility = Visibility.Hidden;
                PortPTP_Btn.Visibility = Visibility.Collapsed;
            }
        }

        #region 按键操作

        private void PortGenBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortGeneral906x(portGeneral906xVM, portNum);
        }

        private void PortVlanBtn_Click(object sender, RoutedEventArgs e)
        {
            // The VLAN and QoS views take only their view model, with no port index.
            PortContentControl.Content = new PortVlan(portVlan906xVM);
        }

        private void PortQosBtn_Click(object sender, RoutedEventArgs e)
        {
            // Passing the 906x view model selects PortQos's 906x constructor; its sub-tab buttons
            // then choose a view model by tool version.
            PortContentControl.Content = new PortQos(portQos906xVM);
        }

        //更改9063后Button的显示可能会乱
        public void LayoutRefresh()
        {
            // Native Port General显示
            PortContentControl.Content = new PortGeneral906x(portGeneral906xVM, portNum);

            // Same visibility rule as the constructor, reapplied so the button follows the current
            // SavedIF value.
            if (SavedIF == Interface.BINARY)
            {
                PortPTP_Btn.Visibility = Visibility.Hidden;
            }
            else
            {
                PortPTP_Btn.Visibility = Visibility.Hidden;
                PortPTP_Btn.Visibility = Visibility.Collapsed;
            }
        }

        private void PortIsoBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortIsolation(portIsolationVM, portNum);
        }

        private void PortStormBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortStormControl(portStormControlVM, portNum);
        }

        private void PortTrafficBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortTraffic(portTrafficVM, portNum);
        }

        private void PortPTPBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortPTP(portPtpVM, portNum);
        }

        #endregion

    }
}
