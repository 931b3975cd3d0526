namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the Google Drive destination: the OAuth refresh token, the target folder and
    /// whether uploads are converted to Google formats.
    /// </summary>
    public class GoogleDriveConfiguration
    {
        public string RefreshToken { get; set; }

        public string Folder { get; set; }

        public bool ConvertToGoogleFormat { get; set; }
    }
}
