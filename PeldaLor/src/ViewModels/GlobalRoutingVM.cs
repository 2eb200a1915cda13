using Microsoft.Win32;
using PcapDotNet.Core;
using PcapDotNet.Packets;
using PcapDotNet.Packets.Ethernet;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Global routing view model.
    /// </summary>
    public partial class GlobalRoutingVM : ViewModelBase
    {
        #region Private Member Variables

        // Declare a relay command to process command binding in UI for ACL Extension
        private RelayCommandParam _inputACLExtension;

        /// <summary>
        /// IP version relayCommand of routing table for network entry.
        /// </summary>
        private RelayCommandParam _InputNetworkIpVer;

        /// <summary>
        /// IP version relayCommand of routing table for host entry.
        /// </summary>
        private RelayCommandParam _InputHostIpVer;
        /// <summary>
        /// Get the routing host entry assist free index.
        /// </summary>
        /// <param name="hostEntry">The routing host entry.</param>
        /// <param name="slotTbl">The routing host entry assist slot table.</param>
        /// <param name="colIdxTbl">The routing host entry assist column index table.</param>
        /// <returns>Zero for success,otherwise fail.</returns>
        [DllImport("PeldaLor_SDK6620.dll", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int privevio_rt_uc_host_entry_idx_get(ref rt_static_host_tbl_s hostEntry, byte* slotTbl, ushort* colIdxTbl);

        /// <summary>
        /// slotTbl, colIdxTbl and rhAvailTbl are raw pointers, so the caller must pin or allocate
        /// buffers large enough for the native side to fill.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int privevio_rt_mc_host_entry_idx_get(ref rt_hwmc_tbl_s mcEntry, byte* slotTbl, ushort* colIdxTbl, byte* rhAvailTbl);

        /// <summary>
        /// Get the number of available routing network entry.
        /// </summary>
        /// <param name="netRtNum">The routing network entry free number.</param>
        /// <param name="mode">The table access mode.</param>
        /// <returns> Zero for success,otherwise fail</returns>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_rt_net_tbl_avail_entry_get(out ushort netRtNum, byte mode);

        /// <summary>
        /// Get one free multicast routing entry when add a static multicast entry from controller.
        /// </summary>
        /// <param name="mcEntry">The multicast routing entry.</param>
        /// <param name="mcColNum">The available multicast routing entry.</param>
        /// <param name="bypassMode">The bypass mode.</param>
        /// <returns>Zero for success,otherwise fail</returns>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_rt_mccol_tbl_avail_entry_get(ref rt_hwmc_tbl_s mcEntry, out UInt16 mcColNum, byte bypassMode);

        #endregion Private Member Variables
        #region public Routing Property
        /// <summary>
        /// Object member of global routing
        /// </summary>
        public GlobalRouting globalRouting { get; set; }

        public GlobalRoutingVM()
        {
            StringWriter tempExecLogs = new StringWriter(); ;
            globalRouting = new GlobalRouting();
            globalRouting.RoutingMultiList_image = new ObservableCollection<EntryRoutingHostVM>();
            globalRouting.RoutingUniList_image = new ObservableCollection<EntryRoutingHostVM>();

            globalRouting.RoutingHostList = new ObservableCollection<EntryRoutingHostVM>();
            globalRouting.RoutingInterfaceList = new ObservableCollection<EntryRoutingInterfaceVM>();
            globalRouting.RoutingStaticList = new ObservableCollection<EntryRoutingStaticVM>();
            globalRouting.RoutingMultiList = new ObservableCollection<EntryRoutingMultiVM>();
            globalRouting.RoutingUniList = new ObservableCollection<EntrySpecialUnicastVM>();
            globalRouting.RoutingNetworkList = new ObservableCollection<EntryRoutingNetVM>();
            globalRouting.RoutingHostList_temp = new ObservableCollection<EntryRoutingHostVM>();
            // All routing lists, including the image and temp lists, report changes through the
            // same EntryListChanged handler.
            globalRouting.RoutingHostList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalRouting.RoutingNetworkList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalRouting.RoutingInterfaceList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalRouting.RoutingStaticList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalRouting.RoutingMultiList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalRouting.RoutingUniList.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);

            globalRouting.RoutingMultiList_image.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalRouting.RoutingUniList_image.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            globalRouting.RoutingHostList_temp.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
            // IsVlanSource is set before the configuration is loaded, so a loaded value can
            // overwrite it.
            IsVlanSource = true;
            // A non-zero return from loadJsonConfig means the defaults could not be loaded. Only
            // then is the ACL extension forced to "Off" and the log shown.
            if (loadJsonConfig(globalRouting) != 0)
            {
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = tempExecLogs.ToString();
                SelectedACLExtension = "Off";
            }
        }


        /// <summary>
        /// Get or set member variable of SelectedACLExtension for UI data binding
        /// </summary>
        public string SelectedACLExtension
        {
            get
            {
                return globalRouting.SelectedACLExtension;
            }
            set
            {
                globalRouting.SelectedACLExtension = value;
                RaisePropertyChanged("SelectedACLExtension");
            }
        }


        /// <summary>
        /// Get or set member variable of downgrade_L2 for UI data binding, turning ACL Extension off when set
        /// </summary>
        public bool downgrade_L2
        {
            get
            {
                return globalRouting.downgrade_L2;
            }
            set
            {
                globalRouting.downgrade_L2 = value;
                RaisePropertyChanged("downgrade_L2");

                // Enabling the L2 downgrade always turns the ACL extension off. Clearing it leaves
                // the ACL setting as it was.
                if (globalRouting.downgrade_L2)
                {
                    globalRouting.SelectedACLExtension = "Off";
                    RaisePropertyChanged("SelectedACLExtension");
                }

            }
        }
        /// <summary>
        ///  Get and Set the member variable of the executing results display in the UI. 
        /// </summary>
        public String ExecutingResult
        {
            get
            {
                return globalRouting.ExecutingResult;
            }

            set
            {
                globalRouting.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }

        /// <summary>
        ///  Get and Set the variable of the routing host list. 
        /// </summary>
        public ObservableCollection<EntryRoutingHostVM> RoutingHostList
        {
            get
            {
                return globalRouting.RoutingHostList;
            }

            set
            {
                globalRouting.RoutingHostList = value;
                RaisePropertyChanged("RoutingHostList");
            }
        }

        public ObservableCollection<EntryRoutingHostVM> RoutingHostList_temp
        {
            get
            {
                return globalRouting.RoutingHostList_temp;
            }

            set
            {
                globalRouting.RoutingHostList_temp = value;


            }
        }

        /// <summary>
        ///  Get and Set the variable of the routing interface list. 
        /// </summary>
        public ObservableCollection<EntryRoutingInterfaceVM> RoutingInterfaceList
        {
            get
            {
                return globalRouting.RoutingInterfaceList;
            }

            set
            {
                globalRouting.RoutingInterfaceList = value;
                RaisePropertyChanged("RoutingInterfaceList");
            }
        }

        /// <summary>
        ///  Get and Set the variable of the routing static list. 
        /// </summary>
        public ObservableCollection<EntryRoutingStaticVM> RoutingStaticList
        {
            get
            {
                return globalRouting.RoutingStaticList;
            }

            set
            {
                globalRouting.RoutingStaticList = value;
                RaisePropertyChanged("RoutingStaticList");
            }
        }

        /// <summary>
        ///  Get and Set the variable of the routing multicast list. 
        /// </summary>
        public ObservableCollection<EntryRoutingMultiVM> RoutingMultiList
        {
            get
            {
                return globalRouting.RoutingMultiList;
            }

            set
            {
                globalRouting.RoutingMultiList = value;
                RaisePropertyChanged("RoutingMultiList");
            }
        }

        public ObservableCollection<EntryRoutingHostVM> RoutingMultiList_image
        {
            get
            {
                return globalRouting.RoutingMultiList_image;
            }

            set
            {
                globalRouting.RoutingMultiList_image = value;

            }
        }

        /// <summary>
        ///  Get and Set the variable of the routing special unicast list. 
        /// </summary>
        public ObservableCollection<EntrySpecialUnicastVM> RoutingUniList
        {
            get
            {
                return globalRouting.RoutingUniList;
            }

            set
            {
                globalRouting.RoutingUniList = value;
                RaisePropertyChanged("RoutingUniList");
            }
        }

        public ObservableCollection<EntryRoutingHostVM> RoutingUniList_image
        {
            get
            {
                return globalRouting.RoutingUniList_image;
            }

            set
            {
                globalRouting.RoutingUniList_image = value;

            }
        }

        /// <summary>
        ///  Get and Set the variable of the routing network list. 
        /// </summary>
        public ObservableCollection<EntryRoutingNetVM> RoutingNetworkList
        {
            get
            {
                return globalRouting.RoutingNetworkList;
            }

            set
            {
                globalRouting.RoutingNetworkList = value;
                RaisePropertyChanged("RoutingNetworkList");
            }
        }


        /// <summary>
        /// Get the command to select the ACL Extension 
        /// </summary>
        public ICommand InputACLExtension
        {
            get
            {

                if (_inputACLExtension == null)
                {
                    // The command is created once on first access and reused afterwards.
                    _inputACLExtension = new RelayCommandParam(param => this.inputACLExtension(param));
                }

                return _inputACLExtension;
            }
        }

        /// <summary>
        /// Get the command to switch GUI ip version of network routing entry
        /// </summary>
        public ICommand InputNetworkIpVer
        {
            get
            {

                if (_InputNetworkIpVer == null)
                {
                    _InputNetworkIpVer = new RelayCommandParam(param => this.inputNetworkIpVer(param));
                }

                return _InputNetworkIpVer;
            }
        }

        public ICommand InputHostIpVer
        {
            get
            {

                if (_InputHostIpVer == null)
                {
                    _InputHostIpVer = new RelayCommandParam(param => this.inputHostIpVer(param));
                }

                return _InputHostIpVer;
            }
        }

        /// <summary>
        ///  Get and Set the command of the add interface entry in routing interface entry table. 
        /// </summary>
        public ICommand AddInterfaceEntry
        {
            get
            {
                // A new RelayCommand is created on every get, unlike the cached parameter commands
                // above.
                return new RelayCommand(new Action(addInterfaceEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of the delete interface entry in routing interface entry table. 
        /// </summary>
        public ICommand DeleteInterfaceEntry
        {
            get
            {
                return new RelayCommand(new Action(deleteInterfaceEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of selecting the interface entry in routing interface entry table. 
        /// </summary>
        public ICommand SelectInterfaceEntry
        {
            get
            {
                return new RelayCommand(new Action(selectInterfaceEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of the adding static entry in routing static entry table. 
        /// </summary>
        public ICommand AddStaticEntry
        {
            get
            {
                return new RelayCommand(new Action(addStaticEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of the deleting static entry in routing static entry table. 
        /// </summary>
        public ICommand DeleteStaticEntry
        {
            get
            {
                return new RelayCommand(new Action(deleteStaticEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of selecting the static host entry in routing static entry table. 
        /// </summary>
        public ICommand SelectStaticEntry
        {
            get
            {
                return new RelayCommand(new Action(selectStaticEntry), new Func<bool>(CanExecute));
            }
        }


        /// <summary>
        ///  Get and Set the command of the add multicast entry in routing multicast entry table. 
        /// </summary>
        public ICommand AddMultiEntry
        {
            get
            {
                return new RelayCommand(new Action(addMultiEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of the add network entry in routing network entry table. 
        /// </summary>
        public ICommand AddNetEntry
        {
            get
            {
                return new RelayCommand(new Action(addNetEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of the deleting multicast entry in routing multicast entry table. 
        /// </summary>
        public ICommand DeleteMultiEntry
        {
            get
            {
                return new RelayCommand(new Action(deleteMultiEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of selecting the multicast host entry in routing multicast table. 
        /// </summary>
        public ICommand SelectMultiEntry
        {
            get
            {
                return new RelayCommand(new Action(selectMultiEntry), new Func<bool>(CanExecute));
            }
        }


        /// <summary>
        ///  Get and Set the command of the adding Unicast entry in routing Unicast entry table. 
        /// </summary>
        public ICommand AddUniEntry
        {
            get
            {
                return new RelayCommand(new Action(addUniEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of the deleting Unicast entry in routing Unicast entry table. 
        /// </summary>
        public ICommand DeleteUniEntry
        {
            get
            {
                return new RelayCommand(new Action(deleteUniEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of selecting the Unicast host entry in routing Unicast entry table. 
        /// </summary>
        public ICommand SelectUniEntry
        {
            get
            {
                return new RelayCommand(new Action(selectUniEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of selecting the network entry in routing selected network entry. 
        /// </summary>
        public ICommand SelectNetEntry
        {
            get
            {
                return new RelayCommand(new Action(selectNetEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of Deleting the host entry in routing selected host entry, 
        ///  and use for UI event trigger in routing UI tabe item. 
        /// </summary>
        public ICommand DeleteHostEntry
        {
            get
            {
                return new RelayCommand(new Action(deleteHostEntry), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of Deleting the selected network entry. 
        /// </summary>
        public ICommand DeleteNetEntry
        {
            get
            {
                return new RelayCommand(new Action(deleteNetEntry), new Func<bool>(CanExecute));
            }
        }


        /// <summary>
        ///  Get and Set the command of Deleting all entries. 
        /// </summary>
        public ICommand DeleteAll
        {
            get
            {
                return new RelayCommand(new Action(deleteall), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of select  all entries of interface list. 
        /// </summary>
        public ICommand Interface_all
        {
            get
            {
                return new RelayCommand(new Action(interface_all), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of select  all entries of static list. 
        /// </summary>
        public ICommand Static_all
        {
            get
            {
                return new RelayCommand(new Action(static_all), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of select  all entries of multi list. 
        /// </summary>
        public ICommand Multi_all
        {
            get
            {
                return new RelayCommand(new Action(multi_all), new Func<bool>(CanExecute));
            }
        }


        /// <summary>
        ///  Get and Set the command of select  all entries of unicast list. 
        /// </summary>
        public ICommand Uni_all
        {
            get
            {
                return new RelayCommand(new Action(uni_all), new Func<bool>(CanExecute));
            }
        }

        /// <summary>
        ///  Get and Set the command of select  all entries of net list. 
        /// </summary>
        public ICommand Net_all
        {
            get
            {
                return new RelayCommand(new Action(net_all), new Func<bool>(CanExecute));
            }
        }


        /// <summary>
        ///  Get and Set Variable of the interface id enable. 
        /// </summary>
        public bool InterfaceIDEnable
        {
            get
            {
                return globalRouting.InterfaceIDEnable;
            }

            set
            {
                globalRouting.InterfaceIDEnable = value;
                RaisePropertyChanged("InterfaceIDEnable");
            }
        }

       
        /// <summary>
        ///  Get and Set Variable of the network routing entry's dest address. 
        /// </summary>
        public string InputNetworkDestAddress
        {
            get
            {
                return globalRouting.InputNetworkDestAddress;
            }

            set
            {
                globalRouting.InputNetworkDestAddress = value;
                RaisePropertyChanged("InputNetworkDestAddress");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the host  routing entry's dest address. 
        /// </summary>
        public string InputHostDestAddress
        {
            get
            {
                return globalRouting.InputHostDestAddress;
            }

            set
            {
                globalRouting.InputHostDestAddress = value;
                RaisePropertyChanged("InputHostDestAddress");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the network routing entry's gateway. 
        /// </summary>
        public string InputNetworkGateway
        {
            get
            {
                return globalRouting.InputNetworkGateway;
            }

            set
            {
                globalRouting.InputNetworkGateway = value;
                RaisePropertyChanged("InputNetworkGateway");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the host routing entry's gateway. 
        /// </summary>
        public string InputHostGateway
        {
            get
            {
                return globalRouting.InputHostGateway;
            }

            set
            {
                globalRouting.InputHostGateway = value;
                RaisePropertyChanged("InputHostGateway");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the network routing  entry's  linked VLAN ID
        /// </summary>
        public UInt32 InputNetworkVId
        {
            get
            {
                return globalRouting.InputNetworkVId;
            }

            set
            {
                globalRouting.InputNetworkVId = value;
                RaisePropertyChanged("InputNetworkVId");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the host routing entry's  linked VLAN ID
        /// </summary>
        public UInt32 InputHostVId
        {
            get
            {
                return globalRouting.InputHostVId;
            }

            set
            {
                globalRouting.InputHostVId = value;
                RaisePropertyChanged("InputHostVId");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the routing network IPvX type. 
        /// </summary>
        public string SelectedNetworkIpVer
        {
            get
            {
                return globalRouting.SelectedNetworkIpVer;
            }
            set
            {
                globalRouting.SelectedNetworkIpVer = value;
                RaisePropertyChanged("SelectedNetworkIpVer");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the  Routing firewall enable. 
        /// </summary>
        public bool RoutingFirewall
        {
            get
            {
                return globalRouting.RoutingFirewall;
            }

            set
            {
                globalRouting.RoutingFirewall = value;
                // The value is also stored per switch unit 0–3 in ToolConfig. Any other unit
                // updates only the model.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    //case APP interface
                    case 0:
                        ToolConfig.RoutingFirewall = value;
                        break;
                    case 1:
                        ToolConfig.RoutingFirewall_S1 = value;
                        break;
                    case 2:
                        ToolConfig.RoutingFirewall_S2 = value;
                        break;
                    case 3:
                        ToolConfig.RoutingFirewall_S3 = value;
                        break;
                }
                RaisePropertyChanged("RoutingFirewall");
            }

        }

        /// <summary>
        ///  Get and Set Variable of the  Routing TTL enable. 
        /// </summary>
        public bool RoutingTTL
        {
            get
            {
                return globalRouting.RoutingTTL;
            }

            set
            {
                globalRouting.RoutingTTL = value;
                // The TTL switch is stored per switch unit in the same way as the firewall switch.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    //case APP interface
                    case 0:
                        ToolConfig.TTL = value;
                        break;
                    case 1:
                        ToolConfig.TTL_S1 = value;
                        break;
                    case 2:
                        ToolConfig.TTL_S2 = value;
                        break;
                    case 3:
                        ToolConfig.TTL_S3 = value;
                        break;

                }
                RaisePropertyChanged("RoutingTTL");
            }
        }


        /// <summary>
        ///  Get and Set Variable of the  Routing enable. 
        /// </summary>
        public bool RoutingEnable
        {
            get
            {
                return globalRouting.RoutingEnable;
            }

            set
            {
                globalRouting.RoutingEnable = value;
                // Routing enable is stored per switch unit in the same way as the firewall switch.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    //case APP interface
                    case 0:
                        ToolConfig.Routingenb = value;
                        break;
                    case 1:
                        ToolConfig.Routingenb_S1 = value;
                        break;
                    case 2:
                        ToolConfig.Routingenb_S2 = value;
                        break;
                    case 3:
                        ToolConfig.Routingenb_S3 = value;
                        break;

                }
                RaisePropertyChanged("RoutingEnable");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the vlan source. 
        /// </summary>
        public bool IsVlanSource
        {
            get
            {
                return globalRouting.IsVlanSource;
            }

            set
            {
                globalRouting.IsVlanSource = value;
                RaisePropertyChanged("IsVlanSource");
            }
        }

        /// <summary>
        ///  Get and Set Variable of the routing host IPvX type. 
        /// </summary>
        public string SelectedHostIpVer
        {
            get
            {
                return globalRouting.SelectedHostIpVer;
            }
            set
            {
                globalRouting.SelectedHostIpVer = value;
                RaisePropertyChanged("SelectedHostIpVer");
            }
        }


        public string[] GatewayMac
        {
            get
            {
                return globalRouting.GatewayMac;
            }

            set
            {
                globalRouting.GatewayMac = value;
            }
        }

        public String[] GatewayIp
        {
            get
            {
                return globalRouting.GatewayIp;
            }

            set
            {
                globalRouting.GatewayIp = value;
            }
        }
        #endregion

        #region Bind event command Method
        /// <summary>
        /// inputACLExtension.
        /// </summary>
        /// <param name="paramObject">Input object value</param>
        public void inputACLExtension(object paramObject)
        {
            // The command parameter's text becomes the ACL extension selection as is, so a null
            // parameter throws.
            SelectedACLExtension = paramObject.ToString();
        }

        /// <summary>
        /// Switch the ip version of gui of the test network
        /// </summary>
        /// <param name="paramObject">The object value 0:ipv4 1:ipv6</param>
        public void inputNetworkIpVer(object paramObject)
        {
            // The parameter must convert to a byte. 0 selects IPv4 and 1 selects IPv6, each with a
            // sample destination; any other value changes nothing.
            switch (Convert.ToByte(paramObject))
            {
                case 0:
                    SelectedNetworkIpVer = "IPv4";
                    InputNetworkDestAddress = "192.168.1.1/28";

                    break;
                case 1:
                    SelectedNetworkIpVer = "IPv6";
                    InputNetworkDestAddress = "2001:db8:0:160::2/64";


                    break;
            }

        }

        /// <summary>
        /// Switch the ip version of gui of the test host
        /// </summary>
        /// <param name="paramObject">The object value 0:ipv4 1:ipv6</param>
        public void inputHostIpVer(object paramObject)
        {
            // The same 0/1 convention applies as in inputNetworkIpVer. Any other value changes
            // nothing.
            switch (Convert.ToByte(paramObject))
            {
                case 0:
                    SelectedHostIpVer = "IPv4";
                    InputHostDestAddress = "192.168.1.1";

                    break;
                case 1:
                    SelectedHostIpVer = "IPv6";
                    InputHostDestAddress = "2001:db8:0:160::2/64";


                    break;
            }

        }

        public EntryRoutingHostVM SelectedHostEntry
        {
            get
            {
                return globalRouting.SelectedHostEntry;
            }

            set
            {
                globalRouting.SelectedHostEntry = value;
            }
        }

        public EntryRoutingNetVM SelectedNetEntry
        {
            get
            {
                return globalRouting.SelectedNetEntry;
            }

            set
            {
                globalRouting.SelectedNetEntry = value;
            }
        }

        public EntryRoutingStaticVM SelectedStaticEntry
        {
            get
            {
                return globalRouting.SelectedStaticEntry;
            }

            set
            {
                globalRouting.SelectedStaticEntry = value;
            }
        }

        public EntryRoutingMultiVM SelectedMultiEntry
        {
            get
            {
                return globalRouting.SelectedMultiEntry;
            }

            set
            {
                globalRouting.SelectedMultiEntry = value;
            }
        }

        public EntrySpecialUnicastVM SelectedUniEntry
        {
            get
            {
                return globalRouting.SelectedUniEntry;
            }

            set
            {
                globalRouting.SelectedUniEntry = value;
            }
        }

        public EntryRoutingInterfaceVM SelectedInterfaceEntry
        {
            get
            {
                return globalRouting.SelectedInterfaceEntry;
            }

            set
            {
                globalRouting.SelectedInterfaceEntry = value;
            }
        }

        /// <summary>
        ///  Add new interface entry in table
        /// </summary>

        public void addInterfaceEntry()
        {
            // Adding an interface entry is refused while any network route entry exists in the
            // host table, matching the check in selectInterfaceEntry.
            foreach (var e in RoutingHostList)
            {
                if (e.Type == "NetRoute")
                {
                    System.Windows.MessageBox.Show("Can't add  Routing Interface Entry if Network Routing Entry exists!");
                    return;
                }
            }
            // The table is capped at 63 entries. The new entry's Index is the current Count, which
            // keeps indices contiguous from 0 as long as deletions renumber.
            if (RoutingInterfaceList.Count < 63)
            {
                RoutingInterfaceList.Add(new EntryRoutingInterfaceVM(false, (uint)RoutingInterfaceList.Count, IpTypeEnum.IPv4,
                    "0.0.0.0", "32", "00:00:00:00:00:00", 0, 0));
            }
            else
            {
                ExecLogsWriter("Exceed Maximum Entries: ");
                ExecutingResult = BinaryExecLogs.ToString();
                MessageBox.Show("Exceed Maximum Entries");
            }
        }

        /// <summary>
        ///  Delete interface entry in table
        /// </summary>
        public void deleteInterfaceEntry()
        {
            // Host entries that reference the deleted interface are removed first. The survivors
            // are then remapped so their InterfaceIdx matches the renumbering done below.
            if (SelectedInterfaceEntry != null)
            {
                for (int c = 0; c < RoutingHostList.Count; c++)
                {
                    if (RoutingHostList[c].Type == "Interface")
                    {
                        // InterfaceIdx must hold an integer string here, or int.Parse throws.
                        if (int.Parse(RoutingHostList[c].InterfaceIdx) == SelectedInterfaceEntry.Index)
                        {
                            System.Windows.MessageBox.Show("Warning: This will Delete Index " + SelectedInterfaceEntry.Index + " in Routing Table");
                            // A warning is shown for each host entry removed for the deleted
                            // interface.
                            RoutingHostList.Remove(RoutingHostList[c]);
                        }
                    }

                }
                // Each interface host entry that points past the deleted index is shifted down by
                // one. For example, with interfaces 0–3 and index 1 deleted, references to 2 and 3
                // become 1 and 2.
                for (int c = 0; c < RoutingHostList.Count; c++)
                {
                    if (RoutingHostList[c].Type == "Interface")
                    {
                        for (int cy = (int)SelectedInterfaceEntry.Index + 1; cy < RoutingInterfaceList.Count; cy++)
                        {
                            if (int.Parse(RoutingHostList[c].InterfaceIdx) == RoutingInterfaceList[cy].Index)
                            {
                                RoutingHostList[c].InterfaceIdx = Convert.ToString(cy - 1);
                            }
                        }
                    }
                }


                // Removal happens only after the host entries are remapped, because the loop above
                // reads the old positions in RoutingInterfaceList.
                RoutingInterfaceList.Remove(SelectedInterfaceEntry);



            }
            #region Renumber the interface entries
            // Renumbering also runs when nothing is selected. It keeps Index equal to list
            // position, which addInterfaceEntry and the remapping above rely on.
            for (int cz = 0; cz < RoutingInterfaceList.Count; cz++)
            {
                RoutingInterfaceList[cz].Index = (uint)cz;
            }
            #endregion
        }

        /// <summary>
        ///  Select interface entry in table.
        /// </summary>
        public void selectInterfaceEntry()
        {
            // Interface host entries may not be built while any network route entry exists in the
            // host table.
            foreach (var e in RoutingHostList)
            {
                if (e.Type == "NetRoute")
                {
                    System.Windows.MessageBox.Show("Can't add  Routing Interface Entry if Network Routing Entry exists!");
                    return;
                }
            }

            // When the host table already holds more than 2000 entries nothing is rebuilt, and
            // existing interface host entries stay as they are.
            if (RoutingHostList.Count > 2000)
            {
                System.Windows.MessageBox.Show("Exceed Maximum  Entries of Routing Table ");
                ExecutingResult = RuntimeExecLogs.ToString();
            }
            else
            {



                // Delete all interface entry in Routing list
                foreach (EntryRoutingHostVM cw in RoutingHostList.ToArray())
                {
                    if (cw.Type == "Interface")
                    {

                        RoutingHostList.Remove(cw);
                    }
                }

                // Only checked interface entries are rebuilt into the routing host table.
                // Unchecked ones simply drop out, because every interface host entry was removed
                // above.
                foreach (EntryRoutingInterfaceVM cx in RoutingInterfaceList.ToArray())
                {
                 
                    string ipv6Tmp = "";
                    if (cx.IsCheck)
                    {
                        // The format check runs before the IPv6 expansion, but only its result
                        // decides at 1267 whether a host entry is written. The expansion runs
                        // either way.
                        bool intfEntry =isIntfEntryFormatCorrect(cx);
                        if (cx.IpType == IpTypeEnum.IPv6)
                        {

                            string[] separatingStringsA = { "::" };
                            string[] separatingStringsB = { ":" };
                            // Compressed IPv6 text is expanded to eight groups by splitting once
                            // on "::". A split of length 2 means exactly one "::" was present. The
                            // head and tail groups are copied as written, not padded to four
                            // digits; only the omitted groups become "0000".
                            string[] temp = cx.Ip.Split(separatingStringsA, System.StringSplitOptions.None);
                            if (temp.Length == 2)
                            {
                                // "::" on its own is the all-zero address.
                                if (temp[0] == "" && temp[1] == "")
                                    ipv6Tmp = "0000:0000:0000:0000:0000:0000:0000:0000";
                                else if (temp[0] == "" && temp[1] != "")
                                {
                                    string[] tempTail = temp[1].Split(separatingStringsB, System.StringSplitOptions.None);
                                    // The tail group count decides how many leading zero groups
                                    // are needed. For example, "::1" has one tail group and
                                    // becomes seven "0000" groups followed by "1". A count outside
                                    // 1–7 leaves ipv6Tmp empty.
                                    switch (tempTail.Length)
                                    {
                                        case 1:
                                            ipv6Tmp = "0000:0000:0000:0000:0000:0000:0000:" + tempTail[0];
                                            break;
                                        case 2:
                                            ipv6Tmp = "0000:0000:0000:0000:0000:0000:" + tempTail[0] + ":" + tempTail[1];
                                            break;
                                        case 3:
                                            ipv6Tmp = "0000:0000:0000:0000:0000:" + tempTail[0] + ":" + tempTail[1] + ":" + tempTail[2];
                                            break;
                                        case 4:
                                            ipv6Tmp = "0000:0000:0000:0000:" + tempTail[0] + ":" + tempTail[1] + ":" + tempTail[2] + ":" + tempTail[3];
                                            break;
                                        case 5:
                                            ipv6Tmp = "0000:0000:0000:" + tempTail[0] + ":" + tempTail[1] + ":" + tempTail[2] + ":" + tempTail[3] + ":" + tempTail[4];
                                            break;
                                        case 6:
                                            ipv6Tmp = "0000:0000:" + tempTail[0] + ":" + tempTail[1] + ":" + tempTail[2] + ":" + tempTail[3] + ":" + tempTail[4] + ":" + tempTail[5];
                                            break;
                                        case 7:
                                            ipv6Tmp = "0000:" + tempTail[0] + ":" + tempTail[1] + ":" + tempTail[2] + ":" + tempTail[3] + ":" + tempTail[4] + ":" + tempTail[5] + ":" + tempTail[6];
                                            break;
                                    }


                                }
                                else if (temp[0] != "" && temp[1] == "")
                                {
                                    string[] tempHead = temp[0].Split(separatingStringsB, System.StringSplitOptions.None);
                                    // The head group count decides how many trailing zero groups
                                    // are needed. For example, "fe80::" has one head group and
                                    // becomes "fe80" followed by seven "0000" groups. A count
                                    // outside 1–7 leaves ipv6Tmp empty.
                                    switch (tempHead.Length)
                                    {
                                        case 1:
                                            ipv6Tmp = tempHead[0] + ":0000:0000:0000:0000:0000:0000:0000";
                                            break;
                                        case 2:
                                            ipv6Tmp = tempHead[0] + ":" + tempHead[1] + ":0000:0000:0000:0000:0000:0000";
                                            break;
                                        case 3:
                                            ipv6Tmp = tempHead[0] + ":" + tempHead[1] + ":" + tempHead[2] + ":0000:0000:0000:0000:0000";
                                            break;
                                        case 4:
                                            ipv6Tmp = tempHead[0] + ":" + tempHead[1] + ":" + tempHead[2] + ":" + tempHead[3] + ":0000:0000:0000:0000";
                                            break;
                                        case 5:
                                            ipv6Tmp = tempHead[0] + ":" + tempHead[1] + ":" + tempHead[2] + ":" + tempHead[3] + ":" + tempHead[4] + ":0000:0000:0000";
                                            break;
                                        case 6:
                                            ipv6Tmp = tempHead[0] + ":" + tempHead[1] + ":" + tempHead[2] + ":" + tempHead[3] + ":" + tempHead[4] + ":" + tempHead[5] + ":0000:0000";
                                            break;
                                        case 7:
                                            ipv6Tmp = tempHead[0] + ":" + tempHead[1] + ":" + tempHead[2] + ":" + tempHead[3] + ":" + tempHead[4] + ":" + tempHead[5] + ":" + tempHead[6] + ":0000";
                                            break;
                                    }
                                }

                                // Both sides are non-empty here, so the number of zero groups is 8
                                // minus the head and tail group counts. For example, "2001:db8::1"
                                // has 2 head groups and 1 tail group, so 5 zero groups give
                                // "2001:db8:0000:0000:0000:0000:0000:1".
                                if ((temp[0] != "") && (temp[1] != ""))
                                {
                                    string[] tempHead = temp[0].Split(separatingStringsB, System.StringSplitOptions.None);
                                    string[] tempTail = temp[1].Split(separatingStringsB, System.StringSplitOptions.None);
                                    string ipv6Tmp_final = "";
                                    for (int cr = 0; cr < tempHead.Length; cr++)
                                    {
                                        ipv6Tmp_final += tempHead[cr];
                                        ipv6Tmp_final += ":";
                                    }
                                    // If the head and tail together already hold 8 or more groups,
                                    // this loop adds no zero groups.
                                    for (int cp = 0; cp < (8 - tempHead.Length - tempTail.Length); cp++)
                                    {
                                        ipv6Tmp_final += "0000";
                                        ipv6Tmp_final += ":";
                                    }
                                    for (int cn = 0; cn < tempTail.Length; cn++)
                                    {

                                        ipv6Tmp_final += tempTail[cn];
                                        if (cn < tempTail.Length - 1)
                                            ipv6Tmp_final += ":";
                                    }
                                    ipv6Tmp = ipv6Tmp_final;
                                }
                            }
                            // With no "::" the address is taken verbatim as the expanded form.
                            if (temp.Length == 1)
                            {
                                ipv6Tmp = cx.Ip;
                            }
                        }

                        if (intfEntry == true)
                        {
                            //Delete  entry if entry exists

                            for (int cm = 0; cm < RoutingHostList.Count; cm++)
                            {
                                if (RoutingHostList[cm].Type == "Interface" && cx.Index == int.Parse(RoutingHostList[cm].InterfaceIdx))
                                {
                                    RoutingHostList.Remove(RoutingHostList[cm]);
                                }
                            }

                            //Find the first entry in the table and  need to inset  entry before the point 
                            int endAdd = -1;
                            // Interface host entries are kept ordered by prefix length, longest
                            // first. The new entry goes before the first interface entry whose
                            // prefix is shorter than its own. For example, with /24 and /16
                            // present, a new /20 is inserted between them. An entry with an equal
                            // prefix goes after the existing ones.
                            for (int l = 0; l < RoutingHostList.Count; l++)
                            {
                                if (RoutingHostList[l].Type == "Interface")
                                {
                                    // The Destination of every interface host entry must be in
                                    // "address/length" form; int.Parse throws otherwise.
                                    int rMask = int.Parse(RoutingHostList[l].Destination.Substring(RoutingHostList[l].Destination.IndexOf("/") + 1));
                                    int lMask = int.Parse(cx.Mask);
                                    if (rMask < lMask)
                                    {
                                        endAdd = l;
                                        break;
                                    }
                                }
                            }
                            bool hostFwEnb = false;
                            bool hostTTLEnb = false;
                            // The firewall and TTL flags of the new host entry come from the
                            // currently selected switch unit. A unit outside 0–3 leaves both
                            // false.
                            switch (ToolConfig.SelectedSwitchUnit)
                            {
                                //case APP interface
                                case 0:
                                    hostFwEnb = ToolConfig.RoutingFirewall;
                                    hostTTLEnb = ToolConfig.TTL;
                                    break;
                                case 1:
                                    hostFwEnb = ToolConfig.RoutingFirewall_S1;
                                    hostTTLEnb = ToolConfig.TTL_S1;
                                    break;
                                case 2:
                                    hostFwEnb = ToolConfig.RoutingFirewall_S2;
                                    hostTTLEnb = ToolConfig.TTL_S2;
                                    break;
                                case 3:
                                    hostFwEnb = ToolConfig.RoutingFirewall_S3;
                                    hostTTLEnb = ToolConfig.TTL_S3;
                                    break;

                            }
                            // No interface entry with a shorter prefix was found, so the new entry
                            // is appended at the end.
                            if (endAdd == -1)
                            {

                                if (cx.IpType == IpTypeEnum.IPv6)
                                {
                                    // For IPv6 the expanded address is stored. InterfaceIdx holds
                                    // the interface's Index as text, which deleteInterfaceEntry
                                    // later parses and renumbers.
                                    RoutingHostList.Add(new EntryRoutingHostVM("", "Interface", cx.IpType, "", ipv6Tmp + "/" + cx.Mask, 0, 0, 0, 0, 0, cx.Index.ToString(), hostFwEnb, 0, hostTTLEnb, ""));
                                }
                                else
                                {
                                    RoutingHostList.Add(new EntryRoutingHostVM("", "Interface", cx.IpType, "", cx.Ip + "/" + cx.Mask, 0, 0, 0, 0, 0, cx.Index.ToString(), hostFwEnb, 0, hostTTLEnb, ""));
                                }

                            }
                            else
                            {
                                if (cx.IpType == IpTypeEnum.IPv6)
                                {
                                    RoutingHostList.Insert(endAdd, new EntryRoutingHostVM("", "Interface", cx.IpType, "", ipv6Tmp + "/" + cx.Mask, 0, 0, 0, 0, 0, cx.Index.ToString(), hostFwEnb, 0, hostTTLEnb, ""));
                                }
                                else
                                {
                                    RoutingHostList.Insert(endAdd, new EntryRoutingHostVM("", "Interface", cx.IpType, "", cx.Ip + "/" + cx.Mask, 0, 0, 0, 0, 0, cx.Index.ToString(), hostFwEnb, 0, hostTTLEnb, ""));

                                }

                            }
                        }
                    }
                }

            }
        }
       
        #endregion
    }
}
