namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for the 904x global main panel; like GlobalMain906xVM it holds no state or
    /// commands of its own beyond the base class.
    /// </summary>
    public class GlobalMainVM : ViewModelBase
    {
        public GlobalMainVM()
        {
        }
    }
}
