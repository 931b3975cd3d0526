// Stand-in for the Konica Minolta OpenAPI SDK: where a device sends the images it scanned.
namespace KONICAMINOLTA.OpenAPISDK.SequenceScanLibrary.Facade
{
    public abstract class ImageTransferSetting
    {
        public string Address { get; set; }

        public int PortNo { get; set; }
    }

    public class WebDavImageTransferSetting : ImageTransferSetting
    {
        public bool UseSsl { get; set; }
    }

    public class FtpImageTransferSetting : ImageTransferSetting
    {
        public bool AllowAnonymous { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }
    }
}
