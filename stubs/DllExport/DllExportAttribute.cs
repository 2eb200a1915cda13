// Stand-in for the RGiesecke.DllExport attribute (UnmanagedExports), which no registry here serves.
// On Windows that package's build step turns marked methods into native exports; here the
// attribute only marks them, which is all ETHflash_Lib needs to build and run under Mono.
using System;

namespace RGiesecke.DllExport
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DllExportAttribute : Attribute
    {
    }
}
