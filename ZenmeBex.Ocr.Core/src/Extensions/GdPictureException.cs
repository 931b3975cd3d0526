/*
 * Exception thrown by the GdPicture status checks, carrying only a message.
 */
using System;

namespace ZenmeBex.Ocr.Core.Extensions
{
    public class GdPictureException : Exception
    {
        public GdPictureException(string message) : base(message)
        {
        }
    }
}
