using PeldaLor.Utilities;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of one 904x port's VLAN page (PortVlan view): mode, learning base, default VLAN
    /// ID and priority, ingress/egress filters and accepted frame type, kept in the "PortVlan"
    /// section of the port's configuration as its 906x twin keeps them: it is PortVlan906xVM, with
    /// its menu commands and default VLAN check. The 904x SDK declares no port VLAN entry point,
    /// so the page checks and holds the settings for the export only.
    /// </summary>
    public class PortVlanVM : PortVlan906xVM
    {
        public PortVlanVM(PortIndex portNum, SwitchIndex switchNum) : base(portNum, switchNum)
        {
        }
    }
}
