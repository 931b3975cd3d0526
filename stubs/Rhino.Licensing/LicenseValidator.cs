// Stand-in for Rhino.Licensing: checks a licence file.
using System.IO;

namespace Rhino.Licensing
{
    /// <summary>
    /// Checks the licence file at licensePath against the public key (an RSAKeyValue XML string).
    /// </summary>
    public class LicenseValidator : AbstractLicenseValidator
    {
        private readonly string _licensePath;

        public LicenseValidator(string publicKey, string licensePath) : base(publicKey)
        {
            _licensePath = licensePath;
        }

        protected override string License => File.Exists(_licensePath) ? File.ReadAllText(_licensePath) : null;

        public override void RemoveExistingLicense()
        {
            File.Delete(_licensePath);
        }
    }
}
