/*
 * Edits the gate control list of one PSFP stream gate, bound to a caller-supplied PsfpStreamGclVM.
 * The Get Admin, Get Oper and Gate Set buttons start disabled. They are enabled only after a
 * pending-configuration check, which polls the native SDK and reports that no configuration is
 * pending. Gate Set disables them again. Closing the window, through Done or otherwise, is refused
 * while the view model reports invalid input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices;
using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for PsfpStreamGateControlList.xaml
    /// </summary>
    public partial class PsfpStreamGateControlList : Window
    {
        /// <summary>
        /// Native SDK query for whether a gate's configuration change is still pending. The caller
        /// treats a zero return as success and a negative return as an SDK error code.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_psfp_ConfigPending_get", CallingConvention = CallingConvention.Cdecl)] 
        public static extern int privevio_psfp_ConfigPending_get(uint index, out uint config_pending);

        BrushConverter brushConverter = new BrushConverter();

        /// <summary>
        /// The view model is shared with the caller, so edits made here are visible to it after the
        /// window closes.
        /// </summary>
        public PsfpStreamGclVM psfpStreamGclVM;
        private uint streamGateIndex;

        public PsfpStreamGateControlList(PsfpStreamGclVM psfpStreamGclVM, uint streamGateIndex)
        {
            this.psfpStreamGclVM = psfpStreamGclVM;
            this.streamGateIndex = streamGateIndex;
            this.DataContext = this.psfpStreamGclVM;

            InitializeComponent();

            this.Closing += OnWindowClosing;
            // The gate state list is Closed and Open. The IPV list offers Bypass followed by
            // priorities 0 to 7.
            List<string> GateStateEnums = new List<string>{"Closed", "Open"};
            List<string> IPVEnums = new List<string>{"Bypass", "0", "1", "2", "3", "4", "5", "6", "7"};
            this.GateState_Column.ItemsSource = GateStateEnums;
            this.IPV_Column.ItemsSource = IPVEnums;

            // These stay disabled until CheckPendingBtn_Click finds no configuration pending for
            // this gate.
            Button_Set(GetAdmin_Btn, false);
            Button_Set(GetOper_Btn, false);
            Button_Set(GateSet_Btn, false);
        }

        private void GateCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Update Context Menu.
            GateCloseEnableMenu.PlacementTarget = GateCloseBtn;
            GateCloseEnableMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            GateCloseEnableMenu.IsOpen = true;
        }

        private void GclLengthBtn_Click(object sender, RoutedEventArgs e)
        {
            // Update Context Menu.
            GclLengthMenu.PlacementTarget = GclLengthBtn;
            GclLengthMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            GclLengthMenu.IsOpen = true;
        }

        /// <summary>
        /// Cancelling here keeps the window open for any close path, including the title-bar close,
        /// whenever the view model rejects the input.
        /// </summary>
        public void OnWindowClosing(object sender, CancelEventArgs e)
        {
            if(!psfpStreamGclVM.checkValid())
            {
                MessageBox.Show("Invalid Input.");
                e.Cancel = true;
            }
        }

        public void CheckPendingBtn_Click(object sender, RoutedEventArgs e)
        {
            // The connection check is skipped when the saved interface is BINARY.
            if(ToolConfig.SavedIF != ToolConfig.Interface.BINARY)
            {
                bool v = ToolConfig.CheckConn(); 
                if(!v)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }
            MessageBox.Show("Please wait a minute for Check.");

            int result = 0;
            uint config_pending = 0;
            // Start time for the two-second polling window checked on every pass below.
            long timeStart = DateTime.Now.Ticks;

            // The loop is bounded by both 300 passes and two seconds. With a 100 ms sleep on most
            // passes, the time limit normally ends it after about 20 polls.
            for(int i = 0; i < 300; i ++)
            {
                // Integer division truncates to whole seconds. At 1.9 s elapsed this gives 1 and
                // polling continues; at 2.0 s it gives 2 and the timeout branch runs.
                if ((DateTime.Now.Ticks - timeStart) / TimeSpan.TicksPerSecond < 2)
                {
                    try
                    {
                        result = privevio_psfp_ConfigPending_get(streamGateIndex, out config_pending);
                    }
                    catch (Exception)
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    // Negating turns a negative SDK return into the positive value looked up in
                    // ErrorCode.SdkError below. For example, -3 becomes 3, while 0 stays 0 for
                    // success.
                    result *= -1;

                    if (result == 0)
                    {
                        // Zero means nothing is pending, so the gate can be read or written and
                        // the three buttons are enabled.
                        if(config_pending == 0)
                        {
                            MessageBox.Show("Get Admin/Oper is enabled.");
                            Button_Set(GetAdmin_Btn, true);
                            Button_Set(GetOper_Btn, true);
                            Button_Set(GateSet_Btn, true);
                            return;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    else 
                    {
                        // Each error result shows a message box with the error name, then polling
                        // continues.
                        MessageBox.Show(Enum.GetName(typeof(ErrorCode.SdkError), result));
                        System.Threading.Thread.Sleep(100);
                    }
                }
                else
                {
                    MessageBox.Show("Time out.");
                    Button_Set(GetAdmin_Btn, false);
                    Button_Set(GetOper_Btn, false);
                    Button_Set(GateSet_Btn, false);
                    // After the break, control also reaches the pending message and button reset
                    // below.
                    break;
                }
            }
            MessageBox.Show("GCL configuration is pending. Please wait a minute and check again later.");
            Button_Set(GetAdmin_Btn, false);
            Button_Set(GetOper_Btn, false);
            Button_Set(GateSet_Btn, false);
        }

        /// <summary>
        /// Disabling the buttons forces a new pending check before the next get or set.
        /// </summary>
        public void GateSetBtn_Click(object sender, RoutedEventArgs e)
        {
            Button_Set(GetAdmin_Btn, false);
            Button_Set(GetOper_Btn, false);
            Button_Set(GateSet_Btn, false);
        }

        /// <summary>
        /// Enabled buttons get a black background and disabled ones grey. The brushes are parsed
        /// from hex strings on every call.
        /// </summary>
        private void Button_Set(Button button, bool judge)
        {
            Brush disableColor = (Brush)brushConverter.ConvertFromString("#888888");
            Brush enableColor = (Brush)brushConverter.ConvertFromString("#000000");
            if(judge)
            {
                button.IsEnabled = true;
                button.Background = enableColor;
            }
            else
            {
                button.IsEnabled = false;
                button.Background = disableColor;
            }
        }

        private void GateDoneBtn_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, so OnWindowClosing runs the same validation again before the
            // window actually closes.
            if(psfpStreamGclVM.checkValid())
            {
                Close();
            }
            else
            {
                MessageBox.Show("Invalid Input.");
            }
        }
    }
}
