/*
 * Keeps the OTP page settings as plain fields behind notifying properties, loaded from and saved
 * to one JSON section. Each Program command builds the OTP bytes for one item and hands them to
 * otpProgram. otpProgram refuses in binary generation mode or without a connection; otherwise it
 * writes the bytes one at a time through the native otpWriteByte. PCIe port IDs pass a length
 * check and hex parsing first, while the stacking and dual image commands each write a single
 * byte. Every program run starts a new log, whose text ends up in ExecutingResult.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using PcapDotNet.Core;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the OTP pages (GlobalOtp, GlobalOtpMain, GlobalOtpPciePtn, GlobalOtpStacking,
    /// GlobalOtpDualImg): the PCIe port IDs of P10/P11, the stacking OTP options and the dual image
    /// check. The image generation (Generate_QUARIREN_Image) reads these values; the Program
    /// commands write the same OTP bytes to a connected switch. Settings are kept under "GlobalOtp".
    /// </summary>
    public class GlobalOtpVM : ViewModelBase
    {
        /// <summary>
        /// The byte is passed by ref, so the call gets the address of one byte. Callers copy each
        /// array element into a local and pass a length of 1. otpProgram treats a return of 0 as
        /// success.
        /// </summary>
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int otpWriteByte(uint addr, ref byte buf, uint len);

        /// <summary>OTP addresses, as the image generation places the same bytes.</summary>
        private const uint OTP_ADDR_STACKING = 196;
        /// <summary>
        /// Each PCIe port block is 19 bytes, so P10 spans addresses 384 to 402 and P11 starts at
        /// 405.
        /// </summary>
        private const uint OTP_ADDR_DUAL_IMG = 197;
        private const uint OTP_ADDR_P10 = 384;
        private const uint OTP_ADDR_P11 = 405;

        private string p10MacID;
        private string p10SMID;
        private string p10SerNum;
        private string p11MacID;
        private string p11SMID;
        private string p11SerNum;
        private string otpStackingRole;
        private string otpS0Enable;
        private string otpS1Enable;
        private bool disDualChk;
        private string selectedEtherMac;
        private string executingResult;

        public GlobalOtpVM() : base()
        {
            // When the section does not load as OK, the IDs are emptied and the options take the
            // same values loadJsonConfig uses for missing keys. An empty ID field leaves its OTP
            // bytes at 0xFF when programmed.
            if (loadJsonConfig() != ToolError.TOOL_ERR_OK)
            {
                P10MacID = ""; P10SMID = ""; P10SerNum = "";
                P11MacID = ""; P11SMID = ""; P11SerNum = "";
                OtpStackingRole = "Master";
                OtpS0Enable = "Disabled";
                OtpS1Enable = "Disabled";
                DisDualChk = false;
            }
        }

        #region Properties
        public string P10MacID { get { return p10MacID; } set { p10MacID = value; RaisePropertyChanged("P10MacID"); } }
        public string P10SMID { get { return p10SMID; } set { p10SMID = value; RaisePropertyChanged("P10SMID"); } }
        public string P10SerNum { get { return p10SerNum; } set { p10SerNum = value; RaisePropertyChanged("P10SerNum"); } }
        public string P11MacID { get { return p11MacID; } set { p11MacID = value; RaisePropertyChanged("P11MacID"); } }
        public string P11SMID { get { return p11SMID; } set { p11SMID = value; RaisePropertyChanged("P11SMID"); } }
        public string P11SerNum { get { return p11SerNum; } set { p11SerNum = value; RaisePropertyChanged("P11SerNum"); } }

        /// <summary>"Master" or "Slave".</summary>
        public string OtpStackingRole { get { return otpStackingRole; } set { otpStackingRole = value; RaisePropertyChanged("OtpStackingRole"); } }
        /// <summary>"Enabled" or "Disabled" for stacking port S0 / S1.</summary>
        public string OtpS0Enable { get { return otpS0Enable; } set { otpS0Enable = value; RaisePropertyChanged("OtpS0Enable"); } }
        public string OtpS1Enable { get { return otpS1Enable; } set { otpS1Enable = value; RaisePropertyChanged("OtpS1Enable"); } }
        /// <summary>True disables the dual image check.</summary>
        public bool DisDualChk { get { return disDualChk; } set { disDualChk = value; RaisePropertyChanged("DisDualChk"); } }

        /// <summary>Adapter and its MAC picked on the OTP main page (Ethernet OTP access).</summary>
        public LivePacketDevice SelectedEtherIfDevice { get; set; }
        public string SelectedEtherMac { get { return selectedEtherMac; } set { selectedEtherMac = value; RaisePropertyChanged("SelectedEtherMac"); } }

        public string ExecutingResult { get { return executingResult; } set { executingResult = value; RaisePropertyChanged("ExecutingResult"); } }
        #endregion

        #region Commands
        private RelayCommandParam _inputStackingRole;
        private RelayCommandParam _inputS0Enable;
        private RelayCommandParam _inputS1Enable;

        public ICommand InputStackingRole
        {
            get
            {
                if (_inputStackingRole == null)
                    _inputStackingRole = new RelayCommandParam(param => OtpStackingRole = param.ToString());
                return _inputStackingRole;
            }
        }
        public ICommand InputS0Enable
        {
            get
            {
                if (_inputS0Enable == null)
                    _inputS0Enable = new RelayCommandParam(param => OtpS0Enable = param.ToString());
                return _inputS0Enable;
            }
        }
        public ICommand InputS1Enable
        {
            get
            {
                if (_inputS1Enable == null)
                    _inputS1Enable = new RelayCommandParam(param => OtpS1Enable = param.ToString());
                return _inputS1Enable;
            }
        }
        /// <summary>
        /// Made anew on each read, each run is gated by the base class's CanExecute.
        /// </summary>
        public ICommand P10Program { get { return new RelayCommand(p10Program, CanExecute); } }
        public ICommand P11Program { get { return new RelayCommand(p11Program, CanExecute); } }
        public ICommand StackingProgram { get { return new RelayCommand(stackingProgram, CanExecute); } }
        public ICommand DisDualProgram { get { return new RelayCommand(disDualProgram, CanExecute); } }
        #endregion

        #region OTP data
        /// <summary>
        /// Checks the lengths the image generation requires: a MAC ID of 6 bytes (12 hex digits),
        /// an SMID of 4 bytes and a serial number of 8 bytes; an empty field is left out. Returns
        /// the message for the first wrong field, or null.
        /// </summary>
        private string CheckPortIdLength(string port, string macID, string smID, string serNum)
        {
            // Only a too-short value is rejected. A 12-digit MAC, an 8-digit SMID and a 16-digit
            // serial are the minimum, and longer text passes with only its leading digits used by
            // HexToBytes. For example, a 10-digit MAC fails the first test, and the SMID is never
            // checked.
            if (!string.IsNullOrEmpty(macID) && macID.Length < 12)
                return "Port " + port + " MAC ID Length incorrect, please input 6 bytes as data length";
            if (!string.IsNullOrEmpty(smID) && smID.Length < 8)
                return "Port " + port + " SMID Length incorrect, please input 4 bytes as data length";
            if (!string.IsNullOrEmpty(serNum) && serNum.Length < 16)
                return "Port " + port + " SerNum Length incorrect, please input 8 bytes as data length";
            return null;
        }

        /// <summary>
        /// The 19 OTP bytes of one PCIe port, laid out as the image generation does: install flags
        /// and the first half of the MAC, then the rest of the MAC, the SMID and the serial number.
        /// </summary>
        private static byte[] PortIdBytes(string macID, string smID, string serNum)
        {
            // All 19 bytes start at 0xFF, so any part left empty stays 0xFF and its flag bit in
            // byte 0 stays set.
            byte[] data = Enumerable.Repeat((byte)0xFF, 19).ToArray();
            if (!string.IsNullOrEmpty(macID))
            {
                // Clearing bit 0 of byte 0 marks the MAC as present; the SMID clears bit 1 and the
                // serial clears bit 2. For example, a MAC and serial with no SMID give byte 0 =
                // 0xFF & 0xFE & 0xFB = 0xFA.
                data[0] &= 0xFE;
                byte[] temp = HexToBytes(macID, 6);
                // The six MAC bytes land in order at bytes 1 to 6, written as two runs of three.
                for (int i = 0; i < 3; i++) data[1 + i] = temp[i];
                for (int i = 0; i < 3; i++) data[4 + i] = temp[i + 3];
            }
            if (!string.IsNullOrEmpty(smID))
            {
                data[0] &= 0xFD;
                byte[] temp = HexToBytes(smID, 4);
                // The SMID goes to bytes 7 to 10 and the serial to 11 to 18, in the order their
                // digits were typed.
                for (int i = 0; i < 4; i++) data[7 + i] = temp[i];
            }
            if (!string.IsNullOrEmpty(serNum))
            {
                data[0] &= 0xFB;
                byte[] temp = HexToBytes(serNum, 8);
                for (int i = 0; i < 8; i++) data[11 + i] = temp[i];
            }
            return data;
        }

        /// <summary>Stacking byte: role bit 6 (Slave clears it), S0 and S1 enables, as the image generation.</summary>
        private byte StackingByte()
        {
            byte data = 0xFF;
            // Each chosen option clears bits from 0xFF: Slave clears bit 6, S0 enabled clears bits
            // 7 and 2, and S1 enabled clears bits 7 and 3. For example, Slave with S0 on gives
            // 0xFF & 0xBF & 0x7B = 0x3B, and Master with both off stays 0xFF. The strings are
            // compared exactly, case included.
            if (OtpStackingRole == "Slave") data &= 0xBF;
            if (OtpS0Enable == "Enabled") data &= 0x7B;
            if (OtpS1Enable == "Enabled") data &= 0x77;
            return data;
        }

        private static byte[] HexToBytes(string hex, int length)
        {
            byte[] output = new byte[length];
            // Reads two hex digits per byte from the start of the string, in upper or lower case.
            // Text shorter than 2 × length makes Substring throw, and a non-hex pair makes
            // Convert.ToByte throw. For example, "0A1b" with length 2 gives 0x0A, 0x1B.
            for (int i = 0; i < length; i++)
                output[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return output;
        }

        private void p10Program()
        {
            portProgram("10", OTP_ADDR_P10, P10MacID, P10SMID, P10SerNum);
        }

        private void p11Program()
        {
            portProgram("11", OTP_ADDR_P11, P11MacID, P11SMID, P11SerNum);
        }

        private void portProgram(string port, uint addr, string macID, string smID, string serNum)
        {
            // A fresh log per run, so ExecutingResult shows only this attempt.
            RuntimeExecLogs = new System.IO.StringWriter();
            // Length is checked before hex parsing, so a short field reports its length message,
            // and only parsing errors reach the catch below.
            string error = CheckPortIdLength(port, macID, smID, serNum);
            if (error != null)
            {
                ExecLogsWriter(error);
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            byte[] data;
            try
            {
                data = PortIdBytes(macID, smID, serNum);
            }
            catch (Exception)
            {
                ExecLogsWriter("Port " + port + " ID must be hexadecimal");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            ExecLogsWriter("Program Port " + port + " ID: ");
            // The header line stays in the log, and otpProgram appends the outcome after it.
            otpProgram(addr, data);
        }

        private void stackingProgram()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            ExecLogsWriter("Program Stacking OTP: ");
            otpProgram(OTP_ADDR_STACKING, new byte[] { StackingByte() });
        }

        private void disDualProgram()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            ExecLogsWriter("Program Dual Image Check: ");
            // A ticked box writes 0xFB, which clears bit 2; an unticked box writes 0xFF.
            otpProgram(OTP_ADDR_DUAL_IMG, new byte[] { (byte)(DisDualChk ? 0xFB : 0xFF) });
        }

        /// <summary>Writes the bytes to OTP from addr on; the switch is only written when not in binary mode.</summary>
        private void otpProgram(uint addr, byte[] data)
        {
            // The mode test comes first, so in binary generation mode no connection is tried.
            if (!NotBinaryMode)
            {
                ExecLogsWriter("Not available in Bin Gen mode");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            if (!ToolConfig.CheckConn())
            {
                ExecLogsWriter("Connection Failed");
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }
            try
            {
                int ret = 0;
                // Each byte goes to its own address, addr + i, and the loop stops at the first
                // nonzero return, after which the log says Failed. Bytes after the failing one are
                // not sent; for example, a failure on byte 3 of 19 leaves only bytes 0 to 2 sent.
                for (uint i = 0; i < data.Length && ret == 0; i++)
                {
                    // Copied to a local because the import takes the byte by ref.
                    byte b = data[i];
                    ret = otpWriteByte(addr + i, ref b, 1);
                }
                ExecLogsWriter(ret == 0 ? "OK" : "Failed");
            }
            catch (Exception ex)
            {
                // Errors from the native call, such as the DLL or its entry point not being found,
                // are logged as text instead of escaping the command.
                ExecLogsWriter(ex.ToString());
            }
            ExecLogsNewLine();
            // The whole run's log, including the caller's header line, becomes the page result.
            ExecutingResult = RuntimeExecLogs.ToString();
        }
        #endregion

        #region JSON
        private ToolError loadJsonConfig()
        {
            // Every key is optional: missing IDs become empty, the role becomes "Master", both
            // enables become "Disabled" and the check flag becomes false, matching the
            // constructor's fallback.
            return loadGlobalConfig("GlobalOtp", obj =>
            {
                P10MacID = (string)obj["P10MacID"] ?? "";
                P10SMID = (string)obj["P10SMID"] ?? "";
                P10SerNum = (string)obj["P10SerNum"] ?? "";
                P11MacID = (string)obj["P11MacID"] ?? "";
                P11SMID = (string)obj["P11SMID"] ?? "";
                P11SerNum = (string)obj["P11SerNum"] ?? "";
                OtpStackingRole = (string)obj["OtpStackingRole"] ?? "Master";
                OtpS0Enable = (string)obj["OtpS0Enable"] ?? "Disabled";
                OtpS1Enable = (string)obj["OtpS1Enable"] ?? "Disabled";
                DisDualChk = obj["DisDualChk"] != null && (bool)obj["DisDualChk"];
            });
        }

        public ToolError SaveConfig()
        {
            // Writes the same keys loadJsonConfig reads. The selected adapter, its MAC and
            // ExecutingResult are not stored.
            return saveGlobalConfig("GlobalOtp", obj =>
            {
                obj["P10MacID"] = P10MacID;
                obj["P10SMID"] = P10SMID;
                obj["P10SerNum"] = P10SerNum;
                obj["P11MacID"] = P11MacID;
                obj["P11SMID"] = P11SMID;
                obj["P11SerNum"] = P11SerNum;
                obj["OtpStackingRole"] = OtpStackingRole;
                obj["OtpS0Enable"] = OtpS0Enable;
                obj["OtpS1Enable"] = OtpS1Enable;
                obj["DisDualChk"] = DisDualChk;
            });
        }
        #endregion
    }
}
