/*
 * Holds the debug tab's state as plain auto-properties: result texts, packet payload and count,
 * send flags, a destination MAC and a list of MIB counter view models.
 */
using PeldaLor.ViewModels;
using System.Collections.ObjectModel;

namespace PeldaLor.Models
{
    public class TabDebug
    {
        public string MibReadResult { get; set; }
        public string Payload { get; set; }
        public string PacketNum { get; set; }
        public bool IsEditable { get; set; }
        public bool SendInfinite { get; set; }
        public bool IsNumberEnable { get; set; }
        public string[] DestMac { get; set; }

        public string CounterResult { get; set; }

        public string GeneratorResult { get; set; }
        /// <summary>
        /// Null until assigned; when it is set, the collection raises change events as items are
        /// added or removed.
        /// </summary>
        public ObservableCollection<MibCounterVM> MibCounterList { get; set; }
    }
}
