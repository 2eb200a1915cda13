using System.Collections.Generic;
using PeldaLor.ViewModels;
using static PeldaLor.Utilities.DataType;

namespace PeldaLor.Utilities
{
    public partial class BinaryUtil
    {
        /// <summary>
        /// The part of one stack unit's image build that TabSwitch (GUI) and ConsoleSwitch (console)
        /// share: each caller first gathers the unit's SerDes writes and the version register into
        /// sgMacRegList with its own SerDes helpers, then this fills the routing lists from the
        /// unit's routing view model and hands everything to btn_finish_Click_906x. Returns its
        /// result, 0 on success; errMsg carries its message.
        /// </summary>
        public int GenerateUnitBinary906x(GlobalRoutingVM globalRoutingVM, List<struct_final_reg> sgMacRegList, ref string errMsg)
        {
            gL2TableHdr.Clear();
            gVlanTableHdr.Clear();
            gRoutingTableHdr.Clear();
            gRoutingIntfHdr.Clear();
            gRoutingMcHdr.Clear();
            gRoutingNetHdr.Clear();
            gRoutingUniHdr.Clear();

            // Multicast and static host rows become host table records, static and interface routes
            // (destination with "/mask") route table records. Nothing in the tree turns network
            // routes, LUT or VLAN entries into their records, so those lists stay empty.
            foreach (EntryRoutingHostVM entry in globalRoutingVM.RoutingHostList)
            {
                if (entry.Type == "Multi")
                    globalRoutingVM.AddRoutingMcBinEntry(entry, gRoutingMcHdr);
                else if (entry.Type == "StaticHost")
                    globalRoutingVM.AddRoutingUniBinEntry(entry, gRoutingUniHdr);
                else if (entry.Type == "Static" || entry.Type == "Interface")
                    globalRoutingVM.AddRoutingTblBinEntry(entry, gRoutingTableHdr);
            }

            // 512 rules and the two templates, all unused: the ACL pages set their rules through
            // the SDK.
            struct_aclRule_info_form_906x[] aclRules = new struct_aclRule_info_form_906x[PRIVEVIO_906x_ACL_RULE_MAX];
            for (int i = 0; i < aclRules.Length; i++)
                aclRules[i] = new struct_aclRule_info_form_906x();
            struct_aclTemplate_info_form_906x[] aclTemplates = new struct_aclTemplate_info_form_906x[2];
            for (int i = 0; i < aclTemplates.Length; i++)
                aclTemplates[i] = new struct_aclTemplate_info_form_906x();

            // The PHY flash header stays erased (0xFF), like every image area nothing sets.
            byte[] phyFlashHeader = new byte[16];
            for (int i = 0; i < phyFlashHeader.Length; i++)
                phyFlashHeader[i] = 0xFF;

            return btn_finish_Click_906x(gL2TableHdr, gVlanTableHdr, gRoutingTableHdr, gRoutingIntfHdr, gRoutingMcHdr,
                gRoutingNetHdr, gRoutingUniHdr, aclRules, aclTemplates, sgMacRegList, phyFlashHeader, ref errMsg);
        }
    }
}
