namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the 9075 update dialog, its DataContext. The dialog binds none of its members:
    /// its calibration choice goes to ToolConfig from the dialog's own handlers.
    /// </summary>
    public class UpdateImage9075VM : ViewModelBase
    {
    }
}
