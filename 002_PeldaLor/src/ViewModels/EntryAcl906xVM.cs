namespace PeldaLor.ViewModels
{
    public class EntryAcl906xVM : ViewModelBase { }
    public class EntryAclUdfVM : ViewModelBase { }
    public class EntryAclRangeVM : ViewModelBase { }
    public class EntryAclGroupVM : ViewModelBase { }
    public class EntryAclAggreVM : ViewModelBase { }
}
