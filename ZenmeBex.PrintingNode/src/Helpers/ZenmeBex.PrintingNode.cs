/*
 * Wraps a Device with the time it was last used, which is set on creation and by Use; equality and
 * hash go by Device.Id.
 */
using System;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.PrintingNode.Helpers
{
    internal class UsedDevice
    {
        public Device Device { get; set; }
        public DateTime LastUsage { get; set; }

        public UsedDevice(Device device)
        {
            Device = device;
			Use();

        }

        public override int GetHashCode()
        {
            // The int cast may give different Ids the same hash, but equal Ids always hash alike,
            // as Equals requires.
            return (int)Device.Id;
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            if (obj is UsedDevice)
            {
			    result = Device.Id == ((UsedDevice)obj).Device.Id;
            }

            return result;
        }

        internal void Use()
        {
            LastUsage = DateTime.Now;
        }
    }
}
