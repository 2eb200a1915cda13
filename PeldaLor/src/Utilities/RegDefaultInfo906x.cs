namespace PeldaLor.Utilities
{
    public partial class RegDefaultInfo906x
    {
        /// <summary>
        /// Array property, so it can be null or replaced whole; nothing here checks.
        /// </summary>
        public Models.RegInfo906x[] RegInfoList { get; set; }

        /// <summary>
        /// This chip's register list. The tool names no member of it: the numbers are held in
        /// RegInfo906x and handed to the SDK as they are.
        /// </summary>
        public enum privevio_reg_list_e { }
    }
}
