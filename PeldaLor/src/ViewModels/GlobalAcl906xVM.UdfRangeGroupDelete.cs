/*
 * Clears one selected UDF offset, range or group entry on the device by writing it back through
 * the SDK set calls with zeroed values. The command parameter picks the table ("UDF", "RANGE" or
 * "GROUP"), and for ranges and groups the selected entry's Type string picks which set call is
 * used. Outside binary mode the connection is checked before anything else. A result of 0 is
 * reported as success and any other code by its SdkError name, while an exception is shown in full
 * and ends the method. Nothing is reloaded here; the success message asks the user to dump the
 * entries again.
 */
using System;
using System.Collections;
using System.Windows;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ErrorCode;

namespace PeldaLor.ViewModels
{
    public partial class GlobalAcl906xVM : ViewModelBase
    {
        /// <summary>
        /// Shows one message box on connection failure, exception or call result. A null selection,
        /// an unknown parameter string or an unmatched Type returns silently. param must not be
        /// null, because ToString is called on it.
        /// </summary>
        public void deleteRegUdfOrCheck(object param)
        {
            // In binary mode the connection check is skipped. Otherwise the check runs before the
            // selection is looked at, so "Connection Failed" can appear even when no entry is
            // selected.
            if (NotBinaryMode)
            {
                var checkConn = ToolConfig.CheckConn();
                if (!checkConn)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }

            var strParam = param.ToString();
            // Only the value 0 is treated as success by every result check below.
            var callRes = 0;

            switch (strParam)
            {
                case "UDF":
                    if (SelectedUdfEntry == null)
                        return;

                    // No separate delete call exists here. The UDF slot at this index is
                    // overwritten with offset position 0 and the IPv4 offset type.
                    Byte inx = SelectedUdfEntry.Index;
                    ushort offset_position = 0;
                    ACL_OFFSET_TYPE_e offset_type = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_IPv4;

                    try
                    {
                        callRes = privevio_acl_offset_set(inx, offset_type, offset_position);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        return;
                    }

                    // Enum.GetName returns null for a code that SdkError does not define, so such
                    // a failure shows an empty message.
                    if (callRes == 0)
                        MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                    else
                        MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                    break;

                case "RANGE":
                    if (SelectedRangeEntry == null)
                        return;
                    // Range and group indexes are uint, unlike the Byte index used for UDF
                    // entries.
                    uint index = SelectedRangeEntry.Index;
                    // Both bounds stay 0 for every scalar range type, so a cleared entry is
                    // written as an invalid type with the range 0..0.
                    ushort value1 = 0;
                    ushort value2 = 0;
                    // A default IPV6_ADDR_s leaves its ipv6 array null. Giving both a fresh
                    // 16-byte array means the IPv6 case passes two all-zero addresses instead of
                    // null fields.
                    IPV6_ADDR_s ipv6Value1 = default(IPV6_ADDR_s);
                    IPV6_ADDR_s ipv6Value2 = default(IPV6_ADDR_s);
                    ipv6Value1.ipv6 = new byte[16];
                    ipv6Value2.ipv6 = new byte[16];

                    // The match is on exact, case-sensitive strings. A Type other than these five
                    // falls out of the switch without a call or a message.
                    switch (SelectedRangeEntry.Type)
                    {
                        case "IPv4":
                            // The entry is cleared by pairing IP_RANGE_INVALID with the zero
                            // bounds above.
                            var ipRangeType = privevio_range_ipType_e.IP_RANGE_INVALID;

                            try
                            {
                                callRes = privevio_acl_ipRange_set(index, ipRangeType, value1, value2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;

                        case "IPv6":
                            // IPv6 ranges use the same IP range type enum as IPv4, but take the
                            // zeroed address structs by ref.
                            var ipv6RangeType = privevio_range_ipType_e.IP_RANGE_INVALID;

                            try
                            {
                                callRes = privevio_acl_ip6Range_set(index, ipv6RangeType, ref ipv6Value1, ref ipv6Value2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;

                        case "L4 Port":
                            // L4 port ranges have their own type enum, and its INVALID member
                            // marks the entry as cleared.
                            var l4PortType = privevio_range_l4portType_e.L4PORT_RANGE_INVALID;

                            try
                            {
                                callRes = privevio_acl_l4PortRange_set(index, l4PortType, value1, value2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;

                        case "VLAN ID":
                            // VLAN ranges are cleared the same way, with VID_RANGE_INVALID and
                            // bounds 0..0.
                            var rangeVid = privevio_range_vidType_e.VID_RANGE_INVALID;

                            try
                            {
                                callRes = privevio_acl_vidRange_set(index, rangeVid, value1, value2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;

                        case "Physical Source Port":
                            // The port mask holds one int, filled from a 12-entry bool array
                            // through BitArray.CopyTo. Bool position k maps to bit k, so setting
                            // only position 3 would give 8. With all 12 entries false the mask
                            // becomes 0.
                            privevio_portmask_s port = default(privevio_portmask_s);
                            port.bits = new int[1];
                            bool[] boolArr = new bool[12];
                            BitArray ports_pm = new BitArray(boolArr);
                            int[] ba = new int[1];
                            ports_pm.CopyTo(ba, 0);
                            port.bits[0] = ba[0];

                            try
                            {
                                // port is passed by ref, so the cleared mask above reaches the SDK.
                                callRes = privevio_acl_spmRange_set(index, ref port);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;
                    }


                    // This break ends the RANGE case after the inner switch, including when no
                    // inner case matched.
                    break;

                case "GROUP":
                    if (SelectedGroupEntry == null)
                        return;
                    // Every group member write below uses this 0 value or the zeroed IPv6 address
                    // as the member data.
                    ushort value = 0;
                    UInt32 incomIdx = SelectedGroupEntry.Index;
                    IPV6_ADDR_s ipv6Val = default(IPV6_ADDR_s);
                    ipv6Val.ipv6 = new byte[16];

                    // Only four group types are handled here. A group entry of any other Type,
                    // such as "Physical Source Port", returns without a call.
                    switch (SelectedGroupEntry.Type)
                    {
                        case "IPv4":
                            // Unlike the range cases, IP group members are written with the
                            // L3IP_MEMBER_SIP type, not an invalid one; only the value 0 differs
                            // from a live entry.
                            var l3ipMemberType = privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;

                            try
                            {
                                callRes = privevio_acl_ipMember_set(incomIdx, l3ipMemberType, value);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;

                        case "IPv6":
                            var ipv6MemberType = privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;

                            try
                            {
                                callRes = privevio_acl_ip6Member_set(incomIdx, ipv6MemberType, ref ipv6Val);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;

                        case "L4 Port":
                            // L4 port group members are likewise written with the SRC_PORT member
                            // type and port value 0.
                            var l4PortMember = privevio_906x_member_l4portType_e.L4PORT_MEMBER_SRC_PORT;

                            try
                            {
                                callRes = privevio_acl_l4PortMember_set(incomIdx, l4PortMember, value);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;

                        case "VLAN ID":
                            // Only the VLAN group case uses an INVALID member type,
                            // VID_MEMBER_INVALID, together with the value 0.
                            var rangeVid = privevio_906x_member_vidType_e.VID_MEMBER_INVALID;

                            try
                            {
                                callRes = privevio_acl_vidMember_set(incomIdx, rangeVid, value);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (callRes == 0)
                                MessageBox.Show("Delete Entry Successfully.\nPlease dump entries to get the latest result");
                            else
                                MessageBox.Show(Enum.GetName(typeof(SdkError), callRes));
                            break;
                    }

                    break;

                // A parameter other than the three table names leaves without a message.
                default:
                    return;
            }
        }
    }
}
