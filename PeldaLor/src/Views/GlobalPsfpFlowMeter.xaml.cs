/*
 * Sets up the flow meter page: it fills the choice lists of several grid columns, hides one column
 * under the binary interface and, only under that interface, checks the start and end range boxes
 * when they lose focus.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    public partial class GlobalPsfpFlowMeter : UserControl
    {
        public GlobalPsfpVM globalPsfpVM;

        public GlobalPsfpFlowMeter(GlobalPsfpVM globalPsfpVM)
        {
            this.globalPsfpVM = globalPsfpVM;
            DataContext = globalPsfpVM;
            InitializeComponent();

            List<string> falseTrue = new List<string> { "False", "True" };
            List<string> disabledEnabled = new List<string> { "Disabled", "Enabled" };
            List<string> colorModes = new List<string> { "ColorBlind", "ColorAware" };
            List<string> deiTags = new List<string> { "InnerTag", "OuterTag" };
            List<string> yellowPriorities = new List<string> { "Disabled", "0", "1", "2", "3", "4", "5", "6", "7" };

            // The same falseTrue list instance backs both this column and
            // DropOnYellowFrame_Column.
            CouplingFlag_Column.ItemsSource = falseTrue;
            ColorMode_Column.ItemsSource = colorModes;
            DeiSelection_Column.ItemsSource = deiTags;
            DropOnYellowFrame_Column.ItemsSource = falseTrue;
            IPVforYellowFrame_Column.ItemsSource = yellowPriorities;
            MarkAllFramesRed_Column.ItemsSource = disabledEnabled;

            // Column 12 is hidden when the saved interface is BINARY and shown for any other
            // interface.
            EntryFlowMeterList.Columns[12].Visibility = ToolConfig.SavedIF == ToolConfig.Interface.BINARY
                ? Visibility.Collapsed
                : Visibility.Visible;
        }

        private void Start_End_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                return;
            }

            uint start;
            uint end;
            // Both values must parse as uint and lie within 0 to 95, with start not above end; for
            // example 10 and 5, 96, -1 or empty text all fail, while 0 and 95 pass.
            bool validRange = uint.TryParse(Start_Box.Text, out start)
                && uint.TryParse(End_Box.Text, out end)
                && start <= 95u
                && end <= 95u
                && start <= end;

            if (!validRange)
            {
                MessageBox.Show("Invalid Stream Identification Table Range.");
            }
        }
    }
}
