using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Web.Helpers
{
   public class DnsBinding : Binding
   {
      public string LocalDns { get; set; }
      public string ClusterDns { get; set; }

      public override string Server => ClusterDns;

      public override string ToUrl(bool useCluster = true)
      {
         return $"{Protocol}://{(useCluster ? ClusterDns : LocalDns)}:{Port}";
      }

      public override string ToServerPort(bool useCluster = true)
      {
         return $"{(useCluster ? ClusterDns : LocalDns)}:{Port}";
      }

      public override Binding Update(ClusterConfig config)
      {
         // Each name is replaced only when the config gives it in valid DNS form. The binding is
         // always returned as itself, so its type never changes.
         if (StringUtils.IsCorrectDns(config.Ip))
         {
            ClusterDns = config.Ip;
         }
         if (StringUtils.IsCorrectDns(config.LocalDns))
         {
            LocalDns = config.LocalDns;
         }
         return this;
      }
   }
}
