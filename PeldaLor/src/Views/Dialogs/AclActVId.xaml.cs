using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// The VID Remark action of a 904x ACL template: its fields as ACL action register 1 in
    /// BinaryUtil.g_acl_action_field (see AclActDialog).
    /// </summary>
    public partial class AclActVId : AclActDialog
    {
        public AclActVId()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            TextBox[] boxes = { InVIDCtl_Box, InVIDInfo_Box, InnerTagOP_Box };
            string[] names = { "InVIDCtl", "InVIDInfo", "InnerTagOP" };
            int[] msb = { 30, 28, 16 };
            int[] lsb = { 29, 17, 15 };

            ReturnAif(boxes, names, msb, lsb);
        }
    }
}
