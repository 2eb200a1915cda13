/*
 * Drives the switch stacking page, where the user picks manual or dynamic stacking and the buttons
 * and grids are enabled or shown to match. The mode buttons record the choice in
 * ToolConfig.StkMode and swap which label and grid is visible. In dynamic mode, enabling stacking
 * unlocks search and auto-config, and disabling locks them again. multi_click gathers the selected
 * manual rows, fills a fixed-size device structure and passes it to the native SDK's manual
 * stacking generator.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections;
using System.Collections.Generic;

namespace PeldaLor.Views
{
    public partial class GlobalStacking
    {
        /// <summary>
        /// These are native SDK entry points, and CallingConvention.Cdecl must match how the DLL
        /// exports them or the stack is left unbalanced after each call.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_stacking_enable();

        /// <summary>
        /// devs is passed by reference and masterCfg as a raw pointer, which is why callers need an
        /// unsafe context.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int norvolio906x_stacking_manual_gen(uint switchNum, UInt16 groupId, ref DataType.norvolio906x_stkSwitchManual_s devs, uint* masterCfg);

        BrushConverter brushConverter = new BrushConverter();
        public GlobalStackingVM globalStackingVM;

        public GlobalStacking(GlobalStackingVM globalStackingVM)
        {
            this.globalStackingVM = globalStackingVM;
            this.DataContext = this.globalStackingVM;
            InitializeComponent();
            // Until a mode button is pressed, every action button starts disabled and the manual
            // grid is shown as the default layout.
            Button_Set(Add_Switch, false);
            Button_Set(Delete_Switch, false);
            Button_Set(Stacking_Enable, false);
            Button_Set(Stacking_Disable, false);
            Button_Set(Dev_Search, false);
            Button_Set(Auto_Config, false);
            Button_Set(Save_Bin_Man, false);
            Dynamic_Label.Visibility = Visibility.Collapsed;
            Manual_Label.Visibility = Visibility.Visible;
            DynamicStackingList.Visibility = Visibility.Collapsed;
            ManualStackingList.Visibility = Visibility.Visible;
            // Manual port targets run from OFF through 7 plus N/A, and manual unit IDs run from 1
            // to 7. The dynamic lists below offer only OFF or ON per port and also allow unit ID
            // 0.
            List<string> MMS = new List<string> { "OFF", "1", "2", "3", "4", "5", "6", "7", "N/A" };
            List<string> MU = new List<string> { "1", "2", "3", "4", "5", "6", "7" };
            S0.ItemsSource = MMS;
            S1.ItemsSource = MMS;
            UID.ItemsSource = MU;
            List<string> DMS = new List<string> { "OFF", "ON"};
            List<string> DU = new List<string> { "0", "1", "2", "3", "4", "5", "6", "7" };
            DynamicS0.ItemsSource = DMS;
            DynamicS1.ItemsSource = DMS;
            DynamicUID.ItemsSource = DU;
            ModelEnum.ItemsSource = Enum.GetValues(typeof(ViewModels.ModelEnum));
            DynamicModelEnum.ItemsSource = Enum.GetValues(typeof(ViewModels.ModelEnum));
        }

        private void Button_Set(Button button, bool judge)
        {
            // Disabled buttons get #888888 grey and enabled ones #000000 black, so the colour
            // always matches IsEnabled.
            Brush brush = (Brush)brushConverter.ConvertFromString("#888888");
            Brush brush1 = (Brush)brushConverter.ConvertFromString("#000000");
            if (judge == true)
            {
                button.IsEnabled = true;
                button.Background = brush1;
            }
            else
            {
                button.IsEnabled = false;
                button.Background = brush;
            }
        }

        public void AutoConfig_Click(object sender, RoutedEventArgs e)
        {
            // Hides the third and fourth columns of the dynamic grid, which Stack_Enable shows
            // again.
            DynamicStackingList.Columns[2].Visibility = Visibility.Collapsed;
            DynamicStackingList.Columns[3].Visibility = Visibility.Collapsed;
        }

        private void DySet_Click(object sender, RoutedEventArgs e)
        {
            // Only Stacking_Enable is unlocked in dynamic mode, and the manual edit buttons are
            // turned off so manual and dynamic actions are not enabled at the same time.
            ToolConfig.StkMode = "Dynamic";
            Button_Set(Add_Switch, false);
            Button_Set(Delete_Switch, false);
            Button_Set(Stacking_Enable, true);
            Button_Set(Stacking_Disable, false);
            Button_Set(Dev_Search, false);
            Button_Set(Auto_Config, false);
            Button_Set(Save_Bin_Man, false);
            Dynamic_Label.Visibility = Visibility.Visible;
            Manual_Label.Visibility = Visibility.Collapsed;
            DynamicStackingList.Visibility = Visibility.Visible;
            ManualStackingList.Visibility = Visibility.Collapsed;
        }

        private void Stack_Enable(object sender, RoutedEventArgs e)
        {
            // Enable and disable toggle each other, and search and auto-config are available only
            // while stacking is on.
            Button_Set(Stacking_Enable, false);
            Button_Set(Stacking_Disable, true);
            Button_Set(Dev_Search, true);
            Button_Set(Auto_Config, true);
            DynamicStackingList.Columns[2].Visibility = Visibility.Visible;
            DynamicStackingList.Columns[3].Visibility = Visibility.Visible;
        }

        private void Stack_Disable(object sender, RoutedEventArgs e)
        {
            Button_Set(Stacking_Enable, true);
            Button_Set(Stacking_Disable, false);
            Button_Set(Dev_Search, false);
            Button_Set(Auto_Config, false);
        }

        private void Manual_Set(object sender, RoutedEventArgs e)
        {
            ToolConfig.StkMode = "Manual";
            Button_Set(Add_Switch, true);
            Button_Set(Delete_Switch, true);
            Button_Set(Save_Bin_Man, true);
            Button_Set(Stacking_Enable, false);
            Button_Set(Stacking_Disable, false);
            Button_Set(Dev_Search, false);
            Button_Set(Auto_Config, false);
            Dynamic_Label.Visibility = Visibility.Collapsed;
            Manual_Label.Visibility = Visibility.Visible;
            DynamicStackingList.Visibility = Visibility.Collapsed;
            ManualStackingList.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Swaps the bound view model without rebuilding the controls. The globalStackingVM field
        /// still holds the instance passed to the constructor.
        /// </summary>
        public void RefreshContext(GlobalStackingVM globalStackingVM)
        {
            this.DataContext = globalStackingVM;
        }

        public unsafe void multi_click(object sender, RoutedEventArgs e) {

            List<EntryStackingVM> batchSelect = new List<EntryStackingVM>();
            IList selectedItems = ManualStackingList.SelectedItems;
            // The switch count passed to the SDK is fixed at 3, independent of how many rows are
            // selected.
            int switchNum = 3;
            UInt16 groupId = 1; //写死的
            DataType.norvolio906x_stkSwitchManual_s devs = new DataType.norvolio906x_stkSwitchManual_s() ;
            // Every per-device array has four slots, and the two-dimensional ones are 4 by 4 or 4
            // by 6. Any element not written below stays zero.
            devs.model = new UInt16[4];
            devs.mac = new UInt16[4];
            devs.isMaster = new byte[4];
            devs.id = new byte[4];
            devs.s0to = new byte[4];
            devs.s1to = new byte[4];
            devs.unitmap_id = new byte[4, 4];
            devs.unitmap_port = new byte[4, 4];
            devs.reg = new UInt32[4, 6];
            uint masterCfg;

            // SelectedItems holds plain objects, so any item that is not an EntryStackingVM is
            // added as null.
            foreach (var item in selectedItems)  
            {
                batchSelect.Add(item as EntryStackingVM);
            }
            // One array slot per selected row. Index 0 is the first selected row, and rows beyond
            // the size of the arrays are not written.
            for (int index = 0; index < batchSelect.Count && index < devs.model.Length; index++)
            {
                // With three rows selected, slots 0 to 2 receive these constants and slot 3 keeps
                // the zero it had when the array was created.
                devs.model[index] = 0x5566;
                devs.isMaster[index] = 0x87;
            }
            // masterCfg is an uninitialised local handed over by address, so any value it holds
            // afterwards comes from the native call.
            int output = norvolio906x_stacking_manual_gen((uint)switchNum, groupId, ref devs, &masterCfg);
        }

    }

}
