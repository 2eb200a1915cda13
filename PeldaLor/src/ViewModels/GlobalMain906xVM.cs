/*
 * Defines a view model that derives from ViewModelBase and whose parameterless constructor does
 * nothing, so it carries only what that base supplies.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Controls;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    public class GlobalMain906xVM : ViewModelBase
    {
        #region Constructor
        public GlobalMain906xVM()
        {

        }

        #endregion //Constructor
    }
}
