/*
 * Builds license state by loading every signed .lic file from a folder and merging them: device
 * counts add up, expiry and SLA dates take the latest value, and feature sets are unioned. Load
 * first checks the public key text against a fixed MD5 checksum. It then validates each file with
 * Rhino.Licensing and accepts it only when the file is named after its OCR serial or user ID and
 * belongs to the first organization seen. Reload clears all merged state under a lock before
 * loading again.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NLog;
using ZenmeBex.Contracts;
using Rhino.Licensing;

namespace ZenmeBex.Web.Helpers
{
    public class LicenseInfo
    {
        public IList<string> OCRs { get; set; }
        public string Organization { get; private set; }
        public DateTime ValidUntil { get; private set; }
        public DateTime Sla { get; private set; }
        public int Mfps { get; private set; }
        public int NetworkDevices { get; private set; }
        public HashSet<Feature> Features { get; private set; }
        public List<LicenseFile> Files { get; private set; }
        public LicenseType Type { get; set; }

        private object _lock = new object();
        /// <summary>
        /// Starts at construction time, so CanReload stays false for five minutes after
        /// construction or after the last Reload.
        /// </summary>
        private DateTime _lastLoad = DateTime.Now;

        /// <summary>
        /// Finds an attribute by exact key; a missing key yields a default pair whose Key is null,
        /// which the helpers below test for.
        /// </summary>
        private readonly Func<LicenseValidator, string, KeyValuePair<string, string>> _attribute = (lv, key) => lv.LicenseAttributes.FirstOrDefault(e => e.Key == key);

        public LicenseInfo()
        {
            Features = new HashSet<Feature>();
            OCRs = new List<string>();
            Files = new List<LicenseFile>();
        }

        /// <summary>
        /// The first license fixes Organization, and later licenses with a different name are only
        /// logged. An OCR serial is kept only if the OCR engine reports it active, and only
        /// licenses whose serial is kept add counts, dates, features and type.
        /// </summary>
        internal void Add(LicenseValidator lv)
        {
            var ocr = _attribute(lv, "OCR");
            if (string.IsNullOrEmpty(Organization))
            {
                Organization = lv.Name;
            }
            if (Organization == lv.Name)
            {
                if (!OCRs.Contains(ocr.Value) && ZenmeBex.ScanBackend.OCREngine.HasActiveSerialNumber(ocr.Value))
                {
                    OCRs.Add(ocr.Value);
                }
                if (OCRs.Contains(ocr.Value))
                {
                    Log.Debug("Creating license for {0} with S/N {1}", lv.Name, ocr.Value);

                    Organization = lv.Name;
                    ValidUntil = ValidUntil > lv.ExpirationDate ? ValidUntil : lv.ExpirationDate;
                    AddAditionalInfo(lv);
                    Type = lv.LicenseType;
                }
                else
                {
                    Log.Warn("Attempt to add license with license number that is not valid {0}!", ocr.Value);
                }
            }
            else
            {
                Log.Warn("Attempt to add license with different name {0} != {1}!", Organization, lv.Name);
            }
        }

        /// <summary>
        /// Sums MFP capacity from the MFP, KM and Develop attributes and adds network devices,
        /// remembering how much this license contributed so that its expiration can subtract
        /// exactly that amount.
        /// </summary>
        private void AddAditionalInfo(LicenseValidator lv)
        {
            var mfp = _attribute(lv, "MFP");
            var km = _attribute(lv, "KM");
            var develop = _attribute(lv, "Develop");
            var nws = _attribute(lv, "NetworkDevice");

            var originalCountMfp = Mfps;
            var originalNetwork = NetworkDevices;

            AddMfp(mfp);
            AddMfp(km);
            AddMfp(develop);
            AddNetworkDevices(nws);

            var newCountMfp = Mfps;
            var newNetwork = NetworkDevices;
            if (newCountMfp - originalCountMfp > 0 || newNetwork - originalNetwork > 0)
            {
                // our number of MFP changed
                lv.LicenseExpired += expiration =>
                {
                    Log.Warn("License expired: {0}!", expiration);
                    // E.g. 10 MFPs before this license and 15 after: on expiry 5 are removed,
                    // giving 10, and the result never drops below 0.
                    Mfps = Math.Max(Mfps - (newCountMfp - originalCountMfp), 0);
                    NetworkDevices = Math.Max(NetworkDevices - (newNetwork - originalNetwork), 0);
                };
            }

            AddFeatures(_attribute(lv, "Features"));
            ParseSla(_attribute(lv, "SLA"));
        }

        private void ParseSla(KeyValuePair<string, string> sla)
        {
            if (sla.Key != null)
            {
                // The SLA value must be a yyyyMMdd date; an unparsable value throws, and
                // LoadLicense does not catch that exception.
                var slaDate = DateTime.ParseExact(sla.Value, "yyyyMMdd", CultureInfo.InvariantCulture);
                Sla = Sla > slaDate ? Sla : slaDate;
            }
        }

        private void AddFeatures(KeyValuePair<string, string> feature)
        {
            if (!string.IsNullOrEmpty(feature.Value))
            {
                foreach (var inner in feature.Value.Split(','))
                {
                    Feature f;
                    // Unknown names are skipped, e.g. "scan,PRINT,x" adds Scan and Print.
                    if (Enum.TryParse(inner, true, out f))
                    {
                        Features.Add(f);
                    }
                }
            }
        }

        private void AddMfp(KeyValuePair<string, string> mfp)
        {
            // A present attribute must hold an integer, because int.Parse throws otherwise;
            // repeated calls accumulate into one total.
            Mfps += mfp.Key != null ? int.Parse(mfp.Value) : 0;
        }

        private void AddNetworkDevices(KeyValuePair<string, string> devices)
        {
            NetworkDevices += devices.Key != null ? int.Parse(devices.Value) : 0;
        }

        public bool Allow(Feature f)
        {
            return Features.Contains(f);
        }

        /// <summary>
        /// A checksum mismatch throws SystemException before any license is read. If VersionInfo
        /// rejects the merged SLA date, MFP capacity is set to zero and network devices are kept.
        /// </summary>
        public void Load(string path)
        {
            var publicKey = File.ReadAllText(Path.Combine(path, "publicKey.xml"));
            var md5 = new MD5CryptoServiceProvider();
            var checksum = md5.ComputeHash( Encoding.Default.GetBytes(publicKey));
            var checksumSb = new StringBuilder();
            for (int i = 0; i < checksum.Length; i++)
            {
                checksumSb.Append(checksum[i].ToString("x2"));
            }
            string checksumHex = checksumSb.ToString();
            if (checksumHex != "1a2331927885434f094edb9b2eeee24a")
                throw new SystemException("Integrity error");
            // With a three-letter extension, the wildcard can also match longer extensions such as
            // .licx, which the EndsWith check filters out.
            var licenses = Directory.EnumerateFiles(path, "*.lic", SearchOption.TopDirectoryOnly).Where(e => e.ToLower().EndsWith(".lic"));
            foreach (var license in licenses)
            {
                LoadLicense(license, publicKey);
            }
            if (!VersionInfo.IsValid(Sla))
            {
                Log.Warn("Current version is not supported by your license!");
                Mfps = 0;
            }
        }

        public bool CanReload()
        {
            return ((DateTime.Now - _lastLoad).TotalMinutes > 5);
        }

        /// <summary>
        /// The reset is required because Add and its helpers only add or take maxima, so reloading
        /// without it would double the counts; ValidUntil and Sla restart at the current time.
        /// </summary>
        public void Reload(string path)
        {
            lock (_lock)
            {
                Features.Clear();
                OCRs.Clear();
                Files.Clear();

                Organization = string.Empty;
                ValidUntil = DateTime.Now;
                Sla = DateTime.Now;
                Mfps = 0;
                NetworkDevices = 0;
                Load(path);
                _lastLoad = DateTime.Now;
            }
        }

        /// <summary>
        /// An expired license is removed and logged, and other exceptions reach Load's caller. A
        /// valid license counts only if its filename is its OCR serial or user GUID plus .lic, e.g.
        /// ABC123.lic for OCR ABC123.
        /// </summary>
        internal void LoadLicense(string path, string publicKey)
        {
            Log.Debug($"Loading license {path}.");
            var licenseValidator = new LicenseValidator(publicKey, path)
            {
                SubscriptionEndpoint = LicenseServerHelper.GetSubscriptionServerUrl()
            };
            var fileInfo = new FileInfo(path);
            try
            {
                licenseValidator.AssertValidLicense();
                licenseValidator.LicenseInvalidated += _ => { };
                var ocr = _attribute(licenseValidator, "OCR").Value;
                if ($"{ocr}.lic" == fileInfo.Name || $"{licenseValidator.UserId}.lic" == fileInfo.Name)
                {
                    Files.Add(new LicenseFile
                    {
                        Filename = fileInfo.Name,
                        Guid = licenseValidator.UserId,
                        Ocr = ocr
                    });
                    Add(licenseValidator);
                }
                else
                {
                    Log.Warn("Trying to include invalid license! {0}", fileInfo.Name);
                }
            }
            catch (LicenseExpiredException lee)
            {
                licenseValidator.RemoveExistingLicense();
                Log.Error("License {0} has expired on {1}!", fileInfo.Name, lee.Message);
            }
        }

        /// <summary>
        /// Activation means that at least one license supplied an OCR serial the engine accepted.
        /// </summary>
        public bool IsActivated()
        {
            return OCRs.Count > 0;
        }

        /// <summary>
        /// The result is truncated toward zero, e.g. 2.9 days left gives 2; a past ValidUntil gives
        /// zero or a negative value.
        /// </summary>
        public int DaysToExpiration()
        {
            return (int)((ValidUntil - DateTime.UtcNow).TotalDays);
        }

        public IEnumerable<string> ToRoles()
        {
            return Features.Select(e => e.ToString());
        }

        protected static Logger Log = LogManager.GetCurrentClassLogger();
    }
}
