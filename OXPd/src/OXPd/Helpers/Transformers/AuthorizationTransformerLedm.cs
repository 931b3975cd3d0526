/*
 * Converts authorization data from the device-side Ledm model into the service model, and converts
 * the authorization configuration in both directions. The Get overloads are told apart only by
 * parameter type: permissions, sign-in methods, device configuration and proxy configuration. On
 * the way in, optional values whose Specified flag is false fall back to defaults. On the way out,
 * every Specified flag is set to true, so each value is sent explicitly. Nested endpoints and
 * localized strings go through Ledm.Extensions.ToOXPd on the way in and are built inline on the
 * way out.
 */
using OXPd.Service.Authorization;
using OXPd.Helpers.HelpersLedm;
using System;
using System.Linq;
using Ledm;
using OXPd.Common;

namespace OXPd.Helpers.Transformers
{
    internal static class AuthorizationTransformerLedm
    {
        /// <summary>
        /// Returns an empty array, never null, when the device sends no permissions. Each
        /// permission must carry at least one localized name; only the first entry is kept and the
        /// others are dropped.
        /// </summary>
        internal static Service.Authorization.Permission[] Get(Ledm.Permissions permissions)
        {
            // The permissions argument itself must be non-null. Only its inner array is checked.
            Service.Authorization.Permission[] permissionsOXPd = new Service.Authorization.Permission[0];

            if (permissions.Permission != null)
            {
                permissionsOXPd = new Service.Authorization.Permission[permissions.Permission.Count()];
                // The index loop keeps positions aligned: with three device permissions, entry i
                // of the result comes from entry i of the input, for i from 0 to 2.
                for (int count = 0; count < permissions.Permission.Count(); count++)
                {
                    permissionsOXPd[count] = new Service.Authorization.Permission
                    {
                        id = permissions.Permission[count].Id,
                        name = permissions.Permission[count].Name,
                        localizedName = new Common.LocalizedString
                        {
                            code = permissions.Permission[count].LocalizedName[0].Language,
                            value = permissions.Permission[count].LocalizedName[0].String,
                        },
                    };
                }
            }
            return permissionsOXPd;
        }

        /// <summary>
        /// Uses the same rules as the permission mapping: the result is empty rather than null, and
        /// only the first localized name of each method is used, so an empty LocalizedName array
        /// throws.
        /// </summary>
        internal static Service.Authorization.SignInMethod[] Get(Ledm.SignInMethods signInMethods)
        {
            // The signInMethods argument must be non-null, and a null inner array yields an empty
            // result.
            Service.Authorization.SignInMethod[] signInMethodsOXPd = new Service.Authorization.SignInMethod[0];
            if (signInMethods.SignInMethod != null)
            {
                signInMethodsOXPd = new Service.Authorization.SignInMethod[signInMethods.SignInMethod.Count()];
                // localizedCount is the output index. It advances once per sign-in method, so
                // result position i holds input method i.
                Int32 localizedCount = 0;
                foreach (Ledm.SignInMethod signInMethod in signInMethods.SignInMethod)
                {
                    Service.Authorization.SignInMethod signInMethodOXPd = new Service.Authorization.SignInMethod
                    {
                        id = signInMethod.Id,
                        name = signInMethod.Name,
                        localizedName = new Common.LocalizedString
                        {
                            code = signInMethod.LocalizedName[0].Language,
                            value = signInMethod.LocalizedName[0].String
                        },
                    };
                    // The array was sized from Count(), so the index never goes past its end.
                    signInMethodsOXPd[localizedCount] = signInMethodOXPd;
                    localizedCount++;
                }
            }
            return signInMethodsOXPd;
        }

        /// <summary>
        /// Converts the device configuration to the proxy model. A missing optional retry count
        /// defaults to 0 and a missing retry interval to 1 second; a missing sign-in choice flag
        /// means false. The casts to ushort wrap values above 65535.
        /// </summary>
        internal static ProxyConfiguration Get(Ledm.AuthorizationConfiguration authConfiguration)
        {
            // Worked defaults: with ChangeNotificationRetryIntervalInSecondsSpecified false, the
            // interval becomes 1 whatever the stored value is. With the flag true and a value of
            // 70000, the cast yields 4464 (70000 minus 65536). guestPermissionSet is null when
            // either the set or its id list is missing; otherwise ToArray copies the ids.
            // GuestUserOverrides is passed to ToOXPdUserOverrides without a null check here.
            ProxyConfiguration ledmAuthConfiguration = new ProxyConfiguration
            {
                id = authConfiguration.Id,
                name = authConfiguration.Name,
                defaultSignInMethod = authConfiguration.DefaultSignInMethod,
                enableChangeNotification = authConfiguration.PerformChangeNotification,
                guestPermissionSet = (authConfiguration.GuestPermissionSet == null || authConfiguration.GuestPermissionSet.PermissionId == null) ? (null) : (authConfiguration.GuestPermissionSet.PermissionId).ToArray(),
                serverContextId = (authConfiguration.ServerContextId),
                addNewPermissionToGuestPermissionSet = authConfiguration.AddNewPermissionToGuestPermissionSet,
                authorizationAgent = (authConfiguration.EndPoint == null) ? (null) : (Ledm.Extensions.ToOXPd(authConfiguration.EndPoint)),
                localizedName = (authConfiguration.LocalizedName == null) ? (null) : (authConfiguration.LocalizedName.Select(P => { return Ledm.Extensions.ToOXPd(P); }).ToArray()),
                localizedDescription = (authConfiguration.LocalizedDescription == null) ? (null) : (authConfiguration.LocalizedDescription.Select(P => { return Ledm.Extensions.ToOXPd(P); }).ToArray()),
                permissionToSignInMethodMap = (authConfiguration.PermissionToSignInMethodMap == null || authConfiguration.PermissionToSignInMethodMap.PermissionToSignInMethod == null) ? (null) : (authConfiguration.PermissionToSignInMethodMap.PermissionToSignInMethod.Select(P => { return new Service.Authorization.PermissionToSignInMethod { permissionId = P.PermissionId, signInMethodId = P.SignInMethodId }; }).ToArray()),
                changeNotificationMaxRetries = authConfiguration.ChangeNotificationMaxRetriesSpecified ? (ushort)(authConfiguration.ChangeNotificationMaxRetries) : ((ushort)0),
                changeNotificationRetryInterval = authConfiguration.ChangeNotificationRetryIntervalInSecondsSpecified ? (ushort)(authConfiguration.ChangeNotificationRetryIntervalInSeconds) : ((ushort)1),
                enableSignInChoice = authConfiguration.EnableSignInChoiceSpecified ? (authConfiguration.EnableSignInChoice) : (false),
                guestUserOverrides = (authConfiguration.GuestUserOverrides).ToOXPdUserOverrides(),
            };
            // A new object on each call; the source configuration is not modified.
            return ledmAuthConfiguration;
        }

        /// <summary>
        /// Converts the proxy configuration back to the device model. NumEntries is always written
        /// from the array length, so it stays consistent with the ids that are sent.
        /// </summary>
        internal static Ledm.AuthorizationConfiguration Get(ProxyConfiguration oxpdAuthConfigiration)
        {
            // Because every Specified flag is true, a value read in with its default goes back out
            // explicitly. For example, a missing retry interval is read as 1 and later sent as 1.
            // GuestPermissionSet.PermissionId is given the proxy's own array, not a copy, so later
            // changes to one show in the other. Both endpoint timeouts are always written, even
            // when they are 0, unlike the authentication Set, which drops a zero timeout.
            Ledm.AuthorizationConfiguration oxpdAuthConfiguration = new Ledm.AuthorizationConfiguration
            {
                Id = oxpdAuthConfigiration.id,
                Name = oxpdAuthConfigiration.name,
                ServerContextId = oxpdAuthConfigiration.serverContextId,
                PerformChangeNotification = oxpdAuthConfigiration.enableChangeNotification,
                DefaultSignInMethod = oxpdAuthConfigiration.defaultSignInMethod,
                AddNewPermissionToGuestPermissionSet = oxpdAuthConfigiration.addNewPermissionToGuestPermissionSet,
                ChangeNotificationMaxRetries = oxpdAuthConfigiration.changeNotificationMaxRetries,
                ChangeNotificationMaxRetriesSpecified = true,
                ChangeNotificationRetryIntervalInSeconds = oxpdAuthConfigiration.changeNotificationRetryInterval,
                ChangeNotificationRetryIntervalInSecondsSpecified = true,
                EnableSignInChoice = oxpdAuthConfigiration.enableSignInChoice,
                EnableSignInChoiceSpecified = true,
                GuestPermissionSet = (oxpdAuthConfigiration.guestPermissionSet == null) ? (null) : new Ledm.PermissionSet
                {
                    PermissionId = oxpdAuthConfigiration.guestPermissionSet,
                    NumEntries = oxpdAuthConfigiration.guestPermissionSet.Count(),
                    NumEntriesSpecified = true
                },
                PermissionToSignInMethodMap = (oxpdAuthConfigiration.permissionToSignInMethodMap == null) ? (null) : new Ledm.PermissionToSignInMethodMap
                {
                    PermissionToSignInMethod = oxpdAuthConfigiration.permissionToSignInMethodMap.Select(
                        P => { return new Ledm.PermissionToSignInMethod { PermissionId = P.permissionId, SignInMethodId = P.signInMethodId }; }).ToArray(),
                    NumEntries = oxpdAuthConfigiration.permissionToSignInMethodMap.Count(),
                    NumEntriesSpecified = true
                },
                LocalizedDescription = (oxpdAuthConfigiration.localizedDescription == null) ? (null) : (oxpdAuthConfigiration.localizedDescription.Select(P => { return new Ledm.LocalizedString { Language = P.code, String = P.value }; }).ToArray()),
                LocalizedName = (oxpdAuthConfigiration.localizedName == null) ? (null) : (oxpdAuthConfigiration.localizedName.Select(P => { return new Ledm.LocalizedString { Language = P.code, String = P.value }; }).ToArray()),
                EndPoint = (oxpdAuthConfigiration.authorizationAgent == null) ? (null) : (new Ledm.WebResourceWithTimeout
                {
                    ConnectionTimeout = new DisconnectionTimeout
                    {
                        LeaseTime = oxpdAuthConfigiration.authorizationAgent.connectionTimeout,
                        TimeUnits = Ledm.TimeUnits.seconds
                    },
                    ResponseTimeout = new DisconnectionTimeout
                    {
                        LeaseTime = oxpdAuthConfigiration.authorizationAgent.responseTimeout,
                        TimeUnits = Ledm.TimeUnits.seconds
                    },
                    URI = oxpdAuthConfigiration.authorizationAgent.uri,
                    NetworkCredentials = (oxpdAuthConfigiration.authorizationAgent.networkCredentials == null) ? (null) : (new WindowsAuthenticationSettings
                    {
                        DomainName = oxpdAuthConfigiration.authorizationAgent.networkCredentials.domain,
                        Password = oxpdAuthConfigiration.authorizationAgent.networkCredentials.password,
                        UserName = oxpdAuthConfigiration.authorizationAgent.networkCredentials.userName,
                    })
                })
            };
            // The result is always non-null; only its optional parts can be null.
            return oxpdAuthConfiguration;
        }
        
    }
}
