/*
 * Licensable features; LicenseInfo parses these names case-insensitively from a comma-separated
 * license attribute.
 */
namespace ZenmeBex.Web.Helpers
{
    public enum Feature
    {
        Scan = 0,
        Print,
        HotFolder,
        Reporting,
        Monitor
    }
}
