// Stand-in for Rhino.Licensing: checks a licence (XML signed with XML-DSig RSA) against a public key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Xml;

namespace Rhino.Licensing
{
    /// <summary>
    /// A licence is an XML document:
    /// &lt;license id="GUID" expiration="yyyy-MM-ddTHH:mm:ss" type="Standard" OTHER="value" ...&gt;
    /// &lt;name&gt;licensee&lt;/name&gt; &lt;Signature xmlns="http://www.w3.org/2000/09/xmldsig#"&gt;...&lt;/Signature&gt;
    /// &lt;/license&gt;.
    /// The enveloped XML-DSig signature (RSA, one reference to the whole document) must verify against
    /// the public key the validator was made with; a licence that doesn't is refused. The root's
    /// other attributes are the LicenseAttributes.
    /// </summary>
    public abstract class AbstractLicenseValidator
    {
        public enum MultipleLicenseUsage
        {
            /// <summary>
            /// The same licence must not be used by two running instances.
            /// </summary>
            Deny,

            /// <summary>
            /// Instances of the same user may share the licence.
            /// </summary>
            AllowForSameUser
        }

        // Timers of validated licences that wait for the expiration date; kept here so that they
        // run even when nothing else holds the validator.
        private static readonly HashSet<Timer> ExpiryTimers = new HashSet<Timer>();

        private readonly string _publicKey;

        protected AbstractLicenseValidator(string publicKey)
        {
            _publicKey = publicKey;
            LicenseAttributes = new Dictionary<string, string>();
        }

        /// <summary>
        /// Raised when a subscription licence ran out while in use and the licence server gave no new
        /// one.
        /// </summary>
        public event Action<InvalidationType> LicenseInvalidated;

        /// <summary>
        /// Raised with the expiration date when a licence expires while in use.
        /// </summary>
        public event Action<DateTime> LicenseExpired;

        /// <summary>
        /// The licence server asked for a new licence when a subscription runs out. The stand-in's
        /// server always refuses.
        /// </summary>
        public string SubscriptionEndpoint { get; set; }

        /// <summary>
        /// Kept as set; the stand-in announces nothing on the network, so it finds no other instance
        /// using the licence.
        /// </summary>
        public MultipleLicenseUsage MultipleLicenseUsageBehavior { get; set; }

        public IDictionary<string, string> LicenseAttributes { get; private set; }

        public string Name { get; private set; }

        public Guid UserId { get; private set; }

        public DateTime ExpirationDate { get; private set; }

        public LicenseType LicenseType { get; private set; }

        /// <summary>
        /// The licence's XML text (null when there is none).
        /// </summary>
        protected abstract string License { get; }

        /// <summary>
        /// Fills the licence's values when its signature verifies and it has not expired; throws
        /// LicenseNotFoundException when it is missing, malformed or not signed with the public
        /// key's private half, and LicenseExpiredException when it has expired.
        /// </summary>
        public virtual void AssertValidLicense()
        {
            var license = License;
            if (string.IsNullOrEmpty(license))
            {
                throw new LicenseNotFoundException("There is no licence.");
            }

            var document = Verify(license);
            Read(document.DocumentElement);

            if (HasExpired())
            {
                if (LicenseType != LicenseType.Subscription || !Renew())
                {
                    throw new LicenseExpiredException("Expiration Date : " + ExpirationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                }
            }

            WatchExpiration();
        }

        /// <summary>
        /// Deletes the licence.
        /// </summary>
        public abstract void RemoveExistingLicense();

        private XmlDocument Verify(string license)
        {
            var document = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                using (var reader = XmlReader.Create(new System.IO.StringReader(license),
                           new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    document.Load(reader);
                }
            }
            catch (XmlException e)
            {
                throw new LicenseNotFoundException("The licence is not XML: " + e.Message);
            }

            var root = document.DocumentElement;
            var signatures = root?.ChildNodes.OfType<XmlElement>()
                .Where(e => e.LocalName == "Signature" && e.NamespaceURI == SignedXml.XmlDsigNamespaceUrl).ToList();
            if (root == null || root.LocalName != "license" || signatures.Count != 1)
            {
                throw new LicenseNotFoundException("The licence is not a signed <license> document.");
            }

            var signed = new SignedXml(document);
            try
            {
                signed.LoadXml(signatures[0]);
            }
            catch (CryptographicException e)
            {
                throw new LicenseNotFoundException("The licence's signature is malformed: " + e.Message);
            }

            // The one reference must be the whole document with the signature taken out, so that no
            // part of the licence is left unsigned.
            var references = signed.SignedInfo.References.OfType<Reference>().ToList();
            if (references.Count != 1 || references[0].Uri != string.Empty ||
                !IsEnveloped(references[0]) ||
                !signed.SignatureMethod.StartsWith("http://www.w3.org/2000/09/xmldsig#rsa-", StringComparison.Ordinal) &&
                !signed.SignatureMethod.StartsWith("http://www.w3.org/2001/04/xmldsig-more#rsa-", StringComparison.Ordinal))
            {
                throw new LicenseNotFoundException("The licence's signature does not cover the whole licence with RSA.");
            }

            bool valid;
            using (var key = new RSACryptoServiceProvider())
            {
                try
                {
                    key.FromXmlString(_publicKey);
                    valid = signed.CheckSignature(key);
                }
                catch (CryptographicException e)
                {
                    throw new LicenseNotFoundException("The licence's signature could not be checked: " + e.Message);
                }
            }

            if (!valid)
            {
                throw new LicenseNotFoundException("The licence's signature does not match the public key.");
            }

            return document;
        }

        private static bool IsEnveloped(Reference reference)
        {
            for (var i = 0; i < reference.TransformChain.Count; i++)
            {
                if (reference.TransformChain[i] is XmlDsigEnvelopedSignatureTransform)
                {
                    return true;
                }
            }

            return false;
        }

        private void Read(XmlElement root)
        {
            Guid id;
            if (!Guid.TryParse(root.GetAttribute("id"), out id))
            {
                throw new LicenseNotFoundException("The licence has no id.");
            }

            DateTime expiration;
            if (!DateTime.TryParse(root.GetAttribute("expiration"), CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out expiration))
            {
                throw new LicenseNotFoundException("The licence has no expiration date.");
            }

            LicenseType type;
            if (!Enum.TryParse(root.GetAttribute("type"), true, out type) || !Enum.IsDefined(typeof(LicenseType), type))
            {
                throw new LicenseNotFoundException("The licence has no known type.");
            }

            var name = root.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "name");

            UserId = id;
            ExpirationDate = expiration;
            LicenseType = type;
            Name = name?.InnerText;
            LicenseAttributes = root.Attributes.OfType<XmlAttribute>()
                .Where(a => a.Name != "id" && a.Name != "expiration" && a.Name != "type" && a.Prefix != "xmlns" && a.Name != "xmlns")
                .ToDictionary(a => a.Name, a => a.Value);
        }

        private bool HasExpired()
        {
            return DateTime.UtcNow > ExpirationDate;
        }

        private bool Renew()
        {
            return SubscriptionServer.RequestNewLicense(SubscriptionEndpoint, License) != null;
        }

        /// <summary>
        /// Raises LicenseExpired (a subscription: LicenseInvalidated, its renewal being refused) when
        /// the expiration date comes while the licence is in use.
        /// </summary>
        private void WatchExpiration()
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!HasExpired())
                {
                    timer.Change(DueTime(), Timeout.InfiniteTimeSpan);
                    return;
                }

                lock (ExpiryTimers)
                {
                    ExpiryTimers.Remove(timer);
                }

                timer.Dispose();
                if (LicenseType == LicenseType.Subscription && !Renew())
                {
                    LicenseInvalidated?.Invoke(InvalidationType.CannotGetNewLicense);
                }
                else
                {
                    LicenseExpired?.Invoke(ExpirationDate);
                }
            });

            lock (ExpiryTimers)
            {
                ExpiryTimers.Add(timer);
            }

            timer.Change(DueTime(), Timeout.InfiniteTimeSpan);
        }

        private TimeSpan DueTime()
        {
            var left = ExpirationDate - DateTime.UtcNow + TimeSpan.FromSeconds(1);
            return left < TimeSpan.Zero ? TimeSpan.Zero : left > TimeSpan.FromDays(1) ? TimeSpan.FromDays(1) : left;
        }
    }
}
