using PeldaLor.Utilities;
using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Help for the action of a 906x ACL rule. GlobalAclTg906x stores the action of the clicked
    /// row in ToolConfig (aclAction of the selected unit) before opening it; the codes follow
    /// that page's action list.
    /// </summary>
    public partial class AclAction : Window
    {
        private static readonly string[] actionNames = { "Action", "Forward", "OVID Remark", "IVID Remark", "PRI Remark", "DSCP Remark", "Priority" };

        public AclAction()
        {
            InitializeComponent();

            uint action = 0;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    action = ToolConfig.aclAction;
                    break;
                case 1:
                    action = ToolConfig.aclAction_S1;
                    break;
                case 2:
                    action = ToolConfig.aclAction_S2;
                    break;
                case 3:
                    action = ToolConfig.aclAction_S3;
                    break;
            }
            if (action < actionNames.Length)
            {
                ActionText.Text = "Action: " + actionNames[action] + "\nThe AIF box beside it takes this action's information field as hex digits.";
            }
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
