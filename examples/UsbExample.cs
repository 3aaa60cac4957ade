using System;
using USBDiscoveryLib;

namespace Examples
{
    /// <summary>
    /// UsbDiscovery.doDiscovery on the USB devices that WMI lists: 1 to 4 for the embosser model
    /// plugged in, 0 for none.
    /// </summary>
    static class UsbExample
    {
        public static void Run()
        {
            int model = new UsbDiscovery().doDiscovery();
            Console.WriteLine("doDiscovery: " + model + (model == 0 ? " (no embosser plugged in by USB)" : ""));
        }
    }
}
