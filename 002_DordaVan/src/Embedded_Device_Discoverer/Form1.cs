using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;
using System.Text;
using System.Diagnostics;
using pop_up_help;
using DordaVan;

namespace Embedded_Device_Discoverer
{
    /// <summary>
    /// Main window. It broadcasts a discovery message on UDP 30303, lists each reply as a row (IP,
    /// host name, MAC, information), and sends change or install requests for the selected row.
    /// </summary>
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components;
        private Button cmdDiscoverDevices;
        private ListView AvailableUnits;
        private ColumnHeader columnIPAddress;
        private ColumnHeader columnHostName;
        private ColumnHeader columnMACAddress;
        private ColumnHeader columnOther;
        private Button ipChange;
        private Button hostnameChange;
        private Timer timer1;
        private ProgressBar progressBar1;
        private Button Help_button;
        private Button Install;
        private Button button1;

        public Form1()
        {
            InitializeComponent();
        }
        #region Private structures
        /// <summary>
        /// A struct, so BeginReceive gets a boxed copy of GlobalUDP. EndReceive's ref argument
        /// updates the copy's EP, never GlobalUDP.EP.
        /// </summary>
        private struct UdpState
        {
            public IPEndPoint EP;
            public UdpClient UDPClient;
        };
        #endregion

        #region Global fields
        public delegate void AsyncCallback(IAsyncResult ar);
        private UdpState GlobalUDP;
        public delegate void AddTolstDiscoveredDevices(Object o);
        /// <summary>
        /// Set to 10 when a scan starts and raised by 1 every 300 ms. At 100 the scan counts as
        /// failed, which is 90 ticks × 0.3 s ≈ 27 s.
        /// </summary>
        private int timerUpdate;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.cmdDiscoverDevices = new Button();
            this.AvailableUnits = new ListView();
            this.columnIPAddress = new ColumnHeader();
            this.columnHostName = new ColumnHeader();
            this.columnMACAddress = new ColumnHeader();
            this.columnOther = new ColumnHeader();
            this.ipChange = new Button();
            this.hostnameChange = new Button();
            this.timer1 = new Timer(this.components);
            this.progressBar1 = new ProgressBar();
            this.Help_button = new Button();
            this.Install = new Button();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // cmdDiscoverDevices
            // 
            this.cmdDiscoverDevices.AccessibleDescription = "Scanning for an JalroTra Embosser";
            this.cmdDiscoverDevices.Location = new System.Drawing.Point(12, 27);
            this.cmdDiscoverDevices.Name = "cmdDiscoverDevices";
            this.cmdDiscoverDevices.Size = new System.Drawing.Size(143, 23);
            this.cmdDiscoverDevices.TabIndex = 0;
            this.cmdDiscoverDevices.Text = "&Discover Devices";
            this.cmdDiscoverDevices.UseVisualStyleBackColor = true;
            this.cmdDiscoverDevices.Click += new EventHandler(this.cmdDiscoverDevices_Click);
            // 
            // AvailableUnits
            // 
            this.AvailableUnits.Activation = ItemActivation.TwoClick;
            this.AvailableUnits.Alignment = ListViewAlignment.Default;
            this.AvailableUnits.AllowColumnReorder = true;
            this.AvailableUnits.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.AvailableUnits.Columns.AddRange(new ColumnHeader[] {
                this.columnIPAddress,
                this.columnHostName,
                this.columnMACAddress,
                this.columnOther});
            this.AvailableUnits.FullRowSelect = true;
            this.AvailableUnits.HideSelection = false;
            this.AvailableUnits.Location = new System.Drawing.Point(12, 64);
            this.AvailableUnits.MultiSelect = false;
            this.AvailableUnits.Name = "AvailableUnits";
            this.AvailableUnits.ShowGroups = false;
            this.AvailableUnits.Size = new System.Drawing.Size(614, 304);
            this.AvailableUnits.TabIndex = 1;
            this.AvailableUnits.UseCompatibleStateImageBehavior = false;
            this.AvailableUnits.View = View.Details;
            // 
            // columnIPAddress
            // 
            this.columnIPAddress.Text = "IP Address";
            this.columnIPAddress.Width = 90;
            // 
            // columnHostName
            // 
            this.columnHostName.Text = "Host Name";
            this.columnHostName.Width = 158;
            // 
            // columnMACAddress
            // 
            this.columnMACAddress.Text = "MAC Address";
            this.columnMACAddress.Width = 140;
            // 
            // columnOther
            // 
            this.columnOther.Text = "Information";
            this.columnOther.Width = 240;
            // 
            // ipChange
            // 
            this.ipChange.Location = new System.Drawing.Point(170, 27);
            this.ipChange.Name = "ipChange";
            this.ipChange.Size = new System.Drawing.Size(112, 23);
            this.ipChange.TabIndex = 2;
            this.ipChange.Text = "&Change IP Address";
            this.ipChange.UseVisualStyleBackColor = true;
            this.ipChange.Click += new EventHandler(this.ipChange_Click);
            // 
            // hostnameChange
            // 
            this.hostnameChange.Location = new System.Drawing.Point(288, 27);
            this.hostnameChange.Name = "hostnameChange";
            this.hostnameChange.Size = new System.Drawing.Size(107, 23);
            this.hostnameChange.TabIndex = 3;
            this.hostnameChange.Text = "Ch&ange Hostname";
            this.hostnameChange.UseVisualStyleBackColor = true;
            this.hostnameChange.Click += new EventHandler(this.hostnameChange_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.AccessibleDescription = "Scanning network for an  JalroTra embosser.";
            this.progressBar1.AccessibleRole = AccessibleRole.ProgressBar;
            this.progressBar1.Location = new System.Drawing.Point(14, 48);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(138, 10);
            this.progressBar1.TabIndex = 6;
            this.progressBar1.Visible = false;
            // 
            // Help_button
            // 
            this.Help_button.Location = new System.Drawing.Point(533, 27);
            this.Help_button.Name = "Help_button";
            this.Help_button.Size = new System.Drawing.Size(75, 23);
            this.Help_button.TabIndex = 4;
            this.Help_button.Text = "&Help";
            this.Help_button.UseVisualStyleBackColor = true;
            this.Help_button.Click += new EventHandler(this.Help_button_Click);
            // 
            // Install
            // 
            this.Install.Location = new System.Drawing.Point(402, 26);
            this.Install.Name = "Install";
            this.Install.Size = new System.Drawing.Size(125, 23);
            this.Install.TabIndex = 7;
            this.Install.Text = "Install Embosser";
            this.Install.UseVisualStyleBackColor = true;
            this.Install.Click += new EventHandler(this.Install_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(533, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "About";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 380);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Install);
            this.Controls.Add(this.Help_button);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.hostnameChange);
            this.Controls.Add(this.ipChange);
            this.Controls.Add(this.AvailableUnits);
            this.Controls.Add(this.cmdDiscoverDevices);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "JalroTra Ethernet Device Discovery Tool";
            this.Load += new EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
        
        // Sends the broadcast that scans for devices with the correct port number, and displays error
        // message if discovery message cannot be transmitted. Clicking on a discovered device will select
        // it from the list and allow the user to change its ip address or hostname
        private void cmdDiscoverDevices_Click(object sender, EventArgs e)
        {
            // Clears the list and restarts the progress display before sending. Replies arriving
            // afterwards are added through AddDiscoveryEntry.
            try
            {
                // Displays the progress bar indicating that the program is searching for devices on the network
                timer1.Enabled = true; 
                timerUpdate = 10;
                progressBar1.Visible = true;
                AvailableUnits.Items.Clear();

                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) // Checks connectivity of network and alerts use if unable to find any connections
                {
                    MessageBox.Show("Unable to transmit discovery message.\n\r  Please check your network connection", "Firebird Error", MessageBoxButtons.OK);
                    this.Close();
                    return;
                }
               
                    byte[] data;                   // Sends the initial discovery message to the broadcast ip address
                    data = Encoding.ASCII.GetBytes("ETCP Discovery: JalroTra");
                    // Uses the socket bound and broadcast-enabled in Form1_Load. If that setup
                    // failed, UDPClient is null and the catch shows the error and closes the
                    // window.
                    GlobalUDP.UDPClient.Send(data, data.Length, new System.Net.IPEndPoint(System.Net.IPAddress.Parse(DordaVan.Properties.Settings.Default.BroadcastAddress), 30303));
                
            }
            catch
            {
                MessageBox.Show("Unable to transmit discovery message.  Check network connectivity and ensure that no other instances of this program are running.", "Error", MessageBoxButtons.OK);
                Close();
            }
}
        // Adds the given item to the list of discovered items
        public void AddDiscoveryEntry(Object o) 
        {
             // Drops any packet containing either marker. This includes the tool's own discovery
             // text when it is received back on port 30303.
             if (((string)o).Contains("JalroTra") || ((string)o).Contains("ETCPR")) //Accounts for sending a discovery message and for receiving a discovery message
            {
                return;
            }
            // The first accepted reply stops the progress display, so the "none found" message at
            // 100 only appears when nothing was accepted.
            timer1.Enabled = false;
            timerUpdate = 0;
          
            progressBar1.Value = 0; 
            progressBar1.Visible = false;
            // Columns follow line order: sender IP first, then each payload line. The change and
            // install handlers read SubItems 0 (IP), 1 (host name) and 2 (MAC with '-'
            // separators).
            this.AvailableUnits.Items.Add(new ListViewItem(((string)o).Split('\n')));

        }

        // Determines whether given host is local
        public static Boolean IsLocalIpAddress(string host)
        {
            // Any resolution failure is reported as not local. Loopback addresses count as local.
            try
            {
                // Get host IP addresses
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);

                // Get local IP addresses
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // Test if any host IP equals to any local IP or to localhost
                foreach (IPAddress hostIP in hostIPs)
                {
                    // Is localhost?
                    if (IPAddress.IsLoopback(hostIP))
                    {
                        return true;
                    }

                    // Is local?
                    foreach (IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP))
                        {
                            return true;
                        }
                    }
                }
            }
            catch {}
            return false;
        }
        public void ReceiveCallback(IAsyncResult ar)
        {
            // Runs on a thread-pool thread. AsyncState is the boxed UdpState passed to
            // BeginReceive.
            UdpState E = (UdpState)(ar.AsyncState);
            // The ref argument receives the sender's address for this datagram.
            String receiveString;
            try
            {
                receiveString = Encoding.ASCII.GetString(E.UDPClient.EndReceive(ar, ref E.EP));
            }
            catch (SocketException)
            {
                // An error reported for an earlier send, such as port unreachable after a change
                // sent to a device that is gone, ends only this receive.
                E.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), E);
                return;
            }

            receiveString = E.EP.Address.ToString()+"\n"+receiveString.Replace("\r\n","\n");
            // Re-armed before the UI update so a datagram is not missed while the list is being
            // filled.
            E.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), E);              //Starts callback function to receive more incoming packets

                // The ListView may only be touched on the UI thread. Invoke marshals the call
                // there and blocks until AddDiscoveryEntry returns.
                this.AvailableUnits.Invoke(new AddTolstDiscoveredDevices(AddDiscoveryEntry), new object[] { receiveString });
        }       
        // Scans the network when the form is loaded
        private void Form1_Load(object sender, EventArgs e)
        {
            


            try
            {
                
              if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) // Checks connectivity of network and alerts use if unable to find any connections
              {
                MessageBox.Show("Unable to transmit discovery message.\n\r  Please check your network connection", "Firebird Error", MessageBoxButtons.OK);
                this.Close();
                return;
              }
                        // Order matters: the socket is bound to 30303 before receiving or sending,
                        // so replies to that port reach it. Binding fails if another instance
                        // holds the port, which the catch message mentions.
                        GlobalUDP.UDPClient = new UdpClient();          //Creates a socket object
                        GlobalUDP.EP = new IPEndPoint(System.Net.IPAddress.Parse(DordaVan.Properties.Settings.Default.BroadcastAddress), 30303);

                        IPEndPoint localEP = new IPEndPoint(IPAddress.Any, 30303);
                        byte[] data = Encoding.ASCII.GetBytes("ETCP Discovery: JalroTra");
                        GlobalUDP.UDPClient.Client.Bind(localEP);

                        GlobalUDP.UDPClient.EnableBroadcast = true;                         //Tells the socket that it can send broadcasts or not
                        // This setting applies to multicast only. AddDiscoveryEntry separately
                        // drops packets carrying the discovery text.
                        GlobalUDP.UDPClient.MulticastLoopback = false;

                        // Receiving starts before the first send so early replies are not lost.
                        GlobalUDP.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), GlobalUDP);    //Starts callback function to receive incoming packets

                        GlobalUDP.UDPClient.Send(data, data.Length, new System.Net.IPEndPoint(System.Net.IPAddress.Parse(DordaVan.Properties.Settings.Default.BroadcastAddress), 30303));
        
            }
            catch
            {
                MessageBox.Show("Unable to transmit discovery message.  Check network connectivity and ensure that no other instances of this program are running.", "Error", MessageBoxButtons.OK);
                this.Close();
            }

        }
        /// <summary>
        /// Packet layout: "ETCPH" (5 bytes) + MAC (6 bytes for a dash-separated MAC) + 16-byte name
        /// = 27 bytes, sent unicast to the selected device on port 30303.
        /// </summary>
        protected void hostnameChange_Click(object sender, EventArgs e)//Changes the hostname on an embosser
        {
            EnterHostName EHN = new EnterHostName();
            byte[] newHostName = new byte[16];
            if (EHN.ShowDialog() == DialogResult.OK)
            {
                char[] ch_array = EHN.HostName.ToCharArray();
                // The byte cast keeps only the low 8 bits of each character.
                for (int i = 0; i < 16; i++)
                {
                    newHostName[i] = (byte)ch_array[i];
                }
                // The last byte is forced to 0, so only the first 15 characters of the name are
                // sent.
                newHostName[15] = 0;
                byte[] goesin = Encoding.ASCII.GetBytes("ETCPH");

                // The dialog is shown before the selection is checked, so a typed name is
                // discarded when nothing is selected.
                if (AvailableUnits.SelectedIndices.Count == 0)
                {
                    MessageBox.Show("Please Select a Device");                  // Alerts user if they didn't select a device but clicked on change hostname
                    return;
                }
                string addSt = AvailableUnits.Items[AvailableUnits.SelectedIndices[0]].SubItems[2].Text;

                // Expects hex pairs separated by '-', e.g. "00-04-A3-01-02-03" gives 6 bytes. A
                // non-hex part throws FormatException, which is not caught here.
                string[] tmp = addSt.Split('-');                            //splits a MAC address into its hex byte parts
                byte[] tmp1 = new byte[tmp.Length];
                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp1[i] = byte.Parse(tmp[i], System.Globalization.NumberStyles.HexNumber);  //puts each byte of the hex address into an array
                }
                byte[] tmp2 = new byte[goesin.Length + tmp1.Length];
                for (int i = 0; i < tmp2.Length; i++)
                {
                    if (i < goesin.Length)                                 //adding "ETCPH" to the front of the mac address for ETCP protocol rules
                    {
                        tmp2[i] = goesin[i];
                    }
                    else
                    {
                        tmp2[i] = tmp1[i - goesin.Length];
                    }
                }
                goesin = tmp2;

                byte[] arr = new byte[goesin.Length + newHostName.Length];
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i < goesin.Length)
                    {
                        arr[i] = goesin[i];                                 //adding the new hostname to the end of the packet
                    }
                    else
                    {
                        arr[i] = newHostName[i - goesin.Length];
                    }
                }
                // No reply is awaited, so the list shows the old name until the next discovery.
                GlobalUDP.UDPClient.Send(arr, arr.Length, new System.Net.IPEndPoint(System.Net.IPAddress.Parse(AvailableUnits.Items[AvailableUnits.SelectedIndices[0]].SubItems[0].Text), 30303)); //Sends packets to the selected embosser
            }
        }
       /// <summary>
       /// Two uppercase hex digits per byte, e.g. {192,168,1,5} gives "C0A80105".
       /// </summary>
       public static string BytesToHex(byte[] bytes)                //method to convert byte values to hex
        {
            StringBuilder st = new StringBuilder(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
                st.Append(bytes[i].ToString("X2"));
            return st.ToString();
        }
        private void ipChange_Click(object sender, EventArgs e)      // Change the ip address of an embosser when the change button is clicked after highlighting an embosser
        {
            EnterIP EIP = new EnterIP();
            byte[] newipvalue = new byte[4];                        //new array of type byte to hold ip address
            if (EIP.ShowDialog() == DialogResult.OK)
            {
                string tmpip = EIP.NewIPAddress;                    //splits the current ip address into 4 byte sections for ease of parsing
                string[] ipvalue = tmpip.Split('.');
                // Fewer than 4 parts fail by index in the loop and land in the catch. byte.Parse
                // rejects any part outside 0–255.
                if (ipvalue.Length > 4)
                {
                    MessageBox.Show("Invalid Format", "Format Exception");
                    return;
                }
                try
                {
                    for (int i = 0; i < 4; i++)                  // checks to make sure IP is within proper range of addresses, out of range will cause an exception which alerts user via message box
                    {
                        newipvalue[i] = byte.Parse(ipvalue[i]);
                    }
                }
                catch
                {
                    MessageBox.Show("Invalid Format", "Format Exception");
                    return;
                }
                String tmpString = BytesToHex(newipvalue);         //converts the full ip address
                int value = int.Parse(tmpString, System.Globalization.NumberStyles.HexNumber);
                newipvalue = BitConverter.GetBytes(value);          //converts the address as a whole to eliminate passing larger values
                // Packet layout: "ETCPI" (5 bytes) + MAC (6 bytes) + address (4 bytes) = 15 bytes.
                byte[] goesin = Encoding.ASCII.GetBytes("ETCPI");   // packets must contain this to insure the embosser that this is a valid message.

                if (AvailableUnits.SelectedIndices.Count == 0)     //Alert message for if a user didn't select a device
                {
                    MessageBox.Show("Please Select a Device");
                    return;
                }
                string addSt = AvailableUnits.Items[AvailableUnits.SelectedIndices[0]].SubItems[2].Text;

                string[] tmp = addSt.Split('-');                            //splits a MAC address into its hex byte parts
                byte[] tmp1 = new byte[tmp.Length];
                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp1[i] = byte.Parse(tmp[i], System.Globalization.NumberStyles.HexNumber);  //puts each byte of the hex address into an array
                }

                byte[] tmp2 = new byte[goesin.Length + tmp1.Length];
                for (int i = 0; i < tmp2.Length; i++)
                {
                    if (i < goesin.Length)                                 //adding "ETCPI" to the front of the mac address for ETCP protocol rules
                    {
                        tmp2[i] = goesin[i];
                    }
                    else
                    {
                        tmp2[i] = tmp1[i - goesin.Length];
                    }
                }
                goesin = tmp2;

                byte[] arr = new byte[goesin.Length + newipvalue.Length];
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i < goesin.Length)
                    {
                        arr[i] = goesin[i];                                  //adding the new ip address to the end of the packet
                    }
                    else
                    {
                        arr[i] = newipvalue[i - goesin.Length];
                    }
                }
                // The packet is sent only when the new address gives no answer (unreachable or
                // timed out). Any other status, including Success, is reported as in use.
                Ping pinger = new Ping();                               // pings the ip address about to be assigned to a printer to check for conflicts
                PingReply reply = pinger.Send(EIP.NewIPAddress);       // pingReply allows for the status of the pinger to be checked and told to the user regarding the status of the address
                if (reply.Status == IPStatus.DestinationHostUnreachable || reply.Status == IPStatus.TimedOut)
                {
                    GlobalUDP.UDPClient.Send(arr, arr.Length, new System.Net.IPEndPoint(System.Net.IPAddress.Parse(AvailableUnits.Items[AvailableUnits.SelectedIndices[0]].SubItems[0].Text), 30303)); //Sends packets to the selected embosser
                }
                else
                {
                    MessageBox.Show("IP in use.");
                }

            }
        }
        /// <summary>
        /// Runs every 300 ms while enabled and raises timerUpdate by 1 until it reaches 100.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) //updates the progress bar so the user can monitor the progress of the search
        {
            this.progressBar1.Value = timerUpdate;
            if (progressBar1.Value%10==0)
            {
                // On every tenth value, exposes the tens count (1 to 10) to accessibility clients.
                progressBar1.AccessibleDefaultActionDescription = (progressBar1.Value/10).ToString("D");
            }


            // Reaching 100 means no reply was accepted, since AddDiscoveryEntry disables the timer
            // on the first one.
            if (timerUpdate == 100)
            {
                timer1.Enabled = false;
                progressBar1.Visible = false;
                timerUpdate = 0;
                progressBar1.Value = 0;
                MessageBox.Show("No Enabling Embossers found.\n\rPlease make sure your embosser\n\ris turned on and connected\n\rto the network", "Error", MessageBoxButtons.OK);
                return;
            }
            this.timerUpdate++;
            
        }
        //about dialogue box
        private void button1_Click(object sender, EventArgs e)
        {
            AboutHelp about = new AboutHelp();
            about.formName("About Firebird Ethernet Discovery Tool");
            about.Label1Change("Firebird Ethernet Discovery");
            about.versionName("Version 21.0");
            about.copyright("Copyright 2012");
            about.showForm();
        }
        // Opens up HTML help manual
        private void Help_button_Click(object sender, EventArgs e)
        {
            // The manual sits beside the program, whatever the working directory.
            Process.Start(System.IO.Path.Combine(Application.StartupPath, "fbge.chm"));
        }

        /// <summary>
        /// Through WMI, creates a TCP/IP port named "IP_&lt;address&gt;" on port 9100 and a printer
        /// named after the host name column.
        /// </summary>
        private void Install_Click(object sender, EventArgs e) //Attempts to install the highlighted embosser
        {
            if (AvailableUnits.SelectedIndices.Count == 0)
            {
                MessageBox.Show("You must select an embosser before trying to install one.");       // Alerts user in case of no selection
                return;
            }

            string port = "9100";                                                                   // Default port for embossers
            string ipaddress = AvailableUnits.Items[AvailableUnits.SelectedIndices[0]].SubItems[0].Text;   // Grabbing the IP address from the selected embosser
            string name = "IP_" + ipaddress;                                                               //Name of the port being created for printing (will show up as IP_"what ever IP address you chose"
            string pName = AvailableUnits.Items[AvailableUnits.SelectedIndices[0]].SubItems[1].Text;       // The installed printers name
            // SearchPrinters returns false when a matching name exists, so false here means a
            // conflict.
            bool rediscover = SearchPrinters(pName);                                                       // Searches the currently installed printers to make sure there isn't one with that same name
            if (rediscover == false)
            {
                MessageBox.Show("There is already an embosser installed with that name.\n\r Please rename your embosser or close the program.");
                return;
            }
            try
            {
                ConnectionOptions options = new ConnectionOptions();
                options.EnablePrivileges = true;
                options.Impersonation = ImpersonationLevel.Impersonate;
                ManagementScope scope = new ManagementScope(ManagementPath.DefaultPath, options);
                scope.Connect();
                // sets up the creation of the port
                ManagementPath path = new ManagementPath("Win32_TCPIPPrinterPort");
                ManagementClass mc = new ManagementClass(scope, path, new ObjectGetOptions());
                ManagementObject managementObject = mc.CreateInstance();
                managementObject.Properties["Name"].Value = name;               // name of port
                managementObject.Properties["HostAddress"].Value = ipaddress;   // ip address
                managementObject.Properties["PortNumber"].Value = port;         // tcp port
                // 1 selects raw printing; 2 would be LPR.
                managementObject.Properties["Protocol"].Value = 1;              // protocol
                // The port must exist before the printer's PortName can refer to it.
                managementObject.Put();                                         // completes creation
                //setup of the printer
                ManagementPath portPath = new ManagementPath("Win32_Printer");
                ObjectGetOptions opt = new ObjectGetOptions();
                ManagementClass prt = new ManagementClass(scope, portPath, opt);
                ManagementObject myManagementObject = prt.CreateInstance();
                PutOptions putOptions = new PutOptions();
                putOptions.Type = PutType.UpdateOrCreate;                       // If a prevoiusly installed printer is present with the same name the printer is overwritten
                myManagementObject.Properties["Name"].Value = pName;            // printers displayed name
                myManagementObject.Properties["DeviceID"].Value = pName;        // name displayed that lets you know the status of the printer
                // This driver must already be installed; otherwise Put throws and the catch path
                // runs.
                myManagementObject.Properties["DriverName"].Value = "Generic / Text Only"; //driver being used
                myManagementObject.Properties["PortName"].Value = name;         // your ip based port for communication
                myManagementObject.Properties["Network"].Value = true;          // Network based printer
                myManagementObject.Properties["Shared"].Value = false;          // Not shared
                myManagementObject.Put(putOptions);                             // Completes printer installation

            }
            catch
            {
                // The success message is shown only here, after an exception, when the printer
                // turns out to exist anyway.
                rediscover = SearchPrinters(pName);                             // Checks whether the printer got installed despite the error
                if (rediscover == false)
                {
                    MessageBox.Show(pName + "is now installed ");                   // Alerts user of sucessful install
                }
                else
                    MessageBox.Show("Your Embosser could not be installed.\n\rPlease contact customer support for assistance.");


            }
        }
        // Searches for the printer in the collection of installed printers
        private Boolean SearchPrinters(String EmbosserName)
        {
            // True means no installed printer name matches.
            Boolean rediscover = true;
            ManagementScope ms = new ManagementScope(ManagementPath.DefaultPath);
            // Connects to the local default namespace with default options, without the privilege
            // settings Install_Click uses.
            ms.Connect();
            SelectQuery sq = new SelectQuery();
            sq.QueryString = "Select * from win32_Printer";
            ManagementObjectSearcher search = new ManagementObjectSearcher(ms, sq);
            ManagementObjectCollection moc = search.Get();

            foreach (ManagementObject mo in moc)
            {

                // Either name containing the other counts as a match, so "Unit" and "Unit 2"
                // conflict whichever one is installed.
                if (EmbosserName.Length > mo["Name"].ToString().Length)                 // Makes sure you aren't comparing a substring I.E. "Firebird" with "Firebird IV"
                {
                    if (EmbosserName.Contains(mo["Name"].ToString()))
                        rediscover = false;
                }
                else
                {
                    if (mo["Name"].ToString().Contains(EmbosserName))
                        rediscover = false;                                         // Returns false if the selected printer name is contained in the installed printer list
                }

            }

            return rediscover;

        }
    }
}
