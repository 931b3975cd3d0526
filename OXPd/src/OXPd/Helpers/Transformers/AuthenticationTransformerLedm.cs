/*
 * Converts authentication agent records between the device-side Ledm model and the service model,
 * and checks a service record before use. Get and Set mirror each other: Get builds the endpoint
 * and prompt target with Plain bindings and converts localized strings through
 * Ledm.Extensions.ToOXPd, while Set copies the fields back, turning retry numbers into strings and
 * zero timeouts into absent elements. IsValid combines four independent checks on a service
 * record, one of them through IsGUID on the id. Nothing is cached between calls; each call builds
 * new objects from its argument.
 */
using OXPd.Service.Authentication;
using OXPd.Helpers.HelpersLedm;
using System;
using Ledm;
using OXPd.Common;
using System.Text.RegularExpressions;

namespace OXPd.Helpers.Transformers
{
    /// <summary>
    /// Stateless: every member is static and works only on its argument.
    /// </summary>
    internal static class AuthenticationTransformerLedm
    {
        /// <summary>
        /// Maps a device-side agent record to the service model. LocalizedName and
        /// LocalizedDescription must be non-null, since their Length is read without a check; an
        /// empty array yields an empty array.
        /// </summary>
        public static Service.Authentication.AuthenticationAgentRecord Get(Ledm.AuthenticationAgentRecord authenticationAgentRecord)
        {
            // The device record holds the two retry settings as strings (Set writes them with
            // ToString), so Get turns them back into numbers through Ledm.Extensions.Parse. The
            // null test on ServerContextId yields the same value in both branches.
            Service.Authentication.AuthenticationAgentRecord Oxpd = new Service.Authentication.AuthenticationAgentRecord
            {
                id = authenticationAgentRecord.Id,
                enablePrePromptCheck = authenticationAgentRecord.PerformPrePromptCheck,
                enableSignoutNotification = authenticationAgentRecord.PerformSignoutNotification,
                name = authenticationAgentRecord.Name,
                serverContextId = (authenticationAgentRecord.ServerContextId == null) ? (null) : (authenticationAgentRecord.ServerContextId),
                signoutNotificationMaxRetries = Ledm.Extensions.Parse(authenticationAgentRecord.SignoutNotificationMaxRetries),
                signoutNotificationRetryInterval = Ledm.Extensions.Parse(authenticationAgentRecord.SignoutNotificationRetryInterval),
            };

            // A missing endpoint leaves authenticationAgent null, which IsValid treats as an
            // invalid record.
            if (authenticationAgentRecord.EndPoint != null)
            {
                // Binding is always Plain here, so a record produced by Get passes the binding
                // checks in IsValid.
                Oxpd.authenticationAgent = new Common.WebResourceWithTimeout
                {
                    binding = Common.Binding.Plain,
                    uri = authenticationAgentRecord.EndPoint.URI,
                    networkCredentials = (authenticationAgentRecord.EndPoint.NetworkCredentials == null) ? (null) : new Common.NetworkCredentials
                    {
                        domain = (authenticationAgentRecord.EndPoint.NetworkCredentials.DomainName == null) ? (null) : (authenticationAgentRecord.EndPoint.NetworkCredentials.DomainName),
                        password = (authenticationAgentRecord.EndPoint.NetworkCredentials.Password == null) ? (null) : (authenticationAgentRecord.EndPoint.NetworkCredentials.Password),
                        userName = (authenticationAgentRecord.EndPoint.NetworkCredentials.UserName == null) ? (null) : (authenticationAgentRecord.EndPoint.NetworkCredentials.UserName),
                    },
                    connectionTimeout = (authenticationAgentRecord.EndPoint.ConnectionTimeout == null) ? ((ushort)0) : ((ushort)authenticationAgentRecord.EndPoint.ConnectionTimeout.LeaseTime),
                    responseTimeout = (authenticationAgentRecord.EndPoint.ResponseTimeout == null) ? ((ushort)0) : ((ushort)authenticationAgentRecord.EndPoint.ResponseTimeout.LeaseTime),
                };
            }
            else
            {
                Oxpd.authenticationAgent = null;
            }

            // A missing prompt target leaves userPromptTarget null, and IsValid then rejects the
            // record because it needs the prompt URI and its binding.
            if (authenticationAgentRecord.UserPromptTarget != null)
            {
                // The prompt target's webApplication is always created with a Plain binding, even
                // when the source URI is null.
                Oxpd.userPromptTarget = new BrowserTargetCommon
                {
                    initialPostQueryFormatString = (authenticationAgentRecord.UserPromptTarget.InitialPostQueryFormatString == null) ? (null) : (authenticationAgentRecord.UserPromptTarget.InitialPostQueryFormatString),
                    webApplication = new Common.WebResource
                    {
                        uri = authenticationAgentRecord.UserPromptTarget.URI,
                        networkCredentials = (authenticationAgentRecord.UserPromptTarget.NetworkCredentials == null) ? (null) : new Common.NetworkCredentials
                        {
                            domain = (authenticationAgentRecord.UserPromptTarget.NetworkCredentials.DomainName == null) ? (null) : (authenticationAgentRecord.UserPromptTarget.NetworkCredentials.DomainName),
                            password = (authenticationAgentRecord.UserPromptTarget.NetworkCredentials.Password == null) ? (null) : (authenticationAgentRecord.UserPromptTarget.NetworkCredentials.Password),
                            userName = (authenticationAgentRecord.UserPromptTarget.NetworkCredentials.UserName == null) ? (null) : (authenticationAgentRecord.UserPromptTarget.NetworkCredentials.UserName),

                        },
                        binding = Common.Binding.Plain,
                    }

                };
            }
            else
            {
                Oxpd.userPromptTarget = null;
            }

            // The two localized arrays are filled by index so that the output order matches the
            // input order one to one.
            Common.LocalizedString[] localizedName = new Common.LocalizedString[authenticationAgentRecord.LocalizedName.Length];
            // One counter serves both loops and is reset before the second; without that reset the
            // description loop would start at the end of the name array's length and write out of
            // range.
            int localizedCount = 0;
            foreach (Ledm.LocalizedString LocalizedString in authenticationAgentRecord.LocalizedName)
            {
                // Elements are not filtered, so any null entry in the source array is handed to
                // ToOXPd as it is.
                localizedName[localizedCount] = Ledm.Extensions.ToOXPd(LocalizedString);
                localizedCount++;
            }
            Oxpd.localizedName = localizedName;

            Common.LocalizedString[] localizedDescription = new Common.LocalizedString[authenticationAgentRecord.LocalizedDescription.Length];
            // Reset so that the description array is filled from index 0, e.g. three names then
            // two descriptions give indices 0 to 2 and then 0 to 1.
            localizedCount = 0;
            foreach (Ledm.LocalizedString LocalizedString in authenticationAgentRecord.LocalizedDescription)
            {
                localizedDescription[localizedCount] = Ledm.Extensions.ToOXPd(LocalizedString);
                localizedCount++;
            }
            Oxpd.localizedDescription = localizedDescription;

            // Get always returns a new object; it is never null.
            return Oxpd;
        }

        /// <summary>
        /// Maps a service-model agent record to the device model. The method must be called with a
        /// non-null record; only the nested parts are checked for null.
        /// </summary>
        public static Ledm.AuthenticationAgentRecord Set(Service.Authentication.AuthenticationAgentRecord authenticationAgentRecord)
        {
            // Retry numbers become strings here, e.g. signoutNotificationMaxRetries 3 is sent as
            // "3", which Get later turns back into 3 through Parse.
            Ledm.AuthenticationAgentRecord ledm = new Ledm.AuthenticationAgentRecord
            {
                Id = authenticationAgentRecord.id,
                PerformPrePromptCheck = authenticationAgentRecord.enablePrePromptCheck,
                PerformSignoutNotification = authenticationAgentRecord.enableSignoutNotification,
                Name = authenticationAgentRecord.name,
                ServerContextId = authenticationAgentRecord.serverContextId,
                SignoutNotificationMaxRetries = authenticationAgentRecord.signoutNotificationMaxRetries.ToString(),
                SignoutNotificationRetryInterval = authenticationAgentRecord.signoutNotificationRetryInterval.ToString()
            };
            // Set writes no binding to the device endpoint, so the service binding is not carried
            // over; Get restores it as Plain on the way back.
            if (authenticationAgentRecord.authenticationAgent != null)
            {
                ledm.EndPoint = new Ledm.WebResourceWithTimeout
                {
                    URI = authenticationAgentRecord.authenticationAgent.uri,
                    NetworkCredentials = (authenticationAgentRecord.authenticationAgent.networkCredentials == null) ? (null) : new WindowsAuthenticationSettings
                    {
                        DomainName = (authenticationAgentRecord.authenticationAgent.networkCredentials.domain == null) ? (null) : (authenticationAgentRecord.authenticationAgent.networkCredentials.domain),
                        Password = (authenticationAgentRecord.authenticationAgent.networkCredentials.password == null) ? (null) : (authenticationAgentRecord.authenticationAgent.networkCredentials.password),
                        UserName = (authenticationAgentRecord.authenticationAgent.networkCredentials.userName == null) ? (null) : (authenticationAgentRecord.authenticationAgent.networkCredentials.userName),
                    },
                };
                // A timeout of 0 means none is set, so it is sent as a null element rather than a
                // zero lease. Nonzero values are always sent in seconds.
                if (authenticationAgentRecord.authenticationAgent.connectionTimeout > 0)
                {
                    // Worked round trip: connectionTimeout 30 is sent as LeaseTime 30 in seconds,
                    // and Get reads LeaseTime back as 30 without looking at TimeUnits. A value of
                    // 0 is sent as a null element, and Get turns that null back into 0, so "no
                    // timeout" survives the round trip.
                    ledm.EndPoint.ConnectionTimeout = new DisconnectionTimeout
                    {
                        LeaseTime = authenticationAgentRecord.authenticationAgent.connectionTimeout,
                        TimeUnits = Ledm.TimeUnits.seconds
                    };
                }
                else
                {
                    ledm.EndPoint.ConnectionTimeout = null;
                }
                // Same rule as the connection timeout: only a positive value gets an element.
                if (authenticationAgentRecord.authenticationAgent.responseTimeout > 0)
                {
                    ledm.EndPoint.ResponseTimeout = new DisconnectionTimeout
                    {
                        LeaseTime = authenticationAgentRecord.authenticationAgent.responseTimeout,
                        TimeUnits = Ledm.TimeUnits.seconds
                    };
                }
                else
                {
                    ledm.EndPoint.ResponseTimeout = null;
                }
            }
            else
            {
                ledm.EndPoint = null;
            }
            if (authenticationAgentRecord.userPromptTarget != null)
            {
                // The prompt target object is created as soon as the service target exists, even
                // if it carries nothing but the query format string.
                ledm.UserPromptTarget = new WebApplication
                {
                    InitialPostQueryFormatString = (authenticationAgentRecord.userPromptTarget.initialPostQueryFormatString == null) ? (null) : (authenticationAgentRecord.userPromptTarget.initialPostQueryFormatString),
                };
                // Without a webApplication, UserPromptTarget keeps only the query format string,
                // and URI and credentials stay unset.
                if (authenticationAgentRecord.userPromptTarget.webApplication != null)
                {
                    // The null test returns the same value in both branches, so a null URI is
                    // copied as null.
                    ledm.UserPromptTarget.URI = (authenticationAgentRecord.userPromptTarget.webApplication.uri == null) ? (null) : (authenticationAgentRecord.userPromptTarget.webApplication.uri);
                    // When there are no credentials, NetworkCredentials is not assigned and keeps
                    // whatever default the new WebApplication has.
                    if (authenticationAgentRecord.userPromptTarget.webApplication.networkCredentials != null)
                    {
                        ledm.UserPromptTarget.NetworkCredentials = new WindowsAuthenticationSettings
                        {
                            DomainName = (authenticationAgentRecord.userPromptTarget.webApplication.networkCredentials.domain == null) ? (null) : (authenticationAgentRecord.userPromptTarget.webApplication.networkCredentials.domain),
                            Password = (authenticationAgentRecord.userPromptTarget.webApplication.networkCredentials.password == null) ? (null) : (authenticationAgentRecord.userPromptTarget.webApplication.networkCredentials.password),
                            UserName = (authenticationAgentRecord.userPromptTarget.webApplication.networkCredentials.userName == null) ? (null) : (authenticationAgentRecord.userPromptTarget.webApplication.networkCredentials.userName),
                        };
                    }
                }
            }
            else
            {
                ledm.UserPromptTarget = null;
            }
            // A null localized array leaves the device property at its default instead of writing
            // an empty array. This differs from Get, which requires the arrays to be present.
            if (authenticationAgentRecord.localizedName != null)
            {
                // Here each array has its own counter in its own block, unlike Get, so no reset is
                // needed.
                Ledm.LocalizedString[] localizedName = new Ledm.LocalizedString[authenticationAgentRecord.localizedName.Length];
                int localizedCount = 0;
                foreach (Common.LocalizedString LocalizedString in authenticationAgentRecord.localizedName)
                {
                    // Each element must be non-null, since its code and value are read directly;
                    // code maps to Language and value to String.
                    localizedName[localizedCount] = new Ledm.LocalizedString()
                    {
                        Language = LocalizedString.code == null ? null : LocalizedString.code,
                        String = LocalizedString.value == null ? null : LocalizedString.value
                    };
                    localizedCount++;
                }
                ledm.LocalizedName = localizedName;
            }
            if (authenticationAgentRecord.localizedDescription != null)
            {
                Ledm.LocalizedString[] localizedDescription = new Ledm.LocalizedString[authenticationAgentRecord.localizedDescription.Length];
                int localizedCount = 0;
                foreach (Common.LocalizedString LocalizedString in authenticationAgentRecord.localizedDescription)
                {
                    localizedDescription[localizedCount] = new Ledm.LocalizedString()
                    {
                        Language = LocalizedString.code == null ? null : LocalizedString.code,
                        String = LocalizedString.value == null ? null : LocalizedString.value
                    };
                    localizedCount++;
                }
                ledm.LocalizedDescription = localizedDescription;
            }
            // As in Get, the result is always a new object.
            return ledm;
        }

        /// <summary>
        /// A record is valid only when all of these hold: the id is a GUID, the prompt URI starts
        /// with http, https, file or ftp (the prefix match is case-sensitive), and both the agent
        /// and the prompt target use a Plain binding. A missing prompt target or URI makes the
        /// record invalid.
        /// </summary>
        public static Boolean IsValid(this Service.Authentication.AuthenticationAgentRecord agentRecord)
        {
            // result is the URI-scheme check. It stays false when the prompt target, its
            // webApplication or its URI is missing.
            Boolean result = false;
            // A missing agent counts as a failed binding check. For example, a record whose
            // authenticationAgent is null is invalid even when all other checks pass.
            Boolean result3 = agentRecord.authenticationAgent != null && agentRecord.authenticationAgent.binding == Common.Binding.Plain ? true : false;
            if (agentRecord.userPromptTarget != null && agentRecord.userPromptTarget.webApplication != null && agentRecord.userPromptTarget.webApplication.uri != null)
            {
                result = agentRecord.userPromptTarget.webApplication.uri.StartsWith("http://") || agentRecord.userPromptTarget.webApplication.uri.StartsWith("https://") || agentRecord.userPromptTarget.webApplication.uri.StartsWith("file://") || agentRecord.userPromptTarget.webApplication.uri.StartsWith("ftp://") ? true : false;
            }

            // IsGUID returns false for a null id, so no null check is needed here.
            Boolean result1 = IsGUID(agentRecord.id);
            Boolean result2 = false;
            // result2 stays false when the prompt target or its webApplication is missing, so
            // these checks reject a missing target more than once.
            if (agentRecord.userPromptTarget != null && agentRecord.userPromptTarget.webApplication != null)
            {
                if (agentRecord.userPromptTarget.webApplication.binding == Common.Binding.Plain)
                {
                    result2 = true;
                }
            }
            // All four checks are computed before this line. None of them changes state, so their
            // order does not affect the outcome.
            return result1 && result && result3 && result2;
        }

        /// <summary>
        /// Accepts the 8-4-4-4-12 hex form, either bare or with braces; the braces are matched
        /// independently, so "{…" alone also passes. Null returns false.
        /// </summary>
        public static bool IsGUID(string expression)
        {
            // Null input returns false without building a regex.
            if (expression != null)
            {
                // A new Regex is built on each call. "3F2504E0-4F89-11D3-9A0C-0305E82C3301"
                // matches, and so does the same value in braces. The 32 hex digits without hyphens
                // do not match. In .NET, $ also matches before a final newline, so a valid id
                // followed by "\n" passes.
                Regex guidRegEx = new Regex(@"^(\{{0,1}([0-9a-fA-F]){8}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){12}\}{0,1})$");
                return guidRegEx.IsMatch(expression);
            }
            return false;
        }
    }
}
