/*
 * Holds one VLAN table row as text for editing, with every setter raising a change notice under
 * its property name. The VID and the port masks are kept as typed and are not parsed or
 * range-checked here. Only the filter ID's enabled state is derived, once, from the shared VLAN
 * text.
 */
namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One VLAN table row (GlobalVlan906xVM): VID, egress member and untagged port masks (hex), shared VLAN learning with its filter ID.
    /// </summary>
    public class EntryVlanVM : ViewModelBase
    {
        private string _vID;
        private string _memberPort;
        private string _untagPort;
        private string _sharedVlan;
        private string _fId;
        private bool _isFIdEnabled;

        public EntryVlanVM(string vid, string memberPort, string untagPort, string sharedVlan, string fId)
        {
            VID = vid;
            MemberPort = memberPort;
            UntagPort = untagPort;
            SharedVlan = sharedVlan;
            FId = fId;
            // Only the exact text "Yes" enables the filter ID box; "yes", "No" or null leave it
            // disabled. This runs only in the constructor, so changing SharedVlan later does not
            // update IsFIdEnabled.
            IsFIdEnabled = sharedVlan == "Yes";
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

        public string MemberPort
        {
            get { return _memberPort; }
            set
            {
                _memberPort = value;
                RaisePropertyChanged("MemberPort");
            }
        }

        public string UntagPort
        {
            get { return _untagPort; }
            set
            {
                _untagPort = value;
                RaisePropertyChanged("UntagPort");
            }
        }

        public string SharedVlan
        {
            get { return _sharedVlan; }
            set
            {
                _sharedVlan = value;
                RaisePropertyChanged("SharedVlan");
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

        public bool IsFIdEnabled
        {
            get { return _isFIdEnabled; }
            set
            {
                _isFIdEnabled = value;
                RaisePropertyChanged("IsFIdEnabled");
            }
        }
    }

}
