/*
 * Builds an eight-byte mask from eight groups of check boxes and hands it to the owning window as
 * colon-separated hex text. Each group handler adds up the checked boxes in its group into one
 * byte value. It stores that value as a two-digit lowercase hex string in that group's own field.
 * Select_Click then joins the eight fields, group eight first and group one last, writes the
 * result to the owner's StrValue and closes the dialog. A field changes only when its group
 * handler runs, so a group that was never touched contributes "00".
 */
using PeldaLor.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// MaskSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MaskSetting : Window
    {
        /// <summary>
        /// Hex text for group one. Each of the eight str fields holds the latest text for its group
        /// and starts at "00", so an unvisited group yields a zero byte.
        /// </summary>
        public string str = "00";
        public string str2 = "00";
        public string str3 = "00";
        public string str4 = "00";
        public string str5 = "00";
        public string str6 = "00";
        public string str7 = "00";
        public string str8 = "00";
        /// <summary>
        /// Joined result, null until Select_Click runs.
        /// </summary>
        public string Hexstr;

        public MaskSetting(GlobalRoutingVM globalRoutingVM)
        {
            InitializeComponent();
            // When the view model has no routing interfaces, the window gets a different title.
            // Count is read directly, so the list must not be null.
            if (globalRoutingVM.RoutingInterfaceList.Count == 0)
            {
                this.Title = "DPM Setting";
            }
        }

        private void Group_One(object sender, RoutedEventArgs e)
        {
            // Adds up the checked boxes, with box n adding 2 to the power n-1, so box 1 is the
            // lowest bit and box 8 the highest. For example, boxes 1 and 4 give 1 + 8 = 9.
            int temp = 0;
            if (GroupOne_1.IsChecked == true)
                temp += 1;
            if (GroupOne_2.IsChecked == true)
                temp += 2;
            if (GroupOne_3.IsChecked == true)
                temp += 4;
            if (GroupOne_4.IsChecked == true)
                temp += 8;
            if (GroupOne_5.IsChecked == true)
                temp += 16;
            if (GroupOne_6.IsChecked == true)
                temp += 32;
            if (GroupOne_7.IsChecked == true)
                temp += 64;
            if (GroupOne_8.IsChecked == true)
                temp += 128;
            // Format "x" writes no leading zero, so values below 16 get a "0" prefix to keep two
            // digits. The value 9 becomes "09", while 144 (boxes 5 and 8) becomes "90" without
            // padding.
            if (temp < 16)
                str = "0" + $"{temp:x}";
            else
                str = $"{temp:x}";
        }

        private void Group_Two(object sender, RoutedEventArgs e)
        {
            // Same weighting and padding as Group_One, with the result stored in str2.
            int temp = 0;
            if (GroupTwo_1.IsChecked == true)
                temp += 1;
            if (GroupTwo_2.IsChecked == true)
                temp += 2;
            if (GroupTwo_3.IsChecked == true)
                temp += 4;
            if (GroupTwo_4.IsChecked == true)
                temp += 8;
            if (GroupTwo_5.IsChecked == true)
                temp += 16;
            if (GroupTwo_6.IsChecked == true)
                temp += 32;
            if (GroupTwo_7.IsChecked == true)
                temp += 64;
            if (GroupTwo_8.IsChecked == true)
                temp += 128;
            if (temp < 16)
                str2 = "0" + $"{temp:x}";
            else
                str2 = $"{temp:x}";
        }

        private void Group_Three(object sender, RoutedEventArgs e)
        {
            // Same weighting and padding as Group_One, with the result stored in str3.
            int temp = 0;
            if (GroupThree_1.IsChecked == true)
                temp += 1;
            if (GroupThree_2.IsChecked == true)
                temp += 2;
            if (GroupThree_3.IsChecked == true)
                temp += 4;
            if (GroupThree_4.IsChecked == true)
                temp += 8;
            if (GroupThree_5.IsChecked == true)
                temp += 16;
            if (GroupThree_6.IsChecked == true)
                temp += 32;
            if (GroupThree_7.IsChecked == true)
                temp += 64;
            if (GroupThree_8.IsChecked == true)
                temp += 128;
            if (temp < 16)
                str3 = "0" + $"{temp:x}";
            else
                str3 = $"{temp:x}";
        }

        private void Group_Four(object sender, RoutedEventArgs e)
        {
            // Same weighting and padding as Group_One, with the result stored in str4.
            int temp = 0;
            if (GroupFour_1.IsChecked == true)
                temp += 1;
            if (GroupFour_2.IsChecked == true)
                temp += 2;
            if (GroupFour_3.IsChecked == true)
                temp += 4;
            if (GroupFour_4.IsChecked == true)
                temp += 8;
            if (GroupFour_5.IsChecked == true)
                temp += 16;
            if (GroupFour_6.IsChecked == true)
                temp += 32;
            if (GroupFour_7.IsChecked == true)
                temp += 64;
            if (GroupFour_8.IsChecked == true)
                temp += 128;
            if (temp < 16)
                str4 = "0" + $"{temp:x}";
            else
                str4 = $"{temp:x}";
        }

        private void Group_Five(object sender, RoutedEventArgs e)
        {
            // Same weighting and padding as Group_One, with the result stored in str5.
            int temp = 0;
            if (GroupFive_1.IsChecked == true)
                temp += 1;
            if (GroupFive_2.IsChecked == true)
                temp += 2;
            if (GroupFive_3.IsChecked == true)
                temp += 4;
            if (GroupFive_4.IsChecked == true)
                temp += 8;
            if (GroupFive_5.IsChecked == true)
                temp += 16;
            if (GroupFive_6.IsChecked == true)
                temp += 32;
            if (GroupFive_7.IsChecked == true)
                temp += 64;
            if (GroupFive_8.IsChecked == true)
                temp += 128;
            if (temp < 16)
                str5 = "0" + $"{temp:x}";
            else
                str5 = $"{temp:x}";
        }

        private void Group_Six(object sender, RoutedEventArgs e)
        {
            // Same weighting and padding as Group_One, with the result stored in str6.
            int temp = 0;
            if (GroupSix_1.IsChecked == true)
                temp += 1;
            if (GroupSix_2.IsChecked == true)
                temp += 2;
            if (GroupSix_3.IsChecked == true)
                temp += 4;
            if (GroupSix_4.IsChecked == true)
                temp += 8;
            if (GroupSix_5.IsChecked == true)
                temp += 16;
            if (GroupSix_6.IsChecked == true)
                temp += 32;
            if (GroupSix_7.IsChecked == true)
                temp += 64;
            if (GroupSix_8.IsChecked == true)
                temp += 128;
            if (temp < 16)
                str6 = "0" + $"{temp:x}";
            else
                str6 = $"{temp:x}";
        }

        private void Group_Seven(object sender, RoutedEventArgs e)
        {
            // Same weighting and padding as Group_One, with the result stored in str7.
            int temp = 0;
            if (GroupSeven_1.IsChecked == true)
                temp += 1;
            if (GroupSeven_2.IsChecked == true)
                temp += 2;
            if (GroupSeven_3.IsChecked == true)
                temp += 4;
            if (GroupSeven_4.IsChecked == true)
                temp += 8;
            if (GroupSeven_5.IsChecked == true)
                temp += 16;
            if (GroupSeven_6.IsChecked == true)
                temp += 32;
            if (GroupSeven_7.IsChecked == true)
                temp += 64;
            if (GroupSeven_8.IsChecked == true)
                temp += 128;
            if (temp < 16)
                str7 = "0" + $"{temp:x}";
            else
                str7 = $"{temp:x}";
        }

        private void Group_Eight(object sender, RoutedEventArgs e)
        {
            // Only boxes 1 to 7 are read here, with weights 1 to 64, so str8 ranges from "00" to
            // "7f".
            int temp = 0;
            if (GroupEight_1.IsChecked == true)
                temp += 1;
            if (GroupEight_2.IsChecked == true)
                temp += 2;
            if (GroupEight_3.IsChecked == true)
                temp += 4;
            if (GroupEight_4.IsChecked == true)
                temp += 8;
            if (GroupEight_5.IsChecked == true)
                temp += 16;
            if (GroupEight_6.IsChecked == true)
                temp += 32;
            if (GroupEight_7.IsChecked == true)
                temp += 64;
            if (temp < 16)
                str8 = "0" + $"{temp:x}";
            else
                str8 = $"{temp:x}";
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            // Group eight is written first, so it is the leftmost byte. With only group one set to
            // 9, the result is "00:00:00:00:00:00:00:09".
            Hexstr = str8 + ":" + str7 + ":" + str6 + ":" + str5 + ":" + str4 + ":" + str3 + ":" + str2 + ":" + str;
            // Owner must be a RoutingMulticastRoute, or this cast throws InvalidCastException. A
            // null Owner passes the cast but throws NullReferenceException on the next line.
            RoutingMulticastRoute Tmp = (RoutingMulticastRoute)Owner;
            Tmp.StrValue = Hexstr;
            // The value is assigned before closing, so the owner already holds the new mask when
            // the dialog goes away.
            Close();
        }
    }
}
