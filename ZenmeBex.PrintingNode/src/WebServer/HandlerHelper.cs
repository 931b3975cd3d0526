/*
 * Builds a Device from form or query values whose keys share a common prefix. Also declares
 * OnPrint, the callback type that the print handlers raise with the device they used.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using System;
using System.Collections.Specialized;

namespace ZenmeBex.PrintingNode.WebServer
{
    public class HandlerHelper
    {
        public delegate void OnPrint(Device device);

        /// <summary>
        /// With the default prefix the keys are "copy.Device.Ip", "copy.Device.PreferSsl" and so
        /// on. PreferSsl must be "true" or "false", otherwise bool.Parse throws. A Vendor or
        /// DeliveryType value that fails to parse leaves the Device default in place.
        /// </summary>
        public static Device ReadDevice(NameValueCollection queryString, string prefix = "copy.Device.")
        {
            Device device = new Device();
            device.Ip = queryString[prefix + "Ip"];
            device.PreferSsl = bool.Parse(queryString[prefix + "PreferSsl"]);
            device.Name = queryString[prefix + "Name"];
            Vendors vendor;
            if (Enum.TryParse(queryString[prefix + "Vendor"], out vendor))
            {
                device.Vendor = vendor;
            }
            DeliveryType deliveryType;
            if (Enum.TryParse(queryString[prefix + "DeliveryType"], out deliveryType))
            {
                device.DeliveryType = deliveryType;
            }
            return device;
        }
    }
}
