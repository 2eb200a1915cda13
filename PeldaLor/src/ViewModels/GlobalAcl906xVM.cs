/*
 * Exposes the ACL configuration of the 906x switch chip to a WPF view. The class declares native
 * SDK entry points for reading and writing ACL rules, templates, actions, policers, ranges, member
 * groups, offsets and raw registers, and wraps a GlobalAcl906x model in bindable properties. The
 * constructor builds the model's five entry collections and sixteen template-group view models. It
 * then loads a configuration from JSON, or falls back to the built-in one, seeds the input fields
 * with defaults, and fills the tgidx and entryidx lookup tables. Each property reads and writes
 * straight through to the model; only the tgidx, entryidx and reverse arrays live on the view
 * model itself.
 */
using System;
using System.IO;
using PeldaLor.Utilities;
using PeldaLor.Views;
using System.Windows;
using System.Runtime.InteropServices;
using PeldaLor.Models;
using System.Collections.ObjectModel;
using static PeldaLor.Utilities.DataType;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace PeldaLor.ViewModels
{
	public partial class GlobalAcl906xVM : ViewModelBase
	{
		#region Dll_API
		/// <summary>
		/// These two imports take a raw pointer to the struct, so callers need an unsafe context
		/// and a fixed or stack-allocated struct for the duration of the call. The same struct type
		/// is passed by out in norvolio906x_PieData_getAsicEntry and
		/// privevio_acl_settingPieEntryGet below.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public unsafe static extern Int32 privevio_acl_settingPieEntry(UInt16 index, norvolio906x_tblAsic_templParam_t* entry);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public unsafe static extern Int32 privevio_acl_gettingPieEntry(UInt16 index, norvolio906x_tblAsic_templParam_t* entry);
		#endregion
		/// <summary>
		/// The action-interface struct goes in by ref, so the caller's values are sent to native
		/// code. The action entry comes back through out, so whatever the caller's actEntry_p held
		/// before the call is not passed in.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_tool_acl_settingActionEntry(UInt16 index, out norvolio906x_aclAction_entry_t actEntry_p, ref norvolio906x_tool_aclAct_aif_s actAif_p);
		/// <summary>
		/// Returns one rule's field values and its mask as two separate structs of the same
		/// template layout, both written by the native side.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 norvolio906x_PieData_getAsicEntry(UInt16 index, out norvolio906x_tblAsic_templParam_t pData, out norvolio906x_tblAsic_templParam_t pMask);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_gettingActionEntry(UInt16 index, out norvolio906x_aclAction_entry_t actEntry_p);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_settingActionEntry(UInt16 index, out norvolio906x_aclAction_entry_t actEntry_p);
		/// <summary>
		/// Template calls address one field slot by a selector byte and a field index, both limited
		/// to 0–255 by their Byte type. The getter returns the field type through out.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_templeteSetting(Byte tps, Byte fieldidx, privevio_906x_filter_field_type_e type);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_templeteGetting(Byte tps, Byte fieldidx, out privevio_906x_filter_field_type_e type);
		/// <summary>
		/// Two privevio_acl_enable overloads bind to the same native export, and C# picks one by
		/// argument types. A UInt32 port with the privevio_906x_ enums resolves here; a Byte port
		/// with the privevio_ enums resolves to the later declaration.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_enable(UInt32 port_num, privevio_906x_ACL_ONOFF_e acl_en, privevio_906x_DEFACT_e def_act);
		/// <summary>
		/// Policer entries are read and written by a UInt32 table index, through either these tool
		/// calls or the plain calls below. Setters take the struct by ref so the caller's values
		/// are sent; getters fill it through out.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_tool_acl_policer_getAsicEntry(UInt32 idx, out norvolio906x_policerTbl_param_s pParam);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_tool_acl_policer_setAsicEntry(UInt32 idx, ref norvolio906x_policerTbl_param_s pParam);

		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_policer_getAsicEntry(UInt32 entryIdx, out norvolio906x_policerTbl_param_s policer);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_policer_setAsicEntry(UInt32 entryIdx, ref norvolio906x_policerTbl_param_s policer);
		/// <summary>
		/// The rule-hit policer calls take a ushort rule index, unlike the UInt32 table index of
		/// the policer entry calls, so they can only address rules 0–65535.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ruleHitPolicer_set(ushort aclRuleIndex, ref norvolio906x_policerTbl_param_s p_policer);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ruleHitPolicer_get(ushort aclRuleIndex, out norvolio906x_policerTbl_param_s p_policer);
		/// <summary>
		/// One call returns both a rule's action entry and its action-interface struct, each
		/// through out.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_tool_acl_actTblEntry_get(UInt32 index, out norvolio906x_aclAction_entry_t actEntry_p, out norvolio906x_tool_aclAct_aif_s actAif_p);
		/// <summary>
		/// The offset index is a Byte, so only offsets 0–255 can be addressed; the position is a
		/// 16-bit value.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_offset_get(Byte index, out ACL_OFFSET_TYPE_e offset_type, out UInt16 offset_position);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_offset_set(Byte index, ACL_OFFSET_TYPE_e offset_type, UInt16 offset_position);
		/// <summary>
		/// Member and range groups share one pattern. A setter sends an index, a subtype enum and
		/// the value or values. The matching getter returns the subtype and values through out.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_l4PortMember_set(UInt32 index, privevio_906x_member_l4portType_e type, UInt16 member);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_l4PortMember_get(UInt32 index, out privevio_906x_member_l4portType_e type, out UInt16 member);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ipMember_set(UInt32 index, privevio_906x_member_ipType_e type, UInt32 member);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ipMember_get(UInt32 index, out privevio_906x_member_ipType_e type, out UInt32 member);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_vidMember_set(UInt32 index, privevio_906x_member_vidType_e type, UInt16 member);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_vidMember_get(UInt32 index, out privevio_906x_member_vidType_e type, out UInt16 member);
		/// <summary>
		/// Range calls take the upper bound before the lower one. Passing them in the other order
		/// stores them swapped, since these declarations hand the values to native code unchanged.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_l4PortRange_set(UInt32 index, privevio_range_l4portType_e type, UInt16 upper, UInt16 lower);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_l4PortRange_get(UInt32 index, out privevio_range_l4portType_e type, out UInt16 upper, out UInt16 lower);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_vidRange_set(UInt32 index, privevio_range_vidType_e type, UInt16 upper, UInt16 lower);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_vidRange_get(UInt32 index, out privevio_range_vidType_e type, out UInt16 upper, out UInt16 lower);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ipRange_set(UInt32 index, privevio_range_ipType_e type, UInt32 upper, UInt32 lower);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ipRange_get(UInt32 index, out privevio_range_ipType_e type, out UInt32 upper, out UInt32 lower);
		/// <summary>
		/// The source port mask is sent as a whole privevio_portmask_s struct by ref and read back
		/// the same way through out.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_spmRange_set(UInt32 index, ref privevio_portmask_s mask);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_spmRange_get(UInt32 index, out privevio_portmask_s mask);
		/// <summary>
		/// Overload of privevio_acl_enable; see the UInt32 version above for how the two are told
		/// apart.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_enable(Byte port_num, privevio_ACL_ONOFF_e acl_en, privevio_DEFACT_e def_act);
		/// <summary>
		/// Reverse state is read and set per UInt16 rule index. The reverse array below holds one
		/// int per rule position for the 512 positions.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_reverseGetting(UInt16 index, out privevio_ACL_REVERSE_e rev);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_reverseSetting(UInt16 index, privevio_ACL_REVERSE_e rev);
		/// <summary>
		/// Raw register access by a 32-bit address. A write goes to the given address unchanged,
		/// and the read value comes back through out.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 NORVOLIO906X_REGISTER_SET(UInt32 regAddr, UInt32 regVal);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 NORVOLIO906X_REGISTER_GET(UInt32 regAddr, out UInt32 regVal);

		/// <summary>
		/// IPv6 members and ranges travel as IPV6_ADDR_s structs by ref, because a 128-bit address
		/// does not fit the UInt32 used by the IPv4 calls.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ip6Member_set(UInt32 entryIdx, privevio_906x_member_ipType_e type, ref IPV6_ADDR_s member_ip6);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ip6Member_get(UInt32 entryIdx, out privevio_906x_member_ipType_e type, out IPV6_ADDR_s member_ip6);

		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ip6Range_set(UInt32 entryIdx, privevio_range_ipType_e type, ref IPV6_ADDR_s pUpper, ref IPV6_ADDR_s pLower);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_ip6Range_get(UInt32 entryIdx, out privevio_range_ipType_e pType, out IPV6_ADDR_s pUpper, out IPV6_ADDR_s pLower);

		/// <summary>
		/// The packet length range has no subtype, only 16-bit upper and lower bounds, again upper
		/// first.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_pktLenRange_set(UInt32 entryIdx, UInt16 upper, UInt16 lower);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_pktLenRange_get(UInt32 entryIdx, out UInt16 pUpper, out UInt16 pLower);

		/// <summary>
		/// The aggregator operation is stored per rule as a UInt32 and read back through out.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_aggregator_set(UInt16 aclRuleIndex, UInt32 agg_op);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_aggregator_get(UInt16 aclRuleIndex, out UInt32 p_agg_op);

		/// <summary>
		/// The reads getEntries' dump makes: a template group's packed field selectors, an action
		/// field of a rule, an action's AIF, a rule's fields and masks, and its three tool actions.
		/// </summary>
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_tmplt_get(UInt32 tmpltIdx, out UInt64 fieldVal, out UInt64 maskVal, out UInt64 valid);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_fieldSelect_get(UInt16 index, Int32 offset, out UInt32 dataVal);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_aclTool_aif_get(UInt32 index, UInt32 fieldId, Byte actionIdx, out UInt32 dataVal);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 privevio_acl_settingPieEntryGet(UInt32 index, out norvolio906x_tblAsic_templParam_t field, out norvolio906x_tblAsic_templParam_t mask);
		[DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 NORVOLIO906X_tool_ACL_ACTION_SELECT(UInt16 index, out norvolio906x_tool_acl_action act0, out norvolio906x_tool_acl_action act1, out norvolio906x_tool_acl_action act2);

		private int fieldMax = 12;

		/// <summary>
		/// Holds all bound state. Assigning a new model object through this auto-property raises no
		/// change notification, so views bound through the wrapper properties would not refresh.
		/// </summary>
		public Models.GlobalAcl906x globalAcl906x { get; set; }

		/// <summary>
		/// The collections and template-group array are created before the model is handed to the
		/// loaders, so the loaders receive non-null lists.
		/// </summary>
		public GlobalAcl906xVM()
		{
			StringWriter writer = new StringWriter();
			globalAcl906x = new Models.GlobalAcl906x();
			globalAcl906x.EntryAclList = new ObservableCollection<EntryAcl906xVM>();
			globalAcl906x.EntryAclUdfList = new ObservableCollection<EntryAclUdfVM>();
			globalAcl906x.EntryAclRangeList = new ObservableCollection<EntryAclRangeVM>();
			globalAcl906x.EntryAclGroupList = new ObservableCollection<EntryAclGroupVM>();
			globalAcl906x.EntryAclAggreList = new ObservableCollection<EntryAclAggreVM>();

			// Each template group is constructed with its own number, so its array position equals
			// the index it was given.
			globalAcl906x.GlobalAclTg906xVmList = new GlobalAclTg906xVM[16]
						{ new GlobalAclTg906xVM(0),new GlobalAclTg906xVM(1),new GlobalAclTg906xVM(2),new GlobalAclTg906xVM(3),
			  new GlobalAclTg906xVM(4),new GlobalAclTg906xVM(5),new GlobalAclTg906xVM(6),new GlobalAclTg906xVM(7),
			  new GlobalAclTg906xVM(8),new GlobalAclTg906xVM(9),new GlobalAclTg906xVM(10),new GlobalAclTg906xVM(11),
			   new GlobalAclTg906xVM(12),new GlobalAclTg906xVM(13),new GlobalAclTg906xVM(14),new GlobalAclTg906xVM(15)};

			// A non-zero return from loadJsonConfig is treated as failure and runs
			// loadBuiltInConfig on the same model. A zero return skips the fallback.
			if (loadJsonConfig(globalAcl906x) != 0)
				loadBuiltInConfig(globalAcl906x);

			// These defaults are written after loading, so they overwrite whatever either loader
			// stored in these particular fields.
			globalAcl906x.SelectedTg = "0";
			globalAcl906x.SelectedUdfType = "IPv4";
			globalAcl906x.SelectedRangeType = "IPv4";
			globalAcl906x.SelectedRangeSubType = "SIP";
			globalAcl906x.SelectedGroupType = "IPv4";
			globalAcl906x.SelectedGroupSubType = "SIP";
			globalAcl906x.InputUdfIndex = 0;
			globalAcl906x.InputRangeIndex = 0;
			globalAcl906x.InputGroupIndex = 0;
			globalAcl906x.InputOffset = 0;
			globalAcl906x.InputUpperValue = "0.0.0.0";
			globalAcl906x.InputLowerValue = "0.0.0.0";
			globalAcl906x.InputValue = "0.0.0.0";
			globalAcl906x.Selected_Aggre_tg = "0";
			globalAcl906x.Selected_Aggre_tg_1 = "1";
			globalAcl906x.Selected_Aggre_pie = "0";
			globalAcl906x.Selected_Oper = "0";
			
			// The defaults "0" and "511" span the 512 rule positions that entryidx and reverse
			// cover. They are held as strings, not numbers.
			globalAcl906x.startIdx = "0";
			globalAcl906x.endIdx = "511";

			// tgidx, entryidx and reverse are field initialisers, which run before the constructor
			// body even though they are declared below it, so the arrays already exist here. The
			// table starts as the identity, tgidx[i] = i.
			for (byte i = 0; i < 16; i++)
			{
				tgidx[i] = i;
			}

			// Swaps group 2 with 15 and group 3 with 14, leaving the rest in place. The table is
			// its own inverse: tgidx[2] = 15 and tgidx[15] = 2, so mapping twice returns the
			// starting group.
			tgidx[2] = 15;
			tgidx[3] = 14;

			tgidx[15] = 2;
			tgidx[14] = 3;


			// Starts entryidx as the identity over all 512 positions. The four loops below then
			// exchange two 32-entry blocks at each end.
			for (int k = 0; k < 512; k++)
			{
				entryidx[k] = k;
			}

			// Positions 64–95 map to 480–511 (64 + 416 = 480, 95 + 416 = 511), and positions
			// 96–127 map to 448–479 (96 + 352 = 448, 127 + 352 = 479).
			for (int idx = 64; idx < 96; idx++)
			{
				entryidx[idx] = idx + 416;
			}
			for (int idx = 96; idx < 128; idx++)
			{
				entryidx[idx] = idx + 352;
			}
			// These are the mirror moves: 448–479 map to 96–127 (448 − 352 = 96), and 480–511 map
			// to 64–95 (480 − 416 = 64). The whole table is therefore its own inverse, for example
			// entryidx[70] = 486 and entryidx[486] = 70. Positions outside these blocks stay
			// unchanged, so entryidx[200] = 200.
			for (int idx = 448; idx < 480; idx++)
			{
				entryidx[idx] = idx - 352;
			}
			for (int idx = 480; idx < 512; idx++)
			{
				entryidx[idx] = idx - 416;
			}

			for (int idx = 0; idx < 512; idx++)
			{
				reverse[idx] = 0;
			}

		}

		/// <summary>
		/// One int per rule position 0–511, sized to match entryidx.
		/// </summary>
		public int[] reverse = new int[512];

		

		/// <summary>
		/// One byte per template group, 16 in all, filled as the swap table built in the
		/// constructor.
		/// </summary>
		public byte[] tgidx = new byte[16];

		/// <summary>
		/// Maps each of the 512 rule positions to another; filled in the constructor as an identity
		/// with two block swaps.
		/// </summary>
		public int[] entryidx = new int[512];

		/// <summary>
		/// Each wrapper reads from and writes to the model and raises a change notification under
		/// its own name. Replacing a collection notifies here, while adding or removing items is
		/// reported by the ObservableCollection itself.
		/// </summary>
		public ObservableCollection<EntryAcl906xVM> EntryAclList
		{
			get { return globalAcl906x.EntryAclList; }
			set { globalAcl906x.EntryAclList = value; RaisePropertyChanged("EntryAclList"); }
		}

		public ObservableCollection<EntryAclRangeVM> EntryAclRangeList
		{
			get { return globalAcl906x.EntryAclRangeList; }
			set { globalAcl906x.EntryAclRangeList = value; RaisePropertyChanged("EntryAclRangeList"); }
		}

		public ObservableCollection<EntryAclGroupVM> EntryAclGroupList
		{
			get { return globalAcl906x.EntryAclGroupList; }
			set { globalAcl906x.EntryAclGroupList = value; RaisePropertyChanged("EntryAclGroupList"); }
		}

		public ObservableCollection<EntryAclUdfVM> EntryAclUdfList
		{
			get { return globalAcl906x.EntryAclUdfList; }
			set { globalAcl906x.EntryAclUdfList = value; RaisePropertyChanged("EntryAclUdfList"); }
		}

		public ObservableCollection<EntryAclAggreVM> EntryAclAggreList
		{
			get { return globalAcl906x.EntryAclAggreList; }
			set { globalAcl906x.EntryAclAggreList = value; RaisePropertyChanged("EntryAclAggreList"); }
		}

		public GlobalAclTg906xVM[] GlobalAclTg906xVmList
		{
			get { return globalAcl906x.GlobalAclTg906xVmList; }
			set { globalAcl906x.GlobalAclTg906xVmList = value; RaisePropertyChanged("GlobalAclTg906xVmList"); }
		}

		/// <summary>
		/// The selection setters pass null instead of a property name. Under the
		/// INotifyPropertyChanged convention that marks every property as changed, so choosing a
		/// row refreshes all bindings on this view model, provided ViewModelBase forwards the null.
		/// </summary>
		public EntryAcl906xVM SelectedEntry
		{
			get { return globalAcl906x.SelectedEntry; }
			set { globalAcl906x.SelectedEntry = value; RaisePropertyChanged(null); }
		}

		public EntryAclUdfVM SelectedUdfEntry
		{
			get { return globalAcl906x.SelectedUdfEntry; }
			set { globalAcl906x.SelectedUdfEntry = value; RaisePropertyChanged(null); }
		}

		public EntryAclGroupVM SelectedGroupEntry
		{
			get { return globalAcl906x.SelectedGroupEntry; }
			set { globalAcl906x.SelectedGroupEntry = value; RaisePropertyChanged(null); }
		}

		public EntryAclRangeVM SelectedRangeEntry
		{
			get { return globalAcl906x.SelectedRangeEntry; }
			set { globalAcl906x.SelectedRangeEntry = value; RaisePropertyChanged(null); }
		}

		public EntryAclAggreVM SelectedAggreEntry
		{
			get { return globalAcl906x.SelectedAggreEntry; }
			set { globalAcl906x.SelectedAggreEntry = value; RaisePropertyChanged(null); }
		}

		public string ExecutingResult
		{
			get { return globalAcl906x.ExecutingResult; }
			set { globalAcl906x.ExecutingResult = value; RaisePropertyChanged("ExecutingResult"); }
		}

		public string SelectedTg
		{
			get { return globalAcl906x.SelectedTg; }
			set { globalAcl906x.SelectedTg = value; RaisePropertyChanged("SelectedTg"); }
		}

		public string SelectedUdfType
		{
			get { return globalAcl906x.SelectedUdfType; }
			set { globalAcl906x.SelectedUdfType = value; RaisePropertyChanged("SelectedUdfType"); }
		}

		public string SelectedRangeType
		{
			get { return globalAcl906x.SelectedRangeType; }
			set { globalAcl906x.SelectedRangeType = value; RaisePropertyChanged("SelectedRangeType"); }
		}

		public string SelectedRangeSubType
		{
			get { return globalAcl906x.SelectedRangeSubType; }
			set { globalAcl906x.SelectedRangeSubType = value; RaisePropertyChanged("SelectedRangeSubType"); }
		}

		public string SelectedGroupType
		{
			get { return globalAcl906x.SelectedGroupType; }
			set { globalAcl906x.SelectedGroupType = value; RaisePropertyChanged("SelectedGroupType"); }
		}

		public string SelectedGroupSubType
		{
			get { return globalAcl906x.SelectedGroupSubType; }
			set { globalAcl906x.SelectedGroupSubType = value; RaisePropertyChanged("SelectedGroupSubType"); }
		}

		/// <summary>
		/// InputUdfIndex is a byte, like the Byte index of the offset calls. InputRangeIndex and
		/// InputGroupIndex are UInt32, like the indices of the range and member calls.
		/// </summary>
		public byte InputUdfIndex
		{
			get { return globalAcl906x.InputUdfIndex; }
			set { globalAcl906x.InputUdfIndex = value; RaisePropertyChanged("InputUdfIndex"); }
		}

		public UInt32 InputRangeIndex
		{
			get { return globalAcl906x.InputRangeIndex; }
			set { globalAcl906x.InputRangeIndex = value; RaisePropertyChanged("InputRangeIndex"); }
		}

		public UInt32 InputGroupIndex
		{
			get { return globalAcl906x.InputGroupIndex; }
			set { globalAcl906x.InputGroupIndex = value; RaisePropertyChanged("InputGroupIndex"); }
		}
		

		public string InputUpperValue
		{
			get { return globalAcl906x.InputUpperValue; }
			set { globalAcl906x.InputUpperValue = value; RaisePropertyChanged("InputUpperValue"); }
		}

		public string InputLowerValue
		{
			get { return globalAcl906x.InputLowerValue; }
			set { globalAcl906x.InputLowerValue = value; RaisePropertyChanged("InputLowerValue"); }
		}

		public string InputValue
		{
			get { return globalAcl906x.InputValue; }
			set { globalAcl906x.InputValue = value; RaisePropertyChanged("InputValue"); }
		}

		public UInt32 InputOffset
		{
			get { return globalAcl906x.InputOffset; }
			set { globalAcl906x.InputOffset = value; RaisePropertyChanged("InputOffset"); }
		}

		/// <summary>
		/// The setter stores the bool, then maps true to "Permit" and false to "Drop" through
		/// DefaultAct. Only DefaultAct raises a change notification; DefaultAction itself raises
		/// none.
		/// </summary>
		public Boolean DefaultAction
		{
			get { return globalAcl906x.DefaultAction; }
			set
			{
				globalAcl906x.DefaultAction = value;
				if (globalAcl906x.DefaultAction == true)
					DefaultAct = "Permit";
				else

					DefaultAct = "Drop";
			}
		}

		public string DefaultAct
		{
			get { return globalAcl906x.DefaultAct; }
			set { globalAcl906x.DefaultAct = value; RaisePropertyChanged("DefaultAct"); }
		}

		/// <summary>
		/// Same pattern as DefaultAction: true sets ReverseAct to "On" and false to "Off". Only
		/// ReverseAct raises a change notification.
		/// </summary>
		public Boolean ReserveAction
		{
			get { return globalAcl906x.ReserveAction; }
			set
			{
				globalAcl906x.ReserveAction = value;
				if (globalAcl906x.ReserveAction == true)
					ReverseAct = "On";
				else
					ReverseAct = "Off";
			}
		}

		public string ReverseAct
		{
			get { return globalAcl906x.ReverseAct; }
			set { globalAcl906x.ReverseAct = value; RaisePropertyChanged("ReverseAct"); }
		}

		public string startIdx
		{
			get { return globalAcl906x.startIdx; }
			set { globalAcl906x.startIdx = value; RaisePropertyChanged("startIdx"); }
		}

		public string endIdx
		{
			get { return globalAcl906x.endIdx; }
			set { globalAcl906x.endIdx = value; RaisePropertyChanged("endIdx"); }
		}

		public string InputCopyText
		{
			get { return globalAcl906x.InputCopyText; }
			set { globalAcl906x.InputCopyText = value; RaisePropertyChanged("InputCopyText"); }
		}

		/// <summary>
		/// Defaults to "0" in the constructor, while Selected_Aggre_tg_1 starts at "1", so the two
		/// aggregate template-group selectors begin on different groups.
		/// </summary>
		public string Selected_Aggre_tg
		{
			get { return globalAcl906x.Selected_Aggre_tg; }
			set { globalAcl906x.Selected_Aggre_tg = value; RaisePropertyChanged("Selected_Aggre_tg"); }
		}
	}
}
