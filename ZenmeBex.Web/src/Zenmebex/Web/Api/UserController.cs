/*
 * Resolves a mail sender to a user for a mailbox connector. It first looks for an Email credential
 * of a user who is not deleted or whose deletion date is still ahead. If there is no such user,
 * the connector's mailbox settings decide: the answer is either null, or a new guest user with an
 * expiry date, whose PIN is mailed to that address. The answer is a new User carrying only the id,
 * names and credential types and values.
 */
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    [HttpsAuthorize]
    public class UserController : ApiController
    {
        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private IUserRepository UserRepo { get; set; }
        private ICredentialRepository CredRepo { get; set; }
        private IDepartmentRepository DeptRepo { get; set; }
        private IDestinationRepository DestRepo { get; set; }
        public NotifyHelper Notifier { get; set; }

        public UserController(IUserRepository userRepo, ICredentialRepository credRepo, IDepartmentRepository deptRepo,
            IDestinationRepository destRepo, Config config)
        {
            this.UserRepo = userRepo;
            this.CredRepo = credRepo;
            this.DeptRepo = deptRepo;
            this.DestRepo = destRepo;
            // The mail notifier is built once from the mail settings passed to the constructor.
            this.Notifier = new NotifyHelper(config.Mail);
        }

        /// <summary>
        /// Gets a user by email. If it doesn't exist, it's registering a new guest or returns
        /// null, depending on configuration.
        /// </summary>
        public User Get(long connectorId, string name, string surname, string email)
        {
            User user;

            // A DeletedAt date in the future still counts as live, so a guest is found again until
            // the guest's expiry passes.
            List<Credential> creds = this.CredRepo.All()
                .Where(e => e.Type == CredentialType.Email && e.Value == email &&
                            (e.User.DeletedAt == null || e.User.DeletedAt > DateTime.Now))
                .ToList();
            if (creds.Count == 0)
            {
	            // The connector's connection string must hold the mailbox configuration as JSON;
	            // it is read only when no user matches.
	            var mailConfig = JsonConvert.DeserializeObject<MailboxConfiguration>(DestRepo.Get(connectorId).ConnectionString);
	            if (!mailConfig.AllowGuests)
	            {
                    return null;
	            }

                // Expiration is a number of days; for example, 30 sets DeletedAt to thirty days
                // from now.
                user = new User() { Name = name, Surname = surname, DeletedAt = DateTime.Now.AddDays(mailConfig.Expiration),Department = DeptRepo.Get((long)mailConfig.DepartmentId) };
                user.Credentials.Add(new Credential(CredentialType.Email, email));
                user.Credentials.Add(new Credential(CredentialType.Login, email));
                // The guest is saved first and is then given a generated PIN, which is mailed to
                // the sender.
                this.UserRepo.Update(user);
                string pin = PinGenerator.GeneratePin(user, CredRepo);
                Notify(email, pin, mailConfig);
            }
            else
            {
                // If several live users share the email, the first match is used.
                user = creds.First().User;
            }

            List<Credential> result = user.Credentials
                .Select(c => new Credential(c.Type, c.Value)).ToList();

            return new User()
            {
                Id = user.Id,
                Name = user.Name,
                Surname = user.Surname,
                Credentials = result
            };
        }

        private void Notify(string email, string pin, MailboxConfiguration conf)
		{
			// A null subject or body falls back to the built-in text. The body is a format string:
			// {0} takes the PIN, and a custom body with other braces makes string.Format throw.
			string subject = conf.Subject ?? "Your new PIN to ZenmeBex";
			string body = conf.Body ?? "Your new PIN code to access the ZenmeBex is: {0}. "
				+ "You can use it to log into the device, or assign an identification card to your account.";

			Notifier.Notify(email, subject,
				string.Format(body, pin));
        }
    } 
}
