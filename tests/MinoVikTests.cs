/*
 * Drives one shared ETNetworkInterface over loopback and checks how it types the datagrams it
 * receives and lays out the packets it sends. Network builds the interface once for the whole
 * class and pushes every received message into a blocking queue. Next takes from that queue with a
 * timeout. Embosser opens a UDP socket that answers and listens as the device. All tests share the
 * queue, so each test must take every message it causes, or the next test reads stale ones.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MinoVik;
using Xunit;

/// <summary>
/// ETNetworkInterface over loopback, on its own port so it does not meet Form1's socket: its
/// broadcasts go to 127.0.0.1, and a test socket on 127.0.0.2 plays the embosser.
/// </summary>
public class MinoVikTests
{
    const int PORT = 30404;
    static ETNetworkInterface network;
    static readonly BlockingCollection<ETNetMessage> received = new BlockingCollection<ETNetMessage>();

    /// <summary>
    /// The port and broadcast address are static settings, so they are set before the constructor
    /// runs. The handler is only attached afterwards, which is why the queue is emptied after a
    /// short wait.
    /// </summary>
    static ETNetworkInterface Network()
    {
        if (network == null)
        {
            ETNetworkInterface.PORT_NUMBER = PORT;
            ETNetworkInterface.BROADCAST_ADDRESS = "127.0.0.1";
            network = new ETNetworkInterface();
            network.MessageRecieved += (sender, message) => received.Add(message);
            // Its first discovery broadcast may come back after the handler was added.
            Thread.Sleep(200);
            while (received.TryTake(out _)) { }
        }
        return network;
    }

    static UdpClient Embosser()
    {
        var device = new UdpClient();
        // ReuseAddress lets this socket share PORT with another socket. It also lets later tests
        // bind the port again right after the previous socket is disposed.
        device.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        device.Client.Bind(new IPEndPoint(IPAddress.Parse("127.0.0.2"), PORT));
        // Receive throws after ten seconds instead of hanging the run when no packet arrives.
        device.Client.ReceiveTimeout = 10000;
        return device;
    }

    static string Next()
    {
        ETNetMessage message;
        // A timed-out wait fails the test here. The returned string joins the message type and the
        // raw data so that one Equal checks both.
        Assert.True(received.TryTake(out message, 10000));
        return message.MESSAGE_TYPE + " " + message.RAW_DATA;
    }

    [Fact]
    public void MessagesAreTypedByWhatTheyCarry()
    {
        ETNetworkInterface net = Network();
        using (UdpClient device = Embosser())
        {
            net.Transmit(new ETNetMessage(MessageType.DISCOVER));
            // The interface receives its own DISCOVER back as a typed message.
            Assert.Equal("DISCOVER ETCPD127.0.0.1\r\nETCP Discovery: Example Devices", Next());

            foreach (string answer in new[] { "Embosser-1\r\n02-00-00-00-00-01\r\nEmbosser Discovered, page count 3", "ETCPREmbosser-1\r\n02-00-00-00-00-01", "ok", "Page count Reset", "Hello there" })
                device.Send(Encoding.ASCII.GetBytes(answer), answer.Length, new IPEndPoint(IPAddress.Loopback, PORT));

            // These untagged answers gain an ETCPA header and the sender's address before a CRLF.
            // "Hello there" instead keeps its first five characters as the header, with the rest
            // following the address.
            Assert.Equal("DEVICE_ANNOUNCE ETCPA127.0.0.2\r\nEmbosser-1\r\n02-00-00-00-00-01\r\nEmbosser Discovered, page count 3", Next());
            Assert.Equal("CONFIGURATION ETCPR127.0.0.2\r\nEmbosser-1\r\n02-00-00-00-00-01", Next());
            // "ok" is shorter than a header and is dropped.
            Assert.Equal("DEVICE_ANNOUNCE ETCPA127.0.0.2\r\nPage count Reset", Next());
            Assert.Equal("UNKNOWN Hello127.0.0.2\r\n there", Next());
        }
    }

    [Fact]
    public void ChangeIpAndChangeHostnamePacketsCarryTheMac()
    {
        ETNetworkInterface net = Network();
        using (UdpClient device = Embosser())
        {
            IPAddress recipient = IPAddress.Parse("127.0.0.2");
            PhysicalAddress mac = PhysicalAddress.Parse("02-00-00-00-00-01");
            net.Transmit(new ETNetMessage(MessageType.CHANGE_IP, a_recipient: recipient, a_new_address: IPAddress.Parse("198.51.100.20"), a_mac_address: mac));
            net.Transmit(new ETNetMessage(MessageType.CHANGE_HOSTNAME, a_recipient: recipient, a_mac_address: mac, a_host_name: "Braille-Lab"));
            net.Transmit(new ETNetMessage(MessageType.CHANGE_HOSTNAME, a_recipient: recipient, a_mac_address: mac, a_host_name: "Braille-Lab-Room-2"));
            IPEndPoint from = null;

            Assert.Equal(Encoding.ASCII.GetBytes("ETCPI").Concat(new byte[] { 2, 0, 0, 0, 0, 1, 20, 100, 51, 198 }), device.Receive(ref from));
            // The host name is padded with spaces to 15 characters, 11 plus 4 here, and ends with
            // a NUL.
            Assert.Equal(Encoding.ASCII.GetBytes("ETCPH").Concat(new byte[] { 2, 0, 0, 0, 0, 1 }).Concat(Encoding.ASCII.GetBytes("Braille-Lab    \0")), device.Receive(ref from));
            // A longer name keeps its first 15 characters, as Form1 sends it.
            Assert.Equal(Encoding.ASCII.GetBytes("ETCPH").Concat(new byte[] { 2, 0, 0, 0, 0, 1 }).Concat(Encoding.ASCII.GetBytes("Braille-Lab-Roo\0")), device.Receive(ref from));
        }
    }
}
