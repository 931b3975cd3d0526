using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum DeliveryType
    {
        /// <summary>
        /// Auto lets the server pick the protocol used to send jobs to a device.
        /// </summary>
        Auto,

        Ws,

        Ipp,

        IppNoChunk,

        Ipps,

        JetDirect,

        Lpr,

        Spool3X,

        ThinPrint,

        DefaultIpp = Ipp,

        HttpIpp = IppNoChunk,

        HttpsIpp = Ipps,

        Lpd = Lpr,

        LpdLpr = Lpr,

        // Names the web application (016) uses.
        LPR = Lpr,

        AutoDetection = Auto,

        // The Xerox print service: the device pulls the job over HTTPS.
        XeroxPrintService = Ws,

        HTTPS = Ws,

        IppPost = Ipp,

        IppPostSsl = Ipps,

        LprOnly = Lpr
    }
}
