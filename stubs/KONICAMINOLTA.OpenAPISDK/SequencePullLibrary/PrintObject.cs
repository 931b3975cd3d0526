// Stand-in for the Konica Minolta OpenAPI SDK: the jobs a pull print app lists on the panel.
namespace KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade
{
    public enum PrintFileFormat
    {
        Unknown,
        PDF,
        PS,
        PCLXL,
        TIFF,
        XPS
    }

    public enum ColorType
    {
        Auto,
        Color,
        Monochrome
    }

    /// <summary>
    /// The button that opens a job's details.
    /// </summary>
    public class PrintObjectInfoButton
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public PrintObjectInfoButton(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    /// <summary>
    /// A job in the list: its id, name and file.
    /// </summary>
    public class PrintObject
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public int IconNo { get; set; }

        public PrintFileFormat FileFormat { get; set; }

        public ColorType ColorType { get; set; }

        public PrintObjectInfoButton InfoButton { get; set; }

        public PrintObject(string id, string name, string fileName)
        {
            ID = id;
            Name = name;
            FileName = fileName;
        }
    }

    /// <summary>
    /// A job the user selected.
    /// </summary>
    public class SelectedPrintObject
    {
        public string ID { get; set; }
    }
}
