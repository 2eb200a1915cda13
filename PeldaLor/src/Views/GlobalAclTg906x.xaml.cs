/*
 * Drives an ACL rule editor for the switch unit chosen in ToolConfig. The constructor reads that
 * unit's settings, fills the pie, twelve filter-slot and three action menus, locks some filter
 * slots, and binds button captions to the view model. Buttons open their menus on a plain click
 * through OpenMenu. Menu clicks store both the label and a typed enum in the shared
 * GlobalAclTg906xVM, using filterStrToType and actionStrToType. Some filter choices open a dialog
 * whose result SetInputValues copies into the matching value and mask boxes. The question-mark
 * pictures write the current action's numeric code into ToolConfig for the unit before showing the
 * AclAction dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;

namespace PeldaLor.Views {

    public partial class GlobalAclTg906x : UserControl {

        /// <summary>
        /// The same object is set as DataContext in the constructor; the click handlers read it
        /// back through DataContext rather than through this field.
        /// </summary>
        public GlobalAclTg906xVM globalAclTg906xVM;
        /// <summary>
        /// Names of the twelve filter buttons, looked up with FindName; position n is filter slot n
        /// and pairs with position n of FltrMenus.
        /// </summary>
        private string[] FltrBtnNames;
        /// <summary>
        /// Names of the twelve filter context menus. FltrTypeClick finds a clicked menu's name
        /// here, and that position is the slot index it writes in the view model.
        /// </summary>
        private string[] FltrMenus;

        /// <summary>
        /// Labels offered in every filter slot's menu, in menu order. filterStrToType has a case
        /// for each label except the single OFFSETn entries, which FltrTypeClick resolves by enum
        /// name instead.
        /// </summary>
        private string[] fltrType9075 = new string[] { "--", "Customized", "DMAC[15:0]", "DMAC[31:16]", "DMAC[47:32]", "SMAC[15:0]", "SMAC[31:16]", "SMAC[47:32]", "DIP[15:0]", "DIP[31:16]", "SIP[15:0]", "SIP[31:16]", "SPMASK[15:0]", "L4 DPORT", "L4 SPORT", "L4 HDR", "ICMPCODETYPE", "ITAG", "OTAG", "Ether Type", "RANGE0", "RANGE1", "RANGE/MemberCheck", "OFFSET0", "OFFSET1", "OFFSET2", "OFFSET3", "OFFSET4", "OFFSET5", "OFFSET6", "OFFSET7", "OFFSET8", "OFFSET9", "OFFSET10", "OFFSET11", "OFFSET12", "OFFSET13", "OFFSET14", "OFFSET15", "OFFSET[0:15]", "OFFSET16", "OFFSET17", "OFFSET18", "OFFSET19", "OFFSET20", "OFFSET21", "OFFSET22", "OFFSET23", "OFFSET24", "OFFSET25", "OFFSET26", "OFFSET27", "OFFSET28", "OFFSET29", "OFFSET30", "OFFSET31", "OFFSET[16:31]", "IPV6.SIP[15:0]", "IPV6.SIP[31:16]", "IPV6.SIP[47:32]", "IPV6.SIP[63:48]", "IPV6.SIP[79:64]", "IPV6.SIP[95:80]", "IPV6.SIP[111:96]", "IPV6.SIP[127:112]", "IPV6.DIP[15:0]", "IPV6.DIP[31:16]", "IPV6.DIP[47:32]", "IPV6.DIP[63:48]", "IPV6.DIP[79:64]", "IPV6.DIP[95:80]", "IPV6.DIP[111:96]", "IPV6.DIP[127:112]" };
        /// <summary>
        /// Action labels, in menu order. The position of each label after the "Action" placeholder
        /// (1 to 6) equals the numeric code aclActiontrans stores for it.
        /// </summary>
        private string[] actionType = new string[] { "Action", "Forward", "OVID Remark", "IVID Remark", "PRI Remark", "DSCP Remark", "Priority" };

        /// <summary>
        /// The view model must be assigned before InitializeComponent so that bindings declared in
        /// XAML resolve against it.
        /// </summary>
        public GlobalAclTg906x(GlobalAclTg906xVM globalAclTg906xVM) {
            this.globalAclTg906xVM = globalAclTg906xVM;
            this.DataContext = this.globalAclTg906xVM;
            FltrBtnNames = new string[] { "FltrBtn0", "FltrBtn1", "FltrBtn2", "FltrBtn3", "FltrBtn4", "FltrBtn5", "FltrBtn6", "FltrBtn7", "FltrBtn8", "FltrBtn9", "FltrBtn10", "FltrBtn11" };
            FltrMenus = new string[] { "FltrMenu0", "FltrMenu1", "FltrMenu2", "FltrMenu3", "FltrMenu4", "FltrMenu5", "FltrMenu6", "FltrMenu7", "FltrMenu8", "FltrMenu9", "FltrMenu10", "FltrMenu11" };
            // The filter and menu name arrays are filled before InitializeComponent; the
            // XAML-created buttons and menus exist only after it returns.
            InitializeComponent();

            Style menuItemStyle = Application.Current.TryFindResource("MenuItemAclStyle") as Style;
            // Defaults apply when SelectedSwitchUnit is not 0 to 3: tgNum 0 and all flags false,
            // so no pie number is skipped and no filter slot is locked.
            int tgNum = 0;
            bool routingEnabled = false;
            bool p10Stacking = false;
            bool p11Stacking = false;
            bool etherDisabled = false;
            switch (ToolConfig.SelectedSwitchUnit) {
            case 0:
                tgNum = ToolConfig.Tgnum;
                routingEnabled = ToolConfig.Routingenb;
                p10Stacking = ToolConfig.IsP10stk;
                p11Stacking = ToolConfig.IsP11stk;
                etherDisabled = ToolConfig.EtherDis;
                break;
            case 1:
                tgNum = ToolConfig.Tgnum_S1;
                routingEnabled = ToolConfig.Routingenb_S1;
                p10Stacking = ToolConfig.IsP10stk_S1;
                p11Stacking = ToolConfig.IsP11stk_S1;
                etherDisabled = ToolConfig.EtherDis_S1;
                break;
            case 2:
                tgNum = ToolConfig.Tgnum_S2;
                routingEnabled = ToolConfig.Routingenb_S2;
                p10Stacking = ToolConfig.IsP10stk_S2;
                p11Stacking = ToolConfig.IsP11stk_S2;
                etherDisabled = ToolConfig.EtherDis_S2;
                break;
            case 3:
                tgNum = ToolConfig.Tgnum_S3;
                routingEnabled = ToolConfig.Routingenb_S3;
                p10Stacking = ToolConfig.IsP10stk_S3;
                p11Stacking = ToolConfig.IsP11stk_S3;
                etherDisabled = ToolConfig.EtherDis_S3;
                break;
            }

            // Offers pie numbers 0 to 31, leaving out those the unit reserves, which happens only
            // when tgNum is 15.
            for (int pie = 0; pie < 32; pie++) {
                // With Ethernet disabled, pies 0, 1 and 2 are withheld.
                if (etherDisabled && tgNum == 15 && pie <= 2) {
                    continue;
                }
                // With routing enabled, pies 3, 4 and 5 are withheld.
                if (routingEnabled && tgNum == 15 && pie >= 3 && pie <= 5) {
                    continue;
                }
                // With stacking on port 10 or 11, pies 9 and 10 are withheld. The three rules
                // combine: with all flags set, 0–5, 9 and 10 are skipped, leaving 24 entries.
                if ((p10Stacking || p11Stacking) && tgNum == 15 && (pie == 9 || pie == 10)) {
                    continue;
                }
                // Each pie entry is 80 units wide; filter entries use 120 and action entries 100.
                MenuItem pieItem = CreateMenuItem(menuItemStyle, pie.ToString(), 80d);
                pieItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(PieNumClick));
                PieBtn.ContextMenu.Items.Add(pieItem);
            }

            // The same condition that withheld pies also fixes ten of the twelve filter slots.
            // Only slots 6 and 7 stay free for the user.
            if ((etherDisabled || routingEnabled || p10Stacking || p11Stacking) && tgNum == 15) {
                FltrBtn0.Content = "Customized";
                FltrBtn1.Content = "DMAC[15:0]";
                FltrBtn2.Content = "DMAC[31:16]";
                FltrBtn3.Content = "DMAC[47:32]";
                FltrBtn4.Content = "ICMPCODETYPE";
                FltrBtn5.Content = "RANGE/MemberCheck";
                FltrBtn8.Content = "Ether Type";
                FltrBtn9.Content = "SIP[15:0]";
                FltrBtn10.Content = "SIP[31:16]";
                FltrBtn11.Content = "L4 DPORT";
                // Disabled buttons cannot be clicked, so their menus never open and their fixed
                // types cannot be changed.
                FltrBtn0.IsEnabled = false;
                FltrBtn1.IsEnabled = false;
                FltrBtn2.IsEnabled = false;
                FltrBtn3.IsEnabled = false;
                FltrBtn4.IsEnabled = false;
                FltrBtn5.IsEnabled = false;
                FltrBtn8.IsEnabled = false;
                FltrBtn9.IsEnabled = false;
                FltrBtn10.IsEnabled = false;
                FltrBtn11.IsEnabled = false;
            }

            // Every slot gets its own copy of the full filter list, since one MenuItem instance
            // can belong to only one menu in WPF.
            for (int fltr = 0; fltr < 12; fltr++) {
                // FindName returns the XAML element; the cast assumes each name in FltrBtnNames
                // exists as a Button.
                Button fltrButton = (Button)this.FindName(FltrBtnNames[fltr]);
                foreach (string fltrName in fltrType9075) {
                    MenuItem fltrItem = CreateMenuItem(menuItemStyle, fltrName, 120d);
                    fltrItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FltrTypeClick));
                    fltrButton.ContextMenu.Items.Add(fltrItem);
                }
                // A locked slot keeps its fixed label, and the matching type is stored in the
                // view model.
                if ((etherDisabled || routingEnabled || p10Stacking || p11Stacking) && tgNum == 15 && fltr != 6 && fltr != 7) {
                    // The fixed label must be read here, before SetBinding below replaces the
                    // button's Content with the bound DisplayedFltr value. Example: slot 4 reads
                    // "ICMPCODETYPE", stores FILTER_FIELD_ICMPCODETYPE and that label, and the
                    // binding then shows the same text.
                    string fixedFltr = fltrButton.Content.ToString();
                    globalAclTg906xVM.SelectedFltr[fltr] = filterStrToType(fixedFltr);
                    globalAclTg906xVM.DisplayedFltr[fltr] = fixedFltr;
                }
                // Indexer path such as "DisplayedFltr[3]", so each button shows its own element of
                // the view model's display array.
                Binding fltrBinding = new Binding("DisplayedFltr[" + fltr + "]");
                fltrBinding.Source = globalAclTg906xVM;
                BindingOperations.SetBinding(fltrButton, ContentControl.ContentProperty, fltrBinding);
            }

            // Three separate MenuItems per action are created because each action button has its
            // own menu and handler, and one item cannot sit in two menus.
            foreach (string action in actionType) {
                MenuItem actionItem = CreateMenuItem(menuItemStyle, action, 100d);
                MenuItem actionItem1 = CreateMenuItem(menuItemStyle, action, 100d);
                MenuItem actionItem2 = CreateMenuItem(menuItemStyle, action, 100d);
                actionItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(ActionTypeClick));
                actionItem1.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(ActionTypeClick1));
                actionItem2.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(ActionTypeClick2));
                ActionBtn.ContextMenu.Items.Add(actionItem);
                ActionBtn1.ContextMenu.Items.Add(actionItem1);
                ActionBtn2.ContextMenu.Items.Add(actionItem2);
            }

            // Each action button's caption follows its own DisplayedAction property, set together
            // with the typed SelectedAction in the matching click handler.
            Binding actionBinding = new Binding("DisplayedAction");
            actionBinding.Source = globalAclTg906xVM;
            BindingOperations.SetBinding(ActionBtn, ContentControl.ContentProperty, actionBinding);
            Binding actionBinding1 = new Binding("DisplayedAction1");
            actionBinding1.Source = globalAclTg906xVM;
            BindingOperations.SetBinding(ActionBtn1, ContentControl.ContentProperty, actionBinding1);
            Binding actionBinding2 = new Binding("DisplayedAction2");
            actionBinding2.Source = globalAclTg906xVM;
            BindingOperations.SetBinding(ActionBtn2, ContentControl.ContentProperty, actionBinding2);
            // The pie button's caption follows SelectedPie, which PieNumClick sets to the chosen
            // number as text.
            Binding pieBinding = new Binding("SelectedPie");
            pieBinding.Source = globalAclTg906xVM;
            BindingOperations.SetBinding(PieBtn, ContentControl.ContentProperty, pieBinding);
        }

        /// <summary>
        /// Builds one dark menu entry with the shared style, a fixed height of 25 and the given
        /// width. A new BrushConverter turns the hex colour into a brush for background and border.
        /// </summary>
        private static MenuItem CreateMenuItem(Style style, string header, double width) {
            BrushConverter brushConverter = new BrushConverter();
            MenuItem item = new MenuItem();
            item.Style = style;
            item.Background = (Brush)brushConverter.ConvertFrom("#1C1C1C");
            item.Foreground = Brushes.LightGray;
            item.FontSize = 12d;
            // Width is set per menu kind so that entries line up with their button.
            item.Width = width;
            item.Height = 25d;
            item.BorderBrush = (Brush)brushConverter.ConvertFrom("#1C1C1C");
            item.Header = header;
            return item;
        }

        /// <summary>
        /// Opens a menu directly below its button. The Click handlers use it so that a left click
        /// shows the menu that would otherwise need a right click.
        /// </summary>
        private static void OpenMenu(ContextMenu menu, Button button) {
            menu.PlacementTarget = button;
            menu.Placement = PlacementMode.Bottom;
            menu.IsOpen = true;
        }

        /// <summary>
        /// Each *_Click handler below only opens the named menu under its own button.
        /// </summary>
        private void PieBtn_Click(object sender, RoutedEventArgs e) {
            OpenMenu(PieMenu, PieBtn);
        }

        private void ActionBtn_Click(object sender, RoutedEventArgs e) {
            OpenMenu(ActionMenu, ActionBtn);
        }

        private void ActionBtn1_Click(object sender, RoutedEventArgs e) {
            OpenMenu(ActionMenu1, ActionBtn1);
        }

        private void ActionBtn2_Click(object sender, RoutedEventArgs e) {
            OpenMenu(ActionMenu2, ActionBtn2);
        }

        /// <summary>
        /// Stores the picked pie number both as the button caption and as text in SelectedPie. It
        /// assumes the event source is a MenuItem.
        /// </summary>
        private void PieNumClick(object sender, RoutedEventArgs e) {
            MenuItem item = e.Source as MenuItem;
            PieBtn.Content = item.Header;
            GlobalAclTg906xVM vm = (GlobalAclTg906xVM)this.DataContext;
            vm.SelectedPie = item.Header.ToString();
        }

        /// <summary>
        /// Handles the first action button. The label goes to DisplayedAction and its enum from
        /// actionStrToType goes to SelectedAction; the placeholder "Action" maps to
        /// TOOL_ACL_ACTION_NONE.
        /// </summary>
        private void ActionTypeClick(object sender, RoutedEventArgs e) {
            MenuItem item = e.Source as MenuItem;
            ActionBtn.Content = item.Header;
            GlobalAclTg906xVM vm = (GlobalAclTg906xVM)this.DataContext;
            vm.SelectedAction = actionStrToType(item.Header.ToString());
            vm.DisplayedAction = item.Header.ToString();
        }

        /// <summary>
        /// Same as ActionTypeClick for the second action button and its DisplayedAction1 and
        /// SelectedAction1 properties.
        /// </summary>
        private void ActionTypeClick1(object sender, RoutedEventArgs e) {
            MenuItem item = e.Source as MenuItem;
            ActionBtn1.Content = item.Header;
            GlobalAclTg906xVM vm = (GlobalAclTg906xVM)this.DataContext;
            vm.SelectedAction1 = actionStrToType(item.Header.ToString());
            vm.DisplayedAction1 = item.Header.ToString();
        }

        /// <summary>
        /// Same as ActionTypeClick for the third action button and its DisplayedAction2 and
        /// SelectedAction2 properties.
        /// </summary>
        private void ActionTypeClick2(object sender, RoutedEventArgs e) {
            MenuItem item = e.Source as MenuItem;
            ActionBtn2.Content = item.Header;
            GlobalAclTg906xVM vm = (GlobalAclTg906xVM)this.DataContext;
            vm.SelectedAction2 = actionStrToType(item.Header.ToString());
            vm.DisplayedAction2 = item.Header.ToString();
        }

        /// <summary>
        /// Writes a value and mask for one slot into the view model arrays and into the text boxes
        /// named InputField{index} and InputMask{index}. Example: index 5 updates InputField5 and
        /// InputMask5. Those boxes must exist in XAML, or the casts and Text writes fail.
        /// </summary>
        private void SetInputValues(GlobalAclTg906xVM vm, byte index, string value, string mask) {
            vm.InputField[index] = value;
            vm.InputMask[index] = mask;
            TextBox fieldBox = (TextBox)this.FindName("InputField" + index.ToString());
            TextBox maskBox = (TextBox)this.FindName("InputMask" + index.ToString());
            fieldBox.Text = value;
            maskBox.Text = mask;
        }

        /// <summary>
        /// Shared by all twelve filter menus. The slot is found from the parent menu's name rather
        /// than from the button, so one handler can serve every slot.
        /// </summary>
        private void FltrTypeClick(object sender, RoutedEventArgs e) {
            MenuItem item = e.Source as MenuItem;
            // The item's logical parent is the ContextMenu it was added to in the constructor,
            // whose Name identifies the slot.
            ContextMenu menu = (ContextMenu)LogicalTreeHelper.GetParent(item);
            GlobalAclTg906xVM vm = (GlobalAclTg906xVM)this.DataContext;
            string header = item.Header.ToString();
            byte index = 0;

            // Example: a click in FltrMenu7 gives menuIndex 7, so FltrBtn7 and element 7 of
            // SelectedFltr and DisplayedFltr are updated. A name not in the list leaves index at 0
            // and updates no slot.
            int menuIndex = Array.IndexOf(FltrMenus, menu.Name);
            if (menuIndex >= 0) {
                Button fltrButton = (Button)this.FindName(FltrBtnNames[menuIndex]);
                fltrButton.Content = item.Header;
                // Single offsets such as "OFFSET12" have no case in filterStrToType. The enum is
                // found by name instead, here FILTER_FIELD_OFFSET12. "OFFSET[0:15]" and
                // "OFFSET[16:31]" are excluded because they do have switch cases.
                if (header.StartsWith("OFFSET") && !header.StartsWith("OFFSET[")) {
                    vm.SelectedFltr[menuIndex] = (DataType.privevio_906x_filter_field_type_e)Enum.Parse(typeof(DataType.privevio_906x_filter_field_type_e), "FILTER_FIELD_" + header);
                } else {
                    vm.SelectedFltr[menuIndex] = filterStrToType(header);
                }
                // The label is stored after the type, so the bound button caption and the stored
                // type describe the same choice.
                vm.DisplayedFltr[menuIndex] = header;
                index = (byte)menuIndex;
            }

            // Only the Customized dialog returns a mask separate from its value. The range and
            // offset dialogs below pass their single return value as both value and mask.
            if (header == "Customized") {
                ACLCustomized customizedDialog = new ACLCustomized();
                customizedDialog.ShowDialog();
                if (customizedDialog.ReturnResult) {
                    SetInputValues(vm, index, customizedDialog.ReturnValue, customizedDialog.ReturnMask);
                }
            }
            // ICMPCODETYPE only shows how its 16 bits split between type and code; nothing is
            // written to the input boxes.
            if (header == "ICMPCODETYPE") {
                MessageBox.Show(" [7:0] is ICMPType; \n [15:8] is ICMPCode");
            }
            // Each dialog is modal, and its result is copied only when it reports success through
            // ReturnResult (or the offset-specific flag), so a cancelled dialog leaves the slot's
            // inputs unchanged.
            if (header == "RANGE0") {
                AclRange0 range0Dialog = new AclRange0();
                range0Dialog.ShowDialog();
                if (range0Dialog.ReturnResult) {
                    SetInputValues(vm, index, range0Dialog.ReturnValue, range0Dialog.ReturnValue);
                }
            } else if (header == "RANGE1") {
                AclRange1 range1Dialog = new AclRange1();
                range1Dialog.ShowDialog();
                if (range1Dialog.ReturnResult) {
                    SetInputValues(vm, index, range1Dialog.ReturnValue, range1Dialog.ReturnValue);
                }
            } else if (header == "RANGE/MemberCheck") {
                AclRange2 range2Dialog = new AclRange2();
                range2Dialog.ShowDialog();
                if (range2Dialog.ReturnResult) {
                    SetInputValues(vm, index, range2Dialog.ReturnValue, range2Dialog.ReturnValue);
                }
            } else if (header == "GROUP") {
                AclGroup groupDialog = new AclGroup();
                groupDialog.ShowDialog();
                if (groupDialog.ReturnResult) {
                    SetInputValues(vm, index, groupDialog.ReturnValue, groupDialog.ReturnValue);
                }
            } else if (header == "OFFSET[0:15]") {
                AclOffsetCheckbox offsetDialog = new AclOffsetCheckbox();
                offsetDialog.ShowDialog();
                if (offsetDialog.ReturnResultoffset0) {
                    SetInputValues(vm, index, offsetDialog.ReturnValueoffset0, offsetDialog.ReturnValueoffset0);
                }
            } else if (header == "OFFSET[16:31]") {
                AclOffsetCheckbox1 offsetDialog1 = new AclOffsetCheckbox1();
                offsetDialog1.ShowDialog();
                if (offsetDialog1.ReturnResultoffset1) {
                    SetInputValues(vm, index, offsetDialog1.ReturnValueoffset1, offsetDialog1.ReturnValueoffset1);
                }
            }
        }

        /// <summary>
        /// The twelve FltrBtnN_Click handlers each open FltrMenuN under FltrBtnN. Slot indices
        /// match the positions in FltrBtnNames and FltrMenus.
        /// </summary>
        private void FltrBtn0_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu0, FltrBtn0);
        }

        private void FltrBtn1_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu1, FltrBtn1);
        }

        private void FltrBtn2_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu2, FltrBtn2);
        }

        private void FltrBtn3_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu3, FltrBtn3);
        }

        private void FltrBtn4_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu4, FltrBtn4);
        }

        private void FltrBtn5_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu5, FltrBtn5);
        }

        private void FltrBtn6_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu6, FltrBtn6);
        }

        private void FltrBtn7_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu7, FltrBtn7);
        }

        private void FltrBtn8_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu8, FltrBtn8);
        }

        private void FltrBtn9_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu9, FltrBtn9);
        }

        private void FltrBtn10_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu10, FltrBtn10);
        }

        private void FltrBtn11_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FltrMenu11, FltrBtn11);
        }

        /// <summary>
        /// Maps a filter label to its field-type enum. It is used both for the locked slots in the
        /// constructor and for menu choices. Protected, so derived views can reuse it.
        /// </summary>
        protected DataType.privevio_906x_filter_field_type_e filterStrToType(string filterVal) {
            // Any label without a case, including single "OFFSETn" labels, yields
            // FILTER_FIELD_UNUSED. The "--" placeholder yields the separate FILTER_FIELD_UNSET.
            DataType.privevio_906x_filter_field_type_e result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_UNUSED;
            switch (filterVal) {
            case "--":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_UNSET;
                break;
            // The "Customized" label selects the FMT field type.
            case "Customized":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_FMT;
                break;
            case "DMAC[15:0]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_DMAC0;
                break;
            case "DMAC[31:16]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_DMAC1;
                break;
            case "DMAC[47:32]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_DMAC2;
                break;
            case "SMAC[15:0]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_SMAC0;
                break;
            case "SMAC[31:16]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_SMAC1;
                break;
            case "SMAC[47:32]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_SMAC2;
                break;
            case "DIP[15:0]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_DIP0;
                break;
            case "DIP[31:16]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_DIP1;
                break;
            case "SIP[15:0]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_SIP0;
                break;
            case "SIP[31:16]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_SIP1;
                break;
            case "L4 DPORT":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_L4DPORT;
                break;
            case "L4 SPORT":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_L4SPORT;
                break;
            case "Ether Type":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_ETHERTYPE;
                break;
            // The SPMASK label maps to the ORGPORT field type, not to a name built from the label.
            case "SPMASK[15:0]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_ORGPORT;
                break;
            case "ITAG":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_ITAG;
                break;
            case "OTAG":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_OTAG;
                break;
            case "L4 HDR":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_L4HDR;
                break;
            case "ICMPCODETYPE":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_ICMPCODETYPE;
                break;
            case "RANGE0":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_RANGE0;
                break;
            case "RANGE1":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_RANGE1;
                break;
            // "RANGE/MemberCheck" is the third range field, RANGE2.
            case "RANGE/MemberCheck":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_RANGE2;
                break;
            // The offset-group labels map to the validity fields for offsets 0–15 and 16–31, not
            // to a single offset.
            case "OFFSET[0:15]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_OFFSETVALID0TO15;
                break;
            case "OFFSET[16:31]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_OFFSETVALID16TO31;
                break;
            case "IPV6.SIP[15:0]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_15_0;
                break;
            case "IPV6.SIP[31:16]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_31_16;
                break;
            case "IPV6.SIP[47:32]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_47_32;
                break;
            case "IPV6.SIP[63:48]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_63_48;
                break;
            case "IPV6.SIP[79:64]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_79_64;
                break;
            case "IPV6.SIP[95:80]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_95_80;
                break;
            case "IPV6.SIP[111:96]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_111_96;
                break;
            case "IPV6.SIP[127:112]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6SIP_127_112;
                break;
            case "IPV6.DIP[15:0]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_15_0;
                break;
            case "IPV6.DIP[31:16]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_31_16;
                break;
            case "IPV6.DIP[47:32]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_47_32;
                break;
            case "IPV6.DIP[63:48]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_63_48;
                break;
            case "IPV6.DIP[79:64]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_79_64;
                break;
            case "IPV6.DIP[95:80]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_95_80;
                break;
            case "IPV6.DIP[111:96]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_111_96;
                break;
            case "IPV6.DIP[127:112]":
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_IP6DIP_127_112;
                break;
            default:
                result = DataType.privevio_906x_filter_field_type_e.FILTER_FIELD_UNUSED;
                break;
            }
            return result;
        }

        /// <summary>
        /// Maps an action label to the tool's action enum. Labels not listed, such as the "Action"
        /// placeholder, give TOOL_ACL_ACTION_NONE.
        /// </summary>
        private DataType.norvolio906x_tool_acl_action actionStrToType(string actionVal) {
            DataType.norvolio906x_tool_acl_action result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;
            switch (actionVal) {
            case "PRI Remark":
                result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_PRI_REMARK;
                break;
            case "OVID Remark":
                result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_OVID_REMARK;
                break;
            case "IVID Remark":
                result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_IVID_REMARK;
                break;
            case "Forward":
                result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_FORWARD;
                break;
            // The "DSCP Remark" label maps to TOOL_ACL_ACTION_DSCP, and "Priority" maps to
            // TOOL_ACL_ACTION_PRIOASN.
            case "DSCP Remark":
                result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_DSCP;
                break;
            case "Priority":
                result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_PRIOASN;
                break;
            default:
                result = DataType.norvolio906x_tool_acl_action.TOOL_ACL_ACTION_NONE;
                break;
            }
            return result;
        }

        /// <summary>
        /// The Drop, Flow, Mirror and Copy buttons only open their XAML-defined menus below
        /// themselves; this file attaches no items or handlers to those menus.
        /// </summary>
        private void DropBtn_Click(object sender, RoutedEventArgs e) {
            OpenMenu(DropMenu, DropBtn);
        }

        private void FlowBtn_Click(object sender, RoutedEventArgs e) {
            OpenMenu(FlowMenu, FlowBtn);
        }

        private void MirrorBtn_Click(object sender, RoutedEventArgs e) {
            OpenMenu(MirrorMenu, MirrorBtn);
        }

        private void CopyBtn_Click(object sender, RoutedEventArgs e) {
            OpenMenu(CopyMenu, CopyBtn);
        }

        /// <summary>
        /// The action code for button 0 is written to ToolConfig first, then the AclAction dialog
        /// is shown modally. Pictures 1 and 2 do the same for ActionBtn1 and ActionBtn2.
        /// </summary>
        private void QMPicture_MouseDown(object sender, MouseButtonEventArgs e) {
            aclActiontrans(0);
            AclAction actionDialog = new AclAction();
            actionDialog.ShowDialog();
        }

        private void QMPicture1_MouseDown(object sender, MouseButtonEventArgs e) {
            aclActiontrans(1);
            AclAction actionDialog = new AclAction();
            actionDialog.ShowDialog();
        }

        private void QMPicture2_MouseDown(object sender, MouseButtonEventArgs e) {
            aclActiontrans(2);
            AclAction actionDialog = new AclAction();
            actionDialog.ShowDialog();
        }

        /// <summary>
        /// Turns the caption of action button i (0 to 2) into a numeric code and stores it in the
        /// aclAction field for the selected switch unit. Any other i returns without change.
        /// </summary>
        private void aclActiontrans(int i) {
            Button actionButton;
            if (i == 0) {
                actionButton = ActionBtn;
            } else if (i == 1) {
                actionButton = ActionBtn1;
            } else if (i == 2) {
                actionButton = ActionBtn2;
            } else {
                return;
            }

            // Codes 1 to 6 follow the order of actionType after its placeholder. Example: "DSCP
            // Remark" is at position 5, so 5 is stored.
            uint action;
            switch (actionButton.Content.ToString()) {
            case "Forward":
                action = 1u;
                break;
            case "OVID Remark":
                action = 2u;
                break;
            case "IVID Remark":
                action = 3u;
                break;
            case "PRI Remark":
                action = 4u;
                break;
            case "DSCP Remark":
                action = 5u;
                break;
            case "Priority":
                action = 6u;
                break;
            // The placeholder "Action" or any unknown caption returns early, so the unit's
            // previously stored code stays unchanged.
            default:
                return;
            }

            // Same unit selection as the constructor. A unit outside 0 to 3 stores nothing.
            switch (ToolConfig.SelectedSwitchUnit) {
            case 0:
                ToolConfig.aclAction = action;
                break;
            case 1:
                ToolConfig.aclAction_S1 = action;
                break;
            case 2:
                ToolConfig.aclAction_S2 = action;
                break;
            case 3:
                ToolConfig.aclAction_S3 = action;
                break;
            }
        }
    }
}
