/*
 * Drives the gate-control settings panel for one switch port. It shows or hides the gate controls,
 * and it queries a native SDK library for the port's gate state and its pending-configuration
 * flag. The constructor sets the starting visibility from per-unit flags in ToolConfig, and the
 * Get and Check handlers ask the SDK directly, passing portNum as the port id. The admin, oper and
 * set buttons start disabled and are enabled only after GateCheckBtn_Click sees no pending
 * configuration; GateSetBtn_Click disables them again. Ending an edit in the entry grid triggers a
 * cycle-time recalculation in the bound view model.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PeldaLor.Views
{
    /// <summary>
    /// PortTraffic.xaml 的互動邏輯
    /// </summary>
    public partial class PortTraffic : UserControl
    {
        /// <summary>
        /// Kept so EndEdit_Event can ask the view model to recalculate the cycle time; the same
        /// object is also the DataContext.
        /// </summary>
        private PortTrafficVM portTrafficVM;
        /// <summary>
        /// Port this view controls; cast to uint, it indexes the per-unit gate flag arrays and is
        /// the port_id given to both SDK calls.
        /// </summary>
        private ToolConfig.PortIndex portNum;
        /// <summary>
        /// Parses the hex colour strings in Button_Set into brushes.
        /// </summary>
        private BrushConverter brushConverter = new BrushConverter();

        // Get GateEnabled
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_st_GateEnabled_get(uint port_id, out uint pGate_enabled);

        // get config_pending
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int norvolio906x_st_ConfigPending_get(uint port_id, out uint pConfig_pending);

        /// <summary>
        /// Takes the view model to bind and the port index; the handlers below read both, so both
        /// are stored before anything else runs.
        /// </summary>
        public PortTraffic(PortTrafficVM portTrafficVM, ToolConfig.PortIndex inputPortNum)
        {
            // DataContext is assigned before InitializeComponent so the XAML bindings find the
            // view model when the controls are created.
            DataContext = portTrafficVM;
            this.portTrafficVM = portTrafficVM;
            portNum = inputPortNum;
            InitializeComponent();

            // Admin, oper and set start disabled, so the user must pass the pending-configuration
            // check in GateCheckBtn_Click before using them.
            Button_Set(GetAdmin_Btn, false);
            Button_Set(GetOper_Btn, false);
            Button_Set(GateSet_Btn, false);
            // Each switch unit 0 to 3 has its own gate-enabled array indexed by port; for example,
            // unit 2 and port 5 read IsGateEnabled_S2[5]. Any other unit value leaves every
            // control as the XAML declares it.
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    if (ToolConfig.IsGateEnabled[(uint)inputPortNum])
                    {
                        ShowGateSettings();
                    }
                    else
                    {
                        HideGateSettings();
                    }
                    break;
                case 1:
                    if (ToolConfig.IsGateEnabled_S1[(uint)inputPortNum])
                    {
                        ShowGateSettings();
                    }
                    else
                    {
                        HideGateSettings();
                    }
                    break;
                case 2:
                    if (ToolConfig.IsGateEnabled_S2[(uint)inputPortNum])
                    {
                        ShowGateSettings();
                    }
                    else
                    {
                        HideGateSettings();
                    }
                    break;
                case 3:
                    if (ToolConfig.IsGateEnabled_S3[(uint)inputPortNum])
                    {
                        ShowGateSettings();
                    }
                    else
                    {
                        HideGateSettings();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the enable/disable menu directly under the gate enable button.
        /// </summary>
        public void GateEnableBtn_Click(Object sender, RoutedEventArgs e)
        {
            GateEnableType.PlacementTarget = GateEnable_Btn;
            GateEnableType.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            GateEnableType.IsOpen = true;
        }

        /// <summary>
        /// Only changes what is shown; no SDK call is made, so the device state is not touched.
        /// </summary>
        public void GateStateIsEnabled_Click(Object sender, RoutedEventArgs e)
        {
            ShowGateSettings();
        }

        /// <summary>
        /// Hides the gate controls locally without telling the device.
        /// </summary>
        public void GateStateIsDisabled_Click(Object sender, RoutedEventArgs e)
        {
            HideGateSettings();
        }

        /// <summary>
        /// Reads the port's gate state from the device and mirrors it in the panel.
        /// </summary>
        public void GateStateGet_Click(Object sender, RoutedEventArgs e)
        {
            // Every interface except BINARY needs a live connection first; if CheckConn fails, the
            // panel is left unchanged without a message.
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                bool connState = ToolConfig.CheckConn();
                if (connState == false) { return; }
            }
            int funcRet;
            uint gateEnabled;
            // An exception from the native call is swallowed, leaving the panel as it was.
            try
            {
                funcRet = norvolio906x_st_GateEnabled_get((uint)portNum, out gateEnabled);
                // The SDK result is negated so that success is 0; any other value returns without
                // changing visibility.
                funcRet = funcRet * -1;
                if (funcRet != 0)
                {
                    return;
                }

                // Only a value of 1 counts as enabled; 0 or any other value hides the gate
                // controls.
                if (gateEnabled == 1)
                {
                    ShowGateSettings();
                }
                else
                {
                    HideGateSettings();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the port type menu below its button.
        /// </summary>
        public void PortTypeBtn_Click(Object sender, RoutedEventArgs e)
        {
            PortTypeMenu.PlacementTarget = PortType_Btn;
            PortTypeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            PortTypeMenu.IsOpen = true;
        }

        /// <summary>
        /// Polls the device until the port reports no pending configuration, then enables the
        /// admin, oper and set buttons.
        /// </summary>
        public void GateCheckBtn_Click(Object sender, RoutedEventArgs e)
        {
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                bool connState = ToolConfig.CheckConn();
                if (connState == false) { MessageBox.Show("Connection Failed"); return; }
            }
            // The start time is taken after this box is dismissed, so the time the user spends
            // reading it does not count toward the limit.
            MessageBox.Show("Please wait a minute for Check.");
            int funcRet = 0;
            uint config_pending = 0;
            System.Int64 nowticks = System.DateTime.Now.Ticks;
            // The loop ends at whichever comes first: 30 attempts or 3 seconds. Ticks are 100 ns
            // units, so dividing by 10,000,000 gives whole seconds. With 100 ms sleeps the two
            // limits are close; for example, 30 sleeps alone already total 3 s before any call
            // time is added.
            for (int i = 0; i < 30; i++)
            {
                if ((System.DateTime.Now.Ticks - nowticks) / 10000000 < 3)
                {
                    // A throwing call is retried after 100 ms without a message and still uses up
                    // one of the 30 attempts.
                    try
                    {
                        funcRet = norvolio906x_st_ConfigPending_get((uint)portNum, out config_pending);
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    funcRet = funcRet * -1;
                    // A successful call with config_pending 0 enables the three buttons and
                    // returns; a nonzero flag waits 100 ms and polls again.
                    if (funcRet == 0)
                    {
                        if (config_pending == 0)
                        {
                            MessageBox.Show("Get Admin/Oper is enabled.");
                            Button_Set(GetAdmin_Btn, true);
                            Button_Set(GetOper_Btn, true);
                            Button_Set(GateSet_Btn, true);
                            return;
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                    else
                    {
                        // A failed call shows the error name for the negated code. Time the user
                        // spends on this box counts toward the 3 second limit, so one slow
                        // dismissal can end the loop on the next pass.
                        MessageBox.Show(Enum.GetName(typeof(ErrorCode.SdkError), funcRet));
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    // After the time-out the loop breaks, so the pending message below is shown as
                    // well.
                    MessageBox.Show("Time out.");
                    Button_Set(GetAdmin_Btn, false);
                    Button_Set(GetOper_Btn, false);
                    Button_Set(GateSet_Btn, false);
                    break;
                }
            }
            // Reached after all 30 attempts pass with the configuration still pending or failing,
            // or after the time-out; the buttons are disabled again either way.
            MessageBox.Show("GCL configuration is pending. Please wait a minute and check again later.");
            Button_Set(GetAdmin_Btn, false);
            Button_Set(GetOper_Btn, false);
            Button_Set(GateSet_Btn, false);
            return;
        }

        // just clean get and set button
        public void GateSetBtn_Click(Object sender, RoutedEventArgs e)
        {
            Button_Set(GetAdmin_Btn, false);
            Button_Set(GetOper_Btn, false);
            Button_Set(GateSet_Btn, false);
        }

        /// <summary>
        /// Enables the button with a black background or disables it with a gray one; the brushes
        /// are parsed anew on each call.
        /// </summary>
        private void Button_Set(Button button, bool judge)
        {
            Brush gray = (Brush)brushConverter.ConvertFromString("#888888");
            Brush black = (Brush)brushConverter.ConvertFromString("#000000");
            if (judge == true)
            {
                button.IsEnabled = true;
                button.Background = black;
            }
            else
            {
                button.IsEnabled = false;
                button.Background = gray;
            }
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed, so the hidden controls keep their layout space. The
        /// check, admin, oper and set buttons are hidden here for every interface.
        /// </summary>
        private void HideGateSettings()
        {
            BaseTime_Label.Visibility = System.Windows.Visibility.Hidden;
            MsbSec_Box.Visibility = System.Windows.Visibility.Hidden;
            LsbSec_Box.Visibility = System.Windows.Visibility.Hidden;
            Sec_Label.Visibility = System.Windows.Visibility.Hidden;
            NanoSec_Box.Visibility = System.Windows.Visibility.Hidden;
            NanoSec_Label.Visibility = System.Windows.Visibility.Hidden;

            CycTimeEtn_Label.Visibility = System.Windows.Visibility.Hidden;
            CycTimeEtn_Box.Visibility = System.Windows.Visibility.Hidden;
            CycTimeEtn_ns_Label.Visibility = System.Windows.Visibility.Hidden;
            CtrlListLen_Label.Visibility = System.Windows.Visibility.Hidden;
            CtrlListLen_Box.Visibility = System.Windows.Visibility.Hidden;
            CtrlListLen_Set_Btn.Visibility = System.Windows.Visibility.Hidden;

            GateCtrlList_Label.Visibility = System.Windows.Visibility.Hidden;
            EntryTrafficList.Visibility = System.Windows.Visibility.Hidden;
            AddEntry_Btn.Visibility = System.Windows.Visibility.Hidden;
            DeleteEntry_Btn.Visibility = System.Windows.Visibility.Hidden;
            CleanTable_Btn.Visibility = System.Windows.Visibility.Hidden;
            ImportTable_Btn.Visibility = System.Windows.Visibility.Hidden;
            ExportTable_Btn.Visibility = System.Windows.Visibility.Hidden;

            Update_Btn.Visibility = System.Windows.Visibility.Hidden;

            CycleTime_Label.Visibility = System.Windows.Visibility.Hidden;
            CycTime_Box.Visibility = System.Windows.Visibility.Hidden;
            CycTime_ns_Label.Visibility = System.Windows.Visibility.Hidden;
            PortType_Label.Visibility = System.Windows.Visibility.Hidden;
            PortType_Btn.Visibility = System.Windows.Visibility.Hidden;

            GateCheck_Btn.Visibility = System.Windows.Visibility.Hidden;
            GetAdmin_Btn.Visibility = System.Windows.Visibility.Hidden;
            GetOper_Btn.Visibility = System.Windows.Visibility.Hidden;
            GateSet_Btn.Visibility = System.Windows.Visibility.Hidden;

            Note_Label.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Shows every control HideGateSettings hides, but shows the check, admin, oper and set
        /// buttons only for interfaces other than BINARY; under BINARY they keep their previous
        /// visibility.
        /// </summary>
        private void ShowGateSettings()
        {
            BaseTime_Label.Visibility = System.Windows.Visibility.Visible;
            MsbSec_Box.Visibility = System.Windows.Visibility.Visible;
            LsbSec_Box.Visibility = System.Windows.Visibility.Visible;
            Sec_Label.Visibility = System.Windows.Visibility.Visible;
            NanoSec_Box.Visibility = System.Windows.Visibility.Visible;
            NanoSec_Label.Visibility = System.Windows.Visibility.Visible;

            CycTimeEtn_Label.Visibility = System.Windows.Visibility.Visible;
            CycTimeEtn_Box.Visibility = System.Windows.Visibility.Visible;
            CycTimeEtn_ns_Label.Visibility = System.Windows.Visibility.Visible;
            CtrlListLen_Label.Visibility = System.Windows.Visibility.Visible;
            CtrlListLen_Box.Visibility = System.Windows.Visibility.Visible;
            CtrlListLen_Set_Btn.Visibility = System.Windows.Visibility.Visible;

            GateCtrlList_Label.Visibility = System.Windows.Visibility.Visible;
            EntryTrafficList.Visibility = System.Windows.Visibility.Visible;
            AddEntry_Btn.Visibility = System.Windows.Visibility.Visible;
            DeleteEntry_Btn.Visibility = System.Windows.Visibility.Visible;
            CleanTable_Btn.Visibility = System.Windows.Visibility.Visible;
            ImportTable_Btn.Visibility = System.Windows.Visibility.Visible;
            ExportTable_Btn.Visibility = System.Windows.Visibility.Visible;

            Update_Btn.Visibility = System.Windows.Visibility.Visible;

            CycleTime_Label.Visibility = System.Windows.Visibility.Visible;
            CycTime_Box.Visibility = System.Windows.Visibility.Visible;
            CycTime_ns_Label.Visibility = System.Windows.Visibility.Visible;
            PortType_Label.Visibility = System.Windows.Visibility.Visible;
            PortType_Btn.Visibility = System.Windows.Visibility.Visible;

            Note_Label.Visibility = System.Windows.Visibility.Visible;
            if (ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                GateCheck_Btn.Visibility = System.Windows.Visibility.Visible;
                GetAdmin_Btn.Visibility = System.Windows.Visibility.Visible;
                GetOper_Btn.Visibility = System.Windows.Visibility.Visible;
                GateSet_Btn.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Runs when a cell edit in the entry grid ends, so the view model recomputes the cycle
        /// time from the table.
        /// </summary>
        private void EndEdit_Event(Object sender, DataGridCellEditEndingEventArgs e)
        {
            this.portTrafficVM.CalculateCycleTime();
        }
    }
}
