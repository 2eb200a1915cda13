using PeldaLor.ViewModels;
using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// ACL range check entries of the 906x ACL page, over the page's GlobalAcl906xVM.
    /// </summary>
    public partial class AclRangeCheck : Window
    {
        public GlobalAcl906xVM globalAcl906xVM;

        public AclRangeCheck(GlobalAcl906xVM globalAcl906xVM)
        {
            this.globalAcl906xVM = globalAcl906xVM;
            this.DataContext = this.globalAcl906xVM;
            InitializeComponent();
        }
    }
}
