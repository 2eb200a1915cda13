/*
 * Code-behind for the LUT settings view, which can be built from either a GlobalLutVM or a
 * GlobalLut906xVM. Each constructor binds and stores only the model it receives, so the other
 * field stays null. The handlers push combo box and checkbox changes into the view models.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Microsoft.Win32;

using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalLut.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalLut : UserControl
    {
        private GlobalLutVM globalLutVM;
        private GlobalLut906xVM globalLut906xVM;

        public GlobalLut(GlobalLutVM globalLutVM)
        {
            DataContext = globalLutVM;
            this.globalLutVM = globalLutVM;
            InitializeComponent();
        }
        public GlobalLut(GlobalLut906xVM globalLut906xVM)
        {
            DataContext = globalLut906xVM;
            this.globalLut906xVM = globalLut906xVM;
            InitializeComponent();
        }
        /// <summary>
        /// Sets the selected grid row's type flags from the chosen text. "Multicast" gives
        /// IsUnicast false and IsMulticast true, and any text other than the two names clears both
        /// flags.
        /// </summary>
        private void LutTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            ComboBox cb = sender as ComboBox;
            if (cb.SelectedItem != null)
            {                
                EntryLutVM datagridViewRow = (EntryLutVM)EntryLutList.SelectedItem;
                datagridViewRow.IsUnicast = cb.SelectedItem.ToString() == "Unicast";
                datagridViewRow.IsMulticast = cb.SelectedItem.ToString() == "Multicast";
            }
        }

        /// <summary>
        /// Reads globalLut906xVM, which only the GlobalLut906xVM constructor assigns. The label
        /// shows FID when multicast hashing is on and VLAN ID otherwise.
        /// </summary>
        private void MulticastHash_Box_Click(object sender, RoutedEventArgs e)
        {
            if (globalLut906xVM.MulticastHash == true)
                globalLut906xVM.MultiHashStatusLabel = "FID";
            else
                globalLut906xVM.MultiHashStatusLabel = "VLAN ID";
        }
    }
}
