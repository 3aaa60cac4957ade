/*
 * ManagementClass hands out objects named after its path's text, and Put acts on that name. A port
 * is only remembered in this process, so putting a Win32_Printer fails unless its port was put
 * first. Queries reach Get, which answers by reading sysfs or lpstat.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/**
 * @file Management.cs
 * @brief A small stand-in for System.Management (WMI) under Mono, with only the classes and
 * members that USBDiscoveryLib and Embedded_Device_Discoverer call, backed by this machine:
 * Win32_PnPEntity lists the USB devices under /sys/bus/usb/devices (or under the folder that
 * WMI_USB_DEVICES names), Win32_Printer the CUPS queues; putting a Win32_TCPIPPrinterPort keeps
 * the port, and putting a Win32_Printer creates or updates the CUPS queue on that port.
 */
namespace System.Management
{
    public enum ImpersonationLevel { Impersonate }

    public enum PutType { UpdateOrCreate }

    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
        public ImpersonationLevel Impersonation { get; set; }
    }

    public class ObjectGetOptions
    {
    }

    public class PutOptions
    {
        public PutType Type { get; set; }
    }

    public class ManagementPath
    {
        public ManagementPath(string a_path)
        {
            Path = a_path;
        }

        public string Path { get; private set; }

        public static ManagementPath DefaultPath
        {
            get { return new ManagementPath(@"\\.\root\cimv2"); }
        }
    }

    /// The local machine's namespace; there is nothing to connect to.
    public class ManagementScope
    {
        public ManagementScope(string a_path) : this(new ManagementPath(a_path), new ConnectionOptions())
        {
        }

        public ManagementScope(ManagementPath a_path) : this(a_path, new ConnectionOptions())
        {
        }

        /// <summary>
        /// The path is dropped in this stub, while System.Management keeps it as the scope's Path.
        /// </summary>
        public ManagementScope(ManagementPath a_path, ConnectionOptions a_options)
        {
            Options = a_options;
        }

        public ConnectionOptions Options { get; set; }

        /// <summary>
        /// Connects to nothing in this stub, whereas System.Management connects to the WMI
        /// namespace here.
        /// </summary>
        public void Connect()
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery()
        {
        }

        public ObjectQuery(string a_query)
        {
            QueryString = a_query;
        }

        public string QueryString { get; set; }
    }

    public class SelectQuery : ObjectQuery
    {
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }

    public class PropertyDataCollection
    {
        readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// An unknown name gives a new, empty property in this stub, where System.Management throws
        /// a ManagementException.
        /// </summary>
        public PropertyData this[string a_name]
        {
            get
            {
                PropertyData property;
                if (!properties.TryGetValue(a_name, out property))
                    properties[a_name] = property = new PropertyData();
                return property;
            }
        }
    }

    public class ManagementObject : IDisposable
    {
        /// Win32 class name, such as Win32_Printer.
        readonly string class_name;

        internal ManagementObject(string a_class_name)
        {
            class_name = a_class_name;
            Properties = new PropertyDataCollection();
        }

        public PropertyDataCollection Properties { get; private set; }

        /// Nothing is held open here.
        public void Dispose()
        {
        }

        /// <summary>
        /// Read-only in this stub; System.Management's indexer can also set a property.
        /// </summary>
        public object this[string a_name]
        {
            get { return Properties[a_name].Value; }
        }

        public void Put()
        {
            Put(new PutOptions { Type = PutType.UpdateOrCreate });
        }

        public void Put(PutOptions a_options)
        {
            if (class_name.Equals("Win32_TCPIPPrinterPort", StringComparison.OrdinalIgnoreCase))
            {
                lock (Ports)
                    Ports[(string)this["Name"]] = this;
            }
            else if (class_name.Equals("Win32_Printer", StringComparison.OrdinalIgnoreCase))
            {
                PutPrinter();
            }
            else
            {
                throw new NotSupportedException(class_name + " cannot be put here.");
            }
        }

        /// Ports put in this process, by name.
        static readonly Dictionary<string, ManagementObject> Ports = new Dictionary<string, ManagementObject>();

        /// lpadmin creates the queue, or changes the one of that name.
        void PutPrinter()
        {
            ManagementObject port;
            lock (Ports)
                Ports.TryGetValue((string)this["PortName"] ?? "", out port);
            if (port == null)
                throw new InvalidOperationException("No printer port named " + this["PortName"] + ".");
            if (Convert.ToInt32(port["Protocol"]) != 1 || (string)this["DriverName"] != "Generic / Text Only")
                throw new NotSupportedException("Only raw printing (protocol 1, Generic / Text Only) is supported here.");

            string device = "socket://" + port["HostAddress"] + ":" + port["PortNumber"];
            bool shared = this["Shared"] != null && (bool)this["Shared"];
            string refused = Cups.Run("lpadmin", "-p", (string)this["Name"], "-E", "-v", device, "-m", "raw",
                "-o", "printer-is-shared=" + (shared ? "true" : "false"));
            if (refused != null)
                throw new InvalidOperationException("CUPS refused the printer: " + refused);
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> a_objects)
        {
            objects = a_objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        /// Nothing is held open here.
        public void Dispose()
        {
        }
    }

    public class ManagementClass
    {
        readonly string class_name;

        /// <summary>
        /// Scope and options are ignored in this stub.
        /// </summary>
        public ManagementClass(ManagementScope a_scope, ManagementPath a_path, ObjectGetOptions a_options)
        {
            class_name = a_path.Path;
        }

        public ManagementObject CreateInstance()
        {
            return new ManagementObject(class_name);
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope a_scope, ObjectQuery a_query)
        {
            query = a_query;
        }

        /// Nothing is held open here.
        public void Dispose()
        {
        }

        /// Answers "Select * from Win32_PnPEntity" and "Select * from Win32_Printer".
        public ManagementObjectCollection Get()
        {
            // Only the last word of the query names the class. A WHERE clause therefore makes this
            // throw NotSupportedException in this stub, where System.Management would run the WQL.
            string class_name = query.QueryString.Trim().Split(' ').Last();
            if (class_name.Equals("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
                return new ManagementObjectCollection(UsbDevices());
            if (class_name.Equals("Win32_Printer", StringComparison.OrdinalIgnoreCase))
                return new ManagementObjectCollection(Printers());
            throw new NotSupportedException("Not answered here: " + query.QueryString);
        }

        /// Each USB device folder (one with idVendor and idProduct), as DeviceID
        /// USB\VID_xxxx&amp;PID_xxxx\serial.
        static List<ManagementObject> UsbDevices()
        {
            string root = Environment.GetEnvironmentVariable("WMI_USB_DEVICES") ?? "/sys/bus/usb/devices";
            var devices = new List<ManagementObject>();
            if (!Directory.Exists(root))
                return devices; // no USB bus here
            foreach (string folder in Directory.GetDirectories(root).OrderBy(f => f, StringComparer.Ordinal))
            {
                string vendor = Path.Combine(folder, "idVendor"), product = Path.Combine(folder, "idProduct"), serial = Path.Combine(folder, "serial");
                if (!File.Exists(vendor) || !File.Exists(product))
                    continue;
                var device = new ManagementObject("Win32_PnPEntity");
                device.Properties["DeviceID"].Value = "USB\\VID_" + File.ReadAllText(vendor).Trim().ToUpperInvariant()
                    + "&PID_" + File.ReadAllText(product).Trim().ToUpperInvariant()
                    + "\\" + (File.Exists(serial) ? File.ReadAllText(serial).Trim() : Path.GetFileName(folder));
                devices.Add(device);
            }
            return devices;
        }

        /// Each CUPS queue, by name.
        static List<ManagementObject> Printers()
        {
            var printers = new List<ManagementObject>();
            foreach (string name in Cups.Queues())
            {
                var printer = new ManagementObject("Win32_Printer");
                printer.Properties["Name"].Value = name;
                printer.Properties["DeviceID"].Value = name;
                printers.Add(printer);
            }
            return printers;
        }
    }

    /// CUPS through its own commands.
    static class Cups
    {
        /// Runs a CUPS command; null when it succeeded, else what it said.
        internal static string Run(string a_command, params string[] a_arguments)
        {
            var start = new ProcessStartInfo(a_command, string.Join(" ", a_arguments.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0 ? null : (error + output).Trim();
            }
        }

        internal static IEnumerable<string> Queues()
        {
            var start = new ProcessStartInfo("lpstat", "-e") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                string[] names = process.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                process.WaitForExit();
                return names.Select(n => n.Trim());
            }
        }
    }
}
