/*
 * Manages three kinds of ACL settings (user-defined field offsets, ranges and groups) in two
 * stages: first an in-memory list, then the SDK. addToolUdfOrCheck validates the input fields and
 * puts a new entry into the matching observable list, replacing any entry with the same key and
 * re-sorting the list. deleteToolUdfOrCheck removes the selected entry from a list.
 * addRegUdfOrCheck takes the currently selected entry of one kind, converts its strings into SDK
 * enum values, integers, byte arrays or a port mask, and passes them to the matching privevio_acl
 * set call. In all three methods the command parameter's text, "UDF", "RANGE" or "GROUP", chooses
 * the kind of entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ACL_OFFSET_TYPE_e = PeldaLor.Utilities.DataType.ACL_OFFSET_TYPE_e;
using privevio_range_ipType_e = PeldaLor.Utilities.DataType.privevio_range_ipType_e;
using IPV6_ADDR_s = PeldaLor.Utilities.DataType.IPV6_ADDR_s;
using privevio_range_l4portType_e = PeldaLor.Utilities.DataType.privevio_range_l4portType_e;
using privevio_range_vidType_e = PeldaLor.Utilities.DataType.privevio_range_vidType_e;
using privevio_portmask_s = PeldaLor.Utilities.DataType.privevio_portmask_s;
using privevio_906x_member_ipType_e = PeldaLor.Utilities.DataType.privevio_906x_member_ipType_e;
using privevio_906x_member_l4portType_e = PeldaLor.Utilities.DataType.privevio_906x_member_l4portType_e;
using privevio_906x_member_vidType_e = PeldaLor.Utilities.DataType.privevio_906x_member_vidType_e;

namespace PeldaLor.ViewModels
{
    public partial class GlobalAcl906xVM : ViewModelBase
    {
        /// <summary>
        /// Validates the UDF, range or group input fields named by param and adds an entry built
        /// from them to the matching list. Each failed check shows a message box and returns before
        /// any list is changed. No SDK call is made here, so nothing reaches the SDK until
        /// addRegUdfOrCheck runs on a selected entry.
        /// </summary>
        public void addToolUdfOrCheck(object param)
        {
            // param must be non-null. Its text picks the case, and text that matches no case
            // leaves every list untouched.
            string tempType = param.ToString();
            // Hold the parsed bounds for the RANGE case. For types that are not parsed as numbers
            // they stay 0.
            UInt16 valueUpper = 0, valueLower = 0;
            switch(tempType)
            {
                case "UDF":
                    // The conversions are made only for their exceptions. A value that
                    // Convert.ToByte or Convert.ToUInt32 cannot convert lands in the catch,
                    // including one outside the target type's range. For example, an index of 300
                    // does not fit a byte, so it shows the format message rather than the range
                    // message below.
                    try
                    {
                        Convert.ToByte(InputUdfIndex);
                        Convert.ToUInt32(InputOffset);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Index or Offset Format");
                        return;
                    }

                    // Index must lie in 0..63 inclusive, so 64 is rejected here even though it
                    // fits a byte.
                    if ((InputUdfIndex < 0) || (InputUdfIndex > 63))
                    {
                        MessageBox.Show("Invalid Index, Index Range: 0 - 63");
                        return;
                    }
                    // Offset must lie in 0..1023 inclusive. That range also fits the UInt16 cast
                    // used when the entry is applied.
                    if ((InputOffset < 0) || (InputOffset > 1023))
                    {
                        MessageBox.Show("Invalid Offset, Offset Range: 0 - 1023");
                        return;
                    }

                    // UDF entries are keyed by index alone, so adding index 5 again replaces the
                    // old index-5 entry whatever its type. Because each add removes the existing
                    // match first, this path keeps at most one entry per index, and
                    // SingleOrDefault never meets two matches from it.
                    var getR = EntryAclUdfList.SingleOrDefault(i => i.Index == Convert.ToByte(InputUdfIndex));
                    if (getR != null)
                        EntryAclUdfList.Remove(getR);
                    // Inserting at position 0 is temporary, because the next line rebuilds the
                    // whole list in sorted order.
                    EntryAclUdfList.Insert(0, new EntryAclUdfVM(InputUdfIndex, SelectedUdfType, InputOffset));
                    // Assigns a new collection ordered by Index, so the shown order does not
                    // depend on the order of adds. For example, with indexes 5 and 9 present,
                    // adding 7 gives [7,5,9] after the insert and [5,7,9] after this line.
                    EntryAclUdfList = new System.Collections.ObjectModel.ObservableCollection<EntryAclUdfVM>(EntryAclUdfList.OrderBy(i => i.Index));
                    break;

                case "RANGE":
                    // The index must convert to UInt32. Upper and lower are parsed as UInt16 only
                    // for the three numeric types, so text like "70000" or "abc" fails here for
                    // those types. Strings for the other types are not parsed in this block.
                    try
                    {
                        Convert.ToUInt32(InputRangeIndex);
                        if ((SelectedRangeType == "L4 Port") || (SelectedRangeType == "VLAN ID") ||
                            (SelectedRangeType == "Packet Length"))
                        {
                            valueUpper = Convert.ToUInt16(InputUpperValue);
                            valueLower = Convert.ToUInt16(InputLowerValue);
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Index or Upper/Lower Value Format");
                        return;
                    }

                    // valueUpper and valueLower are parsed only for L4 Port, VLAN ID and Packet
                    // Length. For other types both stay 0, so this check always passes there. IPv4
                    // order is checked separately below.
                    if (valueUpper < valueLower)
                    {
                        MessageBox.Show("Upper Value is smaller than Lower Value");
                        return;
                    }

                    // L4 Port and Packet Length allow indexes 0..3, while every other range type
                    // allows 0..7. The check runs after the format check, so a negative or
                    // non-numeric index has already been rejected there.
                    if ((SelectedRangeType == "L4 Port") || (SelectedRangeType == "Packet Length"))
                    {
                        if ((InputRangeIndex < 0) || (InputRangeIndex > 3))
                        {
                            MessageBox.Show("Invalid Index, Index Range: 0 - 3");
                            return;
                        }
                    }
                    else
                    {
                        if ((InputRangeIndex < 0) || (InputRangeIndex > 7))
                        {
                            MessageBox.Show("Invalid Index, Index Range: 0 - 7");
                            return;
                        }
                    }

                    // IPv4 bounds first pass CheckIPValid. They are then compared as the integers
                    // convertFromIpAddressToInteger returns, because the UInt16 comparison above
                    // left both values at 0 for this type.
                    if (SelectedRangeType == "IPv4")
                    {
                        if ((!CheckIPValid(InputUpperValue)) || (!CheckIPValid(InputLowerValue)))
                        {
                            MessageBox.Show("Invalid Upper or Lower IPv4 Format");
                            return;
                        }

                        UInt32 valueUpperIpV4 = convertFromIpAddressToInteger(InputUpperValue);
                        UInt32 valueLowerIpV4 = convertFromIpAddressToInteger(InputLowerValue);
                        if (valueUpperIpV4 < valueLowerIpV4)
                        {
                            MessageBox.Show("Upper Value is smaller than Lower Value");
                            return;
                        }
                    }
                    else if(SelectedRangeType == "Physical Source Port")
                    {
                        // Both source-port strings must parse as UInt16 and be at most 11. A parse
                        // failure, such as "-1" or "x", sets the same flag as an out-of-range
                        // port. These bounds keep the mask loop in addRegUdfOrCheck inside its
                        // 12-element array.
                        bool spInvalid;
                        try
                        {
                            spInvalid = (Convert.ToUInt16(InputUpperValue) > 11) || (Convert.ToUInt16(InputLowerValue) > 11);
                        }
                        catch
                        {
                            spInvalid = true;
                        }
                        if (spInvalid)
                        {
                            MessageBox.Show("Invalid Upper or Lower Source Port Number");
                            return;
                        }
                    }

                    // Range entries are keyed by index and type together. So index 2 can exist
                    // once as "L4 Port" and once as "VLAN ID", and only an entry matching both is
                    // replaced.
                    var tempR = EntryAclRangeList.SingleOrDefault(i => ((i.Index == Convert.ToByte(InputRangeIndex)) &&
                                  (i.Type == SelectedRangeType)));
                    if (tempR != null)
                        EntryAclRangeList.Remove(tempR);
                    // The constructor takes lower before upper. The strings from the inputs are
                    // stored as entered, and addRegUdfOrCheck parses them again when the entry is
                    // applied.
                    EntryAclRangeList.Insert(0, new EntryAclRangeVM(SelectedRangeType, InputRangeIndex, SelectedRangeSubType,
                                                                    InputLowerValue, InputUpperValue));
                    // Rebuilt ordered by the Type text first, then by Index within each type, so
                    // entries of one type sit together.
                    EntryAclRangeList = new System.Collections.ObjectModel.ObservableCollection<EntryAclRangeVM>(EntryAclRangeList.OrderBy(i => i.Type).ThenBy(i => i.Index));
                    break;

                case "GROUP":
                    // The group index must convert to UInt32. The value is parsed as UInt16 only
                    // for L4 Port and VLAN ID, so a port of 70000 is rejected here as a format
                    // error.
                    try
                    {
                        Convert.ToUInt32(InputGroupIndex);
                        if ((SelectedGroupType == "L4 Port") || (SelectedGroupType == "VLAN ID"))
                        {
                            Convert.ToUInt16(InputValue);
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Index or Value Format");
                        return;
                    }

                    // One index range, 0..15, applies to every group type.
                    if ((InputGroupIndex < 0) || (InputGroupIndex > 15))
                    {
                        MessageBox.Show("Invalid Index, Index Range: 0 - 15");
                        return;
                    }

                    // Only IPv4 group values get an address format check before being stored.
                    if (SelectedGroupType == "IPv4")
                    {
                        if (!CheckIPValid(InputValue))
                        {
                            MessageBox.Show("Invalid IP Format");
                            return;
                        }
                    }

                    // The key rule is the same as for ranges: index plus type, with the old
                    // matching entry replaced by the new one.
                    var getG = EntryAclGroupList.SingleOrDefault(i => i.Index == Convert.ToByte(InputGroupIndex) &&
                                   i.Type == SelectedGroupType);
                    if (getG != null)
                        EntryAclGroupList.Remove(getG);
                    // Stores the value string as entered; it is converted only when the entry is
                    // applied.
                    EntryAclGroupList.Insert(0, new EntryAclGroupVM(SelectedGroupType, InputGroupIndex, SelectedGroupSubType,
                                                                    InputValue));
                    EntryAclGroupList = new System.Collections.ObjectModel.ObservableCollection<EntryAclGroupVM>(EntryAclGroupList.OrderBy(i => i.Type).ThenBy(i => i.Index));
                    break;
            }
        }

        /// <summary>
        /// Removes the currently selected entry from the list named by param. A null selection or
        /// an unmatched param leaves the lists unchanged. No SDK call is made, so this changes only
        /// the in-memory list.
        /// </summary>
        public void deleteToolUdfOrCheck(object param)
        {
            switch (param.ToString())
            {
                case "UDF":
                    if (SelectedUdfEntry != null)
                        EntryAclUdfList.Remove(SelectedUdfEntry);
                    break;
                case "RANGE":
                    if (SelectedRangeEntry != null)
                        EntryAclRangeList.Remove(SelectedRangeEntry);
                    break;
                case "GROUP":
                    if (SelectedGroupEntry != null)
                        EntryAclGroupList.Remove(SelectedGroupEntry);
                    break;
            }
        }

        /// <summary>
        /// Sends the currently selected entry of the kind named by param through the matching
        /// privevio_acl set call. In NotBinaryMode the connection is checked first, and the success
        /// or SDK error text is shown afterwards. Outside that mode the connection check and those
        /// result messages are skipped. Every catch around a set call returns, so an exception ends
        /// the method.
        /// </summary>
        public void addRegUdfOrCheck(object param)
        {
            #region Comm SDK Connect
            if (NotBinaryMode)
            {
                // CheckConn's result decides whether any SDK call is attempted while in
                // NotBinaryMode.
                bool connectFlage = PeldaLor.Utilities.ToolConfig.CheckConn();
                if (!connectFlage)
                {
                    MessageBox.Show("Connection Failed");
                    return;
                }
            }
            #endregion

            string tempType = param.ToString();
            // Stays 0 unless a set call assigns it. Every result check below reads 0 as success.
            int retVal = 0;

            switch (tempType)
            {
                case "UDF":
                    // With no UDF entry selected the switch is left and the method ends without a
                    // call.
                    if (SelectedUdfEntry == null)
                        break;

                    byte index = SelectedUdfEntry.Index;
                    // The unchecked cast keeps only the low 16 bits of Offset. Offsets up to 1023,
                    // as addToolUdfOrCheck allows, pass through unchanged.
                    UInt16 offsetValue = (UInt16)SelectedUdfEntry.Offset;
                    // Starts as IPv4, so a Type string that matches none of the cases below is
                    // sent as the IPv4 offset type.
                    var offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_IPv4;
                    switch (SelectedUdfEntry.Type)
                    {
                        case "IPv4":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_IPv4;
                            break;
                        case "IPv6":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_IPv6;
                            break;
                        case "L3":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_L3;
                            break;
                        case "TCP":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_TCP;
                            break;
                        case "UDP":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_UDP;
                            break;
                        case "L4":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_L4;
                            break;
                        case "Payload":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_payload;
                            break;
                        case "Max":
                            offsetType = ACL_OFFSET_TYPE_e.ACL_OFFSET_TYPE_MAX;
                            break;
                    }

                    try
                    {
                        retVal = privevio_acl_offset_set(index, offsetType, offsetValue);
                        // The negation turns the returned code into a value checked against 0 and
                        // looked up in SdkError. For example, a return of -3 becomes 3, and the
                        // name of SdkError member 3 is shown.
                        retVal *= -1;
                    }
                    catch (Exception ex)
                    {
                        // The exception text is shown only in NotBinaryMode; in both modes the
                        // method returns here.
                        if (NotBinaryMode)
                            MessageBox.Show(ex.ToString());
                        return;
                    }

                    if (NotBinaryMode)
                    {
                        // Nonzero codes are shown by their SdkError member name. Enum.GetName
                        // returns null when no member has that value.
                        if (retVal == 0)
                            MessageBox.Show("Apply UDF Entry Successfully");
                        else
                            MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                    }
                    break;

                case "RANGE":
                    // With no range entry selected the method returns at once.
                    if (SelectedRangeEntry == null)
                        return;

                    string ipType = SelectedRangeEntry.Type;
                    // Every range set call below receives this index as UInt32.
                    UInt32 rangeIndexInt32 = SelectedRangeEntry.Index;
                    switch (ipType)
                    {
                        case "IPv4":
                            // Both addresses go through the same helper that addToolUdfOrCheck
                            // used to check their order.
                            UInt32 upperIpV4 = convertFromIpAddressToInteger(SelectedRangeEntry.UpperValue);
                            UInt32 lowerIpV4 = convertFromIpAddressToInteger(SelectedRangeEntry.LowerValue);

                            // Starts as IP_RANGE_INVALID, so a SubType outside the four listed
                            // texts is sent as the invalid range type.
                            privevio_range_ipType_e ipRangeType = privevio_range_ipType_e.IP_RANGE_INVALID;
                            switch (SelectedRangeEntry.SubType)
                            {
                                case "Invalid":
                                    ipRangeType = privevio_range_ipType_e.IP_RANGE_INVALID;
                                    break;
                                case "SIP":
                                    ipRangeType = privevio_range_ipType_e.IP_RANGE_SOURCE_IP;
                                    break;
                                case "DIP":
                                    ipRangeType = privevio_range_ipType_e.IP_RANGE_DEST_IP;
                                    break;
                                case "SIP or DIP":
                                    ipRangeType = privevio_range_ipType_e.IP_RANGE_SOURCE_OR_DEST_IP;
                                    break;
                            }

                            try
                            {
                                // This call takes upper before lower, the reverse of the entry
                                // constructor's order.
                                retVal = privevio_acl_ipRange_set(rangeIndexInt32, ipRangeType, upperIpV4, lowerIpV4);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Range Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "IPv6":
                            // Splitting on ':' yields the colon-separated groups of the text;
                            // "2001:db8:0:0:0:0:0:1" gives eight strings. ip6addresstobyteArray
                            // then fills each 16-byte buffer from these parts.
                            string[] upperstrs = SelectedRangeEntry.UpperValue.Split(':');
                            string[] lowerstrs = SelectedRangeEntry.LowerValue.Split(':');

                            IPV6_ADDR_s upperIpV6 = new IPV6_ADDR_s();
                            IPV6_ADDR_s lowerIpV6 = new IPV6_ADDR_s();

                            // Each struct gets its own 16-byte buffer before it is filled, because
                            // the struct is later passed to the SDK by reference.
                            upperIpV6.ipv6 = new byte[16];
                            lowerIpV6.ipv6 = new byte[16];

                            for (int j = 0; j < 16; j++)
                            {
                                upperIpV6.ipv6[j] = 0;
                                lowerIpV6.ipv6[j] = 0;
                            }

                            ip6addresstobyteArray(upperstrs, ref upperIpV6.ipv6);
                            ip6addresstobyteArray(lowerstrs, ref lowerIpV6.ipv6);

                            // The sub-type mapping matches the IPv4 branch, so both address
                            // families share the same four range types.
                            privevio_range_ipType_e ip6RangeType = privevio_range_ipType_e.IP_RANGE_INVALID;
                            switch (SelectedRangeEntry.SubType)
                            {
                                case "Invalid":
                                    ip6RangeType = privevio_range_ipType_e.IP_RANGE_INVALID;
                                    break;
                                case "SIP":
                                    ip6RangeType = privevio_range_ipType_e.IP_RANGE_SOURCE_IP;
                                    break;
                                case "DIP":
                                    ip6RangeType = privevio_range_ipType_e.IP_RANGE_DEST_IP;
                                    break;
                                case "SIP or DIP":
                                    ip6RangeType = privevio_range_ipType_e.IP_RANGE_SOURCE_OR_DEST_IP;
                                    break;
                            }

                            try
                            {
                                // Both IPV6_ADDR_s structs are passed by reference, upper first.
                                retVal = privevio_acl_ip6Range_set(rangeIndexInt32, ip6RangeType, ref upperIpV6, ref lowerIpV6);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Range Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "L4 Port":
                            // The stored strings are parsed again as UInt16, as they were when the
                            // entry was validated.
                            UInt16 upperL4Port = Convert.ToUInt16(SelectedRangeEntry.UpperValue);
                            UInt16 lowerL4Port = Convert.ToUInt16(SelectedRangeEntry.LowerValue);

                            // Starts invalid. Each listed SubType text selects one protocol and
                            // direction, TCP, UDP or either, for source or destination, and any
                            // other text stays invalid.
                            privevio_range_l4portType_e l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_INVALID;
                            switch (SelectedRangeEntry.SubType)
                            {
                                case "Invalid":
                                    l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_INVALID;
                                    break;
                                case "TCP Source Port":
                                    l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_TCP_SOURCE_PORT;
                                    break;
                                case "UDP Source Port":
                                    l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_UDP_SOURCE_PORT;
                                    break;
                                case "TCP or UDP Source Port":
                                    l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_TCP_OR_UDP_SOURCE_PORT;
                                    break;
                                case "TCP Dest Port":
                                    l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_TCP_DEST_PORT;
                                    break;
                                case "UDP Dest Port":
                                    l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_UDP_DEST_PORT;
                                    break;
                                case "TCP or UDP Dest Port":
                                    l4RangeType = privevio_range_l4portType_e.L4PORT_RANGE_TCP_OR_UDP_DEST_PORT;
                                    break;
                            }

                            try
                            {
                                // As with the other range calls, upper is passed before lower.
                                retVal = privevio_acl_l4PortRange_set(rangeIndexInt32, l4RangeType, upperL4Port, lowerL4Port);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Range Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "VLAN ID":
                            UInt16 upperVlanId = Convert.ToUInt16(SelectedRangeEntry.UpperValue);
                            UInt16 lowerVlanId = Convert.ToUInt16(SelectedRangeEntry.LowerValue);

                            // No case maps "Invalid", so that text and any unmatched SubType keep
                            // VID_RANGE_INVALID.
                            privevio_range_vidType_e vidRangeType = privevio_range_vidType_e.VID_RANGE_INVALID;
                            switch (SelectedRangeEntry.SubType)
                            {
                                case "Inner VID":
                                    vidRangeType = privevio_range_vidType_e.VID_RANGE_IVID_ONLY;
                                    break;
                                case "Outer VID":
                                    vidRangeType = privevio_range_vidType_e.VID_RANGE_OVID_ONLY;
                                    break;
                                case "Inner or Outer VID":
                                    vidRangeType = privevio_range_vidType_e.VID_RANGE_IVID_OR_OVID;
                                    break;
                            }

                            try
                            {
                                retVal = privevio_acl_vidRange_set(rangeIndexInt32, vidRangeType, upperVlanId, lowerVlanId);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Range Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "Packet Length":
                            UInt16 upperPktLen = Convert.ToUInt16(SelectedRangeEntry.UpperValue);
                            UInt16 lowerPktLen = Convert.ToUInt16(SelectedRangeEntry.LowerValue);

                            try
                            {
                                // Packet-length ranges have no sub-type, so only the index and the
                                // two bounds are sent.
                                retVal = privevio_acl_pktLenRange_set(rangeIndexInt32, upperPktLen, lowerPktLen);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Range Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "Physical Source Port":
                            // Upper is used as the end of the port loop and lower as its first
                            // port. Both were limited to 11 when the entry was added.
                            Byte numerOfPort = Convert.ToByte(SelectedRangeEntry.UpperValue);
                            Byte startPortIndex = Convert.ToByte(SelectedRangeEntry.LowerValue);

                            //Set portmask_s data type
                            privevio_portmask_s spmChk = new privevio_portmask_s();
                            spmChk.bits = new int[1];
                            bool[] boolArray = new bool[12];
                            // Sets one flag per port from LowerValue up to but not including
                            // UpperValue. With lower 2 and upper 5, flags 2, 3 and 4 are set. When
                            // lower is not below upper no flag is set and the mask is 0.
                            for (int i = startPortIndex; i < numerOfPort; i++)
                            {
                                boolArray[i] = true;
                            }
                            // BitArray.CopyTo packs flag i into bit i of the int. So flags 2, 3
                            // and 4 give 0b11100 = 28 in bits[0], and bits 12 and above stay
                            // clear.
                            System.Collections.BitArray interalCompute = new System.Collections.BitArray(boolArray);
                            int[] interalComputeTransInt32 = new int[1];
                            interalCompute.CopyTo(interalComputeTransInt32, 0);
                            spmChk.bits[0] = interalComputeTransInt32[0];

                            try
                            {
                                // The mask struct is passed by reference together with the range
                                // index.
                                retVal = privevio_acl_spmRange_set(rangeIndexInt32, ref spmChk);
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Range Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;
                    }
                    break;

                case "GROUP":
                    // With no group entry selected the method returns at once.
                    if (SelectedGroupEntry == null)
                        return;

                    string groupType = SelectedGroupEntry.Type;
                    UInt32 groupIndex = SelectedGroupEntry.Index;
                    switch (groupType)
                    {
                        case "IPv4":
                            // The group holds one IPv4 address, converted by the same helper as
                            // the range addresses.
                            UInt32 ipv4Value = convertFromIpAddressToInteger(SelectedGroupEntry.Value);

                            // Starts as SIP, so any SubType other than "DIP" is sent as a
                            // source-IP member.
                            privevio_906x_member_ipType_e l3IpType = privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;
                            switch (SelectedGroupEntry.SubType)
                            {
                                case "SIP":
                                    l3IpType = privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;
                                    break;
                                case "DIP":
                                    l3IpType = privevio_906x_member_ipType_e.L3IP_MEMBER_DIP;
                                    break;
                            }

                            try
                            {
                                privevio_acl_ipMember_set(groupIndex, l3IpType, ipv4Value);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                                return;
                            }

                            try
                            {
                                retVal = privevio_acl_ipMember_set(groupIndex, l3IpType, ipv4Value);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Group Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "IPv6":
                            // Starts as SIP, so any SubType other than "DIP" is sent as a
                            // source-IP member, as in the IPv4 branch.
                            privevio_906x_member_ipType_e ipv6Type = privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;
                            // The single IPv6 value is split into colon-separated parts, as in the
                            // range path.
                            string[] ipv6strs = SelectedGroupEntry.Value.Split(':');

                            IPV6_ADDR_s inputIpv6 = new IPV6_ADDR_s();

                            // A fresh 16-byte buffer is filled from the parts and then passed to
                            // the SDK by reference.
                            inputIpv6.ipv6 = new byte[16];

                            for (int j = 0; j < 16; j++)
                            {
                                inputIpv6.ipv6[j] = 0;
                            }

                            ip6addresstobyteArray(ipv6strs, ref inputIpv6.ipv6);

                            switch (SelectedGroupEntry.SubType)
                            {
                                case "SIP":
                                    ipv6Type = privevio_906x_member_ipType_e.L3IP_MEMBER_SIP;
                                    break;
                                case "DIP":
                                    ipv6Type = privevio_906x_member_ipType_e.L3IP_MEMBER_DIP;
                                    break;
                            }

                            try
                            {
                                retVal = privevio_acl_ip6Member_set(groupIndex, ipv6Type, ref inputIpv6);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Group Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "L4 Port":
                            // The port string is parsed as UInt16, matching the check made when
                            // the group entry was added.
                            UInt16 l4PortValue = Convert.ToUInt16(SelectedGroupEntry.Value);

                            // Starts as source port, so any SubType other than "Dest Port" is sent
                            // as a source-port member.
                            privevio_906x_member_l4portType_e l4PortType = privevio_906x_member_l4portType_e.L4PORT_MEMBER_SRC_PORT;
                            switch (SelectedGroupEntry.SubType)
                            {
                                case "Source Port":
                                    l4PortType = privevio_906x_member_l4portType_e.L4PORT_MEMBER_SRC_PORT;
                                    break;
                                case "Dest Port":
                                    l4PortType = privevio_906x_member_l4portType_e.L4PORT_MEMBER_DEST_PORT;
                                    break;
                            }

                            try
                            {
                                retVal = privevio_acl_l4PortMember_set(groupIndex, l4PortType, l4PortValue);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Group Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;

                        case "VLAN ID":
                            UInt16 vlanidValue = Convert.ToUInt16(SelectedGroupEntry.Value);

                            // Starts invalid. "All VID" selects VID_MEMBER_ALL_VID, and an
                            // unmatched SubType stays invalid.
                            privevio_906x_member_vidType_e vidType = privevio_906x_member_vidType_e.VID_MEMBER_INVALID;
                            switch (SelectedGroupEntry.SubType)
                            {
                                case "Invalid":
                                    vidType = privevio_906x_member_vidType_e.VID_MEMBER_INVALID;
                                    break;
                                case "Inner VID":
                                    vidType = privevio_906x_member_vidType_e.VID_MEMBER_IVID;
                                    break;
                                case "Outer VID":
                                    vidType = privevio_906x_member_vidType_e.VID_MEMBER_OVID;
                                    break;
                                case "All VID":
                                    vidType = privevio_906x_member_vidType_e.VID_MEMBER_ALL_VID;
                                    break;
                            }

                            try
                            {
                                // Sends the group index, the VID kind and one VLAN value, then
                                // negates the code as the other calls do.
                                retVal = privevio_acl_vidMember_set(groupIndex, vidType, vlanidValue);
                                retVal *= -1;
                            }
                            catch (Exception ex)
                            {
                                if (NotBinaryMode)
                                    MessageBox.Show(ex.ToString());
                                return;
                            }

                            if (NotBinaryMode)
                            {
                                if (retVal == 0)
                                    MessageBox.Show("Apply Group Entry Successfully");
                                else
                                    MessageBox.Show(Enum.GetName(typeof(PeldaLor.Utilities.ErrorCode.SdkError), retVal));
                            }
                            break;
                    }
                    break;
            }
        }
    }
}
