/*
 * Implements a type-based switch chain. Each Case runs its action when the wrapped object is a T
 * and passes the condition, then ends the chain by returning null unless fallThrough is set. Later
 * Case and Default calls do nothing on null, so Default runs only when no earlier Case stopped the
 * chain. For example, "a".Case<string>(f).Default(g) runs f and skips g.
 */
using System;

namespace ZenmeBex.Contracts.Utils
{
    public class Switch
    {
        public Switch(object o)
        {
            Object = o;
        }

        public object Object { get; private set; }
    }

    public static class SwitchExtensions
    {
        /// <summary>
        /// Starts a chain on any object (the web application's rule texts, 016 ZenmeBexRules).
        /// </summary>
        public static Switch Case<T>(this object o, Action<T> a) where T : class
        {
            return new Switch(o).Case(a);
        }

        public static Switch Case<T>(this Switch s, Action<T> a) where T : class
        {
            return s.Case(o => true, a, false);
        }

        public static Switch Case<T>(this Switch s, Action<T> a, bool fallThrough) where T : class
        {
            return s.Case(o => true, a, fallThrough);
        }

        public static Switch Case<T>(this Switch s, Func<T, bool> c, Action<T> a) where T : class
        {
            return s.Case(c, a, false);
        }

        public static Switch Case<T>(this Switch s, Func<T, bool> c, Action<T> a, bool fallThrough) where T : class
        {
            if (s == null) return null;

            // The as cast makes a null object, or an object of another type, skip this Case.
            var o = s.Object as T;
            if (o != null && c(o))
            {
                a(o);

                // With fallThrough, the same Switch goes on, so later matching Cases and Default
                // still run.
                return fallThrough ? s : null;
            }
            return s;
        }

        public static void Default(this Switch s, Action<object> a)
        {
            if (s != null)
                a(s.Object);
        }

        public static void Default<T>(this Switch s, Action<object> a)
        {
            if (s != null)
                a(s.Object);
        }
    }
}
