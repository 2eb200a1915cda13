/*
 * Wraps a settable array of Models.RegInfo values.
 */
namespace PeldaLor.Utilities
{
    public partial class RegDefaultInfo
    {
        /// <summary>
        /// Starts as null; setting it stores the given array reference unchecked.
        /// </summary>
        public Models.RegInfo[] RegInfoList { get; set; }
    }
}
