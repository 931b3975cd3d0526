/*
 * Converts certificate bytes to and from the string payload of Ledm.CertificateData, choosing
 * between PEM text and base64 by searching for the PEM header constant.
 */
using OXPd.Service.CertificateManagement;
using OXPd.Helpers.HelpersLedm;
using System;
using System.Text;
using Ledm;
using OXPd.Common;

namespace OXPd.Helpers.Transformers
{
    internal static class CertificateManagementTransformerLedm
    {
        /// <summary>
        /// Base64-encodes the raw bytes unconditionally and marks the format as any with base64
        /// encoding.
        /// </summary>
        internal static Ledm.CertificateData GetCertificateLE(Byte[] certificate)
        {
            Ledm.CertificateData CertificateLE = new Ledm.CertificateData
            {
                Data = Convert.ToBase64String(certificate),
                CertificateFileFormatSpecified = true,
                EncodingSpecified = true,
                CertificateFileFormat = Ledm.CertificateFileFormat.any,
                Encoding = Ledm.Encoding.base64
            };
            return CertificateLE;
        }
      
        internal static Ledm.CertificateData GetCertificatesLE(Byte[] certificate)
        {
            Ledm.CertificateData CertificateLE = new Ledm.CertificateData();

            // If the bytes, decoded as UTF-8, contain the PEM header, the text is passed through
            // unchanged and the format and encoding flags stay unset.
            if (System.Text.Encoding.UTF8.GetString(certificate).Contains(Constants.PEMCertificateHeader))
            {
                CertificateLE.Data = System.Text.Encoding.UTF8.GetString(certificate);
            }
            else
            {
                CertificateLE.Data = Convert.ToBase64String(certificate);
                // Other bytes are base64-encoded and wrapped in markers with no line breaks, so
                // {0x01,0x02} becomes "-----BEGIN CERTIFICATE-----AQI=-----END CERTIFICATE-----".
                CertificateLE.Data = String.Format("{0}{1}{2}", "-----BEGIN CERTIFICATE-----", CertificateLE.Data, "-----END CERTIFICATE-----");
            }
            return CertificateLE;
        }
        
        internal static Byte[] Get(String dataCert)
        {
            
           byte[] dataByte;
           // PEM text comes back as its UTF-8 bytes; any other string must be valid base64, or
           // FromBase64String throws FormatException.
           if(dataCert.Contains(Constants.PEMCertificateHeader))
           {
                dataByte = System.Text.Encoding.UTF8.GetBytes(dataCert);
           }
           else
           {
                dataByte = Convert.FromBase64String(dataCert);
           }
           return dataByte;
        }
    }
}
