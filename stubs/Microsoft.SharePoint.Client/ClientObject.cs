// Stand-in for Microsoft.SharePoint.Client: base of the objects a ClientContext loads, and a value filled by ExecuteQuery.
using System;

namespace Microsoft.SharePoint.Client
{
    public abstract class ClientObject
    {
        internal ClientObject(ClientContext context)
        {
            Context = context;
        }

        internal ClientContext Context { get; private set; }

        internal bool IsLoaded { get; private set; }

        /// <summary>Reads the object from disk; called by ExecuteQuery.</summary>
        internal void Retrieve()
        {
            Read();
            IsLoaded = true;
        }

        /// <summary>For objects that come already read, e.g. the members of a loaded collection.</summary>
        internal void MarkLoaded()
        {
            IsLoaded = true;
        }

        internal abstract void Read();

        internal void EnsureLoaded()
        {
            if (!IsLoaded)
            {
                throw new InvalidOperationException(
                    "The property or field has not been initialized. Load it and call ExecuteQuery first.");
            }
        }
    }

    /// <summary>A value a method returns once ExecuteQuery has run.</summary>
    public class ClientResult<T>
    {
        internal ClientResult()
        {
        }

        public T Value { get; internal set; }
    }

    /// <summary>Include keeps the query as it is: the stand-in reads every property anyway.</summary>
    public static class ClientObjectQueryableExtension
    {
        public static System.Linq.IQueryable<T> Include<T>(this System.Linq.IQueryable<T> clientObjects,
            params System.Linq.Expressions.Expression<Func<T, object>>[] retrievals) where T : ClientObject
        {
            return clientObjects;
        }
    }
}
