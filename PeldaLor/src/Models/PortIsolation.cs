using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    /// <summary>
    /// Per-port isolation settings: one flag per port (0 to 14) that this port may not forward to.
    /// </summary>
    public class PortIsolation : PortMain
    {
        public ObservableCollection<bool> BlockedFwPortMask { get; set; }

        public string ExecutingResult { get; set; }
    }
}
