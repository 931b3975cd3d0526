using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Castle.Windsor;
using NLog;
using ZenmeBex.Contracts;

namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// Convenience authentication of Xerox devices: XsaInstaller points the device here
    /// ("/Helpers/XeroxAuthentication.asmx?ip=DEVICE"). The device sends what the user gave at the
    /// panel (a card, or the answer to the last prompt); the answer is the next prompt of the
    /// device's authentication method, access for the signed-in user, or a refusal.
    /// </summary>
    [WebService(Namespace = Ns)]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Services.Protocols.SoapDocumentService(System.Web.Services.Description.SoapBindingUse.Literal, System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    public class XeroxAuthentication : WebService
    {
        private const string Ns = "http://www.xerox.com/webservices/office/smart_auth/1";

        /// <summary>The field id of a card read at the device.</summary>
        public const string CardField = "card";

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private IWindsorContainer IoCContainer => ((IContainerAccessor)HttpContext.Current.ApplicationInstance).Container;

        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(Ns + "/ValidateAndContinue", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: XmlElement("ValidateAndContinueResponse", Namespace = Ns)]
        public ValidateAndContinueResponse ValidateAndContinue([XmlElement(Namespace = Ns)] ValidateAndContinueRequest ValidateAndContinueRequest)
        {
            var ip = Context.Request.QueryString["ip"] ?? Context.Request.UserHostAddress;
            var device = IoCContainer.Resolve<IDeviceRepository>().GetByIp(ip, true);
            if (device == null)
            {
                Log.Warn("Convenience authentication from unknown device {0}.", ip);
                return new ValidateAndContinueResponse { Confirm = new ConfirmType() };
            }

            var session = AuthHelper.Get(device.Ip);
            if (session == null || session.SessionId != ValidateAndContinueRequest.SessionID)
            {
                session = AuthHelper.Create(device);
                session.SessionId = ValidateAndContinueRequest.SessionID;
            }
            return Answer(session, ValidateAndContinueRequest, IoCContainer.Resolve<IAuthenticationService>());
        }

        /// <summary>
        /// Takes the given field into the session; once the device's method has all it needs, signs
        /// the user in: access on success, a refusal (Confirm) otherwise. Until then the next field
        /// is asked for (the card when the method wants no typed field), masked for PIN and password.
        /// </summary>
        public static ValidateAndContinueResponse Answer(AuthenticationHandshake session, ValidateAndContinueRequest request, IAuthenticationService authService)
        {
            session.State = AuthenticationState.InProgress;
            switch (request.FieldID)
            {
                case CardField: session.CardId = request.Value; break;
                case "pin": session.Pin = request.Value; break;
                case "login": session.Login = request.Value; break;
                case "password": session.Password = request.Value; break;
            }

            if (!session.IsComplete())
            {
                var next = session.NextPrompt();
                next = string.IsNullOrEmpty(next) ? CardField : next;
                return new ValidateAndContinueResponse
                {
                    Prompt = new PromptType
                    {
                        WindowTitle = "ZenmeBex Authentication",
                        FieldID = next,
                        FieldName = next,
                        MaskInput = next == "pin" || next == "password",
                        MaskInputSpecified = true
                    }
                };
            }

            session.User = authService.Login(session.ToCredentialList());
            if (session.User == null)
            {
                Log.Info("Convenience authentication failed on device {0}.", session.Device.Ip);
                session.State = AuthenticationState.Failed;
                AuthHelper.Remove(session.Device.Ip);
                return new ValidateAndContinueResponse { Confirm = new ConfirmType() };
            }

            session.State = AuthenticationState.Authenticated;
            return new ValidateAndContinueResponse { AccessAllowed = session.ToAccessAllowedType() };
        }
    }

    /// <summary>What the device sends: its session and the field the user has just given.</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/smart_auth/1")]
    public class ValidateAndContinueRequest
    {
        public string SessionID { get; set; }
        public string FieldID { get; set; }
        public string Value { get; set; }
    }
}
