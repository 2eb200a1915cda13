/*
 * VLAN settings view that can be built over either of two view model types, with one constructor
 * for each, and binds itself to that model. Both constructors collapse the Ethernet label. The
 * Runtime label is shown unless the second constructor finds one of four chips in
 * ToolConfig.Savedchip. Changing a Shared VLAN combo box sets whether the selected EntryVlanList
 * row has its FId field enabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MahApps.Metro.Controls;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using Newtonsoft.Json;
using Microsoft.Win32;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalVlan.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalVlan : UserControl
    {
        private BrushConverter brushConverter = new BrushConverter();
        
        public GlobalVlan(GlobalVlanVM globalVlanVM)
        {
            this.DataContext = globalVlanVM;
            InitializeComponent();

            var colorBurshStr = "#828282";
            Brush brush = (Brush)brushConverter.ConvertFromString(colorBurshStr);
            
            ethernet_label.Visibility = System.Windows.Visibility.Collapsed;
            runtime_label.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Overload for the 906x view model, and the only one whose label layout depends on the
        /// saved chip.
        /// </summary>
        public GlobalVlan(GlobalVlan906xVM globalVlan906xVM)
        {
            this.DataContext = globalVlan906xVM;
            InitializeComponent();

            var colorBurshStr = "#828282";
            Brush brush = (Brush)brushConverter.ConvertFromString(colorBurshStr);

            // For these chips, both labels are hidden. For every other chip, only
            // the Runtime label shows, as in the other constructor.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9054AVA)
            {
                ethernet_label.Visibility = System.Windows.Visibility.Collapsed;
                runtime_label.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                ethernet_label.Visibility = System.Windows.Visibility.Collapsed;
                runtime_label.Visibility = System.Windows.Visibility.Visible;

            }
        }

        private void SharedVlanSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            // A cleared selection changes nothing. Otherwise the choice is compared as text: only
            // "Yes" enables the FId field, and any other value, such as "No", disables it. The
            // change applies to the row currently selected in EntryVlanList, which is cast to
            // EntryVlanVM.
            if (cb.SelectedItem != null)
            {
                EntryVlanVM
                    entryVlanVM = (EntryVlanVM)this.EntryVlanList.SelectedItem;
                entryVlanVM.IsFIdEnabled = cb.SelectedItem.ToString() == "Yes" ? true : false;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void EntryVlanList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
    }
}
