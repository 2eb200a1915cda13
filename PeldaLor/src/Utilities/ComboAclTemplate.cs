namespace PeldaLor.Utilities
{
    /// <summary>
    /// The filter fields of an ACL template, in the order a template's field selectors number them.
    /// </summary>
    public class ComboAclTemplate
    {
        private readonly string[] fields;

        public ComboAclTemplate(string[] fields)
        {
            this.fields = fields;
        }

        /// <summary>
        /// Name of the field a selector picks: the low <paramref name="bits"/> bits of the selector
        /// index the template's fields; "--" when the template has no field there.
        /// </summary>
        public string GetFieldList(ulong selector, int bits)
        {
            ulong index = selector & ((1UL << bits) - 1);
            return index < (ulong)fields.Length && fields[index] != null ? fields[index] : "--";
        }
    }
}
