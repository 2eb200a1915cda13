using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalReg segment, used to access registers.
    /// </summary>
    public partial class GlobalReg : UserControl
    {
        public GlobalReg(GlobalRegVM globalRegVM)
        {
            this.DataContext = globalRegVM;
            InitializeComponent();
        }

        /// <summary>
        /// Get the Sg Type in the comboBox and refresh the current entry register.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SgTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            // SelectedItem is null while the selection is being cleared; nothing is changed then.
            if(comboBox.SelectedItem != null)
            {
                // The row being edited is taken as the grid's selected row, and it is cast
                // straight to EntryRegVM.
                EntryRegVM entryRegs = (EntryRegVM)EntryRegList.SelectedItem;
                // PCS entries use pages and an address length of 0x4. Every other type disables
                // paging and uses 0x6.
                if (comboBox.SelectedItem.ToString() == "PCS")
                {
                    entryRegs.IsPageEnabled = true;
                    entryRegs.Addr_Len = 0x4;
                }
                else
                {
                    entryRegs.IsPageEnabled = false;
                    entryRegs.Addr_Len = 0x6;
                }
            }
        }
        /// <summary>
        /// Add Register Type list Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AddRegType_Click(object sender, RoutedEventArgs e)
        {
            // The context menu is opened on a left click and placed below the button instead of at
            // the mouse position.
            RegTypeMenu.PlacementTarget = AddRegTypeBtn;
            RegTypeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RegTypeMenu.IsOpen = true;
        }
    }
}
