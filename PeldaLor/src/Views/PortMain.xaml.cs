/*
 * Hosts the settings page for one port on one switch. It builds one view model per sub-page up
 * front, all for that same port and switch. Each button shows a fresh view over the matching view
 * model, so values persist when switching between pages. The page opens on the general page, and
 * LayoutRefresh returns to it.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    public partial class PortMain : UserControl
    {
        ToolConfig.PortIndex portNum;
        ToolConfig.SwitchIndex switchNum;
        public PortGeneralVM portGeneralVM;
        public PortVlanVM portVlanVM;
        public PortQosVM portQosVM;
        public PortQbvVM portQbvVM;

        public PortMain(ToolConfig.PortIndex inputPortNum, ToolConfig.SwitchIndex switchNum)
        {
            portNum = inputPortNum;
            // Each sub-page view model is built from the constructor arguments, so one PortMain
            // always edits a single port on a single switch.
            portGeneralVM = new PortGeneralVM(portNum, switchNum);
            portVlanVM = new PortVlanVM(portNum, switchNum);
            portQosVM = new PortQosVM(portNum, switchNum);
            portQbvVM = new PortQbvVM(portNum, switchNum);
            this.DataContext = new PortMainVM(portNum, switchNum);
            InitializeComponent();
            PortContentControl.Content = new PortGeneral(portGeneralVM);
        }
              

        private void PortGenBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortGeneral(portGeneralVM);
        }

        private void PortVlanBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortVlan(portVlanVM);
        }

        private void PortQosBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortQos(portQosVM);
        }

        private void PortQbvBtn_Click(object sender, RoutedEventArgs e)
        {
            PortContentControl.Content = new PortQbv(portQbvVM);
        }

        public void LayoutRefresh()
        {
            PortContentControl.Content = new PortGeneral(portGeneralVM);
        }

    }
    
}
