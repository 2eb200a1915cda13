namespace PeldaLor.ViewModels
{
    public class EntryVlanVM : ViewModelBase { }
}
