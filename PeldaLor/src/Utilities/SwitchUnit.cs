/*
 * Pairs a ToolConfig.Chip value with a mac string in two public fields, without any checks.
 */
namespace PeldaLor.Utilities
{
    public class SwitchUnit {
        public ToolConfig.Chip chip;
        public string mac;
    }
}
