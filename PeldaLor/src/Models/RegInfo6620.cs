/*
 * Pairs a register offset and value with a field number, a field name and a name from
 * RegDefaultInfo6620's register list. The empty constructor leaves the numbers at 0, RegField null
 * and RegName at its zero value.
 */
using PeldaLor.Utilities;

namespace PeldaLor.Models
{
    public class RegInfo6620
    {
        public uint Offset { get; set; }
        public uint Value { get; set; }
        public uint FieldNum { get; set; }
        public string RegField { get; set; }
        public RegDefaultInfo6620.privevio_reg_list_e RegName { get; set; }

        public RegInfo6620()
        {

        }
        /// <summary>
        /// Copies each argument into its same-named property, with no checks.
        /// </summary>
        public RegInfo6620(uint offset, uint value, uint fieldNum, string regField, RegDefaultInfo6620.privevio_reg_list_e regName)
        {
            this.Offset = offset;
            this.Value = value;
            this.FieldNum = fieldNum;
            this.RegField = regField;
            this.RegName = regName;
        }
    }
}
