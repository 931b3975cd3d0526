/*
 * Holds the RSA public key in .NET XML key format, used for license checks and request encryption,
 * and a 36-character alphabet of digits and uppercase letters.
 */
using System.Security.Cryptography;

namespace ZenmeBex.Web.License
{
    internal static class LicenseConstants
    {
        /// <summary>
        /// LicenseServerHelper compares this string's MD5 hash with a stored value before every
        /// encrypted request, so any edit to it makes VerifyPublicKey throw.
        /// </summary>
        public const string PublicKey =
            "<RSAKeyValue><Modulus>8GlghHwMDKT7YXTPnAVGOxOsQG90WhoBOyiqtRFeNrfQy8TwHnP2lj+CHeJfkv1T9yOb2Qxf+Of9D/kinxWmUOV3vnAiK/2K37rfj6yV6V1MphEMNLwHjFXCJUpRVVf1hVwv9+zFq/QqffhV8C/KLv3DWPkkrbpH4wAzuOUWi5EQKaGC7Im2yEIt8lPtnMqRJzgejmgTvyuOY7Ah635S8+4LS4/KaRcakYl+5XrhP0xPkgDnIpnkVrirumkuEcsPfeR6VgALtdEOPCHB9VPEO2UGxSwb9nyvna4Oha2Qsbv9nwolPWPxT92ygFvuYS7NnM4uqQ9A96NY90BbcTlUWw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public static readonly string ValidCharacters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    }
}
