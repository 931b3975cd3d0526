/*
 * Answers a device's remote sign-in callbacks by reading an AuthenticationHandshake kept per
 * serverContextId through AuthHelper. GetPrePromptResult moves a valid handshake that is before
 * authorization or in progress to Authenticated and returns the user's details.
 * GetPostPromptResult reports the outcome after the device prompt, and both methods drop failed
 * handshakes. SignOutNotification removes the handshake unless it is before authorization, logging
 * off, or in card assignment. PrepareAuthInfo builds the user block that both success paths send,
 * and _ localises failure messages for the caller's language.
 */
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;
using System;
using System.Collections.Generic;
using NLog;
using System.ServiceModel;
using System.ServiceModel.Activation;
using OXPd.Domain.Security;
using ZenmeBex.Contracts.Entities;
using OXPd.Service.AuthenticationAgent;
using System.Web.Hosting;

namespace ZenmeBex.Web.hp
{
    /// <summary>
    /// AddressFilterMode.Any lets the service accept messages whatever their To address, and
    /// ASP.NET compatibility is allowed but not required.
    /// </summary>
    [ServiceBehavior(
         AddressFilterMode = AddressFilterMode.Any,
         ValidateMustUnderstand = true)]
    [AspNetCompatibilityRequirements(
        RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class AuthenticationAgent : IAuthenticationAgentService
    {

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly global::i18n.I18NSession _localization = new global::i18n.I18NSession();

        /// <summary>
        /// Shortens the language code to its first two characters, so "cs-CZ" becomes "cs", then
        /// looks the text up for that single language.
        /// </summary>
        private string _(string code, string text)
        {  // crude hack for cz-CZ
            if(code.Length > 2)
            {
                code = code.Substring(0, 2);
            }
            if (_localization == null)
            {
                return text;
            }
            else
            {
                return _localization.GetText(new string[] { code }, text);
            } 
        }

        /// <summary>
        /// The login is used as both userName and fullyQualifiedUserName, with "TEMP" substituted
        /// when it is null or empty. The email is trimmed and sent as null when blank, and
        /// displayName is the user's UserName.
        /// </summary>
        private AuthenticationInfo PrepareAuthInfo(AuthenticationHandshake session)
        {
            User user = session.User;
            AuthenticationInfo info = new AuthenticationInfo();
            String email = user.Email()?.Trim();
            String fqun = user.Login();
            fqun = String.IsNullOrEmpty(fqun) ? "TEMP" : fqun;
            info.authenticatedUserInfo = new AuthenticatedUserInfo()
            {
                authenticationType = AuthenticationType.REMOTE_AUTH_APP,
                fullyQualifiedUserName = fqun,
                displayName = user.UserName,
                emailAddress = String.IsNullOrEmpty(email) ? null : email,
                userName = fqun
            };

            // Only devices flagged DefaultApplication get an auto-launch preference; all other
            // devices get no userPreferences.
            if (session.Device.DefaultApplication)
            {
                info.userPreferences = new UserPreferences()
                {
                    autoLaunchAppAccessPointId = "16061983-868c-4034-9bca-9d9df2a92ee3"
                };
            }
            return info;
        }
      
        /// <summary>
        /// Starts from DO_NOTHING, which is also returned for an unknown context and for any state
        /// other than Authenticated, Failed and CardAssignment. An Authenticated handshake is kept,
        /// so later calls can still find it.
        /// </summary>
        public PostPromptResult GetPostPromptResult(string authenticationContextId, string languageCode, string serverContextId)
        {
            PostPromptResult postPromptResult = new PostPromptResult()
            {
                resultCode = PostPromptResultCode.DO_NOTHING,
            };
            
            AuthenticationHandshake authenticationHandshake = AuthHelper.Get(serverContextId);
            if (authenticationHandshake != null)
            {
                if (authenticationHandshake.State == AuthenticationState.Authenticated)
                {
                    postPromptResult.resultCode = PostPromptResultCode.USER_AUTHENTICATED;
                    postPromptResult.authenticationInfo = PrepareAuthInfo(authenticationHandshake);
                    _log.Info("User {0} was authenticated on device {1}.", authenticationHandshake.User.UserName, authenticationHandshake.Device);
                }
                else if (authenticationHandshake.State == AuthenticationState.Failed)
                {
                    postPromptResult.resultCode = PostPromptResultCode.FAIL;
                    postPromptResult.failureMessage = _(languageCode, "Invalid login.");
                    AuthHelper.Remove(serverContextId);
                }
                else if (authenticationHandshake.State == AuthenticationState.CardAssignment)
                {
                    // A card-assignment handshake logs the card id and device id, then is removed
                    // while the result stays DO_NOTHING.
                    UnauthorizedAccessService.Log(authenticationHandshake.CardId, authenticationHandshake.Device.Id);
                    AuthHelper.Remove(serverContextId);
                }
            }
            else
            {
                _log.Warn("Non-existing session on device {0}", serverContextId);
            }

            return postPromptResult;
        }

        /// <summary>
        /// Unlike the post-prompt path, a handshake that fails IsValid is treated as absent and
        /// gets DO_NOTHING.
        /// </summary>
        public PrePromptResult GetPrePromptResult(string authenticationContextId, string languageCode, string serverContextId)
        {
            
            PrePromptResult result = new PrePromptResult()
            {
                resultCode = PrePromptResultCode.DO_NOTHING
            };
 
            AuthenticationHandshake session = AuthHelper.Get(serverContextId);

            if (session != null && session.IsValid())
            {
                _log.Trace("Decision about current state of session {0} in state {1}", session.SessionId, session.State);
                if ((session.State == AuthenticationState.BeforeAuthorization || session.State == AuthenticationState.InProgress))
                {
                    // This state change makes this call the point of authentication. A second
                    // pre-prompt call for the same context reaches the Authenticated branch below
                    // and gets PROMPT instead.
                    session.State = AuthenticationState.Authenticated;
                    session.AuthenticatedAt = DateTime.Now;

                    result.resultCode = PrePromptResultCode.USER_AUTHENTICATED;

                    result.authenticationInfo = PrepareAuthInfo(session);


                    // An existing SessionId is kept; only an empty one takes the
                    // authenticationContextId.
                    if (String.IsNullOrEmpty(session.SessionId))
                    {
                        session.SessionId = authenticationContextId;
                    }
                    _log.Info("User {0} was authenticated on device {1}.", session.User.UserName, session.Device);

                }
                else if (session.State == AuthenticationState.Failed)
                {
                    result.resultCode = PrePromptResultCode.FAIL;
                    result.failureMessage = _(languageCode, "Unknown card and alternative authentication method is not configured.");
                    AuthHelper.Remove(serverContextId);
                }
                else if (session.State == AuthenticationState.Authenticated)
                {  // user is surprisingly authenticated once again

                    // Returning PROMPT rather than USER_AUTHENTICATED keeps the existing handshake
                    // from signing the user in a second time.
                    result.resultCode = PrePromptResultCode.PROMPT;

                    _log.Debug("Ignoring auth request when logging out current user {0} (authenticated at {1}).", session.User.UserName, session.AuthenticatedAt);
                }
            }
           
            return result;
        }

        /// <summary>
        /// A handshake in BeforeAuthorization, Logoff or CardAssignment survives the device's
        /// sign-out notification, while every other state is removed.
        /// </summary>
        public void SignOutNotification(string authenticationContextId, string serverContextId)
        {
            AuthenticationHandshake session = AuthHelper.Get(serverContextId);

            if (session != null && session.State != AuthenticationState.BeforeAuthorization
                && session.State != AuthenticationState.Logoff 
                && session.State != AuthenticationState.CardAssignment)
            {
                _log.Trace("Removing session on {0}", serverContextId);
                AuthHelper.Remove(serverContextId);
            }
        }
    }
}
