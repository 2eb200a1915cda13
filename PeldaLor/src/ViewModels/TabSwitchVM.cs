/*
 * Backs the switch tab with a TabSwitch model whose properties forward to it and raise change
 * notifications. The constructor blanks the register text fields and fills the port flags from the
 * saved chip. A register read or write first passes CheckAccess (not image mode, hexadecimal
 * input, a live connection). It then picks one SDK call: the 906x tool version first, otherwise by
 * saved interface. Each operation starts a fresh RuntimeExecLogs and copies it into
 * ExecutingResult.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PeldaLor.Models;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the switch tab: which ports the selected chip has, which stacked units are
    /// enabled, and the direct register read and write of the entered address and value.
    /// </summary>
    public class TabSwitchVM : ViewModelBase
    {
        /// <summary>
        /// All state of the tab lives here; the properties below only forward to it and notify.
        /// </summary>
        public TabSwitch tabSwitch { get; set; }

        public TabSwitchVM()
        {
            tabSwitch = new TabSwitch();
            InputRegAddr = "";
            InputRegVal = "";
            RegReadResult = "";
            HexRegReadResult = "";
            ExecutingResult = "";
            // Uses the chip saved at construction; a later chip change shows only after another
            // UpdatePortAvailability call.
            UpdatePortAvailability(ToolConfig.Savedchip);
        }

        /// <summary>
        /// Fills PortAvailability (one flag per port index 0..14) with the ports the chip has, the
        /// same set ToolConfig.ModifyEnabledPorts gives; it also creates ToolConfig.EnabledPorts,
        /// which every later ModifyEnabledPorts call (the SavedS0Chip setter, Refresh) clears and
        /// refills.
        /// </summary>
        public void UpdatePortAvailability(ToolConfig.Chip chip)
        {
            if (ToolConfig.EnabledPorts == null)
                ToolConfig.EnabledPorts = new List<int>();
            ToolConfig.ModifyEnabledPorts(chip);

            // One flag per PortIndex name, so each enabled port number indexes its own flag and
            // must be below that count; for example, enabled ports {0, 1, 4} set flags 0, 1 and 4
            // and leave the rest false.
            bool[] availability = new bool[Enum.GetNames(typeof(ToolConfig.PortIndex)).Length];
            foreach (int port in ToolConfig.EnabledPorts)
                availability[port] = true;

            // A new array is assigned rather than the old one edited, so the setter's notification
            // makes the bindings redraw.
            PortAvailability = availability;
        }

        public bool[] PortAvailability
        {
            get { return tabSwitch.PortAvailability; }
            set { tabSwitch.PortAvailability = value; RaisePropertyChanged("PortAvailability"); }
        }

        public bool IsU1Enabled
        {
            get { return tabSwitch.IsU1Enabled; }
            set { tabSwitch.IsU1Enabled = value; RaisePropertyChanged("IsU1Enabled"); }
        }

        public bool IsU2Enabled
        {
            get { return tabSwitch.IsU2Enabled; }
            set { tabSwitch.IsU2Enabled = value; RaisePropertyChanged("IsU2Enabled"); }
        }

        public bool IsU3Enabled
        {
            get { return tabSwitch.IsU3Enabled; }
            set { tabSwitch.IsU3Enabled = value; RaisePropertyChanged("IsU3Enabled"); }
        }

        /// <summary>
        /// Register address and value as typed, in hexadecimal.
        /// </summary>
        public string InputRegAddr
        {
            get { return tabSwitch.InputRegAddr; }
            set { tabSwitch.InputRegAddr = value; RaisePropertyChanged("InputRegAddr"); }
        }

        public string InputRegVal
        {
            get { return tabSwitch.InputRegVal; }
            set { tabSwitch.InputRegVal = value; RaisePropertyChanged("InputRegVal"); }
        }

        public string RegReadResult
        {
            get { return tabSwitch.RegReadResult; }
            set { tabSwitch.RegReadResult = value; RaisePropertyChanged("RegReadResult"); }
        }

        public string HexRegReadResult
        {
            get { return tabSwitch.HexRegReadResult; }
            set { tabSwitch.HexRegReadResult = value; RaisePropertyChanged("HexRegReadResult"); }
        }

        public string ExecutingResult
        {
            get { return tabSwitch.ExecutingResult; }
            set { tabSwitch.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
        }

        /// <summary>
        /// Reads the register at InputRegAddr over the saved interface and shows the value in
        /// decimal (RegReadResult) and hexadecimal (HexRegReadResult).
        /// </summary>
        public void ReadRegVal()
        {
            // A fresh log per read, so ExecutingResult shows only this operation.
            RuntimeExecLogs = new StringWriter();
            uint regAddr;
            // The value is not needed, so a bad value box does not block a read.
            if (!CheckAccess(out regAddr, out _, false))
                return;

            // Passed by ref to the SDK, so it must be assigned first.
            uint regVal = 0;
            int ret;
            try
            {
                // The 906x tool version wins over the interface. Only the 904x calls are chosen by
                // SavedIF, and every interface other than I2C, SPI and MDC/MDIO falls to the
                // Ethernet call; BINARY was already refused by CheckAccess.
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                    ret = ToolConfig.NORVOLIO906X_REGISTER_GET(regAddr, ref regVal);
                else if (ToolConfig.SavedIF == ToolConfig.Interface.I2C)
                    ret = ToolConfig.NORVOLIO9040_REGIF_I2C_READ(regAddr, ref regVal);
                else if (ToolConfig.SavedIF == ToolConfig.Interface.SPI)
                    ret = ToolConfig.NORVOLIO9040_REGIF_SPI_READ(regAddr, ref regVal);
                else if (ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
                    ret = ToolConfig.NORVOLIO9040_REGIF_MDCMDIO_READ(regAddr, ref regVal);
                else
                    ret = ToolConfig.NORVOLIO9040_REGIF_ETHERNET_READ(regAddr, ref regVal);
            }
            catch (Exception exception)
            {
                // An exception from the SDK call shows only its message, without the address
                // header written below.
                ExecLogsWriter(exception.Message);
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }

            ExecLogsWriter("Read Register 0x" + regAddr.ToString("X8") + ": ");
            // Zero is success; only then are the results updated, so a failed read leaves the
            // previous values shown.
            if (ret == 0)
            {
                ExecLogsWriter("OK");
                RegReadResult = regVal.ToString();
                HexRegReadResult = "0x" + regVal.ToString("X8");
            }
            else
            {
                // Negative codes are looked up by their magnitude, so -3 and 3 give the same
                // SdkError name; a code with no name writes nothing to the log.
                ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), ret < 0 ? -ret : ret));
            }
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// Writes InputRegVal to the register at InputRegAddr over the saved interface.
        /// </summary>
        public void WriteRegVal()
        {
            RuntimeExecLogs = new StringWriter();
            uint regAddr, regVal;
            // A write needs both the address and the value to parse.
            if (!CheckAccess(out regAddr, out regVal, true))
                return;

            int ret;
            try
            {
                // Same dispatch as the read, but the 904x writes go through TabDebugVM's
                // functions.
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                    ret = ToolConfig.NORVOLIO906X_REGISTER_SET(regAddr, regVal);
                else if (ToolConfig.SavedIF == ToolConfig.Interface.I2C)
                    ret = TabDebugVM.NORVOLIO9040_REGIF_I2C_WRITE(regAddr, regVal);
                else if (ToolConfig.SavedIF == ToolConfig.Interface.SPI)
                    ret = TabDebugVM.NORVOLIO9040_REGIF_SPI_WRITE(regAddr, regVal);
                else if (ToolConfig.SavedIF == ToolConfig.Interface.MDC_MDIO)
                    ret = TabDebugVM.NORVOLIO9040_REGIF_MDCMDIO_WRITE(regAddr, regVal);
                else
                    ret = TabDebugVM.NORVOLIO9040_REGIF_ETHERNET_WRITE(regAddr, regVal);
            }
            catch (Exception exception)
            {
                ExecLogsWriter(exception.Message);
                ExecutingResult = RuntimeExecLogs.ToString();
                return;
            }

            // Both numbers print as eight hex digits; address 0x1A and value 255 give "Write
            // Register 0x0000001A = 0x000000FF: ".
            ExecLogsWriter("Write Register 0x" + regAddr.ToString("X8") + " = 0x" + regVal.ToString("X8") + ": ");
            if (ret == 0)
                ExecLogsWriter("OK");
            else
                ExecLogsWriter(Enum.GetName(typeof(ErrorCode.SdkError), ret < 0 ? -ret : ret));
            ExecutingResult = RuntimeExecLogs.ToString();
        }

        /// <summary>
        /// A register access needs a device (not Bin Gen), a working connection and hexadecimal
        /// input; otherwise the reason is shown in ExecutingResult and false returned.
        /// </summary>
        private bool CheckAccess(out uint regAddr, out uint regVal, bool needValue)
        {
            // Out parameters must be set before any early return.
            regAddr = 0;
            regVal = 0;
            // Clears an earlier message so a passing check leaves none; the caller writes the
            // outcome later.
            ExecutingResult = "";

            // The order matters: the connection is only probed in device mode and with valid
            // input.
            if (!NotBinaryMode)
            {
                ExecutingResult = "The Function Is Not Supported In Image Generation Mode";
                return false;
            }
            // Short-circuit: the value is parsed only when needValue is true; otherwise regVal
            // stays 0.
            if (!ParseHex(InputRegAddr, out regAddr) || (needValue && !ParseHex(InputRegVal, out regVal)))
            {
                ExecutingResult = "Invalid Input";
                return false;
            }
            if (!ToolConfig.CheckConn())
            {
                ExecutingResult = "Connection Failed";
                return false;
            }
            return true;
        }

        private static bool ParseHex(string text, out uint value)
        {
            // Null becomes empty, which the parse rejects, and surrounding spaces are trimmed; "
            // 0x1f " becomes "1f".
            text = (text ?? "").Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(2);
            // HexNumber accepts no prefix, which is why "0x" is stripped first. "1f" gives 31,
            // while "0x" alone or anything above FFFFFFFF returns false.
            return uint.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
        }
    }
}
