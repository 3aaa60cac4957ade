using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using MinoVik;

namespace Examples
{
    /// <summary>
    /// ETNetworkInterface against the embossers on a subnet: discovers them, then asks the first one
    /// for its configuration, renames it and resets its page count, and discovers again. Prints
    /// every message MessageRecieved delivers.
    /// </summary>
    static class MinoVikExample
    {
        public static void Run(string a_broadcast_address)
        {
            ETNetworkInterface.BROADCAST_ADDRESS = a_broadcast_address;
            string first = null;
            var network = new ETNetworkInterface();
            network.MessageRecieved += (sender, message) =>
            {
                Console.WriteLine(message.MESSAGE_TYPE + ": " + message.RAW_DATA.Replace("\r\n", " | "));
                if (message.MESSAGE_TYPE == MessageType.DEVICE_ANNOUNCE && message.RAW_DATA.Contains("Discovered") && first == null)
                    first = message.RAW_DATA;
            };

            network.Transmit(new ETNetMessage(MessageType.DISCOVER));
            Thread.Sleep(1000);
            if (first == null)
            {
                Console.WriteLine("No embosser answered.");
                return;
            }
            // "ETCPA" + sender address, host name, MAC, information.
            string[] lines = first.Substring(5).Split(new[] { "\r\n" }, StringSplitOptions.None);
            IPAddress device = IPAddress.Parse(lines[0]);
            PhysicalAddress mac = PhysicalAddress.Parse(lines[2]);

            network.Transmit(new ETNetMessage(MessageType.REQUEST_CONFIGURATION, a_recipient: device));
            network.Transmit(new ETNetMessage(MessageType.CHANGE_HOSTNAME, a_recipient: device, a_mac_address: mac, a_host_name: "MinoVik-Example"));
            network.Transmit(new ETNetMessage(MessageType.RESET_PAGE_COUNT, a_recipient: device));
            Thread.Sleep(500);
            network.Transmit(new ETNetMessage(MessageType.DISCOVER));
            Thread.Sleep(1000);
        }
    }
}
