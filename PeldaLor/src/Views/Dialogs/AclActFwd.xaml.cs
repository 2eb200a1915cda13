using System.Windows;
using System.Windows.Controls;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// The Forward action of a 904x ACL template: its fields as ACL action register 0 in
    /// BinaryUtil.g_acl_action_field (see AclActDialog).
    /// </summary>
    public partial class AclActFwd : AclActDialog
    {
        public AclActFwd()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            TextBox[] boxes = { Opcode_Box, CrossVlan_Box, Dpm_Box };
            string[] names = { "OPCODE", "CROSSVLAN", "DPM" };
            int[] msb = { 30, 29, 28 };
            int[] lsb = { 30, 29, 21 };

            ReturnAif(boxes, names, msb, lsb);
        }
    }
}
