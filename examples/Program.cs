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
                default:
                    Console.Error.WriteLine("usage: Examples.exe minovik BROADCAST_ADDRESS | usb");
                    Environment.Exit(2);
                    break;
            }
        }
    }
}
