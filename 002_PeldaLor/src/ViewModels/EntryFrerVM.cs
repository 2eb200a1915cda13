namespace PeldaLor.ViewModels
{
    public class EntryFrerStreamVM : ViewModelBase { }
    public class EntryFrerCountersVM : ViewModelBase { }
}
