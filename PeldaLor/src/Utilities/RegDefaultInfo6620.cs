using Microsoft.Win32;
using Newtonsoft.Json;
using PcapDotNet.Core;
using PcapDotNet.Core.Extensions;
using System.Linq.Expressions;
using System.Net.Sockets;
namespace PeldaLor.Utilities
{
    public partial class RegDefaultInfo6620
    {
        /// <summary>
        /// Default register entries for one chip model; element type defined in Models.
        /// </summary>
        public Models.RegInfo6620[] RegInfoList { get; set; }

        /// <summary>
        /// This chip's register and register-field lists. The tool names no member of them: the
        /// numbers are held in RegInfo6620 and handed to the SDK as they are.
        /// </summary>
        public enum privevio_reg_list_e { }

        public enum privevio_regField_list_e { }
    }
}
