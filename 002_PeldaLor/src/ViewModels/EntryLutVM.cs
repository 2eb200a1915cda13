namespace PeldaLor.ViewModels
{
    public class EntryLutVM : ViewModelBase { }
}
