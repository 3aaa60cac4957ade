using System;
using System.Net;
using System.Net.NetworkInformation;
/**
 * An event argument class that allows us to tailor the message that we want to send 
 * through the MessageRecieved Event handler.
 */
namespace MinoVik
{
    /**
     * @enum MessageType our enum of message types. 
     * This is meant to speed up the process where we route
     * messages from "unkown" messages to messages with a given type.
     */
    public enum MessageType{
        /// <summary>
        /// UNKNOWN is first so it is the zero, default value of the enum.
        /// </summary>
        UNKNOWN,
        DEVICE_ANNOUNCE,
        INITIALIZE,
        DISCOVER,
        CHANGE_IP,
        CHANGE_HOSTNAME,
        REQUEST_CONFIGURATION,
        CONFIGURATION,
        RESET_PAGE_COUNT
    }
    
    /**
     * @class ETNetMessage
     * An event argument class that allows us to tailor the message that we want to send 
     * through the MessageRecieved Event handler.
     */
    public class ETNetMessage : EventArgs
    {
        //We will have the Data
        public MessageType MESSAGE_TYPE;
        public string RAW_DATA;
        
        public IPAddress RECIPIENT;
        public IPAddress NEW_ADDRESS;
        public string NEW_HOST_NAME;
        public PhysicalAddress MAC_ADDRESS;
        
        public ETNetMessage(MessageType a_message_type = MessageType.UNKNOWN, string a_raw_data = null, IPAddress a_recipient = null, 
                           IPAddress a_new_address = null, PhysicalAddress a_mac_address = null, string a_host_name = null)
        {
            MESSAGE_TYPE = a_message_type;
            // Unset fields get placeholder values instead of null, so senders never see a null
            // reference.
            RAW_DATA = a_raw_data ?? "DEFAULT";
            // The default recipient is the limited broadcast address, so a unicast request without
            // a recipient still goes to every device.
            RECIPIENT = a_recipient ?? IPAddress.Broadcast;
            NEW_ADDRESS = a_new_address ?? IPAddress.Broadcast;
            // The default MAC is all-FF, the broadcast hardware address.
            MAC_ADDRESS = a_mac_address ?? PhysicalAddress.Parse("FF-FF-FF-FF-FF-FF");
            NEW_HOST_NAME = a_host_name ?? "DEFAULT";
        }
    }
}
