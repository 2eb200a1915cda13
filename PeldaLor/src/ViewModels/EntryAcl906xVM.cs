/*
 * Row view models for the 906x ACL pages: rule entries, user-defined fields, range checks, group
 * members and rule aggregations. Each class derives from ViewModelBase, either directly or through
 * EntryAclCheckVM. Each property keeps its value in a private field, and its setter assigns the
 * value and then raises PropertyChanged with the property's name, so a bound view updates one cell
 * per assignment. EntryAclRangeVM and EntryAclGroupVM share Type, Index and SubType through
 * EntryAclCheckVM, while the other classes stand alone. No setter here validates or compares the
 * new value, so assigning an equal value still raises a notification, and most values are text
 * already formatted by whoever builds the row.
 */
namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One ACL rule row of the 906x ACL page (GlobalAcl906xVM): the template/index it sits in, its filter fields and up to three actions with their values, as shown.
    /// </summary>
    public class EntryAcl906xVM : ViewModelBase
    {
        private string _comboIndex;
        /// <summary>
        /// One slot per template field of the rule, addressed by field position; its length is the
        /// DataType constant used in the constructor.
        /// </summary>
        private string[] _comboField;
        private string _valid;
        private string _reserve;
        private string _action;
        private string _action1;
        private string _action2;
        private string _drop;
        private string _flow;
        private string _mirror;
        private string _copy;
        private string _dPM;
        private string _aIF;
        private string _aIF1;
        private string _aIF2;
        private string _policer;
        /// <summary>
        /// Kept apart from Policer: nothing in this class sets one from the other, so whoever fills
        /// the row must keep the flag and the policer text in step.
        /// </summary>
        private bool _isPolicerEnabled;

        /// <summary>
        /// A new row has twelve empty filter fields and three empty action slots (the dump fills
        /// the first empty one).
        /// </summary>
        public EntryAcl906xVM()
        {
            // The array is allocated up front so callers can write ComboField[i] directly without
            // replacing it; each slot holds null until something writes it.
            ComboField = new string[Utilities.DataType.PRIVEVIO_906x_ACL_TEMPLFIELD_MAX];
            // Only the three action slots start as empty strings; every other string property,
            // such as Drop, AIF or Policer, stays null until assigned, and IsPolicerEnabled starts
            // false.
            Action = "";
            Action1 = "";
            Action2 = "";
        }

        public string ComboIndex
        {
            get { return _comboIndex; }
            set
            {
                _comboIndex = value;
                RaisePropertyChanged("ComboIndex");
            }
        }

        public string[] ComboField
        {
            get { return _comboField; }
            // The notification fires only when the whole array is replaced; writing one element in
            // place raises nothing, so a view bound to ComboField does not see element edits until
            // the array itself is assigned again.
            set
            {
                _comboField = value;
                RaisePropertyChanged("ComboField");
            }
        }

        public string Valid
        {
            get { return _valid; }
            set
            {
                _valid = value;
                RaisePropertyChanged("Valid");
            }
        }

        public string Reserve
        {
            get { return _reserve; }
            set
            {
                _reserve = value;
                RaisePropertyChanged("Reserve");
            }
        }

        public string Action
        {
            get { return _action; }
            set
            {
                _action = value;
                RaisePropertyChanged("Action");
            }
        }

        public string Action1
        {
            get { return _action1; }
            set
            {
                _action1 = value;
                RaisePropertyChanged("Action1");
            }
        }

        public string Action2
        {
            get { return _action2; }
            set
            {
                _action2 = value;
                RaisePropertyChanged("Action2");
            }
        }

        public string Drop
        {
            get { return _drop; }
            set
            {
                _drop = value;
                RaisePropertyChanged("Drop");
            }
        }

        public string Flow
        {
            get { return _flow; }
            set
            {
                _flow = value;
                RaisePropertyChanged("Flow");
            }
        }

        public string Mirror
        {
            get { return _mirror; }
            set
            {
                _mirror = value;
                RaisePropertyChanged("Mirror");
            }
        }

        public string Copy
        {
            get { return _copy; }
            set
            {
                _copy = value;
                RaisePropertyChanged("Copy");
            }
        }

        public string DPM
        {
            get { return _dPM; }
            set
            {
                _dPM = value;
                RaisePropertyChanged("DPM");
            }
        }

        public string AIF
        {
            get { return _aIF; }
            set
            {
                _aIF = value;
                RaisePropertyChanged("AIF");
            }
        }

        public string AIF1
        {
            get { return _aIF1; }
            set
            {
                _aIF1 = value;
                RaisePropertyChanged("AIF1");
            }
        }

        public string AIF2
        {
            get { return _aIF2; }
            set
            {
                _aIF2 = value;
                RaisePropertyChanged("AIF2");
            }
        }

        public string Policer
        {
            get { return _policer; }
            set
            {
                _policer = value;
                RaisePropertyChanged("Policer");
            }
        }

        public bool IsPolicerEnabled
        {
            get { return _isPolicerEnabled; }
            set
            {
                _isPolicerEnabled = value;
                RaisePropertyChanged("IsPolicerEnabled");
            }
        }
    }

    /// <summary>
    /// One user-defined field of the ACL page: its index, offset type and offset.
    /// </summary>
    public class EntryAclUdfVM : ViewModelBase
    {
        private byte _index;
        private string _type;
        private uint _offset;

        /// <summary>
        /// Leaves Index and Offset at zero and Type null until the properties are set.
        /// </summary>
        public EntryAclUdfVM()
        {
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so any logic a setter carries
        /// also runs for rows built this way.
        /// </summary>
        public EntryAclUdfVM(byte index, string type, uint offset)
        {
            Index = index;
            Type = type;
            Offset = offset;
        }

        /// <summary>
        /// A byte, so an index runs only from 0 to 255; a wider value must be narrowed by the
        /// caller before it reaches this property.
        /// </summary>
        public byte Index
        {
            get { return _index; }
            set
            {
                _index = value;
                RaisePropertyChanged("Index");
            }
        }

        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        public uint Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                RaisePropertyChanged("Offset");
            }
        }
    }

    /// <summary>
    /// What the ACL range check and group member entries share: their type, index and sub-type.
    /// </summary>
    public class EntryAclCheckVM : ViewModelBase
    {
        private string _type;
        private uint _index;
        private string _subType;

        /// <summary>
        /// Shared by range and group entries, so a list typed as EntryAclCheckVM can show Type,
        /// Index and SubType for both kinds without knowing which one it holds.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        /// <summary>
        /// A uint here, unlike the byte index of EntryAclUdfVM and the ushort index of
        /// EntryAclAggreVM, so each kind of entry carries its own index range.
        /// </summary>
        public uint Index
        {
            get { return _index; }
            set
            {
                _index = value;
                RaisePropertyChanged("Index");
            }
        }

        public string SubType
        {
            get { return _subType; }
            set
            {
                _subType = value;
                RaisePropertyChanged("SubType");
            }
        }
    }

    /// <summary>
    /// One ACL range check entry: its type (IPv4, IPv6, L4 Port, VLAN ID, Packet Length), index, sub-type and bounds.
    /// </summary>
    public class EntryAclRangeVM : EntryAclCheckVM
    {
        /// <summary>
        /// The bounds are kept as text, so one row type can hold addresses, ports or lengths alike;
        /// nothing here parses them or checks that LowerValue does not exceed UpperValue.
        /// </summary>
        private string _lowerValue;
        private string _upperValue;

        /// <summary>
        /// Leaves every property at its default: null strings and an Index of zero.
        /// </summary>
        public EntryAclRangeVM()
        {
        }

        /// <summary>
        /// Four of the five arguments are strings, so swapping lowerValue and upperValue, or type
        /// and subType, still compiles and silently fills the wrong columns; callers must keep this
        /// order.
        /// </summary>
        public EntryAclRangeVM(string type, uint index, string subType, string lowerValue, string upperValue)
        {
            Type = type;
            Index = index;
            SubType = subType;
            LowerValue = lowerValue;
            UpperValue = upperValue;
        }

        public string LowerValue
        {
            get { return _lowerValue; }
            set
            {
                _lowerValue = value;
                RaisePropertyChanged("LowerValue");
            }
        }

        public string UpperValue
        {
            get { return _upperValue; }
            set
            {
                _upperValue = value;
                RaisePropertyChanged("UpperValue");
            }
        }
    }

    /// <summary>
    /// One ACL group member entry: its type, index, sub-type and member value.
    /// </summary>
    public class EntryAclGroupVM : EntryAclCheckVM
    {
        private string _value;

        public EntryAclGroupVM()
        {
        }

        /// <summary>
        /// Takes the same first three arguments as the range constructor, in the same order, with
        /// the single member value last.
        /// </summary>
        public EntryAclGroupVM(string type, uint index, string subType, string value)
        {
            Type = type;
            Index = index;
            SubType = subType;
            Value = value;
        }

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
    }

    /// <summary>
    /// One ACL rule aggregation: the rule index paired with the one 32 above, the operation and its description.
    /// </summary>
    public class EntryAclAggreVM : ViewModelBase
    {
        private ushort _index;
        private uint _aggre_oper;
        private string _aggre_info;

        public EntryAclAggreVM()
        {
        }

        /// <summary>
        /// The operation is passed both as a number and as its description; the two arrive
        /// independently and nothing here checks that Aggre_info matches Aggre_oper.
        /// </summary>
        public EntryAclAggreVM(ushort index, uint aggre_oper, string aggre_info)
        {
            Index = index;
            Aggre_oper = aggre_oper;
            Aggre_info = aggre_info;
        }

        /// <summary>
        /// A ushort, so the rule index runs from 0 to 65535.
        /// </summary>
        public ushort Index
        {
            get { return _index; }
            set
            {
                _index = value;
                RaisePropertyChanged("Index");
            }
        }

        public uint Aggre_oper
        {
            get { return _aggre_oper; }
            set
            {
                _aggre_oper = value;
                RaisePropertyChanged("Aggre_oper");
            }
        }

        public string Aggre_info
        {
            get { return _aggre_info; }
            set
            {
                _aggre_info = value;
                RaisePropertyChanged("Aggre_info");
            }
        }
    }

}
