/*
 * Holds one editable register row as text for binding; each setter stores its value and raises a
 * change notice under the property's own name. The constructor also derives two values from the
 * SerDes group type. For "PCS" the page field is enabled and the address length is 4. For any
 * other group type the page field is disabled and the length is 6.
 */
namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One register row of the register page (GlobalRegVM): register type, SerDes group type (PCS rows have a page and a 4-digit address), page, address and value as hex text.
    /// </summary>
    public class EntryRegVM : ViewModelBase
    {
        private string _regType;
        private string _sgType;
        private string _page;
        private string _address;
        private string _value;
        private bool _isPageEnabled;
        private uint _addr_Len;

        public EntryRegVM(string regType, string sgType, string page, string address, string value)
        {
            RegType = regType;
            SgType = sgType;
            Page = page;
            Address = address;
            Value = value;
            // The match is exact and case-sensitive, so "pcs" leaves the page disabled.
            // IsPageEnabled and Addr_Len are derived only here, so setting SgType later leaves
            // both unchanged.
            IsPageEnabled = sgType == "PCS";
            // The length is 4 for PCS rows, matching their 4-digit address, and 6 for every other
            // group type. For example, sgType "PCS" gives 4, while any other text, null included,
            // gives 6.
            Addr_Len = (uint)(sgType == "PCS" ? 0x4 : 0x6);
        }

        public string RegType
        {
            get { return _regType; }
            set
            {
                _regType = value;
                RaisePropertyChanged("RegType");
            }
        }

        public string SgType
        {
            get { return _sgType; }
            set
            {
                _sgType = value;
                RaisePropertyChanged("SgType");
            }
        }

        public string Page
        {
            get { return _page; }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public bool IsPageEnabled
        {
            get { return _isPageEnabled; }
            set
            {
                _isPageEnabled = value;
                RaisePropertyChanged("IsPageEnabled");
            }
        }

        public uint Addr_Len
        {
            get { return _addr_Len; }
            set
            {
                _addr_Len = value;
                RaisePropertyChanged("Addr_Len");
            }
        }
    }

}
