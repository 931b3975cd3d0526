/*
 * Records one accepted license file: its name, the license's user GUID and its OCR serial.
 */
using System;
using System.Security.Cryptography;

namespace ZenmeBex.Web.Helpers
{
    public class LicenseFile
    {
        public string Filename { get; set; }
        public Guid Guid { get; set; }
        public string Ocr { get; set; }
    }
}
