using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// The Priority Remark action of a 904x ACL template: its fields as ACL action register 2 in
    /// BinaryUtil.g_acl_action_field (see AclActDialog).
    /// </summary>
    public partial class AclActPri : AclActDialog
    {
        public AclActPri()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            TextBox[] boxes = { TagSel_Box, InPri_Box, OutPri_Box, Dei_Box };
            string[] names = { "TagSel", "InPri", "OutPri", "DEI" };
            int[] msb = { 30, 27, 24, 21 };
            int[] lsb = { 28, 25, 22, 21 };

            ReturnAif(boxes, names, msb, lsb);
        }
    }
}
