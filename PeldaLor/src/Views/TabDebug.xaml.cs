/*
 * Hosts the debug tab and swaps which debug view fills DebugContentControl. The constructor builds
 * both view models and one view of each kind, then uses ToolConfig.SelectedToolVersion to choose
 * the DataContext, which button is shown and the first view. RefreshContext applies that same
 * choice again later, and each click handler puts a newly built view in place.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// TabDebug.xaml 的互動邏輯
    /// </summary>
    public partial class TabDebug : UserControl
    {
        /// <summary>
        /// These view fields hold only the instances built in the constructor; later switches
        /// create new views and leave these fields unchanged.
        /// </summary>
        public DebugPacket debugPacket;
        public TabDebugVM tabDebugVM;
        public DebugMibCounter debugMibCounter;
        public DebugMibCounterVM debugMibCounterVM;

        public TabDebug()
        {
            tabDebugVM = new TabDebugVM();
            debugPacket = new DebugPacket(tabDebugVM);
            debugMibCounterVM = new DebugMibCounterVM();
            debugMibCounter = new DebugMibCounter(debugMibCounterVM);

            // NORVOLIO906X starts on the MIB counter view; every other chip family starts on the
            // packet tester.
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
            {
                // DataContext is assigned before InitializeComponent so the XAML bindings see it
                // from the start.
                this.DataContext = debugMibCounterVM;

                InitializeComponent();

                // The named controls exist only once InitializeComponent has run, so these lines
                // must follow it.
                PacketTester_Btn.Visibility = Visibility.Hidden;
                MibCounter_Btn.Visibility = Visibility.Visible;
                DebugContentControl.Content = debugMibCounter;
            }
            else
            {
                this.DataContext = tabDebugVM;

                InitializeComponent();

                PacketTester_Btn.Visibility = Visibility.Visible;
                MibCounter_Btn.Visibility = Visibility.Hidden;
                DebugContentControl.Content = debugPacket;
            }
        }

        private void PacketBtn_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a new view but reuses tabDebugVM, so state kept in the view model
            // carries over between switches.
            DebugContentControl.Content = new DebugPacket(tabDebugVM);
        }

        private void RegBatchBtn_Click(object sender, RoutedEventArgs e)
        {
            DebugContentControl.Content = new DebugRegBatch();
        }

        /// <summary>
        /// The tabDebugVM argument is used only in the non-NORVOLIO906X branch; the NORVOLIO906X
        /// branch ignores it and keeps the existing debugMibCounterVM.
        /// </summary>
        public void RefreshContext(TabDebugVM tabDebugVM)
        {
            if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
            {
                PacketTester_Btn.Visibility = Visibility.Hidden;
                MibCounter_Btn.Visibility = Visibility.Visible;

                this.DataContext = debugMibCounterVM;
                DebugContentControl.Content = new DebugMibCounter(debugMibCounterVM);
            }
            else
            {
                PacketTester_Btn.Visibility = Visibility.Visible;
                MibCounter_Btn.Visibility = Visibility.Hidden;

                // This replaces the field, so later PacketBtn_Click views bind to this model as
                // well.
                this.tabDebugVM = tabDebugVM;
                this.DataContext = tabDebugVM;
                DebugContentControl.Content = new DebugPacket(this.tabDebugVM);
            }
        }

        private void SwitchRegBatchBtn_Click(object sender, RoutedEventArgs e)
        {
            DebugContentControl.Content = new DebugSwitchRegBatch();
        }

        private void MibCounterBtn_Click(object sender, RoutedEventArgs e)
        {
            DebugContentControl.Content = new DebugMibCounter(debugMibCounterVM);
        }
    }
}
