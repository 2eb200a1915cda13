namespace PeldaLor.ViewModels
{
    /// <summary>
    /// What the rows of the FRER and PSFP tables share: the entry's index in its table.
    /// </summary>
    public class EntryTableRowVM : ViewModelBase
    {
        private uint _entryIndex;

        public uint EntryIndex
        {
            get { return _entryIndex; }
            set
            {
                _entryIndex = value;
                RaisePropertyChanged("EntryIndex");
            }
        }
    }

    /// <summary>
    /// A FRER or PSFP table row that is switched on or off by its Valid flag.
    /// </summary>
    public class EntryValidRowVM : EntryTableRowVM
    {
        private bool _valid;

        public bool Valid
        {
            get { return _valid; }
            set
            {
                _valid = value;
                RaisePropertyChanged("Valid");
            }
        }
    }
}
