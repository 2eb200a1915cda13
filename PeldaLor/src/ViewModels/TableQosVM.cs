namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of a QoS mapping table: its label and the eight mapped values, one per column
    /// (priority, or DSCP within the row's group of eight).
    /// </summary>
    public class TableQosVM : ViewModelBase
    {
        private string item;
        private uint[] column = new uint[8];

        public TableQosVM()
        {
        }

        /// <summary>
        /// A labelled row that maps each column to its own number (0 to 7), that is, no change.
        /// </summary>
        public TableQosVM(string item)
        {
            this.item = item;
            for (uint i = 0; i < 8; i++)
                column[i] = i;
        }

        public string Item
        {
            get { return item; }
            set { item = value; RaisePropertyChanged("Item"); }
        }

        public uint Column0 { get { return column[0]; } set { column[0] = value; RaisePropertyChanged("Column0"); } }
        public uint Column1 { get { return column[1]; } set { column[1] = value; RaisePropertyChanged("Column1"); } }
        public uint Column2 { get { return column[2]; } set { column[2] = value; RaisePropertyChanged("Column2"); } }
        public uint Column3 { get { return column[3]; } set { column[3] = value; RaisePropertyChanged("Column3"); } }
        public uint Column4 { get { return column[4]; } set { column[4] = value; RaisePropertyChanged("Column4"); } }
        public uint Column5 { get { return column[5]; } set { column[5] = value; RaisePropertyChanged("Column5"); } }
        public uint Column6 { get { return column[6]; } set { column[6] = value; RaisePropertyChanged("Column6"); } }
        public uint Column7 { get { return column[7]; } set { column[7] = value; RaisePropertyChanged("Column7"); } }
    }
}
