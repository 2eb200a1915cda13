namespace PeldaLor.ViewModels
{
    public class EntryRegVM : ViewModelBase { }
}
