namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of the 904x ACL table (GlobalAclVM): the PIE entry index, its nine template fields
    /// as "value/mask" hex text, the action with its AIF word, and the valid flag.
    /// </summary>
    public class EntryAclVM : ViewModelBase
    {
        private string comboIndex;
        private string action;
        private string aif;
        private string valid;

        public EntryAclVM()
        {
            ComboField = new string[Utilities.DataType.PRIVEVIO_ACL_TEMPLFIELD_MAX];
        }

        public string ComboIndex
        {
            get { return comboIndex; }
            set { comboIndex = value; RaisePropertyChanged("ComboIndex"); }
        }

        public string[] ComboField { get; set; }

        public string Action
        {
            get { return action; }
            set { action = value; RaisePropertyChanged("Action"); }
        }

        public string AIF
        {
            get { return aif; }
            set { aif = value; RaisePropertyChanged("AIF"); }
        }

        public string Valid
        {
            get { return valid; }
            set { valid = value; RaisePropertyChanged("Valid"); }
        }
    }
}
