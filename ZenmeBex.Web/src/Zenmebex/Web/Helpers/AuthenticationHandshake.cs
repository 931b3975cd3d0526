/*
 * Holds one sign-in attempt at a device: the card, PIN, login and password entered so far, the
 * resolved User, and a state. Setting State to one of the processing states restamps
 * AuthenticatedAt, and IsValid and ElapsedTime both measure from that stamp. IsComplete and
 * NextPrompt read the device's authentication method and card-assignment method. IsComplete
 * decides whether enough has been entered, and NextPrompt names the field to ask for next ("pin",
 * "login" or "password"). ToCredentialList turns the filled fields into credentials. SignIn runs
 * the login rules, sets Authenticated or Failed, and may print all of the user's jobs.
 */
using NLog;
using ZenmeBex.Contracts.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Ipp;
using ZenmeBex.Rules;

namespace ZenmeBex.Web.Helpers
{
   public class AuthenticationHandshake
   {
      /// <summary>
      /// While in one of these states, each assignment to State moves AuthenticatedAt forward.
      /// IsInProcessingState tests the same list.
      /// </summary>
      private static readonly AuthenticationState[] ProcessingStates = {AuthenticationState.InProgress, AuthenticationState.BeforeAuthorization, AuthenticationState.CardAssignment, AuthenticationState.PrintAllPrompt};

      private AuthenticationState _state;

      public AuthenticationHandshake(Device device )
      {
         // None is not a processing state, so AuthenticatedAt stays at DateTime.MinValue and
         // IsValid is false until a processing state is set or SignIn runs.
         State = AuthenticationState.None;
         Device = device;
      }

      public string SessionId { get; set; }
      public string CardId { get; set; }
      public string Login { get; set; }
      public string Password { get; set; }
      public string Pin { get; set; }
      public User User { get; set; }
      public Device Device { get; private set; }

      public AuthenticationState State
      {
         get
         {
            return _state;
         }
         set
         {
            _state = value;
            // Moving to any other state, such as Authenticated or Failed, leaves the stamp
            // unchanged, which is why SignIn sets AuthenticatedAt itself.
            if (ProcessingStates.Contains(_state))
            {
               AuthenticatedAt = DateTime.Now;
            }
            LogManager.GetCurrentClassLogger().Trace("Changing state of {0} ({1}) to {2} at {3}", SessionId, Device, _state, AuthenticatedAt);
         }
      }

      public bool PrintAll { get; set; }
      public string[] Languages { get; set; }
      public bool RemoveDiacritics { get; set; }

      public DateTime AuthenticatedAt { get; set; }
      public bool IsDeviceBusy { get; set; }
      public AccessInfo AccessInfo { get; set; }

      public IList<Job> Jobs { get; set; }

      internal bool IsValid()
      {
         // A handshake stays valid for three minutes after its last stamp. Stamped at time t, it
         // is valid until just before t plus 3 minutes.
         return AuthenticatedAt > DateTime.Now.AddMinutes(-3);
      }

      internal bool IsInProcessingState()
      {
         return ProcessingStates.Contains(State);
      }
      public AccessAllowedType ToAccessAllowedType()
      {
         // A user whose Id is 1 signs in with the device's own login and password, falling back to
         // fixed values when these are null. Any other user gets their login (or user name when
         // there is none) cut to 63 bytes, and an empty password.
         var userLogin = User.Id != 1 ? StringUtils.MaxBytes( User.Login() ?? User.UserName,63): Device.DeviceLogin ?? "admin";
         var userPass = User.Id != 1 ? string.Empty : Device.DevicePassword ?? "1111";
         // With JBA validation, the account id is the user's PIN credential (null if the user has
         // none) and the account user id is the login. Otherwise a fixed account id is used, and
         // the user id is the user's numeric Id with a prefix.
         var acctId = Device.HasJbaValidation()
            ? User.Credentials.FirstOrDefault(e => e.Type == CredentialType.PIN)?.Value
            : "ODP:0";
         var acctUserId = Device.HasJbaValidation() ? userLogin : $"OD:{User.Id}";
         var acc = new AccessAllowedType
         {
            AcctAcctID = acctId,
            AcctUserID = acctUserId,
            NetworkUserName = userLogin,
            NetworkPassword = userPass,
            EmailAddress = StringUtils.MaxBytes(User.Email(), 255)
         };
         return acc;
      }

      public bool HasAlternativeLogin()
      {
         var method = Device.AuthenticationMethod;
         // True for the four methods that let the user type a PIN or a login and password.
         return Device != null && (method == AuthenticationMethods.LoginAndPassword || method == AuthenticationMethods.Pin || method == AuthenticationMethods.CardOrLoginAndPassword || method == AuthenticationMethods.CardOrPin);
      }

      public bool IsComplete()
      {
         // While the print-all question is open, the handshake never counts as complete.
         if (State == AuthenticationState.PrintAllPrompt)
         {
            return false;
         }
         if (State == AuthenticationState.CardAssignment)
         {
            // During card assignment by PIN or by login and password, the card and that secret
            // must both be filled. Any other assignment method falls through to the device's
            // authentication method.
            switch (Device.CardAssignmentMethod)
            {
               case Contracts.Enums.CardAssignmentMethod.Pin:
                  return IsFilled(CardId) && IsFilled(Pin);
               case Contracts.Enums.CardAssignmentMethod.LoginAndPassword:
                  return IsFilled(CardId) && IsFilledLoginAndPassword();
            }
         }
         switch (Device.AuthenticationMethod)
         {
            case AuthenticationMethods.Card: return IsFilled(CardId);
            case AuthenticationMethods.CardOrPin: return IsFilled(CardId) || IsFilled(Pin);
            case AuthenticationMethods.CardAndPin: return IsFilled(CardId, Pin);
            // The && binds before the ||, so a card alone counts only outside card assignment.
            // Otherwise both login and password must be filled.
            case AuthenticationMethods.CardOrLoginAndPassword: return IsFilled(CardId) && State != AuthenticationState.CardAssignment || IsFilledLoginAndPassword();
            case AuthenticationMethods.CardAndLoginAndPassword: return IsFilled(CardId) && IsFilledLoginAndPassword();
            case AuthenticationMethods.Pin: return IsFilled(Pin);
            case AuthenticationMethods.LoginAndPassword: return IsFilledLoginAndPassword();
            // LoginOrPin and NoAuthentication complete at once, with nothing entered.
            case AuthenticationMethods.LoginOrPin: return true;
            case AuthenticationMethods.NoAuthentication: return true;
            default: return false;
         }
      }

      public string NextPrompt()
      {
         // An empty result means there is nothing more to ask for. During card assignment the PIN
         // is preferred over login and password.
         if (State == AuthenticationState.CardAssignment)
         {
            if (Device.AllowCardAssignmentByPin())
            {
               return "pin";
            }
            if (Device.AllowCardAssignmentByLogin())
            {
               return PromptForLoginAndPassword();
            }
            //no method to allow assign to card
            return string.Empty;
         }

         //filling in process
         switch (Device.AuthenticationMethod)
         {
            case AuthenticationMethods.CardOrPin:
               // Asks for a PIN only while neither a card nor a PIN has been given. Once a card is
               // read, nothing more is asked.
               return (string.IsNullOrEmpty(CardId) && string.IsNullOrEmpty(Pin)) ? "pin" : string.Empty;
            case AuthenticationMethods.CardAndPin:
               // The PIN is asked for only after the card has been read.
               return IsFilled(CardId) && string.IsNullOrEmpty(Pin) ? "pin" : string.Empty;
            case AuthenticationMethods.CardOrLoginAndPassword:
               return (string.IsNullOrEmpty(CardId)) ? PromptForLoginAndPassword() : string.Empty;
            case AuthenticationMethods.CardAndLoginAndPassword:
               // Login and password are asked for only once the card has been read. Before that,
               // the prompt is empty.
               return IsFilled(CardId) ? PromptForLoginAndPassword() : string.Empty;
            case AuthenticationMethods.Pin:
               return IsFilled(Pin) ? string.Empty : "pin";
            case AuthenticationMethods.LoginAndPassword:
               return PromptForLoginAndPassword();
            default:
               return string.Empty;
         }
      }

      public bool HasLoginAndPasswordAuthentication()
      {
         var method = Device.AuthenticationMethod;
         return method == AuthenticationMethods.CardAndLoginAndPassword
                || method == AuthenticationMethods.CardOrLoginAndPassword
                || method == AuthenticationMethods.LoginAndPassword
                || State == AuthenticationState.CardAssignment && Device.CardAssignmentMethod == Contracts.Enums.CardAssignmentMethod.LoginAndPassword;
      }

      private string PromptForLoginAndPassword()
      {
         // Asks for the login first, then the password, and returns empty once both are filled.
         return string.IsNullOrEmpty(Login)
            ? "login"
            : string.IsNullOrEmpty(Password) ? "password" : string.Empty;
      }

      private bool IsFilledLoginAndPassword()
      {
         return IsFilled(Login, Password);
      }

      private bool IsFilled(params string[] values)
      {
         // True only when every value is non-empty, and true for an empty argument list. The &
         // operator does not short-circuit, so every value is checked.
         return values.Aggregate(true, (current, value) => current & !string.IsNullOrEmpty(value));
      }

      public IList<Credential> ToCredentialList()
      {
         var result = new List<Credential>();
         AddCredential(result, CredentialType.Login, Login);
         AddCredential(result, CredentialType.Password, Password);
         AddCredential(result, CredentialType.PIN, Pin);
         // In the CardAssignment state, the card id is not added, so the list carries only login,
         // password and PIN.
         if (State != AuthenticationState.CardAssignment)
         {
            AddCredential(result, CredentialType.Card, CardId);
         }

         return result;
      }

      private void AddCredential(ICollection<Credential> list, CredentialType type, string value)
      {
         if (IsFilled(value))
         {
            list.Add(new Credential(type, value));
         }
      }

      public bool AllowCardAssignment()
      {
         // The && binds before the ||. Assignment by device authentication is allowed only with
         // the CardOrLoginAndPassword or CardOrPin method, while assignment by login and password
         // or by PIN is always allowed.
         return Device.CardAssignmentMethod == Contracts.Enums.CardAssignmentMethod.DeviceAuthentication &&
                (Device.AuthenticationMethod == AuthenticationMethods.CardOrLoginAndPassword ||
                 Device.AuthenticationMethod == AuthenticationMethods.CardOrPin) ||
                Device.CardAssignmentMethod == Contracts.Enums.CardAssignmentMethod.LoginAndPassword ||
                Device.CardAssignmentMethod == Contracts.Enums.CardAssignmentMethod.Pin;
      }

      public double ElapsedTime()
      {
         // Seconds since the last stamp. Before any stamp, this measures from DateTime.MinValue
         // and so is very large.
         return (DateTime.Now - AuthenticatedAt).TotalSeconds;
      }

      /// <summary>
      /// Signs User in at the device under the login rules, as the HP card agent does: the rules may
      /// refuse the user (state Failed, false) or print all the user's jobs, as PrintAll may ask
      /// too, where the device prints and the user's groups allow printing.
      /// </summary>
      public bool SignIn(IUserRepository userRepo, Group everyone)
      {
         // The month's consumption is loaded only when a login rule has a consumption condition;
         // otherwise Consumption.Empty is passed.
         var context = new LoginRuleContext
         {
            User = User,
            Device = Device,
            Consumption = RuleHolder.Instance.HasConsumptionCondition(RuleContext.Login) ? userRepo.GetMonthConsumption(User) : Consumption.Empty
         };
         RuleHolder.Instance.Execute(context);
         State = context.Reject ? AuthenticationState.Failed : AuthenticationState.Authenticated;
         // Authenticated and Failed are not processing states, so the stamp is set here
         // explicitly.
         AuthenticatedAt = DateTime.Now;
         if (context.Reject)
         {
            LogManager.GetCurrentClassLogger().Warn("Authentication of {0} on {1} was rejected by RBE.", User.UserName, Device);
            return false;
         }
         var group = new GroupEvaluate(User, everyone);
         // The |= keeps a PrintAll already chosen by the user, so the rules can only turn it on.
         PrintAll |= context.PrintAll;
         if (PrintAll && Device.AllowPrint() && group.ShouldPrint())
         {
            var options = new PrintOptions();
            // Printing falls back to monochrome when the user's groups disallow color.
            if (!group.ShouldUseColor())
            {
               options.Color = ColorOption.Monochrome;
            }
            PrintExecutor.PrintAll(this, options);
         }
         return true;
      }

      public bool IsCardAndXxxLogin()
      {
         // True only for the two methods that need a card plus a second factor.
         return Device.AuthenticationMethod == AuthenticationMethods.CardAndLoginAndPassword || Device.AuthenticationMethod == AuthenticationMethods.CardAndPin;
      }
   }
}
