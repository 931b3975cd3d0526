// Stand-in for WebActivatorEx: names a method that runs when the web application is pre-started.
using System;
using System.Reflection;

namespace WebActivatorEx
{
    /// <summary>
    /// Put on an assembly of the web application: ActivationManager calls the public static method
    /// (no parameters) of the type at ASP.NET's pre-application start, before Application_Start.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; private set; }

        public string MethodName { get; private set; }

        /// <summary>
        /// Calls the method; an exception it throws reaches the caller unwrapped.
        /// </summary>
        internal void InvokeMethod()
        {
            var method = Type.GetMethod(MethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null);
            if (method == null)
            {
                throw new InvalidOperationException(string.Format(
                    "The type {0} has no static method {1}() for WebActivatorEx.PreApplicationStartMethod.", Type.FullName, MethodName));
            }

            try
            {
                method.Invoke(null, null);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
