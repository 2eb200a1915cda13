using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// The Copy action of a 904x ACL template: its fields as ACL action register 3 in
    /// BinaryUtil.g_acl_action_field (see AclActDialog).
    /// </summary>
    public partial class AclActCp : AclActDialog
    {
        public AclActCp()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            TextBox[] boxes = { CpuPortMask_Box };
            string[] names = { "Copy CPU Port Mask(p7:p4)" };
            int[] msb = { 30 };
            int[] lsb = { 27 };

            ReturnAif(boxes, names, msb, lsb);
        }
    }
}
