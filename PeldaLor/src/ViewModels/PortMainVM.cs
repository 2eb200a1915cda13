using PeldaLor.Models;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model for a 904x port main panel: the port, its switch and the "switch-port" label.
    /// </summary>
    public class PortMainVM : ViewModelBase
    {
        public PortMain portMain { get; set; }

        public PortMainVM(PortIndex portNum, SwitchIndex switchNum)
        {
            portMain = new PortMain() { PortNum = portNum, SwitchNum = switchNum, portInfo = switchNum.ToString() + "-" + portNum.ToString() };
        }
    }
}
