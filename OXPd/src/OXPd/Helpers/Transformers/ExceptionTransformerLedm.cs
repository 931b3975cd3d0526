/*
 * Converts errors from the device's web calls into WCF faults. A WebException with an HTTP
 * response goes through a status-code switch, which picks a fault sub-code. That sub-code's name
 * becomes the fault code, and its prefix text starts the message. GetFaultDetails then appends a
 * summary parsed from the XML error document in the response body. A NotSupportedException becomes
 * an UnsupportedFeature sender fault, and any other exception passes through unchanged.
 * CreateSenderFaultException and CreateReceiverFaultException build faults straight from a
 * sub-code and text, using the same two lookup tables.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using OXPd.Faults;
using OXPd.Common;

namespace OXPd.Helpers.Transformers
{
    #region Exception transformers

    /// <summary>
    /// Transforms LE exceptions
    /// </summary>
    static class ExceptionTransformerLedm
    {
        /// <summary>
        /// WebException has no valuable information for the client. This method translates WebException to DeviceFaultException
        /// containing information about Faults
        /// </summary>
        /// <param name="ex">exception for translation</param>
        /// <returns>transformation result</returns>
        internal static Exception LEToOXP(Exception ex)
        {
            // Passing null lets each status case choose its own fault code name from the sub-code
            // table.
            return LEToOXP(ex, null);
        }

        /// <summary>
        /// WebException has no valuable information for the client. This method translates WebException to DeviceFaultException
        /// containing information about Faults
        /// </summary>
        /// <param name="ex">exception for translation</param>
        /// <param name="faultCodeMessage">Custom Fault Code Message</param>
        /// <returns>transformation result</returns>
        internal static Exception LEToOXP(Exception ex, string faultCodeMessage)
        {
            System.ServiceModel.FaultCode faultCode = null;
            string faultMessage = string.Empty;

            if (ex is WebException)
            {
                WebException webException = (WebException)ex;
                // The as cast gives null when there is no response or when the response is not
                // HTTP; that case is rethrown below rather than converted.
                HttpWebResponse httpResponse = webException.Response as HttpWebResponse;
                if (httpResponse != null)
                {
                    // Only InternalServerError sets this, so that status becomes a receiver fault
                    // while every other mapped status becomes a sender fault.
                    bool receiverFault = false;

                    switch (httpResponse.StatusCode)
                    {
                        case HttpStatusCode.BadRequest:
                            // A caller-supplied faultCodeMessage overrides only the code name, and
                            // the message prefix still follows the status. For example, a 400 with
                            // faultCodeMessage "X" gives code X and a message starting "Invalid
                            // parameter: ".
                            if (faultCodeMessage == null) faultCodeMessage = GetFaultExceptionName(FaultSubCode.InvalidParameter);
                            faultMessage = GetFaultExceptionMessage(FaultSubCode.InvalidParameter);
                            break;
                        case HttpStatusCode.Unauthorized:
                            // 401 and 403 skip the fault path and never read the body; the
                            // original WebException is kept as the inner exception.
                            return new System.ServiceModel.Security.MessageSecurityException("Unauthorized", webException);
                        case HttpStatusCode.Conflict:
                            if (faultCodeMessage == null) faultCodeMessage = GetFaultExceptionName(FaultSubCode.InvalidParameter);
                            faultMessage = GetFaultExceptionMessage(FaultSubCode.InvalidParameter);
                            break;
                        case HttpStatusCode.InternalServerError:
                            if (faultCodeMessage == null) faultCodeMessage = GetFaultExceptionName(FaultSubCode.InternalError);
                            faultMessage = GetFaultExceptionMessage(FaultSubCode.InternalError);
                            receiverFault = true;
                            break;
                        case HttpStatusCode.Forbidden:
                            return new System.ServiceModel.Security.MessageSecurityException("Security Exception", webException);
                        case HttpStatusCode.ServiceUnavailable:
                            if (faultCodeMessage == null) faultCodeMessage = GetFaultExceptionName(FaultSubCode.Concurrency);
                            faultMessage = GetFaultExceptionMessage(FaultSubCode.Concurrency);
                            break;
                        case HttpStatusCode.NotFound:
                            if (faultCodeMessage == null) faultCodeMessage = GetFaultExceptionName(FaultSubCode.InvalidParameter);
                            faultMessage = GetFaultExceptionMessage(FaultSubCode.InvalidParameter);
                            break;
                        case HttpStatusCode.MethodNotAllowed:
                            if (faultCodeMessage == null) faultCodeMessage = GetFaultExceptionName(FaultSubCode.IllegalOperation);
                            faultMessage = GetFaultExceptionMessage(FaultSubCode.IllegalOperation);
                            break;
                        case HttpStatusCode.RequestEntityTooLarge:
                            if (faultCodeMessage == null) faultCodeMessage = GetFaultExceptionName(FaultSubCode.InvalidParameter);
                            faultMessage = GetFaultExceptionMessage(FaultSubCode.InvalidParameter);
                            break;
                        default:
                            // Unmapped statuses use the server's status description as both the
                            // code name and the message, ignore faultCodeMessage and leave the
                            // response body unread.
                            faultCode = System.ServiceModel.FaultCode.CreateSenderFaultCode(new System.ServiceModel.FaultCode(httpResponse.StatusDescription));
                            return new System.ServiceModel.FaultException(httpResponse.StatusDescription, faultCode);
                    }

                    // faultCodeMessage is non-null here because every mapped case either had a
                    // caller value or filled one from the name table.
                    if (!receiverFault)
                    {
                        faultCode = System.ServiceModel.FaultCode.CreateSenderFaultCode(new System.ServiceModel.FaultCode(faultCodeMessage));
                    }
                    else
                    {
                        faultCode = System.ServiceModel.FaultCode.CreateReceiverFaultCode(new System.ServiceModel.FaultCode(faultCodeMessage));
                    }

                    // GetFaultDetails can return null, and concatenation treats null as empty, so
                    // the message is then just the prefix such as "Internal error: ".
                    string errorDetails = GetFaultDetails(httpResponse);
                    return new System.ServiceModel.FaultException(faultMessage + errorDetails, faultCode);
                }
                else
                {
                    // in case of any problems with getting of http response
                    throw ex;
                }
            }
            else if (ex is NotSupportedException)
            {
                // Any caller faultCodeMessage is ignored here, and the exception's own text
                // follows the "Unsupported feature: " prefix.
                faultCode = System.ServiceModel.FaultCode.CreateSenderFaultCode(new System.ServiceModel.FaultCode(GetFaultExceptionName(FaultSubCode.UnsupportedFeature)));
                return new System.ServiceModel.FaultException(GetFaultExceptionMessage(FaultSubCode.UnsupportedFeature) + ex.Message, faultCode);
            }
            else
            {
                // Other exception types come back unchanged, so a caller can throw whatever this
                // method returns without checking its type.
                return ex;
            }
        }

        /// <summary>
        /// Reads the whole response body, deserializes it as Ledm.ErrorInfo and flattens it to
        /// text: the error type name, then one line per detail. It returns null for a null
        /// response, an empty body or a null deserialization result. Disposing the reader consumes
        /// the response stream, so the body can be read only once.
        /// </summary>
        private static string GetFaultDetails(HttpWebResponse httpResponse)
        {
            if (httpResponse == null) return null;

            using (StreamReader reader = new StreamReader(httpResponse.GetResponseStream()))
            {
                // Trimming makes a body of only whitespace count as empty.
                string responseText = reader.ReadToEnd().Trim();
                if (string.IsNullOrEmpty(responseText)) return null;

                Ledm.ErrorInfo errorInfo = Serializer<Ledm.ErrorInfo>.FromXml(responseText);
                if (errorInfo == null) return null;

                StringBuilder errorInformation = new StringBuilder();
                // Enum.GetName returns null for a value that is not a defined member, and
                // appending null adds nothing, which leaves only the trailing space.
                errorInformation.Append(Enum.GetName(typeof(Ledm.Type), errorInfo.Type)).Append(" ");

                if (errorInfo.Details != null)
                {
                    foreach (Ledm.Details details in errorInfo.Details)
                    {
                        // StringBuilder.Append(null) is a no-op, so a detail without an interface
                        // error type adds nothing here. A detail with type "T" and description "D"
                        // produces "; T ; D" followed by a newline.
                        errorInformation.Append(details.InterfaceErrorType == null ? null : "; " + details.InterfaceErrorType.InnerXml + " ");
                        if (details.Description != null && details.Description != "")
                        {
                            errorInformation.Append("; " + details.Description );
                        }

                        errorInformation.Append("\n");
                    }
                }

                return errorInformation.ToString();
            }
        }

        /// <summary>
        /// Passing a null message leaves the fault text as just the sub-code prefix, for example
        /// "Concurrency: ".
        /// </summary>
        internal static System.ServiceModel.FaultException CreateSenderFaultException(OXPd.Faults.FaultSubCode faultSubCode)
        {
            return CreateSenderFaultException(faultSubCode, null);
        }

        internal static System.ServiceModel.FaultException CreateSenderFaultException(OXPd.Faults.FaultSubCode faultSubCode, string message)
        {
            // Tracing an example: InvalidParameter with message "id" gives the text "Invalid
            // parameter: id" and a sender code named "InvalidParameter".
            string detailedMessage = GetFaultExceptionMessage(faultSubCode) + message;
            System.ServiceModel.FaultCode faultCode = System.ServiceModel.FaultCode.CreateSenderFaultCode(new System.ServiceModel.FaultCode(GetFaultExceptionName(faultSubCode)));
            return new System.ServiceModel.FaultException(detailedMessage, faultCode);
        }

        /// <summary>
        /// Builds the same fault as the sender version but with a receiver fault code, which marks
        /// the device side rather than the request as the cause.
        /// </summary>
        internal static System.ServiceModel.FaultException CreateReceiverFaultException(OXPd.Faults.FaultSubCode faultSubCode, string message)
        {
            string detailedMessage = GetFaultExceptionMessage(faultSubCode) + message;
            System.ServiceModel.FaultCode faultCode = System.ServiceModel.FaultCode.CreateReceiverFaultCode(new System.ServiceModel.FaultCode(GetFaultExceptionName(faultSubCode)));
            return new System.ServiceModel.FaultException(detailedMessage, faultCode);
        }


        /// <summary>
        /// Each prefix ends in ": " so that appended details read as the cause after the colon.
        /// Sub-codes not listed get an empty prefix, and the appended text then stands alone.
        /// </summary>
        internal static string GetFaultExceptionMessage(OXPd.Faults.FaultSubCode subCode)
        {
            switch (subCode)
            {
                case FaultSubCode.InternalError:
                    return "Internal error: ";
                case FaultSubCode.InvalidParameter:
                    return "Invalid parameter: ";
                case FaultSubCode.RequiredElementMissing:
                    return "Required element missing: ";
                case FaultSubCode.UnsupportedFeature:
                    return "Unsupported feature: ";
                case FaultSubCode.Concurrency:
                    return "Concurrency: ";
                case FaultSubCode.IllegalOperation:
                    return "Illegal operation: ";
                case FaultSubCode.InvalidUIContextId:
                    return "Invalid uiContextId: ";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The names match the enum member names, and the cases must stay aligned with
        /// GetFaultExceptionMessage so that a fault's code and message prefix describe the same
        /// sub-code. Sub-codes not listed get an empty name.
        /// </summary>
        internal static string GetFaultExceptionName(OXPd.Faults.FaultSubCode subCode)
        {
            switch (subCode)
            {
                case FaultSubCode.InternalError:
                    return "InternalError";
                case FaultSubCode.InvalidParameter:
                    return "InvalidParameter";
                case FaultSubCode.RequiredElementMissing:
                    return "RequiredElementMissing";
                case FaultSubCode.UnsupportedFeature:
                    return "UnsupportedFeature";
                case FaultSubCode.Concurrency:
                    return "Concurrency";
                case FaultSubCode.IllegalOperation:
                    return "IllegalOperation";
                case FaultSubCode.InvalidUIContextId:
                    return "InvalidUIContextId";
                default:
                    return "";
            }
        }


    }
    #endregion
}
