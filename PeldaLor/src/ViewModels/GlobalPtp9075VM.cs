using PeldaLor.Models;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Class inside the ViewModels, which is used for  binding "GlobalPtp9075" with "WindowsBid".
    /// </summary>
    public class GlobalPtp9075VM : ViewModelBase
    {
        private RelayCommandParam _inputSlave0;
        private RelayCommandParam _inputSlave1;
        private RelayCommandParam _inputSlave2;
        private RelayCommandParam _inputBasicMode;
        private RelayCommandParam _inputEnable;
        private RelayCommandParam _inputGPIOB1;
        private RelayCommandParam _inputGPIOB2;
        private RelayCommandParam _inputPdelayRequest;
        private RelayCommandParam _inputpSyncInterval;

        // Beginning of Global PTP Port Settings API, if allowed
        #region norvolio906x_PTP_Port_Settings
        #region ptp_command
        /// <summary>
        /// PTP default setting, which is tested in port data.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_default_set();

        /// <summary>
        /// Disable system time updating by PTP when DMAC is checked in packets.
        /// </summary>
        /// <param name="sys_time_en">1:enable  0:disable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_SYS_TIME_EN_set(byte sys_time_en);

        /// <summary>
        /// Support time synchronization of PTP on the specified port
        /// </summary>
        /// <param name="ptp_enable">1:enable  0:disable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_PTP_ENABLE_set(byte ptp_enable);

        /// <summary>
        /// Contain 15 bit ports mask enable   value range [1,65535]
        /// </summary>
        /// <param name="portmask">setting 0 means means not enable ,setting 65535  means all enable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_protocolPortmask_set(ushort[] portmask);

        /// <summary>
        /// PTP master enable for specified port.
        /// </summary>
        /// <param name="master_en">15 bit ports mask enable   value range [1,65535]</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_MASTER_EN_set(byte master_en);

        /// <summary>
        /// PTP slave2 enable.
        /// </summary>
        /// <param name="slave2_en">1:enable  0:disable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_SLAVE2_EN_set(byte slave2_en);

        /// <summary>
        /// PTP slave1 enable.
        /// </summary>
        /// <param name="slave1_en">1:enable  0:disable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_SLAVE1_EN_set(byte slave1_en);

        /// <summary>
        /// PTP slave0 enable.
        /// </summary>
        /// <param name="slave0_en">1:enable  0:disable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_SLAVE0_EN_set(byte slave0_en);

        /// <summary>
        /// Set port to master slave 2step and less TCMODE.
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="domain">two step of slave, TCMODE</param> 
        /// <param name="portmode">port index</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portmode_set(uint port, uint domain, byte portmode);

        // for enable/disable PTP when port is in TX mode
        /// <summary>
        /// Control module enable in One-Step transmit mode.
        /// </summary>
        /// <param name="port">0 for enable at speed 100 , 1 for disable at speed 100</param> 
        /// <param name="ptp_100tx">0 for enable at speed 100 , 1 for disable at speed 100</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portPTP_100TX_set(uint port, byte ptp_100tx);


        /// <summary>
        /// Setup for PTP Slave0/1/2 port ID.
        /// </summary>
        /// <param name="domainid">0,1,2 for PTP domain, 0xFFFF for global</param> 
        /// <param name="data">the index of ports will be setup as PTP slave</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_slaveportid_set(UInt16 domainid, byte data);

        /// <summary>
        /// set domain map if the bit 0 is high, the port will act as the slave, else the port will act as the master, bit0 represent the port0, bit1 represent the port1, etc.
        /// </summary>
        /// <param name="domain">domain</param> 
        /// <param name="domainmap">the value of domain bit map(16 bit)</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_domainmap_set(uint domain, UInt16 domainmap);

        /// <summary>
        /// Setting PTP domain number for specified port.
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="domain">domain</param>
        /// <param name="domainnum">PTP domain number</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_domainnum_set(uint port, uint domain, byte domainnum);

        /// <summary>
        /// Setting priority1 field of specified PTP domain.
        /// </summary>
        /// <param name="domainid">0,1,2 for PTP domain, 0xFFFF for global</param> 
        /// <param name="data">Setup by Client, PTP priority1 field</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_priority1_set(UInt16 domainid, byte data);

        // Added to Single-Port Tool
        /// <summary>
        /// Setup PTP port mode.
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="portmode">PTP mode (0 for master, 1 for passive, 2 for slave)</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_PORTMODE_set(UInt32 port, byte portmode);

        /// <summary>
        /// Write reg value to SW.
        /// </summary>
        /// <param name="regAddr">the register address to write </param> 
        /// <param name="regVal">the register data to write </param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 NORVOLIO906X_REGISTER_SET(uint regAddr, uint regVal);

        /// <summary>
        /// Read reg value from SW.
        /// </summary>
        /// <param name="regAddr">the reister address to read </param> 
        /// <param name="regVal">the buffer to store data </param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 NORVOLIO906X_REGISTER_GET(uint regAddr, out uint regVal);

        /// <summary>
        /// Get PTP mode for specified port.
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="pportmode">port index</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_PORTMODE_get(UInt32 port, out byte pportmode);

        /// <summary>
        /// Getting port mode of specified port.
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="portmode">port index</param> 
        /// <param name="domain">desired domain</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portmode_get(uint port, uint domain, out byte portmode);

        /// <summary>
        /// Getting Slave Port for specified.
        /// </summary>
        /// <param name="domainid">PTP domain</param>
        /// <param name="data">Output, Get Slave Port</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_slaveportid_get(UInt16 domainid, out byte data);

        /// <summary>
        /// Getting priority1 field.
        /// </summary>
        /// <param name="domainid">PTP domain</param>
        /// <param name="data">PTP priority1 field</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_priority1_get(UInt16 domainid, out byte data);

        /// <summary>
        /// Get PTP domain number.
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="domain">desired domain</param>
        /// <param name="domainnum">PTP domain number</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_domainnum_get(uint port, uint domain, out byte domainnum);

        /// <summary>
        /// return DomainMap of 16bit, the info includes is_slave, port_mode, port_profile
        /// </summary>
        /// <param name="domain">desired domain</param>
        /// <param name="domainmap">the DomainMap of 16bit</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_domainmap_get(uint domain, out UInt16 domainmap);

        /// <summary>
        /// Get PTP Time Sync Mode.
        /// </summary>
        /// <param name="psys_time_en">1:enable  0:disable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_SYS_TIME_EN_get(out byte psys_time_en);

        /// <summary>
        /// Get PTP Enable status.
        /// </summary>
        /// <param name="pptp_enable">1:enable  0:disable</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_PTP_ENABLE_get(out byte pptp_enable);
        #endregion ptp_command

        #region uapi_global
        # region debug
        /// <summary>
        /// FW C-type API: For debug mode, FWC to set NORVOLIO906X register
        /// </summary>
        /// <param name="regAddr">Register address</param>
        /// <param name="regData">Data (16-bit) to be set</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 fwcbyteSet_virtual(UInt32 regAddr, UInt16 regData);

        /// <summary>
        /// 7x55 supports to validate the content of the received packet (the DA of packet is multicast or unicast to receiver) in domain 1 and domain 2
        /// </summary>
        /// <param name="port">port number</param>
        /// <param name="data">1 for enable, 0 for disable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_autoasenable_set(uint port, byte data);

        #endregion
        #region ptp capablity
        /// <summary>
        /// OPTIONAL signaling messages are allowed to be downloaded to receive signalling messages
        /// </summary>
        ///  <param name="data">1 for enable, 0 for disable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_sigenable_set(byte data);

        /// <summary>
        /// Global PTP enable/disable
        /// </summary>
        ///  <param name="data">1 for enable, 0 for disable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_glenable_set(byte data);

        /// <summary>
        /// slaveportmask only can be set to one port, or all zero
        /// </summary>
        ///  <param name="data">port mask value</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_slaveportmask_set(UInt16 data);
        #endregion ptp capablity

        #region ptp behavior
        /// <summary>
        /// PTP_Skip_LoadCfg for factory fast start time setting
        /// </summary>
        /// <param name="data">1 for enable, 0 for disable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_skiploadcfg_set(byte data);

        /// <summary>
        /// BOOT up setting for PTP control about Time out state and recovery function.
        /// </summary>
        /// <param name="data">the output value in seconds of timeout state time, default is 20 sec; 0 for recovery</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_firstbootuptimetarget_set(UInt16 data);

        /// <summary>
        /// BOOT up getting for PTP control about Time out state and recovery function.
        /// </summary>
        /// <param name="timetarget">the output value in seconds of timeout state time, default is 20 sec; 0 for recovery</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_firstbootuptimetarget_get(out UInt16 timetarget);

        /// <summary>
        /// value form UI
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="domainnum">domain number of time domain</param>
        /// <param name="domainid">domain ID of time domain</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portVALUEFROMUI_set(uint port, byte domainnum, uint domainid);

        /// <summary>
        /// value form UI
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="domainidx">index of time domain, 1 or 2 or 3</param>
        /// <param name="domainvalue">domain value of time domain</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portSLAVE_TIME_DOMAIN_set(uint port, byte domainidx, byte domainvalue);

        /// <summary>
        /// Discard packets that domainNumber is not 0.
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="check_enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_ETHER_CHECK_ENABLE0_set(uint port, byte check_enable);

        /// <summary>
        /// For Sysclock, which clock is used as PTP grandmaster clock
        /// </summary>
        /// <param name="data">0 for 803, 1 for PCR-clock, 2 for 840 internal</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_cfggm_set(byte data);

        /// <summary>
        /// enable time-sync
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="time_sync_en">0 for script and IGU, 1 for others</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portTIME_SYNC_EN_set(uint port, byte time_sync_en);


        /// <summary>
        /// Enable sending announce messages containing event TLV for Enhanced ISS
        /// </summary>
        /// <param name="data">0 for Disable, 1 for Enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_exchangeInfo_set(byte data);

        /// <summary>
        /// Set One-Step Sync transmit support. If set, the mac-filter rule for sync packets will be removed.
        /// packet_rx_norm reporting indicate this feature is enabled and correctly operational.
        /// </summary>
        /// <param name="port">Designated port</param>
        /// <param name="oneStepTxSync">0 for Disable, 1 for Enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_oneStepTxSync_set(uint port, byte oneStepTxSync);

        /// <summary>
        /// For enhanced ISS to quick classification, when cable length difference > "Delay threshold"
        /// </summary>
        /// <param name="data">the "Input Sec" for Delay Threshold Unit</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern Int32 ptp_delaythresh_set(_PtpTs* data);
       

        /// <summary>
        /// Display port number remapping mapping port
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="remapping">port number that is mapping</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portremapping_get(uint port, out byte remapping);

        /// <summary>
        /// Set port number remapping mapping port
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="remapping">port number that is mapping</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portremapping_set(uint port, byte remapping);

        /// <summary>
        /// Current sending Pdelay_req interval. 
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="data">Interval in number of times per second. 0=none, 1=1/second, 4=4/second</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_curntPdelayReqIntval_set(uint port, UInt16 data);

        /// <summary>
        /// Display Current sending Pdelay_req interval. 
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="data">Interval in number of times per second</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_curntPdelayReqIntval_get(uint port, out UInt16 data);

        /// <summary>
        /// Initial logarithm Sync interval. Range from -7 (for 2^-7sec) to 5 (for 2^5). default value is 0
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="domain">domain</param>
        /// <param name="initLogSyncIntval">initial sync interval in unit of sec</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_initLogSyncIntval_set(uint port, uint domain, SByte initLogSyncIntval);


        /// <summary>
        /// Initial logarithm Pdelay_req interval. Range from 0s to 32s. default value 0, for 1second. 
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="data">the integer representing 2² seconds. 0 represents 1s, -1 represents 1/2s           log次方的Pdelay_req间隔时间 
        /// </param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_initlogpdelayintval_set(uint port, SByte data);

        /// <summary>
        /// Operation logarithm Pdelay_req interval. Range from 0s to 32s.
        /// </summary>
        /// <param name="port">port ID</param>
        /// <param name="data">the integer representing 2² seconds. 0 represents 1s, -1 represents 1/2s  log次方的Pdelay_req间隔时间 
        ///     </param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_operlogpdelayintval_set(uint port, SByte data);

        /// <summary>
        /// Initial Oper_logSynclog interval. Range from -7 (for 2^-7sec) to 5 (for 2^5).
        /// </summary>
        /// <param name="domainid">0,1,2</param>
        /// <param name="data">the integer representing 2^ seconds. 0 represents 1s, -1 represents 1/2s</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_operlogsyncintval_set(uint domainid, SByte data);

        /// <summary>
        /// Calculate unit of seconds for log second, return ushort value
        /// </summary>
        /// <param name="log">input log</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt16 ptp_log_to_intval(SByte log);

        /// <summary>
        /// Setting curntsyncintval for real time
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="domain">domain ID</param>
        /// <param name="curntsyncintval">current sync interval</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_curntsyncintval_set(uint port, uint domain, UInt16 curntsyncintval);

        /// <summary>
        /// Getting curntsyncintval for real time
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="domain">domain ID</param>
        /// <param name="curntsyncintval">current sync interval</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_curntsyncintval_get(uint port, uint domain, out UInt16 curntsyncintval);

        /// <summary>
        /// Overwrite PTP ID information by specify PTP ID
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_overwritePTPID_set(byte enable);

        /// <summary>
        /// Enable sending Pdelay_req packet from master port,need to set portmode=M + profile=TC + 1 STEP + TCMODE at master port first
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_sendPdelayFromMasterPort_set(byte enable);

        /// <summary>
        /// Enable/desable port number remapping
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portremappingen_set(byte enable);

        /// <summary>
        /// Enable ISS priority for packets in switch fabric
        /// </summary>
        /// <param name="priority_en">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_ISSpriority_en_set(byte priority_en);

        /// <summary>
        /// Enable global one step mode for each domain.
        /// </summary>
        /// <param name="domain">Designated domain</param>
        /// <param name="oneStepTxSync">0 for Disable, 1 for Enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_oneStepEn_set(uint domain, byte oneStepTxSync);

        /// <summary>
        /// signaling enable per Domains
        /// </summary>
        /// <param name="domainidx">0,1,2</param>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_signalingen_set(byte domainidx, byte enable);


        /// <summary>
        /// PTP packet formatted with Customer Specialized DMAC Enable
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ptp_custom_DAMAC01_enable_set(uint port, byte enable);

        /// <summary>
        /// PTP packet formatted with Customer Specialized DMAC
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="damac">"Customized SMAC for ISS Generated Packets", for example, {0x0a, 0x33, 0x44, 0x55, 0x66, 0x77}</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ptp_custom_DAMAC01_set(uint port, Byte[] damac);

        /// <summary>
        /// PTP packet formatted with Customer Specialized ETHER Type Enable
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ptp_custom_etherType_enable_set(uint port, byte enable);

        /// <summary>
        /// PTP packet formatted with Customer Specialized ETHER Type
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="ethertype">EtherType value</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ptp_custom_etherType_set(uint port, UInt16 ethertype);

        /// <summary>
        /// 7x55 customized defined VLAN Tag
        /// </summary>
        /// <param name="domainid">0,1,2</param>
        /// <param name="ptpqTaginfo">VLAN tag information of the domain</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_tag_set(Byte domainid, ref PtpQTaginfo ptpqTaginfo);

        /// <summary>
        /// Do not restart timeout state 20 seconds timer at the first time PTP protocol is enabled
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_skipfirstbootrecovery_set(byte enable);

        /// <summary>
        /// Enable no recovery from Sync-received-lost state if never received Sync/Follow up from the Slave port
        /// </summary>
        /// <param name="domainid">0,1,2 for PTP domain</param> 
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_silenceifneversynced_set(byte domainid, byte enable);


        /// <summary>
        /// Display port number remapping status
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_portremappingen_get(out byte enable);

        /// <summary>
        /// Send Pdelay_req from Master port status
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_sendPdelayFromMasterPort_get(out byte enable);

        /// <summary>
        /// Display protocol port mask of the three domains
        /// </summary>
        /// <param name="portmask">buffer to store the port masks</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_protocolPortmask_get(ushort[] portmask);

        /// <summary>
        /// Assign ISS priority for packets in switch fabric enable
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_ISSpriority_en_get(out byte enable);

        /// <summary>
        /// Display delay threshold
        /// </summary>
        /// <param name="delaythresh">delay threshold value</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_delaythresh_get(out _PtpTs delaythresh);

        /// <summary>
        /// Display global one step mode of a domain
        /// </summary>
        /// <param name="domain">designated domain</param>
        /// <param name="oneStepTxSync">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_oneStepEn_get(uint domain, out byte oneStepTxSync);

        /// <summary>
        /// Display One-Step Sync transmit support
        /// </summary>
        /// <param name="port">designated port</param>
        /// <param name="oneStepTxSync">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_oneStepTxSync_get(uint port, out byte oneStepTxSync);

        /// <summary>
        /// Display Signaling enable per Domains
        /// </summary>
        /// <param name="domainidx">0,1,2</param>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_signalingen_get(byte domainidx, out byte enable);

        /// <summary>
        /// Display PTP packet formatted with Customer Specialized DMAC Enble
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ptp_custom_DAMAC01_enable_get(uint port, out byte enable);


        /// <summary>
        /// Display PTP packet formatted with Customer Specialized DMAC
        /// </summary>
        /// <param name="port">port index</param> 
        /// <param name="damac">MAC address of csdmac</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern Int32 privevio_ptp_custom_DAMAC01_get(uint port, Byte *damac);

        /// <summary>
        /// Display PTP packet formatted with Customer Specialized ETHER Type Enble
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ptp_custom_etherType_enable_get(uint port, out byte enable);

        /// <summary>
        /// PTP packet formatted with Customer Specialized ETHER Type
        /// </summary>
        /// <param name="port">port index</param>
        /// <param name="ethertype">EtherType value</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_ptp_custom_etherType_get(uint port, out UInt16 ethertype);


        /// <summary>
        /// return 7x55 customized defined VLAN Tag
        /// </summary>
        /// <param name="domainid">0,1,2</param>
        /// <param name="ptpqTaginfo">VLAN tag information of the domain</param> 
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_tag_get(uint domainid, out PtpQTaginfo ptpqTaginfo);

        /// <summary>
        /// Display No Sync recovery if no Sync/follow-up received from slave port
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_skipfirstbootrecovery_get(out byte enable);

        /// <summary>
        /// Display No Sync recovery if no Sync/follow-up received from  an individual slave port, note port number remapping must be enable first.
        /// </summary>
        ///<param name="domainid">0,1,2 for PTP domain</param>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_silenceifneversynced_get(Byte domainid, out byte enable);

        /// <summary>
        /// Display Overwrite PTP ID information by specify PTP ID status
        /// </summary>
        /// <param name="enable">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_overwritePTPID_get(out byte enable);
        #endregion ptp behavior

        #region ptp pps
        /// <summary>
        /// Configure one TAI channel
        /// </summary>
        /// <param name="ppsidx">0,1,2... 7 for GPIOB1 - GPIOB8</param>
        /// <param name="cfg">
        /// TAI configuration parameters:
        ///        clk_sel: To select the time source
        ///            - Master: 0,  
        ///            - Local: 1,   
        ///            - Slave0: 2,  
        ///            - Slave1: 3,  
        ///            - Slave2: 4,
        ///        func_sel: 
        ///            - pps: 0
        ///            - periodic: 1
        ///            - event: 4 
        ///        capture_det:
        ///            - rising_edge: 0
        ///            - falling_edge: 1
        ///            - both: 2
        ///        dc: 
        ///            - 50%: 0
        ///            - 33%: 1
        ///            - 25%: 2
        ///            - 20%: 3
        ///        amt: 
        ///            - period: 1
        ///            - freq: 0
        ///        unit: 
        ///            - hz: 0
        ///            - khz: 1
        ///            - mhz: 2
        ///            - ghz: 3
        ///        gene_mode: 
        ///            - positive pulse: 0
        ///            - negative pulse: 1
        ///            - square wave": 2
        ///</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_tai_cfg_set(UInt16 ppsidx, _TAICFG_S cfg);

        /// <summary>
        /// Configure one TAI channel
        /// </summary>
        /// <param name="ppsIdx">0,1,2... 7 for GPIOB1 - GPIOB8</param>
        /// <param name="data">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_ppsenable_set(UInt16 ppsIdx, byte data);

        /// <summary>
        /// Configure one TAI channel
        /// </summary>
        /// <param name="ppsidx">0,1,2... 7 for GPIOB1 - GPIOB8</param>
        /// <param name="cfg">refer to ptp_tai_cfg_set</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_tai_cfg_get(Byte ppsidx, out _TAICFG_S cfg);

        /// <summary>
        /// PPS mode
        /// </summary>
        /// <param name="ppsIdx">0,1,2... 7 for GPIOB1 - GPIOB8</param>
        /// <param name="data">0 for disable, 1 for enable</param>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ptp_ppsenable_get(UInt16 ppsIdx, out byte data);
        #endregion ptp pps
        #endregion uapi_global    
        #endregion norvolio906x_PTP_Port_Settings

        /// <summary>
        /// Attribute</br>
        /// The DataSource GlobalPtp9075 is used for binding it with "WindowsBid" page.
        /// </summary>
        public GlobalPtp9075 globalPtp9075 { get; set; }

        /// <summary>
        /// Attribute</br>
        /// Set when a domain map containing ports has been written.
        /// </summary>
        public bool portmaskflag = false;

        /// <summary>
        /// Function</br>
        /// Constructs GlobalPtp9075VM.
        /// </summary>
        public GlobalPtp9075VM()
        {
            StringWriter tmpWriter = new StringWriter();
            // To initialize the data source "GlobalPtp9075".        
            globalPtp9075 = new GlobalPtp9075();
            // Loading fills every field. On any failure the block below resets the whole model, so
            // one bad key discards all loaded values.
            ToolError result = loadJsonConfig(globalPtp9075);
            // When one of GlobalPTP parameters fails to load, all is initialized to "default".
            if (result != 0)  // is not TOOL_ERR_OK
            {
                // Only this message reaches ExecutingResult here, because tmpWriter is never
                // written to.
                ExecLogsWriter("Failed to load default setting");
                ExecutingResult = tmpWriter.ToString();
                // Fifteen entries, one per port 0..14. The domain map loops and the one-step and
                // packet loops index these lists by port number.
                this.globalPtp9075.Slave0JoinedPtpPorts = new ObservableCollection<bool>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                this.globalPtp9075.Slave1JoinedPtpPorts = new ObservableCollection<bool>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                this.globalPtp9075.Slave2JoinedPtpPorts = new ObservableCollection<bool>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                // The handler is attached after each collection is created, so edits to single
                // checkboxes are reported as well as replacing the whole list.
                this.globalPtp9075.Slave0JoinedPtpPorts.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                this.globalPtp9075.Slave1JoinedPtpPorts.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                this.globalPtp9075.Slave2JoinedPtpPorts.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                globalPtp9075.SelectedEnableSync = "Disable";
                globalPtp9075.SelectedBasicMode = "P2P TC+BC";
                globalPtp9075.SelectedSlave0 = "Port4";
                globalPtp9075.SelectedSlave1 = "Port4";
                globalPtp9075.SelectedSlave2 = "Port4";
                globalPtp9075.Slave0Domain = 0;
                globalPtp9075.Slave1Domain = 1;
                globalPtp9075.Slave2Domain = 2;
                globalPtp9075.Slave0Pri = 248;
                globalPtp9075.Slave1Pri = 248;
                globalPtp9075.Slave2Pri = 248;
                globalPtp9075.SyncInterval = "1s";
                globalPtp9075.pdelayReq = "2s";
                globalPtp9075.SelectedGPIOB1 = "Local";
                globalPtp9075.SelectedGPIOB2 = "Local";
                globalPtp9075.SendPdelayReq = true;
                globalPtp9075.AssignPriority = false;
                globalPtp9075.AsCapableMaskDef = "0x7FFF";
                globalPtp9075.DelayTh_Sec = 0;
                // These defaults differ in places from the missing-key defaults in loadJsonConfig.
                // For example, SyncInterval is "1s" here and "1/8s" there, and pdelayReq is "2s"
                // here and "1s" there.
                globalPtp9075.DelayTh_NanoSec = 524296000;
                globalPtp9075.PortNumRemappingEnable = false;
                globalPtp9075.PortNumRemapping = new ObservableCollection<uint>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
                globalPtp9075.PortNumRemapping.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                globalPtp9075.OneStepTx0 = false;
                globalPtp9075.OneStepTx1 = false;
                globalPtp9075.OneStepTx2 = false;
                globalPtp9075.SignalEnableDomain0 = false;
                globalPtp9075.SignalEnableDomain1 = false;
                globalPtp9075.SignalEnableDomain2 = false;
                globalPtp9075.VlanSupport0 = false;
                globalPtp9075.VlanSupport1 = false;
                globalPtp9075.VlanSupport2 = false;
                globalPtp9075.VlanSupportVID0 = 1;
                globalPtp9075.VlanSupportVID1 = 1;
                globalPtp9075.VlanSupportVID2 = 1;
                globalPtp9075.PacketDestAddrEnable = false;
                globalPtp9075.PacketDestAddr = "01:80:C2:00:00:0E";
                globalPtp9075.PacketEtherTypeEnable = false;
                globalPtp9075.PacketEtherType = "0x88F7";
                globalPtp9075.NoSyncRecovery = false;
                globalPtp9075.OverwriteClockID = false;
                // The value is 20 000 and is stored in milliseconds. Timeout_Set later narrows it
                // to UInt16, so values above 65535 fail there.
                globalPtp9075.TimeoutVal = 20 * 1000; // millisec    
            }
        }

        /// <summary>
        /// Attribute</br>
        /// Gains/Sets the excuted result.
        /// </summary>
        public string ExecutingResult
        {
            get { return globalPtp9075.ExecutingResult; }
            set
            {
                globalPtp9075.ExecutingResult = value;
                RaisePropertyChanged("ExecutingResult");
            }
        }

        #region OBSERVABLE COLLECTION OF CHECKBOXES
        /// <summary>
        /// Ports joined to the domain of slave 0.
        /// </summary>
        public ObservableCollection<bool> Slave0JoinedPtpPorts
        {
            get { 
                return globalPtp9075.Slave0JoinedPtpPorts;
            }
            set { 
                globalPtp9075.Slave0JoinedPtpPorts = value;
                RaisePropertyChanged("Slave0JoinedPtpPorts");
            }
        }
        public ObservableCollection<bool> Slave1JoinedPtpPorts
        {
            get { 
                return globalPtp9075.Slave1JoinedPtpPorts;
            }
            set { 
                globalPtp9075.Slave1JoinedPtpPorts = value;
                RaisePropertyChanged("Slave1JoinedPtpPorts");
            }
        }
        public ObservableCollection<bool> Slave2JoinedPtpPorts
        {
            get { 
                return globalPtp9075.Slave2JoinedPtpPorts;
            }
            set { 
                globalPtp9075.Slave2JoinedPtpPorts = value;
                RaisePropertyChanged("Slave2JoinedPtpPorts");
            }
        }

        //Property for binding Port Member Checkboxes to its data source models.
        #region Command for enabling/disabling the port checkboxes corresponding to the multicast members & BASIC mode combobox option. 
        public ICommand InputSlave0
        {
            get
            {
                if (this._inputSlave0 == null)
                {
                    this._inputSlave0 = new RelayCommandParam((param) => inputSlave0(param));
                }
                return this._inputSlave0;
            }
        }
        public ICommand InputSlave1
        {
            get
            {
                if (this._inputSlave1 == null)
                {
                    this._inputSlave1 = new RelayCommandParam((param) => inputSlave1(param));
                }
                return this._inputSlave1;
            }
        }
        public ICommand InputSlave2
        {
            get
            {
                if (this._inputSlave2 == null)
                {
                    this._inputSlave2 = new RelayCommandParam((param) => inputSlave2(param));
                }
                return this._inputSlave2;
            }
        }
        public ICommand InputBasicMode
        {
            get
            {
                if (this._inputBasicMode == null)
                {
                    this._inputBasicMode = new RelayCommandParam((param) => inputBasicMode(param));
                }
                return this._inputBasicMode;
            }
        }
        public ICommand InputEnable
        {
            get
            {
                if (this._inputEnable == null)
                {
                    this._inputEnable = new RelayCommandParam((param) => inputEnable(param));
                }
                return this._inputEnable;
            }
        }
        public ICommand InputGPIOB1
        {
            get
            {
                if (this._inputGPIOB1 == null)
                {
                    this._inputGPIOB1 = new RelayCommandParam((param) => inputGPIOB1(param));
                }
                return this._inputGPIOB1;
            }
        }
        public ICommand InputGPIOB2
        {
            get
            {
                if (this._inputGPIOB2 == null)
                {
                    this._inputGPIOB2 = new RelayCommandParam((param) => inputGPIOB2(param));
                }
                return this._inputGPIOB2;
            }
        }
        public ICommand InputpDelayReq
        {
            get
            {
                if (this._inputPdelayRequest == null)
                {
                    this._inputPdelayRequest = new RelayCommandParam((param) => inputPdelayReq(param));
                }
                return this._inputPdelayRequest;
            }
        }
        public ICommand InputpSyncInterval
        {
            get
            {
                if (this._inputpSyncInterval == null)
                {
                    this._inputpSyncInterval = new RelayCommandParam((param) => inputpSyncInterval(param));
                }
                return this._inputpSyncInterval;
            }
        }
        #endregion

        /// <summary>
        /// Function</br>
        /// Executing for the "slave0" comboBoxes, which linkes to the corresponding port checkboxes.
        /// </summary>
        /// <param name="paramObject"></param>
        public void inputSlave0(object paramObject)
        {
            SelectedSlave0 = paramObject.ToString();
        }
        /// <summary>
        /// Function</br>
        /// Executing for the "slave1" comboBoxes, which linkes to the corresponding port checkboxes.
        /// </summary>
        /// <param name="paramObject"></param>
        public void inputSlave1(object paramObject)
        {
            SelectedSlave1 = paramObject.ToString();
        }
        /// <summary>
        /// Function</br>
        /// Executing for the "slave2" comboBoxes, which linkes to the corresponding port checkboxes.
        /// </summary>
        /// <param name="paramObject"></param>
        public void inputSlave2(object paramObject)
        {
            SelectedSlave2 = paramObject.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Executing for the "basicmode" comboBoxes, which linkes to the corresponding port checkboxes.
        /// </summary>
        /// <param name="paramObject"></param>
        public void inputBasicMode(object paramObject)
        {
            SelectedBasicMode = paramObject.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Execute input for "enableSync" comboBox, record the PTP enable state per switch unit and warn about gPTP.
        /// </summary>
        /// <param name="paramObject"></param>
        public void inputEnable(object paramObject)
        {
            // Any value other than the exact text "Enable" counts as disable for the selected
            // switch unit.
            if (paramObject.ToString() == "Enable")
            {
                // Each of the four switch units keeps its own PTP flag, so only the unit selected
                // now is changed.
                switch (ToolConfig.SelectedSwitchUnit)
                {
                        
                    case 0:
                        ToolConfig.Ptpenable = true;
                        break;
                    case 1:
                        ToolConfig.Ptpenable_S1 = true;
                        break;
                    case 2:
                        ToolConfig.Ptpenable_S2 = true;
                        break;
                    case 3:
                        ToolConfig.Ptpenable_S3 = true;
                        break;
                }
                          
            }
            else
            {
                switch (ToolConfig.SelectedSwitchUnit)
                {
                    case 0:
                        ToolConfig.Ptpenable = false;
                        break;
                    case 1:
                        ToolConfig.Ptpenable_S1 = false;
                        break;
                    case 2:
                        ToolConfig.Ptpenable_S2 = false;
                        break;
                    case 3:
                        ToolConfig.Ptpenable_S3 = false;
                        break;
                }              
            }
            // The gPTP flag is read for the same unit, so the warning applies only to that unit.
            bool gptpEnabled = false;
            switch (ToolConfig.SelectedSwitchUnit)
            {
                case 0:
                    gptpEnabled = ToolConfig.gPtpenable;
                    break;
                case 1:
                    gptpEnabled = ToolConfig.gPtpenable_S1;
                    break;
                case 2:
                    gptpEnabled = ToolConfig.gPtpenable_S2;
                    break;
                case 3:
                    gptpEnabled = ToolConfig.gPtpenable_S3;
                    break;
            }
            // The warning is shown only when enabling, never when disabling.
            if (gptpEnabled && paramObject.ToString() == "Enable")
                MessageBox.Show("PTP enabled may cause gPTP configuration being overwritten");
            SelectedEnableSync = paramObject.ToString();            
        }
        public void inputGPIOB1(object paramObject)
        {
            SelectedGPIOB1 = paramObject.ToString();
        }
        public void inputGPIOB2(object paramObject)
        {
            SelectedGPIOB2 = paramObject.ToString();
        }
        /// <summary>
        /// Function</br>
        /// Execute inut for the pDelayReq comboBoxes.
        /// </summary>
        /// <param name="paramObject"></param>
        public void inputPdelayReq(object paramObject)
        {
            pdelayReq = paramObject.ToString();
        }
        /// <summary>
        /// Function</br>
        /// Execute input for the SyncInterval comboBoxes.
        /// </summary>
        /// <param name="paramObject"></param>
        public void inputpSyncInterval(object paramObject)
        {
            SyncInterval = paramObject.ToString();
        }
        #region PTP settings
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets enableSync value. 
        /// </summary>
        public string SelectedEnableSync
        {
            get { return globalPtp9075.SelectedEnableSync; }
            set
            {
                globalPtp9075.SelectedEnableSync = value;
                RaisePropertyChanged("SelectedEnableSync");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "BasicMode" value. 
        /// </summary>
        public string SelectedBasicMode
        {
            get { return globalPtp9075.SelectedBasicMode; }
            set
            {
                globalPtp9075.SelectedBasicMode = value;
                RaisePropertyChanged("SelectedBasicMode");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "Slave0Domain" value. 
        /// </summary>
        public byte Slave0Domain
        {
            get { return globalPtp9075.Slave0Domain; }
            set
            {
                globalPtp9075.Slave0Domain = value;
                RaisePropertyChanged("Slave0Domain");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "Slave1Domain" value. 
        /// </summary>
        public byte Slave1Domain
        {
            get { return globalPtp9075.Slave1Domain; }
            set
            {
                globalPtp9075.Slave1Domain = value;
                RaisePropertyChanged("Slave1Domain");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "Slave2Domain" value. 
        /// </summary>
        public byte Slave2Domain
        {
            get { return globalPtp9075.Slave2Domain; }
            set
            {
                globalPtp9075.Slave2Domain = value;
                RaisePropertyChanged("Slave2Domain");
            }
        }

        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "Slave0Pri" value. 
        /// </summary>
        public byte Slave0Pri
        {
            get { return globalPtp9075.Slave0Pri; }
            set
            {
                globalPtp9075.Slave0Pri = value;
                RaisePropertyChanged("Slave0Pri");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "Slave1Pri" value. 
        /// </summary>
        public byte Slave1Pri
        {
            get { return globalPtp9075.Slave1Pri; }
            set
            {
                globalPtp9075.Slave1Pri = value;
                RaisePropertyChanged("Slave1Pri");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "Slave2Pri" value. 
        /// </summary>
        public byte Slave2Pri
        {
            get { return globalPtp9075.Slave2Pri; }
            set
            {
                globalPtp9075.Slave2Pri = value;
                RaisePropertyChanged("Slave2Pri");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "SelectedSlave0" value. 
        /// </summary>
        public string SelectedSlave0
        {
            get { return globalPtp9075.SelectedSlave0; }
            set
            {
                globalPtp9075.SelectedSlave0 = value;
                RaisePropertyChanged("SelectedSlave0");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "SelectedSlave1" value. 
        /// </summary>
        public string SelectedSlave1
        {
            get { return globalPtp9075.SelectedSlave1; }
            set
            {
                globalPtp9075.SelectedSlave1 = value;
                RaisePropertyChanged("SelectedSlave1");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "SelectedSlave2" value. 
        /// </summary>
        public string SelectedSlave2
        {
            get { return globalPtp9075.SelectedSlave2; }
            set
            {
                globalPtp9075.SelectedSlave2 = value;
                RaisePropertyChanged("SelectedSlave2");
            }
        }

        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "SelctedGPIOB1" value. 
        /// </summary>
        public string SelectedGPIOB1
        {
            get { return globalPtp9075.SelectedGPIOB1; }
            set
            {
                globalPtp9075.SelectedGPIOB1 = value;
                RaisePropertyChanged("SelectedGPIOB1");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "SelctedGPIOB2" value. 
        /// </summary>
        public string SelectedGPIOB2
        {
            get { return globalPtp9075.SelectedGPIOB2; }
            set
            {
                globalPtp9075.SelectedGPIOB2 = value;
                RaisePropertyChanged("SelectedGPIOB2");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "SeyncInterval" value. 
        /// </summary>
        public string SyncInterval
        {
            get { return globalPtp9075.SyncInterval; }
            set
            {
                globalPtp9075.SyncInterval = value;
                RaisePropertyChanged("SyncInterval");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets "pdelayReq" value. 
        /// </summary>
        public string pdelayReq
        {
            get { return globalPtp9075.pdelayReq; }
            set
            {
                globalPtp9075.pdelayReq = value;
                RaisePropertyChanged("pdelayReq");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets the selected checkbox for PPS GPIOB1 pin. 
        /// </summary>
        public bool GPIOB1
        {
            get { return globalPtp9075.GPIOB1; }
            set
            {
                globalPtp9075.GPIOB1 = value;
                RaisePropertyChanged("GPIOB1");
            }
        }

        /// <summary>
        /// Attribute</br>
        /// Gets/Sets the selected checkbox for PPS GPIOB2 pin. 
        /// </summary>
        public bool GPIOB2
        {
            get { return globalPtp9075.GPIOB2; }
            set
            {
                globalPtp9075.GPIOB2 = value;
                RaisePropertyChanged("GPIOB2");
            }
        }

        /// <summary>
        /// Attribute</br>
        /// Gets/Sets the selected checkbox value of SyncInterval.
        /// </summary>
        public bool isIntervalCheck
        {
            get { return globalPtp9075.isIntervalCheck; }
            set
            {
                globalPtp9075.isIntervalCheck = value;
                RaisePropertyChanged("isIntervalCheck");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets the selected checkbox value of pdelayReq.
        /// </summary>
        public bool ispDelayCheck
        {
            get { return globalPtp9075.ispDelayCheck; }
            set
            {
                globalPtp9075.ispDelayCheck = value;
                RaisePropertyChanged("ispDelayCheck");
            }
        }
        #endregion
        #endregion

        #region JSON Config 
        /// <summary>
        /// Function</br>
        /// Method loads global-PTP parameters from the JSON configuration file.
        /// </summary>
        /// <param name="globalPtp9075">Argument passed from GlobalPtp9075VM.cs </param>
        /// <returns>ToolError.TOOL_ERR_OK</returns>
        /// <returns>ToolError.TOOL_ERR_CONFIG_LOAD if unsuccessful</returns>
        private ToolError loadJsonConfig(GlobalPtp9075 globalPtp9075)
        {
            // The JSON section holds one key per setting. A missing key falls back to its own
            // default, but a value that cannot be converted throws and fails the whole load.
            ToolError result = ToolError.TOOL_ERR_OK;
            ConfigHandler configHandler = new ConfigHandler();
            Newtonsoft.Json.Linq.JObject content = new Newtonsoft.Json.Linq.JObject();
            // With no config object loaded, the method fails immediately and the constructor
            // applies its defaults.
            if (ToolConfig.ConfigObj != null)
            {
                content = configHandler.GetGlobalConfig("GlobalPtp9075");
                if (content != null)
                {
                    try
                    {
                        Newtonsoft.Json.Linq.JToken enable = content["SelectedEnableSync"];
                        if (enable != null) { globalPtp9075.SelectedEnableSync = enable.ToString(); }
                        else { globalPtp9075.SelectedEnableSync = "Disable"; }

                        Newtonsoft.Json.Linq.JToken basicmode = content["SelectedBasicMode"];
                        if (basicmode != null) { globalPtp9075.SelectedBasicMode = basicmode.ToString(); }
                        else { globalPtp9075.SelectedBasicMode = "P2P TC+BC"; }

                        Newtonsoft.Json.Linq.JToken slave0 = content["SelectedSlave0"];
                        if (slave0 != null) { globalPtp9075.SelectedSlave0 = slave0.ToString(); }
                        else { globalPtp9075.SelectedSlave0 = "Port4"; }

                        Newtonsoft.Json.Linq.JToken slave0domain = content["Slave0Domain"];
                        // SaveConfig writes the domain and priority values as strings. The
                        // explicit JToken cast converts them back to byte, and a value above 255
                        // throws.
                        if (slave0domain != null) { globalPtp9075.Slave0Domain = (byte)slave0domain; }
                        else { globalPtp9075.Slave0Domain = 0; }

                        Newtonsoft.Json.Linq.JToken slave0pri = content["Slave0Pri"];
                        if (slave0pri != null) { globalPtp9075.Slave0Pri = (byte)slave0pri; }
                        else { globalPtp9075.Slave0Pri = 248; }

                        Newtonsoft.Json.Linq.JToken slave1 = content["SelectedSlave1"];
                        if (slave1 != null) { globalPtp9075.SelectedSlave1 = slave1.ToString(); }
                        else { globalPtp9075.SelectedSlave1 = "Port4"; }

                        Newtonsoft.Json.Linq.JToken slave1domain = content["Slave1Domain"];
                        if (slave1domain != null) { globalPtp9075.Slave1Domain = (byte)slave1domain; }
                        else { globalPtp9075.Slave1Domain = 1; }

                        Newtonsoft.Json.Linq.JToken slave1pri = content["Slave1Pri"];
                        if (slave1pri != null) { globalPtp9075.Slave1Pri = (byte)slave1pri; }
                        else { globalPtp9075.Slave1Pri = 248; }

                        Newtonsoft.Json.Linq.JToken slave2 = content["SelectedSlave2"];
                        if (slave2 != null) { globalPtp9075.SelectedSlave2 = slave2.ToString(); }
                        else { globalPtp9075.SelectedSlave2 = "Port4"; }

                        Newtonsoft.Json.Linq.JToken slave2domain = content["Slave2Domain"];
                        if (slave2domain != null) { globalPtp9075.Slave2Domain = (byte)slave2domain; }
                        else { globalPtp9075.Slave2Domain = 2; }

                        Newtonsoft.Json.Linq.JToken slave2pri = content["Slave2Pri"];
                        if (slave2pri != null) { globalPtp9075.Slave2Pri = (byte)slave2pri; }
                        else { globalPtp9075.Slave2Pri = 248; }

                        // The arrays are taken as stored, with no length check. Later loops index
                        // 0..14, so they rely on at least 15 entries.
                        ObservableCollection<bool> di_slave0jp;
                        if (content["Slave0JoinedPtpPorts"] != null)
                            di_slave0jp = content["Slave0JoinedPtpPorts"].ToObject<Newtonsoft.Json.Linq.JArray>().ToObject<ObservableCollection<bool>>();
                        else
                            di_slave0jp = new ObservableCollection<bool>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                        // The handler is attached before the list is assigned, so the first change
                        // after loading is already reported.
                        di_slave0jp.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                        globalPtp9075.Slave0JoinedPtpPorts = di_slave0jp;

                        ObservableCollection<bool> di_slave1jp;
                        if (content["Slave1JoinedPtpPorts"] != null)
                            di_slave1jp = content["Slave1JoinedPtpPorts"].ToObject<Newtonsoft.Json.Linq.JArray>().ToObject<ObservableCollection<bool>>();
                        else
                            di_slave1jp = new ObservableCollection<bool>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                        di_slave1jp.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                        globalPtp9075.Slave1JoinedPtpPorts = di_slave1jp;

                        ObservableCollection<bool> di_slave2jp;
                        if (content["Slave2JoinedPtpPorts"] != null)
                            di_slave2jp = content["Slave2JoinedPtpPorts"].ToObject<Newtonsoft.Json.Linq.JArray>().ToObject<ObservableCollection<bool>>();
                        else
                            di_slave2jp = new ObservableCollection<bool>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
                        di_slave2jp.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                        globalPtp9075.Slave2JoinedPtpPorts = di_slave2jp;

                        Newtonsoft.Json.Linq.JToken synci = content["SyncInterval"];
                        if (synci != null) { globalPtp9075.SyncInterval = synci.ToString(); }
                        else { globalPtp9075.SyncInterval = "1/8s"; }

                        Newtonsoft.Json.Linq.JToken pdelayr = content["pdelayReq"];
                        if (pdelayr != null) { globalPtp9075.pdelayReq = pdelayr.ToString(); }
                        else { globalPtp9075.pdelayReq = "1s"; }

                        Newtonsoft.Json.Linq.JToken gpioB1 = content["GPIOB1"];
                        // GPIOB1 and GPIOB2 are saved through ToString(), which gives "True" or
                        // "False". The bool cast reads them back from that text.
                        if (gpioB1 != null) { globalPtp9075.GPIOB1 = (bool)gpioB1; }
                        else { globalPtp9075.GPIOB1 = false; }

                        Newtonsoft.Json.Linq.JToken gpioB2 = content["GPIOB2"];
                        if (gpioB2 != null) { globalPtp9075.GPIOB2 = (bool)gpioB2; }
                        else { globalPtp9075.GPIOB2 = false; }

                        Newtonsoft.Json.Linq.JToken gpioB1Selection = content["SelectedGPIOB1"];
                        if (gpioB1Selection != null) { globalPtp9075.SelectedGPIOB1 = gpioB1Selection.ToString(); }
                        else { globalPtp9075.SelectedGPIOB1 = "Local"; }

                        Newtonsoft.Json.Linq.JToken gpioB2Selection = content["SelectedGPIOB2"];
                        if (gpioB2Selection != null) { globalPtp9075.SelectedGPIOB2 = gpioB2Selection.ToString(); }
                        else { globalPtp9075.SelectedGPIOB2 = "Local"; }

                        Newtonsoft.Json.Linq.JToken sendpDelayReq = content["SendPdelayReq"];
                        if (sendpDelayReq != null) { globalPtp9075.SendPdelayReq = (bool)sendpDelayReq; }
                        else { globalPtp9075.SendPdelayReq = true; }

                        Newtonsoft.Json.Linq.JToken assignPriority = content["AssignPriority"];
                        if (assignPriority != null) { globalPtp9075.AssignPriority = (bool)assignPriority; }
                        else { globalPtp9075.AssignPriority = false; }

                        Newtonsoft.Json.Linq.JToken asCapableMaskDef = content["AsCapableMaskDef"];
                        if (asCapableMaskDef != null) { globalPtp9075.AsCapableMaskDef = asCapableMaskDef.ToString(); }
                        else { globalPtp9075.AsCapableMaskDef = "0x7FFF"; }

                        Newtonsoft.Json.Linq.JToken sec = content["DelayTh_Sec"];
                        if (sec != null) { globalPtp9075.DelayTh_Sec = (UInt32)sec; }
                        else { globalPtp9075.DelayTh_Sec = 0; }

                        Newtonsoft.Json.Linq.JToken nanosec = content["DelayTh_NanoSec"];
                        if (nanosec != null) { globalPtp9075.DelayTh_NanoSec = (UInt32)nanosec; }
                        else { globalPtp9075.DelayTh_NanoSec = 524296000; }

                        Newtonsoft.Json.Linq.JToken portRemapEnable = content["PortNumRemappingEnable"];
                        if (portRemapEnable != null) { globalPtp9075.PortNumRemappingEnable = (bool)portRemapEnable; }
                        else { globalPtp9075.PortNumRemappingEnable = false; }

                        ObservableCollection<uint> di_portNumReMapping;
                        if (content["PortNumRemapping"] != null)
                            di_portNumReMapping = content["PortNumRemapping"].ToObject<Newtonsoft.Json.Linq.JArray>().ToObject<ObservableCollection<uint>>();
                        else
                            di_portNumReMapping = new ObservableCollection<uint>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
                        di_portNumReMapping.CollectionChanged += new NotifyCollectionChangedEventHandler(EntryListChanged);
                        globalPtp9075.PortNumRemapping = di_portNumReMapping;

                        Newtonsoft.Json.Linq.JToken oneStepTx0 = content["OneStepTx0"];
                        if (oneStepTx0 != null) { globalPtp9075.OneStepTx0 = (bool)oneStepTx0; }
                        else { globalPtp9075.OneStepTx0 = false; }

                        Newtonsoft.Json.Linq.JToken oneStepTx1 = content["OneStepTx1"];
                        if (oneStepTx1 != null) { globalPtp9075.OneStepTx1 = (bool)oneStepTx1; }
                        else { globalPtp9075.OneStepTx1 = false; }

                        Newtonsoft.Json.Linq.JToken oneStepTx2 = content["OneStepTx2"];
                        if (oneStepTx2 != null) { globalPtp9075.OneStepTx2 = (bool)oneStepTx2; }
                        else { globalPtp9075.OneStepTx2 = false; }

                        Newtonsoft.Json.Linq.JToken signalEnDom0 = content["SignalEnableDomain0"];
                        if (signalEnDom0 != null) { globalPtp9075.SignalEnableDomain0 = (bool)signalEnDom0; }
                        else { globalPtp9075.SignalEnableDomain0 = false; }

                        Newtonsoft.Json.Linq.JToken signalEnDom1 = content["SignalEnableDomain1"];
                        if (signalEnDom1 != null) { globalPtp9075.SignalEnableDomain1 = (bool)signalEnDom1; }
                        else { globalPtp9075.SignalEnableDomain1 = false; }

                        Newtonsoft.Json.Linq.JToken signalEnDom2 = content["SignalEnableDomain2"];
                        if (signalEnDom2 != null) { globalPtp9075.SignalEnableDomain2 = (bool)signalEnDom2; }
                        else { globalPtp9075.SignalEnableDomain2 = false; }

                        Newtonsoft.Json.Linq.JToken vlanSup0 = content["VlanSupport0"];
                        if (vlanSup0 != null) { globalPtp9075.VlanSupport0 = (bool)vlanSup0; }
                        else { globalPtp9075.VlanSupport0 = false; }

                        Newtonsoft.Json.Linq.JToken vlanSup1 = content["VlanSupport1"];
                        if (vlanSup1 != null) { globalPtp9075.VlanSupport1 = (bool)vlanSup1; }
                        else { globalPtp9075.VlanSupport1 = false; }

                        Newtonsoft.Json.Linq.JToken vlanSup2 = content["VlanSupport2"];
                        if (vlanSup2 != null) { globalPtp9075.VlanSupport2 = (bool)vlanSup2; }
                        else { globalPtp9075.VlanSupport2 = false; }

                        Newtonsoft.Json.Linq.JToken vlanSupVID0 = content["VlanSupportVID0"];
                        // Convert.ToUInt16 rejects negative values and values above 65535. Values
                        // 4096..65535 pass here and are rejected later in VlanSupportN_Set.
                        if (vlanSupVID0 != null) { globalPtp9075.VlanSupportVID0 = Convert.ToUInt16(vlanSupVID0); } //Convert.ToUInt16 for implicit conversion of [1,4095] from Json to UShort
                        else { globalPtp9075.VlanSupportVID0 = 1; }

                        Newtonsoft.Json.Linq.JToken vlanSupVID1 = content["VlanSupportVID1"];
                        if (vlanSupVID1 != null) { globalPtp9075.VlanSupportVID1 = Convert.ToUInt16(vlanSupVID1); } //Convert.ToUInt16 for implicit conversion of [1,4095] from Json to UShort
                        else { globalPtp9075.VlanSupportVID1 = 1; }

                        Newtonsoft.Json.Linq.JToken vlanSupVID2 = content["VlanSupportVID2"];
                        if (vlanSupVID2 != null) { globalPtp9075.VlanSupportVID2 = Convert.ToUInt16(vlanSupVID2); } //Convert.ToUInt16 for implicit conversion of [1,4095] from Json to UShort
                        else { globalPtp9075.VlanSupportVID2 = 1; }

                        Newtonsoft.Json.Linq.JToken packetDmacEn = content["PacketDestAddrEnable"];
                        if (packetDmacEn != null) { globalPtp9075.PacketDestAddrEnable = (bool)packetDmacEn; }
                        else { globalPtp9075.PacketDestAddrEnable = false; }

                        Newtonsoft.Json.Linq.JToken packetDmac = content["PacketDestAddr"];
                        if (packetDmac != null) { globalPtp9075.PacketDestAddr = packetDmac.ToString(); }
                        else { globalPtp9075.PacketDestAddr = "01:80:C2:00:00:0E"; }

                        Newtonsoft.Json.Linq.JToken pktEtherTypeEn = content["PacketEtherTypeEnable"];
                        if (pktEtherTypeEn != null) { globalPtp9075.PacketEtherTypeEnable = (bool)pktEtherTypeEn; }
                        else { globalPtp9075.PacketEtherTypeEnable = false; }

                        Newtonsoft.Json.Linq.JToken packetEtherType = content["PacketEtherType"];
                        if (packetEtherType != null) { globalPtp9075.PacketEtherType = packetEtherType.ToString(); }
                        else { globalPtp9075.PacketEtherType = "0x88F7"; }

                        Newtonsoft.Json.Linq.JToken noSyncRecovery = content["NoSyncRecovery"];
                        if (noSyncRecovery != null) { globalPtp9075.NoSyncRecovery = (bool)noSyncRecovery; }
                        else { globalPtp9075.NoSyncRecovery = false; }

                        Newtonsoft.Json.Linq.JToken overwriteClockId = content["OverwriteClockID"];
                        if (overwriteClockId != null) { globalPtp9075.OverwriteClockID = (bool)overwriteClockId; }
                        else { globalPtp9075.OverwriteClockID = false; }

                        Newtonsoft.Json.Linq.JToken timeoutVal = content["TimeoutVal"];
                        // Convert.ToUInt32 accepts both numeric and string tokens.
                        if (timeoutVal != null) { globalPtp9075.TimeoutVal = Convert.ToUInt32(timeoutVal); }
                        else { globalPtp9075.TimeoutVal = 20 * 1000; }

                        result = ToolError.TOOL_ERR_OK;
                    }
                    catch (Exception)
                    {
                        // Any conversion failure is reported as a load failure, without naming the
                        // key that failed.
                        return ToolError.TOOL_ERR_CONFIG_LOAD;
                    }
                }
                else
                {
                    return ToolError.TOOL_ERR_CONFIG_LOAD;
                }
            }
            else
            {
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            return result;
        }

        /// <summary>
        /// Function</br>
        /// Saves global-PTP parameters to the JSON configuration file.
        /// </summary>
        /// <returns> ToolError.TOOL_ERR_OK</returns>
        /// <returns>ToolError.TOOL_ERR_CONFIG_SAVE if unsuccessful </returns>
        public ToolError SaveConfig()
        {
            ToolError result;
            ConfigHandler configHandler = new ConfigHandler();
            // Saving only updates a section that already exists. If GetGlobalConfig returns null,
            // nothing is written and TOOL_ERR_CONFIG_SAVE is returned.
            Newtonsoft.Json.Linq.JObject config = configHandler.GetGlobalConfig("GlobalPtp9075");
            if (config != null)
            {
                try
                {
                    config["SelectedEnableSync"] = SelectedEnableSync;
                    config["SelectedBasicMode"] = SelectedBasicMode;
                    config["Slave0JoinedPtpPorts"] = Newtonsoft.Json.Linq.JArray.FromObject(Slave0JoinedPtpPorts);
                    config["Slave1JoinedPtpPorts"] = Newtonsoft.Json.Linq.JArray.FromObject(Slave1JoinedPtpPorts);
                    config["Slave2JoinedPtpPorts"] = Newtonsoft.Json.Linq.JArray.FromObject(Slave2JoinedPtpPorts);
                    config["SelectedSlave0"] = SelectedSlave0;
                    // Domains and priorities are stored as strings, and loadJsonConfig converts
                    // them back with byte casts.
                    config["Slave0Domain"] = Slave0Domain.ToString();
                    config["Slave0Pri"] = Slave0Pri.ToString();
                    config["SelectedSlave1"] = SelectedSlave1;
                    config["Slave1Domain"] = Slave1Domain.ToString();
                    config["Slave1Pri"] = Slave1Pri.ToString();
                    config["SelectedSlave2"] = SelectedSlave2;
                    config["Slave2Domain"] = Slave2Domain.ToString();
                    config["Slave2Pri"] = Slave2Pri.ToString();
                    config["SyncInterval"] = SyncInterval;
                    config["pdelayReq"] = pdelayReq;
                    config["GPIOB1"] = GPIOB1.ToString();
                    config["GPIOB2"] = GPIOB2.ToString();
                    config["SelectedGPIOB1"] = SelectedGPIOB1;
                    config["SelectedGPIOB2"] = SelectedGPIOB2;
                    config["SendPdelayReq"] = SendPdelayReq;
                    config["AssignPriority"] = AssignPriority;
                    config["AsCapableMaskDef"] = AsCapableMaskDef;
                    config["DelayTh_Sec"] = DelayTh_Sec;
                    config["DelayTh_NanoSec"] = DelayTh_NanoSec;
                    config["PortNumRemappingEnable"] = PortNumRemappingEnable;
                    config["PortNumRemapping"] = Newtonsoft.Json.Linq.JArray.FromObject(PortNumRemapping);
                    config["OneStepTx0"] = OneStepTx0;
                    config["OneStepTx1"] = OneStepTx1;
                    config["OneStepTx2"] = OneStepTx2;
                    config["SignalEnableDomain0"] = SignalEnableDomain0;
                    config["SignalEnableDomain1"] = SignalEnableDomain1;
                    config["SignalEnableDomain2"] = SignalEnableDomain2;
                    config["VlanSupport0"] = VlanSupport0;
                    config["VlanSupport1"] = VlanSupport1;
                    config["VlanSupport2"] = VlanSupport2;
                    config["VlanSupportVID0"] = VlanSupportVID0;
                    config["VlanSupportVID1"] = VlanSupportVID1;
                    config["VlanSupportVID2"] = VlanSupportVID2;
                    config["PacketDestAddrEnable"] = PacketDestAddrEnable;
                    config["PacketDestAddr"] = PacketDestAddr;
                    config["PacketEtherTypeEnable"] = PacketEtherTypeEnable;
                    config["PacketEtherType"] = PacketEtherType;
                    config["NoSyncRecovery"] = NoSyncRecovery;
                    config["OverwriteClockID"] = OverwriteClockID;
                    config["TimeoutVal"] = TimeoutVal;

                    // The change is written only through SetGlobalConfig. Its result is what this
                    // method returns.
                    result = configHandler.SetGlobalConfig("GlobalPtp9075", config);
                }
                catch (Exception)
                {
                    result = ToolError.TOOL_ERR_CONFIG_SAVE;
                }
            }
            else
            {
                result = ToolError.TOOL_ERR_CONFIG_SAVE;
            }
            return result;
        }
        #endregion  JSON Config 

        #region Function Setting Get
        #region ptp_global_settings get
        /// <summary>
        /// Function</br>
        /// Gets basic status through API call to the SDK and references hardware status.
        /// </summary>
        public ICommand GetBasicStatus
        {
            get
            {
                // On the BINARY interface this command is a no-op, so no SDK call is made. The
                // same pattern is used by the other Execute commands.
                return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(getBasicStatus, CanExecute);
            }
        }// GetBasicStatus()

        /// <summary>
        /// Function</br>
        /// Execute basic sync mode by calling the dll APIs.
        /// </summary>
        public ICommand BasicSyncModeExecute
        {
            get
            {
                return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(basicSyncModeExecute, CanExecute);
            }
        }// BasicSyncModeExecute()

        /// <summary>
        /// Function</br>
        /// Execute the basic slave0 settings by calling the dll APIs.
        /// </summary>
        public ICommand BasicSlave0Execute
        {
            get
            {
                return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(basicSlave0Execute, CanExecute);
            }
        }// BasicSlave0Execute()

        /// <summary>
        /// Function</br>
        /// Execute the basic slave1 settings by calling the dll APIs.
        /// </summary>
        public ICommand BasicSlave1Execute
        {
            get
            {
                return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(basicSlave1Execute, CanExecute);
            }
        }// BasicSlave1Execute()

        /// <summary>
        /// Function</br>
        /// Execute the basic slave2 settings by calling the dll APIs.
        /// </summary>
        public ICommand BasicSlave2Execute
        {
            get
            {
                return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(basicSlave2Execute, CanExecute);
            }
        }// BasicSlave2Execute()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_sync_900xB.
        /// </summary>
        public void getBasicStatus()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();

            int result;                // Defines the status of process.
            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            try
            {
                // Getting PTP_system_time enable state.
                byte psys_time_en;
                // Each SDK get writes " OK" on a zero return; otherwise it writes the SdkError
                // name for the raw return value.
                result = ptp_SYS_TIME_EN_get(out psys_time_en);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();

                // The sys-time flag sets the enable selection. Any value other than 0 or 1
                // leaves it unchanged.
                if (psys_time_en is 1)
                {
                    globalPtp9075.SelectedEnableSync = "Enable";
                }
                else if (psys_time_en is 0)
                {
                    globalPtp9075.SelectedEnableSync = "Disable";
                }

                // The basic mode is the port mode the sync step writes to every port: 2 for
                // P2P TC+BC, 4 for GM. Any other value leaves the selection unchanged.
                byte portmode;
                result = ptp_PORTMODE_get(0, out portmode);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                if (portmode == 2)
                    globalPtp9075.SelectedBasicMode = "P2P TC+BC";
                else if (portmode == 4)
                    globalPtp9075.SelectedBasicMode = "GM";

                // Getting Slave0 port id of domain 0.
                byte portid;
                // Slave ports are read by domain id 0, 1 and 2. The number is stored as the port's
                // name in the slave menus, for example "Port4" for port 4.
                result = ptp_slaveportid_get(0, out portid);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.SelectedSlave0 = "Port" + portid;

                // Getting Slave1 port id of domain 1.
                result = ptp_slaveportid_get(1, out portid);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.SelectedSlave1 = "Port" + portid;

                // Getting Slave2 port id of domain 2.
                result = ptp_slaveportid_get(2, out portid);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.SelectedSlave2 = "Port" + portid;

                // Getting domain numbers.
                byte domainnum;
                // Domain numbers are read only from port 4, one call per domain.
                result = ptp_domainnum_get(4, 0, out domainnum);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.Slave0Domain = domainnum;

                result = ptp_domainnum_get(4, 1, out domainnum);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.Slave1Domain = domainnum;

                result = ptp_domainnum_get(4, 2, out domainnum);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.Slave2Domain = domainnum;

                // Getting priority1.
                byte priority;
                result = ptp_priority1_get(0, out priority);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.Slave0Pri = priority;

                result = ptp_priority1_get(1, out priority);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.Slave1Pri = priority;

                result = ptp_priority1_get(2, out priority);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                globalPtp9075.Slave2Pri = priority;

                // Getting DomainMap of 16bit.
                UInt16 domain;
                result = ptp_domainmap_get(0, out domain);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();

                // Bit i of the map marks port i, for example 0x0009 gives ports 0 and 3. Each box
                // takes its bit, so a port whose bit is clear is unchecked.
                for (int i = 0; i < 15; i++)
                {
                    globalPtp9075.Slave0JoinedPtpPorts[i] = ((1 << i) & domain) != 0;
                }
                result = ptp_domainmap_get(1, out domain);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();

                for (int i = 0; i < 15; i++)
                {
                    globalPtp9075.Slave1JoinedPtpPorts[i] = ((1 << i) & domain) != 0;
                }

                result = ptp_domainmap_get(2, out domain);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                ExecLogsNewLine();
                for (int i = 0; i < 15; i++)
                {
                    globalPtp9075.Slave2JoinedPtpPorts[i] = ((1 << i) & domain) != 0;
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// getBasicStatus()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_sync_900xB.
        /// </summary>
        public unsafe void basicSyncModeExecute()
        {
            // Most calls below log their result; the delay threshold call does not. Later failures
            // do not stop the sequence.
            int result = 1;          // Defines the status of process.
            byte Enable = 0;         // Defines whether the enable sync button is enabled or not.
            byte SendMSG = 0;        // Defines whether the sync packet is send or not.
            byte BasicToken = 0;         // Defines port mode
            byte cfggm = 0;          // Enable Sync Behavior 1588
            UInt16 port0 = 1;        // Defines the port 0.
            UInt16 port1 = 1;        // Defines the port 1.
            UInt16 port2 = 1;        // Defines the port 2.
            UInt16 enableportmask = 0;       // Defines enabled ports
            ushort[] portmaskarr = new ushort[3];
            // The default threshold is 0 s plus 500 000 000 ns, which is half a second.
            _PtpTs delaythresh = new _PtpTs { up16Sec = 0, low32Sec = 0, nanoSec = 500000000 };

            //Select enable/disabled and assign  value
            if (SelectedEnableSync == "Enable") { Enable = 1; }
            else if (SelectedEnableSync == "Disable") { Enable = 0; }

            // Select basic mode depending on what was selected.
            if (SelectedBasicMode == "P2P TC+BC")
            {
                // A SelectedBasicMode that matches neither branch leaves SendMSG, BasicToken and
                // cfggm at 0.
                SendMSG = 3;
                BasicToken = 2;
            }
            else if (SelectedBasicMode == "GM")
            {
                SendMSG = 0;
                BasicToken = 4;
                cfggm = 1;
            }

            //Select any other basic mode supported by the targeted hardware
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9075AVA)
            {
                for (int i = 0; i < 3; i++)
                {
                    // 32767 is 0x7FFF, bits 0..14, so all 15 ports are in the protocol mask of
                    // each of the three domains. All three chip families write the same value.
                    portmaskarr[i] = 32767;
                }
                result = ptp_protocolPortmask_set(portmaskarr);
                ExecLogsWriter("Setting Port Mask :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9072AVA) // 4+1 ports, not allow P7 to join domain
            {
                for (int i = 0; i < 3; i++)
                {
                    portmaskarr[i] = 32767;
                }
                result = ptp_protocolPortmask_set(portmaskarr);
                ExecLogsWriter("Setting Port Mask :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }
            else if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA) // 4+1 ports, not allow P4 to join domain
            {
                for (int i = 0; i < 3; i++)
                {
                    portmaskarr[i] = 32767;
                }
                result = ptp_protocolPortmask_set(portmaskarr);
                ExecLogsWriter("Setting Port Mask :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }

            // Set the default delay threshold.
            result = ptp_delaythresh_set(&delaythresh);

            //Script setting: "PTP_Sig_Enable", which should be set in all test cases
            result = ptp_sigenable_set(0);
            ExecLogsWriter("Setting ptp_sigenable_set :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // The global, sys-time, PTP and slave enables all take the same 0/1 value from the
            // Enable selection.
            result = ptp_glenable_set(Enable);
            ExecLogsWriter("Setting ptp_glenable_set :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            /* Enable global time synchronization */
            result = ptp_SYS_TIME_EN_set(Enable);
            ExecLogsWriter("Setting SYS_TIME_EN :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // Setup PTP enable
            result = ptp_PTP_ENABLE_set(Enable);
            ExecLogsWriter("Setting PTP_ENABLE :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            //MASTER_EN
            result = ptp_MASTER_EN_set(15);
            ExecLogsWriter("Setting MASTER_EN :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            result = ptp_SLAVE0_EN_set(Enable);
            ExecLogsWriter("Setting SLAVE0_EN :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            result = ptp_SLAVE1_EN_set(Enable);
            ExecLogsWriter("Setting SLAVE1_EN :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            result = ptp_SLAVE2_EN_set(Enable);
            ExecLogsWriter("Setting SLAVE2_EN :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            //Config gm to make port0 be gm
            result = ptp_cfggm_set(cfggm);
            ExecLogsWriter("Setting CFGGM :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // To enable protocal extension and send exchangeInfo
            result = ptp_exchangeInfo_set(1);
            ExecLogsWriter("Setting ExchangeInfo :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // Setup slave port mask.
            port0 = Selectport2Num(SelectedSlave0);
            // Each call returns a one-bit mask, so the OR gives at most three bits. Slaves on the
            // same port share one bit, for example Port4 three times gives 0x0010.
            port1 = Selectport2Num(SelectedSlave1);
            port2 = Selectport2Num(SelectedSlave2);
            enableportmask |= port0;
            enableportmask |= port1;
            enableportmask |= port2;
            result = ptp_slaveportmask_set(enableportmask);
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // Setup mode for each port.
            for (UInt32 port = 0; port < 16; port++)
            {
                // This loop covers ports 0..15. The slave-mode loop below covers 0..14.
                result = ptp_PORTMODE_set(port, BasicToken);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                result = ptp_portPTP_100TX_set(port, 1);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                /* Enable discard packets that domainNumber is not 0. */
                result = ptp_ETHER_CHECK_ENABLE0_set(port, Enable);
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }

            // LONG: THIS CAN WORK FOR ALL MATCH SIMULATION. SHORT: .. FOR :3075-D This configuration can be used for  TSN_ISS_Sync_Techlist_R2_TP_010x . For 5G is R2-TP-008 === 900XB
            // Enable slave mode for specified ports. 
            for (UInt32 port = 0; port < 15; port++)
            {
                // Enabling the autoasenable_set
                result = ptp_autoasenable_set(port, 1);
                ExecLogsWriter("Setting ptp_autoasenable :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                // Basic mode in slave mode
                result = ptp_portmode_set(port, 0, SendMSG);
                ExecLogsWriter("Setting domain 0 portmode :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                result = ptp_portmode_set(port, 1, SendMSG);
                ExecLogsWriter("Setting domain 1 portmode :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                result = ptp_portmode_set(port, 2, SendMSG);
                ExecLogsWriter("Setting domain 2 portmode :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                result = ptp_oneStepTxSync_set(port, 0);
                ExecLogsWriter("Setting one step Tx sync :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }
            //Finally, script for support 9068B can remap port num from 4 to 0 by SDK default
            if (ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA)
            {
                // The resulting map is ports 4..14 to 0..10 and ports 0..3 to 11..14, for example
                // port 4 to 0 and port 0 to 11. Only the last call's result is logged.
                for (UInt32 port = 0; port < 11; port++)
                    result = ptp_portremapping_set(port + 4, (byte)port);
                result = ptp_portremapping_set(0, 11);
                result = ptp_portremapping_set(1, 12);
                result = ptp_portremapping_set(2, 13);
                result = ptp_portremapping_set(3, 14);

                ExecLogsWriter("Setting port remapping :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }
        }// basicSyncModeExecute()

        /// <summary>
        /// Function</br>
        /// Execute the basic slave0 settings by calling the dll APIs.
        /// </summary>
        public void basicSlave0Execute()
        {
            // The domain 0 map has bit i set for each checked port i.
            int result = 1;   // Defines the status of process.
            byte port = 0;               // Defines the port.
            UInt16 domainmap = 0;        // Defines domain mapping. 
            UInt16 valuev = 1;           // Defines the value to be stored.

            // Setup DomainMap.
            for (int i = 0; i < 15; i++)
            {
                if (globalPtp9075.Slave0JoinedPtpPorts[i] == true)
                {
                    // valuev becomes 2^i by repeated doubling and is reset to 1 after each port.
                    // For example, ports 1 and 4 checked give 2 + 16 = 18.
                    for (int j = 0; j < i; j++)
                    {
                        valuev *= 2;
                    }
                    domainmap += valuev;
                }
                valuev = 1;
            }


            // Select slave port to be used.
            port = Selectport2id(SelectedSlave0);
            result = ptp_slaveportid_set(0, port);        
            ExecLogsWriter("Setting slaveportid :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));


            // Setup slave port priority.
            result = ptp_priority1_set(0, Slave0Pri);
            ExecLogsWriter("Setting slavepriority :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // The slave time domain is written for ports 0..15, but the domain number only for
            // ports 0..14.
            for (uint i = 0; i < 16; i++)
            {
                result = ptp_portSLAVE_TIME_DOMAIN_set(i, 0, Slave0Domain);
                ExecLogsWriter("Setting VALUEFROMUI :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }
            // Setup domain number.
            for (uint i = 0; i < 15; i++)
            {
                result = ptp_domainnum_set(i, 0, Slave0Domain);
                ExecLogsWriter("Setting domainNumber :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }
            // Flag that a port mask has been set.
            if (domainmap != 0)
            {
                portmaskflag = true;
            }
            result = ptp_domainmap_set(0, domainmap);
            ExecLogsWriter("Setting domainMap :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

        }// basicSlave0Execute()

        /// <summary>
        /// Function</br>
        /// Execute the basic slave1 settings by calling the dll APIs.
        /// </summary>
        public void basicSlave1Execute()
        {
            byte port = 0;               // Defines the port.
            UInt16 domain = 0;           // Defines domain mapping. 
            UInt16 valuev = 1;           // Defines the value to be stored.
            int result;                // Defines the status of process.

            // Setup DomainMapping.
            for (int i = 0; i < 15; i++)
            {
                if (globalPtp9075.Slave1JoinedPtpPorts[i] == true)
                {
                    for (int j = 0; j < i; j++)
                    {
                        valuev *= 2;
                    }
                    domain += valuev;
                }
                valuev = 1;
            }

            // Select slave port to be used.
            port = Selectport2id(SelectedSlave1);
            result = ptp_slaveportid_set(1, port);
            ExecLogsWriter("Setting slaveportid :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // Setup slave port priority.
            result = ptp_priority1_set(1, Slave1Pri);
            ExecLogsWriter("Setting slavepriority :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // Setup domain number.
            for (UInt32 i = 0; i < 15; i++)
            {
                result = ptp_domainnum_set(i, 1, Slave1Domain);
                ExecLogsWriter("Setting domainNumber :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }

            for (UInt32 i = 0; i < 16; i++)
            {
                result = ptp_portSLAVE_TIME_DOMAIN_set(i, 1, Slave1Domain);
                ExecLogsWriter("Setting VALUEFROMUI :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }

            // Setup domainmap.
            // Flag that a port mask has been set.
            if (domain != 0)
            {
                portmaskflag = true;
            }
            result = ptp_domainmap_set(1, domain);
            ExecLogsWriter("Setting domainMap :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
        }// basicSlave1Execute()

        /// <summary>
        /// Function</br>
        /// Execute the basic slave2 settings by calling the dll APIs.
        /// </summary>
        public void basicSlave2Execute()
        {
            byte port = 0;               // Defines the port.
            UInt16 domainmap = 0;        // Defines domain mappping.
            UInt16 valuev = 1;           // Defines the value to be stored.
            int result;                // Defines the status of process.

            // Setup DomainMap.
            for (int i = 0; i < 15; i++)
            {
                if (globalPtp9075.Slave2JoinedPtpPorts[i] == true)
                {
                    for (int j = 0; j < i; j++)
                    {
                        valuev *= 2;
                    }
                    domainmap += valuev;
                }
                valuev = 1;
            }


            // Select port to be used.
            port = Selectport2id(SelectedSlave2);
            result = ptp_slaveportid_set(2, port);
            ExecLogsWriter("Setting slaveportid :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // Setup slave port priority.
            result = ptp_priority1_set(2, Slave2Pri);
            ExecLogsWriter("Setting slavepriority :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

            // Setup domain number.
            for (uint i = 0; i < 15; i++)
            {
                result = ptp_domainnum_set(i, 2, Slave2Domain);
                ExecLogsWriter("Setting domainNumber :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }

            for (uint i = 0; i < 16; i++)
            {
                result = ptp_portSLAVE_TIME_DOMAIN_set(i, 2, Slave2Domain);
                ExecLogsWriter("Setting VALUEFROMUI :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
            }

            // Setup domainmap.
            // Flag that a port mask has been set.
            if (domainmap != 0)
            {
                portmaskflag = true;
            }
            result = ptp_domainmap_set(2, domainmap);
            ExecLogsWriter("Setting domainMap :");
            if (result == 0)
                ExecLogsWriter(" OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
        }// basicSlave2Execute()

        /// <summary>
        /// Function</br>
        /// Convert the selected slave string to the corresponding uint value.
        /// </summary>
        /// <param name="selectedslave">The selected slave port selected via the combobox.</param>
        /// <returns>The corresponidng uint value.</returns>
        public UInt16 Selectport2Num(string selectedslave)
        {
            // The method returns a one-hot mask, for example "Port4" gives 1 << 4 = 16. Unknown
            // text returns 1, which is Port0's bit.
            UInt16 portnum = 1;

            if (selectedslave == "Port0") { portnum = portnum; }
            else if (selectedslave == "Port1") { portnum <<= 1; }
            else if (selectedslave == "Port2") { portnum <<= 2; }
            else if (selectedslave == "Port3") { portnum <<= 3; }
            else if (selectedslave == "Port4") { portnum <<= 4; }
            else if (selectedslave == "Port5") { portnum <<= 5; }
            else if (selectedslave == "Port6") { portnum <<= 6; }
            else if (selectedslave == "Port7") { portnum <<= 7; }
            else if (selectedslave == "Port8") { portnum <<= 8; }
            else if (selectedslave == "Port9") { portnum <<= 9; }
            else if (selectedslave == "Port10") { portnum <<= 10; }
            else if (selectedslave == "Port11") { portnum <<= 11; }
            else if (selectedslave == "Port12") { portnum <<= 12; }
            else if (selectedslave == "Port13") { portnum <<= 13; }
            else if (selectedslave == "Port14") { portnum <<= 14; }

            return portnum;

        }// Selectport2Num()

        /// <summary>
        /// Function</br>
        /// Convert the selected slave string to the corresponding hex value.
        /// </summary>
        /// <param name="selectedslave">The selected slave port selected via the combobox.</param>
        /// <returns>The corresponding hex value.</returns>
        public byte Selectport2id(string selectedslave)
        {
            // The method returns the plain port index, for example "Port10" gives 0xa. Unknown
            // text returns 0.
            byte hexvalue = 0;

            if (selectedslave == "Port0") { hexvalue = 0x0; }
            else if (selectedslave == "Port1") { hexvalue = 0x1; }
            else if (selectedslave == "Port2") { hexvalue = 0x2; }
            else if (selectedslave == "Port3") { hexvalue = 0x3; }
            else if (selectedslave == "Port4") { hexvalue = 0x4; }
            else if (selectedslave == "Port5") { hexvalue = 0x5; }
            else if (selectedslave == "Port6") { hexvalue = 0x6; }
            else if (selectedslave == "Port7") { hexvalue = 0x7; }
            else if (selectedslave == "Port8") { hexvalue = 0x8; }
            else if (selectedslave == "Port9") { hexvalue = 0x9; }
            else if (selectedslave == "Port10") { hexvalue = 0xa; }
            else if (selectedslave == "Port11") { hexvalue = 0xb; }
            else if (selectedslave == "Port12") { hexvalue = 0xc; }
            else if (selectedslave == "Port13") { hexvalue = 0xd; }
            else if (selectedslave == "Port14") { hexvalue = 0xe; }

            return hexvalue;

        }// Selectport2id()
        #endregion
        #region ptp_interval get
        /// <summary>
        /// Function</br>
        /// Get interval parameters through API call to the SDK and references hardware status.
        /// </summary>
        public ICommand GetIntervalStatus
        {
            get { return new RelayCommand(getIntervalStatus, CanExecute); }
        }// GetIntervalStatus()

        /// <summary>
        /// Function</br>
        /// Execute the pDelay9075 settings.
        /// </summary>
        public ICommand pDelay9075Execute
        {
            get { return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(pdelay9075Execute, CanExecute); }
        }// pDelay9075Execute()

        /// <summary>
        /// Function</br>
        /// Execute the interval parameters through API call to the SDK.
        /// </summary>
        public ICommand Interval9075Execute
        {
            get { return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(interval9075Execute, CanExecute); }
        }// Interval9075Execute()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest .c for ptp_interval_9075.
        /// </summary>
        public void getIntervalStatus()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();


            bool result1 = ToolConfig.CheckConn(); //Check connection as well.
            if (result1 == false)
            {
                ExecLogsWriter("Connection Failed");
                ExecLogsNewLine();
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            else
            {
                // The try block is empty, so this command only checks the connection and shows the
                // log.
                try
                {
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = RuntimeExecLogs.ToString();
            }
        }// getIntervalStatus()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_interval_9075.
        /// </summary>
        public void interval9075Execute()
        {
            // initlogval is log2 of the interval in seconds, for example "1/8s" gives -3, which is
            // 2^-3 s. valueus is the SDK's conversion of that log value.
            sbyte initlogval = 0;     // Initial value of Log interval.
            UInt16 valueus = 0;       // To store Sync interval in microsecond.
            int result;             // Defines the status of process.

            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();

            ExecLogsWriter("Global PTP - Set Announce Interval Seconds:");
            ExecLogsNewLine();



            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // Check the Syncinterval selected.
            if (globalPtp9075.SyncInterval == "1s")
            {
                initlogval = 0;
                valueus = ptp_log_to_intval(0);
            }
            else if (globalPtp9075.SyncInterval == "2s")
            {
                initlogval = 1;
                valueus = ptp_log_to_intval(1);
            }
            else if (globalPtp9075.SyncInterval == "4s")
            {
                initlogval = 2;
                valueus = ptp_log_to_intval(2);
            }
            else if (globalPtp9075.SyncInterval == "8s")
            {
                initlogval = 3;
                valueus = ptp_log_to_intval(3);
            }
            // The 1/N cases are separate ifs after the else-if chain. Only one can match, and an
            // unknown text leaves log 0, which is 1 s.
            if (globalPtp9075.SyncInterval == "1/32s")
            {
                initlogval = -5;
                valueus = ptp_log_to_intval(-5);
            }
            if (globalPtp9075.SyncInterval == "1/16s")
            {
                initlogval = -4;
                valueus = ptp_log_to_intval(-4);
            }
            if (globalPtp9075.SyncInterval == "1/8s")
            {
                initlogval = -3;
                valueus = ptp_log_to_intval(-3);
            }
            if (globalPtp9075.SyncInterval == "1/4s")
            {
                initlogval = -2;
                valueus = ptp_log_to_intval(-2);
            }
            if (globalPtp9075.SyncInterval == "1/2s")
            {
                initlogval = -1;
                valueus = ptp_log_to_intval(-1);
            }
            try
            {
                for (UInt32 i = 0; i < 15; i++)
                {
                    // For 7x55, the API can work with domain number sync INTERVAL setting function.
                    // For 3075D, the API can work with  Int_logSyncINTERVAL for TSN_ISS_Sync_Techlist_R2_TP_010x
                    result = ptp_initLogSyncIntval_set(i, 0, initlogval);  //For INTERVAL_900XB, int   USER_PORT0_SYNC_INTERVAL
                    // All three domains are written per port, but only the domain 2 result is
                    // logged.
                    result = ptp_initLogSyncIntval_set(i, 1, initlogval);  //For INTERVAL_900XB, int   USER_PORT0_SYNC_INTERVAL
                    result = ptp_initLogSyncIntval_set(i, 2, initlogval);  //For INTERVAL_900XB, int   USER_PORT0_SYNC_INTERVAL
                    ExecLogsWriter("Setting Port " + i.ToString() + " Domain  InitlogInterval :");
                    if (result == 0)
                        ExecLogsWriter(" OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();

                    // For 3075D, the API can also work with  USER_PORTX_SYNC_INTERVAL for TSN_ISS_Sync_Techlist_R2_TP_011
                    result = ptp_curntsyncintval_set(i, 0, valueus);
                    result = ptp_curntsyncintval_set(i, 1, valueus);
                    result = ptp_curntsyncintval_set(i, 2, valueus);
                    ExecLogsWriter("Setting Port " + i.ToString() + " Domain  InitlogInterval :");
                    if (result == 0)
                        ExecLogsWriter(" OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();

                }

                // Please Refer to 802.1AS-REV D3.0, 10.7.2.6 (Page 106)
                // Configure slave port  expected One-step sync message interval for  for each domain
                for (UInt32 i = 0; i < 3; i++)
                {
                    // set oper logsync interval
                    result = ptp_operlogsyncintval_set(i, initlogval);  //Better call 0x2370 SET_USER_PORTX_SYNC_INTERVAL
                    ExecLogsWriter("Setting domain " + i.ToString() + " OperlogsynclogInterval :");
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// interval9075Execute()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_pDelay_9075.
        /// </summary>
        public void pdelay9075Execute()
        {
            // val is log2 of the Pdelay interval, for example "2s" gives 1. An unmatched text
            // keeps 0, which is 1 s.
            sbyte val = 0;        // Initial value of Log interval.
            UInt16 valueus = 0;   // To store Sync interval in microsecond.
            int result;         // Defines the status of process.

            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            ExecLogsWriter("Global PTP - Set Announce Interval Seconds:");

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            // Select pDelay interval.
            if (globalPtp9075.pdelayReq == "1/32s")
            {
                val = -5;
                valueus = ptp_log_to_intval(-5);
            }
            if (globalPtp9075.pdelayReq == "1/16s")
            {
                val = -4;
                valueus = ptp_log_to_intval(-4);
            }

            if (globalPtp9075.pdelayReq == "1/8s")
            {
                val = -3;
                valueus = ptp_log_to_intval(-3);
            }

            if (globalPtp9075.pdelayReq == "1/4s")
            {
                val = -2;
                valueus = ptp_log_to_intval(-2);
            }
            if (globalPtp9075.pdelayReq == "1/2s")
            {
                val = -1;
                valueus = ptp_log_to_intval(-1);
            }
            if (globalPtp9075.pdelayReq == "1s")
            {
                val = 0;
                valueus = ptp_log_to_intval(0);
            }
            if (globalPtp9075.pdelayReq == "2s")
            {
                val = 1;
                valueus = ptp_log_to_intval(1);
            }
            if (globalPtp9075.pdelayReq == "4s")
            {
                val = 2;
                valueus = ptp_log_to_intval(2);
            }
            if (globalPtp9075.pdelayReq == "8s")
            {
                val = 3;
                valueus = ptp_log_to_intval(3);
            }

            try
            {
                // The init, oper and current Pdelay intervals are written for each of ports 0..14.
                for (UInt32 i = 0; i < 15; i++)
                {
                    // For FWC
                    result = ptp_initlogpdelayintval_set(i, val);
                    ExecLogsWriter("Setting Init Log Pdelay Interval : ");
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();

                    // For FWC
                    result = ptp_operlogpdelayintval_set(i, val);
                    ExecLogsWriter("Setting Operation Log Pdelay Interval : ");
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();

                    // For FWC.
                    result = ptp_curntPdelayReqIntval_set(i, valueus);
                    ExecLogsWriter("Setting Current Pdelay Interval : ");
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// pdelay9075Execute()
        #endregion
        #endregion Function Setting Get

        /// <summary>
        /// Function</br>
        /// Doing nothing when command invalid.
        /// </summary>
        public void doNothing()
        {

        }

        #region Function Setting Set
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets sendPdelayReq value. 
        /// </summary>
        public bool SendPdelayReq
        {
            get { return globalPtp9075.SendPdelayReq; }
            set
            {
                globalPtp9075.SendPdelayReq = value;
                RaisePropertyChanged("SendPdelayReq");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets assignPriority value. 
        /// </summary>
        public bool AssignPriority
        {
            get { return globalPtp9075.AssignPriority; }
            set
            {
                globalPtp9075.AssignPriority = value;
                RaisePropertyChanged("AssignPriority");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets asCapableMask value. 
        /// </summary>
        public string AsCapableMaskDef
        {
            get { return globalPtp9075.AsCapableMaskDef; }
            set
            {
                globalPtp9075.AsCapableMaskDef = value;
                RaisePropertyChanged("AsCapableMaskDef");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets delayTh_sec value. 
        /// </summary>
        public UInt32 DelayTh_Sec
        {
            get { return globalPtp9075.DelayTh_Sec; }
            set
            {
                globalPtp9075.DelayTh_Sec = value;
                RaisePropertyChanged("DelayTh_Sec");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets delayTh_nanosec value. 
        /// </summary>
        public UInt32 DelayTh_NanoSec
        {
            get { return globalPtp9075.DelayTh_NanoSec; }
            set
            {
                globalPtp9075.DelayTh_NanoSec = value;
                RaisePropertyChanged("DelayTh_NanoSec");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets portNumReMappingEnable value. 
        /// </summary>
        public bool PortNumRemappingEnable
        {
            get { return globalPtp9075.PortNumRemappingEnable; }
            set
            {
                globalPtp9075.PortNumRemappingEnable = value;
                RaisePropertyChanged("PortNumRemappingEnable");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets portNumReMapping value. 
        /// </summary>
        public ObservableCollection<uint> PortNumRemapping
        {
            get { return globalPtp9075.PortNumRemapping; }
            set
            {
                globalPtp9075.PortNumRemapping = value;
                RaisePropertyChanged("PortNumRemapping");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets oneStepTx0 value. 
        /// </summary>
        public bool OneStepTx0
        {
            get { return globalPtp9075.OneStepTx0; }
            set
            {
                globalPtp9075.OneStepTx0 = value;
                RaisePropertyChanged("OneStepTx0");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets oneStepTx1 value. 
        /// </summary>
        public bool OneStepTx1
        {
            get { return globalPtp9075.OneStepTx1; }
            set
            {
                globalPtp9075.OneStepTx1 = value;
                RaisePropertyChanged("OneStepTx1");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets oneStepTx2 value. 
        /// </summary>
        public bool OneStepTx2
        {
            get { return globalPtp9075.OneStepTx2; }
            set
            {
                globalPtp9075.OneStepTx2 = value;
                RaisePropertyChanged("OneStepTx2");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets signalEnableDomain0 value. 
        /// </summary>
        public bool SignalEnableDomain0
        {
            get { return globalPtp9075.SignalEnableDomain0; }
            set
            {
                globalPtp9075.SignalEnableDomain0 = value;
                RaisePropertyChanged("SignalEnableDomain0");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets signalEnableDomain1 value. 
        /// </summary>
        public bool SignalEnableDomain1
        {
            get { return globalPtp9075.SignalEnableDomain1; }
            set
            {
                globalPtp9075.SignalEnableDomain1 = value;
                RaisePropertyChanged("SignalEnableDomain1");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets signalEnableDomain2 value. 
        /// </summary>
        public bool SignalEnableDomain2
        {
            get { return globalPtp9075.SignalEnableDomain2; }
            set
            {
                globalPtp9075.SignalEnableDomain2 = value;
                RaisePropertyChanged("SignalEnableDomain2");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets vlanSupport0 value. 
        /// </summary>
        public bool VlanSupport0
        {
            get { return globalPtp9075.VlanSupport0; }
            set
            {
                globalPtp9075.VlanSupport0 = value;
                RaisePropertyChanged("VlanSupport0");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets vlanSupport1 value. 
        /// </summary>
        public bool VlanSupport1
        {
            get { return globalPtp9075.VlanSupport1; }
            set
            {
                globalPtp9075.VlanSupport1 = value;
                RaisePropertyChanged("VlanSupport1");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets vlanSupport2 value. 
        /// </summary>
        public bool VlanSupport2
        {
            get { return globalPtp9075.VlanSupport2; }
            set
            {
                globalPtp9075.VlanSupport2 = value;
                RaisePropertyChanged("VlanSupport2");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets vlanSupportVID0 value. 
        /// </summary>
        public UInt16 VlanSupportVID0
        {
            get { return globalPtp9075.VlanSupportVID0; }
            set
            {
                globalPtp9075.VlanSupportVID0 = value;
                RaisePropertyChanged("VlanSupportVID0");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets vlanSupportVID1 value. 
        /// </summary>
        public UInt16 VlanSupportVID1
        {
            get { return globalPtp9075.VlanSupportVID1; }
            set
            {
                globalPtp9075.VlanSupportVID1 = value;
                RaisePropertyChanged("VlanSupportVID1");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets vlanSupportVID2 value. 
        /// </summary>
        public UInt16 VlanSupportVID2
        {
            get { return globalPtp9075.VlanSupportVID2; }
            set
            {
                globalPtp9075.VlanSupportVID2 = value;
                RaisePropertyChanged("VlanSupportVID2");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets packetDestAddrEnable value. 
        /// </summary>
        public bool PacketDestAddrEnable
        {
            get { return globalPtp9075.PacketDestAddrEnable; }
            set
            {
                globalPtp9075.PacketDestAddrEnable = value;
                RaisePropertyChanged("PacketDestAddrEnable");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets packetDestAddr value. 
        /// </summary>
        public string PacketDestAddr
        {
            get { return globalPtp9075.PacketDestAddr; }
            set
            {
                globalPtp9075.PacketDestAddr = value;
                RaisePropertyChanged("PacketDestAddr");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets packetEtherTypeEnable value. 
        /// </summary>
        public bool PacketEtherTypeEnable
        {
            get { return globalPtp9075.PacketEtherTypeEnable; }
            set
            {
                globalPtp9075.PacketEtherTypeEnable = value;
                RaisePropertyChanged("PacketEtherTypeEnable");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets packetEtherType value. 
        /// </summary>
        public string PacketEtherType
        {
            get { return globalPtp9075.PacketEtherType; }
            set
            {
                globalPtp9075.PacketEtherType = value;
                RaisePropertyChanged("PacketEtherType");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets noSyncRecovery value. 
        /// </summary>
        public bool NoSyncRecovery
        {
            get { return globalPtp9075.NoSyncRecovery; }
            set
            {
                globalPtp9075.NoSyncRecovery = value;
                RaisePropertyChanged("NoSyncRecovery");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets overwriteClockID value. 
        /// </summary>
        public bool OverwriteClockID
        {
            get { return globalPtp9075.OverwriteClockID; }
            set
            {
                globalPtp9075.OverwriteClockID = value;
                RaisePropertyChanged("OverwriteClockID");
            }
        }
        /// <summary>
        /// Attribute</br>
        /// Gets/Sets timeoutVal value. 
        /// </summary>
        public UInt32 TimeoutVal
        {
            get { return globalPtp9075.TimeoutVal; }
            set
            {
                globalPtp9075.TimeoutVal = value;
                RaisePropertyChanged("TimeoutVal");
            }
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PortNumREMAPPING_9075.
        /// </summary>
        public void PortRemapping_Set()
        {
            // The set methods log to BinaryExecLogs, while the get and execute commands use
            // RuntimeExecLogs.
            ExecutingResult = "";
            BinaryExecLogs = new StringWriter();
            ExecLogsWriter("Port Number remapping: ");
            int result;    // Defines the result.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                // Remapping values must be unique across all 15 ports. Any duplicate stops the
                // method before anything is written.
                if (PortNumRemappingEnable)
                {
                    // Check the remapping for repeated values.
                    for (int i = 0; i < 15; i++)
                    {
                        for (int j = 0; j < 15; j++)
                        {
                            if (i == j) continue;
                            if (PortNumRemapping[i] == PortNumRemapping[j])
                            {
                                ExecLogsWriter("Repeated Value");
                                ExecutingResult = BinaryExecLogs.ToString();
                                return;
                            }

                        }
                    }

                    // Set the port remapping.
                    for (int i = 0; i < 15; i++)
                    {
                        // The first value above 252 stops the loop. Ports written before it keep
                        // their new values, and remapping is still enabled afterwards.
                        if (PortNumRemapping[i] < 0 || PortNumRemapping[i] > 252)
                        {
                            ExecLogsWriter("Port " + i + " Remapping Value Overflow.");
                            ExecLogsNewLine();
                            break;
                        }
                        else
                        {
                            result = ptp_portremapping_set((uint)i, (byte)PortNumRemapping[i]);
                            // The SDK result is negated before the SdkError name lookup. The same
                            // pattern is used in all the _Set methods.
                            result *= -1;
                        }


                        if (result == 0)
                            ExecLogsWriter("Set port " + i + ": OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                        ExecLogsNewLine();
                    }

                    result = ptp_portremappingen_set(1);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                else
                {                // Disable
                    result = ptp_portremappingen_set(0);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();

                    // Disabling also restores the identity map, port i to i.
                    for (int i = 0; i < 15; i++)
                    {
                        result = ptp_portremapping_set((uint)i, (byte)i);
                        result *= -1;
                        if (result == 0)
                            ExecLogsWriter("OK");
                        else
                            ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                        ExecLogsNewLine();
                    }
                }

            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }// PortRemapping_Set()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_sendPdelayREQ_9075.
        /// </summary>
        public void SendPdelayreq_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("Send Pdelay_req from Master port: ");
            int result;    // Defines the result.
            byte boolval;        // Defines the enable/disable bytes.


            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            // This is a global setting for all master ports, not a per-port one.
            boolval = (globalPtp9075.SendPdelayReq) ? (byte)1 : (byte)0;    // Set the boolean value depending on the button enabled.

            try
            {
                result = ptp_sendPdelayFromMasterPort_set(boolval);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();

            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }// Check for the button value,set and display the state.

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_asCapableMask.
        /// </summary>
        public void asCapableMask_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("asCapableMask: ");
            int result;             // Defines the result.
            UInt32 copyresult;      // Defines the result copy.
            ushort[] portmask;

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            // Check that a mask has been entered.
            if (AsCapableMaskDef == null)
            {
                ExecLogsWriter("Please input asCapableMask");
                ExecutingResult = BinaryExecLogs.ToString();
                return;
            }
            else
            {
                copyresult = 0;
                // Domains 0 and 2 stay at 0x7FFF, all 15 ports. Only the domain 1 mask comes from
                // the user. If parsing fails, string2uint logs the reason and no call is made.
                portmask = new ushort[] { 0x7FFF, 0x0, 0x7FFF };

                // Call convert function for converting string to uint.
                if (string2uint(AsCapableMaskDef, out copyresult))
                {
                    portmask[1] = (ushort)copyresult;
                }
                else
                {
                    return;
                }

                // Call SDK function.
                try
                {
                    result = ptp_protocolPortmask_set(portmask);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = BinaryExecLogs.ToString();
            }

        }// Get the data from input and does the right conversions and assignment required for the inputs.

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_DelayThresholdUnit.
        /// </summary>
        public unsafe void DelayThresholdUnit_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("Delay threshold unit: ");
            int result;    // Defines the result.
            _PtpTs ptp;  // Defines the _PtpTs structure.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            ptp = new _PtpTs();
            if (DelayTh_Sec > 0xffffffff)
            {
                ExecLogsWriter("Input Seconds Overflow.");
                ExecutingResult = BinaryExecLogs.ToString();
                return;
            }
            else if (DelayTh_NanoSec < 1 || DelayTh_NanoSec > 999999999)
            {
                ExecLogsWriter("Input Nanoseconds Overflow.");
                ExecutingResult = BinaryExecLogs.ToString();
                return;
            }
            else
            {
                // Only the low 32 seconds are set, and the upper 16 bits stay 0.
                ptp.low32Sec = DelayTh_Sec;
                ptp.nanoSec = DelayTh_NanoSec;

                try
                {
                    result = ptp_delaythresh_set(&ptp);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }// Get the data from input and does the right conversions and assignment required for the inputs.

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_assignIss_9075.
        /// </summary>
        public void AssignISSpriority_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("Assign ISS priority for packets in switch fabric: ");
            int result;    // Defines the result.
            byte boolVal;        // Defines the enable/disable bytes.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            boolVal = (globalPtp9075.AssignPriority) ? (byte)0x1 : (byte)0x0;   // Set the boolean value depending on the button enabled.

            try
            {
                result = ptp_ISSpriority_en_set(boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {

                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = BinaryExecLogs.ToString();
        }// Check for the button value,set and display the state.

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_oneStepTX_9075.
        /// </summary>
        public void OneStepTx0_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("One-Step TX: Domain 0: ");
            int result;        // Defines the status of process.


            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                byte boolVal = (globalPtp9075.OneStepTx0) ? (byte)0x1 : (byte)0x0;

                for (uint i = 0; i < 15; i++)
                {
                    // On the 9068 chip variants, ports 0..3 are skipped in every per-port loop of
                    // this kind.
                    if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) && i < 4)
                        continue;
                    // Only ports checked for domain 0 get the per-port one-step setting. The
                    // domain-wide one-step flag is written afterwards regardless.
                    if (globalPtp9075.Slave0JoinedPtpPorts[(int)i] == false)
                        continue;
                    result = ptp_oneStepTxSync_set(i, boolVal);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("Set port " + i + ": OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                result = ptp_oneStepEn_set(0, boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }// Check for the button value,set and display the state.

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_oneStepTX_9075.
        /// </summary>
        public void OneStepTx1_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("One-Step TX: Domain 1: ");
            int result;        // Defines the status of process.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                byte boolVal = (globalPtp9075.OneStepTx1) ? (byte)0x1 : (byte)0x0;

                for (uint i = 0; i < 15; i++)
                {
                    if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) && i < 4)
                        continue;
                    if (globalPtp9075.Slave1JoinedPtpPorts[(int)i] == false)
                        continue;
                    result = ptp_oneStepTxSync_set(i, boolVal);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("Set port " + i + ": OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                result = ptp_oneStepEn_set(1, boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }// Check for the button value,set and display the state.

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_oneStepTX_9075.
        /// </summary>
        public void OneStepTx2_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("One-Step TX: Domain 2: ");
            int result;        // Defines the status of process.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                byte boolVal = (globalPtp9075.OneStepTx2) ? (byte)0x1 : (byte)0x0;

                for (uint i = 0; i < 15; i++)
                {
                    if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) && i < 4)
                        continue;
                    if (globalPtp9075.Slave2JoinedPtpPorts[(int)i] == false)
                        continue;
                    result = ptp_oneStepTxSync_set(i, boolVal);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("Set port " + i + ": OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                result = ptp_oneStepEn_set(2, boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }
        /// <summary>
        /// Function</br>
        /// Check for the button value,set and display the state.
        /// </summary>
        public void SignalEnableDomain0_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("Signaling enable per Domains: Domain 0: ");
            int result;    // Defines the result.
            byte boolval;        // Defines the enable/disable bytes.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            boolval = (SignalEnableDomain0) ? (byte)1 : (byte)0;    // Set the boolean value depending on the button enabled.

            try
            {
                result = ptp_signalingen_set(0, boolval);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Check for the button value,set and display the state.
        /// </summary>
        public void SignalEnableDomain1_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("Signaling enable per Domains: Domain 1: ");
            int result;    // Defines the result.
            byte boolval;        // Defines the enable/disable bytes.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            boolval = (SignalEnableDomain1) ? (byte)1 : (byte)0;    // Set the boolean value depending on the button enabled.

            try
            {
                result = ptp_signalingen_set(1, boolval);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }
        /// <summary>
        /// Function</br>
        /// Check for the button value,set and display the state.
        /// </summary>
        public void SignalEnableDomain2_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("Signaling enable per Domains: Domain 2: ");
            int result;    // Defines the result.
            byte boolval;        // Defines the enable/disable bytes.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            boolval = (SignalEnableDomain2) ? (byte)1 : (byte)0;    // Set the boolean value depending on the button enabled.

            try
            {
                result = ptp_signalingen_set(2, boolval);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_CSPDMAC01.
        /// </summary>
        public void PacketDestAddrEnable_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("PTP packet formatted :Customize Destination Address: ");
            ExecLogsNewLine();
            int result;    // Defines the result.


            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                byte boolval = (PacketDestAddrEnable) ? (byte)1 : (byte)0;
                for (uint i = 0; i < 15; i++)
                {
                    if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) && i < 4)
                        continue;
                    // Only ports that belong to at least one of the three domains are written.
                    if ((globalPtp9075.Slave0JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave1JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave2JoinedPtpPorts[(int)i] == false))
                        continue;
                    result = privevio_ptp_custom_DAMAC01_enable_set(i, boolval);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("Set port " + i + ": OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }

            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecLogsNewLine();
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_CSPDMAC01.
        /// </summary>
        public void PacketDestAddr_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("PTP packet formatted :MACADDRESS: ");
            ExecLogsNewLine();
            int result;                // Defines the result.
            byte[] input;                // Defines the inputs.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                string[] words = PacketDestAddr.Split(':');
                input = new byte[6];
                // At least six colon-separated groups are needed, and any groups after the sixth
                // are ignored. Each group is read as hex without a 0x prefix, for example "0E"
                // gives 14.
                if (words.Length < 6)
                {
                    ExecLogsWriter("Invalid MAC Address");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
                for (int i = 0; i < 6; ++i)
                {
                    UInt32 num = Convert.ToUInt32(words[i], 16);    // Convert each octet into unsigned integer.
                    // Values above 0xff are rejected here. A non-hex group throws instead and is
                    // logged by the catch below.
                    if (num > 0xff)                   // Stop if the number exceeds 0xff.
                    {
                        ExecLogsWriter("Please input Hex value of DMAC (without prefix 0x).");
                        ExecutingResult = BinaryExecLogs.ToString();
                        return;
                    }
                    input[i] = (byte)num;
                }

                for (uint i = 0; i < 15; i++)
                {
                    if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) && i < 4)
                        continue;
                    if ((globalPtp9075.Slave0JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave1JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave2JoinedPtpPorts[(int)i] == false))
                        continue;
                    result = privevio_ptp_custom_DAMAC01_set(i, input);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("Set port " + i + ": OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }

            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
            }
            ExecLogsNewLine();
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_CSPDMAC02.
        /// </summary>
        public void PacketEtherTypeEnable_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("PTP packet formatted :Customize EtherType: ");
            ExecLogsNewLine();
            int result;    // Defines the result.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                byte boolval = (PacketEtherTypeEnable) ? (byte)1 : (byte)0;
                for (uint i = 0; i < 15; i++)
                {
                    if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) && i < 4)
                        continue;
                    if ((globalPtp9075.Slave0JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave1JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave2JoinedPtpPorts[(int)i] == false))
                        continue;
                    result = privevio_ptp_custom_etherType_enable_set(i, boolval);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("Set port " + i + ": OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
            }
            ExecLogsNewLine();
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_CSPDMAC02.
        /// </summary>
        public void PacketEtherType_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("PTP packet formatted :Customize EtherType: ");
            ExecLogsNewLine();
            int result;    // Defines the result.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                UInt32 input = 0;
                // The text is always parsed as hex, with or without 0x, so "0x88F7" and "88F7"
                // both give 35063. On failure string2uint has already logged the reason.
                if (!string2uint(PacketEtherType, out input))
                {
                    return;
                }
                // Values below 0x600 are rejected.
                if (input < 0x600 || input > 0xffff)
                {
                    ExecLogsWriter("Input EtherType Overflow");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
                for (uint i = 0; i < 15; i++)
                {
                    if ((ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AVA || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.Savedchip == ToolConfig.Chip.NORVOLIO9068BA) && i < 4)
                        continue;
                    if ((globalPtp9075.Slave0JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave1JoinedPtpPorts[(int)i] == false) && (globalPtp9075.Slave2JoinedPtpPorts[(int)i] == false))
                        continue;
                    result = privevio_ptp_custom_etherType_set(i, (UInt16)input);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("Set port " + i + ": OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
            }
            ExecLogsNewLine();
            ExecutingResult = BinaryExecLogs.ToString();
        }
        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_QTAG_9065.
        /// </summary>
        public void VlanSupport0_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("VLAN support: Domain 0: ");
            int result;    // Defines the result.


            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }
            // A VLAN ID has 12 bits, so 4095 is the largest allowed value.
            if (VlanSupportVID0 > 4095)
            {
                ExecLogsWriter("Input Domain0 VID Overflow.");
                ExecutingResult = BinaryExecLogs.ToString();
                return;
            }
            else
            {
                try
                {
                    byte boolval = (VlanSupport0) ? (byte)1 : (byte)0;
                    PtpQTaginfo ptpqTaginfo = new PtpQTaginfo();
                    // Only the first of the two tag entries is used, and the second is written as
                    // zero and disabled.
                    ptpqTaginfo.qtag = new PtpQTag[2];
                    ptpqTaginfo.qtag[0].tci = VlanSupportVID0;
                    ptpqTaginfo.qtag[0].enable = boolval;
                    ptpqTaginfo.qtag[1].tci = 0;
                    ptpqTaginfo.qtag[1].enable = 0;
                    ptpqTaginfo.fix = 1;
                    ptpqTaginfo.enable = boolval;           //Control module enable
                    result = ptp_tag_set(0, ref ptpqTaginfo);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                }
                ExecLogsNewLine();
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }
        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_QTAG_9065.
        /// </summary>
        public void VlanSupport1_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("VLAN support: Domain 1: ");
            int result;    // Defines the result.


            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }
            if (VlanSupportVID1 > 4095)
            {
                ExecLogsWriter("Input Domain1 VID Overflow.");
                ExecutingResult = BinaryExecLogs.ToString();
                return;
            }
            else
            {
                try
                {
                    byte boolval = (VlanSupport1) ? (byte)1 : (byte)0;
                    PtpQTaginfo ptpqTaginfo = new PtpQTaginfo();
                    ptpqTaginfo.qtag = new PtpQTag[2];
                    ptpqTaginfo.qtag[0].tci = VlanSupportVID1;
                    ptpqTaginfo.qtag[0].enable = boolval;
                    ptpqTaginfo.qtag[1].tci = 0;
                    ptpqTaginfo.qtag[1].enable = 0;
                    ptpqTaginfo.fix = 1;
                    ptpqTaginfo.enable = boolval;           //Control module enable
                    result = ptp_tag_set(1, ref ptpqTaginfo);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                }
                ExecLogsNewLine();
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }
        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_QTAG_9065.
        /// </summary>
        public void VlanSupport2_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("VLAN support: Domain 2: ");
            int result;    // Defines the result.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            if (VlanSupportVID2 > 4095)
            {
                ExecLogsWriter("Input Domain2 VID Overflow.");
                ExecutingResult = BinaryExecLogs.ToString();
                return;
            }
            else
            {
                try
                {
                    byte boolval = (VlanSupport2) ? (byte)1 : (byte)0;
                    PtpQTaginfo ptpqTaginfo = new PtpQTaginfo();
                    ptpqTaginfo.qtag = new PtpQTag[2];
                    ptpqTaginfo.qtag[0].tci = VlanSupportVID2;
                    ptpqTaginfo.qtag[0].enable = boolval;
                    ptpqTaginfo.qtag[1].tci = 0;
                    ptpqTaginfo.qtag[1].enable = 0;
                    ptpqTaginfo.fix = 1;
                    ptpqTaginfo.enable = boolval;           //Control module enable
                    result = ptp_tag_set(2, ref ptpqTaginfo);
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                }
                ExecLogsNewLine();
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }
        /// <summary>
        /// Function</br>
        /// Check for the button value,set and display the state.
        /// </summary>
        public void NoSyncRecovery_Set()
        {
            ExecutingResult = "";
            ExecLogsWriter("No Sync recovery if no Sync/follow-up received from slave port: ");
            int result;    // Defines the status of process.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            try
            {
                byte boolVal = (globalPtp9075.NoSyncRecovery) ? (byte)0x1 : (byte)0x0;   // Set the boolean value depending on the button enabled.

                result = ptp_skipfirstbootrecovery_set(boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
                // The same flag is applied to all three domains, after the global skip-recovery
                // flag.
                result = ptp_silenceifneversynced_set((Byte)0, boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("Set Domain 0: OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
                result = ptp_silenceifneversynced_set((Byte)1, boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("Set Domain 1: OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
                result = ptp_silenceifneversynced_set((Byte)2, boolVal);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("Set Domain 2: OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_overwritePTPID.
        /// </summary>
        public void OverwriteClockID_Set()
        {
            ExecutingResult = "";

            ExecLogsWriter("Overwrite my ClockID into sync/follow-up: ");
            int result;    // Defines the result.
            byte boolval;        // Defines the enable/disable bytes.

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = BinaryExecLogs.ToString();
                    return;
                }
            }

            boolval = (OverwriteClockID) ? (byte)1 : (byte)0;    // Set the boolean value depending on the button enabled.

            try
            {
                result = ptp_overwritePTPID_set(boolval);
                result *= -1;
                if (result == 0)
                    ExecLogsWriter("OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = BinaryExecLogs.ToString();

        }// Check for the button value,set and display the state.

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp.firstbootuptimetarget.
        /// </summary>
        public void Timeout_Set()
        {
            {
                ExecutingResult = "";

                ExecLogsWriter("Timeout value for not receive sync/follow up: ");
                int result;    // Defines the result.

                if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
                {
                    bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                    if (result1 == false)
                    {
                        ExecLogsWriter("Connection Failed");
                        ExecutingResult = BinaryExecLogs.ToString();
                        return;
                    }
                }

                try
                {
                    // Convert.ToUInt16 throws above 65535. The catch below logs that, and no SDK
                    // call is made.
                    result = ptp_firstbootuptimetarget_set(Convert.ToUInt16(TimeoutVal));
                    result *= -1;
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                catch (Exception e)
                {
                    ExecLogsWriter(e.ToString());
                    ExecLogsNewLine();
                }
                ExecutingResult = BinaryExecLogs.ToString();
            }
        }
        #region Check ui input
        /// <summary>
        /// Function</br>
        /// Converts string to uint and then outputs the integer value in an "out" variable.
        /// </summary>
        /// <param name="StrName">Input string.</param>
        /// <param name="result">Output "result" integer.</param>
        public bool string2uint(String StrName, out UInt32 result)
        {
            result = 0;
            try
            {
                // The Parse calls only validate the input, so format and overflow errors reach the
                // catches. The value itself comes from Convert.ToUInt32 base 16, which accepts an
                // optional 0x prefix.
                if (StrName.StartsWith("0x") || StrName.StartsWith("0X"))
                    UInt32.Parse(StrName.Substring(2), System.Globalization.NumberStyles.HexNumber);
                else
                    UInt32.Parse(StrName, System.Globalization.NumberStyles.HexNumber);
                result = Convert.ToUInt32(StrName, 16);
                return true;
            }
            catch (System.OverflowException)
            {
                ExecLogsWriter("Input Overflow");
                if (NotBinaryMode)
                {
                    ExecutingResult = RuntimeExecLogs.ToString();
                }
                else
                {
                    ExecutingResult = BinaryExecLogs.ToString();
                }

                return false;
            }
            catch (Exception)
            {
                ExecLogsWriter("Invalid Format");
                if (NotBinaryMode)
                {
                    ExecutingResult = RuntimeExecLogs.ToString();
                }
                else
                {
                    ExecutingResult = BinaryExecLogs.ToString();
                }

                return false;
            }

        }
        #endregion

        /// <summary>
        /// Function</br>
        /// Test all the global PTP parameters at the same time.
        /// </summary>
        public ICommand TestSet
        {
            get { return new RelayCommand(testSet, CanExecute); }
        }// TestSet()
 
        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_GlobalGetAll.
        /// </summary>
        public ICommand GlobalGet
        {
            get { return new RelayCommand(globalGet, CanExecute); }
        }// GlobalGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_TimeoutGetAll.
        /// </summary>
        public ICommand TimeoutGet
        {
            get { return new RelayCommand(timeoutGet, CanExecute); }
        }// TimeoutGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_DelayGetAll.
        /// </summary>
        public ICommand DelayGet
        {
            get { return new RelayCommand(delayGet, CanExecute); }
        }// DelayGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PortGetAll.
        /// </summary>
        public ICommand PortGet
        {
            get { return new RelayCommand(portGet, CanExecute); }
        }// PortGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_OneStepGetAll.
        /// </summary>
        public ICommand OneStepGet
        {
            get { return new RelayCommand(oneStepGet, CanExecute); }
        }// OneStepGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_SignalGetAll.
        /// </summary>
        public ICommand SignalGet
        {
            get { return new RelayCommand(signalGet, CanExecute); }
        }// SignalGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_VlanGetAll.
        /// </summary>
        public ICommand VlanGet
        {
            get { return new RelayCommand(vlanGet, CanExecute); }
        }// VlanGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PtpGetAll.
        /// </summary>
        public ICommand PtpGet
        {
            get { return new RelayCommand(ptpGet, CanExecute); }
        }// PtpGetAll()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_BehaviorGetAll.
        /// </summary>
        public ICommand BehaviorGet
        {
            get { return new RelayCommand(behaviorGet, CanExecute); }
        }

        /// <summary>
        /// Function</br>
        /// Call the functions all together.
        /// </summary>
        public void testSet()
        {
            // The steps run in a fixed order, each with its own connection check and log. A
            // failure in one step does not stop the later steps.
            PortRemapping_Set();
            SendPdelayreq_Set();
            asCapableMask_Set();
            DelayThresholdUnit_Set();
            AssignISSpriority_Set();
            OneStepTx0_Set();
            OneStepTx1_Set();
            OneStepTx2_Set();
            SignalEnableDomain0_Set();
            SignalEnableDomain1_Set();
            SignalEnableDomain2_Set();
            PacketDestAddrEnable_Set();
            PacketDestAddr_Set();
            PacketEtherTypeEnable_Set();
            PacketEtherType_Set();
            VlanSupport0_Set();
            VlanSupport1_Set();
            VlanSupport2_Set();
            NoSyncRecovery_Set();
            OverwriteClockID_Set();
        }// testSet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PortGetAll.
        /// </summary>
        public void portGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            byte enable = 0;
            ExecLogsWriter("ptp_portremappingen_get: ");
            try
            {
                ptp_portremappingen_get(out enable);
                ExecLogsWriter(enable + "");
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("ptp_portremapping_get: ");
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    ptp_portremapping_get((uint)i, out enable);
                    ExecLogsWriter("port" + i + ": " + enable);
                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }


            ExecutingResult = RuntimeExecLogs.ToString();
        }// portGet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_DelayGetAll.
        /// </summary>
        public void delayGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";

            _PtpTs enable = new _PtpTs();
            ExecLogsWriter("ptp_delaythresh_get: ");
            try
            {
                ptp_delaythresh_get(out enable);
                ExecLogsWriter("low32Sec:" + enable.low32Sec + "\n");
                ExecLogsWriter("nanoSec:" + enable.nanoSec + "\n");
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = RuntimeExecLogs.ToString();
        }// delayGet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_GlobalGetAll.
        /// </summary>
        public void globalGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            byte enable = 0;
            ExecLogsWriter("ptp_sendPdelayFromMasterPort_get: ");
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    ptp_sendPdelayFromMasterPort_get(out enable);
                    ExecLogsWriter("port" + i + ": " + enable);
                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("ptp_ISSpriority_en_get: ");
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    ptp_ISSpriority_en_get(out enable);
                    ExecLogsWriter("port" + i + ": " + enable);
                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("ptp_protocolPortmask_get: ");
            ushort[] maskval = new ushort[3];
            try
            {
                ptp_protocolPortmask_get(maskval);
                // The three masks are joined with no separator, so 32767, 0 and 32767 print as
                // "32767032767".
                ExecLogsWriter(maskval[0] + "" + maskval[1] + "" + maskval[2]);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = RuntimeExecLogs.ToString();
        }// globalGet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_TimeoutGetAll.
        /// </summary>
        public void timeoutGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            UInt16 timeoutTime = 0;
            ExecLogsWriter("ptp_firstbootuptimetarget_get: ");
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    ptp_firstbootuptimetarget_get(out timeoutTime);
                    TimeoutVal = Convert.ToUInt32(timeoutTime);
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// timeoutGet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_OneStepGetAll.
        /// </summary>
        public void oneStepGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            byte enable = 0;
            ExecLogsWriter("ptp_oneStepEn_get: ");
            try
            {
                ptp_oneStepEn_get(0, out enable);
                ExecLogsWriter("domain0: " + enable);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            try
            {
                ptp_oneStepEn_get(1, out enable);
                ExecLogsWriter("domain1: " + enable);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            try
            {
                ptp_oneStepEn_get(2, out enable);
                ExecLogsWriter("domain2: " + enable);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("ptp_oneStepTxSync_get: ");
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    ptp_oneStepTxSync_get((uint)i, out enable);
                    ExecLogsWriter("port" + i + ": " + enable);
                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// oneStepGet

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_SignalGetAll.
        /// </summary>
        public void signalGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            byte enable = 0;
            ExecLogsWriter("ptp_signalingen_get: ");
            try
            {
                ptp_signalingen_get(0, out enable);
                ExecLogsWriter("domain 0: " + enable);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            try
            {
                ptp_signalingen_get(1, out enable);
                ExecLogsWriter("domain 1: " + enable);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            try
            {
                ptp_signalingen_get(2, out enable);
                ExecLogsWriter("domain 2: " + enable);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// signalGet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_VlanGetAll.
        /// </summary>
        public void vlanGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            ExecLogsWriter("ptp_tag_get: ");
            PtpQTaginfo ptpqTaginfo = new PtpQTaginfo();
            try
            {
                ExecLogsWriter("domain0: ");
                ptp_tag_get(0, out ptpqTaginfo);
                ExecLogsWriter("ptpqTaginfo.qtag[0].tci: " + ptpqTaginfo.qtag[0].tci + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[0].enable: " + ptpqTaginfo.qtag[0].enable + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[1].tci: " + ptpqTaginfo.qtag[1].tci + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[1].enable: " + ptpqTaginfo.qtag[1].enable + "\n");
                ExecLogsWriter("ptpqTaginfo.fix: " + ptpqTaginfo.fix + "\n");
                ExecLogsWriter("ptpqTaginfo. enable: " + ptpqTaginfo.enable + "\n");
                ExecLogsWriter("ptpqTaginfo.tagLength: " + ptpqTaginfo.tagLength + "\n");
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            try
            {
                ExecLogsWriter("domain1: ");
                ptp_tag_get(1, out ptpqTaginfo);
                ExecLogsWriter("ptpqTaginfo.qtag[0].tci: " + ptpqTaginfo.qtag[0].tci + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[0].enable: " + ptpqTaginfo.qtag[0].enable + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[1].tci: " + ptpqTaginfo.qtag[1].tci + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[1].enable: " + ptpqTaginfo.qtag[1].enable + "\n");
                ExecLogsWriter("ptpqTaginfo.fix: " + ptpqTaginfo.fix + "\n");
                ExecLogsWriter("ptpqTaginfo. enable: " + ptpqTaginfo.enable + "\n");
                ExecLogsWriter("ptpqTaginfo.tagLength: " + ptpqTaginfo.tagLength + "\n");
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            try
            {
                ExecLogsWriter("domain2: ");
                ptp_tag_get(2, out ptpqTaginfo);
                ExecLogsWriter("ptpqTaginfo.qtag[0].tci: " + ptpqTaginfo.qtag[0].tci + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[0].enable: " + ptpqTaginfo.qtag[0].enable + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[1].tci: " + ptpqTaginfo.qtag[1].tci + "\n");
                ExecLogsWriter("ptpqTaginfo.qtag[1].enable: " + ptpqTaginfo.qtag[1].enable + "\n");
                ExecLogsWriter("ptpqTaginfo.fix: " + ptpqTaginfo.fix + "\n");
                ExecLogsWriter("ptpqTaginfo. enable: " + ptpqTaginfo.enable + "\n");
                ExecLogsWriter("ptpqTaginfo.tagLength: " + ptpqTaginfo.tagLength + "\n");
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// vlanGet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PtpGetAll.
        /// </summary>
        public unsafe void ptpGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            byte enable = 0;
            ExecLogsWriter("privevio_ptp_custom_DAMAC01_enable_get: ");
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    privevio_ptp_custom_DAMAC01_enable_get((uint)i, out enable);
                    ExecLogsWriter("port" + i + ": " + enable);
                    ExecLogsNewLine();
                }

            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("privevio_ptp_custom_DAMAC01_get: ");
            byte[] smac = new byte[6];
            string reg = "";
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    // The array is pinned while the native call writes six bytes into it.
                    fixed (byte* p = &smac[0])
                    {
                        privevio_ptp_custom_DAMAC01_get((uint)i, p);
                    }
                    for (int j = 0; j < 6; j++)
                    {
                        reg += smac[j] + ",";
                    }
                    ExecLogsWriter("port" + i + ": " + reg);
                    ExecLogsNewLine();
                    reg = "";
                }

            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("privevio_ptp_custom_etherType_enable_get: ");
            try
            {
                for (int i = 0; i < 15; i++)
                {
                    privevio_ptp_custom_etherType_enable_get((uint)i, out enable);
                    ExecLogsWriter("port" + i + ": " + enable);
                    ExecLogsNewLine();
                }

            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("privevio_ptp_custom_etherType_get: ");
            try
            {
                UInt16 etherType;
                for (int i = 0; i < 15; i++)
                {
                    privevio_ptp_custom_etherType_get((uint)i, out etherType);
                    ExecLogsWriter("port" + i + ": " + etherType);
                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// ptpGet()

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_BehaviorGetAll.
        /// </summary>
        public void behaviorGet()
        {
            RuntimeExecLogs = new StringWriter();
            ExecutingResult = "";
            byte enable = 0;
            ExecLogsWriter("ptp_skipfirstbootrecovery_get: ");
            try
            {
                ptp_skipfirstbootrecovery_get(out enable);
                ExecLogsWriter(enable + "");
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("ptp_silenceifneversynced_get: ");
            try
            {
                ptp_silenceifneversynced_get(0, out enable);
                ExecLogsWriter("domain0: " + enable);
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecLogsWriter("ptp_overwritePTPID_get: ");
            try
            {
                ptp_overwritePTPID_get(out enable);
                ExecLogsWriter(enable + "");
                ExecLogsNewLine();
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }// behaviorGet()
        #endregion Function Setting Set

        #region Function PPS Setting 
        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PPSGetAll.
        /// </summary>
        public ICommand GetPPSStatus
        {
            get { return new RelayCommand(getPPSStatus, CanExecute); }
        }
        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PPSChannel0.
        /// </summary>
        public ICommand GPIOB19075Execute
        {
            get { return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(gpioB19075Execute, CanExecute); }
        }
        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_PPSChannelandCAPINT3.
        /// </summary>
        public ICommand GPIOB29075Execute
        {
            get { return (ToolConfig.SavedIF == ToolConfig.Interface.BINARY) ? new RelayCommand(doNothing, CanExecute) : new RelayCommand(gpioB29075Execute, CanExecute); }
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_ppsGet.
        /// </summary>
        public void getPPSStatus()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int result;
            byte enable;
            _TAICFG_S cfg = new _TAICFG_S();
            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            try
            {
                // The 0/1 enable flag ticks the pin's box. The clock source is the clk_sel of the
                // channel's TAI configuration, read next when the flag was read.
                result = ptp_ppsenable_get(0, out enable);
                GPIOB1 = enable == 1;
                if (result == 0)
                    result = ptp_tai_cfg_get(0, out cfg);

                // The values 0..4 map to the same clock names used for clk_sel in
                // gpioB19075Execute. Any other value leaves the selection unchanged.
                if (cfg.clk_sel == 0)
                    SelectedGPIOB1 = "Master";
                else if (cfg.clk_sel == 1)
                    SelectedGPIOB1 = "Local";
                else if (cfg.clk_sel == 2)
                    SelectedGPIOB1 = "Slave 0";
                else if (cfg.clk_sel == 3)
                    SelectedGPIOB1 = "Slave 1";
                else if (cfg.clk_sel == 4)
                    SelectedGPIOB1 = "Slave 2";

                ExecLogsWriter("Getting GPIOB1 Data :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();

                result = ptp_ppsenable_get(1, out enable);
                GPIOB2 = enable == 1;
                cfg = new _TAICFG_S();
                if (result == 0)
                    result = ptp_tai_cfg_get(1, out cfg);

                if (cfg.clk_sel == 0)
                    SelectedGPIOB2 = "Master";
                else if (cfg.clk_sel == 1)
                    SelectedGPIOB2 = "Local";
                else if (cfg.clk_sel == 2)
                    SelectedGPIOB2 = "Slave 0";
                else if (cfg.clk_sel == 3)
                    SelectedGPIOB2 = "Slave 1";
                else if (cfg.clk_sel == 4)
                    SelectedGPIOB2 = "Slave 2";

                ExecLogsWriter("Getting GPIOB2 Data :");
                if (result == 0)
                    ExecLogsWriter(" OK");
                else
                    ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                ExecLogsNewLine();



            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_ppsChannel0.
        /// </summary>
        public void gpioB19075Execute()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int result;    // Defines the result.
            _TAICFG_S cfg;
            cfg = new _TAICFG_S();
            // These fields are fixed for both pins: periodic, 25 % duty cycle, period amount,
            // rising edge and square wave. Only clk_sel comes from the UI.
            cfg.func_sel = 1; //periodic
            cfg.dc = 2; // 25%
            cfg.amt = 1; //period
            cfg.capture_det = 0; // rising_edge
            cfg.amt_unit = 3;
            cfg.gene_mode = 2;// square wave
            byte select = 0;

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            try
            {

                // An unchecked pin only disables PPS output. Its clock source is neither sent nor
                // changed.
                if (globalPtp9075.GPIOB1)
                {
                    // Text that matches none of the names keeps select at 0, the Master source.
                    if (globalPtp9075.SelectedGPIOB1 == "Master")
                    {
                        select = 0;
                    }
                    else if (globalPtp9075.SelectedGPIOB1 == "Local")
                    {
                        select = 1;
                    }
                    else if (globalPtp9075.SelectedGPIOB1 == "Slave 0")
                    {
                        select = 2;
                    }
                    else if (globalPtp9075.SelectedGPIOB1 == "Slave 1")
                    {
                        select = 3;
                    }
                    else if (globalPtp9075.SelectedGPIOB1 == "Slave 2")
                    {
                        select = 4;
                    }
                    cfg.clk_sel = select;
                    result = ptp_tai_cfg_set(0, cfg);
                    ExecLogsWriter("Setting GPIOB1 :");
                    if (result == 0)
                        ExecLogsWriter(" OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                    ExecLogsNewLine();
                    // The channel is configured first and enabled afterwards, with the same index
                    // 0 for GPIOB1.
                    result = ptp_ppsenable_set(0, 1);
                    ExecLogsWriter("Setting GPIOB1 :");
                    if (result == 0)
                        ExecLogsWriter(" OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
                else
                {
                    result = ptp_ppsenable_set(0, 0);
                    ExecLogsWriter("Setting GPIOB1 :");
                    if (result == 0)
                        ExecLogsWriter(" OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Function</br>
        /// Reference test/sdkTest.c for ptp_ppsChannelandCAPINT3.
        /// </summary>
        public void gpioB29075Execute()
        {
            ExecutingResult = "";
            RuntimeExecLogs = new StringWriter();
            int result;    // Defines the result.
            _TAICFG_S cfg;
            cfg = new _TAICFG_S();
            cfg.func_sel = 1;
            cfg.dc = 2;
            cfg.amt = 1;
            cfg.capture_det = 0;
            cfg.amt_unit = 3;
            cfg.gene_mode = 2;
            byte select = 0;

            if (NotBinaryMode)  //Save in JSON if the current IF is not BINARY
            {
                bool result1 = ToolConfig.CheckConn(); //Check connection as well.
                if (result1 == false)
                {
                    ExecLogsWriter("Connection Failed");
                    ExecLogsNewLine();
                    ExecutingResult = RuntimeExecLogs.ToString();
                    return;
                }
            }

            try
            {
                if (globalPtp9075.GPIOB2)
                {
                    if (globalPtp9075.SelectedGPIOB2 == "Master")
                    {
                        select = 0;
                    }
                    else if (globalPtp9075.SelectedGPIOB2 == "Local")
                    {
                        select = 1;
                    }
                    else if (globalPtp9075.SelectedGPIOB2 == "Slave 0")
                    {
                        select = 2;
                    }
                    else if (globalPtp9075.SelectedGPIOB2 == "Slave 1")
                    {
                        select = 3;
                    }
                    else if (globalPtp9075.SelectedGPIOB2 == "Slave 2")
                    {
                        select = 4;
                    }
                    cfg.clk_sel = select;
                    result = ptp_tai_cfg_set(1, cfg);
                    ExecLogsWriter("Setting GPIOB2 :");
                    if (result == 0)
                        ExecLogsWriter(" OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                    ExecLogsNewLine();
                    result = ptp_ppsenable_set(1, 1);
                    ExecLogsWriter("Setting GPIOB2 :");
                    if (result == 0)
                        ExecLogsWriter("OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));
                    ExecLogsNewLine();
                }
                else
                {
                    result = ptp_ppsenable_set(1, 0);
                    ExecLogsWriter("Setting GPIOB2 :");
                    if (result == 0)
                        ExecLogsWriter(" OK");
                    else
                        ExecLogsWriter(Enum.GetName(typeof(SdkError), result));

                    ExecLogsNewLine();
                }
            }
            catch (Exception e)
            {
                ExecLogsWriter(e.ToString());
                ExecLogsNewLine();
            }

            ExecutingResult = RuntimeExecLogs.ToString();
        }
        #endregion Function PPS Setting 
    }
}
