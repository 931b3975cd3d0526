namespace ZenmeBex.Web.License
{
    /// <summary>
    /// Writes a text with its check code after a separator ("text-CODE") and verifies such texts.
    /// </summary>
    public class CheckSumAppender
    {
        private readonly string _separator;
        private readonly CheckSum _checksum;

        public CheckSumAppender(string separator, CheckSum checksum)
        {
            _separator = separator;
            _checksum = checksum;
        }

        public string Append(string text)
        {
            return text + _separator + _checksum.Compute(text);
        }

        /// <summary>
        /// True when the text ends with the separator and the check code of what precedes it.
        /// </summary>
        public bool Verify(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            int index = text.LastIndexOf(_separator);
            return index > 0 && Append(text.Substring(0, index)) == text;
        }
    }
}
