/*
 * Holds one register's type, address and default value, plus its list of field settings.
 */
using System.Collections.Generic;

namespace PeldaLor.Utilities
{
    public class HwCfgRegItem
    {
        public RegType regType;
        public uint addr;
        public uint defaultVal;
        public List<HwCfgRegVal> regVals;
    }
}
