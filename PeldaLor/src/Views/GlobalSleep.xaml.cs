/*
 * Code-behind for a WPF control that shows sleep and wake settings for ports 0 to 3, with bindings
 * served by a GlobalSleepVM handed in at construction. Five click handlers each open a context
 * menu directly under the button that was clicked. RefreshEnabledPorts9068 reads the saved chip
 * and interface from ToolConfig and shows, hides or disables the per-port controls to match. The
 * constructor runs it once, and it is public so it can be run again after those settings change. A
 * native function from the SDK DLL is also declared here with the Cdecl convention.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using System;
using System.CodeDom;
using System.Windows.Markup;
using Page = System.Windows.Controls.Page;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalSleep.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalSleep : UserControl
    {
        /// <summary>
        /// The view model is injected rather than created here, so whoever builds the control
        /// chooses which GlobalSleepVM instance backs it.
        /// </summary>
        public GlobalSleep(GlobalSleepVM globalSleepVM)
        {
            // The DataContext is set before the XAML loads, so bindings resolve against the view
            // model as soon as the elements exist, without a second pass after a later context
            // change.
            DataContext = globalSleepVM;
            InitializeComponent();
            // This has to run after InitializeComponent, because the named controls it touches are
            // only assigned when the XAML loads; calling it earlier would hit null fields.
            RefreshEnabledPorts9068();
        }

        /// <summary>
        /// Each menu handler sets PlacementTarget and Placement on every click before opening, so
        /// the menu always appears directly below its own button rather than at the mouse position.
        /// </summary>
        private void SleepWakeConfig_Click(object sender, RoutedEventArgs e)
        {
            SleepWakeConfigMenu.PlacementTarget = SleepWakeConfigBtn;
            SleepWakeConfigMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            SleepWakeConfigMenu.IsOpen = true;
        }

        /// <summary>
        /// Same pattern as the sleep/wake menu: the menu is placed under its button, then opened.
        /// </summary>
        private void OPLocalState_Click(object sender, RoutedEventArgs e)
        {
            OPLocalState_Menu.PlacementTarget = OPLocalState_btn;
            OPLocalState_Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            OPLocalState_Menu.IsOpen = true;
        }
        private void OPGlobalState_Click(object sender, RoutedEventArgs e)
        {
            OPGlobalState_Menu.PlacementTarget = OPGlobalState_btn;
            OPGlobalState_Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            OPGlobalState_Menu.IsOpen = true;
        }

        /// <summary>
        /// Remote-wake menu; its per-port items are enabled or disabled by RefreshEnabledPorts9068,
        /// so on the listed chips those entries show but cannot be chosen.
        /// </summary>
        private void RemoteWake_Click(object sender, RoutedEventArgs e)
        {
            RemoteWake_Menu.PlacementTarget = RemoteWake_btn;
            RemoteWake_Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RemoteWake_Menu.IsOpen = true;
        }

        /// <summary>
        /// Same open-below-button pattern, for the remote-wake port menu.
        /// </summary>
        private void RemoteWakePorts_Click(object sender, RoutedEventArgs e)
        {
            RemoteWakePorts_Menu.PlacementTarget = RemoteWakePorts_btn;
            RemoteWakePorts_Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RemoteWakePorts_Menu.IsOpen = true;
        }

        /// <summary>
        /// Cdecl matches the exported function's calling convention, so the caller clears the stack
        /// after the call. Under standard P/Invoke, the DLL is loaded and the entry point looked up
        /// on the first call, not when the control is built. The arguments are a 32-bit register
        /// address and 16-bit data.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PeldaLor_SDK6620.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int fwcbyteSet_virtual(UInt32 regAddr, UInt16 regData);

        /// <summary>
        /// Only sets properties on existing controls, so the result depends entirely on
        /// ToolConfig.Savedchip and ToolConfig.SavedIF at the moment of the call; calling it again
        /// after either changes brings the panel back in line.
        /// </summary>
        public void RefreshEnabledPorts9068()
        {
            // The converter turns the hex colour string into a brush; it is called once per
            // disabled item, so each item gets its own brush instance.
            BrushConverter bc = new BrushConverter();
            // These four NORVOLIO9068 variants lose every port 0-3 control on this panel, whatever
            // the interface. Any other chip, including one added to the enum later, falls into the
            // else branch and shows them.
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 ||
                ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA)
            {
                // The whole port 0-3 row set is collapsed, so the layout closes up around it
                // instead of leaving blank space as Hidden would.
                TC10CfgP0_Label.Visibility = System.Windows.Visibility.Collapsed;
                TC10CfgP1_Label.Visibility = System.Windows.Visibility.Collapsed;
                TC10CfgP2_Label.Visibility = System.Windows.Visibility.Collapsed;
                TC10CfgP3_Label.Visibility = System.Windows.Visibility.Collapsed;
                SleepWakePort0_Box.Visibility = System.Windows.Visibility.Collapsed;
                SleepWakePort1_Box.Visibility = System.Windows.Visibility.Collapsed;
                SleepWakePort2_Box.Visibility = System.Windows.Visibility.Collapsed;
                SleepWakePort3_Box.Visibility = System.Windows.Visibility.Collapsed;
                P0LocalState_Label.Visibility = System.Windows.Visibility.Collapsed;
                P1LocalState_Label.Visibility = System.Windows.Visibility.Collapsed;
                P2LocalState_Label.Visibility = System.Windows.Visibility.Collapsed;
                P3LocalState_Label.Visibility = System.Windows.Visibility.Collapsed;
                OPstate_Port0.Visibility = System.Windows.Visibility.Collapsed;
                OPstate_Port1.Visibility = System.Windows.Visibility.Collapsed;
                OPstate_Port2.Visibility = System.Windows.Visibility.Collapsed;
                OPstate_Port3.Visibility = System.Windows.Visibility.Collapsed;
                SetLocalStateP0_Label.Visibility = System.Windows.Visibility.Collapsed;
                SetLocalStateP1_Label.Visibility = System.Windows.Visibility.Collapsed;
                SetLocalStateP2_Label.Visibility = System.Windows.Visibility.Collapsed;
                SetLocalStateP3_Label.Visibility = System.Windows.Visibility.Collapsed;
                OPLocalStatePort0_Box.Visibility = System.Windows.Visibility.Collapsed;
                OPLocalStatePort1_Box.Visibility = System.Windows.Visibility.Collapsed;
                OPLocalStatePort2_Box.Visibility = System.Windows.Visibility.Collapsed;
                OPLocalStatePort3_Box.Visibility = System.Windows.Visibility.Collapsed;
                // The remote-wake menu items stay in the menu but are disabled, so on these chips
                // they show as greyed entries and cannot be picked; a dark foreground is set
                // explicitly alongside IsEnabled.
                RemoteWakeP0Item.IsEnabled = false;
                RemoteWakeP0Item.Foreground = (Brush)bc.ConvertFrom("#444444");
                RemoteWakeP1Item.IsEnabled = false;
                RemoteWakeP1Item.Foreground = (Brush)bc.ConvertFrom("#444444");
                RemoteWakeP2Item.IsEnabled = false;
                RemoteWakeP2Item.Foreground = (Brush)bc.ConvertFrom("#444444");
                RemoteWakeP3Item.IsEnabled = false;
                RemoteWakeP3Item.Foreground = (Brush)bc.ConvertFrom("#444444");
                RemoteWakeP0_Label.Visibility = System.Windows.Visibility.Collapsed;
                RemoteWakeP1_Label.Visibility = System.Windows.Visibility.Collapsed;
                RemoteWakeP2_Label.Visibility = System.Windows.Visibility.Collapsed;
                RemoteWakeP3_Label.Visibility = System.Windows.Visibility.Collapsed;
                RemoteWakePort0_Btn.Visibility = System.Windows.Visibility.Collapsed;
                RemoteWakePort1_Btn.Visibility = System.Windows.Visibility.Collapsed;
                RemoteWakePort2_Btn.Visibility = System.Windows.Visibility.Collapsed;
                RemoteWakePort3_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WupFlagP0_Label.Visibility = System.Windows.Visibility.Collapsed;
                WupFlagP1_Label.Visibility = System.Windows.Visibility.Collapsed;
                WupFlagP2_Label.Visibility = System.Windows.Visibility.Collapsed;
                WupFlagP3_Label.Visibility = System.Windows.Visibility.Collapsed;
                WUPFlag0_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WUPFlag1_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WUPFlag2_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WUPFlag3_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WURFlag0_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WURFlag1_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WURFlag2_Btn.Visibility = System.Windows.Visibility.Collapsed;
                WURFlag3_Btn.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // On any other chip the sleep/wake config rows are always shown, whatever the
                // interface.
                TC10CfgP0_Label.Visibility = System.Windows.Visibility.Visible;
                TC10CfgP1_Label.Visibility = System.Windows.Visibility.Visible;
                TC10CfgP2_Label.Visibility = System.Windows.Visibility.Visible;
                TC10CfgP3_Label.Visibility = System.Windows.Visibility.Visible;
                SleepWakePort0_Box.Visibility = System.Windows.Visibility.Visible;
                SleepWakePort1_Box.Visibility = System.Windows.Visibility.Visible;
                SleepWakePort2_Box.Visibility = System.Windows.Visibility.Visible;
                SleepWakePort3_Box.Visibility = System.Windows.Visibility.Visible;
                // With the BINARY interface this block is skipped and the local-state controls are
                // left as they were, not collapsed. For example, if a first call ran with a listed
                // 9068 chip and collapsed them, a later call with another chip and BINARY still
                // leaves them collapsed.
                if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                {
                    P0LocalState_Label.Visibility = System.Windows.Visibility.Visible;
                    P1LocalState_Label.Visibility = System.Windows.Visibility.Visible;
                    P2LocalState_Label.Visibility = System.Windows.Visibility.Visible;
                    P3LocalState_Label.Visibility = System.Windows.Visibility.Visible;
                    OPstate_Port0.Visibility = System.Windows.Visibility.Visible;
                    OPstate_Port1.Visibility = System.Windows.Visibility.Visible;
                    OPstate_Port2.Visibility = System.Windows.Visibility.Visible;
                    OPstate_Port3.Visibility = System.Windows.Visibility.Visible;
                    SetLocalStateP0_Label.Visibility = System.Windows.Visibility.Visible;
                    SetLocalStateP1_Label.Visibility = System.Windows.Visibility.Visible;
                    SetLocalStateP2_Label.Visibility = System.Windows.Visibility.Visible;
                    SetLocalStateP3_Label.Visibility = System.Windows.Visibility.Visible;
                    OPLocalStatePort0_Box.Visibility = System.Windows.Visibility.Visible;
                    OPLocalStatePort1_Box.Visibility = System.Windows.Visibility.Visible;
                    OPLocalStatePort2_Box.Visibility = System.Windows.Visibility.Visible;
                    OPLocalStatePort3_Box.Visibility = System.Windows.Visibility.Visible;
                }
                // Re-enabling restores a light foreground to replace the dark one set in the other
                // branch; otherwise an item enabled again would still look disabled.
                RemoteWakeP0Item.IsEnabled = true;
                RemoteWakeP0Item.Foreground = Brushes.LightGray;
                RemoteWakeP1Item.IsEnabled = true;
                RemoteWakeP1Item.Foreground = Brushes.LightGray;
                RemoteWakeP2Item.IsEnabled = true;
                RemoteWakeP2Item.Foreground = Brushes.LightGray;
                RemoteWakeP3Item.IsEnabled = true;
                RemoteWakeP3Item.Foreground = Brushes.LightGray;
                RemoteWakeP0_Label.Visibility = System.Windows.Visibility.Visible;
                RemoteWakeP1_Label.Visibility = System.Windows.Visibility.Visible;
                RemoteWakeP2_Label.Visibility = System.Windows.Visibility.Visible;
                RemoteWakeP3_Label.Visibility = System.Windows.Visibility.Visible;
                RemoteWakePort0_Btn.Visibility = System.Windows.Visibility.Visible;
                RemoteWakePort1_Btn.Visibility = System.Windows.Visibility.Visible;
                RemoteWakePort2_Btn.Visibility = System.Windows.Visibility.Visible;
                RemoteWakePort3_Btn.Visibility = System.Windows.Visibility.Visible;
                // The same BINARY rule applies to the WUP and WUR flag controls: they are only
                // made visible for other interfaces, and a BINARY call keeps whatever visibility
                // they already had.
                if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
                {
                    WupFlagP0_Label.Visibility = System.Windows.Visibility.Visible;
                    WupFlagP1_Label.Visibility = System.Windows.Visibility.Visible;
                    WupFlagP2_Label.Visibility = System.Windows.Visibility.Visible;
                    WupFlagP3_Label.Visibility = System.Windows.Visibility.Visible;
                    WUPFlag0_Btn.Visibility = System.Windows.Visibility.Visible;
                    WUPFlag1_Btn.Visibility = System.Windows.Visibility.Visible;
                    WUPFlag2_Btn.Visibility = System.Windows.Visibility.Visible;
                    WUPFlag3_Btn.Visibility = System.Windows.Visibility.Visible;
                    WURFlag0_Btn.Visibility = System.Windows.Visibility.Visible;
                    WURFlag1_Btn.Visibility = System.Windows.Visibility.Visible;
                    WURFlag2_Btn.Visibility = System.Windows.Visibility.Visible;
                    WURFlag3_Btn.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
    }
}
