// Stand-in for the PcapDotNet library (not served by any registry here): only the members
// ETHflash_Lib and PeldaLor call. It hands the real work on to the served package SharpPcap
// (libpcap): listing the adapters, opening one, sending and receiving raw Ethernet frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using PcapDotNet.Packets;
using SharpPcap;
using SharpPcap.LibPcap;

namespace PcapDotNet.Core
{
    [Flags]
    public enum PacketDeviceOpenAttributes
    {
        Promiscuous = 1,
    }

    public enum PacketCommunicatorReceiveResult
    {
        None,
        Ok,
        Timeout,
    }

    /// <summary>A network adapter of this machine.</summary>
    public class LivePacketDevice
    {
        internal readonly LibPcapLiveDevice Device;

        private LivePacketDevice(LibPcapLiveDevice device)
        {
            Device = device;
        }

        public static IList<LivePacketDevice> AllLocalMachine
        {
            get { return LibPcapLiveDeviceList.New().Select(d => new LivePacketDevice(d)).ToList(); }
        }

        public string Name
        {
            get { return Device.Name; }
        }

        /// <summary>libpcap leaves many Linux adapters without a description: the name stands in.</summary>
        public string Description
        {
            get { return string.IsNullOrEmpty(Device.Description) ? Device.Name : Device.Description; }
        }

        public PacketCommunicator Open(int snapshotLength, PacketDeviceOpenAttributes attributes, int readTimeout)
        {
            var mode = attributes.HasFlag(PacketDeviceOpenAttributes.Promiscuous) ? DeviceModes.Promiscuous : DeviceModes.None;
            Device.Open(new DeviceConfiguration { Mode = mode, Snaplen = snapshotLength, ReadTimeout = readTimeout });
            return new PacketCommunicator(Device);
        }
    }

    /// <summary>An opened adapter: sends and receives whole Ethernet frames.</summary>
    public class PacketCommunicator : IDisposable
    {
        private readonly LibPcapLiveDevice device;

        internal PacketCommunicator(LibPcapLiveDevice device)
        {
            this.device = device;
        }

        public void SendPacket(Packet packet)
        {
            device.SendPacket(packet.Buffer);
        }

        /// <summary>Ok with the next frame, or Timeout when none came within the read timeout.</summary>
        public PacketCommunicatorReceiveResult ReceivePacket(out Packet packet)
        {
            packet = null;
            if (device.GetNextPacket(out PacketCapture capture) != GetPacketStatus.PacketRead)
            {
                return PacketCommunicatorReceiveResult.Timeout;
            }
            packet = new Packet(capture.Data.ToArray(), DateTime.Now, DataLinkKind.Ethernet);
            return PacketCommunicatorReceiveResult.Ok;
        }

        public void Dispose()
        {
            device.Close();
        }
    }
}

namespace PcapDotNet.Core.Extensions
{
    using PcapDotNet.Packets.Ethernet;

    public static class LivePacketDeviceExtensions
    {
        /// <summary>The adapter's hardware address, as libpcap or else the OS reports it.</summary>
        public static MacAddress GetMacAddress(this LivePacketDevice device)
        {
            PhysicalAddress address = device.Device.MacAddress;
            if (address == null)
            {
                address = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.Name == device.Name).Select(n => n.GetPhysicalAddress()).FirstOrDefault();
            }
            byte[] bytes = address == null ? new byte[0] : address.GetAddressBytes();
            return bytes.Length == 6 ? new MacAddress(string.Join(":", bytes.Select(b => b.ToString("X2")))) : new MacAddress();
        }
    }
}

namespace PcapDotNet.Packets
{
    public enum DataLinkKind
    {
        Ethernet,
    }

    /// <summary>A raw frame.</summary>
    public class Packet
    {
        public Packet(byte[] data, DateTime timestamp, DataLinkKind dataLink)
        {
            Buffer = data;
        }

        public byte[] Buffer { get; }
    }
}

namespace PcapDotNet.Packets.Ethernet
{
    /// <summary>A 48-bit Ethernet address, written "XX:XX:XX:XX:XX:XX".</summary>
    public struct MacAddress
    {
        private readonly ulong value;

        public MacAddress(string address)
        {
            value = address.Split(':').Aggregate(0UL, (v, p) => (v << 8) | Convert.ToByte(p, 16));
        }

        /// <summary>The 48 bits as a number, the first byte highest.</summary>
        public ulong ToValue()
        {
            return value;
        }

        public bool Equals(MacAddress other)
        {
            return value == other.value;
        }

        public override string ToString()
        {
            ulong v = value;
            return string.Join(":", Enumerable.Range(0, 6).Select(i => ((v >> (8 * (5 - i))) & 0xFF).ToString("X2")));
        }
    }
}
