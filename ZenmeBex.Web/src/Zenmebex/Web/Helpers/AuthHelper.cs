/*
 * Keeps at most one authentication handshake per device IP in a static concurrent dictionary keyed
 * by the IP string's hash code, so a second Create for the same IP replaces the earlier session.
 * Create refuses an unlicensed device, or a license whose integrity check fails, before it stores
 * anything. Sessions can be found by IP or by session id and removed by IP or by a user's login
 * credential.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers
{
   /// <summary>
   /// Manager for creating and storing Authentication process
   /// </summary>
   /// <remarks>
   /// Key is a hash of the device IP, value is a session object
   /// </remarks>
   public static class AuthHelper
   {
      private static readonly IDictionary<int, AuthenticationHandshake> _sessions = new ConcurrentDictionary<int, AuthenticationHandshake>();

      public static AuthenticationHandshake Get(string ip)
      {
         // A null IP gives key 0, but the emptiness check below returns null for it without a
         // lookup.
         var key = ip?.GetHashCode() ?? 0;
         if (!string.IsNullOrEmpty(ip) && _sessions.ContainsKey(key))
         {
            return _sessions[key];
         }
         return null;
      }

      public static AuthenticationHandshake Create(Device device)
      {
         if (!device.IsLicensed())
         {
            throw new Exception("Unlicensed device");
         }
         if (!StaticHolder.License.IsCorrectIntegrity)
         {
            throw new Exception("License problem");
         }
         var session = new AuthenticationHandshake(device);
         // The indexer overwrites any session already stored under the same IP hash.
         _sessions[device.Ip.GetHashCode()] = session;
         return session;
      }

      public static bool Remove(string ip)
      {
         return _sessions.Remove(ip.GetHashCode());
      }

      public static bool RemoveByUser(string login)
      {
         var result = false;
         // When no session's user has a Login credential equal to login, FirstOrDefault yields a
         // default pair whose key is 0, so 0 is read as no match. Only the first matching session
         // is removed.
         var key = _sessions.FirstOrDefault(e => e.Value.User != null && e.Value.User.Credentials.Any(f => f.Type == CredentialType.Login && f.Value == login)).Key;
         if (key != default(int))
         {
            result = _sessions.Remove(key);
         }

         return result;
      }

      public static ICollection<AuthenticationHandshake> ActiveSessions()
      {
         return _sessions.Values;
      }

      internal static AuthenticationHandshake GetBySessionId(string sessionID)
      {
         // As in RemoveByUser, a default pair with key 0 means that no session has this id.
         var item = _sessions.FirstOrDefault(e => e.Value.SessionId == sessionID);
         if (item.Key == default(int))
         {
            return null;
         }
         return item.Value;
      }
   }
}
