namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of the remote-wake forwarding table (Models.GlobalOp): a remote wake received on
    /// Port is forwarded to each of the ports P0 to P6 whose flag is set.
    /// </summary>
    public class OpRwakeFwVM : ViewModelBase
    {
        private string port;
        private bool[] fwTo = new bool[7];

        public OpRwakeFwVM(string port)
        {
            this.port = port;
        }

        public string Port
        {
            get { return port; }
            set { port = value; RaisePropertyChanged("Port"); }
        }

        public bool P0 { get { return fwTo[0]; } set { fwTo[0] = value; RaisePropertyChanged("P0"); } }
        public bool P1 { get { return fwTo[1]; } set { fwTo[1] = value; RaisePropertyChanged("P1"); } }
        public bool P2 { get { return fwTo[2]; } set { fwTo[2] = value; RaisePropertyChanged("P2"); } }
        public bool P3 { get { return fwTo[3]; } set { fwTo[3] = value; RaisePropertyChanged("P3"); } }
        public bool P4 { get { return fwTo[4]; } set { fwTo[4] = value; RaisePropertyChanged("P4"); } }
        public bool P5 { get { return fwTo[5]; } set { fwTo[5] = value; RaisePropertyChanged("P5"); } }
        public bool P6 { get { return fwTo[6]; } set { fwTo[6] = value; RaisePropertyChanged("P6"); } }
    }
}
