namespace ZenmeBex.KonicaMinolta
{
    using KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade;
    using ZenmeBex.Contracts.Entities;
    using System.Net.Mail;

    /// <summary>
    /// Provides extension methods for conversion between objects used by KonicaMinolta Sequence interface and ZenmeBex server.
    /// </summary>
    public static class ConversionHelper
    {
        #region Public Methods

        /// <summary>
        /// Converts user to user info.
        /// </summary>
        /// <param name="user">User which is converted.</param>
        /// <returns>Converted user info.</returns>
        public static UserInfo ToUserInfo(this User user)
        {
            return new UserInfo
            {
                UserID = user.Id.ToString(),
                EmailAddress = user.MailAddress(),
                UserName = user.Login(),
                TrackName = "None",
                TrackID = "1",
                HelloMessage = "TODO"                
            };
        }



        /// <summary>
        /// Converts User to mail address.
        /// </summary>
        /// <param name="user">User to convert.</param>
        /// <returns>Converted email address.</returns>
        private static MailAddress MailAddress(this User user)
        {
            string mail = user.Email();

            return string.IsNullOrEmpty(mail) ? null : new MailAddress(mail);
        }

        #endregion
    }
}
