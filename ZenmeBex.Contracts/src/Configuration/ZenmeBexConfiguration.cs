namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the ZenmeBex store destination: whether the user gets an e-mail with the
    /// download link, and its text ("[link]" marks where the link goes).
    /// </summary>
    public class ZenmeBexConfiguration
    {
        public bool Email { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
