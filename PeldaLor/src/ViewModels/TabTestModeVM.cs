/*
 * Declares an empty view model that holds no state or behavior.
 */
namespace PeldaLor.ViewModels
{
    class TabTestModeVM
    {
        public TabTestModeVM()
        {
        }
    }
}
