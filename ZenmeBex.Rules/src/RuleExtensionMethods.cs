/*
 * Extension methods for testing strings against regular expressions, and entities or entity
 * collections against lists of ids.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using ZenmeBex.Contracts.Entities;
using Group = ZenmeBex.Contracts.Entities.Group;

namespace ZenmeBex.Rules
{
    public static class StringHelper
    {
        /// <summary>
        /// Verifica se la stringa corrisponde all'espressione regolare
        /// </summary>
        /// <param name="input">Il valore da controllare</param>
        /// <param name="regex">espressione regolare</param>
        /// <returns>Booleano</returns>
        public static bool Match(this string input, string regex)
        {
            // Regex.Match finds a match anywhere in input unless the pattern is anchored; a null
            // input or pattern throws.
            return Regex.Match(input, regex).Success;
        }
    }

    public static class BaseEntityHelper
    {
        public static bool IsOneOf(this IBaseEntity entity, params long[] ids)
        {
            // With no ids passed the result is false, so IsNotOneOf then returns true.
            return ids.Any(e => e == entity.Id);
        }

        public static bool IsNotOneOf(this IBaseEntity entity, params long[] ids)
        {
            return !entity.IsOneOf(ids);
        }
    }

    public static class CollectionHelper
    {
        public static bool IsOneOf<T>(this ICollection<T> collection, params long[] ids) where T : IBaseEntity
        {
            // True when at least one element's Id is among ids; an empty collection or empty ids
            // gives false.
            return collection.Any(e => ids.Contains(e.Id));
        }

        /// <summary>
        /// These Group overloads call the generic method with T fixed to Group.
        /// </summary>
        public static bool IsOneOf(this ICollection<Group> collection, params long[] ids)
        {
            return collection.IsOneOf<Group>(ids);
        }

        public static bool IsNotOneOf(this ICollection<Group> collection, params long[] ids)
        {
            return !collection.IsOneOf<Group>(ids);
        }
    }
}
