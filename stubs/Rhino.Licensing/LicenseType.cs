// Stand-in for Rhino.Licensing: the kinds of licence a licence file names in its "type" attribute.
namespace Rhino.Licensing
{
    public enum LicenseType
    {
        None,
        Trial,
        Standard,
        Personal,
        Floating,
        Subscription
    }
}
