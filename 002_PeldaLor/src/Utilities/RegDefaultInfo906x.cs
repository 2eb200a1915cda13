namespace PeldaLor.Utilities
{
    public partial class RegDefaultInfo906x
    {
        /// <summary>
        /// Array property, so it can be null or replaced whole; nothing here checks.
        /// </summary>
        public Models.RegInfo906x[] RegInfoList { get; set; }
    }
}
