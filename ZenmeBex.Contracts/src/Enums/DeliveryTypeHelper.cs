/*
 * True only for the three IPP-named types Ipp, IppNoChunk and Ipps, false for all others.
 */
namespace ZenmeBex.Contracts.Enums {
    public static class DeliveryTypeHelper {
        public static bool SupportsIpp(this DeliveryType type) {
            return type==DeliveryType.Ipp || type==DeliveryType.IppNoChunk || type==DeliveryType.Ipps;
        }
    }
}
