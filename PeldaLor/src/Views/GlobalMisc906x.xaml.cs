/*
 * Code-behind for a settings panel where the user picks a PHY id and a test mode from pop-up menus
 * and toggles a group of fifteen enable checkboxes. The constructor fills the PHY id menu from one
 * of two id lists, chosen by the chip saved in ToolConfig. It then hides or greys out the controls
 * that only apply to certain choices. Choices are written into the view model held as DataContext:
 * PhyIdClick sets PhyId and resets the dependent state, and TestModeClick sets TestMode. The PHY
 * id, the 1000BaseT1 checkbox and the closing of the test-mode menu together decide whether the
 * master checkbox and test modes 3, 6 and 7 can be used.
 */
using PeldaLor.ViewModels;
using PeldaLor.Utilities;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalMisc906x.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalMisc906x : UserControl
    {
        /// <summary>
        /// View model given to the constructor and also set as DataContext. The handlers cast
        /// DataContext back instead of reading this field, so both refer to the same object only
        /// while DataContext is not reassigned.
        /// </summary>
        public GlobalMisc906xVM globalMisc906xVM;
        /// <summary>
        /// Menu entries used for the four chips tested in the constructor: ten ids, 0 through 7
        /// followed by 12 and 13, leaving out 8 to 11.
        /// </summary>
        private string[] PhyId9075 = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "12", "13" };
        /// <summary>
        /// Menu entries used for every other chip: eleven ids, 0 through 10.
        /// </summary>
        private string[] PhyId = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10"};

        public GlobalMisc906x(GlobalMisc906xVM globalMisc906xVM)
        {
            // DataContext is assigned before InitializeComponent so that XAML bindings resolve
            // against the view model as soon as they are created.
            this.globalMisc906xVM = globalMisc906xVM;
            DataContext = this.globalMisc906xVM;

            // Creates the named controls, so every control access below has to come after this
            // call.
            InitializeComponent();

            // The flashless and OTP controls start hidden. The fifteen enable checkboxes and their
            // labels become visible only through IsotpEnable_Click. Hidden, unlike Collapsed,
            // keeps their layout space reserved.
            flashless_label.Visibility = Visibility.Hidden;
            IsotpEnable.Visibility = Visibility.Hidden;
            flashlessProgram.Visibility = Visibility.Hidden;
            enable0.Visibility = Visibility.Hidden;
            enable1.Visibility = Visibility.Hidden;
            enable2.Visibility = Visibility.Hidden;
            enable3.Visibility = Visibility.Hidden;
            enable4.Visibility = Visibility.Hidden;
            enable5.Visibility = Visibility.Hidden;
            enable6.Visibility = Visibility.Hidden;
            enable7.Visibility = Visibility.Hidden;
            enable8.Visibility = Visibility.Hidden;
            enable9.Visibility = Visibility.Hidden;
            enable10.Visibility = Visibility.Hidden;
            enable11.Visibility = Visibility.Hidden;
            enable12.Visibility = Visibility.Hidden;
            enable13.Visibility = Visibility.Hidden;
            enable14.Visibility = Visibility.Hidden;
            enable_label0.Visibility = Visibility.Hidden;
            enable_label1.Visibility = Visibility.Hidden;
            enable_label2.Visibility = Visibility.Hidden;
            enable_label3.Visibility = Visibility.Hidden;
            enable_label4.Visibility = Visibility.Hidden;
            enable_label5.Visibility = Visibility.Hidden;
            enable_label6.Visibility = Visibility.Hidden;
            enable_label7.Visibility = Visibility.Hidden;
            enable_label8.Visibility = Visibility.Hidden;
            enable_label9.Visibility = Visibility.Hidden;
            enable_label10.Visibility = Visibility.Hidden;
            enable_label11.Visibility = Visibility.Hidden;
            enable_label12.Visibility = Visibility.Hidden;
            enable_label13.Visibility = Visibility.Hidden;
            enable_label14.Visibility = Visibility.Hidden;

            // TryFindResource returns null when the key is missing, and then each item keeps its
            // default style.
            Style MenuItemAclStyle = Application.Current.TryFindResource("MenuItemAclStyle") as Style;
            // One converter turns the hex colour strings below into brushes.
            BrushConverter converter = new BrushConverter();

            // Exactly these four Savedchip values select the ten-entry list, and any other chip
            // falls through to the eleven-entry list.
            if (Savedchip == Chip.NORVOLIO9075AV2 || Savedchip == Chip.NORVOLIO9075AV3 || Savedchip == Chip.NORVOLIO9075AVA || Savedchip == Chip.NORVOLIO9054AVA)
            {
                MenuItem[] PhyIdItem = new MenuItem[PhyId9075.Length];
                for (int i = 0; i < PhyId9075.Length; i++)
                {
                    PhyIdItem[i] = new MenuItem();
                    PhyIdItem[i].Style = MenuItemAclStyle;
                    PhyIdItem[i].Background = (Brush)converter.ConvertFrom("#1C1C1C");
                    PhyIdItem[i].Foreground = Brushes.LightGray;
                    PhyIdItem[i].FontSize = 12;
                    PhyIdItem[i].Width = 80;
                    PhyIdItem[i].Height = 25;
                    PhyIdItem[i].BorderBrush = (Brush)converter.ConvertFrom("#1C1C1C");
                    PhyIdItem[i].Header = PhyId9075[i].ToString();
                    // PhyIdClick reads the header back as the id, so the header text is the value
                    // that ends up in the view model.
                    PhyIdItem[i].Click += new RoutedEventHandler(PhyIdClick);
                    PhyIdBtn.ContextMenu.Items.Add(PhyIdItem[i]);
                }
            }
            else
            {
                // Item construction is the same as in the branch above and only the source list
                // differs. Any change to item appearance must be made in both loops.
                MenuItem[] PhyIdItem = new MenuItem[PhyId.Length];
                for (int i = 0; i < PhyId.Length; i++)
                {
                    PhyIdItem[i] = new MenuItem();
                    PhyIdItem[i].Style = MenuItemAclStyle;
                    PhyIdItem[i].Background = (Brush)converter.ConvertFrom("#1C1C1C");
                    PhyIdItem[i].Foreground = Brushes.LightGray;
                    PhyIdItem[i].FontSize = 12;
                    PhyIdItem[i].Width = 80;
                    PhyIdItem[i].Height = 25;
                    PhyIdItem[i].BorderBrush = (Brush)converter.ConvertFrom("#1C1C1C");
                    PhyIdItem[i].Header = PhyId[i].ToString();
                    PhyIdItem[i].Click += new RoutedEventHandler(PhyIdClick);
                    PhyIdBtn.ContextMenu.Items.Add(PhyIdItem[i]);
                }
            }

            // Starting state matches id "0". The 1000BaseT1 checkboxes are collapsed because they
            // only apply to ids "6" and "7", and test modes 6 and 7 are disabled and drawn in
            // grey. Only the button text is set here, not the view model's PhyId.
            PhyIdBtn.Content = "0";
            Is1000BaseT1Cb.Visibility = Visibility.Collapsed;
            Is1000BaseT1MasterCb.Visibility = Visibility.Collapsed;
            TestMode6Item.IsEnabled = false;
            TestMode6Item.Foreground = (Brush)converter.ConvertFrom("#444444");
            TestMode7Item.IsEnabled = false;
            TestMode7Item.Foreground = (Brush)converter.ConvertFrom("#444444");
        }

        /// <summary>
        /// Stores the chosen id and then resets everything that depends on it: TestMode goes back
        /// to "1", both 1000BaseT1 flags become false, the master checkbox is collapsed, test mode
        /// 3 is enabled, and modes 6 and 7 are disabled. For example, picking "7" shows
        /// Is1000BaseT1Cb and picking "12" collapses it.
        /// </summary>
        private void PhyIdClick(object sender, RoutedEventArgs e)
        {
            MenuItem item = e.Source as MenuItem;
            BrushConverter converter = new BrushConverter();

            PhyIdBtn.Content = item.Header;
            GlobalMisc906xVM globalMisc906xVM = (GlobalMisc906xVM)DataContext;
            globalMisc906xVM.PhyId = item.Header.ToString();
            globalMisc906xVM.TestMode = "1";
            globalMisc906xVM.Is1000BaseT1 = false;
            globalMisc906xVM.Is1000BaseT1Master = false;

            // The comparison is on exact strings, so only the headers "6" and "7" reveal the
            // 1000BaseT1 checkbox.
            if (PhyIdBtn.Content.ToString() == "6" || PhyIdBtn.Content.ToString() == "7")Is1000BaseT1Cb.Visibility = Visibility.Visible;
            else Is1000BaseT1Cb.Visibility = Visibility.Collapsed;
            Is1000BaseT1MasterCb.Visibility = Visibility.Collapsed;
            TestMode3Item.IsEnabled = true;
            TestMode3Item.Foreground = Brushes.LightGray;
            TestMode6Item.IsEnabled = false;
            TestMode6Item.Foreground = (Brush)converter.ConvertFrom("#444444");
            TestMode7Item.IsEnabled = false;
            TestMode7Item.Foreground = (Brush)converter.ConvertFrom("#444444");
        }

        /// <summary>
        /// The header text becomes both the button content and the view model's TestMode. A
        /// disabled item raises no Click, so only modes currently enabled reach this point.
        /// </summary>
        private void TestModeClick(object sender, RoutedEventArgs e)
        {
            MenuItem item = e.Source as MenuItem;

            TestModeBtn.Content = item.Header;
            GlobalMisc906xVM globalMisc906xVM = (GlobalMisc906xVM)DataContext;
            globalMisc906xVM.TestMode = item.Header.ToString();
        }

        /// <summary>
        /// Opens the menu below the button on a normal left click.
        /// </summary>
        private void PhyIdBtn_Click(object sender, RoutedEventArgs e)
        {
            PhyIdMenu.PlacementTarget = PhyIdBtn;
            PhyIdMenu.Placement = PlacementMode.Bottom;
            PhyIdMenu.IsOpen = true;
        }

        /// <summary>
        /// Opens the test-mode menu below its button in the same way as the PHY id menu.
        /// </summary>
        private void TestModeBtn_Click(object sender, RoutedEventArgs e)
        {
            TestModeMenu.PlacementTarget = TestModeBtn;
            TestModeMenu.Placement = PlacementMode.Bottom;
            TestModeMenu.IsOpen = true;
        }

        /// <summary>
        /// Runs when the test-mode menu closes and acts only for ids "6" and "7"; for other ids the
        /// master checkbox keeps its visibility. For example, with id "6", the checkbox ticked and
        /// mode "1", the master checkbox is shown, and choosing mode "6" collapses it. The single
        /// &amp; evaluates both sides, and comparing IsChecked with true treats an indeterminate
        /// null as unchecked.
        /// </summary>
        private void TestModeBtn_Closed(object sender, RoutedEventArgs e)
        {
            if (PhyIdBtn.Content.ToString() == "6" || PhyIdBtn.Content.ToString() == "7")
            {
                if ((TestModeBtn.Content.ToString() == "1") & (Is1000BaseT1Cb.IsChecked == true))
                    Is1000BaseT1MasterCb.Visibility = Visibility.Visible;
                else Is1000BaseT1MasterCb.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Toggling 1000BaseT1 resets the view model's TestMode to "1". The master checkbox then
        /// follows the tick. For ids "6" and "7" with the box ticked, mode 3 is disabled, mode 6 is
        /// enabled and mode 7 stays disabled. In every other case the default pattern applies: mode
        /// 3 enabled, modes 6 and 7 disabled.
        /// </summary>
        private void Is1000BaseT1Cb_Click(object sender, RoutedEventArgs e)
        {
            GlobalMisc906xVM globalMisc906xVM = (GlobalMisc906xVM)DataContext;
            globalMisc906xVM.TestMode = "1";

            // The id is not checked here, because this checkbox is only visible for ids "6" and
            // "7" in the first place.
            if (Is1000BaseT1Cb.IsChecked == true) Is1000BaseT1MasterCb.Visibility = Visibility.Visible;
            else Is1000BaseT1MasterCb.Visibility = Visibility.Collapsed;

            BrushConverter converter = new BrushConverter();
            if ((PhyIdBtn.Content.ToString() == "6" || PhyIdBtn.Content.ToString() == "7") && Is1000BaseT1Cb.IsChecked == true)
            {
                TestMode3Item.IsEnabled = false;
                TestMode3Item.Foreground = (Brush)converter.ConvertFrom("#444444");
                TestMode6Item.IsEnabled = true;
                TestMode6Item.Foreground = Brushes.LightGray;
                TestMode7Item.IsEnabled = false;
                TestMode7Item.Foreground = (Brush)converter.ConvertFrom("#444444");
            }
            else
            {
                TestMode3Item.IsEnabled = true;
                TestMode3Item.Foreground = Brushes.LightGray;
                TestMode6Item.IsEnabled = false;
                TestMode6Item.Foreground = (Brush)converter.ConvertFrom("#444444");
                TestMode7Item.IsEnabled = false;
                TestMode7Item.Foreground = (Brush)converter.ConvertFrom("#444444");
            }
        }

        /// <summary>
        /// Shows or hides all fifteen enable checkboxes together with their labels, following the
        /// IsotpEnable checkbox.
        /// </summary>
        private void IsotpEnable_Click(object sender, RoutedEventArgs e)
        {
            if (IsotpEnable.IsChecked == true)
            {
                enable0.Visibility = Visibility.Visible;
                enable1.Visibility = Visibility.Visible;
                enable2.Visibility = Visibility.Visible;
                enable3.Visibility = Visibility.Visible;
                enable4.Visibility = Visibility.Visible;
                enable5.Visibility = Visibility.Visible;
                enable6.Visibility = Visibility.Visible;
                enable7.Visibility = Visibility.Visible;
                enable8.Visibility = Visibility.Visible;
                enable9.Visibility = Visibility.Visible;
                enable10.Visibility = Visibility.Visible;
                enable11.Visibility = Visibility.Visible;
                enable12.Visibility = Visibility.Visible;
                enable13.Visibility = Visibility.Visible;
                enable14.Visibility = Visibility.Visible;

                // Each time the group is shown, every checkbox is set to checked, which discards
                // any earlier unticking.
                enable0.IsChecked = true;
                enable1.IsChecked = true;
                enable2.IsChecked = true;
                enable3.IsChecked = true;
                enable4.IsChecked = true;
                enable5.IsChecked = true;
                enable6.IsChecked = true;
                enable7.IsChecked = true;
                enable8.IsChecked = true;
                enable9.IsChecked = true;
                enable10.IsChecked = true;
                enable11.IsChecked = true;
                enable12.IsChecked = true;
                enable13.IsChecked = true;
                enable14.IsChecked = true;
                enable_label0.Visibility = Visibility.Visible;
                enable_label1.Visibility = Visibility.Visible;
                enable_label2.Visibility = Visibility.Visible;
                enable_label3.Visibility = Visibility.Visible;
                enable_label4.Visibility = Visibility.Visible;
                enable_label5.Visibility = Visibility.Visible;
                enable_label6.Visibility = Visibility.Visible;
                enable_label7.Visibility = Visibility.Visible;
                enable_label8.Visibility = Visibility.Visible;
                enable_label9.Visibility = Visibility.Visible;
                enable_label10.Visibility = Visibility.Visible;
                enable_label11.Visibility = Visibility.Visible;
                enable_label12.Visibility = Visibility.Visible;
                enable_label13.Visibility = Visibility.Visible;
                enable_label14.Visibility = Visibility.Visible;
            }
            else
            {
                // Hiding only changes visibility and leaves each IsChecked as it was, so the
                // values persist while the controls are invisible.
                enable0.Visibility = Visibility.Hidden;
                enable1.Visibility = Visibility.Hidden;
                enable2.Visibility = Visibility.Hidden;
                enable3.Visibility = Visibility.Hidden;
                enable4.Visibility = Visibility.Hidden;
                enable5.Visibility = Visibility.Hidden;
                enable6.Visibility = Visibility.Hidden;
                enable7.Visibility = Visibility.Hidden;
                enable8.Visibility = Visibility.Hidden;
                enable9.Visibility = Visibility.Hidden;
                enable10.Visibility = Visibility.Hidden;
                enable11.Visibility = Visibility.Hidden;
                enable12.Visibility = Visibility.Hidden;
                enable13.Visibility = Visibility.Hidden;
                enable14.Visibility = Visibility.Hidden;
                enable_label0.Visibility = Visibility.Hidden;
                enable_label1.Visibility = Visibility.Hidden;
                enable_label2.Visibility = Visibility.Hidden;
                enable_label3.Visibility = Visibility.Hidden;
                enable_label4.Visibility = Visibility.Hidden;
                enable_label5.Visibility = Visibility.Hidden;
                enable_label6.Visibility = Visibility.Hidden;
                enable_label7.Visibility = Visibility.Hidden;
                enable_label8.Visibility = Visibility.Hidden;
                enable_label9.Visibility = Visibility.Hidden;
                enable_label10.Visibility = Visibility.Hidden;
                enable_label11.Visibility = Visibility.Hidden;
                enable_label12.Visibility = Visibility.Hidden;
                enable_label13.Visibility = Visibility.Hidden;
                enable_label14.Visibility = Visibility.Hidden;
            }
        }

        private void FlashlessProgram_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
