namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One switch found by the dynamic stacking search: whether it is selected for the stack and
    /// whether it is the local switch, its unit ID, model and MAC, the state ("ON"/"OFF") of its
    /// S0 and S1 stacking ports. The search's unit-map ports text is not kept.
    /// </summary>
    public class EntryStackingDynamicVM : EntryStackingUnitVM
    {
        private bool select;
        private bool local;
        private string unitID;
        private string portS0Enable;
        private string portS1Enable;

        public EntryStackingDynamicVM()
        {
        }

        public EntryStackingDynamicVM(ModelEnum model, string mac_addr, bool select, bool local, string unitID, string portS0Enable, string portS1Enable, string unitMapPort)
            : base(model, mac_addr)
        {
            this.select = select;
            this.local = local;
            this.unitID = unitID;
            this.portS0Enable = portS0Enable;
            this.portS1Enable = portS1Enable;
        }

        public bool Select
        {
            get { return select; }
            set { select = value; RaisePropertyChanged("Select"); }
        }

        public bool Local
        {
            get { return local; }
            set { local = value; RaisePropertyChanged("Local"); }
        }

        public string UnitID
        {
            get { return unitID; }
            set { unitID = value; RaisePropertyChanged("UnitID"); }
        }

        public string PortS0Enable
        {
            get { return portS0Enable; }
            set { portS0Enable = value; RaisePropertyChanged("PortS0Enable"); }
        }

        public string PortS1Enable
        {
            get { return portS1Enable; }
            set { portS1Enable = value; RaisePropertyChanged("PortS1Enable"); }
        }
    }
}
