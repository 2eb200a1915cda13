namespace PeldaLor.ViewModels
{
    public class EntryRoutingHostVM : ViewModelBase { }
    public class EntryRoutingInterfaceVM : ViewModelBase { }
    public class EntryRoutingMultiVM : ViewModelBase { }
    public class EntryRoutingNetVM : ViewModelBase { }
    public class EntryRoutingStaticVM : ViewModelBase { }
    public class EntrySpecialUnicastVM : ViewModelBase { }
}
