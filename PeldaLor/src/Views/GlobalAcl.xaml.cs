/*
 * Code-behind for a WPF user control that receives its GlobalAclVM view model through the
 * constructor and links buttons in the XAML to that view model. Two parallel sets of handlers, one
 * for Tmpl0 and one for Tmpl1, open drop-down menus under their buttons. A further set of action
 * handlers passes a key string to the view model and resets that template's InputTmpl0AIF or
 * InputTmpl1AIF to "00000000". It then shows a modal dialog, and a confirmed result replaces the
 * reset value. All state lives in the view model, and this code keeps no fields of its own.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views
{
    /// <summary>
    /// GlobalAcl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GlobalAcl : UserControl
    {
        /// <summary>
        /// The view model is passed in rather than created here, so the caller decides its
        /// lifetime. Every action handler below casts DataContext back to this type.
        /// </summary>
        public GlobalAcl(ViewModels.GlobalAclVM globalAclVM)
        {
            // DataContext is assigned before InitializeComponent so that bindings created while
            // the XAML loads resolve against the view model from the start.
            this.DataContext = globalAclVM;
            InitializeComponent();
        }

        /// <summary>
        /// Every *Btn_Click handler in this block follows the same three steps for its own button
        /// and menu pair, and only the names differ. A new filter button therefore needs a matching
        /// handler here and a matching menu declared in the XAML.
        /// </summary>
        private void Tmpl0PieBtn_Click(object sender, RoutedEventArgs e)
        {
            // The menu is opened by code rather than by the user's right-click, so the anchor is
            // given explicitly on every click and the menu always lines up with this button.
            Tmpl0PieMenu.PlacementTarget = Tmpl0PieBtn;
            // Bottom drops the menu down below the anchoring button, with its top edge against the
            // button's bottom edge.
            Tmpl0PieMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // Setting IsOpen is what shows the menu. It comes last so the target and placement
            // above are already in effect when the menu is first positioned.
            Tmpl0PieMenu.IsOpen = true;
        }

        private void Tmpl0Fltr0Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr0Menu.PlacementTarget = Tmpl0Fltr0Btn;
            Tmpl0Fltr0Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr0Menu.IsOpen = true;
        }

        private void Tmpl0Fltr1Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr1Menu.PlacementTarget = Tmpl0Fltr1Btn;
            Tmpl0Fltr1Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr1Menu.IsOpen = true;
        }

        private void Tmpl0Fltr2Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr2Menu.PlacementTarget = Tmpl0Fltr2Btn;
            Tmpl0Fltr2Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr2Menu.IsOpen = true;
        }

        private void Tmpl0Fltr3Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr3Menu.PlacementTarget = Tmpl0Fltr3Btn;
            Tmpl0Fltr3Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr3Menu.IsOpen = true;
        }

        private void Tmpl0Fltr4Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr4Menu.PlacementTarget = Tmpl0Fltr4Btn;
            Tmpl0Fltr4Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr4Menu.IsOpen = true;
        }

        private void Tmpl0Fltr5Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr5Menu.PlacementTarget = Tmpl0Fltr5Btn;
            Tmpl0Fltr5Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr5Menu.IsOpen = true;
        }

        private void Tmpl0Fltr6Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr6Menu.PlacementTarget = Tmpl0Fltr6Btn;
            Tmpl0Fltr6Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr6Menu.IsOpen = true;
        }

        private void Tmpl0Fltr7Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr7Menu.PlacementTarget = Tmpl0Fltr7Btn;
            Tmpl0Fltr7Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr7Menu.IsOpen = true;
        }

        private void Tmpl0Fltr8Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0Fltr8Menu.PlacementTarget = Tmpl0Fltr8Btn;
            Tmpl0Fltr8Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0Fltr8Menu.IsOpen = true;
        }

        private void Tmpl0ActionBtn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl0ActionMenu.PlacementTarget = Tmpl0ActionBtn;
            Tmpl0ActionMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl0ActionMenu.IsOpen = true;
        }

        /// <summary>
        /// The Tmpl1 handlers mirror the Tmpl0 ones above one for one, each pointing at the
        /// Tmpl1-prefixed button and menu of the same kind.
        /// </summary>
        private void Tmpl1PieBtn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1PieMenu.PlacementTarget = Tmpl1PieBtn;
            Tmpl1PieMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1PieMenu.IsOpen = true;
        }

        private void Tmpl1Fltr0Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr0Menu.PlacementTarget = Tmpl1Fltr0Btn;
            Tmpl1Fltr0Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr0Menu.IsOpen = true;
        }

        private void Tmpl1Fltr1Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr1Menu.PlacementTarget = Tmpl1Fltr1Btn;
            Tmpl1Fltr1Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr1Menu.IsOpen = true;
        }

        private void Tmpl1Fltr2Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr2Menu.PlacementTarget = Tmpl1Fltr2Btn;
            Tmpl1Fltr2Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr2Menu.IsOpen = true;
        }

        private void Tmpl1Fltr3Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr3Menu.PlacementTarget = Tmpl1Fltr3Btn;
            Tmpl1Fltr3Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr3Menu.IsOpen = true;
        }

        private void Tmpl1Fltr4Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr4Menu.PlacementTarget = Tmpl1Fltr4Btn;
            Tmpl1Fltr4Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr4Menu.IsOpen = true;
        }

        private void Tmpl1Fltr5Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr5Menu.PlacementTarget = Tmpl1Fltr5Btn;
            Tmpl1Fltr5Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr5Menu.IsOpen = true;
        }

        private void Tmpl1Fltr6Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr6Menu.PlacementTarget = Tmpl1Fltr6Btn;
            Tmpl1Fltr6Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr6Menu.IsOpen = true;
        }

        private void Tmpl1Fltr7Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr7Menu.PlacementTarget = Tmpl1Fltr7Btn;
            Tmpl1Fltr7Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr7Menu.IsOpen = true;
        }

        private void Tmpl1Fltr8Btn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1Fltr8Menu.PlacementTarget = Tmpl1Fltr8Btn;
            Tmpl1Fltr8Menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1Fltr8Menu.IsOpen = true;
        }

        private void Tmpl1ActionBtn_Click(object sender, RoutedEventArgs e)
        {
            Tmpl1ActionMenu.PlacementTarget = Tmpl1ActionBtn;
            Tmpl1ActionMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            Tmpl1ActionMenu.IsOpen = true;
        }


        /// <summary>
        /// Handles one menu action for Tmpl0, and the order matters. The view model is told which
        /// action was chosen, the template's value is reset, and only then is the dialog shown. A
        /// cancelled dialog therefore leaves the reset value in place rather than whatever an
        /// earlier action stored.
        /// </summary>
        private void AclActVIdTmpl0_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws InvalidCastException if DataContext has been replaced with another
            // type, and the next line fails with a null reference if it has been cleared. Both
            // depend on the constructor's assignment staying in place.
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            // The key names both the action and the template, and its suffix matches the property
            // written below, here Tmpl0. Because this call comes before the reset, any value it
            // leaves in InputTmpl0AIF is overwritten on the next line.
            vm.genericlInputAction("TOOL_ACL_ACTION_VID_REMARK_Tmpl0");
            // Example: if InputTmpl0AIF held a value from an earlier forward action and the user
            // now cancels this dialog, the property ends as "00000000", not the earlier value.
            vm.InputTmpl0AIF = "00000000";

            // A new dialog is built on each click, so nothing entered in a previous run carries
            // over into it.
            Views.Dialogs.AclActVId dialog = new Views.Dialogs.AclActVId();
            // ShowDialog blocks this handler until the dialog closes. That is why ReturnResult and
            // ReturnValue can be read immediately afterwards.
            dialog.ShowDialog();
            // Only a true ReturnResult copies the dialog's string into the view model. Any other
            // outcome keeps the reset value from above.
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl0AIF = dataString;
            }
        }

        /// <summary>
        /// Same sequence as the Tmpl0 version, but the key suffix and every write target Tmpl1, so
        /// the two templates' values never overwrite each other.
        /// </summary>
        private void AclActVIdTmpl1_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            vm.genericlInputAction("TOOL_ACL_ACTION_VID_REMARK_Tmpl1");
            vm.InputTmpl1AIF = "00000000";

            Views.Dialogs.AclActVId dialog = new Views.Dialogs.AclActVId();
            dialog.ShowDialog();
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl1AIF = dataString;
            }
        }

        /// <summary>
        /// Forward action for Tmpl0. It follows the same key, reset, then dialog sequence, using
        /// the FORWARD key and the AclActFwd dialog.
        /// </summary>
        private void AclActFwdTmpl0_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            vm.genericlInputAction("TOOL_ACL_ACTION_FORWARD_Tmpl0");
            vm.InputTmpl0AIF = "00000000";

            Views.Dialogs.AclActFwd dialog = new Views.Dialogs.AclActFwd();
            dialog.ShowDialog();
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl0AIF = dataString;
            }
        }

        /// <summary>
        /// Forward action for Tmpl1, which writes only InputTmpl1AIF and leaves the Tmpl0 value
        /// untouched.
        /// </summary>
        private void AclActFwdTmpl1_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            vm.genericlInputAction("TOOL_ACL_ACTION_FORWARD_Tmpl1");
            vm.InputTmpl1AIF = "00000000";

            Views.Dialogs.AclActFwd dialog = new Views.Dialogs.AclActFwd();
            dialog.ShowDialog();
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl1AIF = dataString;
            }
        }

        /// <summary>
        /// Copy action for Tmpl0. When confirmed, the AclActCp dialog supplies the string that
        /// replaces the reset value.
        /// </summary>
        private void AclActCpTmpl0_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            vm.genericlInputAction("TOOL_ACL_ACTION_COPY_Tmpl0");
            vm.InputTmpl0AIF = "00000000";


            Views.Dialogs.AclActCp dialog = new Views.Dialogs.AclActCp();
            dialog.ShowDialog();
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl0AIF = dataString;
            }
        }

        /// <summary>
        /// Copy action for Tmpl1, identical in order to its Tmpl0 counterpart apart from the key
        /// suffix and the target property.
        /// </summary>
        private void AclActCpTmpl1_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            vm.genericlInputAction("TOOL_ACL_ACTION_COPY_Tmpl1");
            vm.InputTmpl1AIF = "00000000";


            Views.Dialogs.AclActCp dialog = new Views.Dialogs.AclActCp();
            dialog.ShowDialog();
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl1AIF = dataString;
            }

        }

        /// <summary>
        /// Pri action for Tmpl0, using the PRI_REMARK key and the AclActPri dialog. The confirmed
        /// ReturnValue is stored as is, with no check of its format in this handler.
        /// </summary>
        private void AclActPriTmpl0_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            vm.genericlInputAction("TOOL_ACL_ACTION_PRI_REMARK_Tmpl0");
            vm.InputTmpl0AIF = "00000000";

            Views.Dialogs.AclActPri dialog = new Views.Dialogs.AclActPri();
            dialog.ShowDialog();
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl0AIF = dataString;
            }
        }

        /// <summary>
        /// Pri action for Tmpl1. As in every action handler, the view model receives the key first,
        /// and the reset then overwrites InputTmpl1AIF before the dialog can supply a new value.
        /// </summary>
        private void AclActPriTmpl1_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.GlobalAclVM vm = (ViewModels.GlobalAclVM)this.DataContext;
            vm.genericlInputAction("TOOL_ACL_ACTION_PRI_REMARK_Tmpl1");
            vm.InputTmpl1AIF = "00000000";

            Views.Dialogs.AclActPri dialog = new Views.Dialogs.AclActPri();
            dialog.ShowDialog();
            if (dialog.ReturnResult)
            {
                string dataString = dialog.ReturnValue;
                vm.InputTmpl1AIF = dataString;
            }
        }

        private void AclActNoneTmpl0_Click(object sender, RoutedEventArgs e)
        {
        }

        private void AclActNoneTmpl1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void AclActDropTmpl0_Click(object sender, RoutedEventArgs e)
        {
        }

        private void AclActDropTmpl1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void AclActBypassTmpl0_Click(object sender, RoutedEventArgs e)
        {

        }

        private void AclActBypassTmpl1_Click(object sender, RoutedEventArgs e)
        {

        }

        private void AclActFlow1Tmpl0_Click(object sender, RoutedEventArgs e)
        {

        }

        private void AclActFlow1Tmpl1_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
