/*
 * Port isolation page for one port, bound to a PortIsolationVM, with one label and one checkbox
 * for each port from 0 to 14. The constructor first collapses the ports the saved chip lacks,
 * using ToolConfig.Savedchip and ToolConfig.SavedS0Chip. It then disables the checkbox of the port
 * it was given. Both steps need the named controls that InitializeComponent creates, and both are
 * fixed at construction, so nothing here reacts to a later chip change.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Newtonsoft.Json;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortIsolation.xaml 的互動邏輯
    /// </summary>
    public partial class PortIsolation : UserControl
    {
        /// <summary>
        /// Port this page was opened for, kept from the constructor; the constructor's own checks
        /// switch on the argument directly.
        /// </summary>
        private ToolConfig.PortIndex portNum;

        public PortIsolation(PortIsolationVM portIsolationVM, ToolConfig.PortIndex inputPortNum)
        {
            this.DataContext = portIsolationVM;
            portNum = inputPortNum;
            // Has to run before every visibility and IsEnabled change below, since it creates the
            // named labels and checkboxes they touch.
            InitializeComponent();

            // Ports 12 to 14 stay visible only for the 9075 V2/V3/VA chips. Every
            // other chip hides both their labels and their checkboxes.
            if (ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AV2 &&
                ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AV3 &&
                ToolConfig.Savedchip != ToolConfig.Chip.NORVOLIO9075AVA)
            {
                label_PortIsolation12.Visibility = Visibility.Collapsed;
                label_PortIsolation13.Visibility = Visibility.Collapsed;
                label_PortIsolation14.Visibility = Visibility.Collapsed;
                PortIsolation12.Visibility = Visibility.Collapsed;
                PortIsolation13.Visibility = Visibility.Collapsed;
                PortIsolation14.Visibility = Visibility.Collapsed;


                // Within the non-9075 branch, the 9068 chips also lose ports 0 to 3. Example:
                // NORVOLIO9068AV2 hides ports 0 to 3 and 12 to 14, leaving ports 4 to 11 visible.
                if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 ||
                    ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 ||
                    ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA)
                {
                    label_PortIsolation0.Visibility = Visibility.Collapsed;
                    label_PortIsolation1.Visibility = Visibility.Collapsed;
                    label_PortIsolation2.Visibility = Visibility.Collapsed;
                    label_PortIsolation3.Visibility = Visibility.Collapsed;
                    PortIsolation0.Visibility = Visibility.Collapsed;
                    PortIsolation1.Visibility = Visibility.Collapsed;
                    PortIsolation2.Visibility = Visibility.Collapsed;
                    PortIsolation3.Visibility = Visibility.Collapsed;
                }
          
                // This test reads SavedS0Chip rather than Savedchip, and runs only when Savedchip
                // is not a 9075 chip. A match also hides port 10, separately from the 9068 test
                // above.
                if (ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9054AVA)
                {
                    label_PortIsolation10.Visibility = Visibility.Collapsed;
                    PortIsolation10.Visibility = Visibility.Collapsed;
                }
            }

            // The checkbox for the edited port itself is disabled, so only other ports can be
            // toggled. A port hidden above may still be disabled here. A value outside P0 to
            // P14 leaves every checkbox enabled.
            switch (inputPortNum)
            {
                // Example: inputPortNum P5 disables only PortIsolation5 and leaves the enabled
                // state of the other fourteen checkboxes untouched.
                case ToolConfig.PortIndex.P0:
                     PortIsolation0.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P1:
                    PortIsolation1.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P2:
                    PortIsolation2.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P3:
                    PortIsolation3.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P4:
                    PortIsolation4.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P5:
                    PortIsolation5.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P6:
                    PortIsolation6.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P7:
                    PortIsolation7.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P8:
                    PortIsolation8.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P9:
                    PortIsolation9.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P10:
                    PortIsolation10.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P11:
                    PortIsolation11.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P12:
                    PortIsolation12.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P13:
                    PortIsolation13.IsEnabled = false;
                    break;
                case ToolConfig.PortIndex.P14:
                    PortIsolation14.IsEnabled = false;
                    break;
            }

        }
    }
}
