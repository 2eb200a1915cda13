namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Picks the bits of the 16-bit RANGE0 filter field of a 906x ACL template slot, laid out as
    /// ACL template register 0x18 in BinaryUtil.g_acl_customized_field: ARP OP [15:12], VID_RC
    /// [11:4], LEN_RC [3:0]. The caller writes the returned value to both the slot's value and its
    /// mask (see AclRangeDialog).
    /// </summary>
    public partial class AclRange0 : AclRangeDialog
    {
        public AclRange0()
        {
            InitializeComponent();
        }
    }
}
