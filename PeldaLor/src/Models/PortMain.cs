/*
 * Groups a ToolConfig port index and switch index with a free-text info string.
 */
using PeldaLor.Utilities;

namespace PeldaLor.Models
{
    public class PortMain
    {
        public ToolConfig.PortIndex PortNum { get; set; }
        public ToolConfig.SwitchIndex SwitchNum { get; set; }
        public string portInfo{ get; set; }
    }
}
