/*
 * Byte sequences and pattern strings for writing and matching PJL job-control text. The arrays are
 * public static fields, so each is a single shared instance.
 */
namespace ZenmeBex.Contracts.Utils
{
    public class PjlConstants
    {

        #region Byte array constants

        public static byte[] PjlHeader = new byte[] { 0x1b, 0x25, 0x2d, 0x31, 0x32, 0x33, 0x34, 0x35, 0x58 };
        
        public static byte[] EndOfLine = new byte[] { 0x0d, 0x0a };

        public static byte[] PjlSpace = new byte[] { 0x40, 0x50, 0x4a, 0x4c, 0x20 };

        public static byte[] Job = new byte []{ 0x4a, 0x4f, 0x42 };

        public static byte[] EnterLanguageEqual = new byte[] { 0x45, 0x4E, 0x54, 0x45, 0x52, 0x20, 0x4c, 0x41, 0x4E, 0x47, 0x55, 0x41, 0x47, 0x45, 0x3d };

        public static byte[] EndOfJob = new byte[] { 0x45, 0x4F, 0x4A };

        #endregion

        #region String constants

        public static string EnterLanguage = "@PJL\\s+ENTER\\s+LANGUAGE\\s?=\\s?[A-Za-z]+\\s*";

        public static string SPjlSpace = "@PJL ";
        #endregion
    }
}
