using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PeldaLor.Utilities;

namespace PeldaLor.ViewModels
{
    public partial class GlobalAcl906xVM : ViewModelBase
    {
        /// <summary>
        /// Dumps one device table chosen by param. "UDF" reads 64 offset slots. "RANGE" reads 8
        /// IPv4, 8 IPv6, 4 L4 port, 8 VLAN ID and 4 packet length ranges, 32 rows in all. "GROUP"
        /// reads 16 members each of IPv4, IPv6, L4 port and VLAN ID, 64 rows in all. param must not
        /// be null, because ToString is called on it.
        /// </summary>
        public void dumpUdfOrCheck(object param)
        {
            // The connection check runs only when NotBinaryMode is true. Otherwise the getters are
            // called without it.
            if (NotBinaryMode)
            {
                bool isConnected = ToolConfig.CheckConn();
                if (!isConnected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }
            string tableType = param.ToString();

            // The match is exact and case-sensitive, so a string such as "udf" selects no table
            // and the method does nothing after the connection check.
            if ( tableType == "UDF" ) {
                // The clear runs at once on the calling thread, while the rows below are added
                // later by queued dispatcher calls.
                EntryAclUdfList.Clear();
                // Index runs from 0 to 63, and each pass reads one UDF slot and yields exactly one
                // row.
                for (byte Index = 0; Index < 64; Index++)
                {
                    // These are starting values for the out arguments. If the getter throws, the
                    // row is built from these (IPv4, offset 0) or from whatever the call wrote
                    // before it threw.
                    DataType.ACL_OFFSET_TYPE_e Type = DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_IPv4;
                    ushort Offset = 0;
                    // The row is declared inside the loop, so each queued lambda below captures
                    // its own row and not one shared variable.
                    EntryAclUdfVM entryAclUdf = new EntryAclUdfVM();
                    try
                    {
                        // A thrown read is only logged, and the code below still fills and queues
                        // the row.
                        privevio_acl_offset_get(Index, out Type, out Offset);
                    }
                    catch (Exception exec)
                    {
                        ExecLogsWriter(exec.ToString());
                    }

                    entryAclUdf.Index = Index;
                    entryAclUdf.Offset = Offset;
                    // Maps the enum to the label shown in the table. A value that matches no case
                    // leaves Type at the default EntryAclUdfVM gives it.
                    switch (Type)
                    {
                        case DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_IPv4:
                            entryAclUdf.Type = "IPv4";
                            break;
                        case  DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_IPv6:
                            entryAclUdf.Type = "IPv6";
                            break;
                        case DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_L3:
                            entryAclUdf.Type = "L3";
                            break;
                        case DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_TCP:
                            entryAclUdf.Type = "TCP";
                            break;
                        case DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_UDP:
                            entryAclUdf.Type = "UDP";
                            break;
                        case DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_L4:
                            entryAclUdf.Type = "L4";
                            break;
                        case DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_payload:
                            entryAclUdf.Type = "Payload";
                            break;
                        case DataType.ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_MAX:
                            entryAclUdf.Type = "Max";
                            break;
                    }
                    // BeginInvoke queues the add on the UI thread and returns at once. The lambda
                    // reads the EntryAclUdfList property when it runs, not when it is queued, so
                    // it adds to whichever collection the property holds at that time.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        EntryAclUdfList.Add(entryAclUdf);
                    }));
                }
            } else if ( tableType == "RANGE" ) {
                EntryAclRangeList.Clear();
                // The array fixes the order in which the five range kinds are read. Each string
                // must match a case label below exactly, because the switch has no default and a
                // kind that matches no label is skipped without notice.
                string[] rangeTypes = { "IPv4", "IPv6", "L4 Port", "VLAN ID", "Packet Length" };
                foreach ( var type in rangeTypes ) {
                    switch (type) {
                        case "IPv4":
                        {
                            // IPv4 ranges use slots 0 to 7.
                            for ( byte index = 0; index < 8; index++ )
                            {
                                // Starts as IP_RANGE_INVALID, so a read that throws before setting
                                // it shows the row as "Invalid".
                                DataType.privevio_range_ipType_e ipType = DataType.privevio_range_ipType_e.IP_RANGE_INVALID;
                                uint upperBound = 0, lowerBound = 0;
                                EntryAclRangeVM entryAclRangeIpv4 = new EntryAclRangeVM();
                                try
                                {
                                    privevio_acl_ipRange_get(index, out ipType, out upperBound, out lowerBound);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                entryAclRangeIpv4.Index = index;
                                entryAclRangeIpv4.Type = "IPv4";
                                // The bounds come back as 32-bit integers and are turned into
                                // address text by convertFromIntegerToIpAddress.
                                entryAclRangeIpv4.UpperValue = convertFromIntegerToIpAddress(upperBound);
                                entryAclRangeIpv4.LowerValue = convertFromIntegerToIpAddress(lowerBound);
                                // Labels the address kind that the device reports for this range.
                                // A value outside the four cases leaves SubType at its default.
                                switch (ipType) 
                                {
                                    case DataType.privevio_range_ipType_e.IP_RANGE_DEST_IP:
                                        entryAclRangeIpv4.SubType = "DIP";
                                        break;
                                    case DataType.privevio_range_ipType_e.IP_RANGE_SOURCE_IP:
                                        entryAclRangeIpv4.SubType = "SIP";
                                        break;
                                    case DataType.privevio_range_ipType_e.IP_RANGE_SOURCE_OR_DEST_IP:
                                        entryAclRangeIpv4.SubType = "SIP or DIP";
                                        break;
                                    case DataType.privevio_range_ipType_e.IP_RANGE_INVALID:
                                        entryAclRangeIpv4.SubType = "Invalid";
                                        break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclRangeList.Add(entryAclRangeIpv4);
                                }));
                            }
                        }
                        break;
                            
                        case "IPv6":
                        {
                            // IPv6 ranges also use 8 slots, 0 to 7.
                            for ( byte index = 0; index < 8; index++ )
                            {
                                DataType.privevio_range_ipType_e ipType = DataType.privevio_range_ipType_e.IP_RANGE_INVALID;
                                string upperBoundTmp = "";
                                string lowerBoundTmp = "";
                                EntryAclRangeVM _entryAclRangeIp6 = new EntryAclRangeVM();
                                // Both 16-byte arrays are allocated before the call. If the getter
                                // throws before assigning its out arguments, ip6byteArraytoAddress
                                // still receives a 16-byte array.
                                DataType.IPV6_ADDR_s ip6Upper = new DataType.IPV6_ADDR_s();
                                DataType.IPV6_ADDR_s ip6Lower = new DataType.IPV6_ADDR_s();
                                ip6Upper.ipv6 = new byte[16];
                                ip6Lower.ipv6 = new byte[16];
                                try
                                {
                                    privevio_acl_ip6Range_get(index, out ipType, out ip6Upper, out ip6Lower);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }

                                // ip6byteArraytoAddress writes the text form of the 16 bytes into
                                // the ref string, which starts empty.
                                ip6byteArraytoAddress(ref upperBoundTmp, ip6Upper.ipv6);
                                ip6byteArraytoAddress(ref lowerBoundTmp, ip6Lower.ipv6);
                                _entryAclRangeIp6.Index = index;
                                _entryAclRangeIp6.Type = "IPv6";
                                _entryAclRangeIp6.UpperValue = upperBoundTmp;
                                _entryAclRangeIp6.LowerValue = lowerBoundTmp;
                                switch (ipType) 
                                {
                                    case DataType.privevio_range_ipType_e.IP_RANGE_DEST_IP:
                                        _entryAclRangeIp6.SubType = "DIP";
                                        break;
                                    case DataType.privevio_range_ipType_e.IP_RANGE_SOURCE_IP:
                                        _entryAclRangeIp6.SubType = "SIP";
                                        break;
                                    case DataType.privevio_range_ipType_e.IP_RANGE_SOURCE_OR_DEST_IP:
                                        _entryAclRangeIp6.SubType = "SIP or DIP";
                                        break;
                                    case DataType.privevio_range_ipType_e.IP_RANGE_INVALID:
                                        _entryAclRangeIp6.SubType = "Invalid";
                                        break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclRangeList.Add(_entryAclRangeIp6);
                                }));
                            }
                        }
                        break;
                            
                        case "L4 Port":
                        {
                            // Only 4 L4 port range slots are read, against 8 for the IPv4, IPv6
                            // and VLAN kinds.
                            for ( byte index = 0; index < 4; index++ )
                            {
                                // Starts as L4PORT_RANGE_INVALID, so a failed read is labelled
                                // "Invalid".
                                DataType.privevio_range_l4portType_e l4PortType = DataType.privevio_range_l4portType_e.L4PORT_RANGE_INVALID; ;
                                ushort upperBound = 0, lowerBound = 0;
                                EntryAclRangeVM _entryAclRangeL4Port = new EntryAclRangeVM();
                                try
                                {
                                    privevio_acl_l4PortRange_get(index, out l4PortType, out upperBound, out lowerBound);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                _entryAclRangeL4Port.Index = index;
                                _entryAclRangeL4Port.Type = "L4 Port";
                                // Ports are shown as plain decimal text, so a bound of 8080
                                // becomes "8080".
                                _entryAclRangeL4Port.UpperValue = upperBound.ToString();
                                _entryAclRangeL4Port.LowerValue = lowerBound.ToString();
                                // The six subtypes combine a protocol (TCP, UDP or either) with a
                                // direction (source or destination). An unmatched value leaves
                                // SubType unset.
                                switch (l4PortType)
                                {
                                    case DataType.privevio_range_l4portType_e.L4PORT_RANGE_TCP_SOURCE_PORT:
                                        _entryAclRangeL4Port.SubType = "TCP Source Port";
                                        break;
                                    case DataType.privevio_range_l4portType_e.L4PORT_RANGE_UDP_SOURCE_PORT:
                                        _entryAclRangeL4Port.SubType = "UDP Source Port";
                                        break;
                                    case DataType.privevio_range_l4portType_e.L4PORT_RANGE_TCP_OR_UDP_SOURCE_PORT:
                                        _entryAclRangeL4Port.SubType = "TCP or UDP Source Port";
                                        break;
                                    case DataType.privevio_range_l4portType_e.L4PORT_RANGE_TCP_DEST_PORT:
                                        _entryAclRangeL4Port.SubType = "TCP Dest Port";
                                        break;
                                    case  DataType.privevio_range_l4portType_e.L4PORT_RANGE_UDP_DEST_PORT:
                                        _entryAclRangeL4Port.SubType = "UDP Dest Port";
                                        break;
                                    case DataType.privevio_range_l4portType_e.L4PORT_RANGE_TCP_OR_UDP_DEST_PORT:
                                        _entryAclRangeL4Port.SubType = "TCP or UDP Dest Port";
                                        break;
                                    case DataType.privevio_range_l4portType_e.L4PORT_RANGE_INVALID:
                                        _entryAclRangeL4Port.SubType = "Invalid";
                                        break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclRangeList.Add(_entryAclRangeL4Port);
                                }));
                            }
                        }
                        break;
                            
                        case "VLAN ID":
                        {
                            // VLAN ID ranges use 8 slots, and their bounds are shown as decimal
                            // text like the ports.
                            for ( byte index = 0; index < 8; index++ )
                            {
                                DataType.privevio_range_vidType_e vidType = DataType.privevio_range_vidType_e.VID_RANGE_INVALID;
                                ushort upperBound = 0, lowerBound = 0;
                                EntryAclRangeVM _entryAclRangeVid = new EntryAclRangeVM();
                                try
                                {
                                    privevio_acl_vidRange_get(index, out vidType, out upperBound, out lowerBound);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                _entryAclRangeVid.Index = index;
                                _entryAclRangeVid.Type = "VLAN ID";
                                _entryAclRangeVid.UpperValue = upperBound.ToString();
                                _entryAclRangeVid.LowerValue = lowerBound.ToString();
                                // Maps the reported VLAN kind to inner only, outer only, either,
                                // or invalid.
                                switch (vidType)
                                {
                                    case DataType.privevio_range_vidType_e.VID_RANGE_IVID_ONLY:
                                        _entryAclRangeVid.SubType = "Inner VID";
                                        break;
                                    case DataType.privevio_range_vidType_e.VID_RANGE_OVID_ONLY:
                                        _entryAclRangeVid.SubType = "Outer VID";
                                        break;
                                    case DataType.privevio_range_vidType_e.VID_RANGE_IVID_OR_OVID:
                                        _entryAclRangeVid.SubType = "Inner or Outer VID";
                                        break;
                                    case DataType.privevio_range_vidType_e.VID_RANGE_INVALID:
                                        _entryAclRangeVid.SubType = "Invalid";
                                        break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclRangeList.Add(_entryAclRangeVid);
                                }));
                            }
                        }
                        break;
                            
                        case "Packet Length":
                        {
                            // The index here is a uint instead of a byte, and there are 4 slots.
                            // No subtype is read, so SubType stays at its default for these rows.
                            for ( uint index = 0; index < 4u; index++ )
                            {
                                ushort upperBound = 0, lowerBound = 0;
                                EntryAclRangeVM _entryAclRangePktLength = new EntryAclRangeVM();
                                try
                                {
                                    privevio_acl_pktLenRange_get(index, out upperBound, out lowerBound);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                _entryAclRangePktLength.Index = index;
                                _entryAclRangePktLength.Type = "Packet Length";
                                _entryAclRangePktLength.UpperValue = upperBound.ToString();
                                _entryAclRangePktLength.LowerValue = lowerBound.ToString();
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclRangeList.Add(_entryAclRangePktLength);
                                }));
                            }
                        }
                        break;
                    }
                }
                // Replaces the collection with a new one sorted by Type text and then by Index.
                // This puts the kinds in the order IPv4, IPv6, L4 Port, Packet Length, VLAN ID,
                // each with ascending indices. The sort copies whatever rows the collection holds
                // at the moment this line runs.
                EntryAclRangeList = new ObservableCollection<EntryAclRangeVM>(EntryAclRangeList.OrderBy(i => i.Type).ThenBy(i => i.Index));
            } else if ( tableType == "GROUP" ) {
                // Group rows are rebuilt from scratch the same way as the range rows above.
                EntryAclGroupList.Clear();
                string[] memberTypes = { "IPv4", "IPv6", "L4 Port", "VLAN ID" };
                foreach ( var type in memberTypes ) {
                    switch (type) {
                        case "IPv4":
                        {
                            // Each member kind has 16 slots, 0 to 15.
                            for ( byte index = 0; index < 16; index++ )
                            {
                                // Starts as L3IP_MEMBER_SIP, so a read that throws before setting
                                // it shows the member as "SIP".
                                DataType.privevio_906x_member_ipType_e ipType = DataType.privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;
                                uint ipMember = 0;
                                EntryAclGroupVM _entryAclGroupIpv4 = new EntryAclGroupVM();
                                try
                                {
                                    privevio_acl_ipMember_get(index, out ipType, out ipMember);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                _entryAclGroupIpv4.Index = index;
                                _entryAclGroupIpv4.Type = "IPv4";
                                // A group member is a single value and not a bound pair, so only
                                // Value is filled.
                                _entryAclGroupIpv4.Value = convertFromIntegerToIpAddress(ipMember);
                                switch (ipType) 
                                { 
                                    case DataType.privevio_906x_member_ipType_e.L3IP_MEMBER_DIP:
                                        _entryAclGroupIpv4.SubType = "DIP";
                                        break;
                                    case DataType.privevio_906x_member_ipType_e.L3IP_MEMBER_SIP:
                                        _entryAclGroupIpv4.SubType = "SIP";
                                        break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclGroupList.Add(_entryAclGroupIpv4);
                                }));
                            }
                        }
                        break;
                            
                        case "IPv6":
                        {
                            for ( byte index = 0; index < 16; index++ )
                            {
                                DataType.privevio_906x_member_ipType_e ipType = DataType.privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;
                                string ipAddr = "";
                                EntryAclGroupVM _entryAclGroupIp6 = new EntryAclGroupVM();
                                DataType.IPV6_ADDR_s ip6Member = new DataType.IPV6_ADDR_s();
                                // The array is allocated before the call for the same reason as
                                // for the IPv6 ranges: a throwing read still leaves a 16-byte
                                // buffer to format.
                                ip6Member.ipv6 = new byte[16];
                                try
                                {
                                    privevio_acl_ip6Member_get(index, out ipType, out ip6Member);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                ip6byteArraytoAddress(ref ipAddr, ip6Member.ipv6);
                                _entryAclGroupIp6.Index = index;
                                _entryAclGroupIp6.Type = "IPv6";
                                _entryAclGroupIp6.Value = ipAddr;
                                switch (ipType) 
                                { 
                                    case DataType.privevio_906x_member_ipType_e.L3IP_MEMBER_DIP:
                                        _entryAclGroupIp6.SubType = "DIP";
                                        break;
                                    case DataType.privevio_906x_member_ipType_e.L3IP_MEMBER_SIP:
                                        _entryAclGroupIp6.SubType = "SIP";
                                        break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclGroupList.Add(_entryAclGroupIp6);
                                }));
                            }
                        }
                        break;
                            
                        case "L4 Port":
                        {
                            for ( byte index = 0; index < 16; index++ )
                            {
                                // Starts as the source-port type, so a failed read appears as
                                // "Source Port".
                                DataType.privevio_906x_member_l4portType_e l4PortType = DataType.privevio_906x_member_l4portType_e.L4PORT_MEMBER_SRC_PORT;
                                ushort l4PortMember = 0;
                                EntryAclGroupVM _entryAclGroupL4Port = new EntryAclGroupVM();
                                try
                                {
                                    privevio_acl_l4PortMember_get(index, out l4PortType, out l4PortMember);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                _entryAclGroupL4Port.Index = index;
                                _entryAclGroupL4Port.Type = "L4 Port";
                                // A port member is shown as decimal text. A read that throws
                                // leaves it as "0".
                                _entryAclGroupL4Port.Value = l4PortMember.ToString();
                                switch (l4PortType) 
                                {   case DataType.privevio_906x_member_l4portType_e.L4PORT_MEMBER_DEST_PORT:
                                        _entryAclGroupL4Port.SubType = "Dest Port";
                                        break;
                                    case DataType.privevio_906x_member_l4portType_e.L4PORT_MEMBER_SRC_PORT:
                                        _entryAclGroupL4Port.SubType = "Source Port";
                                        break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclGroupList.Add(_entryAclGroupL4Port);
                                }));
                            }
                        }
                        break;
                            
                        case "VLAN ID":
                        {
                            for ( byte index = 0; index < 16; index++ )
                            {
                                // VLAN members start as VID_MEMBER_INVALID, so a failed read is
                                // shown as "Invalid".
                                DataType.privevio_906x_member_vidType_e vidType = DataType.privevio_906x_member_vidType_e.VID_MEMBER_INVALID;
                                ushort vividMember = 0;
                                EntryAclGroupVM entryAclGroupVid = new EntryAclGroupVM();
                                try
                                {
                                    privevio_acl_vidMember_get(index, out vidType, out vividMember);
                                }
                                catch (Exception exec)
                                {
                                    ExecLogsWriter(exec.ToString());
                                }
                                entryAclGroupVid.Index = index;
                                entryAclGroupVid.Type = "VLAN ID";
                                entryAclGroupVid.Value = vividMember.ToString();
                                // There are four subtypes: inner, outer, invalid and all VLAN IDs.
                                // The braced case bodies behave the same as the flat cases above.
                                switch (vidType)
                                {
                                    case DataType.privevio_906x_member_vidType_e.VID_MEMBER_IVID:
                                    {
                                        entryAclGroupVid.SubType = "Inner VID";
                                    }
                                    break;
                                    case DataType.privevio_906x_member_vidType_e.VID_MEMBER_OVID:
                                    {
                                        entryAclGroupVid.SubType = "Outer VID";
                                    }
                                    break;
                                    case DataType.privevio_906x_member_vidType_e.VID_MEMBER_INVALID:
                                    {
                                        entryAclGroupVid.SubType = "Invalid";
                                    }
                                    break;
                                    case DataType.privevio_906x_member_vidType_e.VID_MEMBER_ALL_VID:
                                    {
                                        entryAclGroupVid.SubType = "All VID";
                                    }
                                    break;
                                }
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    EntryAclGroupList.Add(entryAclGroupVid);
                                }));
                            }
                        }
                        break;
                    }
                }
                // The group rows are sorted the same way as the ranges, by Type and then Index,
                // giving the order IPv4, IPv6, L4 Port, VLAN ID.
                EntryAclGroupList = new ObservableCollection<EntryAclGroupVM>(EntryAclGroupList.OrderBy(i => i.Type).ThenBy(i => i.Index));
            }
        }

        /// <summary>
        /// Empties the local list for the named table without any device access or connection
        /// check. An unrecognised param changes nothing.
        /// </summary>
        public void clearToolUdfOrCheck(object param)
        {
            string tableType = param.ToString();
            if ( tableType == "UDF" ) {
                EntryAclUdfList.Clear();
            } else if ( tableType == "RANGE" ) {
                EntryAclRangeList.Clear();
            } else if ( tableType == "GROUP" ) {
                EntryAclGroupList.Clear();
            }
        }

        /// <summary>
        /// Builds an aggregator row from the group and PIE selections in globalAcl906x and merges
        /// it into the local list, replacing any row with the same index. Nothing reaches the
        /// device until addRegAggre writes the selected row.
        /// </summary>
        public void addToolAggre()
        {
            // Convert.ToInt16 throws if the selection cannot be converted or lies outside the
            // Int16 range.
            int groupForAggre = Convert.ToInt16(globalAcl906x.Selected_Aggre_tg);
            int pieForAggre = Convert.ToInt16(globalAcl906x.Selected_Aggre_pie);
            // The index packs the two selections as group * 32 + pie. For example, group 2 and PIE
            // 5 give 2 * 32 + 5 = 69. Convert.ToUInt16 throws OverflowException if the result is
            // negative or above 65535.
            ushort index = Convert.ToUInt16(groupForAggre * 32 + pieForAggre);
            // SingleOrDefault throws if two rows share the index. Removing the old row before
            // adding the new one keeps at most one row per index through this method.
            EntryAclAggreVM entryAclAggre = EntryAclAggreList.SingleOrDefault(i => i.Index == index);
            if (entryAclAggre != null) EntryAclAggreList.Remove(entryAclAggre);
            // The text pairs the index with the index 32 above it. For index 69 it reads "Index 69
            // and Index 101 are aggregated".
            string info = "Index " + index.ToString() + " and Index " + (index + 32).ToString() + " are aggregated";
            // Selected_Oper is converted with Convert.ToUInt32 and stored as the row's operation.
            EntryAclAggreList.Add(new EntryAclAggreVM(index, Convert.ToUInt32(globalAcl906x.Selected_Oper), info));
            // Re-sorting by Index builds a new collection, so the new row lands in index order and
            // not at the end.
            EntryAclAggreList = new ObservableCollection<EntryAclAggreVM>(EntryAclAggreList.OrderBy(i => i.Index));
        }

        /// <summary>
        /// Removes only the selected row from the local list. With nothing selected it does
        /// nothing, and the device entry is untouched.
        /// </summary>
        public void deleteToolAggre()
        {
            if ( SelectedAggreEntry != null ) EntryAclAggreList.Remove(SelectedAggreEntry);
        }

        /// <summary>
        /// Clears only the local list. The device entries stay as they are.
        /// </summary>
        public void clearToolAggre()
        {
            EntryAclAggreList.Clear();
        }

        /// <summary>
        /// Writes the selected row's index and operation to the device. With no row selected,
        /// nothing is written and no message appears. When NotBinaryMode is false, no message box
        /// is shown for any outcome.
        /// </summary>
        public void addRegAggre()
        {
            if (NotBinaryMode)
            {
                bool isConnected = ToolConfig.CheckConn();
                if (!isConnected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }

            int result = 0;
            if (SelectedAggreEntry != null)
            {
                ushort index = SelectedAggreEntry.Index;
                uint oper = SelectedAggreEntry.Aggre_oper;

                try
                {
                    result = privevio_acl_aggregator_set(index, oper);
                    // The return value is negated before it is shown, so a return of -n is
                    // reported as SdkError value n, and 0 stays 0.
                    result = result * -1;
                }
                catch (Exception exec)
                {
                    // A thrown exception ends the method. Its text is shown only when
                    // NotBinaryMode is true.
                    if (NotBinaryMode) MessageBox.Show(exec.ToString());
                    return;
                }

                if (NotBinaryMode)
                {
                    // 0 is reported as success. Any other value is looked up by name in
                    // ErrorCode.SdkError.
                    if (result == 0)
                        MessageBox.Show("Apply Aggregator Entry Successfully");
                    else
                        MessageBox.Show(Enum.GetName(typeof(ErrorCode.SdkError), result));
                }
            }
        }

        /// <summary>
        /// Writes operation 0 to the selected row's index on the device. The row stays in the local
        /// list, so the list shows the old operation until the next dumpAggre.
        /// </summary>
        public void deleteRegAggre()
        {
            if (NotBinaryMode)
            {
                bool isConnected = ToolConfig.CheckConn();
                if (!isConnected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }

            int result = 0;
            if (SelectedAggreEntry != null)
            {
                ushort index = SelectedAggreEntry.Index;
                try
                {
                    // Writing 0 as the operation is how this method clears an entry, where
                    // addRegAggre writes the row's own operation.
                    result = privevio_acl_aggregator_set(index, 0);
                    result = result * -1;
                }
                catch (Exception exec)
                {
                    if (NotBinaryMode) MessageBox.Show(exec.ToString());
                    return;
                }

                if (NotBinaryMode)
                {
                    if (result == 0)
                        MessageBox.Show("Delete Aggregator Entry Successfully");
                    else
                        MessageBox.Show(Enum.GetName(typeof(ErrorCode.SdkError), result));
                }
            }
        }

        /// <summary>
        /// Reads all 512 aggregator indices into a freshly cleared local list, one row per index
        /// whether or not each read succeeds.
        /// </summary>
        public void dumpAggre()
        {
            if (NotBinaryMode)
            {
                bool isConnected = ToolConfig.CheckConn();
                if (!isConnected)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }

            EntryAclAggreList.Clear();
            for (ushort Index = 0; Index < 512; Index++)
            {
                // Starts at 0, so a read that throws before setting it shows operation 0.
                UInt32 oper = 0;
                EntryAclAggreVM entryAclAggre = new EntryAclAggreVM();
                try
                {
                    privevio_acl_aggregator_get(Index, out oper);
                }
                catch (Exception exec)
                {
                    ExecLogsWriter(exec.ToString());
                }
                entryAclAggre.Index = Index;
                entryAclAggre.Aggre_oper = oper;
                // Uses the same text that addToolAggre builds, computed for every index whatever
                // its operation. Index + 32 is int arithmetic, so index 511 reads "Index 511 and
                // Index 543 are aggregated".
                entryAclAggre.Aggre_info = "Index " + Index.ToString() + " and Index " + (Index + 32).ToString() + " are aggregated";
                // Each add is queued on the UI thread like the table dumps. No sort follows,
                // because the loop already queues the rows in ascending index order.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    EntryAclAggreList.Add(entryAclAggre);
                }));
            }
        }
    }
}
