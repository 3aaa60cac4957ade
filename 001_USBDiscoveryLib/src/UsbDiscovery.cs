/*
 * Queries WMI for every Plug and Play entity and reports, as a code from 0 to 4, which of four USB
 * vendor and product ID pairs is attached.
 */
using System;
using System.Linq;
using System.Management;

namespace USBDiscoveryLib
{
    public class UsbDiscovery
    {
        public int doDiscovery()
        {
               scope.Options.EnablePrivileges = true;
               ObjectQuery objQuery = new ObjectQuery(
               "Select * from Win32_PnPEntity");
               ManagementObjectSearcher queryUSB = new ManagementObjectSearcher(scope, objQuery);
               ManagementObjectCollection USBObjectCollection = queryUSB.Get();
               // Stays 0 when no device ID holds any of the four pairs.
               int USBModel = 0;
               // Each match overwrites the code, so with two known devices the one enumerated last
               // wins; for example, PID_F465 then PID_F54A returns 3.
               foreach (ManagementObject mo in USBObjectCollection)
                {
                    if (mo["DeviceID"].ToString().Contains("VID_04D8&PID_F9E7"))
                        USBModel = 1;
                    if (mo["DeviceID"].ToString().Contains("VID_04D8&PID_F465"))
                        USBModel = 2;
                    if (mo["DeviceID"].ToString().Contains("VID_04D8&PID_F54A"))
                        USBModel = 3;
                    if (mo["DeviceID"].ToString().Contains("VID_04D8&PID_F54B"))
                        USBModel = 4;
                    mo.Dispose();
                }
                // Released now, not at finalization, so repeated polls hold no WMI handles.
                USBObjectCollection.Dispose();
                queryUSB.Dispose();
                return USBModel;
        }
        /// <summary>
        /// One scope per instance, reused by every call to doDiscovery.
        /// </summary>
        ManagementScope scope = new ManagementScope(@"root\CIMV2");
    }
}
