/*
 * Drives a sleep and wake control screen by binding view properties to a GlobalSleep model and to
 * functions imported from a native SDK library. Every public property reads and writes through the
 * single globalSleep instance and raises a change notification under its own name. The constructor
 * builds eleven-entry per-port collections for ports 0 to 10, subscribes EntryListChanged to each,
 * and then calls loadJsonConfig; a nonzero result replaces the whole model with freshly built
 * collections and default selections. Button commands pair a handler with the shared CanExecute
 * predicate, while the Input* debug commands take a parameter and are cached in fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    public partial class GlobalSleepVM : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the Input* commands below; each stays null until its property is
        /// first read, then keeps the same RelayCommandParam instance for the life of the view
        /// model.
        /// </summary>
        private RelayCommandParam _inputSleepWakeConfig;
        private RelayCommandParam _inputOPGlobalState;
        private RelayCommandParam _inputOPLocalState;
        private RelayCommandParam _inputRemoteWake;
        private RelayCommandParam _inputRemoteWakePorts;
        #region NORVOLIO906X DLL function connection

        /// <summary>
        /// Every import uses the Cdecl calling convention and returns an int from the native call;
        /// raw register access takes a 32-bit address and a 32-bit value, and GET writes its result
        /// through the out parameter.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "NORVOLIO906X_REGISTER_SET", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_SET(uint regAddr, uint regVal);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "NORVOLIO906X_REGISTER_GET", CallingConvention = CallingConvention.Cdecl)]
        public static extern int NORVOLIO906X_REGISTER_GET(uint regAddr, out uint regVal);
        /// <summary>
        /// Reading the sleep capability takes a single port id, while setting it takes a 16-bit
        /// port mask, so one set call can cover several ports but each read covers one.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_phy_sleep_cap_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_phy_sleep_cap_get(byte portid, out byte sleepcap_is_on);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_phy_sleep_cap_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_phy_sleep_cap_set(ushort portmask, byte sleepcap_on);

        /// <summary>
        /// Each set/get pair here writes with a 16-bit port mask plus a byte value, and the
        /// matching get returns a whole 16-bit mask through its out parameter instead of one port's
        /// value.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_AccpetSleepRequest_cap_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_AccpetSleepRequest_cap_set(ushort portmask, byte set_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_AccpetSleepRequest_cap_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_AccpetSleepRequest_cap_get(out ushort get_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_Txsleepportmsk_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_Txsleepportmsk_set(ushort portmask, byte set_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_Txsleepportmsk_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_Txsleepportmsk_get(out ushort get_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_WholechipSleepmsk_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_WholechipSleepmsk_set(ushort portmask, byte wholechipmsk_on);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_WholechipSleepmsk_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_WholechipSleepmsk_get(out ushort get_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_lwake_to_rwake_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_lwake_to_rwake_set(ushort portmask, byte set_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_lwake_to_rwake_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_lwake_to_rwake_get(out ushort get_value);
        /// <summary>
        /// Unlike the other setters, the whole-chip enable takes only a byte and no port mask, yet
        /// its getter still returns a 16-bit value.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_WholechipSleepEnable_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_WholechipSleepEnable_set(byte wholechip_on);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_WholechipSleepEnable_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_WholechipSleepEnable_get(out ushort get_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_disable_rwake_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_disable_rwake_set(ushort portmask, byte set_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_disable_rwake_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_disable_rwake_get(out ushort get_value);

        /// <summary>
        /// These two calls take only a port mask and no value byte.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_port_send_SleepRequest", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_port_send_SleepRequest(ushort portmask);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_port_send_rwake", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_port_send_rwake(ushort portmask);
        /// <summary>
        /// The local command takes an opstatelocal_e and the global command an opstate_e; both enum
        /// types come in through the using static of DataType and are passed to the native code as
        /// their underlying integer values.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_port_loc_cmd", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_port_loc_cmd(ushort portmask, opstatelocal_e state);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_glob_cmd", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_glob_cmd(opstate_e state);
        /// <summary>
        /// Local state is read one port id at a time, while the global state is a single value for
        /// the chip.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_local_status_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_local_status_get(byte portid, out opstatelocal_e state);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_global_state_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_global_state_get(out opstate_e state);

        /// <summary>
        /// The forward configuration takes a port selector in addition to the mask, so each
        /// selected port has its own 16-bit forward mask to set or read.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_rwake_forward_pxcfg_set", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_rwake_forward_pxcfg_set(ushort portsel, ushort portmask, byte set_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_rwake_forward_pxcfg_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_rwake_forward_pxcfg_get(ushort portsel, out ushort get_value);
        /// <summary>
        /// The WUP and WUR flags each come back as one 16-bit value through the out parameter.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_WUP_flag_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_WUP_flag_get(out ushort get_value);
        [DllImport("PeldaLor_SDK6620.dll", EntryPoint = "privevio_op_WUR_flag_get", CallingConvention = CallingConvention.Cdecl)]
        public static extern int privevio_op_WUR_flag_get(out ushort get_value);


        #endregion

        /// <summary>
        /// Holds all screen state behind the forwarding properties; assigning a new instance here
        /// raises no change notification, so bindings only see it when they next read a forwarding
        /// property.
        /// </summary>
        public GlobalSleep globalSleep { get; set; }

        /// <summary>
        /// The model must exist before any forwarding property is touched, since every getter and
        /// setter dereferences globalSleep.
        /// </summary>
        public GlobalSleepVM()
        {
            System.IO.StringWriter _stringWrite = new System.IO.StringWriter();
            // Created first because the select-all setters and the collection subscriptions below
            // all go through this instance; without it they would throw a NullReferenceException.
            globalSleep = new GlobalSleep();

            #region adding collection ports initial number of ports       
            //From 0~10 Port
            globalSleep.SleepWakePorts = new ObservableCollection<bool>(new bool[11]);
            // new bool[11] gives eleven false entries, one per port index 0 to 10, so code that
            // writes by index, for example RemoteWakePorts[10] = true, stays in range.
            globalSleep.RemoteWakePorts = new ObservableCollection<bool>(new bool[11]);
            globalSleep.OPLocalStatePorts = new ObservableCollection<bool>(new bool[11]);
            // Per-port state text starts as eleven empty strings rather than null entries.
            globalSleep.OPLocal_State = new ObservableCollection<string>(Enumerable.Repeat("", 11));
            globalSleep.WUPports = new ObservableCollection<bool>(new bool[11]);
            globalSleep.WURports = new ObservableCollection<bool>(new bool[11]);
            #endregion
            // EntryListChanged runs whenever an entry is replaced, added or removed, for example
            // when a checkbox binding sets SleepWakePorts[3] = true.
            globalSleep.SleepWakePorts.CollectionChanged += EntryListChanged;
            globalSleep.RemoteWakePorts.CollectionChanged += EntryListChanged;
            globalSleep.OPLocalStatePorts.CollectionChanged += EntryListChanged;
            globalSleep.OPLocal_State.CollectionChanged += EntryListChanged;
            globalSleep.WUPports.CollectionChanged += EntryListChanged;
            globalSleep.WURports.CollectionChanged += EntryListChanged;
            
            // Set through the properties so bound views are notified; these values live on the
            // current model and are dropped if the load below fails.
            SleepWakeSelectAll = false;
            OPLocalSelectAll = false;
            RemoteWakeSelectAll = false;

            // The load receives the already-built model; a return of zero is taken as success, and
            // then nothing further in the constructor changes the model.
            if (loadJsonConfig(globalSleep) != 0)
            {
                // The replacement discards whatever the failed load may have written, and with it
                // the select-all flags set above, so the new instance keeps its own initial values
                // for those and for fields such as ExecutingResult, WUPFlag and WURFlag.
                globalSleep = new GlobalSleep();
                // Every per-port list is rebuilt with 11 entries, as on the normal path, WUPports
                // and WURports included: GetWUP and GetWUR fill them by port index.
                globalSleep.SleepWakePorts = new ObservableCollection<bool>(new bool[11]);
                globalSleep.RemoteWakePorts = new ObservableCollection<bool>(new bool[11]);
                globalSleep.OPLocalStatePorts = new ObservableCollection<bool>(new bool[11]);
                globalSleep.OPLocal_State = new ObservableCollection<string>(Enumerable.Repeat("", 11));
                globalSleep.WUPports = new ObservableCollection<bool>(new bool[11]);
                globalSleep.WURports = new ObservableCollection<bool>(new bool[11]);

                // The subscriptions must be repeated because these are new collection objects; the
                // handlers attached earlier belong to the discarded model's collections.
                globalSleep.SleepWakePorts.CollectionChanged += EntryListChanged;
                globalSleep.RemoteWakePorts.CollectionChanged += EntryListChanged;
                globalSleep.OPLocalStatePorts.CollectionChanged += EntryListChanged;
                globalSleep.OPLocal_State.CollectionChanged += EntryListChanged;
                globalSleep.WUPports.CollectionChanged += EntryListChanged;
                globalSleep.WURports.CollectionChanged += EntryListChanged;
                
                //default value set
                SelectedSleepWakeConfig = "TC10 Sleep Capability";
                // Like the selections around it, this default is set through the property so any
                // existing binding is notified.
                WholeChipSleep = false;
                SelectedOPLocalState = "Sleep";
                SelectedOPGlobalState = "Sleep";
                SelectedRemoteWake = "Disable";
                // The port selection is kept as text, here the string "0", not as a number.
                SelectedRemotWakePorts = "0";
                
            }
        }    

        //#############################################################################
        // communication with global sleep view data model
        public string SelectedSleepWakeConfig { get { return globalSleep.SelectedSleepWakeConfig; } set { globalSleep.SelectedSleepWakeConfig = value; RaisePropertyChanged("SelectedSleepWakeConfig"); } }

        /// <summary>
        /// Each forwarding property stores into the model and raises with a literal name that must
        /// stay identical to the property name, or bindings to it stop updating.
        /// </summary>
        public string SelectedOPGlobalState { get { return globalSleep.SelectedOPGlobalState; } set { globalSleep.SelectedOPGlobalState = value; RaisePropertyChanged("SelectedOPGlobalState"); } }

        public string SelectedOPLocalState { get { return globalSleep.SelectedOPLocalState; } set { globalSleep.SelectedOPLocalState = value; RaisePropertyChanged("SelectedOPLocalState"); } }

        public string SelectedRemoteWake { get { return globalSleep.SelectedRemoteWake; } set { globalSleep.SelectedRemoteWake = value; RaisePropertyChanged("SelectedRemoteWake"); } }

        /// <summary>
        /// The property name and its notification string share the spelling SelectedRemotWakePorts,
        /// so a rename has to change both together along with any binding paths.
        /// </summary>
        public string SelectedRemotWakePorts { get { return globalSleep.SelectedRemotWakePorts; } set { globalSleep.SelectedRemotWakePorts = value; RaisePropertyChanged("SelectedRemotWakePorts"); } }

        /// <summary>
        /// The WUP and WUR flags are exposed as strings, separate from the per-port WUPports and
        /// WURports lists.
        /// </summary>
        public string WUPFlag { get { return globalSleep.WUPFlag; } set { globalSleep.WUPFlag = value; RaisePropertyChanged("WUPFlag"); } }
        public string WURFlag { get { return globalSleep.WURFlag; } set { globalSleep.WURFlag = value; RaisePropertyChanged("WURFlag"); } }

        /// <summary>
        /// The global state is held as text, while the per-port states sit in the OPLocal_State
        /// string collection.
        /// </summary>
        public string OPGlobal_State { get { return globalSleep.OPGlobal_State; } set { globalSleep.OPGlobal_State = value; RaisePropertyChanged("OPGlobal_State"); } }

        /// <summary>
        /// Only the flag is stored here; talking to the chip happens when SetWholeChipSleep runs.
        /// </summary>
        public Boolean WholeChipSleep { get { return globalSleep.WholeChipSleep; } set { globalSleep.WholeChipSleep = value; RaisePropertyChanged("WholeChipSleep"); } }

        /// <summary>
        /// A collection assigned through this setter gets no EntryListChanged subscription; only
        /// the constructor attaches that handler.
        /// </summary>
        public ObservableCollection<bool> SleepWakePorts { get { return globalSleep.SleepWakePorts; } set { globalSleep.SleepWakePorts = value; RaisePropertyChanged("SleepWakePorts"); } }

        /// <summary>
        /// Holds the per-port selection for local state commands, separate from the state text kept
        /// in OPLocal_State.
        /// </summary>
        public ObservableCollection<bool> OPLocalStatePorts { get {return globalSleep.OPLocalStatePorts;} set {globalSleep.OPLocalStatePorts = value; RaisePropertyChanged("OPLocalStatePorts");} }

        /// <summary>
        /// Holds the per-port state text, eleven entries long after construction.
        /// </summary>
        public ObservableCollection<string> OPLocal_State { get { return globalSleep.OPLocal_State; } set { globalSleep.OPLocal_State = value; RaisePropertyChanged("OPLocal_State"); } }

        /// <summary>
        /// Same per-port shape as SleepWakePorts; replacing it here also leaves EntryListChanged
        /// unsubscribed.
        /// </summary>
        public ObservableCollection<bool> RemoteWakePorts { get { return globalSleep.RemoteWakePorts; } set { globalSleep.RemoteWakePorts = value; RaisePropertyChanged("RemoteWakePorts"); } }

        /// <summary>
        /// Holds the text of the last command's outcome; the constructor never sets it.
        /// </summary>
        public string ExecutingResult { get { return globalSleep.ExecutingResult; } set { globalSleep.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); } }

        /// <summary>
        /// The two flag lists each start with eleven false entries indexed by port.
        /// </summary>
        public ObservableCollection<bool> WUPports { get { return globalSleep.WUPports; } set { globalSleep.WUPports = value; RaisePropertyChanged("WUPports"); } }
        public ObservableCollection<bool> WURports { get { return globalSleep.WURports; } set { globalSleep.WURports = value; RaisePropertyChanged("WURports"); } }

        /// <summary>
        /// The three select-all flags start false in the constructor and are stored on the model
        /// like the other fields.
        /// </summary>
        public bool SleepWakeSelectAll { get { return globalSleep.SleepWakeSelectAll; } set { globalSleep.SleepWakeSelectAll = value; RaisePropertyChanged("SleepWakeSelectAll"); } }
        public bool OPLocalSelectAll { get { return globalSleep.OPLocalSelectAll; } set { globalSleep.OPLocalSelectAll = value; RaisePropertyChanged("OPLocalSelectAll"); } }
        public bool RemoteWakeSelectAll { get { return globalSleep.RemoteWakeSelectAll; } set { globalSleep.RemoteWakeSelectAll = value; RaisePropertyChanged("RemoteWakeSelectAll"); } }
        //#############################################################################

        //#############################################################################
        //declare all function for GUI control, e.g. RelayCommand, RelayCommand(CanExecute)
        //#############################################################################
        //All Select Reset button define
        public ICommand SleepWakePortsSelectOrClearAll => new RelayCommand(sleepWakePortsSelectOrClearAll, CanExecute);
        /// <summary>
        /// Each of the three port groups has a select-or-clear command and a reset command; these
        /// expression-bodied properties build a new RelayCommand on every read, all sharing the one
        /// CanExecute predicate.
        /// </summary>
        public ICommand SleepWakeSelectAll_Reset => new RelayCommand(sleepWakeSelectAll_Reset, CanExecute);
        public ICommand OPLocalSelectOrClearAll => new RelayCommand(opLocalSelectOrClearAll, CanExecute);
        public ICommand OPLocalSelectAll_Reset => new RelayCommand(opLocalSelectAll_Reset, CanExecute);
        public ICommand RemoteWakeSelectOrClearAll => new RelayCommand(remoteWakeSelectOrClearAll, CanExecute);
        public ICommand RemoteWakeSelectAll_Reset => new RelayCommand(remoteWakeSelectAll_Reset, CanExecute);

        //Set/Get button define

        //1. Set Sleep Wake
        public ICommand SubmitSleepMask => new RelayCommand(submitSleepMask, CanExecute);

        //2. Set Change Operation Local and Global state
        public ICommand SetOPLocal => new RelayCommand(setOPLocal, CanExecute);
        /// <summary>
        /// Global state is set and read as one value, while the local commands act on the ports
        /// chosen in OPLocalStatePorts.
        /// </summary>
        public ICommand SetOPGlobal => new RelayCommand(setOPGlobal, CanExecute);
        public ICommand GetOPLocal => new RelayCommand(getOPLocal, CanExecute);
        public ICommand GetOPGlobal => new RelayCommand(getOPGlobal, CanExecute);

        //3. Remote wake debug
        public ICommand SetSleepWake => new RelayCommand(setSleepWake, CanExecute);
        /// <summary>
        /// Set and get are separate commands, so reading back a value needs its own action after a
        /// set.
        /// </summary>
        public ICommand GetSleepWake => new RelayCommand(getSleepWake, CanExecute);

        /// <summary>
        /// Remote wake configuration has its own set and get pair, apart from the sleep wake pair
        /// above.
        /// </summary>
        public ICommand SetRemoteWake => new RelayCommand(setRemoteWake, CanExecute);
        public ICommand GetRemoteWake => new RelayCommand(getRemoteWake, CanExecute);

        /// <summary>
        /// Whole-chip sleep has only a set command here; there is no matching get command.
        /// </summary>
        public ICommand SetWholeChipSleep => new RelayCommand(setWholeChipSleep, CanExecute);

        /// <summary>
        /// The WUP and WUR reads each get a command of their own and no set.
        /// </summary>
        public ICommand GetWUP => new RelayCommand(getWUP, CanExecute);
        public ICommand GetWUR => new RelayCommand(getWUR, CanExecute);

        /// <summary>
        /// The save commands follow the same pattern, a fresh RelayCommand bound to CanExecute on
        /// each read.
        /// </summary>
        public ICommand SaveTC10Config => new RelayCommand(saveTC10Config, CanExecute);
        public ICommand SaveForward => new RelayCommand(saveForward, CanExecute);





        #region Debug input clicking

        /// <summary>
        /// The ?? assignment creates the command once and keeps it in the backing field; the lambda
        /// passes the command parameter from the view on to the handler.
        /// </summary>
        public ICommand InputSleepWakeConfig => _inputSleepWakeConfig ?? (_inputSleepWakeConfig = new RelayCommandParam(param => this.inputSleepWakeConfig(param)));

        /// <summary>
        /// Global state input follows the same cached pattern with its own field.
        /// </summary>
        public ICommand InputOPGlobalState => _inputOPGlobalState ?? (_inputOPGlobalState = new RelayCommandParam(param => this.inputOPGlobalState(param)));

        /// <summary>
        /// Local state input is cached in its own field the same way.
        /// </summary>
        public ICommand InputOPLocalState => _inputOPLocalState ?? (_inputOPLocalState = new RelayCommandParam(param => this.inputOPLocalState(param)));

        /// <summary>
        /// Remote wake input follows the same cache-on-first-read pattern.
        /// </summary>
        public ICommand InputRemoteWake => _inputRemoteWake ?? (_inputRemoteWake = new RelayCommandParam(param => this.inputRemoteWake(param)));

        /// <summary>
        /// Port selection input for remote wake is cached in the last of the five backing fields.
        /// </summary>
        public ICommand InputRemoteWakePorts => _inputRemoteWakePorts ?? (_inputRemoteWakePorts = new RelayCommandParam(param => this.inputRemoteWakePorts(param)));

        #endregion
    }
}
