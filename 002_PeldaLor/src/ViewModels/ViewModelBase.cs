using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using PeldaLor.Utilities;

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
    }
}
