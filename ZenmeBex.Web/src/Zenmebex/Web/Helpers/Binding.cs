/*
 * Abstract base for the address at which the site is reached. Protocol and port are shared, while
 * subclasses supply the host, build URLs for either the cluster or the local host, and apply
 * cluster config through Update, which may return a different instance.
 */
using System;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Web.Helpers
{
   public abstract class Binding
   {
      public string Protocol { get; set; }
      public string Port { get; set; }

      /// <summary>
      /// The comparison ignores case; a null Protocol gives false.
      /// </summary>
      public bool IsSecure => "https".Equals(Protocol, StringComparison.OrdinalIgnoreCase);

      public abstract string Server { get; }

      public abstract string ToUrl(bool useCluster = true);
      public abstract string ToServerPort(bool useCluster = true);
      public abstract Binding Update(ClusterConfig config);
   }

   public class BindingHelper
   {
      /// <summary>
      /// IISHelper compares against this shared instance by reference to mean "not yet resolved".
      /// </summary>
      public static Binding Empty = new IpBinding();
   }
}
