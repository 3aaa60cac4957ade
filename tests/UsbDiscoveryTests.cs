/*
 * Builds one folder per USB device holding idVendor and idProduct files, points WMI_USB_DEVICES at
 * them, and checks which model number doDiscovery returns. Each row lists its devices in folder
 * order, starting at 1-1.
 */
using System;
using System.IO;
using USBDiscoveryLib;
using Xunit;

/// <summary>doDiscovery through the WMI stand-in, over made-up USB device folders.</summary>
public class UsbDiscoveryTests
{
    [Theory]
    [InlineData(1, "04d8:f9e7")]
    [InlineData(0, "1d6b:0002", "04d8:f9e8")]
    [InlineData(2, "04d8:f54b", "04d8:f465")]
    public void TheLastListedModelWins(int a_model, params string[] a_devices)
    {
        string root = Path.Combine(Path.GetTempPath(), "usb-" + Guid.NewGuid());
        for (int i = 0; i < a_devices.Length; i++)
        {
            string folder = Directory.CreateDirectory(Path.Combine(root, "1-" + (i + 1))).FullName;
            File.WriteAllText(Path.Combine(folder, "idVendor"), a_devices[i].Split(':')[0] + "\n");
            File.WriteAllText(Path.Combine(folder, "idProduct"), a_devices[i].Split(':')[1] + "\n");
        }
        // Creates the root even when a row lists no devices.
        Directory.CreateDirectory(root);
        Environment.SetEnvironmentVariable("WMI_USB_DEVICES", root);

        Assert.Equal(a_model, new UsbDiscovery().doDiscovery());
    }
}
