/*
 * Every device gets its own bound socket and listening thread, while Main's loop on every address
 * handles broadcasts for all devices. One lock serializes all handling. An ETCPI request that
 * closes a device's socket, moves its address with ip and starts a new listener therefore never
 * overlaps another request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/**
 * @file EmbosserStandIn.cs
 * @brief A plain stand-in for embossers on the network, written from what Form1 (002_DordaVan)
 * and ETNetworkInterface (005_MinoVik) send on UDP 30303 and expect back. It is not the device's
 * firmware. Each device answers from its own address, which it puts on the given interface; every
 * request is printed, then the devices' state.
 *
 * Usage: EmbosserStandIn.exe interface hostname,MAC,address/prefix[,pagecount] ...
 */
namespace EmbosserStandIn
{
    class Device
    {
        public string HostName;
        public PhysicalAddress Mac;
        public IPAddress Address;
        public int Prefix;
        public int PageCount;
        public UdpClient Socket;

        public string DashedMac
        {
            get { return string.Join("-", Mac.GetAddressBytes().Select(b => b.ToString("X2"))); }
        }

        public override string ToString()
        {
            return HostName + "  " + DashedMac + "  " + Address + "  pages " + PageCount;
        }
    }

    static class Program
    {
        const int PORT = 30303;
        static string network_interface;
        static readonly List<Device> devices = new List<Device>();
        static readonly object gate = new object();

        static void Main(string[] args)
        {
            network_interface = args[0];
            foreach (string arg in args.Skip(1))
            {
                string[] parts = arg.Split(',');
                string[] address = parts[2].Split('/');
                var device = new Device
                {
                    HostName = parts[0],
                    Mac = PhysicalAddress.Parse(parts[1]),
                    Prefix = int.Parse(address[1]),
                    PageCount = parts.Length > 3 ? int.Parse(parts[3]) : 0
                };
                TakeAddress(device, IPAddress.Parse(address[0]));
                devices.Add(device);
            }
            PrintState();
            // Broadcasts reach only a socket bound to every address; requests sent to one device
            // reach that device's own socket.
            Listen(Bind(IPAddress.Any), null);
        }

        static UdpClient Bind(IPAddress a_address)
        {
            var socket = new UdpClient();
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.Client.Bind(new IPEndPoint(a_address, PORT));
            return socket;
        }

        /// Moves the device to a_address: on the interface, and its socket bound there.
        static void TakeAddress(Device a_device, IPAddress a_address)
        {
            Run("addr add " + a_address + "/" + a_device.Prefix + " dev " + network_interface);
            if (a_device.Socket != null)
            {
                a_device.Socket.Close();
                Run("addr del " + a_device.Address + "/" + a_device.Prefix + " dev " + network_interface);
            }
            a_device.Address = a_address;
            UdpClient socket = Bind(a_address);
            a_device.Socket = socket;
            new Thread(() => Listen(socket, a_device)) { IsBackground = true }.Start();
        }

        static void Run(string a_ip_arguments)
        {
            Process.Start(new ProcessStartInfo("ip", a_ip_arguments) { UseShellExecute = false }).WaitForExit();
        }

        static void Listen(UdpClient a_socket, Device a_addressed)
        {
            while (true)
            {
                IPEndPoint sender = null;
                byte[] data;
                try
                {
                    data = a_socket.Receive(ref sender);
                }
                catch (Exception)
                {
                    return; // the device moved to another address
                }
                lock (gate)
                {
                    Handle(data, sender, a_addressed);
                }
            }
        }

        static void Handle(byte[] a_data, IPEndPoint a_sender, Device a_addressed)
        {
            string text = Encoding.ASCII.GetString(a_data);
            Console.WriteLine(a_sender + " to " + (a_addressed == null ? "all" : a_addressed.HostName) + ": "
                + string.Concat(a_data.Select(b => b < ' ' || b > '~' ? "\\x" + b.ToString("X2") : ((char)b).ToString())));
            Device[] answering = a_addressed == null ? devices.ToArray() : new[] { a_addressed };

            if (text.StartsWith("ETCP Discovery"))
            {
                foreach (Device device in answering)
                    Answer(device, a_sender, device.HostName + "\r\n" + device.DashedMac + "\r\nEmbosser Discovered, page count " + device.PageCount);
            }
            else if (text.StartsWith("ETCPI") && a_data.Length >= 15)
            {
                // The four address bytes come in reversed order.
                Device device = WithMac(a_data);
                if (device != null)
                    TakeAddress(device, new IPAddress(a_data.Skip(11).Take(4).Reverse().ToArray()));
            }
            else if (text.StartsWith("ETCPH") && a_data.Length >= 27)
            {
                Device device = WithMac(a_data);
                if (device != null)
                    device.HostName = Encoding.ASCII.GetString(a_data, 11, 16).TrimEnd(' ', '\0');
            }
            else if (text.StartsWith("ETCPC"))
            {
                foreach (Device device in answering)
                    Answer(device, a_sender, "ETCPR" + string.Join("\r\n", device.HostName, device.DashedMac, device.Address, device.PageCount));
            }
            else if (text.StartsWith("ETCPP"))
            {
                foreach (Device device in answering)
                {
                    device.PageCount = 0;
                    Answer(device, a_sender, "Page count Reset");
                }
            }
            PrintState();
        }

        static Device WithMac(byte[] a_data)
        {
            byte[] mac = a_data.Skip(5).Take(6).ToArray();
            return devices.FirstOrDefault(d => d.Mac.GetAddressBytes().SequenceEqual(mac));
        }

        static void Answer(Device a_device, IPEndPoint a_to, string a_text)
        {
            byte[] answer = Encoding.ASCII.GetBytes(a_text);
            a_device.Socket.Send(answer, answer.Length, a_to);
        }

        static void PrintState()
        {
            foreach (Device device in devices)
                Console.WriteLine("    " + device);
        }
    }
}
