/*
 * Exception whose only content is a message passed to the base Exception.
 */
using System;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class DeliveryException : Exception
    {
        public DeliveryException(String msg) : base(msg)
        {
        
        }
    }
}
