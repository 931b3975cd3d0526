using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace ZenmeBex.Contracts.Entities
{
    public class Preview
    {
        #region Properties

        /// <summary>
        /// Preview image stream, filled by the preview filter
        /// </summary>
        public MemoryStream Stream { get; set; }

        /// <summary>
        /// When Base64 is set, it takes precedence over Stream in IsGenerated and ToBase64.
        /// </summary>
        public string Base64 { get; set; }

        /// <summary>
        /// Job identifier
        /// </summary>
        public long JobId { get; set; }

        /// <summary>
        /// Current page (zero-based)
        /// </summary>
        public int CurrentPage { get; private set; }

        /// <summary>
        /// Page count in job
        /// </summary>
        public int PageCount { get; private set; }

        /// <summary>
        /// Whether the preview job has terminal data
        /// </summary>
        public bool Terminal { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Shared placeholder with an empty stream and JobId 0.
        /// </summary>
        public static Preview Empty = new Preview(0);

        #endregion

        /// <summary>
        /// Leaves Stream null. IsGenerated handles this, but ToBase64 throws unless Base64 is set.
        /// </summary>
        public Preview()
        {
            
        }

        public Preview(long id)
        {
            Stream = new MemoryStream();
            JobId = id;
        }

        public bool IsGenerated()
        {
            if (!string.IsNullOrEmpty(Base64)) {
                return true;
            }
            if (Stream == null) {
                return false;
            }
            // Rewinds the stream as a side effect so later readers start from the beginning.
            Stream.Position = 0;
            return Stream.Length > 0;
        }

        #region Methods

        /// <summary>
        /// Converts stream contents to base64
        /// </summary>
        /// <returns>Base64 representation of the preview</returns>
        public string ToBase64()
        {
            return Base64 ?? Convert.ToBase64String(Stream.ToArray());
        }

        public void SetPages(int page, int pageCount)
        {
            PageCount = pageCount;
            // The page is clamped to 0..pageCount-1, e.g. page 9 of 5 becomes 4. With pageCount 0
            // the result is -1.
            CurrentPage = Math.Min(Math.Max(page, 0), pageCount - 1);
        }

        #endregion
    }
}
