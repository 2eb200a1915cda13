/*
 * Drives a native SDK library through P/Invoke for a WPF debug tab. It enables, dumps and clears
 * per-port packet counters, and it starts and stops packet sending by writing registers. Every
 * command first checks NotBinaryMode and ToolConfig.CheckConn, then calls the SDK. Counter dumps
 * and clears run on a Task that posts results back through the application dispatcher. Register
 * writes go through whichever of the I2C, Ethernet, SPI or MDC/MDIO imports matches SavedIF, and
 * each branch writes the same values. Bound state lives in the TabDebug model; counter commands
 * report into CounterResult and sending commands into GeneratorResult.
 */
using PeldaLor.Models;
using static PeldaLor.Utilities.DataType;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static PeldaLor.Utilities.ToolConfig;
using System.Globalization;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Holds no native handle of its own: every hardware access goes through the static imports
    /// below, and the shared TabDebug model carries all bound state.
    /// </summary>
    public class TabDebugVM : ViewModelBase
    {
        /// <summary>
        /// All imports bind to the same native library with the Cdecl convention; out and ref
        /// parameters are filled by the native side, and the per-port counter calls each fill one
        /// 64-bit slot.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "norvolio9040_mib_counter_get")]
        public static extern int norvolio9040_mib_counter_get(ushort mibAddr, out UInt32 counterH, out UInt32 counterL);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "privevio_port_packet_received_get")]
        public static extern int privevio_port_packet_received_get(int port_id, ref UInt64 pCntr);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "privevio_port_packet_transmitted_get")]
        public static extern int privevio_port_packet_transmitted_get(int port_id, ref UInt64 pCntr);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "privevio_port_packet_error_get")]
        public static extern int privevio_port_packet_error_get(int port_id, ref UInt64 pCntr);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "privevio_stat_start_all")]
        public static extern void privevio_stat_start_all();

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "privevio_stat_port_reset")]
        public static extern int privevio_stat_port_reset(uint port);

        /// <summary>
        /// The enum argument is marshalled as its underlying integer, so its member values must
        /// line up with the counter indices the native function expects.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "privevio_stat_port_get")]
        public static extern int privevio_stat_port_get(int port, privevio_stat_port_type_e cntr_idx, ref UInt64 pCntr);

        /// <summary>
        /// Each register interface has a READ/WRITE pair of the same shape: a 32-bit address plus a
        /// value passed by ref for reads and by value for writes.
        /// </summary>
        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_ETHERNET_READ")]
        public static extern int NORVOLIO9040_REGIF_ETHERNET_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_ETHERNET_WRITE")]
        public static extern int NORVOLIO9040_REGIF_ETHERNET_WRITE(UInt32 regAddr, UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_I2C_READ")]
        public static extern int NORVOLIO9040_REGIF_I2C_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_I2C_WRITE")]
        public static extern int NORVOLIO9040_REGIF_I2C_WRITE(UInt32 regAddr, UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_SPI_READ")]
        public static extern int NORVOLIO9040_REGIF_SPI_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_SPI_WRITE")]
        public static extern int NORVOLIO9040_REGIF_SPI_WRITE(UInt32 regAddr, UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_MDCMDIO_READ")]
        public static extern int NORVOLIO9040_REGIF_MDCMDIO_READ(UInt32 regAddr, ref UInt32 regVal);

        [DllImport("PeldaLor_SDK904X.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NORVOLIO9040_REGIF_MDCMDIO_WRITE")]
        public static extern int NORVOLIO9040_REGIF_MDCMDIO_WRITE(UInt32 regAddr, UInt32 regVal);

        /// <summary>
        /// Backing model for the properties below; each property reads and writes straight through
        /// to it rather than keeping its own field.
        /// </summary>
        public TabDebug tabDebug { get; set; }

        public TabDebugVM()
        {
            tabDebug = new TabDebug();
            // Exactly six entries are needed because startSendingPacket indexes positions 0 to 5
            // on every call.
            tabDebug.DestMac = new string[6];
            tabDebug.MibCounterList = new ObservableCollection<MibCounterVM>();
            // EntryListChanged is attached before any row exists, so every row later added by
            // startCounter raises it.
            tabDebug.MibCounterList.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EntryListChanged);

            MibReadResult = "";
            Payload = "";
            PacketNum = "";

            // Defaults are bare hex strings; startSendingPacket parses them with
            // NumberStyles.HexNumber, which rejects a 0x prefix, so an entry such as "0x4C" would
            // fail as an invalid MAC.
            DestMac[0] = "00";
            DestMac[1] = "E0";
            DestMac[2] = "4C";
            DestMac[3] = "00";
            DestMac[4] = "00";
            DestMac[5] = "00";

            // SendInfinite is set through its property, so this also sets IsNumberEnable to true
            // and notifies the view.
            IsEditable = true;
            SendInfinite = false;

        }

        #region Commands

        public ICommand EnableCounter
        {
            // A new RelayCommand is built on each get; all six commands share the inherited
            // CanExecute predicate.
            get { return new RelayCommand(enableCounter, CanExecute); }
        }

        public ICommand StartCounter
        {
            get { return new RelayCommand(startCounter, CanExecute); }
        }

        public ICommand ClearCounter
        {
            get { return new RelayCommand(clearCounter, CanExecute); }
        }

        public ICommand PreConfiguration
        {
            get { return new RelayCommand(preConfiguration, CanExecute); }
        }

        public ICommand StartSendingPacket
        {
            get { return new RelayCommand(startSendingPacket, CanExecute); }
        }

        public ICommand StopSendingPacket
        {
            get { return new RelayCommand(stopSendingPacket, CanExecute); }
        }

        #endregion

        #region Properties

        public string MibReadResult
        {
            get
            {
                return tabDebug.MibReadResult;
            }
            set
            {
                tabDebug.MibReadResult = value; RaisePropertyChanged("MibReadResult");
            }
        }

        public string Payload
        {
            get
            {
                return tabDebug.Payload;
            }
            set
            {
                tabDebug.Payload = value; RaisePropertyChanged("Payload");
            }
        }

        public string PacketNum
        {
            get
            {
                return tabDebug.PacketNum;
            }
            set
            {
                tabDebug.PacketNum = value; RaisePropertyChanged("PacketNum");
            }
        }

        /// <summary>
        /// The getter hands out the model's own array, so a binding that edits one element changes
        /// tabDebug.DestMac in place; only replacing the whole array goes through the setter.
        /// </summary>
        public string[] DestMac
        {
            get
            {
                return tabDebug.DestMac;
            }
            set
            {
                tabDebug.DestMac = value;
            }
        }

        public string CounterResult
        {
            get
            {
                return tabDebug.CounterResult;
            }
            set
            {
                tabDebug.CounterResult = value; RaisePropertyChanged("CounterResult");
            }
        }

        public string GeneratorResult
        {
            get
            {
                return tabDebug.GeneratorResult;
            }
            set
            {
                tabDebug.GeneratorResult = value; RaisePropertyChanged("GeneratorResult");
            }
        }

        public bool IsEditable
        {
            get
            {
                return tabDebug.IsEditable;
            }
            set
            {
                tabDebug.IsEditable = value; RaisePropertyChanged("IsEditable");
            }
        }

        public bool SendInfinite
        {
            get
            {
                return tabDebug.SendInfinite;
            }
            set
            {
                tabDebug.SendInfinite = value; RaisePropertyChanged("SendInfinite");
                // Turning infinite sending on disables the packet-count input and turning it off
                // enables it again; going through IsNumberEnable's setter notifies the view.
                IsNumberEnable = !value;
            }
        }

        public bool IsNumberEnable
        {
            get
            {
                // On the Ethernet interface the count input reports enabled whatever flag is
                // stored, so SendInfinite does not disable it there.
                if (SavedIF == Interface.ETHERNET) return true;
                else return tabDebug.IsNumberEnable;
            }
            set
            {
                tabDebug.IsNumberEnable = value; RaisePropertyChanged("IsNumberEnable");
            }
        }

        public ObservableCollection<MibCounterVM> MibCounterList
        {
            get { return tabDebug.MibCounterList; }
            set { tabDebug.MibCounterList = value; RaisePropertyChanged("MibCounterList"); }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Starts statistics collection synchronously on the calling thread; a missing DLL or entry
        /// point surfaces as an exception whose full text becomes CounterResult.
        /// </summary>
        public void enableCounter()
        {
            CounterResult = "";
            // When NotBinaryMode is false, the command is rejected with the image-generation
            // message before any connection check; otherwise a failed CheckConn stops it. All six
            // commands begin with this guard.
            if (NotBinaryMode)
            {
                Boolean connResult = ToolConfig.CheckConn();
                if (!connResult)
                {
                    CounterResult = "Connection Failed";
                    return;
                }
            }
            else
            {
                CounterResult = "The Function Is Not Supported In Image Generation Mode";
                return;
            }

            try
            {
                privevio_stat_start_all();
            }
            catch (Exception ex)
            {
                CounterResult = ex.ToString();
                return;
            }

            CounterResult = "Packet Counter Enabled";
            return;
        }

        /// <summary>
        /// Dumps seven counters for each enabled port into MibCounterList on a background Task.
        /// IsEditable is false from the task's start until it ends or fails.
        /// </summary>
        public void startCounter()
        {
            CounterResult = "";
            if (NotBinaryMode)
            {
                Boolean connResult = ToolConfig.CheckConn();
                if (!connResult)
                {
                    CounterResult = "Connection Failed";
                    return;
                }
            }
            else
            {
                CounterResult = "The Function Is Not Supported In Image Generation Mode";
                return;
            }

            // Old rows are cleared on the calling thread before the task is started, so the table
            // shows only rows queued from this run onward.
            MibCounterList.Clear();
            var enablePorts = ToolConfig.EnabledPorts;

            Task.Factory.StartNew(() =>
            {
                IsEditable = false;
                Application.Current.Dispatcher.BeginInvoke(new Action(() => { CounterResult = "Start Dumping Packet Counter....Please Wait Until The End Of Process"; }));

                try
                {
                    foreach (var port in enablePorts)
                    {

                        // The counters are declared inside the loop so each queued Add lambda
                        // captures its own port's values; declared outside, later ports would
                        // overwrite them before the dispatcher ran the lambda.
                        UInt64 receivedCnt = 0;
                        UInt64 transCnt = 0;
                        UInt64 errorCnt = 0;
                        UInt64 fcsErrorsCnt = 0;
                        UInt64 symbolErrorsCnt = 0;
                        UInt64 etherStatsFragmentsCnt = 0;
                        UInt64 etherStatsJabbersCnt = 0;

                        privevio_port_packet_received_get(port, ref receivedCnt);
                        privevio_port_packet_transmitted_get(port, ref transCnt);
                        privevio_port_packet_error_get(port, ref errorCnt);
                        // The four counters beyond received, transmitted and error come from the
                        // generic per-port getter, selected by the privevio_stat_port_type_e
                        // member.
                        privevio_stat_port_get(port, privevio_stat_port_type_e.STAT_Dot3StatsFCSErrors, ref fcsErrorsCnt);
                        privevio_stat_port_get(port, privevio_stat_port_type_e.STAT_Dot3StatsSymbolErrors, ref symbolErrorsCnt);
                        privevio_stat_port_get(port, privevio_stat_port_type_e.STAT_EtherStatsFragments, ref etherStatsFragmentsCnt);
                        privevio_stat_port_get(port, privevio_stat_port_type_e.STAT_EtherStatsJabbers, ref etherStatsJabbersCnt);

                        // BeginInvoke queues the add without waiting, so reads for the next port
                        // continue here while rows are appended on the UI thread in queue order.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => { MibCounterList.Add(new MibCounterVM((uint)port, receivedCnt, transCnt, errorCnt, fcsErrorsCnt, symbolErrorsCnt, etherStatsFragmentsCnt, etherStatsJabbersCnt)); }));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the whole dump: rows already queued stay, the exception
                    // text is shown and editing is re-enabled.
                    CounterResult = ex.ToString();
                    IsEditable = true;
                    return;
                }

                CounterResult = "Packet Counter Dumping Completed";
                IsEditable = true;
            });
        }

        /// <summary>
        /// Resets the statistics of each enabled port on a background Task and empties the
        /// displayed rows.
        /// </summary>
        public void clearCounter()
        {
            CounterResult = "";
            if (NotBinaryMode)
            {
                Boolean connResult = ToolConfig.CheckConn();
                if (!connResult)
                {
                    CounterResult = "Connection Failed";
                    return;
                }
            }
            else
            {
                CounterResult = "The Function Is Not Supported In Image Generation Mode";
                return;
            }

            var enablePorts = ToolConfig.EnabledPorts;

            Task.Factory.StartNew(() =>
            {
                IsEditable = false;
                Application.Current.Dispatcher.BeginInvoke(new Action(() => { CounterResult = "Start Clearing Packet Counter....Please Wait Until The End Of Process"; }));
                try
                {
                    foreach (var port in enablePorts)
                    {
                        // The reset import takes a uint port, unlike the int taken by the getters
                        // used in startCounter, hence the cast.
                        UInt32 portInUInt = (uint)port;
                        privevio_stat_port_reset(portInUInt);
                    }
                }
                catch (Exception ex)
                {
                    CounterResult = ex.ToString();
                    IsEditable = true;
                    return;
                }

                CounterResult = "Packet Counter Clearing Completed";
                IsEditable = true;
            });
            // Runs right after the task is queued, not after the resets finish, so the table
            // empties at once.
            MibCounterList.Clear();
        }

        /// <summary>
        /// Writes a fixed three-step sequence over the interface in SavedIF. The first value goes
        /// to one address, a second value to the next address, then a third value back to the first
        /// address.
        /// </summary>
        public void preConfiguration()
        {
            GeneratorResult = "";
            if (NotBinaryMode)
            {
                Boolean connResult = ToolConfig.CheckConn();
                if (!connResult)
                {
                    GeneratorResult = "Connection Failed";
                    return;
                }
            }
            else
            {
                GeneratorResult = "The Function Is Not Supported In Image Generation Mode";
                return;
            }

            try
            {
                if (SavedIF == Interface.I2C)
                {
                    NORVOLIO9040_REGIF_I2C_WRITE(0x30, 0xC0000004);
                    NORVOLIO9040_REGIF_I2C_WRITE(0x34, 0x3FFFC201);
                    NORVOLIO9040_REGIF_I2C_WRITE(0x30, 0x80000004);
                }
                else if (SavedIF == Interface.ETHERNET)
                {
                    // Ethernet uses addresses 0x0 and 0x4 where the other three interfaces use
                    // 0x30 and 0x34; the values and their order are the same.
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x00000000, 0xC0000004);
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x00000004, 0x3FFFC201);
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x00000000, 0x80000004);
                }
                else if (SavedIF == Interface.SPI)
                {
                    NORVOLIO9040_REGIF_SPI_WRITE(0x30, 0xC0000004);
                    NORVOLIO9040_REGIF_SPI_WRITE(0x34, 0x3FFFC201);
                    NORVOLIO9040_REGIF_SPI_WRITE(0x30, 0x80000004);
                }
                else if (SavedIF == Interface.MDC_MDIO)
                {
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x30, 0xC0000004);
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x34, 0x3FFFC201);
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x30, 0x80000004);
                }
            }
            catch (Exception ex)
            {
                GeneratorResult = ex.ToString();
                return;
            }

            GeneratorResult = "Pre-Configuration Command Sent";
            return;
        }

        /// <summary>
        /// Validates the MAC octets, payload byte and packet count, packs them into three 32-bit
        /// words, and writes those words followed by a fixed value to four registers.
        /// </summary>
        public void startSendingPacket()
        {
            GeneratorResult = "";
            byte payloadInByte;
            UInt32 numOfPktInUInt;
            UInt32 ethTypeInUInt;
            UInt32 ethDestHighInUINt, ethDestLowInUInt;
            UInt32[] destMacInUInt = new UInt32[6];

            if (NotBinaryMode)
            {
                Boolean connResult = ToolConfig.CheckConn();
                if (!connResult)
                {
                    GeneratorResult = "Connection Failed";
                    return;
                }
            }
            else
            {
                GeneratorResult = "The Function Is Not Supported In Image Generation Mode";
                return;
            }

            // Every octet must parse as hex; an empty or non-hex entry stops the command with the
            // MAC error before payload or count are checked.
            for (int i = 0; i < 6; i++)
            {
                try
                {
                    destMacInUInt[i] = UInt32.Parse(DestMac[i], NumberStyles.HexNumber);
                }
                catch (Exception ex)
                {
                    GeneratorResult = "Invalid Input MAC Address";
                    return;
                }
            }

            // An empty payload means byte 0.
            if (Payload == "")
            {
                payloadInByte = 0;
            }
            else
            {
                try
                {
                    // This parse only sorts failures into the two messages: a value above 0xFF
                    // throws OverflowException and non-hex text throws FormatException. The byte
                    // actually used comes from Convert.ToByte, which accepts an optional 0x
                    // prefix. Examples: "0x1F" gives 0x1F, "100" gives the overflow message and
                    // "G1" gives the invalid-content message.
                    if (Payload.StartsWith("0x") || Payload.StartsWith("0X"))
                        byte.Parse(Payload.Substring(2), NumberStyles.HexNumber);
                    else
                        byte.Parse(Payload, NumberStyles.HexNumber);

                    payloadInByte = Convert.ToByte(Payload, 16);
                }
                catch (OverflowException ex)
                {
                    GeneratorResult = "Input Payload Content Overflow";
                    return;
                }
                catch (Exception ex)
                {
                    GeneratorResult = "Invalid Input Payload Content";
                    return;
                }
            }


            // With NotEtherOrBinMode and SendInfinite both set, the count is 1023 and PacketNum is
            // not read at all. That is one more than the largest count accepted from PacketNum.
            if (NotEtherOrBinMode && SendInfinite) numOfPktInUInt = 1023;
            else
            {
                if (PacketNum != "")
                {
                    // Decimal.TryParse separates malformed text from numeric text. For example
                    // "abc" gives the format error, while "-3", "1" or "1023" pass it and then
                    // fail UInt32.TryParse or the 2 to 1022 bounds.
                    if (Decimal.TryParse(PacketNum, out _))
                    {
                        if (!UInt32.TryParse(PacketNum, out numOfPktInUInt) || numOfPktInUInt < 2 || numOfPktInUInt > 1022)
                        {
                            GeneratorResult = "Input Packet Sending Number Is Out-Of-Range";
                            return;
                        }
                    }
                    else
                    {
                        GeneratorResult = "Invalid Input Packet Sending Number Format";
                        return;
                    }
                }
                else
                {
                    // An empty PacketNum defaults to 2, the smallest accepted count.
                    numOfPktInUInt = 2;
                }
            }


            // With the default MAC 00-E0-4C-00-00-00, ethTypeInUInt is 0x00E0 and
            // ethDestHighInUINt is 0x4C000000. With a count of 2 and payload 0xAB,
            // ethDestLowInUInt is 0x2AB. The count sits from bit 8 up and the payload in bits 0 to
            // 7.
            ethTypeInUInt = (UInt32)destMacInUInt[0] << 8 | (UInt32)destMacInUInt[1];
            ethDestHighInUINt = (UInt32)destMacInUInt[2] << 24 | (UInt32)destMacInUInt[3] << 16 | (UInt32)destMacInUInt[4] << 8 | (UInt32)destMacInUInt[5];
            ethDestLowInUInt = numOfPktInUInt << 8 | payloadInByte;

            try
            {
                // The three packed words are written before 0x4010 goes to 0x00610050;
                // stopSendingPacket writes 0x4000 to that same address. All four interfaces use
                // identical addresses here.
                if (SavedIF == Interface.I2C)
                {
                    NORVOLIO9040_REGIF_I2C_WRITE(0x00610060, ethTypeInUInt);
                    NORVOLIO9040_REGIF_I2C_WRITE(0x0061005C, ethDestHighInUINt);
                    NORVOLIO9040_REGIF_I2C_WRITE(0x00610074, ethDestLowInUInt);
                    NORVOLIO9040_REGIF_I2C_WRITE(0x00610050, 0x4010);
                }
                else if (SavedIF == Interface.ETHERNET)
                {
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x00610060, ethTypeInUInt);
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x0061005C, ethDestHighInUINt);
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x00610074, ethDestLowInUInt);
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x00610050, 0x4010);
                }
                else if (SavedIF == Interface.SPI)
                {
                    NORVOLIO9040_REGIF_SPI_WRITE(0x00610060, ethTypeInUInt);
                    NORVOLIO9040_REGIF_SPI_WRITE(0x0061005C, ethDestHighInUINt);
                    NORVOLIO9040_REGIF_SPI_WRITE(0x00610074, ethDestLowInUInt);
                    NORVOLIO9040_REGIF_SPI_WRITE(0x00610050, 0x4010);
                }
                else if (SavedIF == Interface.MDC_MDIO)
                {
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x00610060, ethTypeInUInt);
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x0061005C, ethDestHighInUINt);
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x00610074, ethDestLowInUInt);
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x00610050, 0x4010);
                }
            }
            catch (Exception ex)
            {
                // Only an exception from the import calls lands here; validation failures above
                // have already returned with their own messages.
                GeneratorResult = ex.ToString();
                return;
            }

            GeneratorResult = "Packet Generation Start Command Sent";
            return;
        }

        /// <summary>
        /// Writes a single value, 0x4000, to the address that startSendingPacket writes last, over
        /// the interface in SavedIF; no other register is touched.
        /// </summary>
        public void stopSendingPacket()
        {
            GeneratorResult = "";
            if (NotBinaryMode)
            {
                Boolean connResult = ToolConfig.CheckConn();
                if (!connResult)
                {
                    GeneratorResult = "Connection Failed";
                    return;
                }
            }
            else
            {
                GeneratorResult = "The Function Is Not Supported In Image Generation Mode";
                return;
            }

            try
            {
                if (SavedIF == Interface.I2C)
                {
                    NORVOLIO9040_REGIF_I2C_WRITE(0x00610050, 0x4000);
                }
                else if (SavedIF == Interface.ETHERNET)
                {
                    NORVOLIO9040_REGIF_ETHERNET_WRITE(0x00610050, 0x4000);
                }
                else if (SavedIF == Interface.SPI)
                {
                    NORVOLIO9040_REGIF_SPI_WRITE(0x00610050, 0x4000);
                }
                else if (SavedIF == Interface.MDC_MDIO)
                {
                    NORVOLIO9040_REGIF_MDCMDIO_WRITE(0x00610050, 0x4000);
                }
            }
            catch (Exception ex)
            {
                GeneratorResult = ex.ToString();
                return;
            }

            GeneratorResult = "Packet Generation Stop Command Sent";
            return;
        }
        #endregion
    }
}
