using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime;
using System.Security.Permissions;
using System.Net.NetworkInformation;

/**
 * @file MinoVik.cs
 * @brief This file contains the UDP functionality of the MinoVik way of doing things. 
 * This is a UDP client hence no thread syncronization.
 */

namespace MinoVik
{
    /**
     * @class the packet state that I'm using during the receive, meant to be run asynchronously. 
     * This is pulled(somewhat) from msdn. 
     */
	public class UDPState
	{
		public IPEndPoint EndPoint;
		public UdpClient UDPClient;
	}
    
    /**
     * @class The main class that will hold the interface to the UDP class. 
     * I want to play with the use of UDP and see what happens. With the limited number
     * of messages that I have to send, packet loss is not a large concern, we will see how
     * it goes.
     */
	public class ETNetworkInterface
	{
      
#region Public Properties

        /// <summary>
        /// Backing field for the event; the accessors below update it with compare-and-swap so
        /// concurrent add and remove calls never lose a subscriber.
        /// </summary>
        event MessageRecievedEventHandler messageRecieved;
        public event MessageRecievedEventHandler MessageRecieved
        {
            add
            {
                MessageRecievedEventHandler handler;
                MessageRecievedEventHandler tmp = messageRecieved;
                // Retries until no other thread replaced the delegate between the read and the
                // exchange; CompareExchange returns the value it found.
                do
                {
                    handler = tmp;
                    MessageRecievedEventHandler new_handler = (MessageRecievedEventHandler)Delegate.Combine(handler, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref messageRecieved, new_handler, handler);
                } while(tmp != handler);
            }
            remove
            {
                MessageRecievedEventHandler handler;
                // Same compare-and-swap loop as add; removing a handler that was never added
                // leaves the list unchanged.
                MessageRecievedEventHandler tmp = messageRecieved;
                do
                {
                    handler = tmp;
                    MessageRecievedEventHandler new_handler = (MessageRecievedEventHandler)Delegate.Remove(handler, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref messageRecieved, new_handler, handler);
                } while(tmp != handler);
            }
        }
#endregion

#region Public Objects
        public static int PORT_NUMBER = 30303;
        /// Where the discovery broadcast and other broadcasts go.
        public static string BROADCAST_ADDRESS = "255.255.255.255";
        
        public delegate void MessageRecievedEventHandler(object sender, ETNetMessage e);
#endregion
        
#region Protected Objects
        protected delegate void AsyncCallback(IAsyncResult ar);
        protected UDPState GlobalUDP;
#endregion
        
#region Constructor
        public ETNetworkInterface()
		{
            GlobalUDP = new UDPState();
            GlobalUDP.UDPClient = new UdpClient();
            // Target kept in the shared state; ReceiveCallback overwrites it with each sender's
            // address through EndReceive.
            GlobalUDP.EndPoint = new IPEndPoint(IPAddress.Parse(BROADCAST_ADDRESS), PORT_NUMBER);
        
            IPEndPoint EP = new IPEndPoint(IPAddress.Any, PORT_NUMBER);
            // Binding to the fixed port on all interfaces means replies sent to this port reach
            // us; a second instance in the same process or machine fails here because the port is
            // taken.
            GlobalUDP.UDPClient.Client.Bind(EP);
        
            GlobalUDP.UDPClient.EnableBroadcast = true;
            
            GlobalUDP.UDPClient.MulticastLoopback = false; /// Currently not registering a multicast group
            
            // Receiving starts before the INITIALIZE send so an early device reply is not missed.
            GlobalUDP.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), GlobalUDP);
            
            // INITIALIZE is routed to a discovery broadcast by Transmit.
            Transmit(new ETNetMessage(MessageType.INITIALIZE));
            
        }
#endregion

#region Public Methods
        
        public bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
        
        
        ///
        /// @brief This method is what will be given to the user. 
        /// This is how we send information to a device.
        /// it is situated to send only Strings. 
        /// This is the most basic sending message method.
		public void SendMessage(string a_message, IPAddress a_recipient)
		{
            if (IsNetworkAvailable())
            {
                byte[] message = Encoding.ASCII.GetBytes(a_message);
                // Strings are sent as ASCII, so characters outside that range are replaced before
                // sending.
                GlobalUDP.UDPClient.Send(message, message.Count(), new IPEndPoint(a_recipient, PORT_NUMBER));
			}
        }
        
        public void SendMessage(byte[] a_message, IPAddress a_recipient)
        {
            if (IsNetworkAvailable())
            {
				GlobalUDP.UDPClient.Send(a_message, a_message.Count(), new IPEndPoint(a_recipient, PORT_NUMBER));                
            }
        }
        
        ///
        /// This is a physical broadcast using the udp packet, to every single device on this network.
		public void Broadcast(string a_message)
		{
            if (IsNetworkAvailable())
            {
                byte[] message = Encoding.ASCII.GetBytes(a_message);
                GlobalUDP.UDPClient.Send(message, message.Count(), new IPEndPoint(IPAddress.Parse(BROADCAST_ADDRESS), PORT_NUMBER));
			}
        }
       
        /// This is what I am hoping will be my easiest interface to send all
        /// messages through.
        /// This fires all messages through and routes by that messages type.
		public void Transmit( ETNetMessage a_message)
		{
            switch (a_message.MESSAGE_TYPE)
            {
                case MessageType.DISCOVER:
                    TransmitDiscovery();
                    break;
                case MessageType.CHANGE_IP:
                    ChangeIP(a_message);
                    break;
                case MessageType.CHANGE_HOSTNAME:
                    ChangeHostName(a_message);
                    break;
                case MessageType.REQUEST_CONFIGURATION:
                    RequestConfiguration(a_message);
                    break;
                case MessageType.RESET_PAGE_COUNT:
                    ResetPageCount(a_message);
                    break;
                case MessageType.DEVICE_ANNOUNCE:
                    /// Here for similarity, even though they should never be sent out.
                    break;
                case MessageType.CONFIGURATION:
                    /// Here for similarity, even though they should never be sent out.
                    break;
                // Handled exactly like DISCOVER.
                case MessageType.INITIALIZE:
                    /// The initialize command is here for the lack of a better option.
                    /// Should just create the DISCOVER type message and send.
                    TransmitDiscovery();
                    break;
                case MessageType.UNKNOWN:
                    /// broadcast it, there is no idea what it is.
                    Broadcast(a_message.RAW_DATA);
                    break;
                default:
                    break;
            }
        }
#endregion

#region Transmitters
        protected void TransmitDiscovery()
        {
            Broadcast("ETCP Discovery: Example Devices");
        }
        
        protected void ChangeIP( ETNetMessage a_message )
        {
            // Payload layout: 5 header bytes, then the MAC bytes, then the four address bytes in
            // reversed order.
            byte[] header = Encoding.ASCII.GetBytes("ETCPI");
            byte[] mac = MACToBytes(a_message.MAC_ADDRESS);
            byte[] ip = IPToBytes(a_message.NEW_ADDRESS);
            SendMessage(header.Concat(mac.Concat(ip)).ToArray(), a_message.RECIPIENT);
        }
        
        protected void ResetPageCount( ETNetMessage a_message )
        {
            SendMessage("ETCPP", a_message.RECIPIENT);
        }
        
        protected void ChangeHostName( ETNetMessage a_message )
        {
            byte[] header = Encoding.ASCII.GetBytes("ETCPH");
            byte[] mac = MACToBytes(a_message.MAC_ADDRESS);
            // At most 15 characters are sent, so at least one filler byte is left for the zero.
            byte[] hostname = Encoding.ASCII.GetBytes(a_message.NEW_HOST_NAME).Take(15).ToArray();
            // Pads the host name to 16 bytes with spaces, the last one replaced by a zero byte. A
            // 10-character name gets 6 filler bytes, giving 16 in total.
            byte[] hostname_filler = Encoding.ASCII.GetBytes( new string(' ', 16 - hostname.Length));
            hostname_filler[ hostname_filler.Count() - 1] = 0;
            SendMessage( header.Concat( mac.Concat( hostname.Concat( hostname_filler ))).ToArray(), a_message.RECIPIENT);
        }
        
        protected void RequestConfiguration( ETNetMessage a_message )
        {
            SendMessage("ETCPC", a_message.RECIPIENT);
        }
#endregion
     
#region Event Handlers        
        protected void ReceiveCallback( IAsyncResult a_asynch_result )
        {
            UDPState state = (UDPState)a_asynch_result.AsyncState;
            // EndReceive writes the sender into state.EndPoint, so the address read next is the
            // one that sent this datagram.
            string returnData;
            try
            {
                returnData = Encoding.ASCII.GetString(state.UDPClient.EndReceive(a_asynch_result, ref state.EndPoint));
            }
            catch (SocketException)
            {
                // An error reported for an earlier send, such as port unreachable, ends only this
                // receive: the socket keeps listening.
                state.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), state);
                return;
            }
            string addressString = state.EndPoint.Address.ToString();
            // The next receive is queued before handling the data so the socket keeps listening
            // even when no one is subscribed or the message is dropped.
            state.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), state);
            // A copy, so a subscriber removed on another thread cannot null it between the check
            // and the call.
            MessageRecievedEventHandler handler = messageRecieved;
            if( handler != null)
            {
                // Replies that carry these words are prefixed with a five-character header so that
                // CreateMessage can type them.
                if (returnData.Contains("Reset") || returnData.Contains("Discovered") || returnData.Contains("Discovery") )
                {
                    returnData = Standardize(returnData);
                }
                // Anything shorter than a five-character header cannot be typed and is dropped.
                if (returnData.Length < 5)
                {
                    return;
                }
                returnData = returnData.Insert( 5, addressString+"\r\n");
                handler(this, CreateMessage(returnData));
            }
        }
        
        ///
        /// Turns a String Message into a valid ET_Message.
        protected ETNetMessage CreateMessage( string a_raw_data)
        {
            ETNetMessage message = null;
            /// Set values based on what the header is. Each header is differnt.
            /// to help identify which do you see? Try character at index 4.
            switch( a_raw_data[4] )
            {
                case 'A':
                    message = new ETNetMessage(MessageType.DEVICE_ANNOUNCE, a_raw_data);
                    break;
                case 'D':
                    message = new ETNetMessage(MessageType.DISCOVER, a_raw_data);
                    break;
                case 'R':
                    message = new ETNetMessage(MessageType.CONFIGURATION, a_raw_data);
                    break;
                default:
                    message = new ETNetMessage(MessageType.UNKNOWN, a_raw_data);
                    break;
            }
            return message;
        }
#endregion
        protected string Standardize( string a_message )
        {
            if(a_message.Contains("Discovery"))
            {
                // Text holding "Discovery" is typed as DISCOVER; every other case passed here,
                // "Reset" or "Discovered", becomes DEVICE_ANNOUNCE.
                return "ETCPD"+a_message;
            }
            else
            {
                return "ETCPA"+a_message;
            }
        }
        
        protected byte[] MACToBytes( PhysicalAddress a_mac_address )
        {
            return a_mac_address.GetAddressBytes();
        }
        
        protected byte[] IPToBytes( IPAddress a_ip_address)
        {
            return a_ip_address.GetAddressBytes().Reverse().ToArray();
        }
	}
}
