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
    }
}
