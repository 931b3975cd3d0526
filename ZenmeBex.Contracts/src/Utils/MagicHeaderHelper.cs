/*
 * Identifies a data stream's format from its first bytes and returns a MagicHeader value, logging
 * any header it cannot recognize.
 */
using System;
using NLog;

namespace ZenmeBex.Contracts.Utils
{
    public static class MagicHeaderHelper
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public static MagicHeader Parse(byte[] buffer)
        {
            // The first four bytes are read as one Int32 in machine byte order; a buffer shorter
            // than four bytes throws.
            var value = BitConverter.ToInt32(buffer, 0);

            switch (value)
            {
                case 0x04034b50: return MagicHeader.Zip;
                case 0x53502125: return MagicHeader.Postscript;
                case 0x50482029: return MagicHeader.Pclxl;
                case 0x312d251b: return MagicHeader.Pjl;
                case 0x0010cacd: return MagicHeader.Cdca;
                case 0x46445025: return MagicHeader.Pdf;
            }

            //Esc header
            var result = (buffer[0] == 0x1B &&
                          buffer[1] > 0x20 && buffer[1] <= 0x7F) ? MagicHeader.Esc : MagicHeader.Unknown;

            // Without a match, Esc requires byte 0 to equal 0x1B and byte 1 to lie above 0x20 up
            // to 0x7F. Anything else is logged as eight hex digits.
            if (result == MagicHeader.Unknown)
                Log.Warn("Unknown headers {0}", value.ToString("x8"));

            return result;
        }
    }
}
