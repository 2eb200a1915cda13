/*
 * Holds one field value placed between the msb and lsb bit positions.
 */
namespace PeldaLor.Utilities
{
    public class HwCfgRegVal
    {
        public int msb;
        public int lsb;
        public uint fieldVal;
    }
}
