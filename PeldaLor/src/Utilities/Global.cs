using System.Threading;

namespace PeldaLor.Utilities
{
    /// <summary>
    /// The UI thread's context, set when the main window is made: work running on other threads
    /// (the ACL dump) changes the lists the views show through it.
    /// </summary>
    public static class Global
    {
        public static SynchronizationContext context;
    }
}
