using PeldaLor.ViewModels;
using System.Windows;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// ACL user defined fields of the 906x ACL page, over the page's GlobalAcl906xVM.
    /// </summary>
    public partial class AclUdf : Window
    {
        public GlobalAcl906xVM globalAcl906xVM;

        public AclUdf(GlobalAcl906xVM globalAcl906xVM)
        {
            this.globalAcl906xVM = globalAcl906xVM;
            this.DataContext = this.globalAcl906xVM;
            InitializeComponent();
        }
    }
}
