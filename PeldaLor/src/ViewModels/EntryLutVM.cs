/*
 * Row view model for one L2 lookup table entry: string fields plus two flags that tell a view
 * which form the row takes. The constructor derives both flags from the lookup type once. After
 * that each property, the flags included, is a plain field whose setter raises PropertyChanged,
 * with no link between them.
 */
namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One L2 lookup table row (GlobalLut906xVM): a unicast entry forwards a MAC to one port, a multicast entry to a port mask (hex).
    /// </summary>
    public class EntryLutVM : ViewModelBase
    {
        private string _lutType;
        private string _macAddress;
        private string _vID;
        private string _fId;
        private string _port;
        private bool _isUnicast;
        private bool _isMulticast;

        public EntryLutVM(string lutType, string macAddress, string vid, string fId, string port)
        {
            LutType = lutType;
            MacAddress = macAddress;
            VID = vid;
            FId = fId;
            Port = port;
            // An exact, case-sensitive match: "Unicast" makes IsUnicast true and IsMulticast
            // false, "Multicast" does the reverse, and any other text, such as "unicast" or null,
            // leaves both false.
            IsUnicast = lutType == "Unicast";
            IsMulticast = lutType == "Multicast";
        }

        /// <summary>
        /// Setting LutType after construction does not recompute IsUnicast or IsMulticast; a caller
        /// that changes the type must set the matching flag as well.
        /// </summary>
        public string LutType
        {
            get { return _lutType; }
            set
            {
                _lutType = value;
                RaisePropertyChanged("LutType");
            }
        }

        public string MacAddress
        {
            get { return _macAddress; }
            set
            {
                _macAddress = value;
                RaisePropertyChanged("MacAddress");
            }
        }

        public string VID
        {
            get { return _vID; }
            set
            {
                _vID = value;
                RaisePropertyChanged("VID");
            }
        }

        public string FId
        {
            get { return _fId; }
            set
            {
                _fId = value;
                RaisePropertyChanged("FId");
            }
        }

        /// <summary>
        /// Stored as given, without parsing, whether it holds a single port or a port mask.
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        public bool IsUnicast
        {
            get { return _isUnicast; }
            set
            {
                _isUnicast = value;
                RaisePropertyChanged("IsUnicast");
            }
        }

        public bool IsMulticast
        {
            get { return _isMulticast; }
            set
            {
                _isMulticast = value;
                RaisePropertyChanged("IsMulticast");
            }
        }
    }

}
