// Stand-in for System.Management: how Put writes an instance; the stand-in's Put always updates or creates.
namespace System.Management
{
    public class PutOptions
    {
        public PutType Type { get; set; }
    }

    public enum PutType
    {
        UpdateOrCreate = 3
    }
}
