/*
 * Holds only a register offset and value, with no field or register name; both default to 0.
 */
using PeldaLor.Utilities;

namespace PeldaLor.Models
{
    public class RegInfo6665
    {
        public uint Offset { get; set; }
        public uint Value { get; set; }

        public RegInfo6665()
        {

        }
        public RegInfo6665(uint offset, uint value)
        {
            this.Offset = offset;
            this.Value = value;
        }
    }
}
