/*
 * Sets up the global IGMP/MLD settings view and keeps its toggles locked against each other. The
 * constructor can first fetch current values through the view model. It then works out the routing
 * flag for the selected switch unit and writes enable flags and a note text into the view model
 * before binding it. After that it shows or hides the customized lookup and the Set/Get controls,
 * depending on whether the saved interface is BINARY. Click handlers later recompute the same
 * locks directly on the controls: IGMP, MLD or routing on disables the L2 drop toggle, and L2 drop
 * checked disables IGMP and MLD.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Microsoft.Win32;

using PeldaLor.ViewModels;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalIgmp.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalIgmp : UserControl
    {
        public GlobalIgmp(GlobalIgmpVM globalIgmpVM)
        {
            // Values are loaded through getIgmp only when the saved interface is not BINARY; in
            // BINARY mode the view model's current values are used as they stand.
            if (ToolConfig.Interface.BINARY != ToolConfig.SavedIF)
            {
                globalIgmpVM.getIgmp();
            }

            // Units 0 to 3 each map to their own routing flag in ToolConfig; any other unit value
            // leaves routing treated as off.
            bool SwitchRoutingenb = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    SwitchRoutingenb = ToolConfig.Routingenb;
                    break;
                case 1:
                    SwitchRoutingenb = ToolConfig.Routingenb_S1;
                    break;
                case 2:
                    SwitchRoutingenb = ToolConfig.Routingenb_S2;
                    break;
                case 3:
                    SwitchRoutingenb = ToolConfig.Routingenb_S3;
                    break;
            }

            // L2 drop can be configured only when IGMP, MLD and routing are all off, and in that
            // case the customized option stays available only while L2 drop is not set.
            if (globalIgmpVM.IGMP == false && globalIgmpVM.MLD == false && SwitchRoutingenb == false)
            {
                globalIgmpVM.IsL2DropEnabled = true;
                globalIgmpVM.IsL2lblEnabled = false;
                if (globalIgmpVM.L2Drop == true)
                    globalIgmpVM.IsL2CustomizedEnabled = false;
                else
                    globalIgmpVM.IsL2CustomizedEnabled = true;
            }
            else
            {
                globalIgmpVM.IsL2DropEnabled = false;
                globalIgmpVM.IsL2lblEnabled = true;
                globalIgmpVM.IsL2CustomizedEnabled = false;
                // The note names what blocks the feature. For example, IGMP on, MLD off and
                // routing off picks the first message, and routing alone picks the second. Routing
                // together with IGMP or MLD falls through to the third.
                if ((globalIgmpVM.IGMP == true || globalIgmpVM.MLD == true) && SwitchRoutingenb == false)
                    globalIgmpVM.Note_txt = "Notes: Because of IGMP and MLD enabled this feature can’t be configured";
                else if (globalIgmpVM.IGMP == false && globalIgmpVM.MLD == false && SwitchRoutingenb == true)
                    globalIgmpVM.Note_txt = "Notes: Because of routing enabled this feature can’t be configured";
                else
                    globalIgmpVM.Note_txt = "Notes: Because of routing, IGMP and MLD are enabled, this feature can’t be configured";
            }

            // A customized L2 lookup overrides the checks above: it disables the L2 drop controls
            // and IsAbilityEnabled whatever IGMP, MLD or routing are set to.
            if (globalIgmpVM.IsL2Customized == true)
            {
                globalIgmpVM.IsL2DropEnabled = false;
                globalIgmpVM.IsL2lblEnabled = false;
                globalIgmpVM.IsAbilityEnabled = false;
            }

            // DataContext is assigned before InitializeComponent so the bindings pick up the flags
            // prepared above; the named controls used below exist only after InitializeComponent
            // has run.
            DataContext = globalIgmpVM;
            InitializeComponent();
            if (ToolConfig.Interface.BINARY == ToolConfig.SavedIF)
            {
                Customized_L2_lookup_lbl.Visibility = Visibility.Visible;
                Customized_L2_lookup.Visibility = Visibility.Visible;
            }
            else
            {
                Customized_L2_lookup_lbl.Visibility = Visibility.Hidden;
                Customized_L2_lookup.Visibility = Visibility.Hidden;
            }

            // Gray buttons mark the customized lookup state; otherwise the buttons are black.
            if (globalIgmpVM.IsL2Customized == true)
            {
                SetBtn.Background = Brushes.Gray;
                GetBtn.Background = Brushes.Gray;
            }
            else
            {
                SetBtn.Background = Brushes.Black;
                GetBtn.Background = Brushes.Black;
            }

            // In BINARY mode the Set and Get buttons are hidden and any earlier result text is
            // cleared.
            if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
            {
                SetBtn.Visibility = Visibility.Hidden;
                GetBtn.Visibility = Visibility.Hidden;
                globalIgmpVM.ExecutingResult = "";
            }
            else
            {
                SetBtn.Visibility = Visibility.Visible;
                GetBtn.Visibility = Visibility.Visible;
            }
        }
        private void IGMP_toggle_Click(object sender, RoutedEventArgs e)
        {
            JudgeToggleEnabled();
        }
        private void MLD_toggle_Click(object sender, RoutedEventArgs e)
        {
            JudgeToggleEnabled();
        }

        /// <summary>
        /// Recomputes the L2 drop lock from the current IGMP and MLD checkbox states rather than
        /// from the view model. It uses the same rules and note texts as the constructor, and also
        /// shows or hides the note label.
        /// </summary>
        private void JudgeToggleEnabled()
        {
            // Same unit-to-flag mapping as in the constructor.
            bool SwitchRoutingenb = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    SwitchRoutingenb = ToolConfig.Routingenb;
                    break;
                case 1:
                    SwitchRoutingenb = ToolConfig.Routingenb_S1;
                    break;
                case 2:
                    SwitchRoutingenb = ToolConfig.Routingenb_S2;
                    break;
                case 3:
                    SwitchRoutingenb = ToolConfig.Routingenb_S3;
                    break;
            }

            if (IGMP_toggle.IsChecked == false && MLD_toggle.IsChecked == false && SwitchRoutingenb == false)
            {
                L2_toggle.IsEnabled = true;
                L2_Default_Drop_lbl.IsEnabled = true;
                L2_Default_Drop_Note.Visibility = Visibility.Hidden;
            }
            else
            {
                L2_toggle.IsEnabled = false;
                L2_Default_Drop_lbl.IsEnabled = false;
                L2_Default_Drop_Note.Visibility = Visibility.Visible;
                if ((IGMP_toggle.IsChecked == true || MLD_toggle.IsChecked == true) && SwitchRoutingenb == false)
                    L2_Default_Drop_Note.Content = "Notes: Because of IGMP and MLD enabled this feature can’t be configured";
                else
                {
                    if (IGMP_toggle.IsChecked == false && MLD_toggle.IsChecked == false && SwitchRoutingenb == true)
                        L2_Default_Drop_Note.Content = "Notes: Because of routing enabled this feature can’t be configured";
                    else
                        L2_Default_Drop_Note.Content = "Notes: Because of routing, IGMP and MLD are enabled, this feature can’t be configured";
                }
            }
        }

        /// <summary>
        /// Reverse lock: checking L2 drop disables both the IGMP and MLD toggles and shows the MLD
        /// note, and unchecking it enables them again.
        /// </summary>
        private void JudgeL2Toggle()
        {
            if (L2_toggle.IsChecked == true)
            {
                IGMP_toggle.IsEnabled = false;
                MLD_toggle.IsEnabled = false;
                MLD_Note.Visibility = Visibility.Visible;
            }
            else
            {
                IGMP_toggle.IsEnabled = true;
                MLD_toggle.IsEnabled = true;
                MLD_Note.Visibility = Visibility.Hidden;
            }
        }

        private void L2_toggle_Click(object sender, RoutedEventArgs e)
        {
            JudgeL2Toggle();
        }
        private void GetBtn_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
