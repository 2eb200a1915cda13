/*
 * Declares an empty view model with only a parameterless constructor and no state.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;

using System.IO.Ports;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace PeldaLor.ViewModels
{
    class GlobalUnicastRouteVM
    {
        public GlobalUnicastRouteVM()
        {
        }
    }
}
