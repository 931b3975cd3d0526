/*
 * Turns GdPicture status codes into GdPictureException throws, either from a returned status or
 * from the status an object last recorded.
 */
using System.Runtime.CompilerServices;
using GdPicture14;

namespace ZenmeBex.Ocr.Core.Extensions
{
    public static class GdPictureExtensions
    {
        /// <summary>
        /// Returns on OK; otherwise errorMessage is used as a format string with the status as {0},
        /// and a null or empty message gets a generic text with the status appended.
        /// </summary>
        public static void Assert(this GdPictureStatus status, string errorMessage = null)
        {
            if (status == GdPictureStatus.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = "GdPicture operation failed. Error: " + status;
            }
            else
            {
                errorMessage = string.Format(errorMessage, status);
            }

            throw new GdPictureException(errorMessage);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AssertStatus(this GdPicturePDF pdf, string errorMessage = null)
        {
            // GetStat reports the most recent call on the object, so this must run right after the
            // call it checks, before any other call on the same object.
            pdf.GetStat().Assert(errorMessage);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AssertStatus(this GdPictureImaging gdImaging, string errorMessage = null)
        {
            gdImaging.GetStat().Assert(errorMessage);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AssertStatus(this GdPictureOCR gdOcr, string errorMessage = null)
        {
            gdOcr.GetStat().Assert(errorMessage);
        }
    }
}
