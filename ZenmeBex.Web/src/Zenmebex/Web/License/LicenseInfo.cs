/*
 * Holds the state of the installed license. Load finds a single license file, LoadLicense checks
 * its signature with Rhino.Licensing, and CheckKeyAndReadLicense checks the serial number and
 * hardware key before copying owner, expiry, seat counts and SLA date into the properties.
 * ResetLicense clears that state when a check fails, when the validator reports invalidation or
 * expiry, or on Reload, so an empty Number means not activated. Separately, CheckLicenseIntegrity
 * compares licensed counts with current usage through LicenseValue and sets IntegrityRatio, which
 * gates AllowCapture and AllowPrint.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Web.Helpers;
using Rhino.Licensing;

namespace ZenmeBex.Web.License
{
    public class LicenseInfo
    {
        protected static Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Only Reload takes this lock; Load, LoadLicense and the validator event handlers write
        /// the same properties without it.
        /// </summary>
        private object _lock = new object();

        /// <summary>
        /// Looks up a license attribute by key. When the attribute is absent it yields the default
        /// pair, whose Key is null, and ReadValue and ParseSla test for that.
        /// </summary>
        private readonly Func<LicenseValidator, string, KeyValuePair<string, string>> _attribute = 
            (lv, key) => lv.LicenseAttributes.FirstOrDefault(e => e.Key == key);

        public string Number { get; set; }
        public string Filename { get; set; }
        public Guid Guid { get; set; }
        public string Organization { get; private set; }
        public DateTime ValidUntil { get; private set; }
        public DateTime Sla { get; private set; }

        [Obsolete("remove it when possible")]
        public int Mfps => Full + Print + Capture;

        public int Full { get; set; }
        public int Print { get; set; }
        public int Capture { get; set; }
        public int InputSource { get; set; }
        public int NetworkDevices { get; private set; }
        public LicenseType Type { get; set; }
        public bool AllowAbbyy { get; set; }

        /// <summary>
        /// A full seat or a dedicated capture seat enables capture, but only while usage stays
        /// within the integrity tolerance.
        /// </summary>
        public bool AllowCapture => (Full > 0 || Capture > 0) && IsCorrectIntegrity;
        public bool AllowPrint => (Full > 0 || Print > 0) && IsCorrectIntegrity;

        /// <summary>
        /// Usage value divided by licensed value, set by CheckLicenseIntegrity. It stays 0 until
        /// first computed, so a new instance counts as within tolerance.
        /// </summary>
        public float IntegrityRatio;
        public bool IsCorrectIntegrity
        {
            // Allows roughly 10% over the licensed value: usage 105 against 100 gives 1.05 and
            // passes, while 120 gives 1.2 and fails.
            get { return IntegrityRatio <= 1.1; }
        }

        internal bool CheckLicenseIntegrity(int full, int capture, int print, int inputs, int network)
        {
            // lv weighs this instance's licensed counts and cv weighs the measured usage, both
            // with the same LicenseValue weights.
            int lv = LicenseValue.Compute(this);
            int cv = LicenseValue.Compute(full, capture, print, inputs, network);

            // The encrypted checksum is logged only when the local clock minute is 0 to 10.
            if (DateTime.Now.Minute <= 10)
            {
                LogIntegrity(lv, cv);
            }
            
            // Example: two full seats give 18, and usage of one full and two print gives 19, so
            // the ratio is about 1.056. The method returns false, yet IsCorrectIntegrity stays
            // true. With a licensed value of 0 the float division yields infinity, or NaN when
            // usage is also 0, and both fail the 1.1 test.
            IntegrityRatio = (float)cv / lv;
            return cv <= lv;
        }

        internal void LogIntegrity(int license, int current)
        {
            // Loads the same key text as LicenseConstants.PublicKey, so the logged checksum can
            // only be read with the matching private key.
            RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
            csp.FromXmlString("<RSAKeyValue><Modulus>8GlghHwMDKT7YXTPnAVGOxOsQG90WhoBOyiqtRFeNrfQy8TwHnP2lj+CHeJfkv1T9yOb2Qxf+Of9D/kinxWmUOV3vnAiK/2K37rfj6yV6V1MphEMNLwHjFXCJUpRVVf1hVwv9+zFq/QqffhV8C/KLv3DWPkkrbpH4wAzuOUWi5EQKaGC7Im2yEIt8lPtnMqRJzgejmgTvyuOY7Ah635S8+4LS4/KaRcakYl+5XrhP0xPkgDnIpnkVrirumkuEcsPfeR6VgALtdEOPCHB9VPEO2UGxSwb9nyvna4Oha2Qsbv9nwolPWPxT92ygFvuYS7NnM4uqQ9A96NY90BbcTlUWw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
            // The plaintext is UTC ticks, licensed value and current value joined by '#'. Passing
            // false selects PKCS#1 v1.5 padding instead of OAEP.
            byte[] data = csp.Encrypt(Encoding.ASCII.GetBytes($"{DateTime.UtcNow.Ticks}#{license}#{current}"), false);
            string code = Convert.ToBase64String(data);

            // Goes to the logger named Integrity, at Warn when usage exceeds the licensed value
            // and at Info otherwise.
            LogManager.GetLogger("Integrity").Log(license < current ? LogLevel.Warn : LogLevel.Info, "Checksum: " + code);
        }

        internal bool CheckKeyAndReadLicense(LicenseValidator lv)
        {
            bool result = false;
            // The serial number lives in the OCR attribute and is checked before the hardware key.
            string ocr = _attribute(lv, "OCR").Value;

            if (LicenseNumber.IsValid(ocr))
            {
                string license = _attribute(lv, "key").Value;

                // The key attribute must pass its own checksum and match this machine's
                // identifier; otherwise no property is changed.
                if (HardwareIdentifier.IsCheckSumValid(license) && HardwareIdentifier.IsValidForCurrentComputer(license))
                {
                    Log.Debug("Creating license for {0} with S/N {1}", lv.Name, ocr);
                    Guid = lv.UserId;
                    Organization = lv.Name;
                    Number = ocr;
                    // Keeps the later of the current and new expiry, so loading a file with an
                    // earlier date does not shorten ValidUntil unless ResetLicense ran first.
                    ValidUntil = ValidUntil > lv.ExpirationDate ? ValidUntil : lv.ExpirationDate;
                    // Must run before the version check below, because ParseSla sets the Sla that
                    // VersionInfo.IsValid reads.
                    AddAditionalInfo(lv);
                    Type = lv.LicenseType;

                    if (VersionInfo.IsValid(Sla))
                    {
                        result = true;
                    }
                    else
                    {
                        Log.Warn("Current version is not supported by your license!");
                        // Clears what was read above, but Guid and Type keep the values just
                        // assigned.
                        ResetLicense();
                    }
                }
                else
                {
                    Log.Warn("Unable to use this license due to encryption error");
                }
            }
            else
            {
                Log.Warn("Invalid license number " + ocr);
            }
            return result;
        }

        private void AddAditionalInfo(LicenseValidator lv)
        {
            // The Scan attribute feeds Capture and NetworkDevice feeds NetworkDevices. A missing
            // attribute becomes 0, and a non-numeric one makes int.Parse throw.
            Full = ReadValue(_attribute(lv, "Full"));
            Print = ReadValue(_attribute(lv, "Print"));
            Capture = ReadValue(_attribute(lv, "Scan"));
            InputSource = ReadValue(_attribute(lv, "InputSource"));
            NetworkDevices = ReadValue(_attribute(lv, "NetworkDevice"));
            ParseSla(_attribute(lv, "SLA"));
        }

        /// <summary>
        /// Returns the instance to the unlicensed state: counts become 0, Number becomes null so
        /// IsActivated is false, and both dates become tick 0 so the next "keep the later"
        /// comparison takes any real date. Guid, Type and AllowAbbyy are left unchanged.
        /// </summary>
        private void ResetLicense()
        {
            Full = 0;
            Print = 0;
            Capture = 0;
            InputSource = 0;
            NetworkDevices = 0;
            Filename = null;
            Number = null;
            Organization = string.Empty;
            ValidUntil = new DateTime(0);
            Sla = new DateTime(0);
        }

        private void ParseSla(KeyValuePair<string, string> sla)
        {
            if (sla.Key != null)
            {
                // The SLA must be exactly eight digits: year, month, day. Any other form throws
                // FormatException, which escapes LoadLicense because it catches only
                // LicenseExpiredException.
                var date = DateTime.ParseExact(sla.Value, "yyyyMMdd", CultureInfo.InvariantCulture);
                Sla = Sla > date ? Sla : date;
            }
        }

        private int ReadValue(KeyValuePair<string, string> keypair)
        {
            if (keypair.Key == null)
            {
                return 0;
            }

            return int.Parse(keypair.Value);
        }

        public void Load(string path)
        {
            // Searches only the given folder, not subfolders, for names matching this ODS-prefixed
            // .lic pattern.
            var files = Directory.EnumerateFiles(path, "ODS?-????-????-????.lic", SearchOption.TopDirectoryOnly);
            switch (files.Count())
            {
                // With no file or with several files the current state is left as it is; only a
                // single match is loaded.
                case 0:
                    Log.Debug("Starting without license file.");
                    break;
                case 1:
                    LoadLicense(files.First());
                    break;
                default:
                    Log.Error("There is more than one license file. Please remove invalid files");
                    break;
            }
        }

        public void Reload(string path)
        {
            // The lock keeps the reset and reload of one call from interleaving with another
            // Reload call.
            lock (_lock)
            {
                ResetLicense();
                Load(path);
            }
        }

        internal void LoadLicense(string path)
        {
            Log.Debug($"Loading license {path}.");

            // The validator checks the file's signature against LicenseConstants.PublicKey, and
            // its subscription endpoint follows the same server choice as LicenseServerHelper.
            var lv = new LicenseValidator(LicenseConstants.PublicKey, path)
            {
                SubscriptionEndpoint = LicenseServerHelper.GetSubscriptionServerUrl(),
                MultipleLicenseUsageBehavior = AbstractLicenseValidator.MultipleLicenseUsage.AllowForSameUser
            };

            var fileinfo = new FileInfo(path);
            try
            {
                // Throws if the license is not valid. The handlers are attached only after it
                // passes, and they reset this instance whenever the validator later raises
                // invalidation or expiry.
                lv.AssertValidLicense();
                lv.LicenseInvalidated += obj =>
                {
                    ResetLicense();
                    Log.Warn("License invalidated: {0}!", obj);
                };
                lv.LicenseExpired += expiration =>
                {
                    ResetLicense();
                    Log.Warn("License expired: {0}!", expiration);
                };

                if (CheckKeyAndReadLicense(lv))
                {
                    // Filename is recorded only when the key and version checks also succeed.
                    Filename = fileinfo.Name;
                }
            }
            catch (LicenseExpiredException ex)
            {
                // Asks the validator to remove the expired license and logs it. The properties
                // keep whatever they held before.
                lv.RemoveExistingLicense();
                Log.Error("License {0} has expired on {1}!", fileinfo.Name, ex.Message);
            }
        }

        public bool IsActivated()
        {
            // Number is set only after the key checks succeed and is cleared by ResetLicense.
            return !string.IsNullOrEmpty(Number);
        }

        public int DaysToExpiration()
        {
            // Measured against UTC now. The cast truncates toward zero, so 1.9 days left gives 1,
            // and 0.5 days past expiry also gives 0.
            return (int)(ValidUntil - DateTime.UtcNow).TotalDays;
        }
    }
}
