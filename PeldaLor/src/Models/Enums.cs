/*
 * Declares two small model enumerations; each starts at 0, so its first member is the default.
 */
namespace PeldaLor.Models
{
    public enum AdminGSEnum
    {
        All_Open,
        All_Close,
        Specific
    }

    public enum QbvOpEnum
    {
        None,
        Set,
        Hold,
        Release
    }
}
