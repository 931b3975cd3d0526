// Stand-in for Microsoft.SharePoint.Client: base of the objects a ClientContext loads.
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
}
