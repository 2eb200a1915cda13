/*
 * Declares view-model choice enumerations: register types, two-state No/Yes, Invalid/Valid,
 * Closed/Open and OFF/ON flags, IP types, models and lookup types. Each takes implicit values from
 * 0, so the first member is the default of an unset field.
 */
namespace PeldaLor.ViewModels
{
    public enum RegTypeEnum
    {
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit.
        /// </summary>
        _25uA,
        OPFSM,
        BR_PHY_1,
        BR_PHY_2,
        SGMII,
        FE,
        MAC,
        FWCFG,
        RTPG_PHY_1,
        RTPG_PHY_2
    }

    public enum SgTypeEnum
    {
        N_A,
        D_PHY,
        PCS
    }
    public enum VlanBasedFWEnum
    {
        /// <summary>
        /// No is 0 and Yes is 1, so the value casts straight to a 0/1 integer.
        /// </summary>
        No,
        Yes
    }

    public enum VlanIfValidEnum
    {
        Invalid,
        Valid
    }

    public enum NetIpTypeEnum
    {
        IPv4,
        IPv6
    }

    public enum SharedVlanEnum
    {
        No,
        Yes
    }

    public enum RoutingEnum
    {
        OFF,
        ON
    }

    public enum PsfpOpenEnum1
    {
        Closed,
        Open
    }

    public enum ModelEnum
    {
        NORVOLIO9068AVA,
        NORVOLIO9072AVA,
        NORVOLIO9075AVA
    }

    public enum LutTypeEnum
    {
        Unicast,
        Multicast
    }

    public enum IpTypeEnum
    {
        IPv4,
        IPv6
    }
}
