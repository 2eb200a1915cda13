/*
 * An empty class whose no-argument constructor does nothing and holds no state.
 */
namespace TalnoLor.ViewModels
{
    class TabDebug906xVM
    {
        public TabDebug906xVM()
        {

        }
       

 
    }
}
