// Stand-in for System.Management: a WMI class, by name, whose new instances are kept in the stand-in's file.
namespace System.Management
{
    public class ManagementClass
    {
        private readonly string _className;

        public ManagementClass(string path)
        {
            _className = path;
        }

        public ManagementObject CreateInstance()
        {
            return new ManagementObject(_className);
        }
    }
}
