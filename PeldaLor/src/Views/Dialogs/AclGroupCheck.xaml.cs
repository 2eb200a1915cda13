using PeldaLor.ViewModels;
using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// ACL group check entries of the 906x ACL page, over the page's GlobalAcl906xVM.
    /// </summary>
    public partial class AclGroupCheck : Window
    {
        public GlobalAcl906xVM globalAcl906xVM;

        public AclGroupCheck(GlobalAcl906xVM globalAcl906xVM)
        {
            this.globalAcl906xVM = globalAcl906xVM;
            this.DataContext = this.globalAcl906xVM;
            InitializeComponent();
        }
    }
}
