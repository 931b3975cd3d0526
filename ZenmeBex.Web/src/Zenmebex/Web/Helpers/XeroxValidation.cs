/*
 * Implements the XrxValidation SOAP operation by checking the user id and account fields the
 * caller sends against the application's authentication service. The request's parameters are
 * searched by name for the XRX_USERID and XRX_ACCTID fields; when both are present, the
 * authentication service resolved from the Windsor container of the current HTTP application is
 * asked to log in with them. That single result sets both field responses, the Authorization value
 * and the error text, while a missing parameter list or field gives a denied response with no
 * field responses.
 */
namespace ZenmeBex.Web.Helpers
{
    using System.Linq;
    using System.Web;

    using Castle.Windsor;

    using NLog;

    using ZenmeBex.Contracts;
    using ZenmeBex.Contracts.Entities;

    /// <summary>
    /// Implementation of a Validation interface 1.0
    /// </summary>
    [System.Web.Services.WebServiceAttribute(Namespace = "http://www.zenmebex.example/xerox")]
    [System.Web.Services.WebServiceBindingAttribute(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItemAttribute(false)]
    [System.Web.Services.Protocols.SoapDocumentServiceAttribute(System.Web.Services.Description.SoapBindingUse.Literal, System.Web.Services.Protocols.SoapParameterStyle.Bare, RoutingStyle = System.Web.Services.Protocols.SoapServiceRoutingStyle.RequestElement)]
    public class XeroxValidation : XrxValidationService
    {
        /// <summary>
        /// Field names are matched exactly, with case, against each parameter's name.
        /// </summary>
        private static string XrxUserId = "XRX_USERID";
        private static string XrxAcctId = "XRX_ACCTID";

        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("XrxValidationResponse", Namespace="http://www.xerox.com/webservices/office/validation/1/")]
        public override XrxValidationResponse XrxValidation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/validation/1/")] XrxValidationRequest XrxValidationRequest)
        {
            var request = XrxValidationRequest;
            var response = new XrxValidationResponse();
            var success = false;
            if (request.parameters != null)
            {
                _log.Trace("SoapRequest parameters length: {0} / system: {1} ", request.parameters.Length, request.systemParameters?.Length);
                // FirstOrDefault uses only the first field of each name when duplicates are sent.
                var userId = request.parameters.FirstOrDefault(e => e.name == XrxUserId);
                var account = request.parameters.FirstOrDefault(e => e.name == XrxAcctId);

                if (userId != null && account != null)
                {
                    var responses = new ValidationFieldResponse[2];

                    // Both values go to one Login call, the user id as a Login credential and the
                    // account as a Card credential; a null result counts as failure.
                    var user = IoCContainer.Resolve<IAuthenticationService>().Login(new[] { new Credential(CredentialType.Login, userId.value), new Credential(CredentialType.Card, account.value) });
                    if (user != null)
                    {
                        _log.Debug("OffBox validation was successful for user {0}", user.UserName);
                    }
                    else
                    {
                        _log.Warn("OffBox validation failed for {0} / {1}", userId.value, account.value);
                    }

                    success = user != null;

                    responses[0] = new ValidationFieldResponse { name = XrxUserId, validated = success };
                    responses[1] = new ValidationFieldResponse { name = XrxAcctId, validated = success };
                    response.ValidationFieldResponses = responses;
                }
                else
                {
                    _log.Warn("Missing accounting info.. cannot do OffBox validation");
                }
            }
            else
            {
                _log.Warn("Missing accounting parameters..");
            }

            // On success the uint constant 0xFFFFFFFF is stored in the long Authorization field as
            // 4294967295, and on any failure 0.
            response.Authorization = success ? (uint)0xFFFFFFFF : 0;
            response.ErrorDescription = success ? string.Empty : "Access is denied";

            return response;
        }

        /// <summary>
        /// Resolved on each access from HttpContext.Current, so it needs a live request and an
        /// application class implementing IContainerAccessor, or the cast throws.
        /// </summary>
        private IWindsorContainer IoCContainer => ((IContainerAccessor)HttpContext.Current.ApplicationInstance).Container;
    }
}
