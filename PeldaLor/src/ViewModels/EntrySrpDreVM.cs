namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of the SRP domain table (Models.GlobalSrp): a stream reservation class with the
    /// priority and VLAN ID its streams use.
    /// </summary>
    public class EntrySrpDreVM : ViewModelBase
    {
        private string classId;
        private uint priority;
        private uint vId;

        public EntrySrpDreVM(string classId, uint priority, uint vId)
        {
            this.classId = classId;
            this.priority = priority;
            this.vId = vId;
        }

        public string ClassId
        {
            get { return classId; }
            set { classId = value; RaisePropertyChanged("ClassId"); }
        }

        public uint Priority
        {
            get { return priority; }
            set { priority = value; RaisePropertyChanged("Priority"); }
        }

        public uint VId
        {
            get { return vId; }
            set { vId = value; RaisePropertyChanged("VId"); }
        }
    }
}
