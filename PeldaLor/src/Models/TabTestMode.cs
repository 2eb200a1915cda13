/*
 * Declares an empty internal class with no members or behaviour.
 */
namespace PeldaLor.Models
{
    class TabTestMode
    {
    }
}
