/*
 * Defines bindable row models for the routing pages: the host table row, and the interface,
 * static, multicast, network and special unicast route rows. Interface and static rows build on a
 * prefix base, and multicast and special unicast rows build on a flow base. Both of those bases
 * build on a shared row base that holds the selection tick, the index and the IP type. The host
 * table row and the network route row stand alone and declare their own copies of such fields.
 * Every setter stores its value and raises a change notice under the property's own name, with no
 * check, parsing or range test.
 */
namespace PeldaLor.ViewModels
{
    /// <summary>
    /// One row of the routing host table (GlobalRoutingVM): an interface, static host, multicast or network route as written to the chip's host table; Type names which.
    /// </summary>
    public class EntryRoutingHostVM : ViewModelBase
    {
        /// <summary>
        /// Hash_Index, Source, Destination, InterfaceIdx and NextHop are kept as display text. The
        /// uint fields below hold numbers as given, with no range check.
        /// </summary>
        private string _hash_Index;
        private string _type;
        private IpTypeEnum _ipType;
        private string _source;
        private string _destination;
        private uint _sport;
        private uint _dport;
        private uint _spcare;
        private uint _dpcare;
        private uint _l2Index;
        private string _interfaceIdx;
        private bool _firewall;
        private uint _egressIdx;
        private bool _tTL;
        private string _nextHop;
        /// <summary>
        /// These three are filled only by the 18-argument constructor or by their setters; the
        /// 15-argument constructor leaves them at 0.
        /// </summary>
        private uint _configInfo;
        private uint _hostTblIdx;
        private uint _rhTblGrp;

        /// <summary>
        /// Leaves every string null, every number 0, both flags false and IpType at the enum's zero
        /// value. It is for callers that set the properties one by one.
        /// </summary>
        public EntryRoutingHostVM()
        {
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so each assignment also raises
        /// its change notice. The ttl argument goes into TTL and firewall into Firewall.
        /// </summary>
        public EntryRoutingHostVM(string hash_Index, string type, IpTypeEnum ipType, string source, string destination, uint sport, uint dport, uint spcare, uint dpcare, uint l2Index, string interfaceIdx, bool firewall, uint egressIdx, bool ttl, string nextHop)
        {
            Hash_Index = hash_Index;
            Type = type;
            IpType = ipType;
            Source = source;
            Destination = destination;
            Sport = sport;
            Dport = dport;
            Spcare = spcare;
            Dpcare = dpcare;
            L2Index = l2Index;
            InterfaceIdx = interfaceIdx;
            Firewall = firewall;
            EgressIdx = egressIdx;
            TTL = ttl;
            NextHop = nextHop;
        }

        /// <summary>
        /// Runs the 15-argument constructor first, through the chained call, and only then sets the
        /// three table placement values, so theirs are the last notices raised.
        /// </summary>
        public EntryRoutingHostVM(string hash_Index, string type, IpTypeEnum ipType, string source, string destination, uint sport, uint dport, uint spcare, uint dpcare, uint l2Index, string interfaceIdx, bool firewall, uint egressIdx, bool ttl, string nextHop, uint configInfo, uint hostTblIdx, uint rhTblGrp)
            : this(hash_Index, type, ipType, source, destination, sport, dport, spcare, dpcare, l2Index, interfaceIdx, firewall, egressIdx, ttl, nextHop)
        {
            ConfigInfo = configInfo;
            HostTblIdx = hostTblIdx;
            RhTblGrp = rhTblGrp;
        }

        /// <summary>
        /// Hash_Index is held as text, not as a number, so it is shown as it was given and never
        /// parsed here.
        /// </summary>
        public string Hash_Index
        {
            get { return _hash_Index; }
            set
            {
                _hash_Index = value;
                RaisePropertyChanged("Hash_Index");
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

        /// <summary>
        /// IpType is an enum field, so an unset row shows the enum's zero value rather than null.
        /// </summary>
        public IpTypeEnum IpType
        {
            get { return _ipType; }
            set
            {
                _ipType = value;
                RaisePropertyChanged("IpType");
            }
        }

        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged("Source");
            }
        }

        public string Destination
        {
            get { return _destination; }
            set
            {
                _destination = value;
                RaisePropertyChanged("Destination");
            }
        }

        /// <summary>
        /// Sport and Dport accept any uint; this class enforces no port range.
        /// </summary>
        public uint Sport
        {
            get { return _sport; }
            set
            {
                _sport = value;
                RaisePropertyChanged("Sport");
            }
        }

        public uint Dport
        {
            get { return _dport; }
            set
            {
                _dport = value;
                RaisePropertyChanged("Dport");
            }
        }

        /// <summary>
        /// Spcare and Dpcare are stored next to Sport and Dport as separate numbers and are never
        /// derived from them.
        /// </summary>
        public uint Spcare
        {
            get { return _spcare; }
            set
            {
                _spcare = value;
                RaisePropertyChanged("Spcare");
            }
        }

        public uint Dpcare
        {
            get { return _dpcare; }
            set
            {
                _dpcare = value;
                RaisePropertyChanged("Dpcare");
            }
        }

        public uint L2Index
        {
            get { return _l2Index; }
            set
            {
                _l2Index = value;
                RaisePropertyChanged("L2Index");
            }
        }

        public string InterfaceIdx
        {
            get { return _interfaceIdx; }
            set
            {
                _interfaceIdx = value;
                RaisePropertyChanged("InterfaceIdx");
            }
        }

        public bool Firewall
        {
            get { return _firewall; }
            set
            {
                _firewall = value;
                RaisePropertyChanged("Firewall");
            }
        }

        public uint EgressIdx
        {
            get { return _egressIdx; }
            set
            {
                _egressIdx = value;
                RaisePropertyChanged("EgressIdx");
            }
        }

        /// <summary>
        /// TTL, like Firewall, is a plain flag. The multicast rows keep the same pair under the
        /// names McTTL and McFirewall, and the special unicast rows under UcTTL and UcFirewall.
        /// </summary>
        public bool TTL
        {
            get { return _tTL; }
            set
            {
                _tTL = value;
                RaisePropertyChanged("TTL");
            }
        }

        /// <summary>
        /// NextHop is a single string, whatever IpType is.
        /// </summary>
        public string NextHop
        {
            get { return _nextHop; }
            set
            {
                _nextHop = value;
                RaisePropertyChanged("NextHop");
            }
        }

        public uint ConfigInfo
        {
            get { return _configInfo; }
            set
            {
                _configInfo = value;
                RaisePropertyChanged("ConfigInfo");
            }
        }

        public uint HostTblIdx
        {
            get { return _hostTblIdx; }
            set
            {
                _hostTblIdx = value;
                RaisePropertyChanged("HostTblIdx");
            }
        }

        public uint RhTblGrp
        {
            get { return _rhTblGrp; }
            set
            {
                _rhTblGrp = value;
                RaisePropertyChanged("RhTblGrp");
            }
        }
    }

    /// <summary>
    /// What the rows of the routing interface, static, multicast and special unicast tables
    /// share: the tick that selects the row, its position and its IP type.
    /// </summary>
    public class EntryRoutingRowVM : ViewModelBase
    {
        /// <summary>
        /// IsCheck, Index and IpType are declared here once for the interface, static, multicast
        /// and special unicast rows. The host table row and the network route row do not derive
        /// from this class.
        /// </summary>
        private bool _isCheck;
        private uint _index;
        private IpTypeEnum _ipType;

        /// <summary>
        /// The tick is kept per row, and nothing here clears other rows when one is ticked, so
        /// several rows can be checked at once.
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }

        /// <summary>
        /// Index is 0 on a new row; whoever fills the table assigns it, and nothing here counts it.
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

        public IpTypeEnum IpType
        {
            get { return _ipType; }
            set
            {
                _ipType = value;
                RaisePropertyChanged("IpType");
            }
        }
    }

    /// <summary>
    /// What the multicast and special unicast routes share: source and destination address and
    /// L4 ports.
    /// </summary>
    public class EntryRoutingFlowVM : EntryRoutingRowVM
    {
        /// <summary>
        /// The four flow fields sit at this level so that multicast and special unicast rows expose
        /// the same Sip, Dip, Sport and Dport names to bindings.
        /// </summary>
        private string _sip;
        private string _dip;
        private uint _sport;
        private uint _dport;

        public string Sip
        {
            get { return _sip; }
            set
            {
                _sip = value;
                RaisePropertyChanged("Sip");
            }
        }

        public string Dip
        {
            get { return _dip; }
            set
            {
                _dip = value;
                RaisePropertyChanged("Dip");
            }
        }

        public uint Sport
        {
            get { return _sport; }
            set
            {
                _sport = value;
                RaisePropertyChanged("Sport");
            }
        }

        public uint Dport
        {
            get { return _dport; }
            set
            {
                _dport = value;
                RaisePropertyChanged("Dport");
            }
        }
    }

    /// <summary>
    /// What the routing interface and static route rows share: an address and its prefix length.
    /// </summary>
    public class EntryRoutingPrefixVM : EntryRoutingRowVM
    {
        /// <summary>
        /// Ip and Mask are kept as the text typed; this class neither parses them nor checks them
        /// against IpType.
        /// </summary>
        private string _ip;
        private string _mask;

        public string Ip
        {
            get { return _ip; }
            set
            {
                _ip = value;
                RaisePropertyChanged("Ip");
            }
        }

        /// <summary>
        /// The mask is a string, so a prefix length such as "24" is stored as text, not as a
        /// number.
        /// </summary>
        public string Mask
        {
            get { return _mask; }
            set
            {
                _mask = value;
                RaisePropertyChanged("Mask");
            }
        }
    }

    /// <summary>
    /// One routing interface (GlobalRoutingVM, RoutingIfConfig dialog): address and mask, MAC, port and VLAN/interface ID.
    /// </summary>
    public class EntryRoutingInterfaceVM : EntryRoutingPrefixVM
    {
        /// <summary>
        /// The interface adds its MAC as text, and its port and ID as numbers, to the inherited
        /// prefix fields.
        /// </summary>
        private string _mac;
        private uint _port;
        private uint _iD;

        public EntryRoutingInterfaceVM()
        {
        }

        /// <summary>
        /// Sets the inherited IsCheck, Index, IpType, Ip and Mask through their setters, then the
        /// three interface fields, each assignment raising a change notice.
        /// </summary>
        public EntryRoutingInterfaceVM(bool isCheck, uint index, IpTypeEnum ipType, string ip, string mask, string mac, uint port, uint id)
        {
            IsCheck = isCheck;
            Index = index;
            IpType = ipType;
            Ip = ip;
            Mask = mask;
            Mac = mac;
            Port = port;
            ID = id;
        }

        public string Mac
        {
            get { return _mac; }
            set
            {
                _mac = value;
                RaisePropertyChanged("Mac");
            }
        }

        public uint Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        public uint ID
        {
            get { return _iD; }
            set
            {
                _iD = value;
                RaisePropertyChanged("ID");
            }
        }
    }

    /// <summary>
    /// One static route (GlobalRoutingVM): destination network and the next hop.
    /// </summary>
    public class EntryRoutingStaticVM : EntryRoutingPrefixVM
    {
        /// <summary>
        /// The next hop address is kept as text next to the inherited destination Ip and Mask.
        /// </summary>
        private string _nextHopIp;

        public EntryRoutingStaticVM()
        {
        }

        public string NextHopIp
        {
            get { return _nextHopIp; }
            set
            {
                _nextHopIp = value;
                RaisePropertyChanged("NextHopIp");
            }
        }
    }

    /// <summary>
    /// One multicast route (GlobalRoutingVM, multicast route dialog): source and group address, L4 ports and the outgoing interfaces.
    /// </summary>
    public class EntryRoutingMultiVM : EntryRoutingFlowVM
    {
        /// <summary>
        /// The outgoing interfaces are held as one string rather than a collection. Adding or
        /// removing an interface therefore means replacing the whole text, which raises one notice.
        /// </summary>
        private string _interfaceList;
        private bool _mcFirewall;
        private bool _mcTTL;

        public EntryRoutingMultiVM()
        {
        }

        public string InterfaceList
        {
            get { return _interfaceList; }
            set
            {
                _interfaceList = value;
                RaisePropertyChanged("InterfaceList");
            }
        }

        /// <summary>
        /// McFirewall and McTTL are the names that bindings of multicast rows use; they are
        /// separate from the host row's Firewall and TTL.
        /// </summary>
        public bool McFirewall
        {
            get { return _mcFirewall; }
            set
            {
                _mcFirewall = value;
                RaisePropertyChanged("McFirewall");
            }
        }

        public bool McTTL
        {
            get { return _mcTTL; }
            set
            {
                _mcTTL = value;
                RaisePropertyChanged("McTTL");
            }
        }
    }

    /// <summary>
    /// One network route (GlobalRoutingVM, GlobalRoutingNetworkVM): source and destination address with L4 ports, which ports matter, and the egress.
    /// </summary>
    public class EntryRoutingNetVM : ViewModelBase
    {
        /// <summary>
        /// This row derives straight from ViewModelBase, so its IsCheck and IPType are its own
        /// fields and it has no Index. Bindings must use IPType with a capital P here, against
        /// IpType on the other route rows.
        /// </summary>
        private bool _isCheck;
        private IpTypeEnum _iPType;
        private string _sIP;
        private string _dIP;
        private uint _sPort;
        private uint _dPort;
        private uint _sPortCare;
        private uint _dPortCare;
        private uint _l2Index;
        private uint _egressIdx;
        /// <summary>
        /// IsIPv4 and IsIPv6 are separate flags, set apart from IPType. Nothing in this class
        /// derives one from another or keeps the two flags exclusive, so callers must set all three
        /// together.
        /// </summary>
        private bool _isIPv4;
        private bool _isIPv6;

        public EntryRoutingNetVM()
        {
        }

        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }

        public IpTypeEnum IPType
        {
            get { return _iPType; }
            set
            {
                _iPType = value;
                RaisePropertyChanged("IPType");
            }
        }

        public string SIP
        {
            get { return _sIP; }
            set
            {
                _sIP = value;
                RaisePropertyChanged("SIP");
            }
        }

        public string DIP
        {
            get { return _dIP; }
            set
            {
                _dIP = value;
                RaisePropertyChanged("DIP");
            }
        }

        public uint SPort
        {
            get { return _sPort; }
            set
            {
                _sPort = value;
                RaisePropertyChanged("SPort");
            }
        }

        public uint DPort
        {
            get { return _dPort; }
            set
            {
                _dPort = value;
                RaisePropertyChanged("DPort");
            }
        }

        /// <summary>
        /// SPortCare and DPortCare are stored next to SPort and DPort as separate numbers and are
        /// not computed from them.
        /// </summary>
        public uint SPortCare
        {
            get { return _sPortCare; }
            set
            {
                _sPortCare = value;
                RaisePropertyChanged("SPortCare");
            }
        }

        public uint DPortCare
        {
            get { return _dPortCare; }
            set
            {
                _dPortCare = value;
                RaisePropertyChanged("DPortCare");
            }
        }

        public uint L2Index
        {
            get { return _l2Index; }
            set
            {
                _l2Index = value;
                RaisePropertyChanged("L2Index");
            }
        }

        /// <summary>
        /// This EgressIdx is unrelated to the host row's EgressIdx, since the two classes share no
        /// base.
        /// </summary>
        public uint EgressIdx
        {
            get { return _egressIdx; }
            set
            {
                _egressIdx = value;
                RaisePropertyChanged("EgressIdx");
            }
        }

        public bool IsIPv4
        {
            get { return _isIPv4; }
            set
            {
                _isIPv4 = value;
                RaisePropertyChanged("IsIPv4");
            }
        }

        public bool IsIPv6
        {
            get { return _isIPv6; }
            set
            {
                _isIPv6 = value;
                RaisePropertyChanged("IsIPv6");
            }
        }
    }

    /// <summary>
    /// One special unicast route (GlobalRoutingVM, GlobalUnicastRoute dialog): source/destination address and ports, L2 index and egress.
    /// </summary>
    public class EntrySpecialUnicastVM : EntryRoutingFlowVM
    {
        /// <summary>
        /// Adds the L2 index, the egress and two flags to the inherited flow fields; the flags
        /// carry the Uc prefix in their names.
        /// </summary>
        private uint _l2Index;
        private uint _egressIdx;
        private bool _ucFirewall;
        private bool _ucTTL;

        public EntrySpecialUnicastVM()
        {
        }

        /// <summary>
        /// L2Index and EgressIdx are plain numbers with no range check, as in the host and network
        /// rows.
        /// </summary>
        public uint L2Index
        {
            get { return _l2Index; }
            set
            {
                _l2Index = value;
                RaisePropertyChanged("L2Index");
            }
        }

        public uint EgressIdx
        {
            get { return _egressIdx; }
            set
            {
                _egressIdx = value;
                RaisePropertyChanged("EgressIdx");
            }
        }

        public bool UcFirewall
        {
            get { return _ucFirewall; }
            set
            {
                _ucFirewall = value;
                RaisePropertyChanged("UcFirewall");
            }
        }

        public bool UcTTL
        {
            get { return _ucTTL; }
            set
            {
                _ucTTL = value;
                RaisePropertyChanged("UcTTL");
            }
        }
    }

}
