/*
 * Pairs a register offset and value with a field number, a field name and a name from
 * RegDefaultInfo's register list. The empty constructor leaves the numbers at 0, RegField null and
 * RegName at the enum's zero value.
 */
using PeldaLor.Utilities;

namespace PeldaLor.Models
{
    public class RegInfo
    {
        public uint Offset { get; set; }
        public uint Value { get; set; }
        public uint FieldNum { get; set; }
        public string RegField { get; set; }
        public RegDefaultInfo.privevio_reg_list_e RegName { get; set; }

        public RegInfo()
        {

        }
        /// <summary>
        /// Copies each argument into its same-named property, with no checks.
        /// </summary>
        public RegInfo(uint offset, uint value, uint fieldNum, string regField, RegDefaultInfo.privevio_reg_list_e regName)
        {
            this.Offset = offset;
            this.Value = value;
            this.FieldNum = fieldNum;
            this.RegField = regField;
            this.RegName = regName;
        }
    }
}
