/*
 * Holds several RegInfo6665 arrays as settable properties; none is initialized here, so each stays
 * null until a caller assigns it.
 */
using PeldaLor.Models;

namespace PeldaLor.Utilities
{
	public partial class RegDefaultInfo6665
	{
		public RegInfo6665[] RegInfoList { get; set; }

		public RegInfo6665[] RegInfoList_old { get; set; }

		/// <summary>
		/// The NORVOLIO-suffixed arrays share RegInfoList's element type.
		/// </summary>
		public RegInfo6665[] RegInfoListNORVOLIO9054 { get; set; }

		public RegInfo6665[] RegInfoListNORVOLIO9068 { get; set; }

		public RegInfo6665[] RegInfoListNORVOLIO9072 { get; set; }

		public RegInfo6665[] RegInfoListNORVOLIO9075 { get; set; }
	}
}
