/*
 * Hosts sixteen per-TG ACL sub-views and lets the user switch between them through a context menu
 * on TgSelectBtn. The constructor builds every child view up front from the view model's
 * GlobalAclTg906xVmList and shows the one named by SelectedTg. It also swaps the visible table
 * controls based on the saved interface type. Menu clicks replace the content and write the choice
 * back to the view model, while the remaining handlers open modal dialogs that share that same
 * view model.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalAcl906x.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalAcl906x : UserControl
    {
        public GlobalAcl906xVM globalAcl906xVM;
        public GlobalAclTg906x[] globalAclTg906xList;
        public GlobalAcl906x(GlobalAcl906xVM globalAcl906xVM)
        {
            this.globalAcl906xVM = globalAcl906xVM;
            DataContext = this.globalAcl906xVM;
            // The array has a fixed size of 16 and is indexed by TG number, so
            // GlobalAclTg906xVmList must hold at least 16 entries.
            globalAclTg906xList = new GlobalAclTg906x[16];
            // Must run before the loop, which uses TgSelectBtn and its ContextMenu declared in
            // XAML.
            InitializeComponent();
            MenuItem[] Item = new MenuItem[16];
            Style MenuItemAclStyle = Application.Current.TryFindResource("MenuItemAclStyle") as Style;
            for (int i=0;i<16;i++)
            {
                Item[i] = new MenuItem();
                Item[i].Style = MenuItemAclStyle;
                BrushConverter brushConverter = new BrushConverter();
                Item[i].Background = (Brush)brushConverter.ConvertFrom("#1C1C1C");
                Item[i].Foreground = (Brush)Brushes.LightGray;
                Item[i].FontSize = 16;
                Item[i].Width = 60;
                Item[i].Height = 25;
                Item[i].BorderBrush = (Brush)brushConverter.ConvertFrom("#1C1C1C");
                Item[i].Header = i.ToString();
                // Each item's Header is its index as text, so TgNumClick can parse it back to the
                // TG number.
                Item[i].AddHandler(MenuItem.ClickEvent, (RoutedEventHandler)TgNumClick);
                TgSelectBtn.ContextMenu.Items.Add(Item[i]);
                // Each pass overwrites the Tgnum field of the current switch unit, so after the
                // loop it holds 15; a unit outside 0–3 leaves every field unchanged.
                if (ToolConfig.SelectedSwitchUnit == 0)
                    ToolConfig.Tgnum = i;
                else if (ToolConfig.SelectedSwitchUnit == 1)
                    ToolConfig.Tgnum_S1 = i;
                else if (ToolConfig.SelectedSwitchUnit == 2)
                    ToolConfig.Tgnum_S2 = i;
                else if (ToolConfig.SelectedSwitchUnit == 3)
                    ToolConfig.Tgnum_S3 = i;

                globalAclTg906xList[i] = new GlobalAclTg906x(globalAcl906xVM.GlobalAclTg906xVmList[i]);
            }
            // SelectedTg is a string and must parse to 0–15, or the lookup below fails; a null
            // string converts to 0.
            int SelectedTgNum = Convert.ToInt32(globalAcl906xVM.SelectedTg);
            TgSelectBtn.Content = SelectedTgNum;
            AclTgContentControl.Content =
                globalAclTg906xList[SelectedTgNum];

            // The binary interface shows Add and Clear and hides Update, Dump and the start/end
            // index fields; any other interface shows the reverse set.
            if (ToolConfig.SavedIF == ToolConfig.Interface.BINARY)
            {
                AddPie.Visibility = Visibility.Visible;
                ClearTable.Visibility = Visibility.Visible;
                UpdatePie.Visibility = Visibility.Hidden;
                DumpTable.Visibility = Visibility.Hidden;
                endIdx_lbl.Visibility = Visibility.Collapsed;
                endIdx.Visibility = Visibility.Collapsed;
                startIdx.Visibility = Visibility.Collapsed;
                startIdx_lbl.Visibility = Visibility.Collapsed;
            }
            else
            {
                AddPie.Visibility = Visibility.Hidden;
                UpdatePie.Visibility = Visibility.Visible;
                DumpTable.Visibility = Visibility.Visible;
                ClearTable.Visibility = Visibility.Hidden;
                endIdx_lbl.Visibility = Visibility.Visible;
                endIdx.Visibility = Visibility.Visible;
                startIdx.Visibility = Visibility.Visible;
                startIdx_lbl.Visibility = Visibility.Visible;
            }
        }
        private void TgSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            TgSelectMenu.PlacementTarget = TgSelectBtn;
            // Opens the menu directly below the button on a normal click, not only on right-click.
            TgSelectMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            TgSelectMenu.IsOpen = true;
        }
        private void TgNumClick(object sender, RoutedEventArgs e)
        {
            MenuItem mi = e.Source as MenuItem;
            TgSelectBtn.Content = mi.Header;
            // A Header of "7" gives index 7, selecting the eighth child view.
            int SelectedTgNum = Convert.ToInt32(mi.Header);
            AclTgContentControl.Content =
                globalAclTg906xList[SelectedTgNum];
            GlobalAcl906xVM VM = (GlobalAcl906xVM)DataContext;
            // Stored back as a string, the same form the constructor parses to restore the
            // selection.
            VM.SelectedTg = SelectedTgNum.ToString();
        }

        private void Udf_Click(object sender, RoutedEventArgs e)
        {
            GlobalAcl906xVM VM = (GlobalAcl906xVM)DataContext;
            // ShowDialog blocks until the dialog closes; the dialog works on the same view model
            // instance as this view.
            AclUdf aclUdf = new AclUdf(VM);
            aclUdf.ShowDialog();
        }

        private void RangeCheck_Click(object sender, RoutedEventArgs e)
        {
            GlobalAcl906xVM VM = (GlobalAcl906xVM)DataContext;
            // Same modal pattern as the other dialog handlers, sharing the view model.
            AclRangeCheck aclRangeCheck = new AclRangeCheck(VM);
            aclRangeCheck.ShowDialog();
        }

        private void GroupCheck_Click(object sender, RoutedEventArgs e)
        {
            GlobalAcl906xVM VM = (GlobalAcl906xVM)DataContext;
            AclGroupCheck aclGroupCheck = new AclGroupCheck(VM);
            aclGroupCheck.ShowDialog();
        }

        private void Aggregator_Click(object sender, RoutedEventArgs e)
        {
            GlobalAcl906xVM VM = (GlobalAcl906xVM)DataContext;
            // Also modal and bound to the shared view model, so its edits are visible here once it
            // closes.
            AclAggregator aclAggregator = new AclAggregator(VM);
            aclAggregator.ShowDialog();
        }
    }
}
