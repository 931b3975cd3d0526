/*
 * Exception for delivery failures that carries only a message text.
 */
using System;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class DeliveryException : Exception
    {
        public DeliveryException(string msg) : base(msg)
        {
        }
    }
}
