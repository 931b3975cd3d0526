// Stand-in for Rhino.Licensing: the exceptions a licence check throws.
using System;

namespace Rhino.Licensing
{
    public class RhinoLicensingException : Exception
    {
        public RhinoLicensingException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The licence is missing, unreadable, or its signature does not verify against the public key.
    /// </summary>
    public class LicenseNotFoundException : RhinoLicensingException
    {
        public LicenseNotFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The licence verified but its expiration date has passed (for a subscription: and the licence
    /// server gave no new licence). The message is the expiration date.
    /// </summary>
    public class LicenseExpiredException : RhinoLicensingException
    {
        public LicenseExpiredException(string message) : base(message)
        {
        }
    }
}
