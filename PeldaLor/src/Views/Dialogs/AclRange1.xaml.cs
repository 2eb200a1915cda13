namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Picks the bits of the 16-bit RANGE1 filter field of a 906x ACL template slot, laid out as
    /// ACL template register 0x19 in BinaryUtil.g_acl_customized_field: PORT_RC [15:12], SPMC
    /// [11:8], IP_RC [7:0]. The caller writes the returned value to both the slot's value and its
    /// mask (see AclRangeDialog).
    /// </summary>
    public partial class AclRange1 : AclRangeDialog
    {
        public AclRange1()
        {
            InitializeComponent();
        }
    }
}
