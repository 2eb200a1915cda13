using System;
using PeldaLor.Utilities;
using static PeldaLor.Utilities.DataType;
using static PeldaLor.Utilities.ToolConfig;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of one 904x port's VLAN page (PortVlan view): mode, learning base, default VLAN
    /// ID and priority, ingress/egress filters and accepted frame type, kept in the "PortVlan"
    /// section of the port's configuration as its 906x twin keeps them: it is PortVlan906xVM with
    /// the frame type choice and the default VLAN check. The 904x SDK declares no port VLAN entry
    /// point, so the page checks and holds the settings for the export only.
    /// </summary>
    public class PortVlanVM : PortVlan906xVM
    {
        public PortVlanVM(PortIndex portNum, SwitchIndex switchNum) : base(portNum, switchNum)
        {
        }

        /// <summary>
        /// Takes an accepted frame type by its enum name and shows it as "All", "Tag Only",
        /// "Untag Only" or "None"; the ACCEPT_FRAME_TYPE_END count and unknown names change nothing.
        /// </summary>
        public void inputFrameType(object param)
        {
            privevio_vlan_acceptFrameType_e frameType;
            if (!Enum.TryParse(param.ToString(), out frameType) || frameType == privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_END)
                return;
            SelectedFrameType = frameType;
            switch (frameType)
            {
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_ALL: DisplayedFrameType = "All"; break;
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_TAG_ONLY: DisplayedFrameType = "Tag Only"; break;
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_UNTAG_ONLY: DisplayedFrameType = "Untag Only"; break;
                case privevio_vlan_acceptFrameType_e.ACCEPT_FRAME_TYPE_NONE: DisplayedFrameType = "None"; break;
            }
        }

        /// <summary>
        /// Checks the port's default VLAN ID (TOOL_MIN_VLAN_ID..TOOL_MAX_VLAN_ID) and priority
        /// (0..PRIVEVIO_PRIORITY_MAX) and reports the first one out of range.
        /// </summary>
        public void defaultVlanIdExe()
        {
            RuntimeExecLogs = new System.IO.StringWriter();
            ExecLogsWriter("Port VLAN - Port " + portVlan.PortNum + " Default VLAN ID, Check Input: ");
            if (InputVId < TOOL_MIN_VLAN_ID || InputVId > TOOL_MAX_VLAN_ID)
                ExecLogsWriter("VLAN ID must be " + TOOL_MIN_VLAN_ID + "-" + TOOL_MAX_VLAN_ID);
            else if (InputPriority > PRIVEVIO_PRIORITY_MAX)
                ExecLogsWriter("Priority must be 0-" + PRIVEVIO_PRIORITY_MAX);
            else
                ExecLogsWriter("OK");
            ExecLogsNewLine();
            ExecutingResult = RuntimeExecLogs.ToString();
        }
    }
}
