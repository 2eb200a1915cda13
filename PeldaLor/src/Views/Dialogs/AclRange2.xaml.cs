namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// Picks the bits of the 16-bit RANGE/MemberCheck filter field of a 906x ACL template slot,
    /// laid out as ACL template register 0x1b in BinaryUtil.g_acl_customized_field: SPHY_Original
    /// [11:8], SPORT_Original [7:0]. The caller writes the returned value to both the slot's value
    /// and its mask (see AclRangeDialog).
    /// </summary>
    public partial class AclRange2 : AclRangeDialog
    {
        public AclRange2()
        {
            InitializeComponent();
        }
    }
}
