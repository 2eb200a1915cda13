using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// Base of every view model: change notification, the execution log the commands write,
    /// and the mode and command checks they share.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Log of the device operations; set methods start it afresh.</summary>
        public StringWriter RuntimeExecLogs { get; set; } = new StringWriter();

        /// <summary>Log the binary-mode set methods start afresh and show.</summary>
        public StringWriter BinaryExecLogs { get; set; } = new StringWriter();

        /// <summary>Writes the text to both logs, with no line break.</summary>
        public void ExecLogsWriter(string text)
        {
            RuntimeExecLogs.Write(text);
            BinaryExecLogs.Write(text);
        }

        /// <summary>Appends a label to the current log line.</summary>
        public void ExecLogsAppendWriter(string text)
        {
            ExecLogsWriter(text);
        }

        public void ExecLogsNewLine()
        {
            RuntimeExecLogs.WriteLine();
            BinaryExecLogs.WriteLine();
        }

        /// <summary>False when the saved interface is BINARY (an image is built, no device is written).</summary>
        public bool NotBinaryMode
        {
            get { return ToolConfig.SavedIF != ToolConfig.Interface.BINARY; }
        }

        /// <summary>False when the saved interface is ETHERNET or BINARY.</summary>
        public bool NotEtherOrBinMode
        {
            get { return ToolConfig.SavedIF != ToolConfig.Interface.ETHERNET && NotBinaryMode; }
        }

        /// <summary>Handler the view models attach to their collections: an edit of an entry refreshes the bindings.</summary>
        public void EntryListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(null);
        }

        public bool CanExecute()
        {
            return true;
        }

        /// <summary>Reads a hex number, with or without "0x"; false for null or anything else.</summary>
        protected static bool parseHex(string text, out uint value)
        {
            value = 0;
            if (text == null)
                return false;
            if (text.StartsWith("0x") || text.StartsWith("0X"))
                text = text.Substring(2);
            return uint.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>A MAC address of six hex pairs joined by ':' or '-'.</summary>
        protected static bool isMac(string text)
        {
            return text != null && Regex.IsMatch(text, "^([0-9a-fA-F]{2}[:-]){5}[0-9a-fA-F]{2}$");
        }

        /// <summary>
        /// The Delete commands of the table pages: removes the selected row; with none selected the
        /// log starts afresh with "No entry selected" and show gets it.
        /// </summary>
        protected void removeSelected<T>(ObservableCollection<T> list, T selected, Action<string> show) where T : class
        {
            RuntimeExecLogs = new StringWriter();
            if (selected == null)
            {
                ExecLogsWriter("No entry selected");
                show(RuntimeExecLogs.ToString());
                return;
            }
            list.Remove(selected);
        }

        /// <summary>
        /// The JSON loaders: read takes the component's section of the selected unit's global
        /// configuration (or the port's section); no section, or read throwing (a missing key, a
        /// value that does not convert), gives TOOL_ERR_CONFIG_LOAD.
        /// </summary>
        protected static ToolError loadGlobalConfig(string component, Action<JObject> read)
        {
            return loadSection(new ConfigHandler().GetGlobalConfig(component), read);
        }

        protected static ToolError loadPortConfig(int port, string component, Action<JObject> read)
        {
            return loadSection(new ConfigHandler().GetPortConfig(port, component), read);
        }

        private static ToolError loadSection(JObject section, Action<JObject> read)
        {
            if (section == null)
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            try
            {
                read(section);
            }
            catch (Exception)
            {
                return ToolError.TOOL_ERR_CONFIG_LOAD;
            }
            return ToolError.TOOL_ERR_OK;
        }

        /// <summary>
        /// SaveConfig: write puts the values into the existing section, which is then stored back;
        /// no section, or write throwing, gives TOOL_ERR_CONFIG_SAVE.
        /// </summary>
        protected static ToolError saveGlobalConfig(string component, Action<JObject> write)
        {
            ConfigHandler configHandler = new ConfigHandler();
            JObject section = configHandler.GetGlobalConfig(component);
            if (!saveSection(section, write))
                return ToolError.TOOL_ERR_CONFIG_SAVE;
            return configHandler.SetGlobalConfig(component, section);
        }

        protected static ToolError savePortConfig(int port, string component, Action<JObject> write)
        {
            ConfigHandler configHandler = new ConfigHandler();
            JObject section = configHandler.GetPortConfig(port, component);
            if (!saveSection(section, write))
                return ToolError.TOOL_ERR_CONFIG_SAVE;
            return configHandler.SetPortConfig(port, component, section);
        }

        /// <summary>A table for SaveConfig: an object a row, holding the named properties under their own names.</summary>
        protected static JArray saveRows<T>(IEnumerable<T> rows, params string[] keys)
        {
            JArray list = new JArray();
            foreach (T row in rows)
                list.Add(new JObject(keys.Select(key => new JProperty(key, typeof(T).GetProperty(key).GetValue(row)))));
            return list;
        }

        private static bool saveSection(JObject section, Action<JObject> write)
        {
            if (section == null)
                return false;
            try
            {
                write(section);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
