namespace PeldaLor.ViewModels
{
    /// <summary>
    /// What the manual stacking list and the dynamic stacking search rows share: the switch
    /// model and its MAC address.
    /// </summary>
    public class EntryStackingUnitVM : ViewModelBase
    {
        private ModelEnum model;
        private string mac_addr;

        public EntryStackingUnitVM()
        {
        }

        public EntryStackingUnitVM(ModelEnum model, string mac_addr)
        {
            this.model = model;
            this.mac_addr = mac_addr;
        }

        public ModelEnum Model
        {
            get { return model; }
            set { model = value; RaisePropertyChanged("Model"); }
        }

        public string Mac_addr
        {
            get { return mac_addr; }
            set { mac_addr = value; RaisePropertyChanged("Mac_addr"); }
        }
    }

    /// <summary>
    /// One row of the manual stacking list: the switch model and MAC, whether it is the master,
    /// its unit ID, and the unit IDs its S0 and S1 stacking ports link to ("OFF" when unused).
    /// </summary>
    public class EntryStackingVM : EntryStackingUnitVM
    {
        private bool master;
        private string uid;
        private string s0;
        private string s1;

        public EntryStackingVM()
        {
        }

        public EntryStackingVM(ModelEnum model, string mac_addr, bool master, string uid, string s0, string s1)
            : base(model, mac_addr)
        {
            this.master = master;
            this.uid = uid;
            this.s0 = s0;
            this.s1 = s1;
        }

        public bool Master
        {
            get { return master; }
            set { master = value; RaisePropertyChanged("Master"); }
        }

        public string Uid
        {
            get { return uid; }
            set { uid = value; RaisePropertyChanged("Uid"); }
        }

        public string S0
        {
            get { return s0; }
            set { s0 = value; RaisePropertyChanged("S0"); }
        }

        public string S1
        {
            get { return s1; }
            set { s1 = value; RaisePropertyChanged("S1"); }
        }
    }
}
