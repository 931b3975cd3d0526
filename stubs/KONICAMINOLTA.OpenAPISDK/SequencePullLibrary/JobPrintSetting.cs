// Stand-in for the Konica Minolta OpenAPI SDK: the print settings the user chose for a job.
namespace KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings
{
    public class JobPrintSettingColor
    {
        public PrintColorType Value { get; set; }
    }

    public class JobPrintSettingDuplex
    {
        public PrintDuplexType Value { get; set; }
    }

    public class JobPrintSetting
    {
        public int Copies { get; set; }

        public JobPrintSettingColor Color { get; } = new JobPrintSettingColor();

        public JobPrintSettingDuplex Duplex { get; } = new JobPrintSettingDuplex();
    }
}
