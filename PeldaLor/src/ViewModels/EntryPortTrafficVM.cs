namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of a port's Qbv gate control list: its position, the operation, the gate states
    /// as a two-digit hex mask of the eight queues (bit n open for queue n), and how long the
    /// row holds, in nanoseconds.
    /// </summary>
    public class EntryPortTrafficVM : ViewModelBase
    {
        private uint index;
        private string operation;
        private string gateState;
        private uint timeInterval;

        public EntryPortTrafficVM(uint index, string operation, string gateState, uint timeInterval)
        {
            this.index = index;
            this.operation = operation;
            this.gateState = gateState;
            this.timeInterval = timeInterval;
        }

        public uint Index
        {
            get { return index; }
            set { index = value; RaisePropertyChanged("Index"); }
        }

        public string Operation
        {
            get { return operation; }
            set { operation = value; RaisePropertyChanged("Operation"); }
        }

        public string GateState
        {
            get { return gateState; }
            set { gateState = value; RaisePropertyChanged("GateState"); }
        }

        public uint TimeInterval
        {
            get { return timeInterval; }
            set { timeInterval = value; RaisePropertyChanged("TimeInterval"); }
        }
    }
}
