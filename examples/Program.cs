/*
 * Picks an example from the first argument and passes the second argument, a broadcast address,
 * printer or page, to that example's Run. The usb example takes no second argument. A missing or
 * unknown first argument prints usage to standard error and exits with code 2.
 */
using System;

namespace Examples
{
    static class Program
    {
        static void Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "minovik":
                    MinoVikExample.Run(args[1]);
                    break;
                case "usb":
                    UsbExample.Run();
                    break;
                case "dallerix":
                    DalleRixExample.Run(args[1]);
                    break;
                case "browser":
                    BrowserExample.Run(args[1]);
                    break;
                default:
                    Console.Error.WriteLine("usage: Examples.exe minovik BROADCAST_ADDRESS | usb | dallerix PRINTER | browser PAGE");
                    Environment.Exit(2);
                    break;
            }
        }
    }
}
