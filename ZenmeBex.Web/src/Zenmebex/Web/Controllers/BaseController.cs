/*
 * Base for the site's controllers, holding a shared logger, localization helpers and the issuing
 * of the forms-authentication cookie. The cookie carries a JSON snapshot of the signed-in user,
 * reduced to the name, department, selected credentials and evaluated access info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using i18n;
using Newtonsoft.Json;
using NLog;
using NLog.Layouts;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
	/// <summary>
	/// Pages are not output-cached: the server and child-action caches are not varied by user,
	/// so content tied to the signed-in user could be served to another user.
	/// </summary>
	public abstract class BaseController : Controller, ILocalizing
	{
		protected static Logger Log = LogManager.GetCurrentClassLogger();
		protected I18NSession LocalizingSession;
		public const int DefaultPageSize = 20;

		public BaseController() : this(new I18NSession())
		{
		}

		public BaseController(I18NSession i18nSession)
		{
			// This setting is process-wide, so every controller construction resets the allowed
			// protocols for all outgoing connections in the application.
			System.Net.ServicePointManager.SecurityProtocol =
				System.Net.SecurityProtocolType.Tls12
			  | System.Net.SecurityProtocolType.Tls11
			  | System.Net.SecurityProtocolType.Tls;

			LocalizingSession = i18nSession;
		}

		/// <summary>
		/// The translation is wrapped as an HTML string, so Razor will not encode it again; __
		/// returns the plain text.
		/// </summary>
		public virtual IHtmlString _(string text)
		{
			return new MvcHtmlString(LocalizingSession.GetText(HttpContext, text));
		}

		public virtual string __(string text)
		{
			return LocalizingSession.GetText(HttpContext, text);
		}

		public virtual string __(Enum en)
		{
			return __(en.ToString());
		}

		/// <summary>
		/// The user's Department must not be null, because its Id is read without a null check.
		/// </summary>
		public User CreateAuthenticationTicket(User user, Group everyone, bool persist, int minutes)
		{
			var authUser = new User(user.Id, user.Name, user.Surname)
			{
				Department = new Department
				{
					Id = user.Department.Id,
					Title = user.DepartmentTitle
				},
				Credentials = ExtractCredentials(user),
				AccessInfo = new GroupEvaluate(user, everyone).ToAccessInfo()
			};
			// The JSON goes into the ticket's user data and is encrypted into the cookie, so the
			// cookie grows with the copied credentials and access info.
			var userData = JsonConvert.SerializeObject(authUser);

			// Create the cookie that contains the forms authentication ticket
			var authTicket = new FormsAuthenticationTicket(
				2, // FormsAuthenticationTicket.Version
				user.UserName, 
				DateTime.Now, 
				persist ? DateTime.Now.AddYears(1) : DateTime.Now.AddMinutes(minutes), 
				true, 
				userData);

			var authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(authTicket));
			// Without Expires the browser drops the cookie when it closes, even if the ticket has
			// not yet expired.
			if (persist)
			{
				authCookie.Expires = authTicket.Expiration;
			}
			HttpContext.Response.Cookies.Add(authCookie);
			return authUser;
		}

		/// <summary>
		/// Copies the first DisplayName, Email and Login credential in that order, skipping missing
		/// types, so passwords and other types never reach the cookie.
		/// </summary>
		private IList<Credential> ExtractCredentials(User user)
		{
			var creds = new List<Credential>();
			foreach (var type in 
						new[]
						{
							CredentialType.DisplayName,
							CredentialType.Email,
							CredentialType.Login
						})
			{
				var c = user.Credentials.FirstOrDefault(e => e.Type == type);
				if (c != null)
				{
					creds.Add(new Credential(c.Type, c.Value, c.Source));
				}
			}
			return creds;
		}
	}
}
